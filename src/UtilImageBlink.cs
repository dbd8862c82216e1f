/*
 * Fades the alpha of the attached UI Image back and forth between a minimum and maximum each
 * frame, driven by GameTime delta time, while Pause and Resume switch the flag that gates the
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilImageBlink : MonoBehaviour {

	[SerializeField]
	private float m_Time;
	
	[SerializeField]private float m_MinAlpha		= 0f;
	
	[SerializeField]private float m_MaxAlpha		= 1f;
	
	/// <summary>
	/// The fade advances only while this is true.
	/// </summary>
	private bool m_Pause		= true;
	
	private Image m_Image;
	private Color m_Color;
	
	private float m_NowAlpha;
	private float m_RealTime;
	private float m_PingPong;
	
	
	public void Pause()
	{
		m_Pause = false;
		return;
	}
	
	public void Resume()
	{
		m_Pause = true;
		return;
	}
	
	private void Start()
	{
		m_Image					= GetComponent<UnityEngine.UI.Image>();
		m_Color					= m_Image.color;
		m_NowAlpha				= 0f;
		m_Color.a				= m_NowAlpha;
	}
	
	private void LateUpdate()
	{
		if( m_Pause )
		{
			m_RealTime	+= GameTime.DeltaTime;
			// With m_Time 2 and elapsed time 3, PingPong returns 1, which normalises to 0.5.
			m_PingPong				= Mathf.PingPong( m_RealTime , m_Time );
			m_PingPong				= m_PingPong / m_Time;
			m_NowAlpha				= Mathf.Lerp( m_MinAlpha , m_MaxAlpha , m_PingPong );
			m_Color.a				= m_NowAlpha;
			m_Image.color				= m_Color;
			
			// Takes 1000 off the clock to keep the accumulated value bounded.
			if( m_RealTime >= 1000.0f )
			{
				m_RealTime	-= 1000.0f;
			}
		}
		return;
	}
}
