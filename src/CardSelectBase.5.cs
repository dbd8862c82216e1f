using System;
using System.Collections;
using System.Collections.Generic;

public partial class CardSelectBase : CharaSelectBase {
	private sealed partial class DispChangeHandler {
		/// <summary>
		/// Runs the completion callback first, then redraws the card list, then flags the sort
		/// order. Anything OnComplete changes is therefore already in place when the list redraws.
		/// OnComplete may be null, and then only the redraw and the flag happen.
		/// </summary>
		internal void RefreshCardListAndSortOrder() {
			if (OnComplete != null) {
				OnComplete();
			}
			// Owner must be set before this runs, or this line throws a NullReferenceException
			// once the callback has already fired.
			Owner.m_CardList.OnDispChange(false);
			// Set only after the redraw, so anything that reads the flag during OnDispChange still
			// sees its earlier value.
			Owner.isChangeSortOrder = true;
		}
	}

	/// <summary>
	/// Each method forwards the shared Parameters dictionary unchanged to one UnitySceneManager
	/// entry point with a fixed ScreenId. Methods differ only in which entry point they call, which
	/// screen they target and the final bool. Parameters is read at call time, so assign it before
	/// the method runs. Several targets are raw numbers cast to ScreenId, including negative ones.
	/// Those values compile whether or not the enum defines them, so renumbering the enum does not
	/// update them.
	/// </summary>
	private sealed class PageNavigationHandler {
		internal Dictionary<string, object> Parameters;

		internal void PushScreen1Animated() {
			// The last argument is true here. In the sibling methods named Instant it is false.
			UnitySceneManager.FIPJAPECJCA((ScreenId)(-48), Parameters, true);
		}

		internal void ReplacePvPBattleSelectInstant() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.MenuPvPBattleSelect, Parameters, false);
		}

		internal void ShowScreen3Instant() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)(-72), Parameters, false);
		}

		internal void LoadCardStatusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.CardStatus, Parameters, false);
		}

		internal void LoadScreen5Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-28), Parameters, true);
		}

		internal void PushStageBattleSelectInstant() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.MenuStageBattleSelect, Parameters, false);
		}

		internal void ShowScreen7Instant() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)(-66), Parameters, false);
		}

		internal void OpenScreen8Animated() {
			UnitySceneManager.LHMNAEBGLCM((ScreenId)(-128), Parameters, true);
		}

		internal void PushScreen9Instant() {
			UnitySceneManager.FIPJAPECJCA((ScreenId)73, Parameters, false);
		}

		internal void ReplaceScreen10Animated() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)97, Parameters, true);
		}

		internal void ShowScreen11Instant() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)(-90), Parameters, false);
		}
	}

	/// <summary>
	/// Same pattern as PageNavigationHandler. Several methods here are exact duplicates that differ
	/// only by a numeric suffix, for example PushArmySelectInstant, PushArmySelectInstant2 and
	/// PushArmySelectInstant3. Changing one does not change the others, so keep them in step.
	/// </summary>
	private sealed class MenuNavigationHandler {
		internal Dictionary<string, object> Parameters;

		internal void LoadScreen1Instant() {
			UnitySceneManager.LoadMenu((ScreenId)110, Parameters, false);
		}

		internal void LoadScreen2Animated() {
			UnitySceneManager.LoadMenu((ScreenId)(-50), Parameters, true);
		}

		internal void ShowPresentBoxInstant() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.PresentBox, Parameters, false);
		}

		internal void ShowScreen4Animated() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)65, Parameters, true);
		}

		internal void ShowSkinShipCardStatusInstant() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.SkinShipCardStatus, Parameters, false);
		}

		internal void PushStoryMenuSelectInstant() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.StoryMenuSelect, Parameters, false);
		}

		internal void OpenArmySelectInstant() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.ArmySelect, Parameters, false);
		}

		internal void LoadCoopRewardInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopReward, Parameters, false);
		}

		internal void PushLoginBonusInstant() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.LoginBonus, Parameters, false);
		}

		internal void LoadScreen10Animated() {
			// Same target, entry point and flag as LoadScreen14Animated.
			UnitySceneManager.LoadMenu((ScreenId)(-20), Parameters, true);
		}

		internal void ReplaceScreen11Animated() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)113, Parameters, true);
		}

		internal void OpenScreen12Animated() {
			UnitySceneManager.LHMNAEBGLCM((ScreenId)124, Parameters, true);
		}

		internal void ShowRankingInstant() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.MenuRanking, Parameters, false);
		}

		internal void LoadScreen14Animated() {
			// Same target, entry point and flag as LoadScreen10Animated.
			UnitySceneManager.LoadMenu((ScreenId)(-20), Parameters, true);
		}

		internal void PushArmySelectInstant() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.ArmySelect, Parameters, false);
		}

		internal void LoadGameOptionInstant() {
			UnitySceneManager.LoadMenu(ScreenId.OptionGameOption, Parameters, false);
		}

		internal void LoadScreen18Instant() {
			// LoadMenu here takes the same raw value that OpenScreen81Animated passes to
			// LHMNAEBGLCM. ShowScreen7Instant passes it to MCOMMFPHPIF.
			UnitySceneManager.LoadMenu((ScreenId)(-66), Parameters, false);
		}

		internal void ReplaceMainMenuInstant() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.MainMenu, Parameters, false);
		}

		internal void ReplaceScreen20Instant() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)115, Parameters, false);
		}

		internal void ShowScreen21Animated() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)70, Parameters, true);
		}

		internal void LoadSkinShipCardStatusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, Parameters, false);
		}

		internal void OpenSkinShipTransferPerfumeAnimated() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void LoadScreen24Instant() {
			UnitySceneManager.LoadMenu((ScreenId)108, Parameters, false);
		}

		internal void OpenMainMenuInstant() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.MainMenu, Parameters, false);
		}

		internal void PushEventBattleSelectInstant() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.MenuEventBattleSelect, Parameters, false);
		}

		internal void LoadCardStorySelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void OpenMainStorySelectInstant() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.MainStorySelect, Parameters, false);
		}

		internal void PushCardStorySelectAnimated() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void ReplaceScreen30Instant() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)117, Parameters, false);
		}

		internal void ShowMainMenuAnimated() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.MainMenu, Parameters, true);
		}

		internal void LoadArmySelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, true);
		}

		internal void ReplacePresentBoxAnimated() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.PresentBox, Parameters, true);
		}

		internal void PushSkinShipCardStatusInstant() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.SkinShipCardStatus, Parameters, false);
		}

		internal void PushArmySelectAnimated() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.ArmySelect, Parameters, true);
		}

		internal void OpenLoginBonusAnimated() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.LoginBonus, Parameters, true);
		}

		internal void OpenStoryMenuSelectAnimated() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.StoryMenuSelect, Parameters, true);
		}

		internal void PushSkinShipTransferPerfumeAnimated() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void PushArmySelectInstant2() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.ArmySelect, Parameters, false);
		}

		internal void OpenSkinShipTransferPerfumeInstant() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void ShowMainMenuInstant() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.MainMenu, Parameters, false);
		}

		internal void PushScreen42Animated() {
			UnitySceneManager.FIPJAPECJCA((ScreenId)66, Parameters, true);
		}

		internal void PushPresentBoxAnimated() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.PresentBox, Parameters, true);
		}

		internal void ReplaceScreen44Animated() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)(-2), Parameters, true);
		}

		internal void LoadPresentBoxInstant() {
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, false);
		}

		internal void PushSkinShipCardStatusInstant2() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.SkinShipCardStatus, Parameters, false);
		}

		internal void LoadPresentBoxInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, Parameters, false);
		}

		internal void PushArmySelectAnimated2() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.ArmySelect, Parameters, true);
		}

		internal void ShowSkinShipTransferPerfumeInstant() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void OpenArmySelectAnimated() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.ArmySelect, Parameters, true);
		}

		internal void ReplaceScreen52Instant() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)94, Parameters, false);
		}

		internal void ShowScreen53Instant() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)100, Parameters, false);
		}

		internal void LoadCardStorySelectInstant() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, false);
		}

		internal void LoadScreen55Instant() {
			UnitySceneManager.LoadMenu((ScreenId)(-44), Parameters, false);
		}

		internal void OpenScreen56Instant() {
			// Same raw value as ShowScreen4Animated, but sent through LHMNAEBGLCM with false.
			UnitySceneManager.LHMNAEBGLCM((ScreenId)65, Parameters, false);
		}

		internal void OpenSkinShipCardStatusAnimated() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void OpenScreen58Instant() {
			UnitySceneManager.LHMNAEBGLCM((ScreenId)126, Parameters, false);
		}

		internal void PushSkinShipCardStatusAnimated() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void ShowSkinShipTransferPerfumeAnimated() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void ShowSkinShipTransferPerfumeAnimated2() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void PushScreen63Instant() {
			UnitySceneManager.FIPJAPECJCA((ScreenId)59, Parameters, false);
		}

		internal void PushMainMenuInstant() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.MainMenu, Parameters, false);
		}

		internal void OpenEventAnnounceAnimated() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.MenuEventAnnounce, Parameters, true);
		}

		internal void OpenCardStorySelectAnimated() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void ReplaceUserProfileInstant() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.OptionUserProfile, Parameters, false);
		}

		internal void ShowScreen68Animated() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)(-68), Parameters, true);
		}

		internal void LoadLoginBonusInstant() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, false);
		}

		internal void OpenScreen70Instant() {
			UnitySceneManager.LHMNAEBGLCM((ScreenId)120, Parameters, false);
		}

		internal void ShowScreen71Animated() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)(-48), Parameters, true);
		}

		internal void ShowArmySelectInstant() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.ArmySelect, Parameters, false);
		}

		internal void ShowLoginBonusAnimated() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.LoginBonus, Parameters, true);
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
			UnitySceneManager.FIPJAPECJCA(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void LoadCardStorySelectAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void OpenScreen79Animated() {
			UnitySceneManager.LHMNAEBGLCM((ScreenId)(-64), Parameters, true);
		}

		internal void ShowLoginBonusAnimated2() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.LoginBonus, Parameters, true);
		}

		internal void OpenScreen81Animated() {
			UnitySceneManager.LHMNAEBGLCM((ScreenId)(-66), Parameters, true);
		}

		internal void ReplaceSkinShipTransferPerfumeAnimated() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void ReplaceVoiceManageMenuAnimated() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.VoiceManageMenu, Parameters, true);
		}

		internal void ReplaceMainMenuInstant2() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.MainMenu, Parameters, false);
		}

		internal void PushCardStorySelectAnimated2() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void ShowStoryMenuSelectInstant() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.StoryMenuSelect, Parameters, false);
		}

		internal void ShowSkinShipTransferPerfumeInstant2() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void PushSkinShipCardStatusAnimated3() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void LoadMainMenuAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, Parameters, true);
		}

		internal void OpenLoginBonusAnimated2() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.LoginBonus, Parameters, true);
		}

		internal void ReplaceSkinShipTransferPerfumeInstant() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void ReplaceCardStorySelectInstant() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.MenuCardStorySelect, Parameters, false);
		}

		internal void PushScreen93Instant() {
			UnitySceneManager.FIPJAPECJCA((ScreenId)121, Parameters, false);
		}

		internal void OpenMainStorySelectInstant2() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.MainStorySelect, Parameters, false);
		}

		internal void ShowScreen95Instant() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)(-107), Parameters, false);
		}

		internal void LoadLoginBonusAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, Parameters, true);
		}

		internal void ReplaceMainStorySelectInstant() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.MainStorySelect, Parameters, false);
		}

		internal void ReplaceStoryMenuSelectInstant() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.StoryMenuSelect, Parameters, false);
		}

		internal void ReplaceLoginBonusAnimated() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.LoginBonus, Parameters, true);
		}

		internal void OpenArmySelectInstant2() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.ArmySelect, Parameters, false);
		}

		internal void ShowStoryMenuSelectAnimated() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.StoryMenuSelect, Parameters, true);
		}

		internal void ReplaceScreen102Instant() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)(-52), Parameters, false);
		}

		internal void ShowScreen103Animated() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)75, Parameters, true);
		}

		internal void ShowArmySelectInstant2() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.ArmySelect, Parameters, false);
		}

		internal void LoadStoryMenuSelectAnimated() {
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, Parameters, true);
		}

		internal void PushArmySelectInstant3() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.ArmySelect, Parameters, false);
		}

		internal void ShowScreen107Instant() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)(-21), Parameters, false);
		}

		internal void OpenSkinShipTransferPerfumeInstant2() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.SkinShipTransferPerfume, Parameters, false);
		}

		internal void PushLoginBonusAnimated() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.LoginBonus, Parameters, true);
		}

		internal void ReplaceScreen110Instant() {
			// Same raw value as ShowScreen53Instant, but sent through KPGHPNKCIJH.
			UnitySceneManager.KPGHPNKCIJH((ScreenId)100, Parameters, false);
		}

		internal void OpenCardStorySelectAnimated2() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.MenuCardStorySelect, Parameters, true);
		}

		internal void LoadCardStorySelectInstant2() {
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, Parameters, false);
		}

		internal void ReplaceScreen113Instant() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)(-120), Parameters, false);
		}

		internal void ShowStoryMenuSelectAnimated2() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.StoryMenuSelect, Parameters, true);
		}

		internal void ShowStoryMenuSelectInstant2() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.StoryMenuSelect, Parameters, false);
		}

		internal void ReplaceScreen116Animated() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)(-38), Parameters, true);
		}

		internal void PushSkinShipTransferPerfumeAnimated2() {
			UnitySceneManager.FIPJAPECJCA(ScreenId.SkinShipTransferPerfume, Parameters, true);
		}

		internal void ShowScreen118Instant() {
			UnitySceneManager.MCOMMFPHPIF((ScreenId)(-86), Parameters, false);
		}

		internal void LoadArmySelectAnimated2() {
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, Parameters, true);
		}

		internal void OpenSkinShipCardStatusAnimated2() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void ShowPresentBoxInstant2() {
			UnitySceneManager.MCOMMFPHPIF(ScreenId.PresentBox, Parameters, false);
		}

		internal void ReplaceSkinShipCardStatusAnimated() {
			UnitySceneManager.KPGHPNKCIJH(ScreenId.SkinShipCardStatus, Parameters, true);
		}

		internal void OpenMainStorySelectInstant3() {
			UnitySceneManager.LHMNAEBGLCM(ScreenId.MainStorySelect, Parameters, false);
		}

		internal void ReplaceScreen125Animated() {
			UnitySceneManager.KPGHPNKCIJH((ScreenId)69, Parameters, true);
		}
	}

	private sealed partial class ApiCallbackHandler {
		/// <summary>
		/// Context and Owner must both be assigned before any request method runs. Every request
		/// reads Context.MstCardId while building its table, and Owner when it builds the failure
		/// delegate. If either is null, the call throws before anything is sent.
		/// </summary>
		internal UnitCard Context;
		internal CardSelectBase Owner;

		/// <summary>
		/// Every OnRequestSucceeded method forwards the raw reply object unchanged to
		/// Owner.BreakAwayReleaseRequestSuccess. Replies from different requests therefore reach
		/// the screen through one handler, which cannot tell from here which request answered.
		/// </summary>
		internal void OnRequestSucceeded1(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void ShowMissionTimeDialog() {
			// Each request builds a new Hashtable with exactly two entries: the current
			// GameDataHub.UserId and the selected card's MstCardId. The two keys differ from one
			// request to the next. The server sees whatever keys are written here, so change a key
			// only together with the request it belongs to.
			Hashtable hashtable = new Hashtable();
			hashtable["missionDataList"] = GameDataHub.UserId;
			hashtable["blue"] = Context.MstCardId;
			// On failure Api receives a Func<IEnumerator> bound to the owner rather than a plain
			// callback. The failure path is a coroutine factory, so it is only started when Api
			// invokes it. The final bool is false here and true in some other requests.
			Api.RequestCharaMini("{0} <color=#A8932C>{1}<size=14>{2}</size></color>まで", hashtable, new Action<object>(JMDFOLKMAOC), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		internal void RequestShopSettlementDelete() {
			Hashtable hashtable = new Hashtable();
			hashtable["storyType"] = GameDataHub.UserId;
			hashtable["shop/deleteSettlement"] = Context.MstCardId;
			// Sent through SendRequestWithRetries with the final bool set to true, unlike most
			// requests in this class.
			Api.SendRequestWithRetries("]", hashtable, new Action<object>(JJINFMJAIDJ), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), true);
		}

		internal void OnRequestSucceeded2(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded3(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void RequestSaleStatus() {
			Hashtable hashtable = new Hashtable();
			hashtable["]"] = GameDataHub.UserId;
			hashtable["="] = Context.MstCardId;
			// Sent through SendRequestWithBusyFlag. The reply is handled by OnRequestSucceeded9,
			// which RequestBattleDamageList also uses.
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

		internal void OnRequestSucceeded9(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded10(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void RequestUnitEditSellPopup() {
			Hashtable hashtable = new Hashtable();
			hashtable["unitedit_sell_popup_text"] = GameDataHub.UserId;
			hashtable["y"] = Context.MstCardId;
			// Sent through Api.Request. The reply is handled by OnRequestSucceeded12.
			Api.Request("[{0}]", hashtable, new Action<object>(OnRequestSucceeded12), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		internal void OnRequestSucceeded11(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded12(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void OnRequestSucceeded13(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void RequestTargetBattleStart() {
			Hashtable hashtable = new Hashtable();
			hashtable["https://cdn.example"] = GameDataHub.UserId;
			hashtable["targetID"] = Context.MstCardId;
			// The final bool is true here, while ShowMissionTimeDialog calls the same
			// RequestCharaMini method with false.
			Api.RequestCharaMini("start_time", hashtable, new Action<object>(OFPGNHGOEJO), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), true);
		}

		internal void RequestVoiceColorSetting() {
			Hashtable hashtable = new Hashtable();
			hashtable["_Color"] = GameDataHub.UserId;
			hashtable["voice_name"] = Context.MstCardId;
			// Sent through SendRequestNoRetry, so a failure goes straight to
			// BreakAwayReleaseRequestFailed instead of being retried by this call.
			Api.SendRequestNoRetry("/", hashtable, new Action<object>(JEJBDEKPDBO), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		internal void OnRequestSucceeded14(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void RequestCardIdLookup() {
			Hashtable hashtable = new Hashtable();
			hashtable["mstCardID"] = GameDataHub.UserId;
			hashtable["?"] = Context.MstCardId;
			// Shares its success callback with RequestTargetBattleStart, so both replies take the
			// same path.
			Api.SendRequestWithBusyFlag("_", hashtable, new Action<object>(OFPGNHGOEJO), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}

		internal void OnRequestSucceeded15(object DOAKOIHENFD) {
			Owner.BreakAwayReleaseRequestSuccess(DOAKOIHENFD);
		}

		internal void RequestBattleDamageList() {
			Hashtable hashtable = new Hashtable();
			hashtable["damageList"] = GameDataHub.UserId;
			hashtable["Battle"] = Context.MstCardId;
			// Also sent through SendRequestNoRetry. The reply goes to OnRequestSucceeded9, the
			// same handler RequestSaleStatus uses.
			Api.SendRequestNoRetry("mst_event_id", hashtable, new Action<object>(OnRequestSucceeded9), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}
	}
}
