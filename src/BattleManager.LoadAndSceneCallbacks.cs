/*
 * Holds the small callback objects that BattleManager's load routine hands to asynchronous loads
 * and scene changes. LoadCallbackContext methods do one of two things. Some receive a loaded
 * sprite, append its resource key to the owner's m_EnemyResKeyList, and put two entries into the
 * shared ParameterTable. The others just set the owner's m_ModeState. CallbackInvoker turns any
 * one-argument signal into a call of its OnComplete action. MenuLoadContext methods leave the
 * battle by releasing every resource, starting an unload of unused assets, storing Argument under
 * their own key and loading a scene. Each context's fields must be assigned before any of its
 * methods runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    private sealed partial class LoadRoutine
    {
        private sealed partial class LoadCallbackContext
        {
            /// <summary>
            /// Every key and state written in this class goes to Routine.Owner. It must be set
            /// before any callback runs, or the first member access throws NullReferenceException.
            /// </summary>
            internal BattleManager.LoadRoutine Routine;

            /// <summary>
            /// Every Add*Params callback of this context shares this table. The keys written across
            /// those callbacks are all distinct, so any mix of different callbacks can fill one
            /// table; only a repeat of the same callback collides. Each value is a Sprite, a
            /// RaidBossData field stored as object, or a WhiteoutStart delegate.
            /// </summary>
            internal System.Collections.Hashtable ParameterTable;

            /// <summary>
            /// Records the key and adds the evolved boss sprite and the boss type for the EvoRaidAppear cut-in.
            /// </summary>
            internal void OnResourceLoaded13(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("evo_raid_spr", sprite);
                // BossType is read when the sprite arrives, not when the load was requested, so it
                // reflects m_ResultData as it stands at callback time.
                ParameterTable.Add("raid_boss_type", Routine.Owner.m_ResultData.RaidBossData.BossType);
            }

            /// <summary>
            /// Each Add*Params method runs as a load callback for one sprite. It records the
            /// resource key first, so the key is on the release list even if a later Add throws.
            /// ParameterTable is a Hashtable, so Add throws ArgumentException on a duplicate key.
            /// Running the same callback twice against one table fails on the second run, after the
            /// key has already been appended again.
            /// </summary>
            internal void AddPvpAndGachaParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("mstPvpID", sprite);
                // BossId is stored as object, so a reader must cast it back to its declared type.
                ParameterTable.Add("gachaListParam", Routine.Owner.m_ResultData.RaidBossData.BossId);
            }

            /// <summary>
            /// This keeps the same order as the other boss-field callbacks: sprite first,
            /// RaidImageId second. A null RaidBossData leaves the sprite entry in the table while
            /// the second entry is never added.
            /// </summary>
            internal void AddWeekSundayParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("common_week_sunday", sprite);
                ParameterTable.Add("maxCount", Routine.Owner.m_ResultData.RaidBossData.RaidImageId);
            }

            /// <summary>
            /// This also stores RaidImageId, like AddWeekSundayParams, but under different keys, so
            /// both can run against one table without an ArgumentException.
            /// </summary>
            internal void AddBattleContinueParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("battle/battleContinue", sprite);
                ParameterTable.Add("appVersion", Routine.Owner.m_ResultData.RaidBossData.RaidImageId);
            }

            /// <summary>
            /// The state setters take no arguments, so each fits a parameterless completion
            /// callback. Each one only assigns m_ModeState and touches neither the table nor the
            /// key list. This one writes ModeState.Result, as do SetStateSixAlt, SetStateSixAgain
            /// and SetStateSixThird.
            /// </summary>
            internal void SetStateSix()
            {
                Routine.Owner.m_ModeState = ModeState.Result;
            }

            /// <summary>
            /// SetStateEnd, SetStateEndOnFinish and SetStateEndFinal all write ModeState.End, so
            /// choosing among them changes nothing but which delegate is passed.
            /// </summary>
            internal void SetStateEnd()
            {
                Routine.Owner.m_ModeState = ModeState.End;
            }

            /// <summary>
            /// Writes ModeState.Play, the same value SetStateThreeAlt writes.
            /// </summary>
            internal void SetStateThree()
            {
                Routine.Owner.m_ModeState = ModeState.Play;
            }

            internal void SetStateEndOnFinish()
            {
                Routine.Owner.m_ModeState = ModeState.End;
            }

            /// <summary>
            /// One of three setters that write ModeState.Start, along with SetStateStartAgain and
            /// SetStateStartFinal.
            /// </summary>
            internal void SetStateStart()
            {
                Routine.Owner.m_ModeState = ModeState.Start;
            }

            /// <summary>
            /// A new Action bound to the owner's WhiteoutStart is stored rather than invoked, so
            /// the reader of the table decides when it runs. The delegate holds a reference to the
            /// owner BattleManager for as long as the table keeps it.
            /// </summary>
            internal void AddUrlWhiteoutParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("http://game.example", new System.Action(Routine.Owner.WhiteoutStart));
                ParameterTable.Add("stillstory_class", sprite);
            }

            /// <summary>
            /// Writes ModeState.Retire. SetStateEightAlt, SetStateEightAgain, SetStateEightThird
            /// and SetStateEightFourth write the same value.
            /// </summary>
            internal void SetStateEight()
            {
                Routine.Owner.m_ModeState = ModeState.Retire;
            }

            /// <summary>
            /// The delegate is added before the sprite. If that first Add throws on a repeated
            /// call, the sprite is never stored, though its key has already been appended to
            /// m_EnemyResKeyList again.
            /// </summary>
            internal void AddWhiteoutRaidParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("WhiteoutStCb", new System.Action(Routine.Owner.WhiteoutStart));
                ParameterTable.Add("raid_spr", sprite);
            }

            internal void AddMainStoryParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("mst_main_story", sprite);
                // BossImageId is read through m_ResultData.RaidBossData at callback time. A null
                // at either step throws after the sprite entry is already in the table. The key is
                // a one-character string, so readers must use exactly that string.
                ParameterTable.Add(")", Routine.Owner.m_ResultData.RaidBossData.BossImageId);
            }

            internal void SetStateThreeAlt()
            {
                Routine.Owner.m_ModeState = ModeState.Play;
            }

            internal void SetStateSixAlt()
            {
                Routine.Owner.m_ModeState = ModeState.Result;
            }

            internal void SetStateEightAlt()
            {
                Routine.Owner.m_ModeState = ModeState.Retire;
            }

            internal void SetStateSixAgain()
            {
                Routine.Owner.m_ModeState = ModeState.Result;
            }

            /// <summary>
            /// Only this setter writes ModeState.Pause.
            /// </summary>
            internal void SetStateFour()
            {
                Routine.Owner.m_ModeState = ModeState.Pause;
            }

            internal void AddMainTexPopupParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("_MainTex", sprite);
                // BossType is stored by three callbacks here: this one, OnResourceLoaded13 and
                // AddBackMenuParams. Each uses its own key, so all three can share a table.
                ParameterTable.Add("PopupBattleHelpSelect", Routine.Owner.m_ResultData.RaidBossData.BossType);
            }

            internal void SetStateEightAgain()
            {
                Routine.Owner.m_ModeState = ModeState.Retire;
            }

            /// <summary>
            /// This is one of five callbacks that store a WhiteoutStart delegate. Each creates a
            /// separate Action object, but all of them target the same owner method, so invoking
            /// any of them starts the same whiteout.
            /// </summary>
            internal void AddStatusUnionParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("status_union", new System.Action(Routine.Owner.WhiteoutStart));
                ParameterTable.Add("charaIcon", sprite);
            }

            /// <summary>
            /// Writes ModeState.Wait, as SetStateWaitAgain does.
            /// </summary>
            internal void SetStateWait()
            {
                Routine.Owner.m_ModeState = ModeState.Wait;
            }

            internal void SetStateEndFinal()
            {
                Routine.Owner.m_ModeState = ModeState.End;
            }

            internal void SetStateStartAgain()
            {
                Routine.Owner.m_ModeState = ModeState.Start;
            }

            internal void AddQuestMissionParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                // Here the delegate goes in first and the sprite second, the same order as the
                // other WhiteoutStart callbacks.
                ParameterTable.Add("quest_mission_detail", new System.Action(Routine.Owner.WhiteoutStart));
                ParameterTable.Add(".unity3d", sprite);
            }

            internal void SetStateSixThird()
            {
                Routine.Owner.m_ModeState = ModeState.Result;
            }

            internal void AddDeviceCodeParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                // The key used for the delegate also appears in ReplaceWithBootSceneByType, but
                // that one writes to a separate Dictionary, so the two never collide.
                ParameterTable.Add("type", new System.Action(Routine.Owner.WhiteoutStart));
                ParameterTable.Add("deviceCode", sprite);
            }

            internal void SetStateEightThird()
            {
                Routine.Owner.m_ModeState = ModeState.Retire;
            }

            internal void SetStateWaitAgain()
            {
                Routine.Owner.m_ModeState = ModeState.Wait;
            }

            internal void AddBackMenuParams(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                Routine.Owner.m_EnemyResKeyList.Add(resourceKey);
                ParameterTable.Add("start", sprite);
                // The sprite is stored under the first key and BossType under the second. A null
                // RaidBossData leaves only the sprite entry.
                ParameterTable.Add("back_menu", Routine.Owner.m_ResultData.RaidBossData.BossType);
            }

            internal void SetStateEightFourth()
            {
                Routine.Owner.m_ModeState = ModeState.Retire;
            }

            internal void SetStateStartFinal()
            {
                Routine.Owner.m_ModeState = ModeState.Start;
            }
        }
    }

    /// <summary>
    /// This class adapts one parameterless Action to many callback slots that each pass a single
    /// object. Every RaiseOn method drops its argument and calls Raise, so OnComplete cannot tell
    /// which slot fired. If one instance is wired to several slots, OnComplete runs once per signal
    /// received.
    /// </summary>
    private sealed class CallbackInvoker
    {
        /// <summary>
        /// This may stay null, in which case every signal is ignored. Assigning it after a signal
        /// has already fired does not replay that signal.
        /// </summary>
        internal System.Action OnComplete;

        private void Raise()
        {
            // Without this check, an unset OnComplete would throw NullReferenceException inside
            // whatever code raised the signal.
            if (OnComplete != null)
            {
                OnComplete();
            }
        }

        /// <summary>
        /// The object parameter exists only to match the one-argument callback shape and is never
        /// read, so a null result behaves like any other.
        /// </summary>
        internal void RaiseOnStart(object result) { Raise(); }
        internal void RaiseOnStop(object result) { Raise(); }
        internal void RaiseOnPause(object result) { Raise(); }
        internal void RaiseOnResume(object result) { Raise(); }
        internal void RaiseOnReady(object result) { Raise(); }
        internal void RaiseOnLoad(object result) { Raise(); }
        internal void RaiseOnUnload(object result) { Raise(); }
        internal void RaiseOnSave(object result) { Raise(); }
        internal void RaiseOnFetch(object result) { Raise(); }
        internal void RaiseOnSync(object result) { Raise(); }
        internal void RaiseOnError(object result) { Raise(); }
        internal void RaiseOnRetry(object result) { Raise(); }
        internal void RaiseOnFinish(object result) { Raise(); }
        internal void RaiseOnSelect(object result) { Raise(); }
        internal void RaiseOnCancel(object result) { Raise(); }
        internal void RaiseOnConfirm(object result) { Raise(); }
        internal void RaiseOnOpen(object result) { Raise(); }
        internal void RaiseOnClose(object result) { Raise(); }
        internal void RaiseOnUpdate(object result) { Raise(); }
        internal void RaiseOnRefresh(object result) { Raise(); }
        internal void RaiseOnReset(object result) { Raise(); }
        internal void RaiseOnAwake(object result) { Raise(); }
        internal void RaiseOnEnter(object result) { Raise(); }
        internal void RaiseOnExit(object result) { Raise(); }
        internal void RaiseOnTick(object result) { Raise(); }
        internal void RaiseOnTimeout(object result) { Raise(); }
        internal void RaiseOnConnect(object result) { Raise(); }
        internal void RaiseOnDisconnect(object result) { Raise(); }
        internal void RaiseOnReceive(object result) { Raise(); }
        internal void RaiseOnSend(object result) { Raise(); }
        internal void RaiseOnApply(object result) { Raise(); }
        internal void RaiseOnDecline(object result) { Raise(); }
        internal void RaiseOnAccept(object result) { Raise(); }
        internal void RaiseOnPrepare(object result) { Raise(); }
        internal void RaiseOnComplete(object result) { Raise(); }
        internal void RaiseOnPurchase(object result) { Raise(); }
        internal void RaiseOnRestore(object result) { Raise(); }
        internal void RaiseOnDownload(object result) { Raise(); }
        internal void RaiseOnUpload(object result) { Raise(); }
        internal void RaiseOnValidate(object result) { Raise(); }
        internal void RaiseOnRender(object result) { Raise(); }
        internal void RaiseOnShow(object result) { Raise(); }
        internal void RaiseOnHide(object result) { Raise(); }
        internal void RaiseOnNext(object result) { Raise(); }
        internal void RaiseOnBack(object result) { Raise(); }
    }

    private sealed partial class MenuLoadContext
    {
        /// <summary>
        /// Each method adds one entry here before loading. Calling the same method twice on one
        /// context throws ArgumentException at the Add. ReplaceWithMainMenuScene and
        /// OpenScene8Skinship both use the key skinshipPoint1, so running both on one context also
        /// throws at the second Add.
        /// </summary>
        internal Dictionary<string, object> SceneParameters;
        /// <summary>
        /// This is the one value each transition adds for the next scene; which key it lands under
        /// depends on the method called.
        /// </summary>
        internal ScreenId Argument;
        /// <summary>
        /// AllReleaseResource runs first in every transition, so the battle's resources are let go
        /// before the next scene is requested.
        /// </summary>
        internal BattleManager Manager;

        /// <summary>
        /// Every transition follows the same three steps in this order. Releasing first matters
        /// because UnloadUnusedAssets frees only assets that nothing references any more. The
        /// AsyncOperation it returns is not waited on, so LoadScene is requested while the unload
        /// may still be running.
        /// </summary>
        internal void ReturnToMainMenu()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            // A throw from this Add comes after the release and unload have already run, and
            // LoadScene is then not reached.
            SceneParameters.Add("bv_", Argument);
            // The third argument is true in some methods and false in others. This method passes
            // false for MainMenu, while ReplaceWithMainMenuScene passes true for the same scene.
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, false);
        }

        internal void LoadDownloadScreen()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("senbura_data_connect.sav", Argument);
            // This loads Download with true. OpenDownloadForLoginBonus and OpenDownloadForCardIds
            // load the same scene with false and their own keys.
            UnitySceneManager.LoadScene(SceneName.Download, SceneParameters, true);
        }

        internal void OpenTestMainMenu()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("skillInfo", Argument);
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneParameters, true);
        }

        internal void OpenLengthScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("target_states", Argument);
            // Length is loaded with true here, in ReplaceWithLengthScene and in
            // OpenLengthSceneWithTitleText, and with false only in OpenLengthSceneAlt.
            UnitySceneManager.LoadScene(SceneName.Length, SceneParameters, true);
        }

        internal void OpenBattleScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("dllist", Argument);
            UnitySceneManager.LoadScene(SceneName.Battle, SceneParameters, false);
        }

        /// <summary>
        /// This matches OpenLengthScene apart from the key, so the next scene can tell the two
        /// apart only by which key holds Argument.
        /// </summary>
        internal void ReplaceWithLengthScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("chara_form", Argument);
            UnitySceneManager.LoadScene(SceneName.Length, SceneParameters, true);
        }

        internal void OpenScene8()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("RenderRawImage", Argument);
            // This loads SceneName.MainMenu with false, the same target as ReturnToMainMenu. Only
            // the key differs.
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, false);
        }

        internal void OpenTitleScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("gachaResultList", Argument);
            UnitySceneManager.LoadScene(SceneName.Title, SceneParameters, true);
        }

        internal void OpenLengthSceneAlt()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("skp_icon_bottle_{0}", Argument);
            // The key contains a format placeholder but is added verbatim; nothing fills in the
            // placeholder before it becomes a dictionary key.
            UnitySceneManager.LoadScene(SceneName.Length, SceneParameters, false);
        }

        internal void OpenBootScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("status_after_evolution", Argument);
            // Boot is loaded with true here and in ReplaceWithBootSceneByType, but with false in
            // ReplaceWithBootScene, OpenBootSceneForHelpList and OpenBootSceneForRules.
            UnitySceneManager.LoadScene(SceneName.Boot, SceneParameters, true);
        }

        internal void ReplaceWithTitleScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("coop_ranking_title", Argument);
            UnitySceneManager.LoadScene(SceneName.Title, SceneParameters, true);
        }

        internal void ReplaceWithScene8()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("battle_menu_title", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, true);
        }

        internal void ReplaceWithBootScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("billing_untreated_finish_message", Argument);
            UnitySceneManager.LoadScene(SceneName.Boot, SceneParameters, false);
        }

        internal void OpenMainMenuScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("*", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, false);
        }

        internal void OpenBattleSceneWithUserData()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("battleUserData", Argument);
            // This loads Battle with true, as ReplaceWithBattleScene, OpenBattleSceneForCardEdit
            // and ReplaceWithBattleForTutorial do, while OpenBattleScene passes false.
            UnitySceneManager.LoadScene(SceneName.Battle, SceneParameters, true);
        }

        internal void ReplaceWithMessageScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("message", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, true);
        }

        internal void ReplaceWithRaidRewardScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("eventRaid/receiveReward", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, false);
        }

        internal void ReplaceWithMainMenuScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("skinshipPoint1", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, true);
        }

        internal void OpenBootSceneForHelpList()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("battle/getHelpUserDataList", Argument);
            UnitySceneManager.LoadScene(SceneName.Boot, SceneParameters, false);
        }

        internal void OpenTitleSceneWithFrame()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("gch_frame_{0}", Argument);
            UnitySceneManager.LoadScene(SceneName.Title, SceneParameters, true);
        }

        internal void OpenScene8Skinship()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            // The key and scene are the same as in ReplaceWithMainMenuScene; the only difference
            // is false instead of true in the third argument.
            SceneParameters.Add("skinshipPoint1", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, false);
        }

        internal void ReplaceWithScene8Desc()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("chara_desc", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, false);
        }

        internal void OpenDownloadForLoginBonus()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("loginBonusName", Argument);
            UnitySceneManager.LoadScene(SceneName.Download, SceneParameters, false);
        }

        internal void ReplaceWithBootSceneByType()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("type", Argument);
            UnitySceneManager.LoadScene(SceneName.Boot, SceneParameters, true);
        }

        internal void ReplaceWithBattleScene()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("mstCorrelationID", Argument);
            UnitySceneManager.LoadScene(SceneName.Battle, SceneParameters, true);
        }

        internal void OpenBootSceneForRules()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("rule_image", Argument);
            UnitySceneManager.LoadScene(SceneName.Boot, SceneParameters, false);
        }

        internal void ReplaceWithMainMenuForResult()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("battle_result_eventpoint_title", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, true);
        }

        internal void OpenBattleSceneForCardEdit()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("editing_card_List", Argument);
            UnitySceneManager.LoadScene(SceneName.Battle, SceneParameters, true);
        }

        internal void OpenMainMenuForUserCard()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("userCardID", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, false);
        }

        internal void OpenScene8Comma()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add(",", Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParameters, false);
        }

        internal void OpenDownloadForCardIds()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("mstCardIDs", Argument);
            UnitySceneManager.LoadScene(SceneName.Download, SceneParameters, false);
        }

        internal void OpenLengthSceneWithTitleText()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            // The key is used as a literal string, markup and placeholder included. A reader must
            // look it up with exactly this text.
            SceneParameters.Add("{0}<size=30>軍</size>", Argument);
            UnitySceneManager.LoadScene(SceneName.Length, SceneParameters, true);
        }

        internal void ReplaceWithTestMainMenu()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneParameters.Add("SETimeline", Argument);
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneParameters, false);
        }

        internal void ReplaceWithBattleForTutorial()
        {
            Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            // The key contains a slash but is still one flat dictionary key; nothing splits it
            // into parts.
            SceneParameters.Add("tutorial/questList", Argument);
            UnitySceneManager.LoadScene(SceneName.Battle, SceneParameters, true);
        }
    }
}
