/*
 * Plays random eye blinks with two overlay images: neither shown is open, only the first is the
 * middle frame, only the second is closed. Once StartWink has been called and no story menu is
 * open, Update starts one of the Pattern coroutines by name. It then waits a random two to five
 * seconds before another can start. m_NowPlay stops patterns from overlapping until the running
 * one reopens the eyes. StopWink cancels the running pattern and leaves the eyes open.
 */
using UnityEngine;
using System.Collections;

public class EyeWink : MonoBehaviour
{
	// INSPECTOR

	[SerializeField]
	private UnityUI.AlphaSplitImage m_AlphaEye_1;
	[SerializeField]
	private UnityUI.AlphaSplitImage m_AlphaEye_2;


	// CLASS

	private static readonly float	m_WaitTimeMin = 2f;
	private static readonly float	m_WaitTimeMax = 5f;
	/// <summary>
	/// Range on ints excludes its upper bound, so adding one picks 1, 2 or 3.
	/// </summary>
	private static readonly int		m_PatternAll = 3;
	private static readonly string	FACE_FORMAT = "chara_{0}_{1}_{2}_{3}";

	private float	 m_Delay;

	private bool	 m_IsPlay;
	private bool	 m_NowPlay;

	private Coroutine	m_WinkCoroutine;

	private static readonly string	COROUTINE_FORMAT = "Pattern";


	void Awake()
	{
		OpenEye();
	}

	void OnEnable()
	{
		// Clears the flag so a pattern cut off while disabled cannot block later blinks.
		m_NowPlay = false;
	}

	void Update()
	{
		// m_Delay starts at zero, so the first blink can begin as soon as StartWink is called.
		if( m_Delay < GameTime.RealtimeSinceStartup && !m_NowPlay && m_IsPlay && !StoryScenario.IsOpenMenu )
		{
			m_NowPlay = true;
			// The result must match a method name: a roll of 2 gives "Pattern2".
			string coroutineName = COROUTINE_FORMAT + UnityEngine.Random.Range( 1, m_PatternAll + 1 );
			m_WinkCoroutine = StartCoroutine( coroutineName );
			// The wait counts from the start of this pattern, so it includes the pattern's own
			// length.
			m_Delay = (GameTime.RealtimeSinceStartup + UnityEngine.Random.Range( m_WaitTimeMin, m_WaitTimeMax ));
		}
	}


	public void SetWink( UnityUI.AlphaSplitAtlas _atlas, uint _charaId, int _formType, int _faceType )
	{
		m_AlphaEye_1.Atlas = _atlas;
		m_AlphaEye_2.Atlas = _atlas;

		// For example, ids 12, 3, 1 give "chara_00012_03_01_2" here and a suffix of 3 on the next
		// line.
		m_AlphaEye_1.SetSprite( string.Format( FACE_FORMAT, _charaId.ToString("00000"), _formType.ToString("00"), _faceType.ToString("00"), 2 ), false );
		m_AlphaEye_2.SetSprite( string.Format( FACE_FORMAT, _charaId.ToString("00000"), _formType.ToString("00"), _faceType.ToString("00"), 3 ), false );
	}

	private IEnumerator Pattern1()
	{
		SpaceEye();		yield return new WaitForSeconds(0.1f);
		CloseEye();		yield return new WaitForSeconds(0.2f);
		SpaceEye();		yield return new WaitForSeconds(0.1f);
		OpenEye();
		m_NowPlay = false;
	}

	private IEnumerator Pattern2()
	{
		SpaceEye();		yield return null;
		CloseEye();		yield return new WaitForSeconds(0.1f);
		OpenEye();		yield return new WaitForSeconds(0.2f);
		CloseEye();		yield return new WaitForSeconds(0.1f);
		SpaceEye();		yield return null;
		OpenEye();
		m_NowPlay = false;
	}

	private IEnumerator Pattern3()
	{
		SpaceEye();		yield return null;
		CloseEye();		yield return new WaitForSeconds(0.1f);
		SpaceEye();		yield return null;
		OpenEye();		yield return new WaitForSeconds(0.4f);
		SpaceEye();		yield return null;
		CloseEye();		yield return new WaitForSeconds(0.1f);
		SpaceEye();		yield return null;
		OpenEye();
		m_NowPlay = false;
	}

	private void OpenEye()
	{
		m_AlphaEye_1.gameObject.SetActive( false );
		m_AlphaEye_2.gameObject.SetActive( false );
	}

	private void SpaceEye()
	{
		m_AlphaEye_1.gameObject.SetActive( true );
		m_AlphaEye_2.gameObject.SetActive( false );
	}

	private void CloseEye()
	{
		m_AlphaEye_1.gameObject.SetActive( false );
		m_AlphaEye_2.gameObject.SetActive( true );
	}

	public void StartWink()
	{
		m_IsPlay = true;
	}

	public void StopWink()
	{
		m_IsPlay = false;
		m_NowPlay = false;

		// The handle is null if no pattern has started since the last stop.
		if( m_WinkCoroutine != null )
		{
			StopCoroutine( m_WinkCoroutine );
			m_WinkCoroutine = null;
		}
		OpenEye();
	}
}
