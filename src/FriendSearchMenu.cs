/*
 * Drives a friend-search screen. Init shows the player's own ID, disables the search button and
 * sets up the shared header, and OnValueChanged re-enables the button only while the input parses
 * as an int. OnSearch rejects the player's own ID with a popup; otherwise it sends a
 * "friend/search" request, and the response callback starts a coroutine to show the result. On
 * result type 1 the coroutine loads a profile sprite into fields, then opens a result popup with a
 * follow callback and a callback that releases that sprite. Back and Home turn the touch guard on
 * and fade out before loading another menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フレンド検索ページ.
/// </summary>
public class FriendSearchMenu : BaseMenu
{
	#region SerializeField
	[SerializeField] private Text m_PlayerIdLbl;
	[SerializeField] private InputField m_TextInputField;
	[SerializeField] private Image m_SearchBtnImg;
	[SerializeField] private Button m_SearchBtn;
	[SerializeField] private Text m_SearchBtnLbl;
	[SerializeField] private UnityUIAtlas m_CommonUIAtlas;
	#endregion

	/// <summary>
	/// Sprite names looked up in m_CommonUIAtlas by ChangeInteractableSearchBtn for the enabled and
	/// disabled button states.
	/// </summary>
	private const string ACTIVE_BTN_BG  = "com_btn_m_off_white";
	private const string PASSIVE_BTN_BG = "com_btn_m_gray";

	private static readonly Color32 ACTIVE_LBL_COLOR  = new Color32(60, 60, 60, 255);
	private static readonly Color32 PASSIVE_LBL_COLOR = new Color32(180, 180, 180, 255);

	/// <summary>
	/// Set by LoadProfileIcon's callback and read later by ShowSearchResult and ReleaseProfileIcon,
	/// so each new search overwrites both fields.
	/// </summary>
	private Sprite m_ProfileIcon;
	private ulong m_PlayerId;

	#region Public method

	/// <summary>
	/// 初期化を行います.
	/// </summary>
	/// <param name="args">Arguments.</param>
	public override void Init(Dictionary<string, object> args)
	{
		base.Init(args);
		m_PlayerIdLbl.text = GameDataHub.CurrentId.ToString();
		// The input starts empty, so search stays disabled until OnValueChanged sees a number.
		ChangeInteractableSearchBtn(false);
		ShowHeader();
		ScreenManager.FadeIn(() =>
			{
				// Touches are allowed again only after the fade-in completes.
				ScreenManager.TouchGuardEnabled = false;
			});
	}

	/// <summary>
	/// メニュー終了処理.
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
		// Restores the footer that ShowHeader hid.
		CommonUI.ShowFooter();
	}

	/// <summary>
	/// 検索処理.
	/// </summary>
	public void OnSearch()
	{
		SoundManager.PlaySE(2u, false);
		// 自IDを入力された場合はメッセージを出す
		if (GameDataHub.CurrentId.ToString() == m_TextInputField.text)
		{
			PopupManager.ShowPopupCommonConfirmMessage(TextCatalog.GetText(TextKeys.SearchMissTitle, string.Empty), TextCatalog.GetText(TextKeys.SearchMyIdMessage, string.Empty), null, true);
			return;
		}

		GetUser(m_TextInputField.text);
	}

	#endregion

	#region Private method

	/// <summary>
	/// Searchボタンの有効無効を変更する.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void ChangeInteractableSearchBtn(bool isActive)
	{
		if (isActive)
		{
			m_SearchBtnImg.SetSprite(m_CommonUIAtlas.GetSprite(ACTIVE_BTN_BG), false);
			m_SearchBtnLbl.color = ACTIVE_LBL_COLOR;
			m_SearchBtn.enabled = true;
		}
		else
		{
			m_SearchBtnImg.SetSprite(m_CommonUIAtlas.GetSprite(PASSIVE_BTN_BG), false);
			m_SearchBtnLbl.color = PASSIVE_LBL_COLOR;
			// Disabling the Button component stops clicks, while the gray sprite and label show
			// the inactive state.
			m_SearchBtn.enabled = false;
		}
	}

	/// <summary>
	/// 他プレイヤー情報取得
	/// </summary>
	/// <param name="targetUserId"></param>
	private void GetUser(string targetUserId)
	{
		Hashtable ht = new Hashtable();
		ht["userID"] = GameDataHub.UserId;
		ht["playerID"] = targetUserId;
		// WaitFrame is passed to Api.Request as a routine that yields one frame.
		Api.Request("friend/search", ht, new Action<object>(OnSearchResponse),
			new Func<IEnumerator>(WaitFrame), true);
	}

	private void ShowHeader()
	{
		CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextKeys.FriendSearchTitle, string.Empty));
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
	}

	#endregion

	#region Event

	/// <summary>
	/// 戻るボタン押下時の処理.
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.FriendListMenu, null, true);
			});
	}

	/// <summary>
	/// 内容が変更した際に編集を可能とするか判断する処理.
	/// </summary>
	public void OnValueChanged()
	{
		// Whitespace-only input counts as empty and disables search. Text that fails int.TryParse
		// is cleared: "12a" fails and so does "9999999999", which is beyond int range. In that
		// branch the button state is left as it was.
		if (!string.IsNullOrEmpty(m_TextInputField.text) && m_TextInputField.text.Trim().Length != 0)
		{
			int temp = 0;
			if (int.TryParse(m_TextInputField.text, out temp))
			{
				ChangeInteractableSearchBtn(true);
			}
			else
			{
				m_TextInputField.text = null;
			}
		}
		else
		{
			ChangeInteractableSearchBtn(false);
		}
	}

	/// <summary>
	/// ホームボタン押下時の処理.
	/// </summary>
	public void OnHome()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
			});
	}

	public void onStoneShop()
	{
	}
	#endregion

	#region 現地作成メソッド
	/// <summary>
	/// 検索結果受信時処理
	/// </summary>
	/// <param name="result"></param>
	private void OnSearchResponse(object result)
	{
		StartCoroutine(ShowSearchResult(result));
	}

	/// <summary>
	/// 検索結果を表示する
	/// </summary>
	/// <param name="result"></param>
	private IEnumerator ShowSearchResult(object result)
	{
		// A null result ends the coroutine without showing any popup.
		if (result == null)
		{
			yield break;
		}

		UserProfileResponse response = new UserProfileResponse(result);
		switch (response.ResultType)
		{
			case 1:
				// Waits for the icon load so that m_ProfileIcon is set before the popup is built.
				yield return LoadProfileIcon(response.CardId);
				PopupManager.ShowPopupFriendSearchResult(TextCatalog.GetText(TextKeys.SearchResultTitle, string.Empty), response, m_ProfileIcon,
					new Action<uint, string>(OnFollow), new Action(ReleaseProfileIcon));
				break;
			// Any result type other than 1 or 201 shows nothing.
			case 201:
				PopupManager.ShowPopupCommonConfirmMessage(TextCatalog.GetText(TextKeys.SearchMissTitle, string.Empty), TextCatalog.GetText(TextKeys.SearchMissMessage, string.Empty), null, true);
				break;
		}
	}

	/// <summary>
	/// プロフィールアイコンを読み込む
	/// </summary>
	/// <param name="playerId"></param>
	private IEnumerator LoadProfileIcon(uint playerId)
	{
		// The callback stores the loaded sprite together with the id it reports, and
		// ReleaseProfileIcon later frees the sprite by that id.
		yield return StartCoroutine(SpriteLoader.LoadCardThum(playerId, (id, handle, sprite) =>
			{
				m_ProfileIcon = sprite;
				m_PlayerId = id;
			}));
	}

	private IEnumerator WaitFrame()
	{
		yield return null;
	}

	/// <summary>
	/// フォロー申請
	/// </summary>
	private void OnFollow(uint targetId, string name)
	{
		GameDataHub.RequestFollow(targetId, name, 1, null);
	}

	/// <summary>
	/// 読み込んだアイコンを解放する
	/// </summary>
	private void ReleaseProfileIcon()
	{
		// Releases by the id last stored in m_PlayerId, which is the most recently loaded icon.
		SpriteLoader.ReleaseResource2(m_PlayerId);
	}
	#endregion
}
