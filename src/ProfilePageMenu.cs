/*
 * Runs a profile screen that shows either the player's own profile or another user's, depending on
 * CurrentOwnerKind. Name and nickname edits go from the input fields through a changed-and-length
 * check, then either into a server request or into a length-error popup. The value-check methods
 * look at the current input again to enable or gray out the matching change button. Follow,
 * unfollow and delete actions pass TargetUserId and TargetUserName to GameDataHub.RequestFollow
 * with a numeric action code, and the result comes back through ApplyFriendProfile. Navigation
 * raises the touch guard, fades out and loads another menu through static Action fields that are
 * filled on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
	/// <summary>
	/// Label colors that the button-refresh methods pick from their input validity flag.
	/// </summary>
	private readonly static UnityEngine.Color32 DisabledTextColor = new UnityEngine.Color32(80, 80, 80, 255);

	private readonly static UnityEngine.Color32 EnabledTextColor = new UnityEngine.Color32(255, 255, 255, 255);

	/// <summary>
	/// The two panel positions share x = -408 and differ only in y; the hidden one is 70 units
	/// lower.
	/// </summary>
	private readonly static UnityEngine.Vector3 HiddenPanelPosition = new UnityEngine.Vector3(-408f, -70f, 0f);

	private readonly static UnityEngine.Vector3 ShownPanelPosition = new UnityEngine.Vector3(-408f, 0f, 0f);

	/// <summary>
	/// Serialized so Unity fills these scene references from the Inspector.
	/// </summary>
	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_FriendProfileObj;

	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_UserProfileObj;

	[UnityEngine.SerializeField]
	private UserProfilePageUI m_UserProfileUI;

	[UnityEngine.SerializeField]
	private FriendProfilePageUI m_FriendProfileUI;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_TotalPowerLbl;

	[UnityEngine.SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	[UnityEngine.SerializeField]
	private BattleCardThum m_CardThumnail;

	[UnityEngine.SerializeField]
	private UnityEngine.Transform m_UnitsCardListRoot;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Image m_CardStandTexture;

	/// <summary>
	/// The user that follow, unfollow and delete requests target; the name is also formatted into
	/// the confirm popups.
	/// </summary>
	private uint TargetUserId;

	private string TargetUserName;

	/// <summary>
	/// Picks the action code in OnFollowAndRelease: Follow sends 1 and FollowRelease sends 2. It
	/// starts as Follow.
	/// </summary>
	private FollowState CurrentFollowState = FollowState.Follow;

	/// <summary>
	/// Starts as Friend. It picks the title in Init and the fade destination in both back handlers.
	/// </summary>
	private MenuCategory CurrentOwnerKind = MenuCategory.Friend;

	private const string OffRedButtonSpriteName = "com_btn_m_off_red";

	private const string OffGreenButtonSpriteName = "com_btn_m_off_green";

	/// <summary>
	/// Combined with WhiteColorKey or GrayColorKey. For example, a valid input gives
	/// "com_btn_s_simple_white".
	/// </summary>
	private const string SimpleButtonSpriteFormat = "com_btn_s_simple_{0}";

	private const string WhiteColorKey = "white";

	private const string GrayColorKey = "gray";

	private UnityEngine.Sprite[] CardSprites;

	/// <summary>
	/// Each id here is passed to SpriteLoader.ReleaseResource2 by the release methods. A null list
	/// means there is nothing to release.
	/// </summary>
	private List<ulong> PendingRequestIds;

	/// <summary>
	/// These delegates are static, so all instances share them, and each is assigned only while it
	/// is null. Whichever method runs first fixes the target. If OnReturnToMainMenu runs first,
	/// HomeFadeAction holds ChangeToMainMenu, and later OnHome calls reuse it instead of
	/// LoadMainMenu.
	/// </summary>
	private static System.Action FriendFadeAction;

	private static System.Action BackFadeAction;

	private static System.Action ExitFadeAction;

	private static System.Action HomeFadeAction;

	/// <summary>
	/// The icon is activated first, and type 0 then hides it again and returns. Any other type is
	/// mapped to a sprite name and taken from the common atlas.
	/// </summary>
	private void SetFriendTypeIcon(int friendType)
	{
		((UnityEngine.Component)m_FriendProfileUI.m_FriendTypeImg).gameObject.SetActive(value: true);
		if (friendType == 0)
		{
			((UnityEngine.Component)m_FriendProfileUI.m_FriendTypeImg).gameObject.SetActive(value: false);
			return;
		}
		string spriteName = TextKeyResolver.GetDisplayLabelKey(friendType);
		SpriteExtensions.SetSprite(m_FriendProfileUI.m_FriendTypeImg, m_CommonUIAtlas, spriteName, false);
	}

	private IEnumerator CreateEmptyCoroutine()
	{
		// EmptyCoroutine is returned as the IEnumerator object itself; the same pattern repeats in
		// the other Create...Routine methods.
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	/// <summary>
	/// The raw, untrimmed text length is checked against DefaultLevelOne..TenCount, both inclusive.
	/// Only a name that differs from GameDataHub.Nickname and fits those bounds is sent. An
	/// unchanged name gets ShowLengthErrorAlt with the same bounds.
	/// </summary>
	public void OnUserNameConfirm()
	{
		SoundManager.PlaySE(1u, false);
		string text = m_UserProfileUI.m_UserNameInput.text;
		if (string.Compare(text, GameDataHub.Nickname) != 0)
		{
			if (text.Length >= AppStrings.DefaultLevelOne && text.Length <= AppStrings.TenCount)
			{
				SendProfileEditRequest(NameChangeMode.USERNAME, text);
			}
			else
			{
				ShowLengthError(AppStrings.DefaultLevelOne, AppStrings.TenCount);
			}
		}
		else
		{
			ShowLengthErrorAlt(AppStrings.DefaultLevelOne, AppStrings.TenCount);
		}
	}

	private IEnumerator InitializeRoutine(Dictionary<string, object> args)
	{
		// InitRoutine keeps the init arguments and this menu as its owner; Init starts it when
		// there is no "cardStatus" key.
		InitRoutine routine = new InitRoutine();
		routine.Arguments = args;
		routine.Owner = this;
		return routine;
	}

	private void SendProfileEditRequest(NameChangeMode mode, string value)
	{
		// NameChangeRequest holds the mode and this menu. RunStep01 receives the API response and
		// CreateReturnRoutineAlt is passed as the routine factory.
		NameChangeRequest request = new NameChangeRequest();
		request.action = mode;
		request.owner = this;
		Hashtable hashtable = new Hashtable();
		hashtable["MenuPrefabs/TroopItem2"] = GameDataHub.UserId;
		hashtable["mission/receiveDailyMissionReward"] = value;
		// The mode goes into the hashtable as its int value alongside the user id and the new
		// value.
		hashtable["cardstand"] = (int)request.action;
		Api.Request("cad_flame_strip_{0}", hashtable, new Action<object>(request.RunStep01), CreateReturnRoutineAlt, true);
	}

	private static void ClearScreenLock()
	{
		// Only lowers the touch guard; it can serve as a fade callback.
		ScreenManager.TouchGuardEnabled = false;
	}

	public override void Init(Dictionary<string, object> args)
	{
		// The base init runs before the layout is applied. CurrentOwnerKind is read here without
		// being set first in this method, so the title follows whatever value it holds at this
		// moment.
		base.Init(args);
		ShowSkinShipLayout();
		if (args.ContainsKey("cardStatus"))
		{
			if (CurrentOwnerKind == MenuCategory.User)
			{
				CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextKeys.UserProfileTitle, string.Empty));
			}
			else
			{
				CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextKeys.FriendProfileTitle, string.Empty));
			}
			// The touch guard stays on until the fade-in completes, so input is blocked during the
			// fade.
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.TouchGuardEnabled = false;
			});
		}
		else
		{
			base.StartCoroutine(InitializeRoutine(args));
		}
	}

	private IEnumerator CreateReturnRoutine()
	{
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	public void OnUserNickNameConfirm()
	{
		// The input is compared against GameDataHub.GetVersionText(), and the bounds are
		// DefaultLevelTwo..SixCount inclusive. An unchanged value goes to ShowErrorPopup, while a
		// bad length goes to ShowLengthError.
		SoundManager.PlaySE(0u, true);
		string text = m_UserProfileUI.m_UserNickNameInput.text;
		if (string.Compare(text, GameDataHub.GetVersionText()) != 0)
		{
			if (text.Length >= AppStrings.DefaultLevelTwo && text.Length <= AppStrings.SixCount)
			{
				RequestNameChange(NameChangeMode.USERNICKNAME, text);
			}
			else
			{
				ShowLengthError(AppStrings.DefaultLevelTwo, AppStrings.SixCount);
			}
		}
		else
		{
			ShowErrorPopup(AppStrings.DefaultLevelTwo, AppStrings.SixCount);
		}
	}

	private static void ClearScreenLockAlt()
	{
		ScreenManager.TouchGuardEnabled = false;
	}

	private void ShowSkinShipLayout()
	{
		// The footer is hidden here; OnExit shows it again.
		CommonUI.Show(CommonUI.MenuKind.SkinShip);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
	}

	private void ShowLayoutEight()
	{
		// Unlike ShowSkinShipLayout, this calls CommonUI.ResetState instead of hiding the footer.
		CommonUI.Show(CommonUI.MenuKind.PvPConfirm);
		CommonUI.ResetState();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
	}

	private IEnumerator CreateShowLayoutRoutine()
	{
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	private void SendFriendActionThree()
	{
		// Sends action code 3. It is the confirm callback of both the delete popup and the custom
		// popup.
		GameDataHub.RequestFollow(TargetUserId, TargetUserName, 3, ApplyFriendProfile);
	}

	public void ExitAndShowFooter()
	{
		// Does the same as OnExit.
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void OnNickNameSubmitUser()
	{
		// The input is compared against GameDataHub.GetCurrentLanguage(). Both failure branches
		// show the same ShowErrorPopup.
		SoundManager.PlaySE(8u, true);
		string text = m_UserProfileUI.m_UserNickNameInput.text;
		if (string.Compare(text, GameDataHub.GetCurrentLanguage()) != 0)
		{
			if (text.Length >= AppStrings.DefaultLevelTwo && text.Length <= AppStrings.SixCount)
			{
				RequestNameChange(NameChangeMode.USERNICKNAME, text);
			}
			else
			{
				ShowErrorPopup(AppStrings.DefaultLevelTwo, AppStrings.SixCount);
			}
		}
		else
		{
			ShowErrorPopup(AppStrings.DefaultLevelTwo, AppStrings.SixCount);
		}
	}

	private void SendUnfollowRequest()
	{
		// 2 is the release code of friend/followExec. The result flows into ApplyFriendProfile as
		// with follow.
		GameDataHub.RequestFollow(TargetUserId, TargetUserName, 2, ApplyFriendProfile);
	}

	private IEnumerator CreateActionRoutine(object source, NameChangeMode mode)
	{
		// ActionRoutine carries the response object, the edited field's mode and this menu.
		ActionRoutine routine = new ActionRoutine();
		routine.sourceData = source;
		routine.fieldType = mode;
		routine.profileMenu = this;
		return routine;
	}

	private IEnumerator CreateListRoutine(List<uint> ids)
	{
		// Forwards to qGetRequestImage; CreateListRoutineAlt and CreateListRoutineB do the same.
		return qGetRequestImage(ids);
	}

	private static void LoadMainMenu()
	{
		// Passes true as the third argument, while ChangeToMainMenu and LoadMainMenuAlt pass
		// false.
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
	}

	private static void LoadLoginBonus()
	{
		UnitySceneManager.LoadMenu(ScreenId.LoginBonus, null, true);
	}

	public void OnUserNickNameValueCheck()
	{
		bool flag = false;
		// The ReplaceNewlines result is written back to the field before trimming, so the field
		// keeps leading and trailing spaces. For example, "  abc " is checked as "abc" with length
		// 3.
		string text = GameDataHub.ReplaceNewlines(m_UserProfileUI.m_UserNickNameInput.text, " ");
		m_UserProfileUI.m_UserNickNameInput.text = text;
		text = text.Trim();
		// The input is valid only if it differs from GameDataHub.CurrentLanguage and its trimmed
		// length lies in DefaultLevelTwo..SixCount.
		if (string.Compare(text, GameDataHub.CurrentLanguage) != 0 && text.Length >= AppStrings.DefaultLevelTwo && text.Trim().Length <= AppStrings.SixCount)
		{
			flag = true;
		}
		// The flag picks the white or gray sprite and the label color, and the button is enabled
		// only when the flag is true.
		SpriteExtensions.SetSprite(m_UserProfileUI.m_UserNickNameChangeBtnImg, m_CommonUIAtlas.GetSprite(string.Format(SimpleButtonSpriteFormat, flag ? WhiteColorKey : GrayColorKey)), false);
		((UnityEngine.UI.Graphic)m_UserProfileUI.m_UserNickNameChangeBtnlbl).color = (flag ? DisabledTextColor : EnabledTextColor);
		((UnityEngine.Behaviour)m_UserProfileUI.m_UserNickNameChangeBtn).enabled = flag;
	}

	protected void HandleBackPress()
	{
		// The touch guard is raised before the fade so no input lands during the scene change.
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		// A friend profile fades to ReturnToTitleScene and any other owner to LoadMainMenuB.
		// Because the delegates are shared, a value stored earlier by HandleBackPressFallback
		// wins.
		if (CurrentOwnerKind == MenuCategory.Friend)
		{
			if (BackFadeAction == null)
			{
				BackFadeAction = ReturnToTitleScene;
			}
			ScreenManager.FadeOut(BackFadeAction);
		}
		else
		{
			if (ExitFadeAction == null)
			{
				ExitFadeAction = LoadMainMenuB;
			}
			ScreenManager.FadeOut(ExitFadeAction);
		}
	}

	private IEnumerator CreateActionRoutineAlt(object source, NameChangeMode mode)
	{
		ActionRoutine routine = new ActionRoutine();
		routine.sourceData = source;
		routine.fieldType = mode;
		routine.profileMenu = this;
		return routine;
	}

	public void ShowDeleteConfirmPopup()
	{
		SoundManager.PlaySE(5u, true);
		// The prefix and the localized message are joined first, and the result is then formatted
		// with TargetUserName as argument 0. Confirming calls SendFriendActionThree.
		PopupManager.ShowCommonConfirmMessage(TextCatalog.GetText(TextKeys.FriendConfirmTitle, string.Empty), string.Format(TextKeys.FriendConfirmPrefix + TextCatalog.GetText(TextKeys.FriendConfirmMessage, string.Empty), TargetUserName), null, 8, null, SendFriendActionThree, 1);
	}

	private IEnumerator CreateEmptyRoutineAlt()
	{
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	public void OnQuitToMenu()
	{
		SoundManager.PlaySE(4u, true);
		ScreenManager.TouchGuardEnabled = true;
		// LoadMainMenu is stored only if no earlier call has filled HomeFadeAction.
		if (HomeFadeAction == null)
		{
			HomeFadeAction = LoadMainMenu;
		}
		ScreenManager.FadeOut(HomeFadeAction);
	}

	private void ShowConfirmMessage(int min, int max)
	{
		// Same title and text as ShowLengthError, but passes false as the last argument instead of
		// true.
		PopupManager.ShowPopupCommonConfirmMessage(TextCatalog.GetText(TextKeys.InputLengthErrorTitle, string.Empty), string.Format(TextCatalog.GetText(TextKeys.InputLengthErrorMessage, string.Empty), min, max), null, false);
	}

	public void OnReturnToMainMenu()
	{
		SoundManager.PlaySE(7u, true);
		ScreenManager.TouchGuardEnabled = true;
		// Stores ChangeToMainMenu only while HomeFadeAction is null; otherwise the delegate stored
		// earlier is used.
		if (HomeFadeAction == null)
		{
			HomeFadeAction = ChangeToMainMenu;
		}
		ScreenManager.FadeOut(HomeFadeAction);
	}

	private void ShowPvPConfirmLayout()
	{
		CommonUI.Show(CommonUI.MenuKind.PvPConfirm);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
	}

	private IEnumerator CreateFollowRoutine(object source)
	{
		// CoroutineClosure keeps the follow response and this menu.
		CoroutineClosure routine = new CoroutineClosure();
		routine.ProfileSource = source;
		routine.Owner = this;
		return routine;
	}

	public void ShowUnfollowPopup()
	{
		SoundManager.PlaySE(5u, false);
		// Confirming calls SendUnfollowRequest, which sends code 2.
		PopupManager.ShowPopupCommonConfirmMessage2(TextCatalog.GetText(TextKeys.FriendConfirmTitle, string.Empty), string.Format(TextKeys.FriendConfirmPrefix + TextCatalog.GetText(TextKeys.FriendConfirmMessage, string.Empty), TargetUserName), null, 4, null, SendUnfollowRequest, 0);
	}

	public override void OnExit()
	{
		base.OnExit();
		// Restores the footer that the layout methods hide.
		CommonUI.ShowFooter();
	}

	private void ReleaseRequests()
	{
		ReleaseCachedHandles();
	}

	public void ShowCustomPopup()
	{
		SoundManager.PlaySE(6u, false);
		// Same message as the delete popup, but a custom popup with different numeric arguments;
		// confirming still sends code 3.
		PopupManager.ShowPopupCommonCustomeMessage(TextCatalog.GetText(TextKeys.FriendConfirmTitle, string.Empty), string.Format(TextKeys.FriendConfirmPrefix + TextCatalog.GetText(TextKeys.FriendConfirmMessage, string.Empty), TargetUserName), null, 2, null, SendFriendActionThree, 0);
	}

	private void ShowLengthError(int min, int max)
	{
		// The min and max bounds become format arguments 0 and 1 of the localized message.
		PopupManager.ShowPopupCommonConfirmMessage(TextCatalog.GetText(TextKeys.InputLengthErrorTitle, string.Empty), string.Format(TextCatalog.GetText(TextKeys.InputLengthErrorMessage, string.Empty), min, max), null, true);
	}

	private IEnumerator LoadProfileRoutine(Dictionary<string, object> args)
	{
		InitRoutine routine = new InitRoutine();
		routine.Arguments = args;
		routine.Owner = this;
		return routine;
	}

	private static void ChangeToMainMenu()
	{
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, false);
	}

	private IEnumerator RefreshProfileRoutine(Dictionary<string, object> args)
	{
		InitRoutine routine = new InitRoutine();
		routine.Arguments = args;
		routine.Owner = this;
		return routine;
	}

	public void OnHome()
	{
		// Same fade path as OnQuitToMenu, with a different sound effect.
		SoundManager.PlaySE(2u, false);
		ScreenManager.TouchGuardEnabled = true;
		if (HomeFadeAction == null)
		{
			HomeFadeAction = LoadMainMenu;
		}
		ScreenManager.FadeOut(HomeFadeAction);
	}

	private IEnumerator CreateReturnRoutineAlt()
	{
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	private IEnumerator CreateEmptyRoutineB()
	{
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	public void onStoneShop()
	{
	}

	private void ReleaseCachedHandles()
	{
		// A null list is skipped. Entries stay in the list after they are released.
		if (PendingRequestIds != null)
		{
			for (int i = 0; i < PendingRequestIds.Count; i++)
			{
				SpriteLoader.ReleaseResource2(PendingRequestIds[i]);
			}
		}
	}

	private static void LoadMainMenuAlt()
	{
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, false);
	}

	private IEnumerator CreateActionRoutineC(object source, NameChangeMode mode)
	{
		ActionRoutine routine = new ActionRoutine();
		routine.sourceData = source;
		routine.fieldType = mode;
		routine.profileMenu = this;
		return routine;
	}

	public void OnFollowButton()
	{
		SoundManager.PlaySE(0u, true);
		// Only the Follow state sends a request (code 1); any other state does nothing.
		switch (CurrentFollowState)
		{
		case FollowState.Follow:
			GameDataHub.RequestFollow(TargetUserId, TargetUserName, 1, ApplyFriendProfile);
			break;
		}
	}

	private void HandleProfileResponse(FriendStatus status)
	{
		// A null status is ignored. Otherwise the buttons and the icon both follow
		// status.FriendType.
		if (status != null)
		{
			ApplyFriendButtons(status.FriendType);
			ShowFriendTypeIcon(status.FriendType);
		}
	}

	public void RefreshUserNameButton2()
	{
		// Same check as OnUserNameValueCheck, but with a different ReplaceNewlines argument,
		// different sprite-name formatting and true passed to SetSprite.
		bool flag = false;
		string text = GameDataHub.ReplaceNewlines(m_UserProfileUI.m_UserNameInput.text, "{0} / {1}");
		m_UserProfileUI.m_UserNameInput.text = text;
		text = text.Trim();
		if (string.Compare(text, GameDataHub.Nickname) != 0 && text.Length >= AppStrings.DefaultLevelOne && text.Length <= AppStrings.TenCount)
		{
			flag = true;
		}
		SpriteExtensions.SetSprite(m_UserProfileUI.m_UserNameChangeBtnImg, m_CommonUIAtlas.GetSprite(string.Format("unitedit_addalbum_popup_text", flag ? "areaID" : "appAccessToken")), true);
		((UnityEngine.UI.Graphic)m_UserProfileUI.m_UserNameChangeBtnlbl).color = (flag ? DisabledTextColor : EnabledTextColor);
		((UnityEngine.Behaviour)m_UserProfileUI.m_UserNameChangeBtn).enabled = flag;
	}

	private IEnumerator CreateReturnRoutineB()
	{
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	private void ReleaseCachedHandlesAlt()
	{
		if (PendingRequestIds != null)
		{
			for (int i = 0; i < PendingRequestIds.Count; i++)
			{
				SpriteLoader.ReleaseResource2(PendingRequestIds[i]);
			}
		}
	}

	private static void LoadMainMenuB()
	{
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
	}

	private IEnumerator CreateEmptyRoutineC()
	{
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	public void RefreshUnitEditButton()
	{
		// Same check as OnUserNickNameValueCheck, but with a different replacement text and
		// different sprite-name formatting.
		bool flag = false;
		string text = GameDataHub.ReplaceNewlines(m_UserProfileUI.m_UserNickNameInput.text, "UnitEdit");
		m_UserProfileUI.m_UserNickNameInput.text = text;
		text = text.Trim();
		if (string.Compare(text, GameDataHub.CurrentLanguage) != 0 && text.Length >= AppStrings.DefaultLevelTwo && text.Trim().Length <= AppStrings.SixCount)
		{
			flag = true;
		}
		SpriteExtensions.SetSprite(m_UserProfileUI.m_UserNickNameChangeBtnImg, m_CommonUIAtlas.GetSprite(string.Format("friend_follow_count", flag ? "gch_frame_{0}" : "cad_flame_strip_{0}")), false);
		((UnityEngine.UI.Graphic)m_UserProfileUI.m_UserNickNameChangeBtnlbl).color = (flag ? DisabledTextColor : EnabledTextColor);
		((UnityEngine.Behaviour)m_UserProfileUI.m_UserNickNameChangeBtn).enabled = flag;
	}

	private static void LoadScene70()
	{
		// The fallback back handler uses this to return a friend profile to the friend list.
		UnitySceneManager.LoadMenu(ScreenId.FriendListMenu, null, false);
	}

	private void OnDestroy()
	{
		// Releases the loaded sprite handles when Unity destroys this object.
		ReleaseCachedHandles();
	}

	private IEnumerator CreateFollowRoutineAlt(object source)
	{
		CoroutineClosure routine = new CoroutineClosure();
		routine.ProfileSource = source;
		routine.Owner = this;
		return routine;
	}

	private IEnumerator CreateReturnRoutineC()
	{
		EmptyCoroutine routine = new EmptyCoroutine();
		return routine;
	}

	public void OnUserNameChangeBtn()
	{
		// Both failure branches, unchanged name and bad length, show ShowLengthError with
		// DefaultLevelOne..TenCount.
		SoundManager.PlaySE(2u, false);
		string text = m_UserProfileUI.m_UserNameInput.text;
		if (string.Compare(text, GameDataHub.Nickname) != 0)
		{
			if (text.Length >= AppStrings.DefaultLevelOne && text.Length <= AppStrings.TenCount)
			{
				RequestNameChange(NameChangeMode.USERNAME, text);
			}
			else
			{
				ShowLengthError(AppStrings.DefaultLevelOne, AppStrings.TenCount);
			}
		}
		else
		{
			ShowLengthError(AppStrings.DefaultLevelOne, AppStrings.TenCount);
		}
	}

	private void ReleaseCachedHandlesB()
	{
		if (PendingRequestIds != null)
		{
			for (int i = 0; i < PendingRequestIds.Count; i++)
			{
				SpriteLoader.ReleaseResource2(PendingRequestIds[i]);
			}
		}
	}

	public void OnFollowAndRelease()
	{
		SoundManager.PlaySE(2u, false);
		// CurrentFollowState is not changed here; any state update has to come through
		// ApplyFriendProfile.
		switch (CurrentFollowState)
		{
		case FollowState.Follow:
			GameDataHub.RequestFollow(TargetUserId, TargetUserName, 1, ApplyFriendProfile);
			break;
		case FollowState.FollowRelease:
			GameDataHub.RequestFollow(TargetUserId, TargetUserName, 2, ApplyFriendProfile);
			break;
		}
	}

	private void ShowLengthErrorAlt(int min, int max)
	{
		// Uses PopupManager.ShowCommonConfirm instead of ShowPopupCommonConfirmMessage.
		PopupManager.ShowCommonConfirm(TextCatalog.GetText(TextKeys.InputLengthErrorTitle, string.Empty), string.Format(TextCatalog.GetText(TextKeys.InputLengthErrorMessage, string.Empty), min, max), null, true);
	}

	private IEnumerator CreateActionRoutineB(object source, NameChangeMode mode)
	{
		ActionRoutine routine = new ActionRoutine();
		routine.sourceData = source;
		routine.fieldType = mode;
		routine.profileMenu = this;
		return routine;
	}

	private IEnumerator CreateFollowRoutineB(object source)
	{
		CoroutineClosure routine = new CoroutineClosure();
		routine.ProfileSource = source;
		routine.Owner = this;
		return routine;
	}

	private static void LoadLoginBonusAlt()
	{
		UnitySceneManager.LoadMenu(ScreenId.LoginBonus, null, true);
	}

	protected void HandleBackPressFallback()
	{
		base.OnBack();
		// Unlike HandleBackPress, this lowers the touch guard before fading. Its targets are the
		// friend list and LoadMainMenuAlt.
		ScreenManager.TouchGuardEnabled = false;
		if (CurrentOwnerKind == MenuCategory.Friend)
		{
			if (BackFadeAction == null)
			{
				BackFadeAction = LoadScene70;
			}
			ScreenManager.FadeOut(BackFadeAction);
		}
		else
		{
			if (ExitFadeAction == null)
			{
				ExitFadeAction = LoadMainMenuAlt;
			}
			ScreenManager.FadeOut(ExitFadeAction);
		}
	}

	private IEnumerator CreateListRoutineAlt(List<uint> ids)
	{
		return qGetRequestImage(ids);
	}

	private void HandleFollowResponse(FriendStatus status)
	{
		// Same as HandleProfileResponse, except the icon is set through SetFriendTypeIcon.
		if (status != null)
		{
			ApplyFriendButtons(status.FriendType);
			SetFriendTypeIcon(status.FriendType);
		}
	}

	/// <summary>
	/// Returns the deck view routine for the id list and the owner's user id.
	/// </summary>
	private IEnumerator CreateCardRoutine(List<uint> ids, uint cardId)
	{
		return CreateViewCor(ids, cardId);
	}

	private void ShowLayoutSeven()
	{
		// Uses PvPSelect with ButtonLayout.LayoutB and resets the common UI state instead of
		// hiding the footer.
		CommonUI.Show(CommonUI.MenuKind.PvPSelect);
		CommonUI.ResetState();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutB);
	}

	public void OnUserNameValueCheck()
	{
		bool flag = false;
		// The ReplaceNewlines result is written back to the field, then the trimmed text must
		// differ from GameDataHub.Nickname and its length must lie in DefaultLevelOne..TenCount.
		string text = GameDataHub.ReplaceNewlines(m_UserProfileUI.m_UserNameInput.text, " ");
		m_UserProfileUI.m_UserNameInput.text = text;
		text = text.Trim();
		if (string.Compare(text, GameDataHub.Nickname) != 0 && text.Length >= AppStrings.DefaultLevelOne && text.Length <= AppStrings.TenCount)
		{
			flag = true;
		}
		// The flag picks the white or gray button sprite, sets the label color and is the only
		// thing that enables the button.
		SpriteExtensions.SetSprite(m_UserProfileUI.m_UserNameChangeBtnImg, m_CommonUIAtlas.GetSprite(string.Format(SimpleButtonSpriteFormat, flag ? WhiteColorKey : GrayColorKey)), false);
		((UnityEngine.UI.Graphic)m_UserProfileUI.m_UserNameChangeBtnlbl).color = (flag ? DisabledTextColor : EnabledTextColor);
		((UnityEngine.Behaviour)m_UserProfileUI.m_UserNameChangeBtn).enabled = flag;
	}

	private IEnumerator CreateListRoutineB(List<uint> ids)
	{
		// Forwards to qGetRequestImage for the given id list.
		return qGetRequestImage(ids);
	}
}
