// The host's part (stand-in for what Unity does at launch): the table of scenes and the classes
// that each scene's root object holds (scene files are not written), the first scene, and the
// lines it prints for each menu and popup that opens.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	public static class Launch
	{
		/// <summary>Scenes by build index: name, then the classes its root object holds.</summary>
		public static readonly (string name, string[] classes)[] Scenes =
		{
			("Startup", new[] { "Startup", "MainManager", "UnitySceneManager", "ScreenManager", "PopupManager", "CommonUI" }),
			("Boot", new[] { "Boot", "DebugBoot", "DebugMenu" }),
			("Splash", new[] { "Splash" }),
			("Title", new[] { "TitleMenu" }),
			("Blank", new[] { "BlankScene" }),
			("MainMenu", new[] { "MainMenuScene" }),
			("Story", new[] { "StoryScene" }),
			("Battle", new[] { "BattleScene", "BattleManager", "BattleCutInManager", "BattleDataFactory" }),
			("Download", new[] { "DownloadScene", "DownloadMenu" }),
			("MainMenu_iPhone5", new[] { "MainMenuScene_iphone5" }),
			("MenuBattle", new string[0]),
			("TestBattle", new[] { "TestBattle", "MainManager", "ScreenManager", "PopupManager", "BattleManager", "BattleCutInManager", "BattleDataFactory" }),
		};

		/// <summary>Prefabs whose name is not the class they hold: prefab name, class.</summary>
		public static readonly (string prefab, string cls)[] Prefabs =
		{
			("VoiceManageMenu", "VoiceMangeMenu"),
			("MenuCoopAllReward", "MenuCoopOverallReward"),
			("LoginBonus", "LoginBonusMenu"),
			("PresentBox", "PresentBoxMenu"),
			("BeginnerMissionMenu", "MissionMenuBeginner"),
			("DailyMissionMenu", "MissionMenuDaily"),
			("MenuEventStorySelect", "MenuEventStory"),
			("MenuEventAnnounce", "EventAnnounce"),
			("SkinShipCardStatus", "SkinShipCardStatusMenu"),
			("SkinShipTransferPerfume", "SkinShipTransferPerfumeMenu"),
			("MenuCardStorySelect", "MenuCardStory"),
			("TroopItem", "BattleCardDeck"),
			("TroopItem2", "BattleCardDeck"),
			("TroopItemMini", "BattleCardDeck"),
			("TroopItemMiniPvp", "BattleCardDeck"),
			("CardThumnail", "BattleCardThum"),
			("ef_battle_cardskill_001", "CutInChild"),
			("ef_battle_cardskill_002", "CutInChild"),
			("ef_battle_cardskill_003", "CutInChild"),
			("ef_battle_cardskill_004", "CutInChild"),
			("ef_battle_cardskill_005", "CutInChild"),
			("ef_battle_cardskill_006", "CutInChild"),
			("ef_battle_cardskill_op_001", "CutInChild"),
			("ef_battle_cardskill_op_002", "CutInChild"),
			("ef_battle_cardskill_op_003", "CutInChild"),
			("ef_battle_cardskill_op_004", "CutInChild"),
			("ef_battle_cardskill_op_005", "CutInChild"),
			("ef_battle_cardskill_op_006", "CutInChild"),
			("st_00101", "StoryChara"),
			("st_00102", "StoryChara"),
			("st_00201", "StoryChara"),
			("st_00202", "StoryChara"),
			("st_00301", "StoryChara"),
			("st_00302", "StoryChara"),
			("st_00401", "StoryChara"),
			("st_00402", "StoryChara"),
			("st_00501", "StoryChara"),
			("st_00502", "StoryChara"),
			("st_00601", "StoryChara"),
			("st_00602", "StoryChara"),
		};

		/// <summary>Serialized fields whose object is of a subclass of the field's type: "Class.field", class.</summary>
		public static readonly (string field, string cls)[] FieldClasses =
		{
			("ItemListCreator.m_ScrollRect", "UtilScrollRectEx"),
		};

		/// <summary>Children that a serialized field's object holds: "Class.field", child class (or "class/name": each holds a child of that name), count.</summary>
		public static readonly (string field, string cls, int count)[] ChildObjects =
		{
			("PopupStillFilter.m_TextsPopupButton", "Text", 2),
			("PopupStillFilter.m_TextsKind", "Text", 6),
			("PopupStillFilter.m_TextsArmy", "Text", 16),
			("PopupStillFilter.m_TypeButtonGroup", "SwitchObject", 4),
			("PopupStillFilter.m_ArmyButtonGroup", "SwitchObject", 8),
			("ChapterSelectGroup.m_StoryGroup", "StorySelectItem", 5),
			("SwitchMultiObject.m_SwitchObjects", "GameObject", 3),
			("MainStorySelect.m_ArmyPage", "RectTransform", 6),
			("CommonUI.m_ButtonGroup", "MenuButtonContents", 5),
			("MainMenu.m_MainMenuGroup", "MenuButtonContents", 4),
			("MainMenu.m_InfoButtonGroup", "MenuButtonContents", 6),
			("PopupOptionMain.m_ButtonGroup", "MenuButtonContents", 17),
			("PopupOptionMain.m_Texts", "Text", 16),
			("PopupOptionSns.m_Texts", "Text", 2),
			("OptionSnsContents.m_Texts", "Text", 2),
			("PopupGameOption.m_SoundSliders", "GameOptionParameterSlider", 3),
			("StoryMenuSelect.m_StoryMenuGroup", "MenuButtonContents", 4),
			("PopupGameOption.m_TextSpeedToggle", "ToggleContents", 4),
			("StoryChara.m_FormList", "CharaFace", 1),
			("FriendProfilePageUI.m_BtnImgs", "Image", 3),
			("FriendProfilePageUI.m_Labels", "Text", 3),
			("OptionGameOption.m_TrnsPrmParts", "RectTransform", 3),
			("MissionMenuBeginner.m_ItemRoot", "MissionItemBeginner", 5),
			("MenuEventSelect.m_Texts", "Text", 3),
			("EventStoryBannerList.m_PagingGrid", "RectTransform", 2),
			("MenuCoopMain.m_QuestButtonSprites", "Sprite", 2),
			("MenuCoopMain.m_StoryButtonSprites", "Sprite", 2),
			("MenuRankingSortItem.m_ButtonImages", "Sprite", 2),
			("MenuRewardListItem.m_ButtonSprites", "Sprite", 3),
			("MenuCoopReward.m_Toggle", "ToggleContents", 2),
			("MenuRewardRankingListItem.m_ButtonSprites", "Sprite", 3),
			("OptionGameOption.m_TrnsOnOffParts", "RectTransform", 3),
			("OptionGameOption.m_ToggleGroupContents", "ToggleContents", 4),
			("UnitEdit.m_UnitPage", "RectTransform/GroupRoot", 3),
			("PopupCardFilter.m_ArmyButtonGroup", "SwitchObject", 8),
			("PopupCardFilter.m_ElementButtonGroup", "SwitchObject", 4),
			("PopupAutoUnitEdit.m_ArmyButtonGroup", "SwitchObject", 8),
			("PopupAutoUnitEdit.m_ElementButtonGroup", "SwitchObject", 4),
			("PopupCharaFilter.m_ArmyButtonGroup", "SwitchObject", 8),
			("ArmySelect.m_ChapterNums", "Text", 6),
			("ArmySelect.m_ProgressNums", "Text", 6),
			("ArmySelect.m_ArmyGroup", "MenuButtonContents", 6),
			("CardStatus.m_PersonalmapNameLbls", "Text", 5),
			("PersonalParameterCategory.m_CategoryRoots", "GameObject", 5),
			("PersonalMapMenu.m_TextLbls", "Text", 5),
			("PersonalMapMenu.m_CategoryBtnImgs", "Image", 5),
			("PersonalMapMenu.m_CategoryButtons", "Button", 5),
			("SkinShipTransferPerfumeMenu.m_TransferPefumeItems", "SkinShipTransferPerfumeItem", 4),
			("CharaCardList.m_PagingGrid", "RectTransform", 2),
			("UIPositionRoll.m_PositionObjects", "RectTransform", 5),
			("UIPositionRoll.m_MoveObjects", "RectTransform", 5),
			("MenuUnionSelect.m_PageGridLayout", "MenuUnionSelectItem", 6),
			("CutInChild.m_SpriteRenderers", "SpriteRenderer", 1),
			("CutInChild.m_CharaImgs", "Image", 5),
			("CutInChild.m_CharaParents", "Transform", 5),
			("BattleResultBushoItem.m_Texts", "Text", 2),
			("BattleResultFriend.m_Texts", "Text", 6),
			("BattleResultMission.m_Texts", "Text", 3),
			("BattleResultReward.m_Texts", "Text", 4),
			("MenuPvPBattleConfirm.m_EfectP", "GameObject", 2),
			("MenuPvPBattleConfirm.m_EfectE", "GameObject", 2),
			("MenuCoopRaid.m_BossElementImages", "Sprite", 3),
			("MenuCoopRaid.m_BossEffect", "Animator", 2),
			("MenuCoopRaid.m_BossImage", "Image", 2),
			("GachaDisChargeRareTypeLbl.m_RareNameLbls", "Text", 5),
			("GachaDisChargeRareTypeLbl.m_RareValueLbls", "Text", 5),
			("GachaDisChargeRareTypeListItem.m_RareRateLbl", "Text", 5),
			("PopupRecoveryItem.m_ButtonSprites", "Sprite", 2),
			("PopupSelectPeriod.m_BtnAllTexts", "Text", 1),
			("PopupSelectPeriod.m_BtnTexts", "Text", 2),
			("DebugBoot.m_UserText", "DebugCheckFPS", 1),
			("PopupBattleMissionDic.m_MissionText", "Text", 3),
			("PopupBattleMissionDic.m_MissionImage", "Image", 3),
			("PopupTroopSelect.m_MissionImage", "Image", 3),
			("CardGridItem.m_DispObjList", "GameObject", 4),
			("PopupAreaDetail.m_MissionText", "Text", 3),
			("PopupAreaDetail.m_MissionImage", "Image", 3),
			("PopupAreaDetail.m_SubTitleText", "Text", 3),
			("QuestSelectGroup.m_ButtonGroup", "QuestSelectButton", 4),
		};

		/// <summary>Other components that a serialized field's object (or a prefab of that name) holds: "Class.field" or prefab, classes (engine classes by full name).</summary>
		public static readonly (string field, string[] classes)[] AlsoHolds =
		{
			("MenuCardStory.m_ListItem", new[] { "MenuCardStoryItem" }),
			("ChapterSelectGroup.m_ChapterItemPrefab", new[] { "UnityEngine.UI.LayoutElement" }),
			("SwitchMultiObject.m_SwitchObjects", new[] { "UnityEngine.UI.Button" }),
			("StoryComBack.m_Image2", new[] { "UtilObjectMove" }),
			("StoryComBack.m_Image1", new[] { "UtilObjectMove" }),
			("GachaMenu.m_ButtonContent", new[] { "GachaGroupBtn" }),
			("PopupGachaConsumeConfirm.m_FlameImagePattern", new[] { "UnityEngine.UI.RawImage" }),
			("PopupADVReward.m_Item", new[] { "RewardItem" }),
			("GachaResultStatus.m_CardInfo", new[] { "UnityEngine.UI.Button" }),
			("PopupGachaDisChargeDetail.m_CardInfoPrefabObj", new[] { "UnityEngine.UI.Button" }),
			("CardGridItem.m_LimitBreakObj", new[] { "UnityEngine.CanvasGroup" }),
			("CardGridItem.m_MaxLimitBreakPerfumeItem", new[] { "UnityEngine.CanvasGroup" }),
			("BattleSelectGroup.m_StageSelectPref", new[] { "UnityEngine.UI.LayoutElement" }),
			("BattleSelectGroup.m_QuestGroup", new[] { "UnityEngine.UI.HorizontalLayoutGroup" }),
			("PopupMultiSelect.m_YesButton", new[] { "MenuButtonContents", "UnityEngine.UI.Text" }),
			("PopupMultiSelect.m_NoButton", new[] { "MenuButtonContents", "UnityEngine.UI.Text" }),
			("PopupAlert.m_YesButton", new[] { "MenuButtonContents", "UnityEngine.UI.Text" }),
			("PopupAlert.m_NoButton", new[] { "MenuButtonContents", "UnityEngine.UI.Text" }),
			("PopupAlert.m_BaseButtonContent", new[] { "UnityEngine.UI.Text" }),
			("DebugMenu.m_ButtonOrigin", new[] { "UnityEngine.UI.Text" }),
			("GameOptionParameterSlider.m_Slider", new[] { "UnityEngine.UI.Slider" }),
			("PopupTransferPerfumeSlider.m_CancelButton", new[] { "UnityEngine.UI.Button" }),
			("BattleDataFactory.m_MissonClearEffPref", new[] { "UnityEngine.Animator" }),
			("BattleCutInWin.m_CutInWinPref", new[] { "CutInChild" }),
			("BattleCutInAllWin.m_CutInWinPref", new[] { "CutInChild" }),
			("BattleCutInBossStart.m_CutInBossPref", new[] { "CutInChild" }),
			("BattleCutInEnemyAppear.m_CutInEnemyApperPref", new[] { "CutInChild" }),
			("BattleCutInHeal.m_CutInEnemyApperPref", new[] { "CutInChild" }),
			("BattleCutInLose.m_CutInLosePref", new[] { "CutInChild" }),
			("BattleCutInUnitSkill.m_CutInSkillNamePref", new[] { "CutInChild" }),
			("BattleCutInRaidAppear.m_CutInRaidApperPref", new[] { "UnityEngine.Animator", "CutInChild" }),
			("BattleCutInEvoRaidAppear.m_CutInRaidApperPref", new[] { "UnityEngine.Animator", "CutInChild" }),
			("BattleCutInPvPVS.m_CutInRaidApperPref", new[] { "UnityEngine.Animator", "CutInChild" }),
			("BattleDataFactory.playerCharaPref", new[] { "UnityEngine.RectTransform", "BattlePlayer" }),
			("BattleDataFactory.enemyCharaPref", new[] { "UnityEngine.RectTransform", "BattleEnemy" }),
			("BattleDataFactory.pvpEnemyCharaPref", new[] { "UnityEngine.RectTransform", "BattlePvPEnemy" }),
			("BattleDataFactory.hpGaugePref", new[] { "UnityEngine.RectTransform", "BattleHPGauge" }),
			("BattleUI.m_PlayerUI", new[] { "UnityEngine.CanvasGroup" }),
			("BattleUI.m_EnemyUI", new[] { "UnityEngine.CanvasGroup" }),
			("PvPConfirmContent.m_CardOrigin", new[] { "UnityEngine.UI.Button", "UtilLongPress" }),
			("MenuPvPBattleSelect.m_EnemyItem", new[] { "UnityEngine.UI.Button" }),
			("ef_battle_cardskill_001", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_002", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_003", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_004", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_005", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_006", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_op_001", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_op_002", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_op_003", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_op_004", new[] { "CutInSkillSetting" }),
			("TestBattle.m_SkillEffPref", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_op_005", new[] { "CutInSkillSetting" }),
			("ef_battle_cardskill_op_006", new[] { "CutInSkillSetting" }),
			("StoryChara.m_FormList", new[] { "UnityEngine.UI.Image", "AlphaSplitImage" }),
			("PopupNews.m_NewsItem", new[] { "PopupNewsItem" }),
			("FriendListMenu.m_FriendListRectItem", new[] { "FriendListItem" }),
			("PopupSelectPeriod.m_Item", new[] { "SwitchObject", "MenuButtonContents", "UnityEngine.UI.Text" }),
			("MenuEventStory.m_ListItem", new[] { "MenuEventStoryItem" }),
			("MenuRanking.m_ListItem", new[] { "MenuRankingItem" }),
			("PopupRankingSort.m_ItemObj", new[] { "MenuRankingSortItem" }),
			("MenuCoopReward.m_RankingListItem", new[] { "MenuRewardRankingListItem" }),
			("MenuCoopReward.m_PointListItem", new[] { "MenuRewardListItem" }),
			("MenuCoopOverallReward.m_ListItem", new[] { "MenuRewardListItem" }),
			("MenuRewardRankingListItem.m_RewardItem", new[] { "RewardItem" }),
			("MenuCoopMain.m_QuestButton", new[] { "UnityEngine.UI.Image" }),
			("MenuCoopMain.m_StoryButton", new[] { "UnityEngine.UI.Image" }),
			("CardStatus.m_PrefabCardInfo", new[] { "CardInfo", "UnityEngine.UI.Button", "UtilLongPress" }),
			("CardStatus.m_PrefabCardZoomTapGuard", new[] { "UnityEngine.UI.Button" }),
			("SkinShipEvolutionResult.m_CardInfoPrefabObj", new[] { "UnityEngine.UI.Button" }),
			("CharaCardList.m_Prefab", new[] { "UnityEngine.UI.Button" }),
			("UIPositionRoll.m_MoveObjects", new[] { "AlbumCharaItem" }),
			("SkinShipTransferPerfumeItem.m_Particle", new[] { "UnityEngine.Renderer" }),
			("SkinShipTransferPerfumeMenu.m_BottleParticleCross", new[] { "UnityEngine.Renderer" }),
			("SkinShipTransferPerfumeMenu.m_BottleParticleRiple", new[] { "UnityEngine.Renderer" }),
		};

		/// <summary>Serialized fields whose object is another field's object of the same component: "Class.field", other field
		/// (or "field.field", a field of that field's component, "field.N" the N-th element of an array or list field; an array field holds that object's children); "Class.field.field"
		/// sets a field of the component that the class's field holds.</summary>
		public static readonly (string field, string other)[] SameObjects =
		{
			("MenuStoryCorrelation.m_ItemPare", "m_ArmyPage"),
			("MainStorySelect.m_ArmyPageGridRoot", "m_ArmyPage"),
			("StoryComText.m_LogObj.m_Parent", "m_LogRoot"),
			("MenuBannerList.m_ButtonParent", "m_PageGridLayout"),
			("MenuBannerList.m_ButtonGroup", "m_PageGridLayout"),
			("BattleDeck.m_DeckParent", "m_Page"),
			("PopupTroopSelect.m_Page", "m_Deck.m_Page"),
			("EventStoryBannerList.m_Grids", "m_PagingGrid"),
			("EventStoryBannerList.m_ButtonGroup", "m_PagingGrid"),
			("QuestSelectGroup.m_Button", "m_ButtonGroup"),
			("QuestSelectButton.m_Button", "m_ButtonContents"),
			("BattleSelectGroup.m_QuestButtonGroup", "m_QuestGroup.m_ButtonGroup"),
			("CharaCardList.m_Grids", "m_PagingGrid"),
			("MenuStillStory.m_TxtNon", "m_NoneShowObj"),
			("MenuEventSelect.m_NoneText", "m_Texts.2"),
			// The claim button is the switch's second object (MissionItemDaily.UpdateShowState: Cleared - 1).
			("MissionItemDaily.m_GetButton", "m_GetButtonSwitch.m_SwitchObjects.1"),
		};

		/// <summary>Serialized fields that refer to another prefab: "Class.field", prefab name.</summary>
		public static readonly (string field, string prefab)[] PrefabFields =
		{
			("RewardItem.m_CardPrefab", "CardThumnail"),
			("PresentBoxListItem.m_RewardItem", "RewardItem"),
			("BattleResultAreaRewardPopup.m_Item", "RewardItem"),
			("BattleResultWaveEnd.m_Item", "RewardItem"),
			("PopupBattleRetireConf.m_Item", "RewardItem"),
			("PopupTroopSelect.m_RewardItem", "RewardItem"),
			("PopupAreaDetail.m_Item", "RewardItem"),
			("PopupHelpSelect.m_HelperPref", "HelpSelectItem"),
			("BattleResultEvent.m_EventRewardPref", "BattleResultEventReward"),
			("PopupEventRewardOpen.m_IconPrefab", "RewardItem"),
			("CardList.m_CardGridItemRect", "CardGridItem"),
			("MissionMenuDaily.m_ItemPrefab", "MissionItemDaily"),
			("GachaMenu.m_GachaPageItem", "GachaPageItem"),
			("BattleResultManager.m_RewardPref", "BattleResultReward"),
			("BattleResultManager.m_MilitaryCommanderPref", "BattleResultMilitarycommander"),
			("BattleResultManager.m_MissonPref", "BattleResultMission"),
			("BattleResultManager.m_FriendPref", "BattleResultFriend"),
			("BattleResultManager.m_EventPref", "BattleResultEvent"),
			("OptionGameOption.m_SldrPrmOrgn", "GameOptionParameterSlider"),
			("OptionGameOption.m_SldrFlgOrgn", "GameOptionOnOffSlider"),
			("PopupShopList.m_ShopItem", "ShopItem"),
			("PopupGachaUnionChange.m_GachaUnionChangeBtnItem", "GachaUnionChangeBtnItem"),
			("PopupGachaDisChargeList.m_GachaDisChargeItem", "GachaDisChargeItem"),
			("PersonalCategoryWindow.m_ParamItem", "PersonalMapCategoryItem"),
		};

		/// <summary>Plain serialized values that a class's objects hold in the scenes and prefabs: "Class.field", value (an array's elements separated by commas);
		/// "Class.field.member": a member of a component that the field's object or its children hold; "Class.#", field: the children of that class
		/// that a field's object holds are numbered in that field.</summary>
		public static readonly (string field, string value)[] FieldValues =
		{
			("MenuButtonContents.#", "m_ButtonNum"),
			("ToggleContents.#", "m_Id"),
			("CharaFace.m_LipSyncFaceID", "1,2"),
			("CharaFace.m_Max", "5"),
			("CharaFace.m_eType", "First"),
			("PagingGrid.m_AutoScrollPace", "4"),
			("PagingGrid.m_CenteringTime", "0.2"),
			("EventStoryBannerList.m_PageItemNum", "4"),
			("CharaCardList.m_PageItemNum", "8"),
			("GameOptionParameterSlider.m_Slider.maxValue", "100"),
			("PopupCardFilter.m_ArmyButtonGroup.IsOn", "true"),
			("PopupCardFilter.m_ElementButtonGroup.IsOn", "true"),
			("PopupStillFilter.m_ArmyButtonGroup.IsOn", "true"),
			("PopupStillFilter.m_TypeButtonGroup.IsOn", "true"),
		};

		/// <summary>The calls that a serialized UnityEvent holds in the scene: "Class.field", "TargetClass.Method".</summary>
		public static readonly (string field, string call)[] Calls =
		{
			("StoryMenu.m_MenuTouchCall", "StoryScenario.TouchMenu"),
			("StoryMenu.m_SpeedUpCall", "StoryScenario.TouchSpeedUp"),
			("StoryMenu.m_MessageHideCall", "StoryScenario.TouchFull"),
			("StoryMenu.m_SkipCall", "StoryScenario.ToucnSkip"),
			("StoryMenu.m_LogCall", "StoryScenario.TouchLogShow"),
			("StoryMenu.m_LogCloseCall", "StoryScenario.TouchLogHide"),
		};

		/// <summary>Serialized fields whose object starts inactive in the scenes and prefabs: "Class.field".</summary>
		public static readonly string[] StartsInactive =
		{
			"CardGridItem.m_RemoveMaskObj",
			"SkinShipEvolutionResult.m_TouchGuard",
			"StoryComText.m_LogRoot",
			"StoryMenu.m_MenuObj",
			"StoryMenu.m_StopObj",
		};

		/// <summary>Serialized fields whose object sits in a frame object of its own, which the code shows and hides: "Class.field".</summary>
		public static readonly string[] InFrame =
		{
			"RewardItem.m_Num",
			"RewardItem.m_Image",
		};

		/// <summary>Serialized fields whose object sits under another field's object of the same component, which the code shows and hides: "Class.field", other field.</summary>
		public static readonly (string field, string parent)[] Under =
		{
			("CommonUI.m_MenuTitle", "m_Root"),
			("CommonUI.m_MenuTitleIcon", "m_Root"),
		};

		/// <summary>The state an Animator starts in (its controller's default state): "Class.field", state (or "state:seconds" for one longer than a second).</summary>
		public static readonly (string field, string state)[] AnimatorStates =
		{
			("TitleMenu.m_TitleAnim", "Title"),
			("BattleCutInRaidAppear.m_CutInRaidApperPref", "Appear:3"),
			("BattleCutInEvoRaidAppear.m_CutInRaidApperPref", "Appear:3"),
			("SkinShipTransferPerfumeMenu.m_MixAnim", "Interact_02"),
			("SkinShipCardStatusMenu.m_PersonalMapAwakeAnim", "PersonalMAP"),
		};

		/// <summary>The state that an Animator's trigger or bool leads to (its controller's transitions): "Class.field", parameter, state.</summary>
		public static readonly (string field, string parameter, string state)[] AnimatorMoves =
		{
			("GachaResultAnimation.m_GachaResultAnimator", "start", "Result"),
			("GachaResultAnimation.m_GachaResultAnimator", "multi", "10Ren_Trantision"),
			("GachaResultAnimation.m_GachaResultAnimator", "multi_next", "10Ren_Trantision"),
			("GachaResultAnimation.m_GachaResultAnimator", "multi_start", "10Ren_Result"),
		};

		private static readonly Assembly game = Assembly.Load("Game");

		/// <summary>Sets up the engine's tables and opens firstScene, or the build's first scene (as a device's
		/// launch does) when it is null.</summary>
		public static void Start(string firstScene = null)
		{
			EngineHost.SceneTable = Scenes.Select(s => (s.name, s.classes.Select(Class).Where(t => t != null).ToArray())).ToList();
			EngineHost.PrefabClasses = Prefabs.ToDictionary(p => p.prefab, p => p.cls);
			EngineHost.FieldClasses = FieldClasses.ToDictionary(f => f.field, f => f.cls);
			EngineHost.ChildObjects = ChildObjects.ToDictionary(c => c.field, c => (c.cls, c.count));
			EngineHost.AnimatorStates = AnimatorStates.ToDictionary(a => a.field, a => a.state);
			EngineHost.AnimatorMoves = AnimatorMoves.GroupBy(m => m.field).ToDictionary(g => g.Key, g => (System.Collections.Generic.IDictionary<string, string>)g.ToDictionary(m => m.parameter, m => m.state));
			EngineHost.AlsoHolds = AlsoHolds.ToDictionary(a => a.field, a => a.classes);
			EngineHost.SameObjects = SameObjects.ToDictionary(o => o.field, o => o.other);
			EngineHost.Calls = Calls.ToDictionary(c => c.field, c => c.call);
			EngineHost.FieldValues = FieldValues.ToDictionary(v => v.field, v => v.value);
			EngineHost.PrefabFields = PrefabFields.ToDictionary(p => p.field, p => p.prefab);
			EngineHost.StartsInactive = new System.Collections.Generic.HashSet<string>(StartsInactive);
			EngineHost.InFrame = new System.Collections.Generic.HashSet<string>(InFrame);
			EngineHost.Under = Under.ToDictionary(u => u.field, u => u.parent);
			EngineHost.Awoken -= Report;
			EngineHost.Awoken += Report;
			UnityEngine.Networking.WebTraffic.Sent -= ReportRequest;
			UnityEngine.Networking.WebTraffic.Sent += ReportRequest;
			// Unity loads the build's first scene by itself at launch, but here a scene is loaded
			// only by this call: with no argument the build's first scene, or else the scene
			// named.
			if (firstScene == null) SceneManager.LoadFirstScene();
			else SceneManager.LoadScene(firstScene);
		}

		private static Type Class(string name)
		{
			Type t = game.GetType(name);
			// Unity keeps a component whose class is missing as a missing script and logs a
			// warning when the scene loads; here the class is dropped from the scene's root object
			// and only this line is printed.
			if (t == null) Console.WriteLine("[host] class " + name + " is not in the build");
			return t;
		}

		private static void ReportRequest(string method, string url)
		{
			Console.WriteLine("[request] " + method + " " + url);
		}

		private static void Report(MonoBehaviour mb)
		{
			string kind = Kind(mb);
			// Unity prints nothing when a component awakes; these "[menu]" and "[popup]" lines
			// come only from this host.
			if (kind != null) Console.WriteLine("[" + kind + "] " + mb.GetType().Name);
		}

		/// <summary>"menu" or "popup" for the game's menus and popups, else null.</summary>
		public static string Kind(MonoBehaviour mb)
		{
			for (Type t = mb.GetType(); t != null; t = t.BaseType)
			{
				if (t.Name == "BaseMenu") return "menu";
				if (t.Name == "PopupBase") return "popup";
			}
			return null;
		}
	}
}
