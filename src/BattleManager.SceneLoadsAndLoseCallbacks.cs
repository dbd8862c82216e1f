/*
 * Sends the player from battle to another scene, and gives the battle's lose flow the callback
 * targets it needs. Each MenuLoadContext method runs the same sequence: it releases the manager's
 * resources, unloads unused assets, stores Argument in SceneParameters under a key, and loads a
 * scene. Only the key, the target scene and the last flag change from method to method.
 * LoseCallbackHolder holds one delegate and one manager. Each of its numbered methods either runs
 * that delegate or asks the manager for the continue popup. The enums list the battle kinds, the
 * play states and the steps of the battle sequence.
 */
using UnityEngine;

/// <summary>
/// フィールド上のバトルをまとめる
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    private sealed partial class MenuLoadContext
    {
        /// <summary>
        /// Boot scene with the argument under "chara" and the last flag false. Manager,
        /// SceneParameters and Argument are fields of this context and must be set before any of
        /// these methods runs.
        /// </summary>
        internal void LoadBootScene()
        {
            // Release what the manager holds first, so that the asset unload on the next line
            // finds those assets unreferenced and can free them. In the reverse order they would
            // stay loaded until some later unload.
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            // The argument is added to the parameter collection that LoadScene receives on the
            // next line, so the target scene gets it under this key.
            this.SceneParameters.Add("chara", this.Argument);
            UnitySceneManager.LoadScene(SceneName.Boot, this.SceneParameters, false);
        }

        /// <summary>
        /// Same steps as ReloadTitle, but the argument goes under "result_followrequest_title" and
        /// the last flag is true.
        /// </summary>
        internal void ReturnToTitle()
        {
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            this.SceneParameters.Add("result_followrequest_title", this.Argument);
            UnitySceneManager.LoadScene(SceneName.Title, this.SceneParameters, true);
        }

        /// <summary>
        /// Loads the title with false as the last flag; the release steps before it are the same.
        /// </summary>
        internal void ReloadTitle()
        {
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            this.SceneParameters.Add("profile_name_change_popup_invalid_length", this.Argument);
            UnitySceneManager.LoadScene(SceneName.Title, this.SceneParameters, false);
        }

        /// <summary>
        /// Story scene with the argument under "userItemDataList" and the flag false.
        /// LoadStoryForSymbol and LoadStoryDebug load the same scene under other keys.
        /// </summary>
        internal void LoadStoryForUserItems()
        {
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            this.SceneParameters.Add("userItemDataList", this.Argument);
            UnitySceneManager.LoadScene(SceneName.Story, this.SceneParameters, false);
        }

        /// <summary>
        /// Loads SceneName.Length with the argument under "target_states" and the flag true.
        /// </summary>
        internal void LoadLengthScene()
        {
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            this.SceneParameters.Add("target_states", this.Argument);
            UnitySceneManager.LoadScene(SceneName.Length, this.SceneParameters, true);
        }

        internal void LoadStoryForSymbol()
        {
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            // The key is used exactly as written, braces included; no formatting is applied to it
            // here.
            this.SceneParameters.Add("com_symbol_{0}", this.Argument);
            UnitySceneManager.LoadScene(SceneName.Story, this.SceneParameters, false);
        }

        /// <summary>
        /// MainMenu scene with the argument under "open_menu" and the flag true.
        /// </summary>
        internal void OpenMainMenu()
        {
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            this.SceneParameters.Add("open_menu", this.Argument);
            UnitySceneManager.LoadScene(SceneName.MainMenu, this.SceneParameters, true);
        }

        /// <summary>
        /// Loads SceneName.TestIphone5MainMenu with the argument under "areaID" and the flag false.
        /// </summary>
        internal void LoadTestMainMenu()
        {
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            this.SceneParameters.Add("areaID", this.Argument);
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, this.SceneParameters, false);
        }

        /// <summary>
        /// Loads the story scene with the argument under "DebugCommand".
        /// </summary>
        internal void LoadStoryDebug()
        {
            this.Manager.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            this.SceneParameters.Add("DebugCommand", this.Argument);
            UnitySceneManager.LoadScene(SceneName.Story, this.SceneParameters, false);
        }
    }

    /// <summary>
    /// Lets its parameterless methods be handed out as System.Action targets that share one
    /// callback and one manager. Every InvokeCallbackN method only calls Callback, and every
    /// ContinuePopupN method only calls Manager.PopupContinue, so within each group the numbered
    /// copies behave identically.
    /// </summary>
    private sealed class LoseCallbackHolder
    {
        /// <summary>
        /// Must be assigned before any InvokeCallback method runs; invoking a null delegate throws
        /// NullReferenceException.
        /// </summary>
        internal System.Action Callback;

        /// <summary>
        /// Must be set before any ContinuePopup method runs, since each one dereferences it.
        /// </summary>
        internal BattleManager Manager;

        internal void InvokeCallback1()
        {
            this.Callback();
        }

        internal void ContinuePopup2()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback3()
        {
            this.Callback();
        }

        internal void InvokeCallback4()
        {
            this.Callback();
        }

        internal void ContinuePopup5()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup6()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup7()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback8()
        {
            this.Callback();
        }

        internal void InvokeCallback9()
        {
            this.Callback();
        }

        internal void ContinuePopup10()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup11()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback12()
        {
            this.Callback();
        }

        internal void InvokeCallback13()
        {
            this.Callback();
        }

        internal void ContinuePopup14()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup15()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup16()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup17()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback18()
        {
            this.Callback();
        }

        internal void InvokeCallback19()
        {
            this.Callback();
        }

        internal void InvokeCallback20()
        {
            this.Callback();
        }

        internal void InvokeCallback21()
        {
            this.Callback();
        }

        internal void ContinuePopup22()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback23()
        {
            this.Callback();
        }

        internal void InvokeCallback24()
        {
            this.Callback();
        }

        internal void ContinuePopup25()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup26()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback27()
        {
            this.Callback();
        }

        internal void ContinuePopup28()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback29()
        {
            this.Callback();
        }

        internal void ContinuePopup30()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback31()
        {
            this.Callback();
        }

        internal void InvokeCallback32()
        {
            this.Callback();
        }

        internal void InvokeCallback33()
        {
            this.Callback();
        }

        internal void ContinuePopup34()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback35()
        {
            this.Callback();
        }

        internal void ContinuePopup36()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup37()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback38()
        {
            this.Callback();
        }

        internal void InvokeCallback39()
        {
            this.Callback();
        }

        internal void ContinuePopup40()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup41()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup42()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback43()
        {
            this.Callback();
        }

        internal void ContinuePopup44()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback45()
        {
            this.Callback();
        }

        internal void ContinuePopup46()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback47()
        {
            this.Callback();
        }

        internal void ContinuePopup48()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup49()
        {
            this.Manager.PopupContinue();
        }

        internal void ContinuePopup50()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback51()
        {
            this.Callback();
        }

        internal void ContinuePopup52()
        {
            this.Manager.PopupContinue();
        }

        internal void InvokeCallback53()
        {
            this.Callback();
        }

        internal void InvokeCallback54()
        {
            this.Callback();
        }

        internal void InvokeCallback55()
        {
            this.Callback();
        }

        internal void InvokeCallback56()
        {
            this.Callback();
        }
    }

    /// <summary>
    /// BattleMenu keeps this value from Init and passes it to PopupManager.ShowPopupBattleMenu.
    /// </summary>
    public enum BattleType
    {
        StageBattle,
        PvPBattle,
        CoopBattle,
    }

    /// <summary>
    /// Underlying values follow declaration order (Start 0, Wait 1, End 2, Play 3, Pause 4, Result
    /// 5, Retire 6), so comparing them by value does not follow play order.
    /// </summary>
    private enum ModeState
    {
        Start,
        Wait,
        End,
        Play,
        Pause,
        Result,
        Retire,
    }

    /// <summary>
    /// Members take values 0 to 14 from Init through Wait, so Max is 15, equal to the number of
    /// members before it.
    /// </summary>
    private enum BattleMode
    {
        Init,
        LoadResource,
        CreateResourceFirst,
        CreateRessourceEveryTime,
        Start,
        MainLoop,
        TurnEndWait,
        Win,
        Lose,
        Continue,
        GoNextWave,
        Result,
        ReleaseResource,
        Coop,
        Wait,
        Max,
    }
}
