/*
 * Runs the small per-step bodies that TutorialManager hands out as callbacks, each acting on the
 * manager held in Owner. ActionThenSoundCallbacks runs a caller's action, then focuses an entry of
 * Arguments and plays a sound effect. SkinshipContext wraps a raw data object in a
 * SkinshipResult2, looks up that card's CardData master record with a per-method fallback id, and
 * builds a UnitCard from the record's stats. It passes the result and the UnitCard to Callback and
 * then hides the touch guard. FadeOutContext either stores a TutorialProgress step on Owner and
 * loads a scene with a one-entry parameter dictionary, or just invokes its Callback.
 */
using System;
using System.Collections.Generic;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    private sealed partial class ActionThenSoundCallbacks
    {
        /// <summary>
        /// Runs the caller's action first, so whatever it changes is already in place when the
        /// focus effect starts. It then focuses Arguments[0] at the ViewDialog effect size and
        /// plays sound effect 2 with false as the second argument. Arguments needs at least one
        /// element, or the indexing throws after action has already run.
        /// </summary>
        internal void InvokeAndPlayConfirmSe(Action action)
        {
            action();
            this.Owner.FocusTarget(this.Arguments[0], null, EffectSize.ViewDialog);
            SoundManager.PlaySE(2, false);
        }

        /// <summary>
        /// Same sequence as InvokeAndPlayConfirmSe, except that it focuses Arguments[1], so
        /// Arguments needs at least two elements. With a one-element array, action still runs and
        /// then the indexing throws IndexOutOfRangeException, so neither the focus nor the sound
        /// happens.
        /// </summary>
        internal void InvokeAndPlayPageSe(Action action)
        {
            action();
            this.Owner.FocusTarget(this.Arguments[1], null, EffectSize.ViewDialog);
            SoundManager.PlaySE(2, false);
        }

        /// <summary>
        /// Differs from the other two methods in three ways: it focuses Arguments[0] at
        /// WindowDialog size instead of ViewDialog, it plays sound effect 0 instead of 2, and it
        /// passes true as the second PlaySE argument where they pass false.
        /// </summary>
        internal void InvokeAndPlayLoopBgm(Action action)
        {
            action();
            this.Owner.FocusTarget(this.Arguments[0], null, EffectSize.WindowDialog);
            SoundManager.PlaySE(0, true);
        }
    }

    /// <summary>
    /// Callback and Owner must both be assigned before any Show method runs, because each method
    /// calls them with no null check. All the Show methods share one shape and differ only in the
    /// fallback record id and in the first UnitCard argument, which is 0 or 1.
    /// </summary>
    private sealed class SkinshipContext
    {
        /// <summary>
        /// Receives the parsed result together with the UnitCard built from its card's stats. It
        /// runs while the touch guard is still shown, because every Show method calls
        /// HideTouchGuard only after it.
        /// </summary>
        internal Action<SkinshipResult2, UnitCard> Callback;
        /// <summary>
        /// The manager whose touch guard is hidden once Callback returns.
        /// </summary>
        internal TutorialManager Owner;

        /// <summary>
        /// Looks up the card's record by the string form of MstCardId. If no record exists under
        /// that key, it uses the record keyed "chara_voice_file_name" instead. That fallback record
        /// must exist, because card.Hp is read with no further null check.
        /// </summary>
        internal void ShowCharaVoiceFile(object data)
        {
            // result.CardAsset is dereferenced on the next line, so the data object must yield a
            // non-null CardAsset.
            SkinshipResult2 result = new SkinshipResult2(data);
            // Master records are fetched by string key, as the literal fallback ids show, so the
            // numeric-looking id is converted with ToString before the lookup.
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("chara_voice_file_name");
            }
            // The stats are copied from the record in the order Hp, Attack, Defense, Speed, after
            // a leading 1. For example, a record with Hp 500, Attack 120, Defense 80 and Speed 30
            // gives new UnitCard(1, 500, 120, 80, 30).
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            // Callback runs before HideTouchGuard. If the callback throws, the exception leaves
            // this method before the guard is hidden.
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to the record keyed "card_limit_id" and builds the UnitCard with a leading 1.
        /// Otherwise it follows the same lookup, build, callback and hide order as
        /// ShowCharaVoiceFile.
        /// </summary>
        internal void ShowCardLimit(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("card_limit_id");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "back_cardStatusFlg" and, unlike ShowCardLimit, passes 0 as the first
        /// UnitCard argument. The other methods that pass 0 are ShowBgmEntry, ShowStoryMenuTitle,
        /// ShowDefaultEntry, ShowFollowResultTitle, ShowUnionDescription and ShowBackMenu.
        /// </summary>
        internal void ShowBackCardStatus(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("back_cardStatusFlg");
            }
            UnitCard unit = new UnitCard(0, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "card_status_window_title" with a leading 1. A card whose own id has a
        /// record never touches the fallback, so the fallback key only matters when the primary
        /// lookup returns null.
        /// </summary>
        internal void ShowCardStatusWindow(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("card_status_window_title");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to the record keyed "id" and builds the UnitCard with a leading 1, using the
        /// same steps as the methods above.
        /// </summary>
        internal void ShowIdEntry(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("id");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "end_time" with a leading 1. The result object passed to Callback is the
        /// same SkinshipResult2 the lookup used, so the callback sees the card id that chose the
        /// record.
        /// </summary>
        internal void ShowEndTime(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("end_time");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "user_card_id" with a leading 1.
        /// </summary>
        internal void ShowUserCard(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("user_card_id");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// The fallback key here is the numeric string "1011001", so it shares a key space with the
        /// MstCardId-derived keys. If a card's own id converts to that same string, both lookups
        /// return the same record.
        /// </summary>
        internal void ShowNumberedEntry(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("1011001");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "bgm" and passes 0 as the first UnitCard argument.
        /// </summary>
        internal void ShowBgmEntry(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("bgm");
            }
            UnitCard unit = new UnitCard(0, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "menu_com_title_story" and passes 0 as the first UnitCard argument.
        /// </summary>
        internal void ShowStoryMenuTitle(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("menu_com_title_story");
            }
            UnitCard unit = new UnitCard(0, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "list_image" with a leading 1.
        /// </summary>
        internal void ShowListImage(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("list_image");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "def" and passes 0 as the first UnitCard argument.
        /// </summary>
        internal void ShowDefaultEntry(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("def");
            }
            UnitCard unit = new UnitCard(0, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "result_followrequest_title" and passes 0 as the first UnitCard argument.
        /// </summary>
        internal void ShowFollowResultTitle(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("result_followrequest_title");
            }
            UnitCard unit = new UnitCard(0, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "union_description" and passes 0 as the first UnitCard argument.
        /// </summary>
        internal void ShowUnionDescription(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("union_description");
            }
            UnitCard unit = new UnitCard(0, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// The fallback key "MenuPrefabs/Webview" contains a slash, but it is passed to GetRecord
        /// unchanged like every other key. The UnitCard gets a leading 1.
        /// </summary>
        internal void ShowWebviewPrefab(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("MenuPrefabs/Webview");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Its body is identical to ShowCharaVoiceFile: same fallback key and same leading 1.
        /// Either method gives the same UnitCard for the same data.
        /// </summary>
        internal void ShowCharaVoiceFileRetry(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("chara_voice_file_name");
            }
            UnitCard unit = new UnitCard(1, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }

        /// <summary>
        /// Falls back to "back_menu" and passes 0 as the first UnitCard argument. This is the last
        /// of the seven methods that use 0.
        /// </summary>
        internal void ShowBackMenu(object data)
        {
            SkinshipResult2 result = new SkinshipResult2(data);
            CardData card = MasterDataTable<CardData>.GetRecord(result.CardAsset.MstCardId.ToString());
            if (card == null)
            {
                card = MasterDataTable<CardData>.GetRecord("back_menu");
            }
            UnitCard unit = new UnitCard(0, card.Hp, card.Attack, card.Defense, card.Speed);
            this.Callback(result, unit);
            this.Owner.HideTouchGuard();
        }
    }

    private sealed partial class FadeOutContext
    {
        /// <summary>
        /// Invoked unchanged by every InvokeCallback method. It must be set before any of them
        /// runs, because invoking a null delegate throws NullReferenceException.
        /// </summary>
        internal Action Callback;
        /// <summary>
        /// Used by every Open method to store its TutorialProgress step before the scene load.
        /// </summary>
        internal TutorialManager Owner;

        /// <summary>
        /// Stores the progress step on Owner before calling LoadScene, so the step is already
        /// recorded when the scene changes. It then loads Story with a one-entry dictionary that
        /// maps a fixed key to ScreenId.None, passing false as the last LoadScene argument.
        /// </summary>
        internal void OpenStoryWithProgress()
        {
            this.Owner.SetFirstProgress(TutorialProgress.EventRaidRankingMenuResult, null, false);
            // A fresh dictionary is built on every call, so entries from one transition never
            // carry into another.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["0000000"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
        }

        /// <summary>
        /// Only forwards to Callback. InvokeCallback02 through InvokeCallback30 have the same body,
        /// so all thirty behave identically and differ only in name.
        /// </summary>
        internal void InvokeCallback01()
        {
            this.Callback();
        }

        /// <summary>
        /// Uses SetFirstProgress2 rather than SetFirstProgress, with true as its last argument,
        /// then loads MainMenu with false.
        /// </summary>
        internal void ReturnToMainMenu()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.MainMenuReturn, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["十"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, false);
        }

        /// <summary>
        /// Stores BattleTitleSet through SetFirstProgress2 with false, then loads Battle with true
        /// as the last LoadScene argument.
        /// </summary>
        internal void OpenBattleWithTitle()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.BattleTitleSet, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["set_title"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Battle, dictionary, true);
        }

        /// <summary>
        /// Stores StoryRewardReceive with false and loads Story with false. It uses the same
        /// two-step order as every other Open method.
        /// </summary>
        internal void OpenStoryReceiveReward()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.StoryRewardReceive, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["eventRaid/receiveReward"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
        }

        /// <summary>
        /// Stores GachaResultList with true, then loads the Download scene with true.
        /// </summary>
        internal void OpenDownloadGachaResults()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.GachaResultList, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["gachaResultList"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Download, dictionary, true);
        }

        internal void InvokeCallback02()
        {
            this.Callback();
        }

        internal void InvokeCallback03()
        {
            this.Callback();
        }

        /// <summary>
        /// Only five Open methods pass a ScreenId other than None. This one maps the key "userID"
        /// to SkinShipEvolutionResult and loads MainMenu with true.
        /// </summary>
        internal void OpenMainMenuWithUser()
        {
            this.Owner.SetFirstProgress(TutorialProgress.SkinshipEvolutionResult, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["userID"] = ScreenId.SkinShipEvolutionResult;
            UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, true);
        }

        internal void InvokeCallback04()
        {
            this.Callback();
        }

        internal void InvokeCallback05()
        {
            this.Callback();
        }

        internal void InvokeCallback06()
        {
            this.Callback();
        }

        internal void InvokeCallback07()
        {
            this.Callback();
        }

        internal void InvokeCallback08()
        {
            this.Callback();
        }

        internal void InvokeCallback09()
        {
            this.Callback();
        }

        /// <summary>
        /// Reuses the "userID" key from OpenMainMenuWithUser, but maps it to MenuCoopMain and loads
        /// TestIphone5MainMenu instead of MainMenu.
        /// </summary>
        internal void OpenTestMainMenuWithUser()
        {
            this.Owner.SetFirstProgress(TutorialProgress.MenuCoopMainMatchingConfirm, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["userID"] = ScreenId.MenuCoopMain;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, dictionary, true);
        }

        /// <summary>
        /// Stores PopUpSkinshipPointReleaseOff through SetFirstProgress2, then loads Download with
        /// false. OpenDownloadGachaResults loads the same scene with true.
        /// </summary>
        internal void OpenDownloadSkinship()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.PopUpSkinshipPointReleaseOff, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["skinshipPoint2"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Download, dictionary, false);
        }

        internal void InvokeCallback10()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores BootBgmPlay with true and loads the Boot scene with false.
        /// </summary>
        internal void OpenBootBgmPlay()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.BootBgmPlay, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["bgm_play"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Boot, dictionary, false);
        }

        internal void InvokeCallback11()
        {
            this.Callback();
        }

        internal void InvokeCallback12()
        {
            this.Callback();
        }

        internal void InvokeCallback13()
        {
            this.Callback();
        }

        /// <summary>
        /// Passes ScreenId.LoginBonus under the key "*" while loading Story. Here the ScreenId is
        /// not None, unlike most Story loads in this class.
        /// </summary>
        internal void OpenStoryLoginBonus()
        {
            this.Owner.SetFirstProgress(TutorialProgress.LoginBonusStory, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["*"] = ScreenId.LoginBonus;
            UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
        }

        /// <summary>
        /// Stores CardStandView with false, then loads TestIphone5MainMenu with true.
        /// </summary>
        internal void OpenTestMainMenuCardStand()
        {
            this.Owner.SetFirstProgress(TutorialProgress.CardStandView, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["card_stand/ca_stand_"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, dictionary, true);
        }

        /// <summary>
        /// Maps "open_menu" to MenuBattleSelect. OpenTestMainMenuSelect uses the same key with
        /// ScreenId.None in a different scene, so the key alone does not decide the screen.
        /// </summary>
        internal void OpenMainMenuBattleSelect()
        {
            this.Owner.SetFirstProgress(TutorialProgress.BattleTypeSelectDesc, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["open_menu"] = ScreenId.MenuBattleSelect;
            UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, false);
        }

        /// <summary>
        /// Stores StoryNameSelect through SetFirstProgress2 with true and loads TestIphone5MainMenu
        /// with false.
        /// </summary>
        internal void OpenTestMainMenuStory()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.StoryNameSelect, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["story_name"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, dictionary, false);
        }

        internal void InvokeCallback14()
        {
            this.Callback();
        }

        internal void InvokeCallback15()
        {
            this.Callback();
        }

        internal void InvokeCallback16()
        {
            this.Callback();
        }

        internal void InvokeCallback17()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores WebsiteOpen through SetFirstProgress with true, then loads TestIphone5MainMenu
        /// with a one-entry dictionary and false.
        /// </summary>
        internal void OpenTestMainMenuWebsite()
        {
            this.Owner.SetFirstProgress(TutorialProgress.WebsiteOpen, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["https://staging.example"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, dictionary, false);
        }

        /// <summary>
        /// Stores CardFrameView and loads Story. The multi-segment key is stored unchanged as a
        /// single dictionary key.
        /// </summary>
        internal void OpenStoryCardFrame()
        {
            this.Owner.SetFirstProgress(TutorialProgress.CardFrameView, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["card_frame_name/s_card/ca_name_s_"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
        }

        /// <summary>
        /// Loads the Length scene and passes ScreenId.OptionCredit. It is one of the five methods
        /// that pass a ScreenId other than None.
        /// </summary>
        internal void OpenLengthCredit()
        {
            this.Owner.SetFirstProgress(TutorialProgress.CreditView, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["NO Element"] = ScreenId.OptionCredit;
            UnitySceneManager.LoadScene(SceneName.Length, dictionary, false);
        }

        internal void InvokeCallback18()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores MoviePlay through SetFirstProgress2 with false, then loads Download with true.
        /// </summary>
        internal void OpenDownloadMovie()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.MoviePlay, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["/movie"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Download, dictionary, true);
        }

        internal void InvokeCallback19()
        {
            this.Callback();
        }

        internal void InvokeCallback20()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores AppTokenCheck with true, then loads Battle with true.
        /// </summary>
        internal void OpenBattleAppToken()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.AppTokenCheck, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["appIdToken"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Battle, dictionary, true);
        }

        /// <summary>
        /// Stores GachaWindowOpen with true and loads Download with true, the same flags as
        /// OpenDownloadGachaResults but a different progress step and key.
        /// </summary>
        internal void OpenDownloadGachaWindow()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.GachaWindowOpen, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["gacha_window_title"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Download, dictionary, true);
        }

        internal void InvokeCallback21()
        {
            this.Callback();
        }

        internal void InvokeCallback22()
        {
            this.Callback();
        }

        /// <summary>
        /// Maps "open_menu" to ScreenId.None and loads TestIphone5MainMenu with true, storing
        /// MenuSelectOpen through SetFirstProgress2 with false.
        /// </summary>
        internal void OpenTestMainMenuSelect()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.MenuSelectOpen, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["open_menu"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, dictionary, true);
        }

        internal void InvokeCallback23()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores ItemListOpen through SetFirstProgress2 with true, then loads MainMenu with false.
        /// </summary>
        internal void OpenMainMenuItemList()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.ItemListOpen, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["userItemDataList"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, false);
        }

        /// <summary>
        /// Stores TutorialSkipStory with true and loads Story with false.
        /// </summary>
        internal void OpenStoryTutorialSkip()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.TutorialSkipStory, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["Tutorial_Skip_Story"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
        }

        internal void InvokeCallback24()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores CardDetailOpen through SetFirstProgress with true, then loads Length with true.
        /// </summary>
        internal void OpenLengthCard()
        {
            this.Owner.SetFirstProgress(TutorialProgress.CardDetailOpen, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["card/ca_"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Length, dictionary, true);
        }

        /// <summary>
        /// Stores StoryCountView with true and loads Story with false.
        /// </summary>
        internal void OpenStoryCount()
        {
            this.Owner.SetFirstProgress(TutorialProgress.StoryCountView, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["count"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
        }

        /// <summary>
        /// Stores DownloadDash with true, then loads Download with a single-character key and true.
        /// </summary>
        internal void OpenDownloadDash()
        {
            this.Owner.SetFirstProgress2(TutorialProgress.DownloadDash, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["-"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Download, dictionary, true);
        }

        internal void InvokeCallback25()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores TitleCdnCheck through SetFirstProgress with false, then loads the Title scene
        /// with false.
        /// </summary>
        internal void OpenTitleCdn()
        {
            this.Owner.SetFirstProgress(TutorialProgress.TitleCdnCheck, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["https://review-cdn.example"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Title, dictionary, false);
        }

        /// <summary>
        /// Stores StoryReleaseStatus with false, then loads Story with true.
        /// </summary>
        internal void OpenStoryStatusRelease()
        {
            this.Owner.SetFirstProgress(TutorialProgress.StoryReleaseStatus, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["status_story_release"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Story, dictionary, true);
        }

        internal void InvokeCallback26()
        {
            this.Callback();
        }

        internal void InvokeCallback27()
        {
            this.Callback();
        }

        internal void InvokeCallback28()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores UnionSelect with false, then loads the Title scene with true.
        /// </summary>
        internal void OpenTitleUnionSelect()
        {
            this.Owner.SetFirstProgress(TutorialProgress.UnionSelect, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["unionSelectIndex"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Title, dictionary, true);
        }

        internal void InvokeCallback29()
        {
            this.Callback();
        }

        /// <summary>
        /// Stores CardStoryTitle through SetFirstProgress with true, then loads the Boot scene with
        /// false.
        /// </summary>
        internal void OpenBootCardStory()
        {
            this.Owner.SetFirstProgress(TutorialProgress.CardStoryTitle, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["cardstory_title"] = ScreenId.None;
            UnitySceneManager.LoadScene(SceneName.Boot, dictionary, false);
        }

        /// <summary>
        /// The last of the thirty forwarding methods; like the others it only invokes Callback.
        /// </summary>
        internal void InvokeCallback30()
        {
            this.Callback();
        }
    }
}
