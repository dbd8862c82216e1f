// The cards part's endpoints: the card status (card/cardDetail, card/cardLock), deck edit
// (unit/unitList, unit/unitSave), leaving cards (unit/sale), the album (album/albumList,
// album/detail, album/addAlbum, album/releaseAlbum), skinship (skinship/process, its tutorial
// twin tutorial/skinshipProcess, skinship/evolution) and the breakaway of skin cards
// (skinship/breakawayCardList, skinship/releaseBreakaway), and the tutorial's card list
// (tutorial/cardList).
//
// Rules, from the masters (card/mst_card, card/mst_card_level, card/mst_chara,
// item/mst_item, skinship/mst_personal, skinship/mst_personal_bonus,
// skinship/mst_personal_status) and the card stories (server/story/mst_card_story):
// - a card's personal values are one per mst_personal row of the card (in id order), sent as
//   personal_value_list padded to the five axes of the client's radar; personal_value_total is
//   the rate 0-100 of the values against their personal_max_value;
// - skinship: perfume k (skinshipPoint1..4) is the item 9+k; each one used raises the card's
//   k-th personal value by the item's item_value, up to personal_max_value, and the values past
//   the fourth (the fifth axis) by the item_value of every perfume used; a personal bonus opens
//   once its value reaches personal_bonus_value and adds its personal_status_value to HP, ATK,
//   DEF or SPD (status kinds 1-4); the card can evolve (evolution_state 1) once every value is at
//   its maximum and the master names an evolution_card_id; the bottle is the number of perfume
//   kinds mixed (AppStrings.RankTier 1 bronze to 4 gold sp); the card stories whose
//   necessary_personal the new rate reaches are the newly opened ones;
// - the album takes cards out of the owned list (album/addAlbum) and gives them back
//   (album/releaseAlbum); it lists every card of every character, owned or in the album ones
//   with their id and the others with id 0;
// - leaving (unit/sale) removes the cards and gives the items of their sale_item_count
//   ("item,count");
// - scripts: "<kind>_<mst_card_id>" when data/scenario has it, else "<kind>_common".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public static partial class Endpoints
	{
		// ---- card status ---------------------------------------------------------------------

		/// <summary>CardStatus.Init (no cardParam): the card of a user (targetUserID, the player's own when 0, or an NPC) as cardData.</summary>
		[Endpoint("card/cardDetail")]
		private static Dictionary<string, object> CardsCardDetail(Call call)
		{
			User user = call.RequireUser();
			uint targetId = call.UInt("targetUserID");
			User target = targetId == 0 || targetId == user.UserId ? user : call.State.Find(targetId);
			// A player the server plays itself (a helper, a PvP opponent) holds its deck's cards.
			BattleBook.Npc npc = target == null ? BattleBook.NpcById(call.Files, targetId) : null;
			if (npc != null)
			{
				target = new User { UserId = npc.UserId };
				target.Cards.AddRange(npc.CardIds.Select(id => PresentBox.NewCard(call.Files, id)));
			}
			if (target == null)
			{
				throw ApiError.Invalid("ユーザーが見つかりません。");
			}
			CardBook.Refresh(call, target);
			uint mstCardId = call.UInt("mstCardID");
			Card card = target.Cards.FirstOrDefault(c => c.MstCardId == mstCardId) ?? target.AlbumCards.FirstOrDefault(c => c.MstCardId == mstCardId);
			if (card == null)
			{
				throw ApiError.Invalid("カードが見つかりません。");
			}
			CardBook.Refresh(call, user);
			return new Dictionary<string, object>
			{
				{ "cardData", card.Wire(target.UserId) },
			};
		}

		/// <summary>CardStatus.OnCardLock (and the gacha emission list): switches a card's lock; lock_flg is the new state.</summary>
		[Endpoint("card/cardLock")]
		private static Dictionary<string, object> CardsCardLock(Call call)
		{
			User user = call.RequireUser();
			Card card = CardBook.Owned(user, call.UInt("mstCardID"));
			card.Locked = !card.Locked;
			CardBook.Refresh(call, user);
			return new Dictionary<string, object>
			{
				{ "mst_card_id", card.MstCardId },
				{ "lock_flg", card.Locked ? 1 : 0 },
			};
		}

		// ---- deck edit -----------------------------------------------------------------------

		/// <summary>UnitEditGroup.ReqUnitList: the decks and the owned cards (userDeckDataList, userCardDataList).</summary>
		[Endpoint("unit/unitList")]
		private static Dictionary<string, object> CardsUnitList(Call call)
		{
			User user = call.RequireUser();
			CardBook.Refresh(call, user);
			return CardBook.Lists(call, user);
		}

		/// <summary>
		/// UnitEditGroup.Save: the cards of one deck (deckID from 1, mstCardID1..n, 0 an empty
		/// slot). Every card must be owned and in the deck once; the first deck keeps a card.
		/// </summary>
		[Endpoint("unit/unitSave")]
		private static Dictionary<string, object> CardsUnitSave(Call call)
		{
			User user = call.RequireUser();
			int deckIndex = call.Int("deckID") - 1;
			if (deckIndex < 0 || deckIndex >= user.Decks.Count)
			{
				throw ApiError.BadRequest("no deck " + call.Str("deckID"));
			}
			var ids = new List<uint>();
			for (int slot = 1; call.Has("mstCardID" + slot); slot++)
			{
				ids.Add(call.UInt("mstCardID" + slot));
			}
			if (ids.Count > User.DeckSlots)
			{
				throw ApiError.BadRequest("too many cards");
			}
			List<uint> cards = ids.Where(id => id != 0).ToList();
			if (cards.Distinct().Count() != cards.Count)
			{
				throw ApiError.Invalid("同じカードは編成できません。");
			}
			foreach (uint id in cards)
			{
				CardBook.Owned(user, id);
			}
			if (deckIndex == 0 && cards.Count == 0)
			{
				throw ApiError.Invalid("部隊1にはカードを1枚以上編成してください。");
			}
			// Filled cards first, as the client packs them; the deck keeps its slot count.
			var slots = new List<uint>(cards);
			while (slots.Count < User.DeckSlots)
			{
				slots.Add(0);
			}
			user.Decks[deckIndex].MstCardIds = slots;
			CardBook.Refresh(call, user);
			return CardBook.Lists(call, user);
		}

		/// <summary>
		/// CharaLeave.ReqLeaveChara: the cards of mstCardIDs ("12,7,40") leave; none may be locked
		/// or in a deck. Each gives the items of its sale_item_count.
		/// </summary>
		[Endpoint("unit/sale")]
		private static Dictionary<string, object> CardsSale(Call call)
		{
			User user = call.RequireUser();
			List<uint> ids = CardBook.IdList(call.Str("mstCardIDs"));
			CardBook.CheckMovable(user, ids);
			var items = new List<object>();
			foreach (uint id in ids)
			{
				JsonObject master = CardBook.Master(call, id);
				user.Cards.RemoveAll(c => c.MstCardId == id);
				List<int> sale = CardBook.Numbers(MenuData.Str(master, "sale_item_count"));
				for (int i = 0; i + 1 < sale.Count; i += 2)
				{
					user.AddItem((uint)sale[i], sale[i + 1]);
					items.Add(new Dictionary<string, object> { { "mst_item_id", (uint)sale[i] }, { "count", sale[i + 1] } });
				}
			}
			CardBook.Refresh(call, user);
			Dictionary<string, object> result = CardBook.Lists(call, user);
			result["saleItemList"] = items;
			return result;
		}

		// ---- album ---------------------------------------------------------------------------

		/// <summary>
		/// AlbumRequester.RunAPI: one entry a character (ScreenModel: mstCharaID, subheadName,
		/// userCardList of GameDataRecord: mstCardID, cardNo, albumFlg), in union then union order.
		/// </summary>
		[Endpoint("album/albumList")]
		private static Dictionary<string, object> CardsAlbumList(Call call)
		{
			User user = call.RequireUser();
			List<JsonObject> cards = MenuData.Table(call.Files, "card/mst_card");
			var list = new List<object>();
			foreach (JsonObject chara in MenuData.Table(call.Files, "card/mst_chara")
				.OrderBy(c => MenuData.UInt(c, "mst_union_id")).ThenBy(c => MenuData.Int(c, "union_sort")))
			{
				uint charaId = MenuData.UInt(chara, "mst_chara_id");
				var entries = new List<object>();
				foreach (JsonObject card in cards.Where(c => MenuData.UInt(c, "mst_chara_id") == charaId).OrderBy(c => MenuData.UInt(c, "card_no")))
				{
					uint id = MenuData.UInt(card, "mst_card_id");
					bool inAlbum = user.AlbumCards.Any(c => c.MstCardId == id);
					bool known = inAlbum || user.Cards.Any(c => c.MstCardId == id);
					entries.Add(new Dictionary<string, object>
					{
						{ "mstCardID", known ? id : 0u },
						{ "cardNo", MenuData.UInt(card, "card_no") },
						{ "albumFlg", inAlbum ? 1 : 0 },
					});
				}
				list.Add(new Dictionary<string, object>
				{
					{ "mstCharaID", charaId },
					{ "subheadName", MenuData.Str(chara, "chara_name") },
					{ "userCardList", entries },
				});
			}
			CardBook.Refresh(call, user);
			return new Dictionary<string, object>
			{
				{ "albumList", list },
			};
		}

		/// <summary>
		/// AlbumCharaCardSelect.ReqCardDetail: the user's card of cardNo (owned or in the album) as
		/// UserCardData, and haveEvolutionFlg (1 when the user also has its evolved card).
		/// </summary>
		[Endpoint("album/detail")]
		private static Dictionary<string, object> CardsAlbumDetail(Call call)
		{
			User user = call.RequireUser();
			uint cardNo = call.UInt("cardNo");
			JsonObject master = MenuData.Table(call.Files, "card/mst_card").FirstOrDefault(c => MenuData.UInt(c, "card_no") == cardNo);
			if (master == null)
			{
				throw ApiError.BadRequest("no card number " + cardNo);
			}
			uint id = MenuData.UInt(master, "mst_card_id");
			CardBook.Refresh(call, user);
			Card card = user.Cards.FirstOrDefault(c => c.MstCardId == id) ?? user.AlbumCards.FirstOrDefault(c => c.MstCardId == id);
			if (card == null)
			{
				throw ApiError.Invalid("カードが見つかりません。");
			}
			uint evolved = MenuData.UInt(master, "evolution_card_id");
			bool haveEvolution = evolved != 0 && (user.Cards.Any(c => c.MstCardId == evolved) || user.AlbumCards.Any(c => c.MstCardId == evolved));
			return new Dictionary<string, object>
			{
				{ "UserCardData", card.Wire(user.UserId) },
				{ "haveEvolutionFlg", haveEvolution ? 1 : 0 },
			};
		}

		/// <summary>AddAlbum.ReqAddAlbum: the cards of mstCardIDs ("3,17") go from the owned list into the album.</summary>
		[Endpoint("album/addAlbum")]
		private static Dictionary<string, object> CardsAddAlbum(Call call)
		{
			User user = call.RequireUser();
			List<uint> ids = CardBook.IdList(call.Str("mstCardIDs"));
			CardBook.CheckMovable(user, ids);
			CardBook.Refresh(call, user);
			foreach (uint id in ids)
			{
				List<Card> moved = user.Cards.Where(c => c.MstCardId == id).ToList();
				user.Cards.RemoveAll(c => c.MstCardId == id);
				if (!user.AlbumCards.Any(c => c.MstCardId == id))
				{
					user.AlbumCards.Add(moved[0]);
				}
			}
			return CardBook.Lists(call, user);
		}

		/// <summary>CardStatus.ReqRemoveAlbum: the album card of mstCardID goes back to the owned cards.</summary>
		[Endpoint("album/releaseAlbum")]
		private static Dictionary<string, object> CardsReleaseAlbum(Call call)
		{
			User user = call.RequireUser();
			uint id = call.UInt("mstCardID");
			Card card = user.AlbumCards.FirstOrDefault(c => c.MstCardId == id);
			if (card == null)
			{
				throw ApiError.Invalid("アルバムにないカードです。");
			}
			user.AlbumCards.Remove(card);
			user.Cards.Add(card);
			CardBook.Refresh(call, user);
			return CardBook.Lists(call, user);
		}

		// ---- skinship ------------------------------------------------------------------------

		/// <summary>
		/// SkinShipTransferPerfumeMenu.ApiSkinShipResult: uses the perfumes (skinshipPoint1..4)
		/// on the card of userCardID and answers skinshipResult (SkinshipResult2).
		/// </summary>
		[Endpoint("skinship/process")]
		private static Dictionary<string, object> CardsSkinshipProcess(Call call)
		{
			return CardBook.Skinship(call, call.RequireUser(), false);
		}

		/// <summary>
		/// The tutorial's skinship (SkinShipTransferPerfumeMenu and TutorialManager, which sends
		/// every id and point as 0): as skinship/process, with the user's first card when no card
		/// is named, and no perfume used up.
		/// </summary>
		[Endpoint("tutorial/skinshipProcess")]
		private static Dictionary<string, object> CardsTutorialSkinshipProcess(Call call)
		{
			return CardBook.Skinship(call, call.RequireUser(), true);
		}

		/// <summary>
		/// SkinShipCardStatusMenu.OnEvolution: an evolvable card (evolution_state 1) becomes its
		/// master's evolution_card_id (evolution_state 2, the new master's stats, its top level plus
		/// the levels the card's limit breaks added, the decks following it); evolutionDetail
		/// (CardDataRecord) names the awakening script.
		/// </summary>
		[Endpoint("skinship/evolution")]
		private static Dictionary<string, object> CardsSkinshipEvolution(Call call)
		{
			User user = call.RequireUser();
			Card card = CardBook.Named(user, call.Long("userCardID"), call.UInt("mstCardID"));
			JsonObject master = CardBook.Master(call, card.MstCardId);
			uint evolvedId = MenuData.UInt(master, "evolution_card_id");
			if (card.EvolutionState != 1 || evolvedId == 0)
			{
				throw ApiError.Invalid("このカードはまだ覚醒できません。");
			}
			uint baseId = card.MstCardId;
			Card evolved = PresentBox.NewCard(call.Files, evolvedId);
			card.MstCardId = evolvedId;
			card.Hp = evolved.Hp + card.PersonalHp;
			card.Atk = evolved.Atk + card.PersonalAtk;
			card.Def = evolved.Def + card.PersonalDef;
			card.Spd = evolved.Spd + card.PersonalSpd;
			card.MaxLevel += evolved.MaxLevel - PresentBox.NewCard(call.Files, baseId).MaxLevel;
			// The level stays, so the EXP is raised to at least the level's start in the new rarity's table.
			int rare = MenuData.Int(CardBook.Master(call, evolvedId), "card_rare");
			card.Exp = Math.Max(card.Exp, MenuData.Table(call.Files, "card/mst_card_level")
				.Where(l => MenuData.Int(l, "card_lv") == card.Level && MenuData.Int(l, "card_rare") == rare)
				.Select(l => (int)MenuData.Long(l, "total_exp")).FirstOrDefault());
			card.EvolutionState = 2;
			foreach (Deck deck in user.Decks)
			{
				for (int i = 0; i < deck.MstCardIds.Count; i++)
				{
					if (deck.MstCardIds[i] == baseId)
					{
						deck.MstCardIds[i] = evolvedId;
					}
				}
			}
			CardBook.Refresh(call, user);
			return new Dictionary<string, object>
			{
				{ "evolutionDetail", new Dictionary<string, object>
					{
						{ "evolution_script", CardBook.Script(call, "awakening", evolvedId) },
						{ "userCardData", card.Wire(user.UserId) },
					} },
			};
		}

		/// <summary>CardSelectBase.BreakAwayListCheckAsync: the cards whose breakaway can be released (breakaway_state 2).</summary>
		[Endpoint("skinship/breakawayCardList")]
		private static Dictionary<string, object> CardsBreakawayCardList(Call call)
		{
			User user = call.RequireUser();
			CardBook.Refresh(call, user);
			return new Dictionary<string, object>
			{
				{ "breakawayCardIDs", user.Cards.Where(c => c.BreakawayState == CardBook.BreakawayReleasable).Select(c => c.MstCardId).Distinct().ToList() },
			};
		}

		/// <summary>CardSelectBase ApiCallbackHandler.RequestReleaseBreakaway: releases one card (mstCardID) and names its script (scriptName).</summary>
		[Endpoint("skinship/releaseBreakaway")]
		private static Dictionary<string, object> CardsReleaseBreakaway(Call call)
		{
			User user = call.RequireUser();
			uint id = call.UInt("mstCardID");
			Card card = user.Cards.FirstOrDefault(c => c.MstCardId == id && c.BreakawayState == CardBook.BreakawayReleasable);
			if (card == null)
			{
				throw ApiError.Invalid("脱退を解除できるカードではありません。");
			}
			card.BreakawayState = 0;
			CardBook.Refresh(call, user);
			return new Dictionary<string, object>
			{
				{ "scriptName", CardBook.Script(call, "away", id) },
			};
		}

		/// <summary>CardSelectBase.Filtering2Routine, in the tutorial: the owned cards and the decks.</summary>
		[Endpoint("tutorial/cardList")]
		private static Dictionary<string, object> CardsTutorialCardList(Call call)
		{
			User user = call.RequireUser();
			CardBook.Refresh(call, user);
			return CardBook.Lists(call, user);
		}
	}

	public sealed partial class User
	{
		/// <summary>The cards put into the album (album/addAlbum): out of the owned list until released.</summary>
		public List<Card> AlbumCards { get; set; } = new List<Card>();
	}

	public sealed partial class Card
	{
		/// <summary>The personal values, one per mst_personal row of the card in id order (skinship raises them).</summary>
		public List<int> PersonalValues { get; set; } = new List<int>();

		/// <summary>The personal bonuses opened (mst_personal_bonus_id).</summary>
		public List<uint> PersonalBonusIds { get; set; } = new List<uint>();

		/// <summary>What the opened bonuses added to the stats (kept over an evolution).</summary>
		public int PersonalHp { get; set; }
		public int PersonalAtk { get; set; }
		public int PersonalDef { get; set; }
		public int PersonalSpd { get; set; }
	}

	/// <summary>The cards part's rules, shared by its endpoints.</summary>
	public static class CardBook
	{
		/// <summary>The five axes of the client's personal map (PersonalMapConverter.MAP_ANGLE_COUNT).</summary>
		public const int MapAxes = 5;

		/// <summary>The first perfume item; perfume k is item PerfumeItem + k - 1.</summary>
		public const uint PerfumeItem = 10;
		public const int PerfumeKinds = 4;

		/// <summary>AppStrings.BreakAwayState: 1 away, 2 back and releasable.</summary>
		public const int BreakawayReleasable = 2;

		public static JsonObject Master(Call call, uint mstCardId)
		{
			JsonObject master = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", mstCardId);
			if (master == null)
			{
				throw ApiError.BadRequest("no card " + mstCardId);
			}
			return master;
		}

		/// <summary>The user's owned card of a master id, else an error answer.</summary>
		public static Card Owned(User user, uint mstCardId)
		{
			Card card = user.Cards.FirstOrDefault(c => c.MstCardId == mstCardId);
			if (card == null)
			{
				throw ApiError.Invalid("カードが見つかりません。");
			}
			return card;
		}

		/// <summary>The card of userCardID when it is named, else the owned card of mstCardID.</summary>
		public static Card Named(User user, long userCardId, uint mstCardId)
		{
			Card card = userCardId != 0 ? user.Cards.FirstOrDefault(c => (long)c.UserCardId == userCardId) : null;
			if (card == null || (mstCardId != 0 && card.MstCardId != mstCardId))
			{
				card = Owned(user, mstCardId);
			}
			return card;
		}

		/// <summary>"12,7,40" as ids; an empty or bad list is an error answer.</summary>
		public static List<uint> IdList(string text)
		{
			var ids = new List<uint>();
			foreach (int number in Numbers(text))
			{
				if (number <= 0)
				{
					throw ApiError.BadRequest("bad card id");
				}
				ids.Add((uint)number);
			}
			if (ids.Count == 0)
			{
				throw ApiError.BadRequest("no cards");
			}
			return ids.Distinct().ToList();
		}

		public static List<int> Numbers(string text)
		{
			var numbers = new List<int>();
			foreach (string part in (text ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				int number;
				if (!int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
				{
					throw ApiError.BadRequest("bad number " + part);
				}
				numbers.Add(number);
			}
			return numbers;
		}

		/// <summary>Cards that leave the owned list (sale, album) must be owned, unlocked and in no deck.</summary>
		public static void CheckMovable(User user, List<uint> ids)
		{
			foreach (uint id in ids)
			{
				Card card = Owned(user, id);
				if (card.Locked)
				{
					throw ApiError.Invalid("ロック中のカードは選べません。");
				}
				if (user.Decks.Any(d => d.MstCardIds.Contains(id)))
				{
					throw ApiError.Invalid("部隊に編成中のカードは選べません。");
				}
			}
		}

		/// <summary>The decks and the owned cards, as UnitEditGroup.SuccessUnitList reads them.</summary>
		public static Dictionary<string, object> Lists(Call call, User user)
		{
			return new Dictionary<string, object>
			{
				{ "userDeckDataList", user.Decks.Select(d => (object)d.Wire(user)).ToList() },
				{ "userCardDataList", user.Cards.Select(c => (object)c.Wire(user.UserId)).ToList() },
			};
		}

		/// <summary>A script of a kind for a card: its own when data/scenario has it, else the kind's common one.</summary>
		public static string Script(Call call, string kind, uint mstCardId)
		{
			string own = kind + "_" + mstCardId.ToString(CultureInfo.InvariantCulture);
			return call.Files.ReadText("scenario/" + own + ".txt") != null ? own : kind + "_common";
		}

		/// <summary>The mst_personal rows of a card, in id order; an evolved card without rows of its own keeps its base card's.</summary>
		public static List<JsonObject> Personals(Call call, uint mstCardId)
		{
			List<JsonObject> rows = MenuData.Table(call.Files, "skinship/mst_personal");
			List<JsonObject> own = rows.Where(p => MenuData.UInt(p, "mst_card_id") == mstCardId).OrderBy(p => MenuData.UInt(p, "mst_personal_id")).ToList();
			uint baseCardId = BaseCardId(call, mstCardId);
			if (own.Count > 0 || baseCardId == mstCardId)
			{
				return own;
			}
			return Personals(call, baseCardId);
		}

		/// <summary>The base card's id of an evolved card (the card whose evolution_card_id it is); else the id itself.</summary>
		public static uint BaseCardId(Call call, uint mstCardId)
		{
			JsonObject baseCard = MenuData.Table(call.Files, "card/mst_card").FirstOrDefault(c => MenuData.UInt(c, "evolution_card_id") == mstCardId);
			return mstCardId == 0 || baseCard == null ? mstCardId : MenuData.UInt(baseCard, "mst_card_id");
		}

		/// <summary>The personal rate 0-100 of values against the rows' maximums.</summary>
		public static double Rate(List<JsonObject> personals, List<int> values)
		{
			long max = personals.Sum(p => MenuData.Long(p, "personal_max_value"));
			if (max <= 0)
			{
				return 0;
			}
			long sum = 0;
			for (int i = 0; i < personals.Count && i < values.Count; i++)
			{
				sum += values[i];
			}
			return Math.Round(sum * 100.0 / max, 1);
		}

		/// <summary>
		/// Puts the UnitCard keys that the card screens read and no other part sets into each
		/// card's Extra: card_no, skill_info, the personal values, total and bonuses, and the card
		/// story counts (max_story_count, open_story_count).
		/// </summary>
		public static void Refresh(Call call, User user)
		{
			foreach (Card card in user.Cards.Concat(user.AlbumCards))
			{
				JsonObject master = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", card.MstCardId);
				if (master == null)
				{
					continue;
				}
				List<JsonObject> personals = Personals(call, card.MstCardId);
				while (card.PersonalValues.Count < personals.Count)
				{
					card.PersonalValues.Add(0);
				}
				var values = new List<int>(card.PersonalValues);
				while (values.Count < MapAxes)
				{
					values.Add(0);
				}
				double rate = Rate(personals, card.PersonalValues);
				List<JsonObject> stories = StoryBook.CardStories(call, card.MstCardId);
				card.Extra["card_no"] = MenuData.UInt(master, "card_no");
				card.Extra["skill_info"] = Endpoints.GachaSkillInfo(call.Files, master);
				card.Extra["personal_value_list"] = values;
				card.Extra["personal_value_total"] = rate;
				card.Extra["personal_bonus_ids"] = new List<uint>(card.PersonalBonusIds);
				card.Extra["max_story_count"] = stories.Count;
				card.Extra["open_story_count"] = stories.Count(s => rate >= MenuData.Int(s, "necessary_personal"));
			}
		}

		/// <summary>skinship/process and tutorial/skinshipProcess (see the file's head for the rules).</summary>
		public static Dictionary<string, object> Skinship(Call call, User user, bool tutorial)
		{
			long userCardId = call.Long("userCardID");
			uint mstCardId = call.UInt("mstCardID");
			Card card;
			if (tutorial && userCardId == 0 && mstCardId == 0)
			{
				// The card the tutorial's skinship raised (its replay, as a resume at SkinshipADVStart or SkinshipResult sends), else the first.
				card = user.Cards.OrderByDescending(c => c.PersonalValues.Sum()).ThenBy(c => c.UserCardId).FirstOrDefault();
				if (card == null)
				{
					throw ApiError.Invalid("カードが見つかりません。");
				}
			}
			else
			{
				card = Named(user, userCardId, mstCardId);
			}
			var points = new int[PerfumeKinds];
			for (int k = 0; k < PerfumeKinds; k++)
			{
				points[k] = call.Int("skinshipPoint" + (k + 1));
				if (points[k] < 0)
				{
					throw ApiError.BadRequest("bad skinshipPoint" + (k + 1));
				}
				if (!tutorial && points[k] > user.ItemCount(PerfumeItem + (uint)k))
				{
					throw ApiError.Invalid("香水が足りません。");
				}
			}
			if (!tutorial && points.Sum() == 0)
			{
				throw ApiError.Invalid("香水を選んでください。");
			}
			Refresh(call, user);
			List<JsonObject> personals = Personals(call, card.MstCardId);
			double rateBefore = Rate(personals, card.PersonalValues);
			long mixed = 0;
			for (int k = 0; k < PerfumeKinds; k++)
			{
				if (points[k] == 0)
				{
					continue;
				}
				if (!tutorial)
				{
					user.AddItem(PerfumeItem + (uint)k, -points[k]);
				}
				if (k >= personals.Count)
				{
					continue;
				}
				JsonObject item = MenuData.Find(call.Files, "item/mst_item", "mst_item_id", PerfumeItem + k);
				int step = item == null ? 1 : Math.Max(1, MenuData.Int(item, "item_value"));
				int max = MenuData.Int(personals[k], "personal_max_value");
				card.PersonalValues[k] = (int)Math.Min(max, card.PersonalValues[k] + (long)points[k] * step);
				mixed += (long)points[k] * step;
			}
			for (int i = PerfumeKinds; i < personals.Count; i++)
			{
				card.PersonalValues[i] = (int)Math.Min(MenuData.Int(personals[i], "personal_max_value"), card.PersonalValues[i] + mixed);
			}

			// Bonuses whose value is reached open now, each adding its status once.
			var opened = new List<uint>();
			List<JsonObject> bonuses = MenuData.Table(call.Files, "skinship/mst_personal_bonus");
			for (int i = 0; i < personals.Count; i++)
			{
				uint personalId = MenuData.UInt(personals[i], "mst_personal_id");
				foreach (JsonObject bonus in bonuses.Where(b => MenuData.UInt(b, "mst_personal_id") == personalId).OrderBy(b => MenuData.UInt(b, "mst_personal_bonus_id")))
				{
					uint bonusId = MenuData.UInt(bonus, "mst_personal_bonus_id");
					if (card.PersonalBonusIds.Contains(bonusId) || card.PersonalValues[i] < MenuData.Int(bonus, "personal_bonus_value"))
					{
						continue;
					}
					card.PersonalBonusIds.Add(bonusId);
					opened.Add(bonusId);
					JsonObject status = MenuData.Find(call.Files, "skinship/mst_personal_status", "mst_personal_status_id", MenuData.UInt(bonus, "mst_personal_status_id"));
					int value = status == null ? 0 : MenuData.Int(status, "personal_status_value");
					switch (status == null ? 0 : MenuData.Int(status, "personal_status_kind"))
					{
					case 1: card.Hp += value; card.PersonalHp += value; break;
					case 2: card.Atk += value; card.PersonalAtk += value; break;
					case 3: card.Def += value; card.PersonalDef += value; break;
					case 4: card.Spd += value; card.PersonalSpd += value; break;
					}
				}
			}

			// The tutorial replays its skinship with every point 0 (TutorialManager.RequestSkinshipProcess):
			// that replay reports the bonuses the card holds, as the result screen shows them again.
			if (tutorial && points.All(p => p == 0))
			{
				opened = card.PersonalBonusIds.ToList();
			}

			// Every value at its maximum makes a card with an evolution evolvable.
			double rateAfter = Rate(personals, card.PersonalValues);
			JsonObject master = Master(call, card.MstCardId);
			bool full = personals.Count > 0 && personals.Select((p, i) => card.PersonalValues[i] >= MenuData.Int(p, "personal_max_value")).All(f => f);
			int evolutionFlag = 0;
			if (full && card.EvolutionState == 0 && MenuData.UInt(master, "evolution_card_id") != 0)
			{
				card.EvolutionState = 1;
				evolutionFlag = 1;
			}
			List<string> newStories = StoryBook.CardStories(call, card.MstCardId)
				.Where(s => rateBefore < MenuData.Int(s, "necessary_personal") && MenuData.Int(s, "necessary_personal") <= rateAfter)
				.Select(s => MenuData.Str(s, "card_story_name")).ToList();
			Refresh(call, user);
			return new Dictionary<string, object>
			{
				{ "skinshipResult", new Dictionary<string, object>
					{
						{ "evolutionFlg", evolutionFlag },
						{ "getPersonalBonusIDs", opened },
						{ "newStoryNames", newStories },
						{ "script", Script(call, "skinship", card.MstCardId) },
						{ "userCardData", card.Wire(user.UserId) },
						{ "bottleType", Math.Max(1, points.Count(p => p > 0)) },
					} },
			};
		}
	}
}
