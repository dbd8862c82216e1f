/*
 * Shows the album's character picker: it loads or reuses the album cache, filters it and passes
 * the result to the scrolling roll. The filter popup rebuilds the roll from the same cache, and
 * picking a character opens card selection for that entry. Leaving the screen clears the cache.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// アルバム画面：武将選択
/// </summary>
public class AlbumCharaSelect : BaseMenu
{
	[SerializeField]
	[Header("--武将スクロール機能")]
	AlbumCharaRoll m_CharaRoll = null;

	/// <summary>
	/// Reads the requester's cache on each access, so it reflects the latest fetch.
	/// </summary>
	List<ScreenModel> albumList
	{
		get
		{
			return AlbumRequester.GetCache().Items;
		}
	}

	/// <summary>
	/// The list last given to the roll; while it is null or empty, selection does nothing.
	/// </summary>
	List<ScreenModel> m_LastList = null;
	/// <summary>
	/// ユニット絞込みボタン押下時の処理
	/// </summary>
	public void OnClickFilter()
	{
		SoundManager.PlaySE(2u, false);
		PopupManager.ShowPopupCharaFilter((bool yes) => {
			if (! yes)
			{
				// cancel
				return;
			}

			// 絞り込み
			var reqList = PopupCharaFilter.Filtering(albumList, ( ScreenModel cd) => { return cd.NumericId; });
			m_LastList = reqList;

			// Blocks touches while the roll rebuilds; the completion callback lifts the block.
			ScreenManager.TouchGuardEnabled = true;
			m_CharaRoll.Init(reqList, () => {
				ScreenManager.TouchGuardEnabled = false;
			});
		});
	}

	/// <summary>
	/// 選択時の処理
	/// </summary>
	public void OnClickChara()
	{
		//選択してなかったら何もしない
		if (m_LastList.IsNullOrEmpty())
		{
			return;
		}

		SoundManager.PlaySE(2u, false);

		Dictionary<string, object> _hash = new Dictionary<string, object>();
		_hash.Add("albumListIndex", m_CharaRoll.GetNowCharaParam().SequenceIndex);

		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(ScreenId.AlbumCharaCardSelect, _hash, false));
	}

	/// <summary>
	/// メニュー画面初期表示処理
	/// </summary>
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextCategory.Menu, "album_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();

		StartCoroutine(InitCoroutine());
	}

	/// <summary>
	/// メニュー画面初期化コルーチン
	/// </summary>
	private System.Collections.IEnumerator InitCoroutine()
	{
		// Waits for the cache so that albumList below has items to filter.
		yield return AlbumRequester.GetCacheOrRunAPI(null, null);
		//スクロール初期化
		var reqList = PopupCharaFilter.Filtering(albumList, (ScreenModel cd) => { return cd.NumericId; });
		m_LastList = reqList;
		yield return m_CharaRoll.Init(m_LastList, null);
		ScreenManager.FadeIn(null);
	}

	protected override void OnBack()
	{
		base.OnBack();

		// Back also goes through OnMoveTop, so the cache is deleted on this path as well.
		OnMoveTop();
	}

	protected override void OnMoveTop()
	{
		AlbumRequester.DeleteCache();
		base.OnMoveTop();
	}
}
