/*
 * Gathers the app's shared constants: numeric enums for UI events, scenes, items, social follow
 * results and rewards, fixed save file names, web paths, counts and the reference screen size. The
 * class holds no instance state. Its three members with code read the app version, the platform
 * code, and a save key chosen by the current build environment.
 */
using UnityEngine;

public class AppStrings
{
	/// <summary>
	/// Members after an explicit value count up by one, so CommonDecisionBtn is 2, BattlePushStart
	/// is 17, AwakeAnimEnd is 1006 and GachaAnimTransitionResult is 1020. Inserting a member
	/// mid-run shifts every later implicit value.
	/// </summary>
	public enum UiEventCode
	{
		CommonPushBtn = 1,
		CommonDecisionBtn,
		CommonCancelBtn,
		CommonFlick,
		CommonShowPopup,
		CommonClosePopup,
		CommonScroll,
		CommonPushTab,
		CommonNg,
		CommonGetItem,
		CommonRecoverAPBP,
		CommonGetPoint,
		CommonUsePoint,
		LoginPushStamp,
		LoginReceiveLetter,
		LoginCompleteBonus,
		BattlePushStart,
		BattleDamageEffect = 29,
		SkinShipChangedMap = 65,
		SkinShipGetReward,
		BattleRaraBonus1 = 97,
		BattleRaraBonus2,
		AwakeAnimStart = 1004,
		AwakeAnimCircle,
		AwakeAnimEnd,
		StoryUseLock,
		StoryReleaseLock,
		GachaAnimStart,
		GachaAnimOpenDoor,
		GachaAnimFadeInMoon1,
		GachaAnimFadeInMoon2,
		GachaAnimShiningMoon,
		GachaAnimEnterCharaShadow,
		GachaAnimGlitterTransition,
		GachaAnimEnterCrest,
		GachaAnimEnterGlitter1,
		GachaAnimEnterGlitter2,
		GachaAnimOutCharaShadow,
		GachaAnimTransitionResult,
		SkinShipShiningBottle = 1025,
		SkinShipMoveLightningBall,
		SkinShipEnterShiningBottle,
		SkinShipEnterAwakeBtn,
		SkinShipWaveAwakeBtn
	}

	public enum MissionMode
	{
		Normal = 1,
		Special,
		Coop,
		Support
	}

	/// <summary>
	/// Only 1 and 4 are named, so casting any other int gives an unnamed value.
	/// </summary>
	public enum LaunchSource
	{
		Gacha = 1,
		Evolution = 4
	}

	public enum CurrencyKind
	{
		BP,
		SP
	}

	public enum EvolutionState
	{
		NORMAL,
		EVOLUTION_POSSIBLE,
		EVOLVED
	}

	/// <summary>
	/// Value 3 has no name. Eventnotice is 4, ADVOda 5, and the run ends at Battle 22 and
	/// RaidBattle 23.
	/// </summary>
	public enum SceneId
	{
		Title = 1,
		MainMenu,
		Eventnotice = 4,
		ADVOda,
		ADVToyotomi,
		ADVUesugi,
		ADVTakeda,
		ADVSanada,
		ADVDate,
		ADVMouri,
		ADVTokugawa,
		ADVSkinship,
		ADVSuckingBlood,
		ADVUsually,
		ADVComical,
		ADVTension,
		ADVSerious,
		ADVSad,
		ADVSweet,
		ADVPleasure,
		Battle,
		RaidBattle
	}

	public enum WeaponType
	{
		Knuckle = 1,
		Sword,
		Spear
	}

	/// <summary>
	/// These readonly fields are fixed once the type initializes. The prefab paths and screen size
	/// further down are plain statics that any code can reassign.
	/// </summary>
	public static readonly string HomeSceneId = "V0101_HO_0010";

	public static readonly string SaveFileName = "senbura.sav";

	public static readonly string UserSaveFileName = "senbura_usr.sav";

	public static readonly string BackupSaveFileName = "senbura_backup_usr.sav";

	public static readonly string ServerSaveFileName = "senbura_srv.sav";

	public static readonly string TokenSaveFileName = "senbura_token.sav";

	public static readonly string DataConnectSaveFileName = "senbura_data_connect.sav";

	public static readonly string DownloadListFileName = "download_list.save";

	public static readonly int DeckCardSlotCount = 5;

	/// <summary>
	/// Leading slash marks a host-relative path rather than a full URL.
	/// </summary>
	public static readonly string LegalHtmlPath = "/webview/tos/legal.html";

	public static readonly string ShikinHtmlPath = "/webview/tos/shikin.html";

	public static readonly string FaqUrl = "http://www.site.example/faq/";

	public static readonly string TestFaqUrl = "http://test.site.example/faq/";

	public static readonly string SiteUrl = "http://www.site.example";

	public static readonly uint ZeroCount = 0u;

	public static readonly int DefaultLevelOne = 1;

	public static readonly int DefaultLevelTwo = 1;

	public static readonly int TenCount = 10;

	public static readonly int SixCount = 6;

	public static readonly int FiveCount = 5;

	public static string WebviewPrefabPath = "MenuPrefabs/Webview";

	public static string WebviewCommonPrefabPath = "MenuPrefabs/WebviewCommon";

	/// <summary>
	/// 1334 by 750 gives an aspect ratio of about 1.78.
	/// </summary>
	public static Vector2 ReferenceScreenSize = new Vector2(1334f, 750f);

	public enum ItemCategory
	{
		Billing = 1,
		Item,
		Card,
		UserExp,
		CardExp,
		MainStory,
		CardStory,
		EventStory,
		Still,
		UserExpRaid,
		CardExpRaid,
		ItemRaid
	}

	public enum NoticeType
	{
		Normal = 1,
		Event,
		Bug
	}

	public enum BattleMode
	{
		Normal = 1,
		PvP,
		Coop
	}

	/// <summary>
	/// Codes group by range: 1 for success, 101 to 103 for limit errors, 201 for a failed search.
	/// </summary>
	public enum FollowResultCode
	{
		SUCCESS = 1,
		FOLLOW_LIMIT = 101,
		FOLLOWER_LIMIT,
		FOLLOWE_FOLLOWER_LIMIT,
		SEARCH_FAILED = 201
	}

	public enum FollowState
	{
		NotFollowAndFollower,
		Follow,
		Follower,
		MutalFollow
	}

	public enum FollowAction
	{
		None,
		Follow,
		FollowRelase,
		FollowerRelease
	}

	/// <summary>
	/// Values run 1 to 3, then jump to 11 for CantRecieve.
	/// </summary>
	public enum RewardStatus
	{
		NotAchieved = 1,
		NotReceiveYet,
		AlreadyRecieve,
		CantRecieve = 11
	}

	public enum RankTier
	{
		BRONZE = 1,
		SILVER,
		GOLD,
		GOLDSP
	}

	public enum BreakAwayState
	{
		NONE,
		BREAK_AWAY,
		BREAK_AWAY_RELEASE
	}

	public enum QuestType
	{
		Normal = 1,
		Special,
		Event
	}

	public enum BonusType
	{
		NONE,
		STATUSUP,
		ITEMUP,
		BOTH
	}

	/// <summary>
	/// LENGTH takes the value 4, the number of colors before it. New colors must go above it to
	/// keep that count right.
	/// </summary>
	public enum ColorIndex
	{
		GRAY,
		RED,
		BLUE,
		GREEN,
		LENGTH
	}

	public enum RarityGrade
	{
		N = 1,
		S,
		R,
		SR,
		UR
	}

	/// <summary>
	/// Version of the app, as every startup request and the title screen give it.
	/// </summary>
	public static string GetVersionString()
	{
		// Unity's Application.version returns the version set in the player settings at build
		// time.
		return Application.version;
	}

	/// <summary>
	/// Recomputed through GameHelper on every read; nothing is cached here.
	/// </summary>
	public static int RuntimeCode
	{
		get
		{
			return GameHelper.GetPlatformCode();
		}
	}

	/// <summary>
	/// Each call returns one of two keys. Develop and both Dev_Stg builds get the debug key;
	/// Staging, Release and InReview get the other. Any environment not listed falls to default and
	/// also gets the debug key, so the empty initial value is never returned.
	/// </summary>
	public static string GetDebugSaveKey()
	{
		string result = string.Empty;
		switch (GameDataHub.CurrentBuildType)
		{
		case Elnotec.BuildEnvironment.Develop:
		case Elnotec.BuildEnvironment.Dev_Stg:
		case Elnotec.BuildEnvironment.Dev_Stg2:
			result = "senburadebug";
			break;
		case Elnotec.BuildEnvironment.Staging:
		case Elnotec.BuildEnvironment.Release:
		case Elnotec.BuildEnvironment.InReview:
			result = "senbura";
			break;
		default:
			result = "senburadebug";
			break;
		}
		return result;
	}
}
