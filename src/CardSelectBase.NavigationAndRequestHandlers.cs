/*
 * Holds the small handlers that the card selection screen passes around as callbacks: one
 * refreshes the card list after a display change, two switch to another menu screen, and one sends
 * card-related server requests. DispChangeHandler runs an optional completion action, then redraws
 * Owner's card list and raises Owner's sort-order flag. Each navigation handler keeps a Parameters
 * dictionary that every one of its methods passes to UnitySceneManager.LoadMenu, together with a
 * fixed ScreenId and a fixed bool. ApiCallbackHandler takes the player id from GameDataHub and the
 * card id from Context, packs them into a new Hashtable, and calls one of several Api send
 * methods. Every request's failure path is Owner.BreakAwayReleaseRequestFailed, and its success
 * path is either ReleaseBreakawayCallback or a numbered OnRequestSucceeded method that forwards to
 * Owner.BreakAwayReleaseRequestSuccess.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class CardSelectBase : CharaSelectBase {
	private sealed partial class DispChangeHandler {
		/// <summary>
		/// Runs three steps in a fixed order: the completion action first, then the list redraw,
		/// then the flag. Anything OnComplete changes is therefore already in place when the card
		/// list redraws. Owner is dereferenced with no null check, so it must be set before this
		/// runs.
		/// </summary>
		internal void RefreshCardListAndSortOrder() {
			// A null OnComplete is skipped, so the redraw and the flag still happen when no
			// completion action was attached.
			if (OnComplete != null) {
				OnComplete();
			}
			Owner.m_CardList.OnDispChange(false);
			// This method only ever sets the flag to true and never clears it. Clearing it is left
			// to whatever code reads it later.
			Owner.isChangeSortOrder = true;
		}
	}

	/// <summary>
	/// Each method forwards the shared Parameters dictionary unchanged to one UnitySceneManager
	/// entry point with a fixed ScreenId. Methods differ only in which screen they target and the
	/// final bool. Parameters is read at call time, so assign it before
	/// the method runs. Several targets are raw numbers cast to ScreenId, including negative ones.
	/// Those values compile whether or not the enum defines them, so renumbering the enum does not
	/// update them.
	/// </summary>
	private sealed class PageNavigationHandler {
		/// <summary>
		/// No method in this class assigns or null-checks it, so LoadMenu receives whatever the
		/// caller last stored here, including null.
		/// </summary>
		internal Dictionary<string, object> Parameters;

		/// <summary>
		/// The same raw value with true is also sent by MenuNavigationHandler.ShowScreen71Animated,
		/// so both handlers reach this target the same way.
		/// </summary>
		internal void PushScreen1Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-48), Parameters, true);
		}

		internal void ReplacePvPBattleSelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuPvPBattleSelect, Parameters, false);
		}

		internal void ShowScreen3Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-72), Parameters, false);
		}

		internal void LoadCardStatusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.CardStatus, Parameters, false);
		}

		internal void LoadScreen5Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-28), Parameters, true);
		}

		internal void PushStageBattleSelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuStageBattleSelect, Parameters, false);
		}

		internal void ShowScreen7Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-66), Parameters, false);
		}

		internal void OpenScreen8Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-128), Parameters, true);
		}

		/// <summary>
		/// The bool follows the method name throughout this class: methods whose names contain
		/// Instant pass false, and methods whose names contain Animated pass true.
		/// </summary>
		internal void PushScreen9Instant() {
			UnitySceneManager.LoadMenu((ScreenId)73, Parameters, false);
		}

		/// <summary>
		/// Raw values here can be positive (73, 97) or negative (-48, -128). The sign is part of
		/// the target, so keep it when editing any of these casts.
		/// </summary>
		internal void ReplaceScreen10Animated() {
			UnitySceneManager.LoadMenu((ScreenId)97, Parameters, true);
		}

		internal void ShowScreen11Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-90), Parameters, false);
		}
	}

	/// <summary>
	/// Works the same way as PageNavigationHandler: each method does nothing except pass Parameters
	/// to LoadMenu with its own fixed ScreenId and bool. Many methods have identical bodies. For
	/// example, ArmySelect with false is reached through OpenArmySelectInstant,
	/// OpenArmySelectInstant2, PushArmySelectInstant, PushArmySelectInstant2,
	/// PushArmySelectInstant3, ShowArmySelectInstant and ShowArmySelectInstant2. The Push, Open,
	/// Show, Load and Replace prefixes therefore do not change behaviour; only the ScreenId and the
	/// bool do. As in the other class, names containing Instant pass false and names containing
	/// Animated pass true.
	/// </summary>
	private sealed class MenuNavigationHandler {
		/// <summary>
		/// The field is read each time a method runs, so reassigning it between two calls changes
		/// what the later call sends. Assign it before handing any of these methods out as a
		/// callback.
		/// </summary>
		internal Dictionary<string, object> Parameters;

		internal void LoadScreen1Instant() {
			UnitySceneManager.LoadMenu((ScreenId)110, Parameters, false);
		}

		internal void LoadScreen2Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-50), Parameters, true);
		}

		internal void ShowPresentBoxInstant() {
			// PresentBox with false is also sent by LoadPresentBoxInstant, LoadPresentBoxInstant2
			// and ShowPresentBoxInstant2. PresentBox with true comes from
			// ReplacePresentBoxAnimated, PushPresentBoxAnimated and LoadPresentBoxAnimated.
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, false);
		}

		internal void ShowScreen4Animated() {
			UnitySceneManager.LoadMenu((ScreenId)65, Parameters, true);
		}

		internal void ShowSkinShipCardStatusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, false);
		}

		internal void PushStoryMenuSelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, false);
		}

		internal void OpenArmySelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, false);
		}

		internal void LoadCoopRewardInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopReward, Parameters, false);
		}

		/// <summary>
		/// LoginBonus with false is also sent by LoadLoginBonusInstant. Seven other methods send
		/// LoginBonus with true.
		/// </summary>
		internal void PushLoginBonusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, false);
		}

		internal void LoadScreen10Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-20), Parameters, true);
		}

		internal void ReplaceScreen11Animated() {
			UnitySceneManager.LoadMenu((ScreenId)113, Parameters, true);
		}

		internal void OpenScreen12Animated() {
			UnitySceneManager.LoadMenu((ScreenId)124, Parameters, true);
		}

		internal void ShowRankingInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuRanking, Parameters, false);
		}

		/// <summary>
		/// Same raw value and flag as LoadScreen10Animated, so either delegate gives the same load.
		/// </summary>
		internal void LoadScreen14Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-20), Parameters, true);
		}

		internal void PushArmySelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, false);
		}

		internal void LoadGameOptionInstant() {
			UnitySceneManager.LoadMenu(ScreenId.OptionGameOption, Parameters, false);
		}

		internal void LoadScreen18Instant() {
			// LoadMenu here takes the same raw value that OpenScreen81Animated passes
			// with true. ShowScreen7Instant passes it with false too.
			UnitySceneManager.LoadMenu((ScreenId)(-66), Parameters, false);
		}

		/// <summary>
		/// MainMenu with false is also sent by OpenMainMenuInstant, ShowMainMenuInstant,
		/// PushMainMenuInstant and ReplaceMainMenuInstant2. MainMenu with true comes from
		/// ShowMainMenuAnimated and LoadMainMenuAnimated.
		/// </summary>
		internal void ReplaceMainMenuInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, Parameters, false);
		}

		internal void ReplaceScreen20Instant() {
			UnitySceneManager.LoadMenu((ScreenId)115, Parameters, false);
		}

		internal void ShowScreen21Animated() {
			UnitySceneManager.LoadMenu((ScreenId)70, Parameters, true);
		}

		/// <summary>
		/// Same body as ShowSkinShipCardStatusInstant, PushSkinShipCardStatusInstant and
		/// PushSkinShipCardStatusInstant2. Changing the target in only one of them makes the four
		/// diverge.
		/// </summary>
		internal void LoadSkinShipCardStatusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, false);
		}

		internal void OpenSkinShipTransferPerfumeAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void LoadScreen24Instant() {
			UnitySceneManager.LoadMenu((ScreenId)108, Parameters, false);
		}

		internal void OpenMainMenuInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, Parameters, false);
		}

		internal void PushEventBattleSelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuEventBattleSelect, Parameters, false);
		}

		internal void LoadCardStorySelectAnimated() {
			// MenuCardStorySelect with true is shared by six methods, for example
			// PushCardStorySelectAnimated and OpenCardStorySelectAnimated2. The false variants are
			// LoadCardStorySelectInstant, LoadCardStorySelectInstant2 and
			// ReplaceCardStorySelectInstant.
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void OpenMainStorySelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, Parameters, false);
		}

		internal void PushCardStorySelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void ReplaceScreen30Instant() {
			UnitySceneManager.LoadMenu((ScreenId)117, Parameters, false);
		}

		internal void ShowMainMenuAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, Parameters, true);
		}

		internal void LoadArmySelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, true);
		}

		internal void ReplacePresentBoxAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, true);
		}

		internal void PushSkinShipCardStatusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, false);
		}

		internal void PushArmySelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, true);
		}

		internal void OpenLoginBonusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, true);
		}

		internal void OpenStoryMenuSelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, true);
		}

		internal void PushSkinShipTransferPerfumeAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void PushArmySelectInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, false);
		}

		internal void OpenSkinShipTransferPerfumeInstant() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void ShowMainMenuInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, Parameters, false);
		}

		internal void PushScreen42Animated() {
			// Positive 66 is a different raw value from the (ScreenId)(-66) used by
			// LoadScreen18Instant, ShowScreen7Instant and OpenScreen81Animated. The two must not
			// be merged.
			UnitySceneManager.LoadMenu((ScreenId)66, Parameters, true);
		}

		internal void PushPresentBoxAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, true);
		}

		internal void ReplaceScreen44Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-2), Parameters, true);
		}

		internal void LoadPresentBoxInstant() {
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, false);
		}

		internal void PushSkinShipCardStatusInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, false);
		}

		internal void LoadPresentBoxInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, false);
		}

		internal void PushArmySelectAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, true);
		}

		internal void ShowSkinShipTransferPerfumeInstant() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void OpenArmySelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, true);
		}

		internal void ReplaceScreen52Instant() {
			UnitySceneManager.LoadMenu((ScreenId)94, Parameters, false);
		}

		internal void ShowScreen53Instant() {
			UnitySceneManager.LoadMenu((ScreenId)100, Parameters, false);
		}

		internal void LoadCardStorySelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, false);
		}

		internal void LoadScreen55Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-44), Parameters, false);
		}

		internal void OpenScreen56Instant() {
			// Same raw value as ShowScreen4Animated, but sent with false.
			UnitySceneManager.LoadMenu((ScreenId)65, Parameters, false);
		}

		internal void OpenSkinShipCardStatusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void OpenScreen58Instant() {
			UnitySceneManager.LoadMenu((ScreenId)126, Parameters, false);
		}

		internal void PushSkinShipCardStatusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void ShowSkinShipTransferPerfumeAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		/// <summary>
		/// Identical to ShowSkinShipTransferPerfumeAnimated. SkinShipTransferPerfume with true is
		/// sent by six methods in this class, and with false by five.
		/// </summary>
		internal void ShowSkinShipTransferPerfumeAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void PushScreen63Instant() {
			UnitySceneManager.LoadMenu((ScreenId)59, Parameters, false);
		}

		internal void PushMainMenuInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, Parameters, false);
		}

		internal void OpenEventAnnounceAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.MenuEventAnnounce, Parameters, true);
		}

		internal void OpenCardStorySelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void ReplaceUserProfileInstant() {
			UnitySceneManager.LoadMenu(ScreenId.OptionUserProfile, Parameters, false);
		}

		internal void ShowScreen68Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-68), Parameters, true);
		}

		internal void LoadLoginBonusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, false);
		}

		internal void OpenScreen70Instant() {
			UnitySceneManager.LoadMenu((ScreenId)120, Parameters, false);
		}

		internal void ShowScreen71Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-48), Parameters, true);
		}

		internal void ShowArmySelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, false);
		}

		internal void ShowLoginBonusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, true);
		}

		internal void LoadUnitEditInstant() {
			UnitySceneManager.LoadMenu(ScreenId.UnitEdit, Parameters, false);
		}

		internal void LoadScreen75Instant() {
			UnitySceneManager.LoadMenu((ScreenId)112, Parameters, false);
		}

		internal void LoadPresentBoxAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, true);
		}

		internal void PushSkinShipCardStatusAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void LoadCardStorySelectAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void OpenScreen79Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-64), Parameters, true);
		}

		internal void ShowLoginBonusAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, true);
		}

		internal void OpenScreen81Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-66), Parameters, true);
		}

		internal void ReplaceSkinShipTransferPerfumeAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void ReplaceVoiceManageMenuAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.VoiceManageMenu, Parameters, true);
		}

		internal void ReplaceMainMenuInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, Parameters, false);
		}

		internal void PushCardStorySelectAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		/// <summary>
		/// StoryMenuSelect is sent with false by four methods and with true by four others, so
		/// callers pick the screen's animation by picking the delegate.
		/// </summary>
		internal void ShowStoryMenuSelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, false);
		}

		internal void ShowSkinShipTransferPerfumeInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void PushSkinShipCardStatusAnimated3() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void LoadMainMenuAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, Parameters, true);
		}

		internal void OpenLoginBonusAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, true);
		}

		internal void ReplaceSkinShipTransferPerfumeInstant() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void ReplaceCardStorySelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, false);
		}

		internal void PushScreen93Instant() {
			UnitySceneManager.LoadMenu((ScreenId)121, Parameters, false);
		}

		internal void OpenMainStorySelectInstant2() {
			// MainStorySelect with false is sent identically by OpenMainStorySelectInstant,
			// OpenMainStorySelectInstant2, OpenMainStorySelectInstant3 and
			// ReplaceMainStorySelectInstant.
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, Parameters, false);
		}

		internal void ShowScreen95Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-107), Parameters, false);
		}

		internal void LoadLoginBonusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, true);
		}

		internal void ReplaceMainStorySelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, Parameters, false);
		}

		internal void ReplaceStoryMenuSelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, false);
		}

		internal void ReplaceLoginBonusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, true);
		}

		internal void OpenArmySelectInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, false);
		}

		internal void ShowStoryMenuSelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, true);
		}

		internal void ReplaceScreen102Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-52), Parameters, false);
		}

		internal void ShowScreen103Animated() {
			UnitySceneManager.LoadMenu((ScreenId)75, Parameters, true);
		}

		internal void ShowArmySelectInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, false);
		}

		internal void LoadStoryMenuSelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, true);
		}

		internal void PushArmySelectInstant3() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, false);
		}

		internal void ShowScreen107Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-21), Parameters, false);
		}

		internal void OpenSkinShipTransferPerfumeInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void PushLoginBonusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, true);
		}

		internal void ReplaceScreen110Instant() {
			// Same raw value and flag as ShowScreen53Instant.
			UnitySceneManager.LoadMenu((ScreenId)100, Parameters, false);
		}

		internal void OpenCardStorySelectAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void LoadCardStorySelectInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, false);
		}

		internal void ReplaceScreen113Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-120), Parameters, false);
		}

		internal void ShowStoryMenuSelectAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, true);
		}

		internal void ShowStoryMenuSelectInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, false);
		}

		internal void ReplaceScreen116Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-38), Parameters, true);
		}

		internal void PushSkinShipTransferPerfumeAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void ShowScreen118Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-86), Parameters, false);
		}

		internal void LoadArmySelectAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, true);
		}

		internal void OpenSkinShipCardStatusAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void ShowPresentBoxInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, false);
		}

		internal void ReplaceSkinShipCardStatusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void OpenMainStorySelectInstant3() {
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, Parameters, false);
		}

		internal void ReplaceScreen125Animated() {
			// Raw 69 differs from the 65, 66 and 70 used by other methods, even though the values
			// sit close together.
			UnitySceneManager.LoadMenu((ScreenId)69, Parameters, true);
		}
	}

	private sealed partial class ApiCallbackHandler {
		/// <summary>
		/// Supplies MstCardId to every request builder below. None of them null-checks it, so it
		/// must be set before any of them runs.
		/// </summary>
		internal UnitCard Context;
		/// <summary>
		/// Provides the failure coroutine for every request and the success handler that each
		/// numbered OnRequestSucceeded method calls.
		/// </summary>
		internal CardSelectBase Owner;

		/// <summary>
		/// Each of the fifteen numbered OnRequestSucceeded methods has this same body, passing the
		/// response object straight to Owner.BreakAwayReleaseRequestSuccess. Any of them can serve
		/// as a success callback with identical effect.
		/// </summary>
		internal void OnRequestSucceeded1(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		/// <summary>
		/// The method only sends a request and shows nothing itself. It stores the user id and the
		/// card id under two string keys, then calls Api.RequestCharaMini with
		/// ReleaseBreakawayCallback for success and Owner.BreakAwayReleaseRequestFailed for
		/// failure. The final false is passed through unchanged.
		/// </summary>
		internal void ShowMissionTimeDialog() {
			// A new Hashtable is built on every call, so requests built one after another never
			// share a parameter table.
			Hashtable hashtable = new Hashtable();
			hashtable["missionDataList"] = GameDataHub.UserId;
			hashtable["blue"] = Context.MstCardId;
			// The failure handler is wrapped as a Func<IEnumerator>, so Api receives a method that
			// makes a new enumerator each time it is invoked, not an enumerator already in
			// progress.
			Api.RequestCharaMini("{0} <color=#A8932C>{1}<size=14>{2}</size></color>まで", hashtable, new Action<object>(ReleaseBreakawayCallback), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		/// <summary>
		/// Built the same way as ShowMissionTimeDialog, but it goes through
		/// Api.SendRequestWithRetries and passes true as the last argument.
		/// </summary>
		internal void RequestShopSettlementDelete() {
			Hashtable hashtable = new Hashtable();
			hashtable["storyType"] = GameDataHub.UserId;
			hashtable["shop/deleteSettlement"] = Context.MstCardId;
			Api.SendRequestWithRetries("]", hashtable, new Action<object>(ReleaseBreakawayCallback), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), true);
		}

		internal void OnRequestSucceeded2(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded3(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		/// <summary>
		/// Unlike most builders here, success goes to OnRequestSucceeded9, which calls
		/// Owner.BreakAwayReleaseRequestSuccess directly rather than ReleaseBreakawayCallback.
		/// </summary>
		internal void RequestSaleStatus() {
			Hashtable hashtable = new Hashtable();
			hashtable["]"] = GameDataHub.UserId;
			hashtable["="] = Context.MstCardId;
			Api.SendRequestWithBusyFlag("isSale", hashtable, new Action<object>(OnRequestSucceeded9), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		internal void OnRequestSucceeded4(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded5(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded6(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded7(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded8(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		/// <summary>
		/// Success target of both RequestSaleStatus and RequestBattleDamageList.
		/// </summary>
		internal void OnRequestSucceeded9(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded10(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		/// <summary>
		/// Uses plain Api.Request and sends success to OnRequestSucceeded12. Failure goes to the
		/// same Owner coroutine as every other builder.
		/// </summary>
		internal void RequestUnitEditSellPopup() {
			Hashtable hashtable = new Hashtable();
			hashtable["unitedit_sell_popup_text"] = GameDataHub.UserId;
			hashtable["y"] = Context.MstCardId;
			Api.Request("[{0}]", hashtable, new Action<object>(OnRequestSucceeded12), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		internal void OnRequestSucceeded11(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		/// <summary>
		/// Success target of RequestUnitEditSellPopup.
		/// </summary>
		internal void OnRequestSucceeded12(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded13(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		/// <summary>
		/// The second builder that calls RequestCharaMini. It differs from ShowMissionTimeDialog
		/// only in its keys, its first string argument and the final true instead of false.
		/// </summary>
		internal void RequestTargetBattleStart() {
			Hashtable hashtable = new Hashtable();
			hashtable["https://cdn.example"] = GameDataHub.UserId;
			hashtable["targetID"] = Context.MstCardId;
			Api.RequestCharaMini("start_time", hashtable, new Action<object>(ReleaseBreakawayCallback), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), true);
		}

		/// <summary>
		/// Goes through Api.SendRequestNoRetry with false and routes success to
		/// ReleaseBreakawayCallback.
		/// </summary>
		internal void RequestVoiceColorSetting() {
			Hashtable hashtable = new Hashtable();
			hashtable["_Color"] = GameDataHub.UserId;
			hashtable["voice_name"] = Context.MstCardId;
			Api.SendRequestNoRetry("/", hashtable, new Action<object>(ReleaseBreakawayCallback), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		internal void OnRequestSucceeded14(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		/// <summary>
		/// Uses the same Api method as RequestSaleStatus, SendRequestWithBusyFlag, but routes
		/// success to ReleaseBreakawayCallback instead of OnRequestSucceeded9.
		/// </summary>
		internal void RequestCardIdLookup() {
			Hashtable hashtable = new Hashtable();
			hashtable["mstCardID"] = GameDataHub.UserId;
			hashtable["?"] = Context.MstCardId;
			Api.SendRequestWithBusyFlag("_", hashtable, new Action<object>(ReleaseBreakawayCallback), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		internal void OnRequestSucceeded15(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		/// <summary>
		/// Uses the same Api method as RequestVoiceColorSetting, but like RequestSaleStatus it
		/// sends success to OnRequestSucceeded9, so the response reaches
		/// Owner.BreakAwayReleaseRequestSuccess without passing through ReleaseBreakawayCallback.
		/// </summary>
		internal void RequestBattleDamageList() {
			Hashtable hashtable = new Hashtable();
			hashtable["damageList"] = GameDataHub.UserId;
			hashtable["Battle"] = Context.MstCardId;
			Api.SendRequestNoRetry("mst_event_id", hashtable, new Action<object>(OnRequestSucceeded9), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}
	}
}
