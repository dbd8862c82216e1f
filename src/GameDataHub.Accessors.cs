/*
 * Static accessors and helpers over GameDataHub's shared state. Properties read or write fields of
 * the CurrentStatus profile or plain static fields, and the Request/Load/Sync methods hand work to
 * apiClient (ActivationHost) or accountService (PageCache). Those two clients are created lazily
 * by EnsureUserSession and EnsureServerConnection, which must run before any forwarding method
 * dereferences them. ApplyEntryList stores item records, spreads their amounts into counters by
 * TargetId and then raises CardsUpdated. SetActiveSource, SetCountAndNotify and SetBonusCount
 * store a value and then raise UserDataChanged or LevelChanged, so subscribers always see the new
 * value.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using UnityEngine.UI;

public partial class GameDataHub
{
	#region Property

	public static Elnotec.BuildEnvironment CurrentBuildType
	{
		get
		{
			return buildType;
		}
		set
		{
			buildType = value;
		}
	}

	public static int ActiveSourceCount
	{
		get
		{
			// The getter dereferences CurrentStatus without the IsStatusMissing check the setter
			// uses.
			return CurrentStatus.SpTime;
		}
		set
		{
			// Writes are silently dropped while the status is missing, so a value set before the
			// profile arrives is lost rather than queued.
			if (!IsStatusMissing)
			{
				CurrentStatus.SpTime = value;
			}
		}
	}

	/// <summary>
	/// The seconds of BP recovery carried over from the last recovered point (the header's BP
	/// countdown), as ActiveSourceCount is for SP.
	/// </summary>
	public static int PlayerGold
	{
		get
		{
			return CurrentStatus.BpTime;
		}
		set
		{
			if (!IsStatusMissing)
			{
				CurrentStatus.BpTime = value;
			}
		}
	}

	public static int ActiveSourceLevel
	{
		get
		{
			return CurrentStatus.Experience;
		}
	}

	public static string CurrentLanguage
	{
		get
		{
			return currentLanguage;
		}
		set
		{
			currentLanguage = value;
		}
	}

	public static int ReadyCount
	{
		get
		{
			return CurrentStatus.SpRecoverTime;
		}
	}

	public static uint ServerLevel
	{
		get
		{
			return CurrentStatus.Level;
		}
	}

	public static uint CurrentId
	{
		get
		{
			return currentId;
		}
		set
		{
			currentId = value;
		}
	}

	public static int ActiveTotal
	{
		get
		{
			return CurrentStatus.MaxFollow;
		}
	}

	public static int ActiveCount
	{
		get
		{
			return CurrentStatus.MaxBp;
		}
	}

	public static int TotalCount
	{
		get
		{
			// Matches GetTotalCount. SetCountAndNotify or SetBonusCount change one of the two
			// parts and raise LevelChanged, while SetBaseCount and ApplyBaseCount change baseCount
			// without any notification.
			return baseCount + bonusCount;
		}
	}

	public static int FrameId
	{
		get
		{
			return bonusSlot;
		}
		private set
		{
			bonusSlot = value;
		}
	}

	#endregion // Property


	#region Methods

	public static string GetLocalizedTypeLabel(GachaListPage.RewardKind typeId)
	{
		string text = string.Empty;
		// The three label methods share the same three text keys but map different kinds onto
		// them. For example, POINT gives the JKKJFOKCJLC text here but the DBHJDKABIIK text in
		// GetLocalizedUnionLabel. Any kind not listed falls to LOGGKCOPKLG.
		switch (typeId)
		{
		case GachaListPage.RewardKind.POINT:
			text = TextCatalog.GetText(TextKeys.JKKJFOKCJLC, string.Empty);
			break;
		case GachaListPage.RewardKind.NORMAL:
			text = TextCatalog.GetText(TextKeys.DBHJDKABIIK, string.Empty);
			break;
		default:
			text = TextCatalog.GetText(TextKeys.LOGGKCOPKLG, string.Empty);
			break;
		}
		return text;
	}

	public static string GetLocalizedEventLabel(GachaListPage.RewardKind typeId)
	{
		string text = string.Empty;
		switch (typeId)
		{
		case GachaListPage.RewardKind.EVENT:
			text = TextCatalog.GetText(TextKeys.JKKJFOKCJLC, string.Empty);
			break;
		case GachaListPage.RewardKind.UNKNOWN:
			text = TextCatalog.GetText(TextKeys.DBHJDKABIIK, string.Empty);
			break;
		default:
			text = TextCatalog.GetText(TextKeys.LOGGKCOPKLG, string.Empty);
			break;
		}
		return text;
	}

	public static void ReconnectServer()
	{
		accountService.RefreshPagesLazy(null);
	}

	public static string GetLocalizedUnionLabel(GachaListPage.RewardKind typeId)
	{
		string text = string.Empty;
		switch (typeId)
		{
		case GachaListPage.RewardKind.UNION:
			text = TextCatalog.GetText(TextKeys.JKKJFOKCJLC, string.Empty);
			break;
		case GachaListPage.RewardKind.POINT:
			text = TextCatalog.GetText(TextKeys.DBHJDKABIIK, string.Empty);
			break;
		default:
			text = TextCatalog.GetText(TextKeys.LOGGKCOPKLG, string.Empty);
			break;
		}
		return text;
	}

	public static bool IsUserReady()
	{
		return apiClient.HasCacheFile();
	}

	public static void EnsureUserSession()
	{
		// Creates the client only once, so later calls keep the existing instance and whatever
		// state it holds.
		if (apiClient == null)
		{
			apiClient = new ActivationHost();
		}
	}

	public static void SetEventId(uint value)
	{
		eventId = value;
	}

	/// <summary>
	/// カードの背景を設定する
	/// </summary>
	/// <param name="atlas">使用する画像アトラス</param>
	/// <param name="image">設定するImageコンポーネント</param>
	/// <param name="cardId">カードID</param>
	/// <param name="useCardColor">カードの背景色を設定する</param>
	public static void ApplyAtlasSprite(UnityUIAtlas atlas, Image image, uint cardId, bool useCardColor = true)
	{
		image.sprite = GetSymbolSprite(atlas, cardId);
		if (useCardColor)
		{
			// RarityColors is indexed from zero while card ids start at 1, so cardId must lie in
			// 1..RarityColors.Length. A cardId of 0 wraps to uint.MaxValue under uint subtraction.
			image.color = RarityColors[cardId - 1];
		}
	}

	public static void AddRefreshed(System.Action action)
	{
		// Subscribes to the event raised at the end of ApplyEntryList. Adding the same delegate
		// twice makes it run twice per raise.
		CardsUpdated += action;
	}

	public static List<string> GetNamesByCategory(uint mstCardID)
	{
		List<string> nameList = new List<string>();
		// Collects the name of every Personal record whose card id matches, in table order. A null
		// table or no match gives an empty list, never null.
		Personal[] records = MasterDataTable<Personal>.GetAllRecords();

		if (records != null)
		{
			for (int i = 0; i < records.Length; ++i)
			{
				if (records[i].CurrentCardId() != mstCardID)
				{
					continue;
				}
				nameList.Add(records[i].ObtainPersonalNameValue());
			}
		}

		return nameList;
	}

	public static void RequestDataSync(System.Action<bool> action = null)
	{
		apiClient.UploadLevels(action);
	}

	public static uint GetEventId()
	{
		return eventId;
	}

	public static uint GetActiveSourceLimit()
	{
		return CurrentStatus.MaxLevel;
	}

	public static void ClearUserData()
	{
		apiClient.ResetToNormal();
	}

	public static void SendCardRequest2(UnitCard card, ScreenId screen)
	{
		TransitionToScreen(card.MstCardId, UserId, screen, null, null);
	}

	private static void SetBaseCount(int value)
	{
		baseCount = value;
	}

	public static Sprite GetCardSprite(UnityUIAtlas atlas, uint cardId)
	{
		// Same 1..RarityColors.Length range as the color index in ApplyAtlasSprite. Out-of-range
		// ids are logged and give null.
		if (cardId < 1 || cardId > RarityColors.Length)
		{
			Debug.LogError("mstCardID2" + cardId + "Base Layer.Bushou_Roop_B");
			return null;
		}

		return atlas.GetSprite(string.Format("back", cardId));
	}

	public static bool CanAcceptFlick()
	{
		// The HasInstance check comes first, so IsFlick is never reached when no InputManager
		// exists. A flick on pointer 0 is accepted only with the tutorial tap guard off and no
		// popup open.
		return SingletonMonoBehaviour<InputManager>.HasInstance && InputManager.IsFlick(0)
			&& !ScreenManager.TutorialTapGuardEnabled && PopupManager.CountActivePopups() == 0;
	}

	public static void LoadMainData()
	{
		accountService.TryFetchPagesRetry(null);
	}

	public static void SetSessionData(TutorialPageData value)
	{
		screenState = value;
	}

	public static int GetFrameId()
	{
		return bonusSlot;
	}

	public static void SetCurrentLanguage(string value)
	{
		currentLanguage = value;
	}

	public static List<UnitCard> GetDeckCards(int selectDeckNumber)
	{
		// An out-of-range deck index is logged and yields null rather than an empty list, so
		// callers must check for null.
		if (selectDeckNumber < 0 || selectDeckNumber >= Cards.Count)
		{
			Debug.LogError("deck index is out of range");
			return null;
		}
		return GetDeckCards(Cards[selectDeckNumber]);
	}

	private static void ApplyBaseCount(int value)
	{
		baseCount = value;
	}

	public static List<UnitCard> GetDeckCards(ResponseModel deckData)
	{
		// Each id maps to the first owned card with that master id, or to a new blank UnitCard.
		// The result therefore keeps the order and length of CardIds, and empty slots become blank
		// cards.
		return deckData.CardIds.Select(unitKeyId =>
		{
			UnitCard userCardData = CardList.FirstOrDefault(userCard => userCard.MstCardId == unitKeyId);
			if (userCardData == null)
			{
				userCardData = new UnitCard();
			}
			return userCardData;
		}).ToList<UnitCard>();
	}

	public static void RequestItemSync()
	{
		accountService.TryFetchPagesOnce(null);
	}

	public static System.DateTime ConvertUnixTime(long seconds)
	{
		return unixEpoch.AddSeconds((double)seconds).ToLocalTime();
	}

	public static PageCache GetServerConnection()
	{
		return accountService;
	}

	public static bool HasDeckCards(int deckNumber)
	{
		bool isCheck = false;
		// Only the first DeckCardSlotCount ids are checked. The result is true if any of them is
		// nonzero, and deckNumber is not range-checked here.
		for (int i = 0; i < AppStrings.DeckCardSlotCount; ++i)
		{
			if (Cards[deckNumber].CardIds[i] != 0)
			{
				isCheck = true;
			}
		}
		return isCheck;
	}

	public static string GetCurrentLanguage()
	{
		return currentLanguage;
	}

	public static int GetEntryValue(uint typeId)
	{
		int value = 0;

		// Returns 0 both when there is no list and when no record matches, so a stored amount of 0
		// cannot be told apart from a missing entry.
		if (ItemEntries == null)
		{
			return value;
		}

		for (int i = 0; i < ItemEntries.Count; ++i)
		{
			// Only the first record with a matching TargetId counts. GetRawEntries() returns this
			// same list, so the index lines up.
			if (ItemEntries[i].TargetId == typeId)
			{
				value = GetRawEntries()[i].Amount;
				break;
			}
		}

		return value;
	}

	public static void SendCardRequestForCard(UnitCard card, ScreenId screen)
	{
		TransitionToScreen(card.MstCardId, UserId, screen, null, null);
	}

	public static void RequestMainSync(System.Action<bool> action = null)
	{
		apiClient.BeginCleanupIndex(action);
	}

	public static void RequestPlayerSync(System.Action<bool> action = null)
	{
		apiClient.DownloadProfileRecord(action);
	}

	public static void SetCountAndNotify(int count)
	{
		baseCount = count;
		if (LevelChanged != null)
		{
			LevelChanged();
		}
	}

	public static void RequestItemSyncWithCallback(System.Action<bool> action = null)
	{
		apiClient.RefreshLevels(action);
	}

	public static void RequestRankSync(System.Action<bool> action = null)
	{
		apiClient.BeginExport(action);
	}

	public static List<ItemRecord> GetRawEntries()
	{
		return ItemEntries;
	}

	public static List<int> GetQuartzValues()
	{
		List<int> values = new List<int>();
		// The order RankIndex, FrameId, Slot, LastItemValue matches slots 1 to 4 in
		// ApplyQuartzToUi.
		values.Add(RankIndex);
		values.Add(FrameId);
		values.Add(Slot);
		values.Add(LastItemValue);
		return values;
	}

	public static void SetStoredText(string value)
	{
		debugUserName = value;
	}

	public static void RequestSettingsSync(System.Action<bool> action = null)
	{
		apiClient.UploadProfile(action);
	}

	public static string GenerateRandomString(int length, string lastNonce = "")
	{
		StringBuilder nonceBuilder = new StringBuilder(length);
		RandomNumberGenerator rng = RandomNumberGenerator.Create();

		bool isCheck = false;
		do
		{
			isCheck = false;
			// The loop starts at 1, so it appends length - 1 characters per attempt. Indices are
			// drawn from 1 to base36Digits.Length - 1.
			for (int i = 1; i < length; ++i)
			{
				int rndIndex = NextRandomIndex(rng, 1, base36Digits.Length);
				char c = base36Digits[rndIndex];
				nonceBuilder.Append(c);
			}

			// When the result equals the previous nonce, the builder is cleared and a fresh string
			// is drawn. This repeats until the two differ.
			if (nonceBuilder.ToString() == lastNonce)
			{
				nonceBuilder.Remove(0, nonceBuilder.Length);
				isCheck = true;
			}
		}
		while (isCheck);

		return nonceBuilder.ToString();
	}

	private static int NextRandomIndex(RandomNumberGenerator rng, int minInclusive, int maxExclusive)
	{
		// An empty or reversed range yields minInclusive instead of dividing by zero below.
		if (maxExclusive <= minInclusive)
		{
			return minInclusive;
		}
		uint range = (uint)(maxExclusive - minInclusive);
		// Rejection sampling keeps the modulo unbiased. For range 10: uint.MaxValue % 10 is 5, so
		// limit is 4294967290. Values 0..4294967289 hold exactly 429496729 of each residue, and
		// larger draws are retried.
		uint limit = uint.MaxValue - (uint.MaxValue % range);
		byte[] buffer = new byte[4];
		uint value;
		do
		{
			rng.GetBytes(buffer);
			value = BitConverter.ToUInt32(buffer, 0);
		}
		while (value >= limit);
		return minInclusive + (int)(value % range);
	}

	private static void SetCardRank(int value)
	{
		cardRank = value;
	}

	public static void ApplyQuartzToUi()
	{
		CommonUI.SetMagicQuartz1(RankIndex);
		CommonUI.SetMagicQuartz2(FrameId);
		CommonUI.SetMagicQuartz3(Slot);
		CommonUI.SetMagicQuartz4(LastItemValue);
	}

	public static int GetActiveSourceLevel()
	{
		return CurrentStatus.Experience;
	}

	public static bool IsPlayerReady()
	{
		return apiClient.HasIndexData();
	}

	public static void RequestPlayerSyncWithCallback(System.Action<bool> action = null)
	{
		apiClient.DownloadProfileRecord(action);
	}

	public static bool HasPendingRequests()
	{
		return apiClient.HasIndexFile();
	}

	public static bool IsServerConnected()
	{
		return accountService.HasHistoryPages();
	}

	public static void ApplyEntryList(List<ItemRecord> startUserDataInfo)
	{
		// Counters are reset first, so a counter whose TargetId is absent from the new list does
		// not keep its old value.
		ResetCounters();
		ItemEntries = startUserDataInfo;
		int idx = 0;
		// Scanning starts at index 0, so every record is considered. The loop bound comes
		// from GetRawEntries() but elements are read from ItemEntries, so both must refer to lists
		// of at least the same length.
		for (; idx < GetRawEntries().Count; ++idx)
		{
			uint entryType = ItemEntries[idx].TargetId;
			// TargetId is cast to int before the switch. Ids that do not match a case are ignored,
			// and a later duplicate overwrites an earlier one.
			switch ((int)entryType)
			{
			case -128:
				SetRetryCount(GetRawEntries()[idx].Amount);
				break;

			case -127:
				FrameId = ItemEntries[idx].Amount;
				break;

			case -126:
				Slot = ItemEntries[idx].Amount;
				break;

			case -125:
				LastItemValue = GetRawEntries()[idx].Amount;
				break;
			case 4:
				Tier = ItemEntries[idx].Amount;
				break;
			case 0:
				ItemIndex = GetRawEntries()[idx].Amount;
				break;
			}
		}

		// 変更通知を行う
		if (CardsUpdated != null)
		{
			CardsUpdated();
		}
	}

	public static void DisconnectServer()
	{
		accountService.ClearPageTemp();
	}

	/// <summary>
	/// 数値を漢数字にする（99まで）
	/// </summary>
	public static string ToJapaneseNumeral(int value)
	{
		// Tens above one get a digit before 十 and a zero ones digit is dropped. For example, 25
		// gives tens 2 and ones 5, so 二十五. 15 gives 十五 and 10 gives 十.
		string[] digits = { "〇", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
		if (value < 10)
		{
			return digits[value];
		}
		int tens = value / 10;
		int ones = value % 10;
		return (tens > 1 ? digits[tens] : string.Empty) + "十" + (ones > 0 ? digits[ones] : string.Empty);
	}

	public static int GetTotalCount()
	{
		return baseCount + bonusCount;
	}

	public static bool IsSourceNull()
	{
		return CurrentStatus == null;
	}

	public static void RequestTimedSync(System.Action<bool> action = null)
	{
		apiClient.BeginIndexLoad(action);
	}

	public static uint FindValueByPair(uint firstKey, uint secondKey)
	{
		PairMatchContext context = new PairMatchContext();
		context.ExpectedFirst = firstKey;
		context.ExpectedSecond = secondKey;
		List<CardData2> records = MasterDataTable<CardData2>.GetRecordList();
		// Returns TotalExp of the first record the context's predicate accepts, or 0 when none
		// does.
		CardData2 record = records.Find(context.MatchBothFirstAndSecond16);
		if (record != null)
		{
			return record.TotalExp;
		}
		return 0;
	}

	public static void RequestCancelSync(System.Action<bool> action = null)
	{
		apiClient.BeginUpload(action);
	}

	public static Coroutine LoadResourceSprite(AppStrings.ItemCategory category, uint masterId, System.Action<string, ulong, Sprite> callback)
	{
		// Without a ResourceManager the callback still runs once, with an empty name, 0 and a null
		// sprite. No coroutine starts.
		if (SingletonMonoBehaviour<ResourceManager>.Instance == null)
		{
			if (callback != null)
			{
				callback(string.Empty, 0, null);
			}
			return null;
		}

		string assetName = string.Empty;
		switch (category)
		{
		case AppStrings.ItemCategory.Billing:
			// When a master record is missing the error is logged and null is returned without
			// calling the callback, unlike the missing-manager case above.
			ItemMaster billingItem = MasterDataTable<ItemMaster>.GetRecord(masterId.ToString());
			if (billingItem != null)
			{
				assetName = billingItem.ItemName;
			}
			else
			{
				Debug.LogError("アイテムデータがありません！\nMasterId : " + masterId.ToString());
				return null;
			}
			break;
		case AppStrings.ItemCategory.Card:
			CardData card = MasterDataTable<CardData>.GetRecord(masterId.ToString());
			if (card != null)
			{
				assetName = card.CardName;
			}
			else
			{
				Debug.LogError("カードデータがありません！\nMasterId : " + masterId.ToString());
				return null;
			}
			break;
		case AppStrings.ItemCategory.Item:
		case AppStrings.ItemCategory.ItemRaid:
			ItemMaster item = MasterDataTable<ItemMaster>.GetRecord(masterId.ToString());
			if (item != null)
			{
				assetName = item.ItemName;
			}
			else
			{
				Debug.LogError("アイテムデータがありません！\nMasterId : " + masterId.ToString());
				return null;
			}
			break;
		case AppStrings.ItemCategory.MainStory:
		case AppStrings.ItemCategory.CardStory:
		case AppStrings.ItemCategory.EventStory:
			// The three story categories share one text label, and unlisted categories load with
			// an empty name.
			assetName = TextCatalog.GetText("skinship_cardstory_btn", string.Empty);
			break;
		case AppStrings.ItemCategory.Still:
			assetName = TextCatalog.GetText("common_still", string.Empty);
			break;
		case AppStrings.ItemCategory.CardExp:
			assetName = TextCatalog.GetText("common_card_exp", string.Empty);
			break;
		case AppStrings.ItemCategory.UserExp:
			assetName = TextCatalog.GetText("common_user_exp", string.Empty);
			break;
		default:
			assetName = string.Empty;
			break;
		}

		// The callback, if given, is called when loading finishes. Its first argument is
		// the name resolved above, not anything from the loaded asset.
		return SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(SpriteLoader.LoadCategorySprite(category, masterId,
			(ulong loadedId, AssetHandle handle, Sprite sprite) => { if (callback != null) callback(assetName, loadedId, sprite); }));
	}

	private static void SetSelectedIndex(int value)
	{
		rankIndex = value;
	}

	public static int GetSelectedIndex()
	{
		return rankIndex;
	}

	public static List<Vector2> ConvertToMapCoordinates(List<int> souceList)
	{
		// The adjustment runs on a copy, so the caller's list is not changed by MapAdjustmenValue.
		List<int> adjustList = new List<int>(souceList);
		PersonalMapConverter.MapAdjustmenValue(adjustList);
		return PersonalMapConverter.ConvertCoordinateList(adjustList, -114);
	}

	public static void SetActiveSource(UserProfile gameData)
	{
		CurrentStatus = gameData;
		if (UserDataChanged != null)
		{
			UserDataChanged();
		}
	}

	public static void SetBonusCount(int count)
	{
		bonusCount = count;
		if (LevelChanged != null)
		{
			LevelChanged();
		}
	}

	public static void OpenLoginUrl()
	{
		string url = string.Empty;
		// Only the Release build uses the production FAQ URL; every other build type gets the test
		// URL.
		if (CurrentBuildType == Elnotec.BuildEnvironment.Release)
		{
			url = AppStrings.FaqUrl;
		}
		else
		{
			url = AppStrings.TestFaqUrl;
		}

		Hashtable parameters = new Hashtable();
		parameters["id_token"] = GetUserSession().Locale;
		parameters["player_id"] = GetUserSession().Guild;
		// Only the user name is URL-escaped before the parameters are appended to the URL.
		parameters["user_name"] = WWW.EscapeURL(GetUserSession().Label);

		string directParameterAdd = Server.DirectParameterAdd(url, parameters);

		// System.Uri throws if the combined string is not a valid absolute URI.
		System.Uri uri = new System.Uri(directParameterAdd);
		Browser.OpenUrl(uri.AbsoluteUri);
	}

	public static string JoinCardNames(List<uint> cardIds, int minRarity = 3)
	{
		string text = string.Empty;
		StringBuilder nameBuilder = new StringBuilder();
		bool isFirst = true;
		for (int i = 0; i < cardIds.Count; i++)
		{
			CardData card = MasterDataTable<CardData>.GetRecord(cardIds[i].ToString());
			// Missing records and cards below minRarity are skipped, and the separator goes before
			// every kept name except the first. With the default 3, ids with rarities 4, 2 and 3
			// yield the first name, the separator, then the third name.
			if (card != null && card.CardRare >= minRarity)
			{
				if (!isFirst)
				{
					nameBuilder.Append(TextKeys.KHNIBGJAIIM + card.GetDisplayName());
				}
				else
				{
					nameBuilder.Append(card.GetDisplayName());
				}
				isFirst = false;
			}
		}
		text = nameBuilder.ToString();
		return text;
	}

	public static ActivationHost GetUserSession()
	{
		return apiClient;
	}

	public static void EnsureServerConnection()
	{
		// Created only once, like apiClient in EnsureUserSession.
		if (accountService == null)
		{
			accountService = new PageCache();
		}
	}

	public static void AddRefreshedHandler(System.Action action)
	{
		CardsUpdated += action;
	}

	#endregion // Methods
}
