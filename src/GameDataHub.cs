/*
 * Keeps process-wide static game state (the current UserProfile, card lists, counters taken from
 * user updates, and user and region ids) and exposes it through static properties. Many one-line
 * methods forward to the ActivationHost in apiClient or the PageCache in accountService. Data
 * comes in through SetUserData, SetCards, SetLevel and ApplyUserUpdates, which raise
 * UserDataChanged, LevelChanged or CardsUpdated so listeners can read the hub again. Server calls
 * such as RequestFollow build a Hashtable and hand a context object's method to Api.Request as the
 * reply callback. The remaining helpers build popups from TextCatalog keys, tint union symbols
 * from RarityColors, start screen transitions, and handle small string, date and digit tasks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Elnotec;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class GameDataHub
{
	// ----- Storage of the hub -----

	private static ActivationHost apiClient;

	/// <summary>
	/// PageCache that ChangePlatformMode, ApplyPlatform and ClearItemCache act on, and that
	/// GetItemService hands out.
	/// </summary>
	private static PageCache accountService;

	private static MenuConfigLoader connectionInfo;

	private static BuildEnvironment buildType;

	/// <summary>
	/// Profile stored by SetUserData. While it is null, IsStatusMissing and IsUserDataMissing
	/// report true and the Vitality and Energy setters ignore writes; the plain getters read it
	/// directly, so they need a profile first.
	/// </summary>
	private static UserProfile CurrentStatus;

	private static TutorialPageData screenState;

	/// <summary>
	/// Written by the UserId setter and SetBaseUserId. UserId returns it only while OverrideUserId
	/// is zero.
	/// </summary>
	private static uint lastRequestId;

	/// <summary>
	/// When nonzero, UserId returns this instead of lastRequestId.
	/// </summary>
	private static uint OverrideUserId;

	private static uint currentId;

	/// <summary>
	/// Backing field of Region.
	/// </summary>
	private static uint eventId;

	/// <summary>
	/// Returned as is by GetVersionText.
	/// </summary>
	private static string currentLanguage;

	private static string debugUserName;

	/// <summary>
	/// Shared by Level and SetLevel. Only SetLevel raises LevelChanged when it changes.
	/// </summary>
	private static int baseCount;

	private static int bonusCount;

	private static int bonusSlot;

	/// <summary>
	/// Backing field of Slot, filled from update target 12 in ApplyUserUpdates.
	/// </summary>
	private static int cardRank;

	/// <summary>
	/// Backing field of Tier, filled from update target 3 in ApplyUserUpdates.
	/// </summary>
	private static int pendingCount;

	/// <summary>
	/// Written by SetRetryCount. It is a separate field from the RankIndex auto-property.
	/// </summary>
	private static int rankIndex;

	/// <summary>
	/// Shared by Cards and SetCards.
	/// </summary>
	private static List<ResponseModel> cards;

	private static List<ItemRecord> friendEntries;

	/// <summary>
	/// Delegate to EmptyEnumerator, created on the first RequestFollow and reused by later
	/// requests.
	/// </summary>
	private static Func<IEnumerator> coroutineFactory;

	/// <summary>
	/// Delegate to CancelLocalPushes, created lazily by ShowExitPopup2 and reused by later popups.
	/// </summary>
	private static Action exitAction;

	/// <summary>
	/// UTC base for UnixToLocalTime2. Passing 86400 yields one day after this instant, which is
	/// then shifted to the local zone.
	/// </summary>
	private static readonly DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// Alphabet of 36 characters for GenerateRandomCode. Each character of a code is drawn from it
	/// with equal chance.
	/// </summary>
	private static readonly string base36Digits = "0123456789abcdefghijklmnopqrstuvwxyz";

	/// <summary>
	/// Used by SplitIdPair to join the two halves of an id with a slash.
	/// </summary>
	private static readonly string dateFormat = "{0}/{1}";

	private static readonly string defaultPair = string.Empty;

	/// <summary>
	/// Colours of the six unions, in union id order (union 1 takes index 0).
	/// </summary>
	public static readonly Color[] RarityColors = new Color[]
	{
		new Color(0.8f, 0.2f, 0.2f),
		new Color(0.2f, 0.4f, 0.8f),
		new Color(0.2f, 0.7f, 0.3f),
		new Color(0.9f, 0.8f, 0.2f),
		new Color(0.6f, 0.3f, 0.8f),
		new Color(0.9f, 0.9f, 0.9f)
	};

	/// <summary>
	/// The entries of the last user update (targetId, amount).
	/// </summary>
	public static List<ItemRecord> ItemEntries { get; private set; }

	/// <summary>
	/// Filled from update target 4 in ApplyUserUpdates.
	/// </summary>
	public static int ItemIndex { get; private set; }

	/// <summary>
	/// Filled from update target 10 in ApplyUserUpdates, and set back to 0 by ResetStage.
	/// </summary>
	public static int RankIndex { get; private set; }

	/// <summary>
	/// Filled from update target 13 in ApplyUserUpdates.
	/// </summary>
	public static int LastItemValue { get; private set; }

	/// <summary>
	/// Download version of the account, from the last registration, login or save read.
	/// </summary>
	public static int DebugFlag { get; set; }

	/// <summary>
	/// Makes the same null test as IsUserDataMissing. The Vitality and Energy setters use it to
	/// skip writes when no profile is stored.
	/// </summary>
	public static bool IsStatusMissing
	{
		get
		{
			return GameDataHub.CurrentStatus == null;
		}
	}

	/// <summary>
	/// Upper limit of the SP gauge.
	/// </summary>
	public static int PlayerLevel
	{
		get
		{
			return GameDataHub.CurrentStatus.MaxSp;
		}
	}

	/// <summary>
	/// Raised by SetUserData after the new profile has been stored.
	/// </summary>
	public static event Action UserDataChanged;

	/// <summary>
	/// Raised once at the end of ApplyUserUpdates, after every entry has been applied. Handlers can
	/// be removed with RemoveCardsUpdatedHandler.
	/// </summary>
	public static event Action CardsUpdated;

	/// <summary>
	/// The override wins whenever it is nonzero. With an override of 0 and lastRequestId 42, this
	/// returns 42; with an override of 7, it returns 7. The setter changes only lastRequestId, so
	/// an active override still wins after a set.
	/// </summary>
	public static uint UserId
	{
		get
		{
			if (GameDataHub.OverrideUserId != 0u)
			{
				return GameDataHub.OverrideUserId;
			}
			return GameDataHub.lastRequestId;
		}
		set
		{
			GameDataHub.lastRequestId = value;
		}
	}

	public static bool IsConnected()
	{
		return GameDataHub.apiClient.HasScores();
	}

	/// <summary>
	/// Clears the RankIndex property, not the rankIndex field that SetRetryCount writes.
	/// </summary>
	public static void ResetStage()
	{
		GameDataHub.RankIndex = 0;
	}

	public static uint GetUserRank()
	{
		return GameDataHub.CurrentStatus.MaxLevel;
	}

	public static uint Region
	{
		get
		{
			return GameDataHub.eventId;
		}
		set
		{
			GameDataHub.eventId = value;
		}
	}

	/// <summary>
	/// The getter reads CurrentStatus.Sp directly. The setter does nothing while no profile is
	/// stored.
	/// </summary>
	public static int Vitality
	{
		get
		{
			return GameDataHub.CurrentStatus.Sp;
		}
		set
		{
			if (GameDataHub.IsStatusMissing)
			{
				return;
			}
			// Keeps SP between 0 and MaxSp. With MaxSp 100, setting 130 stores 100 and setting -5
			// stores 0.
			GameDataHub.CurrentStatus.Sp = Mathf.Clamp(value, 0, GameDataHub.PlayerLevel);
		}
	}

	public static void RequestSync(Action<bool> callback = null)
	{
		GameDataHub.apiClient.BeginSaveLocal(callback);
	}

	public static void Reconnect()
	{
		GameDataHub.apiClient.ResetLocalData();
	}

	/// <summary>
	/// Returns the same buildType field as GetElnotecSdkInstance.
	/// </summary>
	public static BuildEnvironment GetElnotecSdk()
	{
		return GameDataHub.buildType;
	}

	/// <summary>
	/// Writes the same field that UserSession exposes.
	/// </summary>
	public static void SetScreenState(TutorialPageData value)
	{
		GameDataHub.screenState = value;
	}

	/// <summary>
	/// The story list of the last story/storyList answer; null until it is fetched and after
	/// StoryListRequester.DeleteCache.
	/// </summary>
	public static TutorialPageData UserSession
	{
		get
		{
			return GameDataHub.screenState;
		}
		set
		{
			GameDataHub.screenState = value;
		}
	}

	/// <summary>
	/// Only ids of exactly four characters are split; "0412" becomes "04/12". Any other length,
	/// such as "123", returns defaultPair. The id must not be null, because Length is read first.
	/// </summary>
	public static string SplitIdPair(string id)
	{
		if (id.Length == 4)
		{
			string arg = id.Substring(0, 2);
			string arg2 = id.Substring(2, 2);
			return string.Format(GameDataHub.dateFormat, arg, arg2);
		}
		return GameDataHub.defaultPair;
	}

	/// <summary>
	/// Unlike the other forwarding members, this checks apiClient and returns an empty string when
	/// it is unset.
	/// </summary>
	public static string SessionStatus
	{
		get
		{
			if (GameDataHub.apiClient != null)
			{
				return GameDataHub.apiClient.UserId;
			}
			return string.Empty;
		}
	}

	public static bool HasPendingRewards()
	{
		return GameDataHub.apiClient.HasIndexPart();
	}

	/// <summary>
	/// The status is assigned before RefreshPagesLazy runs. ApplyPlatform instead goes through
	/// WriteSessionStatus and RefreshPagesWithCache.
	/// </summary>
	public static void ChangePlatformMode(uint mode)
	{
		GameDataHub.accountService.Status = (ReviewStatus)mode;
		GameDataHub.accountService.RefreshPagesLazy(null);
	}

	public static MenuConfigLoader Profile
	{
		get
		{
			return GameDataHub.connectionInfo;
		}
		set
		{
			GameDataHub.connectionInfo = value;
		}
	}

	public static void RequestRefresh(Action<bool> callback = null)
	{
		GameDataHub.apiClient.BeginExport(callback);
	}

	public static bool IsBusy()
	{
		return GameDataHub.apiClient.HasManifestFile();
	}

	public static int Index
	{
		get
		{
			return GameDataHub.bonusCount;
		}
		private set
		{
			GameDataHub.bonusCount = value;
		}
	}

	public static string Nickname
	{
		get
		{
			return GameDataHub.debugUserName;
		}
		set
		{
			GameDataHub.debugUserName = value;
		}
	}

	/// <summary>
	/// Removes the handler without a lock. CompareExchange swaps in the shortened delegate only if
	/// the event still holds the value read; otherwise the loop retries with the newer value.
	/// Removing a handler that is not subscribed leaves the list as it was.
	/// </summary>
	public static void RemoveCardsUpdatedHandler(Action handler)
	{
		Action action = GameDataHub.CardsUpdated;
		Action action2;
		do
		{
			action2 = action;
			action = Interlocked.CompareExchange<Action>(ref GameDataHub.CardsUpdated, (Action)Delegate.Remove(action2, handler), action);
		}
		while (action != action2);
	}

	[DebuggerHidden]
	public static IEnumerator WaitForSession(ActivationHost controller, Action onDone)
	{
		// The returned object carries the controller and the callback. Its work runs only as it is
		// enumerated, for example by a coroutine runner.
		GameDataHub.FlowStateMachine flow = new GameDataHub.FlowStateMachine();
		flow.Controller = controller;
		flow.OnDone = onDone;
		return flow;
	}

	/// <summary>
	/// Returns BpRecoverTime from the current profile.
	/// </summary>
	public static int Capacity
	{
		get
		{
			return GameDataHub.CurrentStatus.BpRecoverTime;
		}
	}

	public static DateTime UnixToLocalTime2(long unixSeconds)
	{
		return GameDataHub.unixEpoch.AddSeconds((double)unixSeconds).ToLocalTime();
	}

	/// <summary>
	/// The profile is stored before the event fires, so handlers read the new value. A null profile
	/// is also stored and announced, after which IsStatusMissing is true.
	/// </summary>
	public static void SetUserData(UserProfile profile)
	{
		GameDataHub.CurrentStatus = profile;
		if (GameDataHub.UserDataChanged != null)
		{
			GameDataHub.UserDataChanged();
		}
	}

	private static void SetFriendEntries(List<ItemRecord> value)
	{
		GameDataHub.friendEntries = value;
	}

	public static void RequestFriendList(Action<bool> callback = null)
	{
		GameDataHub.apiClient.PushProfile(callback);
	}

	/// <summary>
	/// Writes baseCount, the same field Level reads, and then raises LevelChanged.
	/// </summary>
	public static void SetLevel(int level)
	{
		GameDataHub.baseCount = level;
		if (GameDataHub.LevelChanged != null)
		{
			GameDataHub.LevelChanged();
		}
	}

	public static void ReloadSession()
	{
		GameDataHub.apiClient.PurgeTempFiles();
	}

	/// <summary>
	/// Nothing is shown when payload is null. Request type 1 maps four follow result codes to
	/// texts, and the three limit codes share one title. Types 2 and 3 give text only for result 1.
	/// The context carries the holder with onResult and the parsed status into the confirm action.
	/// </summary>
	private static void ShowConfirmErrorPopup(object payload, int requestType, string targetName, Action<FriendStatus> onResult = null)
	{
		GameDataHub.ErrorCallbackHolder holder = new GameDataHub.ErrorCallbackHolder();
		holder.CEIOJNAJCKC = onResult;
		if (payload != null)
		{
			GameDataHub.ErrorCodeContext context = new GameDataHub.ErrorCodeContext();
			context.ECPFHINDEOO = holder;
			context.FMLHJBOJHCP = new FriendStatus(payload);
			if (context.FMLHJBOJHCP != null)
			{
				string title = null;
				string message = null;
				switch (requestType)
				{
				case 1:
					switch (context.FMLHJBOJHCP.FollowResultType)
					{
					case (int)AppStrings.FollowResultCode.SUCCESS:
						title = TextCatalog.GetText(TextKeys.FGGOJBJGKHP, string.Empty);
						message = string.Format(TextCatalog.GetText(TextKeys.JGFHPCNKKKM, string.Empty), targetName);
						break;
					case (int)AppStrings.FollowResultCode.FOLLOW_LIMIT:
						title = TextCatalog.GetText(TextKeys.APIAOGPHFJJ, string.Empty);
						message = string.Format(TextCatalog.GetText(TextKeys.PGNEBJAJBBE, string.Empty), targetName);
						break;
					case (int)AppStrings.FollowResultCode.FOLLOWER_LIMIT:
						title = TextCatalog.GetText(TextKeys.APIAOGPHFJJ, string.Empty);
						message = string.Format(TextCatalog.GetText(TextKeys.EMOBBLINBLG, string.Empty), targetName);
						break;
					case (int)AppStrings.FollowResultCode.FOLLOWE_FOLLOWER_LIMIT:
						title = TextCatalog.GetText(TextKeys.APIAOGPHFJJ, string.Empty);
						message = string.Format(TextCatalog.GetText(TextKeys.NIHMCBAEHLC, string.Empty), targetName);
						break;
					}
					break;
				case 2:
				{
					int resultType = (int)context.FMLHJBOJHCP.FollowResultType;
					if (resultType == 1)
					{
						title = TextCatalog.GetText(TextKeys.JHDGELMOBJB, string.Empty);
						message = string.Format(TextCatalog.GetText(TextKeys.NOPJCINIFLM, string.Empty), targetName);
					}
					break;
				}
				case 3:
				{
					int resultType2 = (int)context.FMLHJBOJHCP.FollowResultType;
					if (resultType2 == 1)
					{
						title = TextCatalog.GetText(TextKeys.JHHLDCAHFHL, string.Empty);
						message = string.Format(TextCatalog.GetText(TextKeys.LLCPGGOMLMK, string.Empty), targetName);
					}
					break;
				}
				}
				// Called whenever a FriendStatus exists, including when no case above set the
				// title or message, which then stay null.
				PopupManager.ShowPopupCommonConfirmMessage(title, message, new Action(context.LJMOKEHGAHJ), false);
			}
		}
	}

	/// <summary>
	/// Writes the status through WriteSessionStatus, then refreshes using the cache. Compare
	/// ChangePlatformMode, which sets Status and refreshes lazily.
	/// </summary>
	public static void ApplyPlatform(uint mode)
	{
		GameDataHub.accountService.WriteSessionStatus((ReviewStatus)mode);
		GameDataHub.accountService.RefreshPagesWithCache(null);
	}

	public static bool IsUserDataMissing()
	{
		return GameDataHub.CurrentStatus == null;
	}

	/// <summary>
	/// Writes the rankIndex field, not the RankIndex property.
	/// </summary>
	private static void SetRetryCount(int value)
	{
		GameDataHub.rankIndex = value;
	}

	public static void SetCards(List<ResponseModel> value)
	{
		GameDataHub.cards = value;
	}

	/// <summary>
	/// Used as the coroutine factory that RequestFollow passes to Api.Request.
	/// </summary>
	[DebuggerHidden]
	private static IEnumerator EmptyEnumerator()
	{
		GameDataHub.EmptyEnumerator2 enumerator = new GameDataHub.EmptyEnumerator2();
		return enumerator;
	}

	public static List<ResponseModel> Cards
	{
		get
		{
			return GameDataHub.cards;
		}
		set
		{
			GameDataHub.cards = value;
		}
	}

	/// <summary>
	/// The user's cards, as the last answer's userCardDataList gave them.
	/// </summary>
	public static List<UnitCard> CardList { get; set; }

	public static int Tier
	{
		get
		{
			return GameDataHub.pendingCount;
		}
		private set
		{
			GameDataHub.pendingCount = value;
		}
	}

	/// <summary>
	/// Returns MaxFollower from the current profile.
	/// </summary>
	public static int Coins
	{
		get
		{
			return GameDataHub.CurrentStatus.MaxFollower;
		}
	}

	public static int MaxSlots
	{
		get
		{
			return 3;
		}
	}

	/// <summary>
	/// The lookup key is the decimal text of the id, so 1001 looks up "1001". The result is the
	/// record's ElementId, or 1 when no record exists.
	/// </summary>
	public static int GetCardCost(uint cardId)
	{
		int result = 1;
		CardData cardData = MasterDataTable<CardData>.GetRecord(cardId.ToString());
		if (cardData != null)
		{
			result = cardData.ElementId;
		}
		return result;
	}

	/// <summary>
	/// The context keeps followType, the name and onResult for ForwardBindingC01, which receives
	/// the reply. UserId is read at call time, so an active override is sent as userID.
	/// </summary>
	public static void RequestFollow(uint friendUserId, string friendName, int followType, Action<FriendStatus> onResult = null)
	{
		GameDataHub.FollowRequestContext context = new GameDataHub.FollowRequestContext();
		context.ChannelId = followType;
		context.BindingKey = friendName;
		context.Callback = onResult;
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = GameDataHub.UserId;
		hashtable["friendUserID"] = friendUserId;
		hashtable["followType"] = context.ChannelId;
		string method = "friend/followExec";
		Hashtable hashtable2 = hashtable;
		Action<object> callback = new Action<object>(context.ForwardBindingC01);
		if (GameDataHub.coroutineFactory == null)
		{
			GameDataHub.coroutineFactory = new Func<IEnumerator>(GameDataHub.EmptyEnumerator);
		}
		Api.Request(method, hashtable2, callback, GameDataHub.coroutineFactory, true);
	}

	/// <summary>
	/// Works on a copy, so whatever MapAdjustmenValue does to its argument does not reach the
	/// caller's list.
	/// </summary>
	public static List<Vector2> ToMapCoordinates(List<int> mapValues)
	{
		List<int> mapArray = new List<int>(mapValues);
		PersonalMapConverter.MapAdjustmenValue(mapArray);
		return PersonalMapConverter.ConvertCoordinateList(mapArray, 355);
	}

	/// <summary>
	/// The sprite is assigned even when GetSymbolSprite returns null for an id outside 1 to 6.
	/// Colour is applied only inside that range; symbol 3 takes RarityColors[2].
	/// </summary>
	public static void SetSymbolImage(UnityUIAtlas atlas, Image image, uint symbolId, bool applyColor = true)
	{
		image.sprite = GameDataHub.GetSymbolSprite(atlas, symbolId);
		if (applyColor && symbolId >= 1u && (long)symbolId <= (long)GameDataHub.RarityColors.Length)
		{
			image.color = GameDataHub.RarityColors[(int)(symbolId - 1u)];
		}
	}

	public static bool HasValidToken()
	{
		return GameDataHub.apiClient.HasSidecarIndex();
	}

	public static bool IsGameReady()
	{
		return GameDataHub.apiClient.HasScoreData();
	}

	public static void RequestSave(Action<bool> callback = null)
	{
		GameDataHub.apiClient.BeginInitialize(callback);
	}

	/// <summary>
	/// ResetCounters runs before the new list is stored. Entries are applied in order, so a later
	/// duplicate target overwrites an earlier one, and unknown targets are ignored. For
	/// [(3,5),(10,2),(3,7)], Tier ends as 7 and RankIndex as 2. The list must not be null.
	/// </summary>
	public static void ApplyUserUpdates(List<ItemRecord> updates)
	{
		GameDataHub.ResetCounters();
		GameDataHub.ItemEntries = updates;
		for (int i = 0; i < GameDataHub.ItemEntries.Count; i++)
		{
			switch (GameDataHub.ItemEntries[i].TargetId)
			{
			case 3:
				GameDataHub.Tier = GameDataHub.ItemEntries[i].Amount;
				break;
			case 4:
				GameDataHub.ItemIndex = GameDataHub.ItemEntries[i].Amount;
				break;
			case 10:
				GameDataHub.RankIndex = GameDataHub.ItemEntries[i].Amount;
				break;
			case 11:
				GameDataHub.FrameId = GameDataHub.ItemEntries[i].Amount;
				break;
			case 12:
				GameDataHub.Slot = GameDataHub.ItemEntries[i].Amount;
				break;
			case 13:
				GameDataHub.LastItemValue = GameDataHub.ItemEntries[i].Amount;
				break;
			default:
				break;
			}
		}
		if (GameDataHub.CardsUpdated != null)
		{
			GameDataHub.CardsUpdated();
		}
	}

	public static void ClearItemCache()
	{
		GameDataHub.accountService.ClearPageMemo();
	}

	public static bool CanPlay()
	{
		return GameDataHub.apiClient.HasSidecarFile();
	}

	public static int Level
	{
		get
		{
			return GameDataHub.baseCount;
		}
		private set
		{
			GameDataHub.baseCount = value;
		}
	}

	/// <summary>
	/// Position 0 is the units digit. GetDigit(2, 4567) gives 4567 / 100 = 45, and 45 % 10 = 5. A
	/// negative number gives a negative digit: -4567 yields -5.
	/// </summary>
	public static int GetDigit(int position, int number)
	{
		return number / (int)Mathf.Pow(10f, (float)position) % 10;
	}

	/// <summary>
	/// Same effect as the UserId setter: it changes lastRequestId but leaves any override in place.
	/// </summary>
	public static void SetBaseUserId(uint value)
	{
		GameDataHub.lastRequestId = value;
	}

	public static int Energy
	{
		get
		{
			return GameDataHub.CurrentStatus.Bp;
		}
		set
		{
			if (GameDataHub.IsStatusMissing)
			{
				return;
			}
			// Keeps BP between 0 and ActiveCount. The setter does nothing while no profile is
			// stored.
			GameDataHub.CurrentStatus.Bp = Mathf.Clamp(value, 0, GameDataHub.ActiveCount);
		}
	}

	/// <summary>
	/// Parallelism is assigned before the refresh starts, and the refresh gets no callback.
	/// </summary>
	public static void ChangeSessionMode(int parallelism)
	{
		GameDataHub.apiClient.Parallelism = parallelism;
		GameDataHub.apiClient.BeginRefresh(null);
	}

	public static bool IsReadyToSync()
	{
		return GameDataHub.apiClient.HasUserSaveFile();
	}

	/// <summary>
	/// PAY and NORMAL each have their own text key. Every other kind falls back to the third key.
	/// </summary>
	public static string GetPurchaseLabel(GachaListPage.RewardKind kind)
	{
		string result = string.Empty;
		switch (kind)
		{
		case GachaListPage.RewardKind.PAY:
			result = TextCatalog.GetText(TextKeys.JKKJFOKCJLC, string.Empty);
			break;
		case GachaListPage.RewardKind.NORMAL:
			result = TextCatalog.GetText(TextKeys.DBHJDKABIIK, string.Empty);
			break;
		default:
			result = TextCatalog.GetText(TextKeys.LOGGKCOPKLG, string.Empty);
			break;
		}
		return result;
	}

	/// <summary>
	/// Draws length characters, each uniformly from base36Digits, because Random.Range excludes its
	/// integer upper bound. A length of 4 might give "a7k0". If the result equals excluded, the
	/// builder is emptied and a fresh code is drawn.
	/// </summary>
	public static string GenerateRandomCode(int length, string excluded = "")
	{
		StringBuilder stringBuilder = new StringBuilder(length);
		bool retry;
		do
		{
			retry = false;
			for (int i = 0; i < length; i++)
			{
				int index = Random.Range(0, GameDataHub.base36Digits.Length);
				char value = GameDataHub.base36Digits[index];
				stringBuilder.Append(value);
			}
			if (stringBuilder.ToString() == excluded)
			{
				stringBuilder.Remove(0, stringBuilder.Length);
				retry = true;
			}
		}
		while (retry);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// backData is added only when it is given. The touch guard goes on before the fade, which
	/// makes IsFlickInputReady return false during the transition. NavigateToCardStatus runs once
	/// the fade-out completes.
	/// </summary>
	public static void TransitionToScreen(uint cardId, uint targetUserId, ScreenId backMenu, Dictionary<string, object> backData = null, Action onComplete = null)
	{
		GameDataHub.ScreenTransitionContext context = new GameDataHub.ScreenTransitionContext();
		context.BeforeNavigate = onComplete;
		context.SceneParameters = new Dictionary<string, object>();
		context.SceneParameters.Add("back_menu", (int)backMenu);
		context.SceneParameters.Add("mstCardId", cardId);
		context.SceneParameters.Add("targetUserId", targetUserId);
		if (backData != null)
		{
			context.SceneParameters.Add("backData", backData);
		}
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(new Action(context.NavigateToCardStatus));
	}

	/// <summary>
	/// Keeps the input order and drops ids that have no master record. minRare is inclusive: with
	/// cards of rarity 2, 3 and 5, the last two are kept.
	/// </summary>
	public static List<uint> FilterByRank(IList<uint> cardIds, int minRare = 3)
	{
		List<uint> list = new List<uint>();
		for (int i = 0; i < cardIds.Count; i++)
		{
			CardData cardData = MasterDataTable<CardData>.GetRecord(cardIds[i].ToString());
			if (cardData != null)
			{
				if (cardData.CardRare >= minRare)
				{
					list.Add(cardIds[i]);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Valid ids are 1 through the number of RarityColors. The id is zero-padded to three digits,
	/// so 4 becomes "com_symbol_004". An out-of-range id, including 0, logs an error and returns
	/// null.
	/// </summary>
	public static Sprite GetSymbolSprite(UnityUIAtlas atlas, uint symbolId)
	{
		if (symbolId < 1u || (long)symbolId > (long)GameDataHub.RarityColors.Length)
		{
			UnityEngine.Debug.LogError("UnionID " + symbolId + " OutOfBounds");
			return null;
		}
		return atlas.GetSprite(string.Format("com_symbol_{0:D3}", symbolId));
	}

	/// <summary>
	/// Returns the first card the matcher accepts, or a new empty UnitCard when none matches, so
	/// callers get a non-null card. CardList must be set first.
	/// </summary>
	private static UnitCard FindItemOrDefault(uint targetId)
	{
		GameDataHub.ApiIdMatcher matcher = new GameDataHub.ApiIdMatcher();
		matcher.TargetId = targetId;
		UnitCard unitCard = Enumerable.FirstOrDefault<UnitCard>(GameDataHub.CardList, new Func<UnitCard, bool>(matcher.MatchesTargetId));
		if (unitCard == null)
		{
			unitCard = new UnitCard();
		}
		return unitCard;
	}

	/// <summary>
	/// The checks run left to right and stop at the first false one, so InputManager is queried
	/// only when an instance exists. A single open popup is enough to block flick input.
	/// </summary>
	public static bool IsFlickInputReady()
	{
		return SingletonMonoBehaviour<InputManager>.HasInstance && InputManager.IsFlick(0) && !ScreenManager.TouchGuardEnabled && PopupManager.OpenPopupCount2 == 0;
	}

	public static void RequestReload(Action<bool> callback = null)
	{
		GameDataHub.apiClient.DownloadProfile(callback);
	}

	/// <summary>
	/// Replaces every occurrence of token in text; the caller's string itself is left unchanged.
	/// </summary>
	public static string ReplaceToken(string token, string text)
	{
		text = text.Replace(token, GameDataHub.CurrentLanguage);
		return text;
	}

	public static int Slot
	{
		get
		{
			return GameDataHub.cardRank;
		}
		private set
		{
			GameDataHub.cardRank = value;
		}
	}

	public static PageCache GetItemService()
	{
		return GameDataHub.accountService;
	}

	public static void RequestBalanceRefresh(Action<bool> callback = null)
	{
		GameDataHub.apiClient.BeginValidation(callback);
	}

	/// <summary>
	/// Shows a red two-button popup. The context carries the callback and the silent flag to
	/// OpenRegistPage8, which runs on confirm; no action is bound to the other button.
	/// </summary>
	public static void ShowConfirmPopup(Action<ActivationHost, Action> callback, bool isSilent = false)
	{
		GameDataHub.ConfirmPopupContext context = new GameDataHub.ConfirmPopupContext();
		context.PageCallback = callback;
		context.IsSilent = isSilent;
		PopupManager.ShowPopupData(TextCatalog.GetText(TextKeys.HDDKKKIEALH, string.Empty), TextCatalog.GetText(TextKeys.CJHDLADLDAO, string.Empty), (int)PopupDataConfirm.ButtonLayout.BOTH, (int)PopupDataConfirm.ButtonTint.RED, new Action(context.OpenRegistPage8), null);
	}

	/// <summary>
	/// Same confirmation as ShowConfirmPopup, but a yes opens the sign-in page to take over the
	/// account linked there (CONNECT) instead of linking this one.
	/// </summary>
	public static void ShowConfirmPopup2(Action<ActivationHost, Action> callback, bool isSilent = false)
	{
		GameDataHub.ConfirmPopupContext context = new GameDataHub.ConfirmPopupContext();
		context.PageCallback = callback;
		context.IsSilent = isSilent;
		PopupManager.ShowPopupData(TextCatalog.GetText(TextKeys.HDDKKKIEALH, string.Empty), TextCatalog.GetText(TextKeys.CJHDLADLDAO, string.Empty), (int)PopupDataConfirm.ButtonLayout.BOTH, (int)PopupDataConfirm.ButtonTint.RED, new Action(context.OpenConnectPage), null);
	}

	public static BuildEnvironment GetElnotecSdkInstance()
	{
		return GameDataHub.buildType;
	}

	/// <summary>
	/// February always allows 29 days because no year is checked. (4, 31) returns false and (2, 29)
	/// returns true.
	/// </summary>
	public static bool IsValidDate(int month, int day)
	{
		if (month < 1 || month > 12)
		{
			return false;
		}
		if (day < 1 || day > 31)
		{
			return false;
		}
		int num = 0;
		switch (month)
		{
		case 1:
		case 3:
		case 5:
		case 7:
		case 8:
		case 10:
		case 12:
			num = 31;
			break;
		case 2:
			num = 29;
			break;
		case 4:
		case 6:
		case 9:
		case 11:
			num = 30;
			break;
		default:
			num = 0;
			break;
		}
		return day <= num;
	}

	/// <summary>
	/// Looks only at layer 0 and only at the state matching stateHash. In mode JBPGHDPIKCE it
	/// returns true while normalizedTime is below 1; in mode LPJDAOKLHFL it returns true once
	/// normalizedTime reaches 1. Any other mode, a different state or a null animator returns
	/// false.
	/// </summary>
	public static bool IsAnimationFinished(Animator animator, int stateHash, int mode = 0)
	{
		if (animator != null)
		{
			AnimatorStateInfo currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.fullPathHash == stateHash)
			{
				if (mode == PJIJBOFDBDP.JBPGHDPIKCE)
				{
					if (currentAnimatorStateInfo.normalizedTime < 1f)
					{
						return true;
					}
				}
				else if (mode == PJIJBOFDBDP.LPJDAOKLHFL && currentAnimatorStateInfo.normalizedTime >= 1f)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Does nothing while Api reports itself busy. The cached exitAction is passed as the popup's
	/// exit action.
	/// </summary>
	public static void ShowExitPopup2()
	{
		if (!Api.GetIsBusy())
		{
			string title = TextKeys.CCIHPKCFPFD;
			string message = TextKeys.IIHMJPPHOCL;
			int buttonType = 8;
			if (GameDataHub.exitAction == null)
			{
				GameDataHub.exitAction = new Action(GameDataHub.CancelLocalPushes);
			}
			PopupManager.ShowPopupAppExit(title, message, null, buttonType, null, GameDataHub.exitAction, PJIJBOFDBDP.LOKGIIPMLHN);
		}
	}

	/// <summary>
	/// Calls both LocalPushManager setters before quitting, so they run before the application
	/// closes.
	/// </summary>
	private static void CancelLocalPushes()
	{
		SingletonMonoBehaviour<LocalPushManager>.Instance.SetLocalPushBPFull();
		SingletonMonoBehaviour<LocalPushManager>.Instance.SetLocalPushSPFull();
		Browser.QuitApplication();
	}

	/// <summary>
	/// Raised by SetLevel after baseCount has been written.
	/// </summary>
	public static event Action LevelChanged;

	// Set once the main menu has opened the news automatically in this session.
	public static bool IsDebugMode;

	/// <summary>
	/// Returns the currentLanguage field.
	/// </summary>
	public static string GetVersionText()
	{
		return GameDataHub.currentLanguage;
	}

	public static int GetDefaultTabIndex()
	{
		return 4;
	}

	/// <summary>
	/// Forwards to BeginRefresh with the caller's callback. ChangeSessionMode uses the same call
	/// but with no callback.
	/// </summary>
	public static void ReloadData(Action<bool> callback = null)
	{
		GameDataHub.apiClient.BeginRefresh(callback);
	}
}
