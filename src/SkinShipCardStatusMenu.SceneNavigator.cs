/*
 * Moves from the card status menu to other menus. Each method makes one call to
 * UnitySceneManager.LoadMenu with a fixed ScreenId and a fixed bool. SceneNavigator passes its
 * sceneParams dictionary with every call and has no other state, so the next screen gets whatever
 * that dictionary holds at call time. MenuSceneKeyNavigator passes sceneArgs instead, and it calls
 * CommonUI.ShowKey before each load. Many SceneNavigator methods make exactly the same call under
 * different names, so editing one does not change the others.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// スキンシップと攻守ステータスの画面
/// </summary>
public partial class SkinShipCardStatusMenu : BaseMenu
{
    private sealed partial class MenuSceneKeyNavigator
    {
        /// <summary>
        /// Passes true as the third LoadMenu argument, while OpenCoopMain passes false for the same
        /// sceneArgs.
        /// </summary>
        internal void OpenPvPBattleSelect()
        {
            // Called before LoadMenu in both methods, so the key is shown before the menu switch
            // begins.
            CommonUI.ShowKey();
            UnitySceneManager.LoadMenu(ScreenId.MenuPvPBattleSelect, sceneArgs, true);
        }

        internal void OpenCoopMain()
        {
            CommonUI.ShowKey();
            UnitySceneManager.LoadMenu(ScreenId.MenuCoopMain, sceneArgs, false);
        }
    }

    private sealed class SceneNavigator
    {
        /// <summary>
        /// Every method passes this same dictionary object to LoadMenu. The class never assigns or
        /// copies it, so its contents come from outside, and a later change to it reaches the next
        /// navigation.
        /// </summary>
        internal Dictionary<string, object> sceneParams;

        /// <summary>
        /// OpenLoginBonusMenu, LoadLoginBonus, ReplaceLoginBonus and PushLoginBonus all pass false.
        /// PushLoginBonusStacked, PushLoginBonusOverlay, PushLoginBonusWithBack and
        /// ReplaceLoginBonusStacked all pass true.
        /// </summary>
        internal void OpenLoginBonusMenu()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, false);
        }

        /// <summary>
        /// LoadStoryMenuSelect, ShowStoryMenuSelect, OpenStoryMenuSelect, ReloadStoryMenuSelect and
        /// LoadStoryMenuSelectPlain make the same call with false.
        /// </summary>
        internal void LoadStoryMenuSelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        internal void ShowStoryMenuSelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        internal void OpenStoryMenuSelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        /// <summary>
        /// ReplaceArmySelect and OpenArmySelect pass false; only OpenArmySelectStacked passes true.
        /// </summary>
        internal void ReplaceArmySelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.ArmySelect, sceneParams, false);
        }

        /// <summary>
        /// ShowSkinShipCardStatus, ReshowSkinShipCardStatus and ShowSkinShipCardStatusPlain pass
        /// false. PushSkinShipCardStatus and the Stacked and OnTop variants pass true.
        /// </summary>
        internal void ShowSkinShipCardStatus()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, sceneParams, false);
        }

        /// <summary>
        /// OpenPresentBox passes false; LoadPresentBoxStacked is the only PresentBox call with
        /// true.
        /// </summary>
        internal void OpenPresentBox()
        {
            UnitySceneManager.LoadMenu(ScreenId.PresentBox, sceneParams, false);
        }

        /// <summary>
        /// All four CardStorySelect methods ending in Stacked pass true. PushCardStorySelect and
        /// LoadCardStorySelect pass false.
        /// </summary>
        internal void OpenCardStorySelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, sceneParams, true);
        }

        internal void ReshowSkinShipCardStatus()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, sceneParams, false);
        }

        internal void LoadLoginBonus()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, false);
        }

        /// <summary>
        /// A Push prefix does not fix the flag. This method passes true, while PushLoginBonus,
        /// PushCardStorySelect and PushMainStorySelect pass false.
        /// </summary>
        internal void PushSkinShipCardStatus()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, sceneParams, true);
        }

        internal void OpenArmySelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.ArmySelect, sceneParams, true);
        }

        internal void OpenArmySelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.ArmySelect, sceneParams, false);
        }

        internal void ReplaceLoginBonus()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, false);
        }

        /// <summary>
        /// ShowStoryMenuSelectStacked, ShowStoryMenuSelectOnTop, ReplaceStoryMenuSelectStacked and
        /// ReplaceStoryMenuSelectOnTop make the same call with true.
        /// </summary>
        internal void ShowStoryMenuSelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, true);
        }

        internal void PushCardStorySelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, sceneParams, false);
        }

        internal void PushLoginBonusStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, true);
        }

        /// <summary>
        /// PushMainStorySelect, LoadMainStorySelect and LoadMainStorySelectPlain pass false.
        /// ReplaceMainStorySelectStacked, OpenMainStorySelectStacked and
        /// ReplaceMainStorySelectOnTop pass true.
        /// </summary>
        internal void PushMainStorySelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, sceneParams, false);
        }

        internal void PushLoginBonusOverlay()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, true);
        }

        internal void ReplaceMainStorySelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, sceneParams, true);
        }

        internal void ReloadStoryMenuSelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        internal void PushLoginBonusWithBack()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, true);
        }

        /// <summary>
        /// ShowSkinShipTransferPerfume and LoadSkinShipTransferPerfume pass false.
        /// PushSkinShipTransferPerfume and OpenSkinShipTransferPerfumeStacked pass true.
        /// </summary>
        internal void ShowSkinShipTransferPerfume()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, sceneParams, false);
        }

        internal void ShowSkinShipCardStatusStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, sceneParams, true);
        }

        internal void LoadCardStorySelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, sceneParams, true);
        }

        internal void LoadPresentBoxStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.PresentBox, sceneParams, true);
        }

        internal void OpenMainStorySelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, sceneParams, true);
        }

        internal void ShowStoryMenuSelectOnTop()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, true);
        }

        internal void PushCardStorySelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, sceneParams, true);
        }

        internal void ReplaceStoryMenuSelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, true);
        }

        internal void PushSkinShipTransferPerfume()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, sceneParams, true);
        }

        internal void PushLoginBonus()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, false);
        }

        internal void LoadMainStorySelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, sceneParams, false);
        }

        internal void ReplaceMainStorySelectOnTop()
        {
            UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, sceneParams, true);
        }

        internal void ShowSkinShipCardStatusPlain()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, sceneParams, false);
        }

        internal void ReplaceStoryMenuSelectOnTop()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, true);
        }

        internal void LoadMainStorySelectPlain()
        {
            UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, sceneParams, false);
        }

        internal void LoadCardStorySelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, sceneParams, false);
        }

        internal void LoadStoryMenuSelectPlain()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        internal void ReplaceLoginBonusStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, true);
        }

        internal void OpenSkinShipCardStatusStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, sceneParams, true);
        }

        internal void ShowSkinShipCardStatusOnTop()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, sceneParams, true);
        }

        internal void OpenSkinShipTransferPerfumeStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, sceneParams, true);
        }

        /// <summary>
        /// The only method here that targets MainMenu, and it passes false.
        /// </summary>
        internal void ReplaceMainMenu()
        {
            UnitySceneManager.LoadMenu(ScreenId.MainMenu, sceneParams, false);
        }

        internal void ReplaceCardStorySelectStacked()
        {
            UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, sceneParams, true);
        }

        internal void LoadSkinShipTransferPerfume()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, sceneParams, false);
        }
    }

    /// <summary>
    /// Pages start at 1; NONE (0), the default, is the toggle from the change button.
    /// </summary>
    public enum CardStatusPage
    {
        NONE = 0,       //ボタンから切替
        STATUS = 1,     //攻守ステータス
        PERSONAL = 2,   //スキンシップ
    }
}
