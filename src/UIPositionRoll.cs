using UnityEngine;

//=====================================================================
/// <summary> 回転台UI </summary>
public class UIPositionRoll : MonoBehaviour
{
	//=========================================================
	// フィールド.

	/// <summary> 位置オブジェクト </summary>
	[Header("--位置オブジェクト")]
	[SerializeField]
	private RectTransform[] m_PositionObjects;
	/// <summary> 動かすオブジェクト </summary>
	[Header("--動かすオブジェクト")]
	[SerializeField]
	private RectTransform[] m_MoveObjects;
	/// <summary> 移動にかかる時間(秒) </summary>
	[Header("--移動時間")]
	[SerializeField]
	public float m_RollTime;
	/// <summary> イージング </summary>
	[Header("--移動モーション")]
	[SerializeField]
	public TweenHelper.EaseType m_Easing;
	/// <summary> 移動中の場合はコルーチンの情報を持つ </summary>
	private Coroutine m_MovingCoroutine;
	/// <summary> 現在位置の値 </summary>
	private float m_NowPos;
	/// <summary> 移動先の位置 </summary>
	private float m_TargetNowPos;

	/// <summary> 回した数 </summary>
	public int RollStep { get; private set; }

	/// <summary> 現在位置 </summary>
	public float RollPosition
	{
		get { return m_NowPos; }
		private set
		{
			// Wraps into the range 0 up to but not including PositionTotal, so tween values past
			// either end still land on a slot; with 5 slots, -1 becomes 4 and 5 becomes 0.
			m_NowPos = Mathf.Repeat(value, PositionTotal); // 値の範囲は 0以上~オフセット座標の個数以下 に抑える.
			// The whole part picks the slot pair and the fraction is progress between them; 2.25
			// puts move object 0 a quarter of the way from slot 2 to slot 3.
			float subPos = m_NowPos % 1; // 小数点以下の値が歩間で移動していると考える.
			for (int i = 0; i < PositionTotal; ++i)
			{
				// Move object i sits at slot (whole part + i), so m_MoveObjects needs at least
				// PositionTotal entries.
				int prevIndex = ((int)m_NowPos + i) % PositionTotal;   // いま移動するので、現在移動先にいるオブジェクトは PositionTotal - (移動量) 分前にいた場所になる.
				int nextIndex = (prevIndex + 1) % PositionTotal;          // 次にいくインデックスは （移動先のインデックス）+1.
				m_MoveObjects[i].anchoredPosition = Vector2.Lerp(m_PositionObjects[prevIndex].anchoredPosition, m_PositionObjects[nextIndex].anchoredPosition, subPos); // 反対側（移動元の位置）の位置座標と、（移動先のインデックス）の位置座標を割合で補間し、現在位置とする.
				m_MoveObjects[i].sizeDelta = Vector2.Lerp(m_PositionObjects[prevIndex].sizeDelta, m_PositionObjects[nextIndex].sizeDelta, subPos); // 反対側（移動元の位置）のサイズと、（移動先のインデックス）の位置座標を割合でサイズを補間し、現在のサイズととする.
				m_MoveObjects[i].localScale = Vector3.Lerp(m_PositionObjects[prevIndex].localScale, m_PositionObjects[nextIndex].localScale, subPos); // 反対側（移動元の位置）の計測と、（移動先のインデックス）のスケールを割合でスケールを補間し、現在のスケールとする.

				// 重なったときにどちらが上に来るかは算出した割合で決める.
				int siblingIndex = (subPos < 0.5f) ? m_PositionObjects[prevIndex].GetSiblingIndex() : m_PositionObjects[nextIndex].GetSiblingIndex();
				// Draw order follows whichever slot is nearer, switching at the halfway point.
				m_MoveObjects[i].SetSiblingIndex(siblingIndex);
			}

			// 変更したことを通達する.
			if (PositionChanged != null) { PositionChanged.Invoke(); }
		}
	}

	/// <summary> スタンバイ座標数 </summary>
	public int PositionTotal { get { return m_PositionObjects.Length; } }

	/// <summary> 回した数 </summary>
	public int WrappedRollStep { get { return (int)Mathf.Repeat((float)RollStep, (float)PositionTotal); } }
	//=========================================================
	// デリゲート・イベント.

	/// <summary> 変更通達 </summary>
	public event System.Action PositionChanged;

	/// <summary> 回転完了通達 </summary>
	public event System.Action RollCompleted;

	//=========================================================
	// MonoBehaviour継承メソッド.

	/// <summary> 初期値設定 </summary>
	private void Reset()
	{
		m_RollTime = 0.5f;
		m_Easing = TweenHelper.EaseType.Linear;
	}

	/// <summary> 開始処理 </summary>
	private void Start()
	{
	}
	//=========================================================
	// 関数.

	/// <summary> 回した数のセット </summary>
	/// <param name="targetRoll"> 回した数 </param>
	public void SetRollNum(int targetRoll)
	{
		// The position is wrapped but RollStep keeps the raw value, so listeners get
		// PositionChanged before RollCompleted.
		RollPosition = -targetRoll;
		RollStep = targetRoll;
		if (RollCompleted != null) { RollCompleted(); }
	}

	/// <summary> ステップ移動 </summary>
	/// <param name="num"> 移動させるステップ数 </param>
	public void Roll(int num)
	{
		// RollStep is never wrapped and may go negative; use WrappedRollStep for an index.
		RollStep += num;
		float sNowPos = RollPosition;
		// The position moves opposite to RollStep, and any fraction from a roll in progress is
		// dropped.
		float eNowPos = (int)RollPosition - num;

		// 現在変更している最中なら止めて、対応する.
		if (m_MovingCoroutine != null)
		{
			StopCoroutine(m_MovingCoroutine);
			if (RollCompleted != null) { RollCompleted(); } // 移動先の変更.
			// An interrupted roll restarts from its intended end, not its current place, so rapid
			// calls add up whole steps; RollCompleted still fires for the cut-off roll.
			sNowPos = m_TargetNowPos;
			eNowPos = m_TargetNowPos - num;
		}

		m_MovingCoroutine = StartCoroutine(
			TweenHelper.IAENOHHLJEI(m_RollTime, m_Easing,
			(param) => { RollPosition = Mathf.Lerp(sNowPos, eNowPos, param); }, // param = 0.0 ~ 1.0.
			() =>
			{
				// Cleared before notifying, so a listener that calls Roll does not stop a finished
				// coroutine.
				m_MovingCoroutine = null;
				if (RollCompleted != null) { RollCompleted(); }
			}
			)
			);

		m_TargetNowPos = eNowPos;
	}

	//=========================================================
	// 取得関数.

	//--------------------------
	/// <summary> 座標オブジェクトを取得 </summary>
	/// <param name="index"> 座標インデックス </param>
	/// <return> 座標オブジェクト </return>
	public RectTransform GetPositionObject(int index)
	{
		return m_PositionObjects[index];
	}

	//--------------------------
	/// <summary> 動かすオブジェクトを取得.  </summary>
	/// <param name="index"> 動かす座標インデックス </param>
	/// <return> 動かすオブジェクト </return>
	public RectTransform GetMoveObject(int index)
	{
		return m_MoveObjects[index];
	}

	//--------------------------
	/// <summary> 動かすオブジェクトを取得.  </summary>
	/// <param name="pointFromObject"> 基準座標から何個横にずれているか </param>
	/// <return> 動かすオブジェクト </return>
	public RectTransform GetMoveObjectFromPoint(int pointFromObject)
	{
		// 基準座標から （横の座標数 + 現在位置）番目は基準座標にあるオブジェクトである.
		return m_MoveObjects[(int)Mathf.Repeat((float)(pointFromObject + WrappedRollStep), (float)PositionTotal)];
	}
}
