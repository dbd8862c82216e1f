/*
 * Opens popups from three nested holder classes, each storing the arguments one popup type's Open
 * call needs plus a reference to the popup it last created. Every popup method runs the same three
 * steps: it asks PopupManager.InstantiatePopup for an instance of the holder's popup type using a
 * fixed string key, the manager and a boolean, then calls Open with the holder's fields, then
 * appends the instance to the shared static openPopups list. Field values are read when the method
 * runs, so callers assign them first. The Popup field is overwritten on every call.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager> {
	private sealed partial class BattleMissionClosure {
		/// <summary>
		/// Popup is assigned before Open runs. Registration in openPopups comes only after Open
		/// returns, so if Open throws, the new instance is held in Popup but never added to the
		/// shared list.
		/// </summary>
		internal void BackDataPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("back_data", manager, true);
			// Text and Filter are read now, not when the holder was built. Changing them between
			// two calls on one holder gives the second popup the new values while the first keeps
			// the old ones.
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		/// <summary>
		/// The key contains a {0} placeholder and nothing here formats it, so InstantiatePopup
		/// receives the braces literally.
		/// </summary>
		internal void ConnectPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("{0}://connect", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		/// <summary>
		/// Calling this twice appends two separate instances to openPopups, but Popup refers only
		/// to the second. After that, the first can be reached only through the shared list.
		/// </summary>
		internal void InTimePopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("in_time", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		/// <summary>
		/// Identical in shape to its siblings; only the key string and the boolean vary from method
		/// to method.
		/// </summary>
		internal void CadBaseType2Popup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("cad_base_type_2", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		/// <summary>
		/// The key here equals the popup class name itself and is passed with false, unlike
		/// InTimePopup and CadBaseType2Popup above, which pass true.
		/// </summary>
		internal void BattleMissionPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("PopupBattleMissionDic", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		/// <summary>
		/// ボイスを削除するかどうかのポップアップ
		/// </summary>
		internal void VoiceDeleteAskPopup (PopupManager manager) {
			// Only the key and the true flag set this apart from the other openers. A change to
			// the instantiate, open and register sequence must be repeated in every method of the
			// class to keep them consistent.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("voice_delete_ask", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void CautionPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("注意", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		/// <summary>
		/// The empty constructor assigns nothing, so until the caller sets Text and Filter, any
		/// opener passes their default values to Open.
		/// </summary>
		public BattleMissionClosure () {
		}

		internal void SpawnInfoPopup (PopupManager manager) {
			// Passes true, like SpawnInfoPopup's neighbours NewlinePopup and ZeroCodePopup; the
			// key is used exactly as written, including underscores.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("battlemenu_ereainfo_spawninfo", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void NewlinePopup (PopupManager manager) {
			// The key is a single newline character, passed unchanged with the true flag.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("\n", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void AreaMasterMissingPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("エリアマスタは読み込まれていない", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void FriendFollowerLimitPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("friend_follower_limit", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void SlashPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("/", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void CardSkillEffectPopup (PopupManager manager) {
			// The key ends with an underscore and no suffix is appended here, so InstantiatePopup
			// gets the string exactly as written.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("battle_effect/ef_battle_cardskill_", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void AreaIdPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("areaID", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void JsonPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("json/", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void StoragePopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("storage", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void PossibleFlagPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("possibleFlg", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void LegalPagePopup (PopupManager manager) {
			// The key is passed as a plain string; no base address or scheme is joined to it in
			// this method.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("/webview/tos/legal.html", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		//ガチャ結果ポップアップ
		internal void GachaResultListPopup (PopupManager manager) {
			// Follows the same order as every other opener: instantiate with the key and true,
			// open with Text and Filter, then register.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("gachaResultList", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void VoiceDownloadDataPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("voiceDownloadData", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void ZeroCodePopup (PopupManager manager) {
			// The key "000" stays a three-character string with its leading zeros, because nothing
			// here parses it as a number.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("000", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void UnusedResourceMemPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("Total Unused Res-Mem:", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void SystemUiVisibilityPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("setSystemUiVisibility", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void AchieveIdPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("achieve_id", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void CommonFilterPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("common_filter", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void CardPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("card/", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void SengokuishiPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("common_sengokuishi", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void ReplaceCardIdPopup (PopupManager manager) {
			// Instances from every opener in this class go to the same static openPopups list, so
			// popups opened by different holder objects share one registry.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("replace_card_id", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void AppAccessTokenPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("appAccessToken", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void SpdPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("spd", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void UserUpdatePopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("bitemark/userUpdate", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void CaNameFormatPopup (PopupManager manager) {
			// The D2 and D5 specifiers are not applied in this method. InstantiatePopup receives
			// the unformatted pattern ca_name_{0:D2}{1:D5} as its key.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("ca_name_{0:D2}{1:D5}", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void ChapterBackgroundPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("chapter_background_image", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void UserIdPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("userID", manager, false);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}

		internal void EventRaidIdPopup (PopupManager manager) {
			// Last opener of this class; like the others, it leaves Popup pointing at the newest
			// instance.
			Popup = PopupManager.InstantiatePopup<PopupBattleMissionDic> ("mst_event_raid_id", manager, true);
			Popup.Open (Text, Filter);
			PopupManager.openPopups.Add (Popup);
		}
	}

	/// <summary>
	/// Holds eleven values forwarded to PopupGachaConsumeConfirm.Open plus the last popup created.
	/// The empty constructor leaves the strings, OnConfirm and Popup null, and the numeric fields
	/// and Style at zero, until the caller assigns them.
	/// </summary>
	private sealed class GachaConsumeClosure {
		internal PopupGachaConsumeConfirm Popup;
		internal string Text;
		internal PopupGachaConsumeConfirm.ConsumeMode Style;
		/// <summary>
		/// Declared uint, so it cannot hold a negative value. An unchecked cast of -1 from int
		/// would wrap to 4294967295 rather than fail.
		/// </summary>
		internal uint Duration;
		/// <summary>
		/// Columns, Rows and Spacing are int, as are Priority and Mode. Because of this, the
		/// compiler cannot catch two of them being swapped in the Open calls below, where the
		/// positional order must match Open's parameters.
		/// </summary>
		internal int Columns;
		internal int Rows;
		internal int Spacing;
		internal string Title;
		internal int Priority;
		/// <summary>
		/// Forwarded to Open unchanged and never invoked in this class; a null here reaches Open as
		/// null.
		/// </summary>
		internal System.Action OnConfirm;
		internal string Footer;
		internal int Mode;

		internal void PercentLabelPopup (PopupManager manager) {
			// The key's {0} placeholder and size tag stay literal, because no formatting happens
			// before InstantiatePopup.
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("{0}<size=16>%</size>", manager, true);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void MoonPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("月", manager, true);
			// The argument list is repeated verbatim in each opener. Adding a field to Open means
			// editing every method in this class the same way.
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void TargetUserPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("targetUserId", manager, true);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void RetireMessagePopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("battle_retire_message", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void CardDetailPopup (PopupManager manager) {
			// Passes true; the slash-separated key is handed over as one string without splitting.
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("card/cardDetail", manager, true);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void MissionCompleteTitlePopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("mission_complete_title", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void FourPopup (PopupManager manager) {
			// The key is the one-character string "4", not a number.
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("4", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void IdTokenPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("IDToken", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void AllocationRatePopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("Allocation rate:", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void TypePopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("type", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void UnderscorePopup (PopupManager manager) {
			// The key is a lone underscore; nothing is prefixed or suffixed to it here.
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("_", manager, true);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		public GachaConsumeClosure () {
		}

		internal void UserCardDataListPopup (PopupManager manager) {
			// Uses the same key as UserCardDataListSimplePopup. The two differ only in the third
			// argument, true here and false there, so the choice between them rests on that flag
			// alone.
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("userCardDataList", manager, true);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void ColorWhitePopup (PopupManager manager) {
			// The hex-colour-like text is only the instantiation key here; it is not parsed into a
			// colour in this method.
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("#ffffffff", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void UserApPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("userAp", manager, true);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void ErrorPopup (PopupManager manager) {
			// Opened with true and registered like the rest; the key is a non-ASCII literal,
			// compared character for character wherever it is used.
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("エラー", manager, true);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void UserCardDataListSimplePopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("userCardDataList", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}

		internal void GachaConsumeConfirmPopup (PopupManager manager) {
			// Registering after Open means openPopups only receives an instance whose Open call
			// completed. Popup is still overwritten first, even if Open throws.
			Popup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm> ("PopupGachaConsumeConfirm", manager, false);
			Popup.Open (Text, Style, Duration, Columns, Rows, Spacing, Title, Priority, OnConfirm, Footer, Mode);
			PopupManager.openPopups.Add (Popup);
		}
	}

	private sealed partial class PopupUserRegistOpener {
		/// <summary>
		/// Overwritten by each opener method; earlier instances remain reachable only through
		/// openPopups.
		/// </summary>
		internal PopupUserRegist Popup;
		internal string Text;
		/// <summary>
		/// Forwarded to Open unchanged and never invoked in this class. Its three string parameters
		/// are filled by whoever calls it.
		/// </summary>
		internal System.Action<string, string, string> OnSelected;

		internal void ToonTransparentPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupUserRegist> ("Custom/ToonCharacter Transparent", manager, false);
			// Text and OnSelected are read at call time, so both must be assigned before any
			// opener in this class runs.
			Popup.Open (Text, OnSelected);
			PopupManager.openPopups.Add (Popup);
		}

		internal void OpenMenuPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupUserRegist> ("open_menu", manager, false);
			Popup.Open (Text, OnSelected);
			PopupManager.openPopups.Add (Popup);
		}

		internal void CharaThumbPopup (PopupManager manager) {
			// Passes true, as MasterPopup does; the other openers in this class pass false.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist> ("chara_thum/chara_thum_", manager, true);
			Popup.Open (Text, OnSelected);
			PopupManager.openPopups.Add (Popup);
		}

		internal void MasterPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupUserRegist> ("master/", manager, true);
			Popup.Open (Text, OnSelected);
			PopupManager.openPopups.Add (Popup);
		}

		internal void TutorialBattleGeneratorPopup (PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupUserRegist> ("tutorial/battleGenerator", manager, false);
			Popup.Open (Text, OnSelected);
			PopupManager.openPopups.Add (Popup);
		}

		internal void CurrentActivityPopup (PopupManager manager) {
			// Follows the same instantiate, open and register order as its siblings. Only the key
			// and the boolean differ.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist> ("currentActivity", manager, false);
			Popup.Open (Text, OnSelected);
			PopupManager.openPopups.Add (Popup);
		}

		/// <summary>
		/// The empty constructor leaves Popup, Text and OnSelected null, so an opener called first
		/// would hand Open a null Text and a null callback.
		/// </summary>
		public PopupUserRegistOpener () {
		}
	}
}
