using DfoPacket;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Extensions.GameCore;
using Extensions.Resource;
using UniRx;
using Extensions;

/// <summary>
/// スキンシップと攻守ステータスの画面
/// </summary>
public partial class SkinShipCardStatusMenu : BaseMenu
{
    private sealed partial class MenuSceneKeyNavigator
    {
        /// <summary>
        /// Shows the PvP battle select screen with the key UI visible; the key is shown before the
        /// screen so it is already up when the new menu appears.
        /// </summary>
        internal void OpenPvPBattleSelect()
        {
            CommonUI.ShowKey();
            UnitySceneManager.ShowMenu(ScreenId.MenuPvPBattleSelect, sceneArgs, true);
        }

        /// <summary>
        /// Opens co-op main with the key UI shown first; unlike the PvP path this passes false as
        /// the last flag, so the two entries differ in how the menu is stacked.
        /// </summary>
        internal void OpenCoopMain()
        {
            CommonUI.ShowKey();
            UnitySceneManager.OpenMenu(ScreenId.MenuCoopMain, sceneArgs, false);
        }
    }

    /// <summary>
    /// Thin wrappers over UnitySceneManager; every call passes the same sceneParams, so set it
    /// before calling any of them. The bool flag varies between wrappers whose names otherwise
    /// match.
    /// </summary>
    private sealed class SceneNavigator
    {
        /// <summary>
        /// Shared arguments handed to whichever menu is opened next; a null here is passed through
        /// unchanged.
        /// </summary>
        internal Dictionary<string, object> sceneParams;

        internal void OpenLoginBonusMenu()
        {
            UnitySceneManager.OpenMenu(ScreenId.LoginBonus, sceneParams, false);
        }

        internal void LoadStoryMenuSelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        internal void ShowStoryMenuSelect()
        {
            UnitySceneManager.ShowMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        internal void OpenStoryMenuSelect()
        {
            UnitySceneManager.OpenMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        internal void ReplaceArmySelect()
        {
            UnitySceneManager.ReplaceMenu(ScreenId.ArmySelect, sceneParams, false);
        }

        /// <summary>
        /// Same call as ReshowSkinShipCardStatus and ShowSkinShipCardStatusPlain; changing one does
        /// not change the others.
        /// </summary>
        internal void ShowSkinShipCardStatus()
        {
            UnitySceneManager.ShowMenu(ScreenId.SkinShipCardStatus, sceneParams, false);
        }

        internal void OpenPresentBox()
        {
            UnitySceneManager.PushMenu(ScreenId.PresentBox, sceneParams, false);
        }

        internal void OpenCardStorySelectStacked()
        {
            UnitySceneManager.OpenMenu(ScreenId.MenuCardStorySelect, sceneParams, true);
        }

        internal void ReshowSkinShipCardStatus()
        {
            UnitySceneManager.ShowMenu(ScreenId.SkinShipCardStatus, sceneParams, false);
        }

        internal void LoadLoginBonus()
        {
            UnitySceneManager.LoadMenu(ScreenId.LoginBonus, sceneParams, false);
        }

        internal void PushSkinShipCardStatus()
        {
            UnitySceneManager.PushMenu(ScreenId.SkinShipCardStatus, sceneParams, true);
        }

        internal void OpenArmySelectStacked()
        {
            UnitySceneManager.OpenMenu(ScreenId.ArmySelect, sceneParams, true);
        }

        internal void OpenArmySelect()
        {
            UnitySceneManager.OpenMenu(ScreenId.ArmySelect, sceneParams, false);
        }

        internal void ReplaceLoginBonus()
        {
            UnitySceneManager.ReplaceMenu(ScreenId.LoginBonus, sceneParams, false);
        }

        internal void ShowStoryMenuSelectStacked()
        {
            UnitySceneManager.ShowMenu(ScreenId.StoryMenuSelect, sceneParams, true);
        }

        internal void PushCardStorySelect()
        {
            UnitySceneManager.PushMenu(ScreenId.MenuCardStorySelect, sceneParams, false);
        }

        /// <summary>
        /// PushLoginBonusStacked, PushLoginBonusOverlay and PushLoginBonusWithBack make identical
        /// calls despite different names.
        /// </summary>
        internal void PushLoginBonusStacked()
        {
            UnitySceneManager.PushMenu(ScreenId.LoginBonus, sceneParams, true);
        }

        internal void PushMainStorySelect()
        {
            UnitySceneManager.PushMenu(ScreenId.MainStorySelect, sceneParams, false);
        }

        internal void PushLoginBonusOverlay()
        {
            UnitySceneManager.PushMenu(ScreenId.LoginBonus, sceneParams, true);
        }

        internal void ReplaceMainStorySelectStacked()
        {
            UnitySceneManager.ReplaceMenu(ScreenId.MainStorySelect, sceneParams, true);
        }

        /// <summary>
        /// Identical to LoadStoryMenuSelect and LoadStoryMenuSelectPlain.
        /// </summary>
        internal void ReloadStoryMenuSelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, sceneParams, false);
        }

        internal void PushLoginBonusWithBack()
        {
            UnitySceneManager.PushMenu(ScreenId.LoginBonus, sceneParams, true);
        }

        internal void ShowSkinShipTransferPerfume()
        {
            UnitySceneManager.ShowMenu(ScreenId.SkinShipTransferPerfume, sceneParams, false);
        }

        internal void ShowSkinShipCardStatusStacked()
        {
            UnitySceneManager.ShowMenu(ScreenId.SkinShipCardStatus, sceneParams, true);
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
            UnitySceneManager.OpenMenu(ScreenId.MainStorySelect, sceneParams, true);
        }

        /// <summary>
        /// Identical to ShowStoryMenuSelectStacked.
        /// </summary>
        internal void ShowStoryMenuSelectOnTop()
        {
            UnitySceneManager.ShowMenu(ScreenId.StoryMenuSelect, sceneParams, true);
        }

        internal void PushCardStorySelectStacked()
        {
            UnitySceneManager.PushMenu(ScreenId.MenuCardStorySelect, sceneParams, true);
        }

        internal void ReplaceStoryMenuSelectStacked()
        {
            UnitySceneManager.ReplaceMenu(ScreenId.StoryMenuSelect, sceneParams, true);
        }

        internal void PushSkinShipTransferPerfume()
        {
            UnitySceneManager.PushMenu(ScreenId.SkinShipTransferPerfume, sceneParams, true);
        }

        internal void PushLoginBonus()
        {
            UnitySceneManager.PushMenu(ScreenId.LoginBonus, sceneParams, false);
        }

        internal void LoadMainStorySelect()
        {
            UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, sceneParams, false);
        }

        /// <summary>
        /// Identical to ReplaceMainStorySelectStacked.
        /// </summary>
        internal void ReplaceMainStorySelectOnTop()
        {
            UnitySceneManager.ReplaceMenu(ScreenId.MainStorySelect, sceneParams, true);
        }

        internal void ShowSkinShipCardStatusPlain()
        {
            UnitySceneManager.ShowMenu(ScreenId.SkinShipCardStatus, sceneParams, false);
        }

        internal void ReplaceStoryMenuSelectOnTop()
        {
            UnitySceneManager.ReplaceMenu(ScreenId.StoryMenuSelect, sceneParams, true);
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
            UnitySceneManager.ReplaceMenu(ScreenId.LoginBonus, sceneParams, true);
        }

        internal void OpenSkinShipCardStatusStacked()
        {
            UnitySceneManager.OpenMenu(ScreenId.SkinShipCardStatus, sceneParams, true);
        }

        internal void ShowSkinShipCardStatusOnTop()
        {
            UnitySceneManager.ShowMenu(ScreenId.SkinShipCardStatus, sceneParams, true);
        }

        internal void OpenSkinShipTransferPerfumeStacked()
        {
            UnitySceneManager.OpenMenu(ScreenId.SkinShipTransferPerfume, sceneParams, true);
        }

        internal void ReplaceMainMenu()
        {
            UnitySceneManager.ReplaceMenu(ScreenId.MainMenu, sceneParams, false);
        }

        internal void ReplaceCardStorySelectStacked()
        {
            UnitySceneManager.ReplaceMenu(ScreenId.MenuCardStorySelect, sceneParams, true);
        }

        internal void LoadSkinShipTransferPerfume()
        {
            UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, sceneParams, false);
        }
    }

    /// <summary>
    /// Values start at 1, so a default(CardStatusPage) of 0 matches neither page.
    /// </summary>
    public enum CardStatusPage
    {
        STATUS = 1,     //攻守ステータス
        PERSONAL = 2,   //スキンシップ
    }
}
