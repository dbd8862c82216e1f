/*
 * Drives the name-editing and friend-relationship controls of a profile menu. The two Refresh
 * methods check an input field's text and switch the matching change button's sprite, label colour
 * and enabled state. The change handler sends the new name through Api.Request. ApplyFriendButtons
 * maps a numeric friend type onto three button images and labels and records CurrentFollowState,
 * which OnFriendActionButton later reads to choose the follow request. OnBack and OnScreenClosed
 * pick a fade-out action from CurrentOwnerKind and cache it in a shared field, and small factories
 * build coroutine objects that carry this menu as their Owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class ProfilePageMenu : BaseMenu
{
	/// <summary>
	/// Newlines are replaced and written back into the field so the display matches. Trimming
	/// happens only on the local copy. The button is enabled only when the trimmed name differs
	/// from GameDataHub.Nickname and its length lies between AppStrings.DefaultLevelOne and
	/// AppStrings.TenCount inclusive.
	/// </summary>
	public void RefreshUserNameButton()
	{
		bool flag = false;
		string inputName = GameDataHub.ReplaceNewlines(m_UserProfileUI.m_UserNameInput.text, "on");
		m_UserProfileUI.m_UserNameInput.text = inputName;
		// The field keeps any surrounding spaces; only the check ignores them.
		inputName = inputName.Trim();
		if (string.Compare(inputName, GameDataHub.Nickname) != 0 && inputName.Length >= AppStrings.DefaultLevelOne && inputName.Length <= AppStrings.TenCount)
		{
			flag = true;
		}
		// The flag picks which of two sprite names is formatted and fetched from the atlas.
		SpriteExtensions.SetSprite(m_UserProfileUI.m_UserNameChangeBtnImg, m_CommonUIAtlas.GetSprite(string.Format(" is nothing", (flag ? "." : "gachaResultList"))), false);
		m_UserProfileUI.m_UserNameChangeBtnlbl.color = ((!flag) ? EnabledTextColor : DisabledTextColor);
		m_UserProfileUI.m_UserNameChangeBtn.enabled = flag;
	}

	/// <summary>
	/// A null status leaves the buttons and the type icon as they were.
	/// </summary>
	private void ApplyFriendProfile(FriendStatus status)
	{
		if (status != null)
		{
			ApplyFriendButtons(status.FriendType);
			SetFriendTypeIcon(status.FriendType);
		}
	}

	public void OnFriendActionButton()
	{
		SoundManager.PlaySE(8u, true);
		// Only Follow and FollowRelease send a request: 1 for follow, 2 for release. Any other
		// state does nothing beyond the sound.
		switch (CurrentFollowState)
		{
		case FollowState.Follow:
			// CurrentFollowState comes from ApplyFriendButtons: Follow for friend types 0 and 2,
			// FollowRelease for types 1 and 3.
			GameDataHub.RequestFollow(TargetUserId, TargetUserName, 1, HandleFollowResponse);
			break;
		case FollowState.FollowRelease:
			GameDataHub.RequestFollow(TargetUserId, TargetUserName, 2, HandleFollowResponse);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// TargetUserName fills the format placeholder of the combined message. Confirming the popup
	/// calls SendUnfollowRequest.
	/// </summary>
	public void ShowRemoveFriendConfirm()
	{
		SoundManager.PlaySE(4u, false);
		PopupManager.ShowCommonConfirmMessage(TextCatalog.GetText(TextKeys.JHHLDCAHFHL, string.Empty), string.Format(TextKeys.PPPBDAAEKJP + TextCatalog.GetText(TextKeys.LHIPONNBAKH, string.Empty), TargetUserName), null, 1, null, SendUnfollowRequest, 1);
	}

	private IEnumerator CreatePendingRoutine()
	{
		return new EmptyCoroutine();
	}

	private IEnumerator CreateWaitRoutine()
	{
		return new EmptyCoroutine();
	}

	/// <summary>
	/// Builds the same title and message as ShowRemoveFriendConfirm, but uses the custom-message
	/// popup, a different sound and SendFriendActionThree as the confirm callback.
	/// </summary>
	public void OnFollowerRelease()
	{
		SoundManager.PlaySE(2u, false);
		PopupManager.ShowPopupCommonCustomeMessage(TextCatalog.GetText(TextKeys.JHHLDCAHFHL, string.Empty), string.Format(TextKeys.PPPBDAAEKJP + TextCatalog.GetText(TextKeys.LHIPONNBAKH, string.Empty), TargetUserName), null, 2, null, SendFriendActionThree, 1);
	}

	/// <summary>
	/// Follows the same steps as RefreshUserNameButton, but for the nickname field. It compares
	/// against GameDataHub.GetCurrentLanguage() and bounds the length by AppStrings.DefaultLevelTwo
	/// and AppStrings.SixCount.
	/// </summary>
	public void RefreshNickNameButton()
	{
		bool flag = false;
		string inputName = GameDataHub.ReplaceNewlines(m_UserProfileUI.m_UserNickNameInput.text, "年");
		m_UserProfileUI.m_UserNickNameInput.text = inputName;
		inputName = inputName.Trim();
		if (string.Compare(inputName, GameDataHub.GetCurrentLanguage()) != 0 && inputName.Length >= AppStrings.DefaultLevelTwo && inputName.Trim().Length <= AppStrings.SixCount)
		{
			flag = true;
		}
		SpriteExtensions.SetSprite(m_UserProfileUI.m_UserNickNameChangeBtnImg, m_CommonUIAtlas.GetSprite(string.Format("億", (flag ? "billing_Confirmation" : "areaID"))), false);
		m_UserProfileUI.m_UserNickNameChangeBtnlbl.color = ((!flag) ? EnabledTextColor : DisabledTextColor);
		m_UserProfileUI.m_UserNickNameChangeBtn.enabled = flag;
	}

	private void ShowErrorPopup(int minLength, int maxLength)
	{
		// minLength and maxLength are passed to the localized message as format arguments 0 and 1.
		PopupManager.ShowPopupConfirmMessageFlag(TextCatalog.GetText(TextKeys.CMKBDBHDLPD, string.Empty), string.Format(TextCatalog.GetText(TextKeys.MNIBBIDOAPO, string.Empty), minLength, maxLength), null, true);
	}

	private void ApplyFriendTypeIcon(int friendType)
	{
		// The icon is hidden first, so type 0 leaves it hidden. Any other type gets the sprite
		// named by GetDisplayLabelKey.
		m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(false);
		if (friendType == 0)
		{
			m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string text = TextKeyResolver.GetDisplayLabelKey(friendType);
			SpriteExtensions.SetSprite(m_FriendProfileUI.m_FriendTypeImg, m_CommonUIAtlas, text, true);
		}
	}

	private IEnumerator CreateProfileRoutine(object payload)
	{
		CoroutineClosure routine = new CoroutineClosure();
		routine.ProfileSource = payload;
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// Packs userID, the new name and the mode (as its int value) into the request table for
	/// "user/nameChange". The NameChangeRequest keeps the mode and this menu for its RunStep01
	/// callback.
	/// </summary>
	private void RequestNameChange(NameChangeMode mode, string newName)
	{
		NameChangeRequest request = new NameChangeRequest();
		request.action = mode;
		request.owner = this;
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = GameDataHub.UserId;
		hashtable["name"] = newName;
		hashtable["mode"] = (int)request.action;
		Api.Request("user/nameChange", hashtable, request.RunStep01, CreateReturnRoutineB, true);
	}

	public void OnUserNickNameChangeBtn()
	{
		SoundManager.PlaySE(2u, false);
		// The length is measured on the untrimmed field text here.
		string inputName = m_UserProfileUI.m_UserNickNameInput.text;
		if (string.Compare(inputName, GameDataHub.CurrentLanguage) != 0)
		{
			if (inputName.Length >= AppStrings.DefaultLevelTwo && inputName.Length <= AppStrings.SixCount)
			{
				RequestNameChange(NameChangeMode.USERNICKNAME, inputName);
			}
			else
			{
				ShowLengthError(AppStrings.DefaultLevelTwo, AppStrings.SixCount);
			}
		}
		else
		{
			// A name equal to GameDataHub.CurrentLanguage also gets the length error, with the
			// same bounds.
			ShowLengthError(AppStrings.DefaultLevelTwo, AppStrings.SixCount);
		}
	}

	private IEnumerator CreateFriendListRoutine(List<uint> userIds)
	{
		// Hands the id list straight to qGetRequestImage.
		return qGetRequestImage(userIds);
	}

	private static void ReturnToTitleScene()
	{
		// Passes false as the last LoadMenu argument, whereas the delegate built in OnBack passes
		// true.
		UnitySceneManager.LoadMenu(ScreenId.FriendListMenu, null, false);
	}

	/// <summary>
	/// Calls base.OnBack rather than the override below, and turns the touch guard off where OnBack
	/// turns it on. BackFadeAction and ExitFadeAction are created only while null. Because OnBack
	/// fills the same fields, whichever method runs first decides the fade target for both.
	/// </summary>
	protected void OnScreenClosed()
	{
		base.OnBack();
		ScreenManager.TouchGuardEnabled = false;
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
				ExitFadeAction = LoadLoginBonusAlt;
			}
			ScreenManager.FadeOut(ExitFadeAction);
		}
	}

	/// <summary>
	/// For friend-owned menus the cached action reloads FriendListMenu. Otherwise it falls back to
	/// LoadMainMenuB, unless OnScreenClosed has already stored an action.
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		if (CurrentOwnerKind == MenuCategory.Friend)
		{
			if (BackFadeAction == null)
			{
				BackFadeAction = delegate
				{
					UnitySceneManager.LoadMenu(ScreenId.FriendListMenu, null, true);
				};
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

	private void ShowFriendTypeIcon(int friendType)
	{
		// Mirrors ApplyFriendTypeIcon, except that the icon is shown for every type, including 0.
		// The sprite name comes from FormatItemThumbPath.
		m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(true);
		if (friendType == 0)
		{
			m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(true);
		}
		else
		{
			string text = TextKeyResolver.FormatItemThumbPath(friendType);
			SpriteExtensions.SetSprite(m_FriendProfileUI.m_FriendTypeImg, m_CommonUIAtlas, text, false);
		}
	}

	private void OnCloseConfirmed()
	{
		// Closing only releases cached handles through ReleaseCachedHandlesB.
		ReleaseCachedHandlesB();
	}

	public void OnPopupClosed()
	{
	}

	/// <summary>
	/// Types 0 and 1 show only the middle button (index 1), while types 2 and 3 show the outer pair
	/// (indexes 0 and 2). An unknown type changes neither CurrentFollowState nor the buttons.
	/// m_BtnImgs and m_Labels need at least three entries each.
	/// </summary>
	private void ApplyFriendButtons(int friendType)
	{
		switch (friendType)
		{
		case 1:
			CurrentFollowState = FollowState.FollowRelease;
			m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(false);
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
			m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(false);
			SpriteExtensions.SetSprite(m_FriendProfileUI.m_BtnImgs[1], m_CommonUIAtlas, OffRedButtonSpriteName, false);
			m_FriendProfileUI.m_Labels[1].text = TextCatalog.GetText(TextKeys.JHDGELMOBJB, string.Empty);
			break;
		case 2:
			CurrentFollowState = FollowState.Follow;
			m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(true);
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
			m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(true);
			SpriteExtensions.SetSprite(m_FriendProfileUI.m_BtnImgs[0], m_CommonUIAtlas, OffGreenButtonSpriteName, false);
			SpriteExtensions.SetSprite(m_FriendProfileUI.m_BtnImgs[2], m_CommonUIAtlas, OffRedButtonSpriteName, false);
			m_FriendProfileUI.m_Labels[0].text = TextCatalog.GetText(TextKeys.NJICEEBFMHA, string.Empty);
			m_FriendProfileUI.m_Labels[2].text = TextCatalog.GetText(TextKeys.JHHLDCAHFHL, string.Empty);
			break;
		case 3:
			CurrentFollowState = FollowState.FollowRelease;
			m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(true);
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
			m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(true);
			SpriteExtensions.SetSprite(m_FriendProfileUI.m_BtnImgs[0], m_CommonUIAtlas, OffRedButtonSpriteName, false);
			SpriteExtensions.SetSprite(m_FriendProfileUI.m_BtnImgs[2], m_CommonUIAtlas, OffRedButtonSpriteName, false);
			m_FriendProfileUI.m_Labels[0].text = TextCatalog.GetText(TextKeys.JHDGELMOBJB, string.Empty);
			m_FriendProfileUI.m_Labels[2].text = TextCatalog.GetText(TextKeys.JHHLDCAHFHL, string.Empty);
			break;
		case 0:
			CurrentFollowState = FollowState.Follow;
			m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(false);
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
			m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(false);
			SpriteExtensions.SetSprite(m_FriendProfileUI.m_BtnImgs[1], m_CommonUIAtlas, OffGreenButtonSpriteName, false);
			m_FriendProfileUI.m_Labels[1].text = TextCatalog.GetText(TextKeys.NJICEEBFMHA, string.Empty);
			break;
		default:
			break;
		}
	}

	private IEnumerator CreateResponseRoutine(Dictionary<string, object> arguments)
	{
		// The routine keeps the argument dictionary and this menu. Its Start methods start
		// coroutines through Owner.
		InitRoutine routine = new InitRoutine();
		routine.Arguments = arguments;
		routine.Owner = this;
		return routine;
	}

	private sealed partial class InitRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal Dictionary<string, object> Arguments;

		internal ProfilePageMenu Owner;

		/// <summary>
		/// CurrentValue, Completed and State hold the enumerator's progress.
		/// </summary>
		internal object CurrentValue;

		internal bool Completed;

		internal int State;

		/// <summary>
		/// Each Start method runs a coroutine on Owner, so Owner must be set first, as
		/// CreateResponseRoutine does.
		/// </summary>
		internal void StartProfileRoutine(object payload)
		{
			Owner.StartCoroutine(Owner.CreateProfileRoutine(payload));
		}

		internal void StartFriendRoutine(object payload)
		{
			Owner.StartCoroutine(Owner.CreateFollowRoutineAlt(payload));
		}

		internal void StartMissionRoutine(object payload)
		{
			Owner.StartCoroutine(Owner.CreateFollowRoutineB(payload));
		}

		[DebuggerHidden]
		public void Dispose()
		{
		}

		/// <summary>
		/// Starts the same CreateFollowRoutineB as StartMissionRoutine.
		/// </summary>
		internal void StartDataRoutine(object payload)
		{
			Owner.StartCoroutine(Owner.CreateFollowRoutineB(payload));
		}
	}
}
