/*
 * Plays a sound effect while a ScrollRect's content is scrolled. Each scroll change compares the
 * content's local position with the position recorded at the previous change. When the squared
 * step reaches the squared threshold, a coroutine plays the sound and blocks further triggers for
 * a wait period. Start must run first, since it resolves the ScrollRect, caches the content and
 * squares the distance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ScrollRectを使ってるGameObjectにつける。指定距離を経過したらSEが再生される。
/// </summary>
public class UtilScrollRectSe : MonoBehaviour
{
	//--------------------------------
	//
	// Params
	//
	//--------------------------------
	/// <summary>距離に応じてSE再生するか</summary>
	public bool IsListening {
		get { return m_bListening; }
		set { m_bListening = value; }
	}
	/// <summary>SE再生可能か（間隔待ち中はfalse）</summary>
	public bool CanTrigger {
		get { return m_bCanTrigger; }
		set { m_bCanTrigger = value; }
	}

	//--------------------------------
	//
	// Inspector
	//
	//--------------------------------
	/// <summary>このコンポーネントの制御対象</summary>
	[SerializeField]
	[Header("--Scroll Rect")]														// コンポーネント
	private ScrollRect m_ScrollRect						= null;

	/// <summary>7</summary>
	[Header("--SE")]
	[SerializeField]
	private uint m_uiSe 								= 7u;

	/// <summary>5</summary>
	[SerializeField]
	[Header("--距離")]																// 何ドットスワイプするとSE再生するか
	private float m_fDistance							= 5;

	/// <summary>0.2</summary>
	[Header("--間隔(s)")]															// SEの間隔
	[SerializeField]
	private float m_fWaitSec							= 0.2f;

	//--------------------------------
	//
	// InstanceFields
	//
	//--------------------------------
	private Coroutine m_CoroutineSe						= null;						// コルーチン
	private bool m_bCanTrigger							= false;					// SE再生可能か（間隔待ち中はfalse）
	private bool m_bListening							= true;						// 距離に応じてSE再生するかどうか
	private Vector2 m_vPrevPos							= Vector2.zero;				// 現在位置
	private RectTransform m_Content						= null;						// scrollrect.content
	private bool m_bSkip								= false;					// 游打した時は、1回スキップ（即座に動いてしまうため）

	//--------------------------------
	//
	// 縦リスト対応MonoBehaviour API
	//
	//--------------------------------
	#region 縦リスト対応MonoBehaviour API
	/// <summary>
	/// 初期化、ScrollRectの値変化を監視開始
	/// </summary>
	private void Start()
	{
		// イベントリスナー
		if (null == m_ScrollRect) {														// 2.
			m_ScrollRect					= GetComponent<ScrollRect>();
		}
		m_Content = m_ScrollRect.content.GetComponent<RectTransform>();					// コンテンツ
		// Seeding from the current position makes the first scroll change measure from where the
		// content started.
		m_vPrevPos			= new Vector2(m_Content.localPosition.x, m_Content.localPosition.y);	// 初期化
		m_ScrollRect.onValueChanged.AddListener(OnScrollValueChanged);										// 監視者登録（スワイプ）

		// SE再生する間隔の長さ
		m_fDistance *= m_fDistance;														// 距離の2乗（平方根を省きたいため）

		// 有効化
		CanTrigger = true;
		m_bSkip = false;
	}

	private void OnDestroy()
	{
		if (null == m_CoroutineSe) {
			return;
		}
		StopCoroutine(m_CoroutineSe);
	}
	#endregion 縦リスト対応MonoBehaviour API

	/// <summary>
	/// 次の1回の移動ではSEを鳴らさない
	/// </summary>
	public void Reset()
	{
		// The flag is consumed only by a scroll change that arrives while IsListening is true, so
		// it persists through changes made while not listening.
		m_bSkip = true;
	}

	/// <summary>
	/// Only the step since the previous call counts, so a slow drag whose every step stays under
	/// the threshold plays nothing. With the default distance 5, squared to 25 in Start, a step of
	/// (3, 4) gives 9 + 16 = 25 and plays the sound.
	/// </summary>
	private void OnScrollValueChanged(Vector2 value)
	{
		if (false == IsListening) {
			return;
		}

		//游打した時は、1回スキップ（即座に動いてしまうため）
		if (m_bSkip) {
			m_bSkip = false;
		}
		// ざっくり距離の2乗を計算式で使う
		else if (Mathf.Pow(m_vPrevPos.x - m_Content.localPosition.x, 2) + Mathf.Pow(m_vPrevPos.y - m_Content.localPosition.y, 2) >= m_fDistance) {
			// Qualifying steps during the wait are dropped, not queued.
			if (CanTrigger) {												// 間隔待ち中でなければ
				m_CoroutineSe = StartCoroutine(PlaySeWithDelay());				// delayつき再生
			}
		}

		// Also runs on skipped and non-triggering calls, so each comparison uses the latest
		// position.
		m_vPrevPos.Set(m_Content.localPosition.x, m_Content.localPosition.y);		// 更新
	}

	private IEnumerator PlaySeWithDelay()
	{
		// Cleared before playing so that scroll events during the wait cannot start a second
		// coroutine.
		CanTrigger = false;

		SoundManager.PlaySE(m_uiSe, false);

		yield return new WaitForSeconds(m_fWaitSec);

		CanTrigger = true;
	}
}
