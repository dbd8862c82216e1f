using UnityEngine;
using System;
using UnityEngine.UI;
using MiniJSON;
using UnityEngine.SceneManagement;
#if UNITY_IOS
using UnityEngine.iOS;
#endif


public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class MultiSelectContext
	{
		internal void RelayFirstChoice1(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void CreateUnnamedSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("?", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateUserGameDataSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("common/getUserGameData", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice2(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void CreateDllListSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("dllist", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelaySecondChoice1(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==1, close);
			}
		}
		internal void CreateUserIdSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("userID", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateRankIconSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("com_icon_rank_{0}", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateStaminaRecoveredSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("common_stamina_recovered", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateCodeZeroSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("00", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice3(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void RelaySecondChoice2(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==1, close);
			}
		}
		internal void CreatePointSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("point", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateSortSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("sort", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateMultiSelectPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);
			Popup.OpenYesNo(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreatePrefabMissingSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("prefab is null", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateBackMenuSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("back_menu", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreatePositionSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("position", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice4(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void RelaySecondChoice3(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==1, close);
			}
		}
		internal void CreateBattleAttackEffectSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("ef_battle_atk_en_{0}{1}", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice5(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void RelaySecondChoice4(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==1, close);
			}
		}
		internal void RelayFirstChoice6(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void CreateDownloadCooldownSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("download_cd", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelaySecondChoice5(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==1, close);
			}
		}
		internal void CreateMainStorySelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("tutorial/selectMainStory", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateQuitSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("common_yameru", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelaySecondChoice6(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==1, close);
			}
		}
		internal void CreateIdSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("id", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice7(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void RelayFirstChoice8(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void CreateIdListSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("id", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateUserIdListSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("userID", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateStoneSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("stone", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateUserFollowerSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("user_follower", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice9(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void CreateRewardTitleSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("result_reward_title_user", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelaySecondChoice7(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==1, close);
			}
		}
		internal void CreateAchieveTypeSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("achieveType", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice10(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void CreateEqualsSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("=", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateClearCacheSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("保存されたデータを一旦消去して\n再度ダウンロードします。\n\n※プレイ中に強制終了が頻発するなど、\nデータの破損が考えられる場合は、改善する可能性があります。\n※データの再ダウンロードには時間がかかるため、\nWi-Fi環境での実行をおすすめします。\n※お客様のプレイデータは削除されません。\n\nキャッシュを消去しますか？", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateOpenMenuSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("open_menu", manager, true);
			Popup.OpenYesNo(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateFirstRewardsSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("first_rewards", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateCanonicalPathSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("getCanonicalPath", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateProgressSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("progress", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void CreateInfoListSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("infoList", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice11(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void RelayFirstChoice12(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void RelayFirstChoice13(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void CreateMasterDataSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("master/", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void RelayFirstChoice14(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
		internal void RelayFirstChoice15(int index, Action close)
		{
			if(ChoiceCallback!=null){
				ChoiceCallback(index==0, close);
			}
		}
	}

	private sealed partial class MultiSelectClosure
	{
		internal PopupMultiSelect Popup;
		internal string Title;
		internal string Message;
		internal Action<int, Action> ResultCallback;
		internal string[] Options;

		internal void CreateTermsOfServicePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("PopupTermsOfService", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateOptionDecisionPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("option_gameoption_button_dcision", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateSkillPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("mst_skill", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateCardStoryTitlePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("cardstory_story_title", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateMainBackgroundPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("mainbg_01", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateOffPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("_off", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateUserCardIdPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("user_card_id", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateAmountPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("億", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateKnightBloodPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("senkokuKnightBlood", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateBackMenuPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("back_menu", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateBattleSelectTitlePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("battleselect_title", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateDataDirPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("/data/data", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateDescriptionPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("description", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateDefaultPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("def", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateBreakawayCardsPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("breakawayCardIDs", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateUserCardParamPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("userCardParamData", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateDeckRangeErrorPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("deck index is out of range", manager, false);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
		internal void CreateClearCachePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("保存されたデータを一旦消去して\n再度ダウンロードします。\n\n※プレイ中に強制終了が頻発するなど、\nデータの破損が考えられる場合は、改善する可能性があります。\n※データの再ダウンロードには時間がかかるため、\nWi-Fi環境での実行をおすすめします。\n※お客様のプレイデータは削除されません。\n\nキャッシュを消去しますか？", manager, true);
			Popup.Open(Title, Message, ResultCallback, Options);
			openPopups.Add(Popup);
		}
	}
}
