/*
 * Shows one user's profile in a popup and reports the user's choice through callbacks. A Show
 * method, or the five-argument Open, does four things: it stores the user's id, name and two
 * callbacks; it fills the card thumbnail, the friend-type badge and the name, level and last-login
 * labels; it switches three GameObjects according to FriendType; and it passes base.Open a title
 * plus one of the button handlers. Each public button handler plays a sound effect, writes Enter
 * or Close into m_Result and calls Close. At teardown, OnDestroy runs the base cleanup, calls
 * m_OnDecide with the stored id and name only when m_Result is Enter, and then calls m_OnClosed.
 * Both callbacks are null until a Show method runs, so no callback fires for a popup that was
 * never shown.
 */
using System;
using UnityEngine;

public class PopupFriendSearchResult : PopupBase
{
	/// <summary>
	/// The outcome chosen by the user, read at teardown to decide whether m_OnDecide fires. Close
	/// is 0, so it is also the default value of m_Result.
	/// </summary>
	private enum PopupResult
	{
		Close = 0,
		Enter = 1,
	}


	/// <summary>
	/// Filled by every Show method through Init, with the card cost looked up in GameDataHub from a
	/// card id taken off the profile.
	/// </summary>
	[SerializeField]
	private BattleCardThum m_CardThum;

	/// <summary>
	/// Together with m_NotFollowObj and m_TouchBackGuard, these three objects are switched on or
	/// off by each Show method. The combination depends on both the method and profile.FriendType.
	/// </summary>
	[SerializeField]
	private GameObject m_FollowedObj;

	[SerializeField]
	private GameObject m_NotFollowObj;

	[SerializeField]
	private GameObject m_TouchBackGuard;

	/// <summary>
	/// Badge for profile.FriendType. A non-zero type gets a sprite from m_CommonUIAtlas, named by a
	/// TextKeyResolver call on that type. Some Show methods hide the badge for type 0, while others
	/// show it without setting a sprite, so it keeps whatever sprite it already had.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Image m_FriendTypeImg;

	[SerializeField]
	private UnityEngine.UI.Text m_UserNameLbl;

	[SerializeField]
	private UnityEngine.UI.Text m_UserLevelLbl;

	[SerializeField]
	private UnityEngine.UI.Text m_LastLoginLbl;

	/// <summary>
	/// Atlas the badge sprite is looked up in by name.
	/// </summary>
	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// Starts as Close, the enum's zero value, so if the popup is torn down before any handler
	/// runs, OnDestroy skips m_OnDecide. The Show methods do not reset it: it holds whatever the
	/// last handler wrote.
	/// </summary>
	private PopupFriendSearchResult.PopupResult m_Result;

	/// <summary>
	/// Captured when a Show method runs and handed to m_OnDecide at teardown. Depending on the
	/// method it is read from UserId or GetUserId().
	/// </summary>
	private uint m_UserId;

	/// <summary>
	/// The name passed to m_OnDecide. Some methods store profile.UserName while the label shows
	/// GetUserNameText() or GetUserName(), so the callback's name can differ from what is
	/// displayed.
	/// </summary>
	private string m_UserName;

	/// <summary>
	/// Receives (user id, user name). OnDestroy calls it only for an Enter result, and sets
	/// ScreenManager.TouchGuardEnabled to true just before the call.
	/// </summary>
	private Action<uint, string> m_OnDecide;

	/// <summary>
	/// Optional, since it defaults to null in every Show signature. At teardown it runs after the
	/// m_OnDecide check, whatever the result.
	/// </summary>
	private Action m_OnClosed;

	/// <summary>
	/// Button handler for the positive outcome. m_Result is assigned before Close is called, so
	/// anything Close sets off already sees the final choice.
	/// </summary>
	public void OnFollow()
	{
		SoundManager.PlaySE(2u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void ConfirmFollowAndClose()
	{
		SoundManager.PlaySE(2u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	/// <summary>
	/// Badge sprite name comes from FormatStatusMessage. FriendType 1 or 5 shows only
	/// m_FollowedObj, and any other type turns all three objects off. For example, FriendType 5
	/// gets the sprite for 5 with m_FollowedObj on, while FriendType 0 hides the badge and all
	/// three objects.
	/// </summary>
	public void ShowFollowableResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.UserId;
		this.m_UserName = profile.UserName;
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.GetCardIdCopy()), profile.CardId, 0u, 1, null, 1, 0, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string imageName = TextKeyResolver.FormatStatusMessage(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, false);
		}
		if (profile.FriendType == 1 || profile.FriendType == 5)
		{
			this.m_FollowedObj.SetActive(true);
			this.m_TouchBackGuard.SetActive(false);
			this.m_NotFollowObj.SetActive(false);
		}
		else
		{
			this.m_NotFollowObj.SetActive(false);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(false);
		}
		this.m_UserNameLbl.text = profile.GetUserNameText();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.LastLoginText;
		this.m_OnDecide = onDecide;
		// The popup's GameObject is deactivated here, before base.Open is called.
		base.gameObject.SetActive(false);
		// ConfirmLoopingSeven writes Enter, so if the base invokes this action, OnDestroy will
		// later call m_OnDecide.
		base.Open(title, new Action(this.ConfirmLoopingSeven));
	}

	/// <summary>
	/// Writes Close, passing true as the second PlaySE argument.
	/// </summary>
	public void CancelWithLoopingSound()
	{
		SoundManager.PlaySE(3u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	/// <summary>
	/// The action ShowPromptResult hands to base.Open. It writes Enter, so m_OnDecide fires at
	/// teardown.
	/// </summary>
	public void AcceptFollowRequest()
	{
		SoundManager.PlaySE(4u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	/// <summary>
	/// Same sequence as OnDestroy, except that it calls m_OnDecide on a Close result rather than
	/// Enter. It sets TouchGuardEnabled to true first.
	/// </summary>
	protected void HandleCloseFlagOn()
	{
		// The base cleanup runs before either callback, keeping the same order as OnDestroy.
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Close && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = true;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// Reads the id through GetUserId() and the card id through GetCardIdBackup(), and takes the
	/// badge name from FormatItemThumbPath. Only FriendType 1 turns on m_FollowedObj and
	/// m_TouchBackGuard; every other type shows m_NotFollowObj alone. Its base.Open action is
	/// ClosePopup, which records Close.
	/// </summary>
	public void ShowRequestResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.GetUserId();
		this.m_UserName = profile.UserName;
		this.m_CardThum.Init(cardSprite, true, GameDataHub.GetCardCost(profile.GetCardIdCopy()), profile.GetCardIdBackup(), 1u, 0, null, 0, 0, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string imageName = TextKeyResolver.FormatItemThumbPath(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, true);
		}
		if (profile.FriendType == 1 || profile.FriendType == 1)
		{
			this.m_FollowedObj.SetActive(true);
			this.m_TouchBackGuard.SetActive(true);
			this.m_NotFollowObj.SetActive(false);
		}
		else
		{
			this.m_NotFollowObj.SetActive(true);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(false);
		}
		this.m_UserNameLbl.text = profile.GetUserNameText();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.LastLoginText;
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.ClosePopup));
	}

	/// <summary>
	/// Enter-result variant that sets TouchGuardEnabled to false, instead of true, before calling
	/// m_OnDecide.
	/// </summary>
	protected void HandleEnterScreenOff()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Enter && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = false;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// For FriendType 0 the badge is made active without a sprite being set. Both FriendType
	/// branches leave m_FollowedObj off and the other two objects on, so the object states do not
	/// depend on the type here.
	/// </summary>
	public void ShowBlockedResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.UserId;
		this.m_UserName = profile.UserName;
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.GetCardIdCopy()), profile.CardId, 1u, 1, null, 1, 0, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(true);
		}
		else
		{
			string imageName = TextKeyResolver.GetDisplayLabelKey(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, true);
		}
		if (profile.FriendType == 0 || profile.FriendType == 5)
		{
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(true);
			this.m_NotFollowObj.SetActive(true);
		}
		else
		{
			this.m_NotFollowObj.SetActive(true);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(true);
		}
		this.m_UserNameLbl.text = profile.GetUserName();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.GetLastLoginText();
		this.m_OnDecide = onDecide;
		// The GameObject is left inactive before base.Open is called. The action given to
		// base.Open is ClosePopup.
		base.gameObject.SetActive(false);
		base.Open(title, new Action(this.ClosePopup));
	}

	/// <summary>
	/// Negative choice: with Close recorded, OnDestroy skips m_OnDecide and only m_OnClosed runs.
	/// </summary>
	public void OnClickNo()
	{
		SoundManager.PlaySE(3u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void AcceptWithSoundFive()
	{
		SoundManager.PlaySE(5u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void CloseWithLoopingSoundOne()
	{
		SoundManager.PlaySE(1u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void DismissSeventhSound()
	{
		SoundManager.PlaySE(7u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	/// <summary>
	/// Teardown path. Base cleanup runs first, then m_OnDecide runs only for Enter. For example,
	/// after ClosePopup, m_Result is Close, so only m_OnClosed runs; after ConfirmZeroSound,
	/// m_OnDecide(id, name) runs first, then m_OnClosed.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Enter && this.m_OnDecide != null)
		{
			// The touch guard is switched on before the callback runs, so the callback starts with
			// it enabled.
			ScreenManager.TouchGuardEnabled = true;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// Body identical to OnDestroy: Enter result, TouchGuardEnabled set to true.
	/// </summary>
	protected void HandleEnterScreenOn()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Enter && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = true;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	public void ConfirmAcceptSound()
	{
		SoundManager.PlaySE(2u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void ConfirmZeroSound()
	{
		SoundManager.PlaySE(0u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	/// <summary>
	/// Same as HandleEnterScreenOn: Enter result, guard set to true.
	/// </summary>
	protected void HandleEnterFlagOn()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Enter && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = true;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// Same as HandleEnterScreenOff: Enter result, guard set to false.
	/// </summary>
	protected void HandleEnterScreenOffAlt()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Enter && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = false;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	public void ConfirmLoopingFour()
	{
		SoundManager.PlaySE(4u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void ConfirmLoopingFive()
	{
		SoundManager.PlaySE(5u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void RepeatConfirmFour()
	{
		SoundManager.PlaySE(4u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void ConfirmFiveOnce()
	{
		SoundManager.PlaySE(5u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	/// <summary>
	/// The card cost is taken from GetCardId() while the thumbnail id comes from GetCardIdCopy().
	/// m_TouchBackGuard is on for every FriendType. Types 0 and 1 add m_FollowedObj, and other
	/// types add m_NotFollowObj. The base.Open action is ConfirmZeroSound, which records Enter.
	/// </summary>
	public void ShowPendingResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.UserId;
		this.m_UserName = profile.UserName;
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.GetCardId()), profile.GetCardIdCopy(), 0u, 1, null, 0, 1, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(true);
		}
		else
		{
			string imageName = TextKeyResolver.GetDisplayLabelKey(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, true);
		}
		if (profile.FriendType == 1 || profile.FriendType == 0)
		{
			this.m_FollowedObj.SetActive(true);
			this.m_TouchBackGuard.SetActive(true);
			this.m_NotFollowObj.SetActive(false);
		}
		else
		{
			this.m_NotFollowObj.SetActive(true);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(true);
		}
		this.m_UserNameLbl.text = profile.GetUserName();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.GetLastLoginText();
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.ConfirmZeroSound));
	}

	public void ConfirmEightSound()
	{
		SoundManager.PlaySE(8u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void ConfirmLoopingThree()
	{
		SoundManager.PlaySE(3u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	/// <summary>
	/// For every FriendType, m_FollowedObj and m_NotFollowObj end up off and m_TouchBackGuard on.
	/// The base.Open action is ClosePopup.
	/// </summary>
	public void ShowIncomingResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.GetUserId();
		this.m_UserName = profile.UserName;
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.GetCardIdSnapshot()), profile.GetCardId(), 0u, 0, null, 0, 1, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(true);
		}
		else
		{
			string imageName = TextKeyResolver.GetDisplayLabelKey(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, true);
		}
		if (profile.FriendType == 0 || profile.FriendType == 0)
		{
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(true);
			this.m_NotFollowObj.SetActive(false);
		}
		else
		{
			this.m_NotFollowObj.SetActive(false);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(true);
		}
		this.m_UserNameLbl.text = profile.GetUserName();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.LastLoginText;
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.ClosePopup));
	}

	/// <summary>
	/// Stores GetUserNameText() as the callback name, and passes false to SetSprite where most Show
	/// methods pass true. FriendType 1 shows only m_NotFollowObj, and any other type turns all
	/// three objects on.
	/// </summary>
	public void ShowAcceptedResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.UserId;
		this.m_UserName = profile.GetUserNameText();
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.GetCardIdCopy()), profile.GetCardId(), 0u, 0, null, 1, 1, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(true);
		}
		else
		{
			string imageName = TextKeyResolver.GetDisplayLabelKey(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, false);
		}
		if (profile.FriendType == 1 || profile.FriendType == 1)
		{
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(false);
			this.m_NotFollowObj.SetActive(true);
		}
		else
		{
			this.m_NotFollowObj.SetActive(true);
			this.m_FollowedObj.SetActive(true);
			this.m_TouchBackGuard.SetActive(true);
		}
		this.m_UserNameLbl.text = profile.GetUserNameText();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.LastLoginText;
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.ConfirmLoopingSeven));
	}

	/// <summary>
	/// The card cost comes from GetCardIdBackup(). FriendType 1 or 7 turns all three objects on,
	/// and other types leave only m_TouchBackGuard on. The GameObject is left inactive, and the
	/// base.Open action is ConfirmLoopingFour, which records Enter.
	/// </summary>
	public void ShowRejectedResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.UserId;
		this.m_UserName = profile.GetUserNameText();
		this.m_CardThum.Init(cardSprite, true, GameDataHub.GetCardCost(profile.GetCardIdBackup()), profile.CardId, 0u, 1, null, 1, 0, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(true);
		}
		else
		{
			string imageName = TextKeyResolver.FormatStatusMessage(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, true);
		}
		if (profile.FriendType == 1 || profile.FriendType == 7)
		{
			this.m_FollowedObj.SetActive(true);
			this.m_TouchBackGuard.SetActive(true);
			this.m_NotFollowObj.SetActive(true);
		}
		else
		{
			this.m_NotFollowObj.SetActive(false);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(true);
		}
		this.m_UserNameLbl.text = profile.GetUserNameText();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.GetLastLoginText();
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(false);
		base.Open(title, new Action(this.ConfirmLoopingFour));
	}

	public void DismissFiveSound()
	{
		SoundManager.PlaySE(5u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void DismissSevenOnce()
	{
		SoundManager.PlaySE(7u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	/// <summary>
	/// Same as HandleCloseFlagOn: fires m_OnDecide on a Close result, with the guard set to true.
	/// </summary>
	protected void HandleCloseFlagOnAlt()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Close && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = true;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	public void DismissLoopingEight()
	{
		SoundManager.PlaySE(8u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	/// <summary>
	/// Five-argument overload, which is why the base method is called as base.Open. It uses
	/// profile.CardId for both the cost lookup and the thumbnail, and writes UserName straight to
	/// the label. FriendType 1 or 3 shows m_FollowedObj and m_TouchBackGuard; other types show
	/// m_NotFollowObj alone.
	/// </summary>
	public void Open(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.UserId;
		this.m_UserName = profile.UserName;
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.CardId), profile.CardId, 0u, 0, null, 1, 0, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string imageName = TextKeyResolver.GetDisplayLabelKey(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, false);
		}
		if (profile.FriendType == 1 || profile.FriendType == 3)
		{
			this.m_FollowedObj.SetActive(true);
			this.m_TouchBackGuard.SetActive(true);
			this.m_NotFollowObj.SetActive(false);
		}
		else
		{
			this.m_NotFollowObj.SetActive(true);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(false);
		}
		this.m_UserNameLbl.text = profile.UserName;
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.LastLoginText;
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.ClosePopup));
	}

	public void DismissOneSound()
	{
		SoundManager.PlaySE(1u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	/// <summary>
	/// Same as OnDestroy: Enter result, guard set to true.
	/// </summary>
	protected void HandleEnterFlagOnAlt()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Enter && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = true;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	protected void HandleEnterScreenOnAlt()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Enter && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = true;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// The action handed to base.Open by Open, ShowRequestResult, ShowBlockedResult and
	/// ShowIncomingResult. It records Close, so OnDestroy will not call m_OnDecide.
	/// </summary>
	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void DismissLoopingThree()
	{
		SoundManager.PlaySE(3u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	/// <summary>
	/// Enter result, with TouchGuardEnabled set to false before the callback.
	/// </summary>
	protected void HandleEnterFlagOff()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Enter && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = false;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	public void ConfirmSixSound()
	{
		SoundManager.PlaySE(6u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void ConfirmLoopingThreeAlt()
	{
		SoundManager.PlaySE(3u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	/// <summary>
	/// FriendType 1 shows m_FollowedObj and m_NotFollowObj, and other types show m_NotFollowObj
	/// alone. m_TouchBackGuard stays off for every type. The base.Open action is
	/// ConfirmLoopingSeven.
	/// </summary>
	public void ShowRemovedResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.GetUserId();
		this.m_UserName = profile.GetUserName();
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.CardId), profile.CardId, 0u, 1, null, 0, 0, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string imageName = TextKeyResolver.FormatStatusMessage(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, false);
		}
		if (profile.FriendType == 1 || profile.FriendType == 1)
		{
			this.m_FollowedObj.SetActive(true);
			this.m_TouchBackGuard.SetActive(false);
			this.m_NotFollowObj.SetActive(true);
		}
		else
		{
			this.m_NotFollowObj.SetActive(true);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(false);
		}
		this.m_UserNameLbl.text = profile.GetUserName();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.GetLastLoginText();
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.ConfirmLoopingSeven));
	}

	public void DismissLoopingEightAlt()
	{
		SoundManager.PlaySE(8u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void ConfirmTwoSound()
	{
		SoundManager.PlaySE(2u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	/// <summary>
	/// Fires m_OnDecide on a Close result, with TouchGuardEnabled set to false.
	/// </summary>
	protected void HandleCloseFlagOff()
	{
		base.OnDestroy();
		if (this.m_Result == PopupFriendSearchResult.PopupResult.Close && this.m_OnDecide != null)
		{
			ScreenManager.TouchGuardEnabled = false;
			this.m_OnDecide(this.m_UserId, this.m_UserName);
		}
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// Badge name comes from FormatItemThumbPath. FriendType 0 or 7 shows m_FollowedObj and
	/// m_NotFollowObj without the guard; other types show m_NotFollowObj and m_TouchBackGuard. The
	/// base.Open action is AcceptFollowRequest.
	/// </summary>
	public void ShowPromptResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.UserId;
		this.m_UserName = profile.GetUserName();
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.GetCardId()), profile.GetCardIdSnapshot(), 0u, 1, null, 1, 1, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(true);
		}
		else
		{
			string imageName = TextKeyResolver.FormatItemThumbPath(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, true);
		}
		if (profile.FriendType == 0 || profile.FriendType == 7)
		{
			this.m_FollowedObj.SetActive(true);
			this.m_TouchBackGuard.SetActive(false);
			this.m_NotFollowObj.SetActive(true);
		}
		else
		{
			this.m_NotFollowObj.SetActive(true);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(true);
		}
		this.m_UserNameLbl.text = profile.UserName;
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.LastLoginText;
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.AcceptFollowRequest));
	}

	public void DismissLoopingThreeAlt()
	{
		SoundManager.PlaySE(3u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void DismissSevenAlt()
	{
		SoundManager.PlaySE(7u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void DismissLoopingZero()
	{
		SoundManager.PlaySE(0u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void DismissFourSound()
	{
		SoundManager.PlaySE(4u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void DismissThreeSound()
	{
		SoundManager.PlaySE(3u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void ConfirmFiveSound()
	{
		SoundManager.PlaySE(5u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	public void DismissZeroSound()
	{
		SoundManager.PlaySE(0u, false);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	public void DismissLoopingFour()
	{
		SoundManager.PlaySE(4u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Close;
		this.Close();
	}

	/// <summary>
	/// m_NotFollowObj is on and the other two objects are off whatever the FriendType. The
	/// GameObject is left inactive, and the base.Open action is ConfirmZeroSound.
	/// </summary>
	public void ShowDeclinedResult(string title, UserProfileResponse profile, Sprite cardSprite, Action<uint, string> onDecide, Action onClosed = null)
	{
		this.m_UserId = profile.GetUserId();
		this.m_UserName = profile.GetUserNameText();
		this.m_CardThum.Init(cardSprite, false, GameDataHub.GetCardCost(profile.GetCardIdBackup()), profile.CardId, 1u, 1, null, 0, 1, null);
		this.m_OnClosed = onClosed;
		if (profile.FriendType == 0)
		{
			this.m_FriendTypeImg.gameObject.SetActive(true);
		}
		else
		{
			string imageName = TextKeyResolver.GetDisplayLabelKey(profile.FriendType);
			SpriteExtensions.SetSprite(this.m_FriendTypeImg, this.m_CommonUIAtlas, imageName, true);
		}
		if (profile.FriendType == 1 || profile.FriendType == 2)
		{
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(false);
			this.m_NotFollowObj.SetActive(true);
		}
		else
		{
			this.m_NotFollowObj.SetActive(true);
			this.m_FollowedObj.SetActive(false);
			this.m_TouchBackGuard.SetActive(false);
		}
		this.m_UserNameLbl.text = profile.GetUserNameText();
		this.m_UserLevelLbl.text = profile.UserLevel.ToString();
		this.m_LastLoginLbl.text = profile.GetLastLoginText();
		this.m_OnDecide = onDecide;
		base.gameObject.SetActive(false);
		base.Open(title, new Action(this.ConfirmZeroSound));
	}

	/// <summary>
	/// The base.Open action for ShowFollowableResult, ShowAcceptedResult and ShowRemovedResult. It
	/// records Enter, passing true as the second PlaySE argument.
	/// </summary>
	public void ConfirmLoopingSeven()
	{
		SoundManager.PlaySE(7u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}

	/// <summary>
	/// Records Enter after sound 0, with true as the second PlaySE argument. No method shown here
	/// passes it to base.Open.
	/// </summary>
	public void ConfirmLoopingZero()
	{
		SoundManager.PlaySE(0u, true);
		this.m_Result = PopupFriendSearchResult.PopupResult.Enter;
		this.Close();
	}
}
