using System;
using System.Collections.Generic;

#if !BUILD_TYPE_MASTER
using UnityEngine.Profiling;
#endif
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class BattleContinueContext
    {
        internal void OpenUnionDescription(PopupManager manager)
        {
            ContinuePopup = InstantiatePopup<PopupBattleContinue>("union_description", manager, false);
            ContinuePopup.Open(OnConfirm, OnCancel, OnClose);
            openPopups.Add(ContinuePopup);
        }

        internal void OpenBorderCount(PopupManager manager)
        {
            ContinuePopup = InstantiatePopup<PopupBattleContinue>("border_count", manager, true);
            ContinuePopup.Open(OnConfirm, OnCancel, OnClose);
            openPopups.Add(ContinuePopup);
        }

        internal void OpenDownloadStart(PopupManager manager)
        {
            ContinuePopup = InstantiatePopup<PopupBattleContinue>("dlMgr DownloadStartWithListApi", manager, false);
            ContinuePopup.Open(OnConfirm, OnCancel, OnClose);
            openPopups.Add(ContinuePopup);
        }

        internal void OpenId(PopupManager manager)
        {
            ContinuePopup = InstantiatePopup<PopupBattleContinue>("id", manager, true);
            ContinuePopup.Open(OnConfirm, OnCancel, OnClose);
            openPopups.Add(ContinuePopup);
        }

        internal void OpenUnitEdit(PopupManager manager)
        {
            ContinuePopup = InstantiatePopup<PopupBattleContinue>("unitEdit", manager, false);
            ContinuePopup.Open(OnConfirm, OnCancel, OnClose);
            openPopups.Add(ContinuePopup);
        }
    }

    private sealed class LackCubeContext
    {
        internal PopupLackCube Popup;
        internal string Message;
        internal int Number;

        internal void OpenEnemyDataLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("enemyDataList", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenOpUsmLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("op.usm", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenReceiptErrorLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("レシートエラー", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenAppExitLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("PopupAppExit", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenFailedLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("Failed", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenUserIdLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("userID", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenPasswordLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("password", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenStorySelectLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("MenuEventStorySelect", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenPreboxSubtitleLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("menu_prebox_list_subtitle", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenUnitIconOnLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("btl_unit_icon_on", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenGachaDischargeDetailLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("PopupGachaDisChargeDetail", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenPresentCountLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("present_count", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenOutTimeLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("out_time", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenCommonSortLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("common_sort", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenGachaDisplayLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("mstGachaDisplayID", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenCharaIdLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("mstCharaID", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenFriendTypeLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("friendType", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenNewlineLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("\n", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenSelectMainStoryLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("story/selectMain", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenEnemyUserLevelLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("enemyUserLevel", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenCdfCurveLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("cdf_curve_{0}", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenZeroLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("00", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenBattleMenuHelpLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("battlemenu_helpselect_title", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenFriendSearchNotFoundLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("friend_search_result_popup_not_found", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenLimitAddMaxLevelLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("limit_add_max_level", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenSnsRewardLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("sns/receiveReward", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenPurchaseStatusLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("purchaseStatus", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenTutorialPopLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("tutorial/tutorial_pop_1", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenSimpleUserDataLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("simpleUserData", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenStoryNameLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("story_name", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenUserIdInitLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("userID", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenDayLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("日", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenEffuKeyLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("effuKey : ", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenTimeLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("time", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenMaxCountLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("maxCount", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenNameLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("name", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenUnity3dLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>(".unity3d", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenPvpResultLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("pvp/result", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenCardIdLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("mstCardId", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenReceiveRewardFlagLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("receiveRewardFlg", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenWaitLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("wait", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenTulPopLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("tul_pop_1", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenEncryptionFlagLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("encryption_flag", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenGachaUnionChangeLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("PopupGachaUnionChange", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenCountLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("count", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenWaveNoLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("waveNo", manager, true);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenPathFormatLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>(":{0}/{1}", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenPopupLackCube(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("PopupLackCube", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenUserDeckListLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("userDeckDataList", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }

        internal void OpenWaveRewardLack(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupLackCube>("waveReward", manager, false);
            Popup.Init(Message, Number);
            openPopups.Add(Popup);
        }
    }

    private sealed class EventRuleContext
    {
        internal PopupEventRule Popup;
        internal List<string> Items;

        internal void OpenEventRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>("PopupEventRule", manager, false);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }

        internal void OpenAwbRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>(".awb", manager, true);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }

        internal void OpenGachaExplainRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>("gacha_discharge_popup_bottom_explain", manager, true);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }

        internal void OpenGachaListRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>("gacha/gachaList", manager, true);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }

        internal void OpenMstCardRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>("mstCardID", manager, false);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }

        internal void OpenScriptRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>("script", manager, false);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }

        internal void OpenWaveNoRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>("waveNo", manager, false);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }

        internal void OpenIncenseFilterRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>("menu_prebox_btn_filter_incense", manager, false);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }

        internal void OpenEventRaidRule(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupEventRule>("mstEventRaidID", manager, true);
            Popup.Init(Items);
            openPopups.Add(Popup);
        }
    }

    private sealed class UnionSelectContext
    {
        internal PopupUnionSelect Popup;
        internal string Title;
        internal string Body;
        internal System.Action OnSelected;

        internal void OpenUnionSelect(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUnionSelect>("PopupUnionSelect", manager, false);
            Popup.Open(Title, Body, OnSelected);
            openPopups.Add(Popup);
        }

        internal void OpenNonTextUnionSelect(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUnionSelect>("stillstory_non_text", manager, true);
            Popup.Open(Title, Body, OnSelected);
            openPopups.Add(Popup);
        }

        internal void OpenWaveRewardSelect(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUnionSelect>("waveReward", manager, true);
            Popup.Open(Title, Body, OnSelected);
            openPopups.Add(Popup);
        }

        internal void OpenQuestMissionSelect(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUnionSelect>("quest_mission_detail", manager, true);
            Popup.Open(Title, Body, OnSelected);
            openPopups.Add(Popup);
        }

        internal void OpenZeroSelect(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUnionSelect>("00000", manager, true);
            Popup.Open(Title, Body, OnSelected);
            openPopups.Add(Popup);
        }
    }

    private sealed class SelectPeriodContext
    {
        internal PopupSelectPeriod SelectPeriodPopup;
        internal string Title;
        internal System.Collections.Generic.List<MenuDataRecord> Items;
        internal System.Action OnComplete;
        internal bool[] Flags;

        internal void ShowSelectPeriodSelect(PopupManager manager)
        {
            SelectPeriodPopup = InstantiatePopup<PopupSelectPeriod>("PopupSelectPeriod", manager, false);
            SelectPeriodPopup.Open(Title, Items, OnComplete, Flags);
            openPopups.Add(SelectPeriodPopup);
        }
    }

    private sealed partial class ReleaseStoryContext
    {
        internal PopupSkinShipReleaseStoryList Popup;
        internal string Message2;
        internal string Message;
        internal System.Action OnConfirm;
        internal System.Action OnCancel;
    }
}
