// Every user's state, kept in memory and in one JSON file (state.json under the data folder),
// saved after each request, so it survives a restart. The classes are partial: a part that
// needs more state adds its properties in its own file (e.g. User.Story.cs); System.Text.Json
// saves every public property.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;

namespace GameServer
{
	public sealed partial class State
	{
		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { WriteIndented = true };

		private string file;

		public uint NextUserId { get; set; } = 100001;

		public ulong NextCardId { get; set; } = 1;

		public List<User> Users { get; set; } = new List<User>();

		public static State Load(string file)
		{
			State state = null;
			if (File.Exists(file))
			{
				state = JsonSerializer.Deserialize<State>(File.ReadAllText(file), Options);
			}
			state = state ?? new State();
			state.file = file;
			return state;
		}

		public void Save()
		{
			string temp = file + ".tmp";
			File.WriteAllText(temp, JsonSerializer.Serialize(this, Options));
			File.Move(temp, file, true);
		}

		public User Find(uint userId)
		{
			return Users.FirstOrDefault(u => u.UserId == userId);
		}

		/// <summary>A new user with a fresh id, login hash and password, and the starting values.</summary>
		public User Create(DateTime now)
		{
			var user = new User();
			user.UserId = NextUserId++;
			user.PlayerId = (100000000 + (user.UserId * 7919u) % 900000000u).ToString();
			user.LoginHash = RandomHex(16);
			user.Password = RandomHex(8);
			user.CreatedAt = now;
			for (int i = 0; i < User.DeckCount; i++)
			{
				user.Decks.Add(new Deck { Name = "デッキ" + (i + 1), MstCardIds = new List<uint>(new uint[User.DeckSlots]) });
			}
			Users.Add(user);
			return user;
		}

		/// <summary>Gives a card to the user, with a new user_card_id.</summary>
		public Card AddCard(User user, Card card, DateTime now)
		{
			card.UserCardId = NextCardId++;
			card.GetTime = now;
			user.Cards.Add(card);
			return card;
		}

		public static string RandomHex(int bytes)
		{
			return Convert.ToHexString(RandomNumberGenerator.GetBytes(bytes)).ToLowerInvariant();
		}
	}

	public sealed partial class User
	{
		/// <summary>The decks a user has (GameDataHub.MaxSlots) and the cards in each (AppStrings.MaxRetryCount).</summary>
		public const int DeckCount = 3;
		public const int DeckSlots = 5;

		public uint UserId { get; set; }
		public string PlayerId { get; set; }
		public string LoginHash { get; set; }
		public string Password { get; set; }
		public string UserName { get; set; }
		public string UserNickname { get; set; }
		public string Birthday { get; set; }
		public DateTime CreatedAt { get; set; }
		public DateTime LastLoginTime { get; set; }

		public string AppVersion { get; set; }
		public int DeviceCode { get; set; }
		public string DeviceName { get; set; }
		public string DeviceVersion { get; set; }
		public string PushToken { get; set; }

		/// <summary>The account link (migration/userLink): the provider's id token and access token.</summary>
		public string LinkedIdToken { get; set; }
		public string LinkedAccessToken { get; set; }

		public int Level { get; set; } = 1;
		public int Exp { get; set; }
		public int Bp { get; set; } = 5;
		public int MaxBp { get; set; } = 5;
		public int Sp { get; set; } = 100;
		public int MaxSp { get; set; } = 100;
		/// <summary>When the BP (SP) below its maximum began to count toward its next point; unset, it begins with the next request.</summary>
		public DateTime BpAt { get; set; }
		public DateTime SpAt { get; set; }
		public int Follow { get; set; }
		public int MaxFollow { get; set; } = 20;
		public int Follower { get; set; }
		public int MaxFollower { get; set; } = 50;
		public uint UnionId { get; set; }
		public uint LeaderCardId { get; set; }
		public uint FavoriteCharaId { get; set; }

		public int PaymentStone { get; set; }
		public int FreeStone { get; set; }

		/// <summary>The download version the client last reported through download/userUpdate.</summary>
		public int DownloadVersion { get; set; }

		/// <summary>The tutorial step reached; a new user stands at the first, TutorialManager.TutorialProgress.OPMovie, where
		/// StartupFlow.RunTutorialStart starts one (the first step saved, DateDL, comes after the first download).</summary>
		public int TutorialProgress { get; set; } = 102001;
		/// <summary>The dialog explanations seen (tutorial/dialogProgress), one flag per TutorialManager.EventCondition
		/// up to Max, all unseen for a new user; TutorialManager.Init keeps its manager (and shows them) while one is unseen.</summary>
		public List<bool> DialogProgress { get; set; } = new List<bool>(new bool[DialogCount]);
		public const int DialogCount = 10;
		/// <summary>The beginner missions' explanation seen (TutorialManager.BeginnerMissionTutorial sends dialog 99).</summary>
		public bool BeginnerMissionFlag { get; set; }

		/// <summary>A battle left unfinished (common/userLogin battleComeBackID); 0 for none.</summary>
		public uint BattleComeBackId { get; set; }

		/// <summary>Login bonus: the days received so far and the date of the last one (yyyy-MM-dd).</summary>
		public int LoginBonusCount { get; set; }
		public string LoginBonusDate { get; set; }

		public List<Card> Cards { get; set; } = new List<Card>();
		public List<Item> Items { get; set; } = new List<Item>();
		public List<Deck> Decks { get; set; } = new List<Deck>();

		public int ItemCount(uint mstItemId)
		{
			Item item = Items.FirstOrDefault(i => i.MstItemId == mstItemId);
			return item == null ? 0 : item.Count;
		}

		public void AddItem(uint mstItemId, int count)
		{
			Item item = Items.FirstOrDefault(i => i.MstItemId == mstItemId);
			if (item == null)
			{
				item = new Item { MstItemId = mstItemId };
				Items.Add(item);
			}
			item.Count += count;
		}

		/// <summary>The item lists' rows: the items held, then the stones as mst_item 1 (free) and 2 (paid), which GameDataHub.GetEntryValue counts.</summary>
		public List<object> ItemsWire()
		{
			return Items.Concat(new[] { new Item { MstItemId = 1, Count = FreeStone }, new Item { MstItemId = 2, Count = PaymentStone } })
				.Select(i => (object)i.Wire(UserId)).ToList();
		}

		/// <summary>The seconds one BP (SP) takes to come back.</summary>
		public const int RecoverSeconds = 300;

		/// <summary>Gives back the BP and SP that the time since they were last short has refilled, a point per RecoverSeconds.</summary>
		public void Recover(DateTime now)
		{
			int bp = Bp, sp = Sp;
			BpAt = Refill(ref bp, MaxBp, BpAt, now);
			SpAt = Refill(ref sp, MaxSp, SpAt, now);
			Bp = bp;
			Sp = sp;
		}

		private static DateTime Refill(ref int points, int max, DateTime since, DateTime now)
		{
			if (points >= max || since == default(DateTime)) return now;
			int gained = (int)Math.Min(max - points, Math.Max(0, (now - since).TotalSeconds) / RecoverSeconds);
			points += gained;
			return points >= max ? now : since.AddSeconds(gained * RecoverSeconds);
		}

		/// <summary>The userData record (UserProfile keys).</summary>
		public Dictionary<string, object> UserData(DateTime now, DataFiles files)
		{
			return new Dictionary<string, object>
			{
				{ "user_id", UserId },
				{ "player_id", uint.Parse(PlayerId) },
				{ "user_nickname", UserNickname },
				{ "user_name", UserName },
				{ "birthday", Birthday },
				{ "mst_union_id", UnionId },
				{ "mst_card_id", LeaderCardId },
				{ "favorite_chara_id", FavoriteCharaId },
				{ "user_exp", Exp },
				{ "user_level", Level },
				// The top user level (mst_user_level), where MainMenuHeader's EXP bar ends.
				{ "maxLevel", MenuData.Table(files, "mst_user_level").Select(l => MenuData.Int(l, "user_level")).DefaultIfEmpty(Level).Max() },
				{ "user_max_bp", MaxBp },
				{ "user_bp", Bp },
				// The seconds since the last BP (SP) came back, which CommonUI's countdowns start from.
				{ "user_bp_time", Bp < MaxBp ? (int)(now - BpAt).TotalSeconds : 0 },
				// The seconds one BP (SP) takes to come back; CommonUI divides by them.
				{ "BpRecoverTime", RecoverSeconds },
				{ "user_max_sp", MaxSp },
				{ "user_sp", Sp },
				{ "user_sp_time", Sp < MaxSp ? (int)(now - SpAt).TotalSeconds : 0 },
				{ "SpRecoverTIme", RecoverSeconds },
				{ "user_max_follower", MaxFollower },
				{ "user_follower", Follower },
				{ "user_max_follow", MaxFollow },
				{ "user_follow", Follow },
				{ "download_version", DownloadVersion },
				{ "app_version", AppVersion },
				{ "device_code", DeviceCode },
				{ "device_name", DeviceName },
				{ "device_version", DeviceVersion },
				{ "login_hash", LoginHash },
				{ "last_login_time", (LastLoginTime == default(DateTime) ? now : LastLoginTime).ToString("yyyy-MM-dd HH:mm:ss") },
			};
		}

		/// <summary>dialogTurtorialProgress: DialogProgress as 0/1, a user stored with fewer flags having the rest unseen.</summary>
		public string DialogFlags()
		{
			while (DialogProgress.Count < DialogCount)
			{
				DialogProgress.Add(false);
			}
			return string.Join(",", DialogProgress.Select(done => done ? "1" : "0"));
		}

		/// <summary>The user's part of every answer, as Api.ApplyUserData reads it.</summary>
		public Dictionary<string, object> Wire(DateTime now, DataFiles files)
		{
			return new Dictionary<string, object>
			{
				{ "userData", UserData(now, files) },
				{ "userCardDataList", Cards.Select(c => c.Wire(UserId)).ToList() },
				{ "userItemDataList", ItemsWire() },
				{ "userDeckDataList", Decks.Select(d => d.Wire(this)).ToList() },
				{ "paymentStoneCount", PaymentStone },
				{ "freeStoneCount", FreeStone },
			};
		}
	}

	public sealed partial class Card
	{
		public ulong UserCardId { get; set; }
		public uint MstCardId { get; set; }
		public int Level { get; set; } = 1;
		public int Hp { get; set; }
		public int Atk { get; set; }
		public int Def { get; set; }
		public int Spd { get; set; }
		public int Exp { get; set; }
		public int EvolutionState { get; set; }
		public int LimitBreakNum { get; set; }
		public int MaxLevel { get; set; }
		public int MaxLimitBreakNum { get; set; }
		public int BreakawayState { get; set; }
		public bool Locked { get; set; }
		public DateTime GetTime { get; set; }

		/// <summary>Further UnitCard keys a part sets as they are (e.g. personal_value_list).</summary>
		public Dictionary<string, object> Extra { get; set; } = new Dictionary<string, object>();

		/// <summary>The card's power in a deck's totalPower: its four stats added.</summary>
		public int Power
		{
			get { return Hp + Atk + Def + Spd; }
		}

		/// <summary>A userCardDataList entry (UnitCard keys).</summary>
		public Dictionary<string, object> Wire(uint userId)
		{
			var wire = new Dictionary<string, object>
			{
				{ "user_card_id", UserCardId },
				{ "user_id", userId },
				{ "mst_card_id", MstCardId },
				{ "level", Level },
				{ "hp", Hp },
				{ "atk", Atk },
				{ "def", Def },
				{ "spd", Spd },
				{ "exp", Exp },
				{ "evolution_state", EvolutionState },
				{ "limit_break_num", LimitBreakNum },
				{ "max_level", MaxLevel },
				{ "max_limit_break_num", MaxLimitBreakNum },
				{ "breakaway_state", BreakawayState },
				{ "lock_flg", Locked ? 1 : 0 },
				{ "getTime", GetTime.ToString("yyyy-MM-dd HH:mm:ss") },
				// The card screens read these two lists without a null check (CardList,
				// PersonalMapMenu); a card no skinship has touched has five zeros and no bonus.
				{ "personal_value_list", new List<int>(new int[5]) },
				{ "personal_bonus_ids", new List<uint>() },
			};
			foreach (KeyValuePair<string, object> pair in Extra)
			{
				wire[pair.Key] = pair.Value;
			}
			return wire;
		}
	}

	public sealed partial class Item
	{
		public uint MstItemId { get; set; }
		public int Count { get; set; }

		/// <summary>A userItemDataList entry (ItemRecord keys).</summary>
		public Dictionary<string, object> Wire(uint userId)
		{
			return new Dictionary<string, object>
			{
				{ "id", MstItemId },
				{ "user_id", userId },
				{ "mst_item_id", MstItemId },
				{ "count", Count },
			};
		}
	}

	public sealed partial class Deck
	{
		public string Name { get; set; }

		/// <summary>The mst_card_id in each slot; 0 for an empty slot.</summary>
		public List<uint> MstCardIds { get; set; } = new List<uint>();

		/// <summary>A userDeckDataList entry (ResponseModel keys).</summary>
		public Dictionary<string, object> Wire(User user)
		{
			List<Card> cards = MstCardIds.Where(id => id != 0)
				.Select(id => user.Cards.FirstOrDefault(c => c.MstCardId == id))
				.Where(c => c != null).ToList();
			return new Dictionary<string, object>
			{
				{ "deckName", Name },
				{ "totalPower", cards.Sum(c => c.Power) },
				{ "mstCardIDs", MstCardIds },
				{ "userCardList", cards.Select(c => c.Wire(user.UserId)).ToList() },
			};
		}
	}
}
