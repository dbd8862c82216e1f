/*
 * Shows banner data as a paged list of selectable items. Init stores the data and callbacks, then
 * a coroutine loads every banner sprite, starts paging over the data count and refreshes the
 * button group's child references. Each page slot is filled from the cached sprite and its data
 * entry by index. Loaded resource keys are kept per image id so they can be released.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// イベントストーリーのバナーリスト
/// </summary>
public class EventStoryBannerList : PagingListBase<MenuEventSelectItem> {

	[SerializeField, Header("--ボタン管理")]
	private MenuButtonGroup m_ButtonGroup = null;
	[SerializeField, Header("--newを表示するか")]
	private bool m_NewFlg = false;

	private Dictionary<string, Sprite> m_SpriteDic = new Dictionary<string, Sprite>();

	private Dictionary<string, ulong> parameterDic = new Dictionary<string, ulong>();

	private Action<IBannerData> m_OnClick = null;
	private Action m_OnTapClear = null;
	private List<IBannerData> m_InfoList = null;

	private void OnDestroy() {
		// Releases each key recorded by SetUpSprite, which holds one key per distinct image id.
		List<ulong> keyList = parameterDic.Values.ToList();
		for (int i = 0; i < keyList.Count; i++) {
			SpriteLoader.ReleaseResource2(keyList[i]);
		}
	}
	private IEnumerator SetUpSprite(Action OnComp = null){
		//画像を読み込む
		for (int i = 0; i < m_InfoList.Count; i++) {
			var imgid = m_InfoList[i].BannerImage;
			// Images load one after another, each load finishing before the next starts.
			yield return StartCoroutine(SpriteLoader.BJMEPCBGKEA(imgid, (key, type, sprite) => {
				m_SpriteDic[imgid] = sprite;
				ulong oldKey;
				// When an image id repeats, the earlier key is released before the new one
				// overwrites it.
				if (parameterDic.TryGetValue(imgid, out oldKey)) SpriteLoader.ReleaseResource2(oldKey);
				parameterDic[imgid] = key;
			}));
		}
		if (OnComp != null) OnComp();
	}
	protected override IEnumerator OnItemInit(int mDataIndex, MenuEventSelectItem instanceItem, Action OnComp) {
		// Slots past the data, such as index 7 with 7 entries, are hidden and only complete.
		instanceItem.gameObject.SetActive(mDataIndex < m_InfoList.Count);
		if (mDataIndex >= m_InfoList.Count) {
			OnComp();
		} else {
			Sprite sprite;
			// A missing sprite stays null and is passed on as is.
			m_SpriteDic.TryGetValue(m_InfoList[mDataIndex].BannerImage, out sprite);
			instanceItem.Init(mDataIndex, sprite, m_NewFlg ? m_InfoList[mDataIndex].IsNewFlag : false);
			OnComp();
		}
		yield break;
	}

	protected override void ShiftGridPage(int page) {
		base.ShiftGridPage(page);
		if (m_OnTapClear != null) m_OnTapClear();
	}

	public List<MenuEventSelectItem> GetItemList() {
		return ReturnListPageItems();
	}

	//----------ここから下がイベントストーリー用--------------
	private void Start() {

		m_ButtonGroup.onClickEvent += UseEventStoryBannerSelect;
	}

	/// <summary>
	/// リスト生成
	/// </summary>
	/// <param name="infoList"></param>
	/// <param name="OnClick">バナーをタップした時のイベント</param>
	/// <param name="onComp">リスト生成完了時処理</param>
	/// <param name="OnTapClear">バナタップクリア時処理</param>
	public YieldInstruction Init(List<IBannerData> infoList, Action<IBannerData> OnClick,
		Action onComp = null, Action OnTapClear = null) {
		m_InfoList = infoList;
		m_OnClick = OnClick;
		m_OnTapClear = OnTapClear;
		return StartCoroutine(InitCoroutine(onComp));
	}

	private IEnumerator InitCoroutine(Action onComp) {
		// Sprites must be cached first because OnItemInit reads m_SpriteDic while pages build.
		yield return StartCoroutine(SetUpSprite());
		yield return StartPagingWithSetPage(m_InfoList.Count);
		m_ButtonGroup.ResetChildReference();
		if (onComp != null) onComp();
	}

	private void UseEventStoryBannerSelect(int id) {
		SoundManager.PlaySE(2, false);
		// The button id is used directly as the index into m_InfoList.
		if (m_OnClick != null) m_OnClick(m_InfoList[id]);
	}

}
