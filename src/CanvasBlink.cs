using UnityEngine;

public class CanvasBlink : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	private float m_Alpha;

	private float m_Timer;

	private void Start()
	{
		this.m_Alpha = 0f;
		// Starting at 1 gives t = 1, the peak of the cycle, on the first frame.
		this.m_Timer = 1f;
	}

	private void Update()
	{
		this.m_Timer += BattleManager.masterDeltaTime;
		// t climbs 0 to 1 and back over two seconds.
		float t = Mathf.PingPong(this.m_Timer, 1f);
		this.m_Alpha = UtilBattle.Ease_Cubic_Out(t, 0f, 1f, 1f);
		this.m_CanvasGroup.alpha = this.m_Alpha;
		// Subtracting 10000, a whole number of cycles, leaves t unchanged.
		if (this.m_Timer >= 10000f)
		{
			this.m_Timer -= 10000f;
		}
	}
}
