/*
 * Drives a flick-driven carousel of owned characters in the album, with each slot showing a
 * character's name and standing sprite. Init stores the list and either shows the empty state or
 * starts InitCoroutine, which loads sprites and sets the starting crest and footer colours. Roll
 * is called on flicks, advances UIPositionRoll, and cross-fades the crest and footer when the
 * affiliation changes. After each roll completes, UpdateRollCharas refills the slots from the
 * current step. Loader keys are released on destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アルバムの武将売り出し用 
/// </summary>
public class AlbumCharaRoll : MonoBehaviour
{
	/// <summary>
	/// Alpha applied to the crest image both at init and during cross-fades.
	/// </summary>
	private const float CREST_ALPHA = 0.5f;


	[Header("--スクロールコンポーネント")]
	[SerializeField]
	private UIPositionRoll m_PosRoll;
	[Header("--ルートオブジェ")]
	[SerializeField]
	private GameObject m_Root;
	[Header("--家紋")]
	[SerializeField]
	private UICrossFade m_Crest;
	[Header("--下のグラデーション")]
	[SerializeField]
	private Image m_FooterGradation;
	[Header("--家紋アトラス")]
	[SerializeField]
	private UnityUIAtlas m_CrestAtlas;
	[Header("--左矢印")]
	[SerializeField]
	private GameObject m_ArrowLeft;
	[Header("--右矢印")]
	[SerializeField]
	private GameObject m_ArrowRight;
	[Header("--未表示オブジェ")]
	[SerializeField]
	private GameObject m_EmptyObj;

	/// <summary>
	/// Loader keys per character id, kept only so OnDestroy can release every loaded sprite.
	/// </summary>
	private Dictionary<uint, ulong> m_CharaKeys = new Dictionary<uint, ulong>();
	private List<ScreenModel> charaList;
	private Dictionary<uint, Sprite> m_CharaSprites;
	private Coroutine m_FadeCoroutine = null;

	private void OnDestroy()
	{
		foreach (var key in m_CharaKeys.Values)
		{
			SpriteLoader.ReleaseResource2(key);
		}
	}

	private void Update()
	{
		if (!GameDataHub.IsFlickInputReady())
		{
			return;
		}

		// A left flick rolls forward (+1) and a right flick rolls back (-1).
		switch (InputManager.GetFlickDir(0))
		{
			case SwipeGestureDetector.SwipeDirection.Left:
				Roll(1);
				break;
			case SwipeGestureDetector.SwipeDirection.Right:
				Roll(-1);
				break;
			default:
				Debug.LogError("not applicable");
				break;
		}
	}

	public void Roll(int direction)
	{
		if (ArrayUtility.IsNullOrEmpty(charaList))
		{
			// 武将が所持されていない
			return;
		}
		SoundManager.PlaySE(4u, false);

		// The slot at PositionTotal - 2 (forward) or index 2 (backward) is hidden for this roll
		// and all others are shown. With 5 positions, a forward roll hides point 3.
		int unActivePoint = 0;
		if (direction > 0)
		{
			unActivePoint = m_PosRoll.PositionTotal - 2;
		}
		else
		{
			unActivePoint = 2;
		}

		for (int pointIndex = 0; pointIndex < m_PosRoll.PositionTotal; pointIndex++)
		{
			var rollObj = m_PosRoll.GetMoveObjectFromPoint(pointIndex).gameObject;
			rollObj.SetActive(pointIndex != unActivePoint);
		}

		// Union ids are read before and after the roll so the crest and footer only animate when
		// the affiliation actually changes.
		int beforeRollNum = m_PosRoll.RollStep;
		uint beforeUnionID = GetNowUnionID(beforeRollNum);

		m_PosRoll.Roll(direction);

		int afterRollNum = m_PosRoll.RollStep;
		uint afterUnionID = GetNowUnionID(afterRollNum);

		// 家紋が異なっている時に、色を変える
		if (beforeUnionID != afterUnionID)
		{
			var beforeColor = GetFamilyCrestColor(beforeRollNum);

			var afterSprite = GetFamilyCrestSprite(afterRollNum);
			var afterColor = GetFamilyCrestColor(afterRollNum);
			var endColor = afterColor;
			// The crest fades to the new colour at half alpha, while the footer lerps to the full
			// colour over the same roll time.
			afterColor.a = CREST_ALPHA;
			m_Crest.CrossFade(afterSprite, m_PosRoll.m_RollTime, afterColor, null);

			// Stops a fade still running from an earlier roll so two coroutines don't write the
			// footer colour at once.
			if (m_FadeCoroutine != null)
			{
				StopCoroutine(m_FadeCoroutine);
			}

			m_FadeCoroutine = StartCoroutine(
				TweenHelper.TimeChangeValueCoroutine(
					m_PosRoll.m_RollTime, val => 
					{
						m_FooterGradation.color = Color.Lerp(beforeColor, endColor, val);
					}, null));
		}
	}

	public ScreenModel GetNowCharaParam()
	{
		// Repeat wraps any step into the list range; step -1 with 4 characters gives index 3.
		int idx = (int)Mathf.Repeat(m_PosRoll.RollStep, charaList.Count);
		return charaList[idx];
	}

	/// <summary>
	/// An empty or null list shows the empty state, hides the root, calls onFinish at once and
	/// returns null. Otherwise every slot is reactivated and the returned coroutine ends after
	/// loading.
	/// </summary>
	public YieldInstruction Init(List<ScreenModel> _charaList, Action onFinish = null)
	{
		charaList = _charaList;
		var isActive = !ArrayUtility.IsNullOrEmpty(charaList);

		if (!isActive)
		{
			MenuDispUpdate(isActive);
		}

		if (!isActive)
		{
			m_Root.SetActive(false);

			if (onFinish != null)
			{
				onFinish();
			}

			return null;
		}

		for (int pointIndex = 0; pointIndex < m_PosRoll.PositionTotal; pointIndex++)
		{
			m_PosRoll.GetMoveObjectFromPoint(pointIndex).gameObject.SetActive(true);
		}

		return StartCoroutine(InitCoroutine(onFinish, isActive));
	}

	private void MenuDispUpdate(bool isActive)
	{
		m_Crest.gameObject.SetActive(isActive);
		m_ArrowLeft.SetActive(isActive);
		m_ArrowRight.SetActive(isActive);
		m_EmptyObj.SetActive(!isActive);

		m_FooterGradation.gameObject.SetActive(isActive);
	}

	private IEnumerator InitCoroutine(Action onFinish, bool isActive)
	{
		ScreenManager.LoadingAddCount();
		// Runs only on the first Init, so the roll is reset to 0 and RollCompleted is subscribed
		// only once however often Init is called.
		if (m_CharaSprites == null)
		{
			m_CharaSprites = new Dictionary<uint, Sprite>();
			m_PosRoll.SetRollNum(0);
			m_PosRoll.RollCompleted += UpdateRollCharas;
		}
		yield return LoadCharaStand();

		m_Root.SetActive(true);

		UpdateRollCharas();
		var crestSprite = GetFamilyCrestSprite(m_PosRoll.RollStep);
		var color = GetFamilyCrestColor(m_PosRoll.RollStep);
		m_Crest.MainImage.sprite = crestSprite;
		m_Crest.MainImage.color = color;

		ArrayUtility.SetAlpha(m_Crest.MainImage, CREST_ALPHA);
		m_FooterGradation.color = color;

		ScreenManager.LoadingSubCount();

		MenuDispUpdate(isActive);

		if (onFinish != null)
		{
			onFinish();
		}
	}

	/// <summary>
	/// count starts at the list size and drops once for each cached id and once per load callback.
	/// The returned WaitWhile ends when it reaches zero.
	/// </summary>
	private CustomYieldInstruction LoadCharaStand()
	{
		var count = charaList.Count;
		{
			for (var idx = 0; idx < charaList.Count; idx++)
			{
				var id = charaList[idx].NumericId;
				if (m_CharaSprites.ContainsKey(id))
				{
					// 同じやつがきた
					count--;
					continue;
				}
				StartCoroutine(SpriteLoader.LoadCharaStand(id, (key, type, sprite) =>
				{
					m_CharaSprites[id] = sprite;
					m_CharaKeys[id] = key;
					count--;
				}));
			}
		}
		return new WaitWhile(() => count > 0);
	}

	private Sprite GetFamilyCrestSprite(int rollNum)
	{
		return GameDataHub.GetSymbolSprite(m_CrestAtlas, GetNowUnionID(rollNum));
	}

	private Color GetFamilyCrestColor(int rollNum)
	{
		// UnionId 1 maps to the first rarity colour.
		return GameDataHub.RarityColors[GetNowUnionID(rollNum) - 1u];
	}

	private uint GetNowUnionID(int rollNum)
	{
		int idx = (int)Mathf.Repeat(rollNum, charaList.Count);
		return MasterDataTable<CharaRecord>.GetRecord(charaList[idx].NumericId.ToString()).UnionId;
	}

	private void UpdateRollCharas()
	{
		// 回転時に武将の更新
		int count = m_PosRoll.PositionTotal;
		// Points from 0 to the middle show the current step onward, and the rest show the
		// characters before it. With 5 positions, points 0–2 get step+0..+2 and points 3–4 get
		// step-2 and step-1.
		for (int i = 0; i < count / 2 + 1; i++)
		{
			SetItemState(i, m_PosRoll.RollStep + i);
		}

		for (int i = count / 2 + 1; i < count; i++)
		{
			SetItemState(i, m_PosRoll.RollStep - (count - i));
		}
	}

	private void SetItemState(int pointIdx, int charaIdx)
	{
		charaIdx = (int)Mathf.Repeat(charaIdx, charaList.Count);

		var item = m_PosRoll.GetMoveObjectFromPoint(pointIdx).GetComponent<AlbumCharaItem>();
		var charaId = charaList[charaIdx].NumericId;
		item.SetCharaName(charaList[charaIdx].TextKey);
		// Without a loaded sprite, the slot only gets the new name and keeps its previous image.
		if (m_CharaSprites.ContainsKey(charaId))
		{
			var sprite = m_CharaSprites[charaId];
			item.SetCharaImage(sprite);
		}
	}
}
