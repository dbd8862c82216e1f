/*
 * Builds and shows three kinds of popup for PopupManager, and turns popup events into calls of a
 * plain action. Each factory method in MultiSelectClosure, UnlockStoryContext and
 * PerfumeSliderClosure takes the same three steps. It asks PopupManager.InstantiatePopup for a
 * popup of a fixed type, passing a fixed string, the manager and a fixed flag. It then opens that
 * popup with values held in the closure's fields, and adds it to the static
 * PopupManager.openPopups collection. Those fields are read when the method runs, so they must be
 * filled first. CallbackInvoker maps each of its eight handlers onto one stored action and ignores
 * the popup argument.
 */
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// ポップアップマネージャ
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager> {

	/// <summary>
	/// 選択付きポップアップの生成
	/// </summary>
	private sealed partial class MultiSelectClosure {

		/// <summary>
		/// Assigns Popup before calling Open, so the closure keeps the instance even if Open
		/// throws. The popup is added to openPopups only after Open returns, so a failed Open
		/// leaves it out of that collection. Title, Message, ResultCallback and Options are read at
		/// this moment, not when the closure was built.
		/// </summary>
		internal void CreateOffWhiteButtonPopup(PopupManager manager) {
			// The string and the boolean are the only inputs that differ between the factory
			// methods in this class; both go to InstantiatePopup unchanged.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("com_btn_m_off_white", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			// A second call to any factory method overwrites Popup, but nothing here removes the
			// earlier instance from openPopups, so the field tracks only the latest popup.
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCardStatusPopup(PopupManager manager) {
			// Same steps as CreateOffWhiteButtonPopup with a different name string and the same
			// true flag.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("back_cardStatusFlg", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateTypePopup(PopupManager manager) {
			// Passes false as the third argument where the two methods above pass true; the Open
			// call and the registration are unchanged.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("type", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateIdTokenPopup(PopupManager manager) {
			// Flag true, like most of the methods in this class.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("IDToken", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCharaNamePopup(PopupManager manager) {
			// The name string is passed exactly as written, including its trailing slash; nothing
			// here appends to it.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("chara_name/chara_name_", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateKamonPopup(PopupManager manager) {
			// The placeholder in this string is not filled in here; string.Format is never called,
			// so InstantiatePopup receives the braces literally.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("kamon_{0}", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateNamePopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("name", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateTargetsPopup(PopupManager manager) {
			// Flag true; the opened popup receives the same four closure fields as every other
			// method in this class.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("targets", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateStoneCountPopup(PopupManager manager) {
			// Flag false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("freeStoneCount", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCharaFilterPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("PopupCharaFilter", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateListImagePopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("list_image", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateAppExitPopup(PopupManager manager) {
			// Flag true; the same Title, Message, ResultCallback and Options are forwarded.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("PopupAppExit", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateResultDataPopup(PopupManager manager) {
			// Flag false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("resultData", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateBackgroundImagePopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("background_image", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateSlideLPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("slideL", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateMstCharaPopup(PopupManager manager) {
			// Flag false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("mst_chara", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreatePlayerIdPopup(PopupManager manager) {
			// Flag false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("playerID", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Identical in every argument to CreateMultiSelectOpenPopup, so either method produces the
		/// same result.
		/// </summary>
		internal void CreateMultiSelectPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateEventStoryAllPopup(PopupManager manager) {
			// Flag false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("eventstory_popup_button_all", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateVoiceEventPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("voice/event/", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateToTextPopup(PopupManager manager) {
			// Leading and trailing spaces in this string are kept; no trimming happens before the
			// call.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>(" to ", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateKeyMissingPopup(PopupManager manager) {
			// The text is handed over as a literal, whatever InstantiatePopup then does with it.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("does not contains key : ", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateDataPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("data", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateMultiSelectOpenPopup(PopupManager manager) {
			// Same string and flag as CreateMultiSelectPopup.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateNewlinePopup(PopupManager manager) {
			// The string is a single newline escape, passed unchanged.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("\n", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreatePvpIdPopup(PopupManager manager) {
			// Flag false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("mstPvpID", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateArmyNamePopup(PopupManager manager) {
			// Flag false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("common_army_name_1", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateSkillNamePopup(PopupManager manager) {
			// Flag true.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("skillName", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// ポップアップのイベントからActionを呼ぶ
	/// </summary>
	private sealed class CallbackInvoker {

		/// <summary>
		/// Every handler below calls this one action. It must be assigned before any handler runs,
		/// because invoking a null delegate throws NullReferenceException.
		/// </summary>
		internal System.Action callback;

		/// <summary>
		/// The popup parameter is never read, so one invoker can serve events from any popup. The
		/// handler's signature, one PopupBase in and nothing out, is what lets it stand where a
		/// popup event handler is expected.
		/// </summary>
		internal void InvokeAfterOpen(PopupBase popup) {
			callback();
		}

		/// <summary>
		/// Behaves exactly like InvokeAfterOpen; the eight handlers differ only in name.
		/// </summary>
		internal void InvokeAfterClose(PopupBase popup) {
			callback();
		}

		/// <summary>
		/// Same body as the other handlers: it calls callback with no arguments.
		/// </summary>
		internal void InvokeAfterShow(PopupBase popup) {
			callback();
		}

		/// <summary>
		/// Any exception thrown by callback propagates to whoever invoked this handler.
		/// </summary>
		internal void InvokeAfterHide(PopupBase popup) {
			callback();
		}

		/// <summary>
		/// The popup is not passed on, so callback cannot tell which popup confirmed.
		/// </summary>
		internal void InvokeAfterConfirm(PopupBase popup) {
			callback();
		}

		/// <summary>
		/// Cancel is reported through the same action as confirm, so a single invoker cannot tell
		/// the two apart.
		/// </summary>
		internal void InvokeAfterCancel(PopupBase popup) {
			callback();
		}

		/// <summary>
		/// Selection details are not forwarded; callback takes no arguments.
		/// </summary>
		internal void InvokeAfterSelect(PopupBase popup) {
			callback();
		}

		/// <summary>
		/// Same single call as the others.
		/// </summary>
		internal void InvokeAfterDismiss(PopupBase popup) {
			callback();
		}
	}

	/// <summary>
	/// ストーリー解放ポップアップの生成
	/// </summary>
	private sealed class UnlockStoryContext {

		/// <summary>
		/// Set by each factory method below before Open runs, so it still refers to the instance if
		/// Open throws. A later call replaces it.
		/// </summary>
		internal PopupUnlockStory story;
		/// <summary>
		/// Forwarded to Open as its first argument; no range check happens here.
		/// </summary>
		internal int episodeId;
		/// <summary>
		/// Forwarded to Open as its second argument, also unchecked here.
		/// </summary>
		internal int sceneIndex;
		/// <summary>
		/// Passed to Open unchanged; a null action is forwarded as null.
		/// </summary>
		internal System.Action onConfirm;
		/// <summary>
		/// Passed to Open unchanged, in the fourth position after onConfirm.
		/// </summary>
		internal System.Action onCancel;

		/// <summary>
		/// The story popup is opened with episodeId, sceneIndex, onConfirm and onCancel in that
		/// order, then added to openPopups. The fields must be set beforehand.
		/// </summary>
		internal void CreateShopAgeConfirmPopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("shop_age_confirm_popup_content", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateFollowerStoryPopup(PopupManager manager) {
			// Flag true; the Open arguments are the same as in every method of this class.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("user_follower", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateUpLimitStoryPopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("up_limit", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateStoryPopup(PopupManager manager) {
			// Same string and flag as CreateStoryFallbackPopup, so both methods produce the same
			// result.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("PopupUnlockStory", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateUnionSelectPopup(PopupManager manager) {
			// Flag true.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("unionSelectIndex", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateCardstandPopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("cardstand", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateSplashPopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("Splash", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateCoopRankingPopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("coop_ranking_title", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateResourceLoadErrorPopup(PopupManager manager) {
			// The string is passed as written, including its trailing equals sign; nothing is
			// appended here.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("ResourceLoad Faild uKey=", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateStoryFallbackPopup(PopupManager manager) {
			// Duplicates CreateStoryPopup argument for argument.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("PopupUnlockStory", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateZeroIdPopup(PopupManager manager) {
			// The string of digits is handed over as a literal; it is not parsed as a number.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("000000000", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateUserGameDataPopup(PopupManager manager) {
			// The path-like string goes to InstantiatePopup unchanged.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("common/getUserGameData", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateIdStoryPopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("id", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateUserInfoPopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("userInfo", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateToonLitPopup(PopupManager manager) {
			// The space inside this string is kept as written.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("Custom/ToonCharacter Lit", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateScriptNamePopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("scriptName", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateEventPointPopup(PopupManager manager) {
			// Flag true.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("battle_result_eventpoint_point_format", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateMainStoryPopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("mst_main_story", manager, false);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateLoopTimePopup(PopupManager manager) {
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("loop_time", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateBgmPopup(PopupManager manager) {
			// Flag true.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("bgm_play", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}

		internal void CreateBillingProductPopup(PopupManager manager) {
			// Last factory method in this class; same three steps, flag true.
			story = PopupManager.InstantiatePopup<PopupUnlockStory>("TempBillingData_ProductCode", manager, true);
			story.Open(episodeId, sceneIndex, onConfirm, onCancel);
			PopupManager.openPopups.Add(story);
		}
	}

	/// <summary>
	/// スライダー付きポップアップの生成
	/// </summary>
	private sealed partial class PerfumeSliderClosure {

		/// <summary>
		/// Holds the slider popup created most recently; each factory method below overwrites it.
		/// </summary>
		internal PopupTransferPerfumeSlider slider;
		internal string text;
		/// <summary>
		/// Passed to Open as its second argument, right after text.
		/// </summary>
		internal int initialValue;
		/// <summary>
		/// Not compared with initialValue or initialValue2 here; any limit is applied inside the
		/// slider, if anywhere.
		/// </summary>
		internal int maxValue;
		/// <summary>
		/// Passed to Open in fourth position, between maxValue and sprites.
		/// </summary>
		internal int initialValue2;
		/// <summary>
		/// The array reference is forwarded as is; a null array is not replaced here.
		/// </summary>
		internal Sprite[] sprites;
		/// <summary>
		/// Forwarded to Open as its last argument; how often it fires depends on the slider, not on
		/// this class.
		/// </summary>
		internal System.Action<int> onValueChanged;

		/// <summary>
		/// Opens the slider with text, initialValue, maxValue, initialValue2, sprites and
		/// onValueChanged in that order, then registers it in openPopups. Fields are read at call
		/// time.
		/// </summary>
		internal void CreateReceivePopup(PopupManager manager) {
			slider = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("common_recieve_popup_title", manager, false);
			slider.Open(text, initialValue, maxValue, initialValue2, sprites, onValueChanged);
			PopupManager.openPopups.Add(slider);
		}

		internal void CreateAreaNamePopup(PopupManager manager) {
			slider = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("area_name", manager, false);
			slider.Open(text, initialValue, maxValue, initialValue2, sprites, onValueChanged);
			PopupManager.openPopups.Add(slider);
		}

		internal void CreateDarkFramePopup(PopupManager manager) {
			slider = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("com_chara_frame_dark", manager, false);
			slider.Open(text, initialValue, maxValue, initialValue2, sprites, onValueChanged);
			PopupManager.openPopups.Add(slider);
		}

		internal void CreateMarvItemPopup(PopupManager manager) {
			slider = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("shop/getMarvItem", manager, false);
			slider.Open(text, initialValue, maxValue, initialValue2, sprites, onValueChanged);
			PopupManager.openPopups.Add(slider);
		}

		internal void CreateBorderCountPopup(PopupManager manager) {
			// Flag true, unlike the four methods above it.
			slider = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("border_count", manager, true);
			slider.Open(text, initialValue, maxValue, initialValue2, sprites, onValueChanged);
			PopupManager.openPopups.Add(slider);
		}

		internal void CreateCardStoryNamePopup(PopupManager manager) {
			slider = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("cardstory_name", manager, true);
			slider.Open(text, initialValue, maxValue, initialValue2, sprites, onValueChanged);
			PopupManager.openPopups.Add(slider);
		}

		internal void CreateAutoEditPopup(PopupManager manager) {
			// Flag false.
			slider = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("OnAutoEdit", manager, false);
			slider.Open(text, initialValue, maxValue, initialValue2, sprites, onValueChanged);
			PopupManager.openPopups.Add(slider);
		}

		internal void CreateSkipConfirmPopup(PopupManager manager) {
			// Flag true; same Open arguments and registration as the other slider methods.
			slider = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("adv_skip_conf_message", manager, true);
			slider.Open(text, initialValue, maxValue, initialValue2, sprites, onValueChanged);
			PopupManager.openPopups.Add(slider);
		}
	}
}
