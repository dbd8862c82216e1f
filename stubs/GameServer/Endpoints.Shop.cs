// The gacha, shop and recovery part's endpoints: the gacha list, its rates and card details, the
// draw (gacha/gachaExec, tutorial/gachaExec), the stone shop and its settlements (shop/*), and the
// stamina recovery (common/recovery). The gachas are in data/server/gacha.json, the products in
// data/server/shop.json; the cards, items and skills are the masters of data/master. Stones are
// paid for only with a receipt that Receipts.IsPaid accepts (a test's own mark): nothing else
// grants paid stones.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace GameServer
{
	public static partial class Endpoints
	{
		/// <summary>Error codes of this part's refusals (any code but 0, 11001 and 11002 is a plain popup).</summary>
		public const int NotEnoughCode = 20001;
		public const int GachaLimitCode = 20002;
		public const int GachaClosedCode = 20003;
		public const int PurchaseLimitCode = 20004;
		public const int ReceiptErrorCode = 20005;

		/// <summary>PurchaseFlow.canceledErrorCode: result.errorCode that the client treats as a cancelled purchase.</summary>
		public const int PurchaseCanceledErrorCode = 422;

		// ---- gacha -------------------------------------------------------------------------

		/// <summary>GachaMenu.Init: the gachas open now (GachaListPage "gachaList") and the user's items ("itemList").</summary>
		[Endpoint("gacha/gachaList")]
		private static Dictionary<string, object> GachaList(Call call)
		{
			User user = call.RequireUser();
			GachaSetup table = GachaSetup.Load(call.Files);
			var list = new List<object>();
			foreach (GachaSetup.Gacha gacha in table.Gachas.Where(g => g.IsOpen(call.Now)))
			{
				var row = new Dictionary<string, object>
				{
					{ "gachaType", gacha.GachaType },
					{ "mstGachaDisplayID", gacha.MstGachaDisplayId },
					{ "gachaDisplayName", gacha.DisplayName },
					{ "gachaDisplaySubName", gacha.DisplaySubName ?? "" },
					{ "description", gacha.Description },
					{ "mainImageList", gacha.MainImage },
					{ "detailUrl", gacha.DetailUrl },
					{ "new_flg", user.GachaSeenDisplayIds.Contains(gacha.MstGachaDisplayId) ? 0 : 1 },
				};
				if (!string.IsNullOrEmpty(gacha.EndTime))
				{
					row["end_time"] = gacha.EndTime;
				}
				if (gacha.Unions != null)
				{
					row["unionGachaList"] = gacha.Unions.Select(u => (object)new Dictionary<string, object>
					{
						{ "mst_union_id", u.MstUnionId },
						{ "single", GachaDrawWire(call, user, u.Single) },
						{ "multi", GachaDrawWire(call, user, u.Multi) },
					}).ToList();
				}
				// A page reads both keys; a missing draw is sent as null.
				row["single"] = GachaDrawWire(call, user, gacha.Single);
				row["multi"] = GachaDrawWire(call, user, gacha.Multi);
				list.Add(row);
				if (!user.GachaSeenDisplayIds.Contains(gacha.MstGachaDisplayId))
				{
					user.GachaSeenDisplayIds.Add(gacha.MstGachaDisplayId);
				}
			}
			return new Dictionary<string, object>
			{
				{ "gachaList", list },
				{ "itemList", user.ItemsWire() },
			};
		}

		/// <summary>A GachaInfoScreen record; limit_flg is 1 while a once-a-day draw has been drawn today.</summary>
		private static Dictionary<string, object> GachaDrawWire(Call call, User user, GachaSetup.Draw draw)
		{
			if (draw == null)
			{
				return null;
			}
			return new Dictionary<string, object>
			{
				{ "mst_gacha_id", draw.MstGachaId },
				{ "gacha_set_id", draw.GachaSetId },
				{ "gacha_name", draw.GachaName },
				{ "description", draw.Description },
				{ "prize_count", draw.PrizeCount },
				{ "price_type", draw.PriceType },
				{ "price_value", draw.PriceValue },
				{ "price_count", draw.PriceCount },
				{ "present_text", draw.PresentText ?? "" },
				{ "limit_flg", draw.OnceADay && user.DrewToday(draw.GachaSetId, call.Now) ? 1 : 0 },
			};
		}

		/// <summary>
		/// GachaPageItem.RequestGachaEmission: the rates of the draw set's pool (ResponseBinder
		/// "emissions") and of the guaranteed slot of its 10-draw ("decisionEmissions"), as GachaTable
		/// rows (rare, rare_rate, emissions_list of EmissionEntry).
		/// </summary>
		[Endpoint("gacha/gachaEmissions")]
		private static Dictionary<string, object> GachaEmissions(Call call)
		{
			call.RequireUser();
			GachaSetup table = GachaSetup.Load(call.Files);
			GachaSetup.Gacha gacha;
			GachaSetup.Union union;
			GachaSetup.Draw draw = table.FindSet(call.UInt("gachaSetID"), out gacha, out union);
			if (draw == null)
			{
				throw ApiError.BadRequest("no gacha set " + call.Str("gachaSetID"));
			}
			List<GachaSetup.Slot> pool = table.Pool(call.Files, gacha, union);
			GachaSetup.Draw multi = union != null ? union.Multi : gacha.Multi;
			int guarantee = multi == null ? 0 : multi.GuaranteeRare;
			return new Dictionary<string, object>
			{
				{ "emissions", GachaRateRows(GachaSetup.Rates(pool, gacha.Rates, 0)) },
				{ "decisionEmissions", guarantee > 0 ? GachaRateRows(GachaSetup.Rates(pool, gacha.Rates, guarantee)) : new List<object>() },
			};
		}

		private static List<object> GachaRateRows(List<GachaSetup.RareRate> rates)
		{
			return rates.Select(r => (object)new Dictionary<string, object>
			{
				{ "rare", r.Rare },
				// Shown as it is, in place of the "0%" that the rate headers start with.
				{ "rare_rate", r.Rate.ToString("F2", CultureInfo.InvariantCulture) + "%" },
				{ "emissions_list", r.Cards.Select(c => (object)new Dictionary<string, object>
					{
						{ "reward_type", PresentBox.CardReward },
						{ "reward_type_value", c },
						{ "reward_count", 1 },
						// Shown as it is.
						{ "card_rate", (r.Rate / r.Cards.Count).ToString("F3", CultureInfo.InvariantCulture) + "%" },
					}).ToList() },
			}).ToList();
		}

		/// <summary>GachaDisChargeItem.OnItemClick: the skill texts of one card (PopupGachaDisChargeDetail).</summary>
		[Endpoint("gacha/emissionsCardDetail")]
		private static Dictionary<string, object> GachaEmissionsCardDetail(Call call)
		{
			call.RequireUser();
			JsonObject card = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", call.UInt("mstCardID"));
			if (card == null)
			{
				throw ApiError.BadRequest("no card " + call.Str("mstCardID"));
			}
			return new Dictionary<string, object>
			{
				// The masters hold no special skill: the popup hides the row for an empty text.
				{ "specialSkillInfo", "" },
				{ "skillInfo", GachaSkillInfo(call.Files, card) },
			};
		}

		internal static string GachaSkillInfo(DataFiles files, JsonObject card)
		{
			JsonObject skill = MenuData.Find(files, "card/mst_skill", "mst_skill_id", MenuData.UInt(card, "mst_card_skill_id"));
			return skill == null ? "" : MenuData.Str(skill, "skill_info");
		}

		/// <summary>
		/// GachaManager.RequestGachaExec: spends the price of the draw set, draws its cards and gives
		/// them; the answer is read by CardRewardData (getCard, limit_add_max_level, rewardList,
		/// present_text, limitFlg).
		/// </summary>
		[Endpoint("gacha/gachaExec")]
		private static Dictionary<string, object> GachaExec(Call call)
		{
			User user = call.RequireUser();
			GachaSetup table = GachaSetup.Load(call.Files);
			GachaSetup.Gacha gacha;
			GachaSetup.Union union;
			GachaSetup.Draw draw = table.FindSet(call.UInt("gachaSetID"), out gacha, out union);
			if (draw == null || gacha.MstGachaDisplayId != call.UInt("mstGachaDisplayID") || !gacha.IsOpen(call.Now))
			{
				throw new ApiError(GachaClosedCode, "ガチャ", "このガチャは現在引くことができません。");
			}
			if (draw.OnceADay && user.DrewToday(draw.GachaSetId, call.Now))
			{
				throw new ApiError(GachaLimitCode, "ガチャ", string.Format("{0}はすでに引いています。", draw.GachaName));
			}
			SpendPrice(call, user, draw.PriceType, draw.PriceValue, draw.PriceCount);
			if (draw.OnceADay)
			{
				user.GachaDailyDraws.RemoveAll(d => d.GachaSetId == draw.GachaSetId);
				user.GachaDailyDraws.Add(new GachaDailyDraw { GachaSetId = draw.GachaSetId, Date = User.Day(call.Now) });
			}
			List<GachaSetup.Slot> pool = table.Pool(call.Files, gacha, union);
			List<GachaSlot> slots = DrawCards(call, user, table, pool, gacha.Rates, draw.PrizeCount, draw.GuaranteeRare);
			var rewards = new List<object>();
			foreach (GachaSetup.Reward bonus in draw.Bonus ?? new List<GachaSetup.Reward>())
			{
				PresentBox.Grant(call, user, bonus.RewardType, bonus.RewardTypeValue, bonus.RewardCount);
				rewards.Add(PresentBox.RewardData(bonus.RewardType, bonus.RewardTypeValue, bonus.RewardCount));
			}
			return GachaResult(call, user, table, slots, rewards, draw.PresentText, draw.OnceADay);
		}

		/// <summary>
		/// TutorialManager.ExecuteGachaTutorial: the free tutorial draw from the cards of the chosen
		/// union (mstUnionID; 0 for every card). It is drawn once; a repeat answers the same cards.
		/// </summary>
		[Endpoint("tutorial/gachaExec")]
		private static Dictionary<string, object> TutorialGachaExec(Call call)
		{
			User user = call.RequireUser();
			GachaSetup table = GachaSetup.Load(call.Files);
			GachaSetup.TutorialDraw tutorial = table.Tutorial;
			if (user.TutorialGachaSlots.Count == 0)
			{
				uint unionId = call.UInt("mstUnionID");
				// The tutorial's draw is from the army the player chose to serve.
				if (unionId != 0)
				{
					user.UnionId = unionId;
				}
				List<GachaSetup.Slot> pool = GachaSetup.CardPool(call.Files, null, unionId);
				if (pool.Count == 0)
				{
					pool = GachaSetup.CardPool(call.Files, null, 0);
				}
				user.TutorialGachaSlots = DrawCards(call, user, table, pool, tutorial.Rates, tutorial.PrizeCount, tutorial.GuaranteeRare);
				// The cards drawn make the new player's first deck, which the tutorial battle starts from.
				if (user.Decks[0].MstCardIds.All(id => id == 0))
				{
					user.Decks[0].MstCardIds = user.TutorialGachaSlots.Select(s => s.MstCardId).Distinct()
						.Concat(Enumerable.Repeat(0u, User.DeckSlots)).Take(User.DeckSlots).ToList();
				}
			}
			return GachaResult(call, user, table, user.TutorialGachaSlots, new List<object>(), tutorial.PresentText, false);
		}

		/// <summary>The CardRewardData answer for the slots drawn.</summary>
		private static Dictionary<string, object> GachaResult(Call call, User user, GachaSetup table, List<GachaSlot> slots, List<object> rewards, string presentText, bool limited)
		{
			var cards = new List<object>();
			bool limitBreak = false;
			foreach (GachaSlot slot in slots)
			{
				Card card = user.Cards.FirstOrDefault(c => c.UserCardId == slot.UserCardId);
				JsonObject master = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", slot.MstCardId);
				Dictionary<string, object> wire = card != null ? card.Wire(user.UserId) : PresentBox.NewCard(call.Files, slot.MstCardId).Wire(user.UserId);
				// A card drawn twice shows its limit break as it was at that card.
				wire["limit_break_num"] = slot.LimitBreakNum;
				wire["max_level"] = slot.MaxLevel;
				wire["get_type"] = slot.AcquisitionType;
				wire["skill_info"] = master == null ? "" : GachaSkillInfo(call.Files, master);
				wire["specialSkillInfo"] = "";
				if (slot.AcquisitionType == GachaSlot.Converted)
				{
					wire["get_item_list"] = new List<object>
					{
						new Dictionary<string, object> { { "mst_item_id", slot.ItemId }, { "count", slot.ItemCount } },
					};
				}
				limitBreak |= slot.AcquisitionType == GachaSlot.LimitBreak;
				cards.Add(wire);
			}
			return new Dictionary<string, object>
			{
				{ "getCard", cards },
				{ "limit_add_max_level", limitBreak ? table.LimitAddMaxLevel : 0 },
				{ "rewardList", rewards },
				{ "present_text", presentText ?? "" },
				{ "limitFlg", limited ? 1 : 0 },
			};
		}

		/// <summary>
		/// Draws count cards: each from a generator seeded by the user and the number of cards the
		/// user has drawn so far, the last one from the rarities at or above guaranteeRare when
		/// that is set. A new card is given (get_type 1); a card already held is limit-broken
		/// (get_type 2) up to limit_break_max, after that turned into its sale items (get_type 3).
		/// </summary>
		private static List<GachaSlot> DrawCards(Call call, User user, GachaSetup table, List<GachaSetup.Slot> pool, List<GachaSetup.RareRate> rates, int count, int guaranteeRare)
		{
			var slots = new List<GachaSlot>();
			for (int i = 0; i < count; i++)
			{
				List<GachaSetup.RareRate> slotRates = GachaSetup.Rates(pool, rates, i == count - 1 ? guaranteeRare : 0);
				if (slotRates.Count == 0)
				{
					throw ApiError.BadRequest("empty gacha pool");
				}
				var random = new GachaRandom(user.UserId, user.GachaDrawCount++);
				uint mstCardId = GachaRandom.Pick(slotRates, random);
				slots.Add(GiveGachaCard(call, user, table, mstCardId));
			}
			return slots;
		}

		private static GachaSlot GiveGachaCard(Call call, User user, GachaSetup table, uint mstCardId)
		{
			Card held = user.Cards.FirstOrDefault(c => c.MstCardId == mstCardId);
			if (held == null)
			{
				Card card = PresentBox.NewCard(call.Files, mstCardId);
				card.MaxLimitBreakNum = table.LimitBreakMax;
				call.State.AddCard(user, card, call.Now);
				return new GachaSlot { UserCardId = card.UserCardId, MstCardId = mstCardId, AcquisitionType = GachaSlot.New, LimitBreakNum = card.LimitBreakNum, MaxLevel = card.MaxLevel };
			}
			if (held.LimitBreakNum < table.LimitBreakMax)
			{
				held.LimitBreakNum++;
				held.MaxLimitBreakNum = table.LimitBreakMax;
				held.MaxLevel += table.LimitAddMaxLevel;
				return new GachaSlot { UserCardId = held.UserCardId, MstCardId = mstCardId, AcquisitionType = GachaSlot.LimitBreak, LimitBreakNum = held.LimitBreakNum, MaxLevel = held.MaxLevel };
			}
			// mst_card sale_item_count is "item id,count".
			JsonObject master = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", mstCardId);
			string[] sale = (master == null ? "" : MenuData.Str(master, "sale_item_count")).Split(',');
			uint itemId;
			int itemCount;
			if (sale.Length < 2 || !uint.TryParse(sale[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out itemId)
				|| !int.TryParse(sale[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out itemCount))
			{
				throw ApiError.BadRequest("no sale items for card " + mstCardId);
			}
			user.AddItem(itemId, itemCount);
			return new GachaSlot { UserCardId = held.UserCardId, MstCardId = mstCardId, AcquisitionType = GachaSlot.Converted, LimitBreakNum = held.LimitBreakNum, MaxLevel = held.MaxLevel, ItemId = itemId, ItemCount = itemCount };
		}

		/// <summary>
		/// Spends a price: type 0 paid stones only, type 1 stones (free ones first), any other type
		/// the item priceValue. Too few is the NotEnough error (nothing is spent).
		/// </summary>
		private static void SpendPrice(Call call, User user, int priceType, uint priceValue, int priceCount)
		{
			switch (priceType)
			{
			case 0:
				if (user.PaymentStone < priceCount)
				{
					throw NotEnough(call, 2);
				}
				user.PaymentStone -= priceCount;
				break;
			case 1:
				if (user.PaymentStone + user.FreeStone < priceCount)
				{
					throw NotEnough(call, 1);
				}
				int free = Math.Min(user.FreeStone, priceCount);
				user.FreeStone -= free;
				user.PaymentStone -= priceCount - free;
				break;
			default:
				if (user.ItemCount(priceValue) < priceCount)
				{
					throw NotEnough(call, priceValue);
				}
				user.AddItem(priceValue, -priceCount);
				break;
			}
		}

		/// <summary>"{item}が足りません。" (the client's NotEnoughItemMessage).</summary>
		private static ApiError NotEnough(Call call, uint mstItemId)
		{
			JsonObject item = MenuData.Find(call.Files, "item/mst_item", "mst_item_id", mstItemId);
			return new ApiError(NotEnoughCode, "確認", string.Format("{0}が足りません。", item == null ? "アイテム" : MenuData.Str(item, "item_name")));
		}

		// ---- shop --------------------------------------------------------------------------

		/// <summary>
		/// ShopManager.RequestShopTop: the products (ShopProductRecord) and banners (ConfigRecord2)
		/// for the age chosen. purchaseStatus 1 marks a product that would pass the age's monthly
		/// limit; overFlg is set for an age the shop does not know.
		/// </summary>
		[Endpoint("shop/top")]
		private static Dictionary<string, object> ShopTop(Call call)
		{
			User user = call.RequireUser();
			ShopSetup table = ShopSetup.Load(call.Files);
			int ageType = call.Int("ageType");
			ShopSetup.AgeLimit limit = table.AgeLimits.FirstOrDefault(a => a.AgeType == ageType);
			if (limit == null)
			{
				return new Dictionary<string, object>
				{
					{ "overFlg", 1 },
					{ "shopDataList", new List<object>() },
					{ "shopBannerDataList", new List<object>() },
				};
			}
			user.ShopAgeType = ageType;
			return new Dictionary<string, object>
			{
				{ "overFlg", 0 },
				{ "shopDataList", table.Products.Select(p => (object)ShopProductWire(p, OverMonthlyLimit(call, user, table, p) ? 1 : 0)).ToList() },
				{ "shopBannerDataList", table.Banners.Where(b => b.IsOpen(call.Now)).Select(b => (object)new Dictionary<string, object>
					{
						{ "mst_shop_banner_id", b.MstShopBannerId },
						{ "image_file_name", b.ImageFileName },
						{ "start_time", b.StartTime },
						{ "end_time", b.EndTime },
					}).ToList() },
			};
		}

		private static Dictionary<string, object> ShopProductWire(ShopSetup.Product product, int purchaseStatus)
		{
			return new Dictionary<string, object>
			{
				{ "mst_shop_id", product.MstShopId },
				{ "shop_name", product.ShopName },
				{ "shop_sub_name", product.ShopSubName ?? "" },
				{ "shop_price", product.ShopPrice },
				{ "store_product_id", product.StoreProductId },
				{ "ribbonText", product.RibbonText ?? "" },
				{ "isSale", product.IsSale ? 1 : 0 },
				{ "purchaseStatus", purchaseStatus },
			};
		}

		/// <summary>True when buying the product would take this month's purchases past the user's age limit.</summary>
		private static bool OverMonthlyLimit(Call call, User user, ShopSetup table, ShopSetup.Product product)
		{
			ShopSetup.AgeLimit limit = table.AgeLimits.FirstOrDefault(a => a.AgeType == user.ShopAgeType);
			if (limit == null || limit.MonthlyLimit <= 0)
			{
				return false;
			}
			int spent = user.Purchases.Where(p => p.At.Year == call.Now.Year && p.At.Month == call.Now.Month).Sum(p => p.Price);
			return spent + product.ShopPrice > limit.MonthlyLimit;
		}

		/// <summary>
		/// PurchaseFlow.RequestPurchaseStart: opens a settlement for a product before the store
		/// dialog (answer settlementID). With a receipt (mstShopID 0) it is a stored receipt sent
		/// again: a paid one is granted once and answered with its settlementID, any other one with
		/// errorCode 422, which the client handles as a cancelled purchase.
		/// </summary>
		[Endpoint("shop/purchaseStart")]
		private static Dictionary<string, object> ShopPurchaseStart(Call call)
		{
			User user = call.RequireUser();
			ShopSetup table = ShopSetup.Load(call.Files);
			string receipt = call.Str("receipt", "");
			if (receipt.Length > 0)
			{
				StoreReceipt store = StoreReceipt.Parse(receipt);
				ShopSetup.Product bought = store == null ? null : table.Products.FirstOrDefault(p => p.StoreProductId == store.ProductId);
				var answer = new Dictionary<string, object> { { "developerPayload", store == null ? "" : store.DeveloperPayload } };
				if (bought == null || !Receipts.IsPaid(receipt) || GrantedElsewhere(call, user, store.OrderId))
				{
					answer["settlementID"] = 0;
					answer["errorCode"] = PurchaseCanceledErrorCode;
					return answer;
				}
				Settlement resumed = OpenSettlement(call, user, bought, call.Str("deviceCd", ""));
				GrantPurchase(call, user, bought, store, resumed);
				answer["settlementID"] = resumed.SettlementId;
				return answer;
			}
			ShopSetup.Product product = table.Products.FirstOrDefault(p => p.MstShopId == call.UInt("mstShopID"));
			if (product == null)
			{
				throw ApiError.BadRequest("no product " + call.Str("mstShopID"));
			}
			if (OverMonthlyLimit(call, user, table, product))
			{
				throw new ApiError(PurchaseLimitCode, "ご購入について", "今月のご購入金額の上限を超えるため、この商品は購入できません。");
			}
			Settlement settlement = OpenSettlement(call, user, product, call.Str("deviceCd", ""));
			return new Dictionary<string, object>
			{
				{ "settlementID", settlement.SettlementId },
			};
		}

		private static Settlement OpenSettlement(Call call, User user, ShopSetup.Product product, string deviceCd)
		{
			var settlement = new Settlement
			{
				SettlementId = call.State.NextSettlementId++,
				MstShopId = product.MstShopId,
				StoreProductId = product.StoreProductId,
				Status = Settlement.Start,
				ProcessType = Settlement.Buy,
				DeviceCd = deviceCd,
				CreatedAt = call.Now,
			};
			user.Settlements.Add(settlement);
			return settlement;
		}

		/// <summary>
		/// PurchaseFlow.RequestReceiptCheck: the store's receipt of a purchase. Only a receipt that
		/// Receipts.IsPaid accepts, for the product named, grants its stones (once per order); the
		/// answer carries the product (ShopData). Anything else is the receipt error.
		/// </summary>
		[Endpoint("shop/receiptCheck")]
		private static Dictionary<string, object> ShopReceiptCheck(Call call)
		{
			User user = call.RequireUser();
			ShopSetup table = ShopSetup.Load(call.Files);
			string receipt = call.Str("receipt", "");
			string productId = call.Str("productID", "");
			StoreReceipt store = StoreReceipt.Parse(receipt);
			ShopSetup.Product product = table.Products.FirstOrDefault(p => p.StoreProductId == productId);
			if (product == null || store == null || store.ProductId != productId || !Receipts.IsPaid(receipt) || GrantedElsewhere(call, user, store.OrderId))
			{
				throw new ApiError(ReceiptErrorCode, "レシートエラー", "処理できないレシート情報です。");
			}
			ulong settlementId = (ulong)call.Long("settlementID");
			Settlement settlement = user.Settlements.FirstOrDefault(s => s.SettlementId == settlementId && s.StoreProductId == productId);
			GrantPurchase(call, user, product, store, settlement);
			return new Dictionary<string, object>
			{
				{ "ShopData", ShopProductWire(product, OverMonthlyLimit(call, user, table, product) ? 1 : 0) },
				{ "settlementID", settlement == null ? 0 : settlement.SettlementId },
			};
		}

		/// <summary>True when another user has been granted this order.</summary>
		private static bool GrantedElsewhere(Call call, User user, string orderId)
		{
			return call.State.Users.Any(u => u != user && u.Purchases.Any(p => p.OrderId == orderId));
		}

		/// <summary>Gives the product's stones for a paid order, unless this order was given already; closes the settlement.</summary>
		private static void GrantPurchase(Call call, User user, ShopSetup.Product product, StoreReceipt store, Settlement settlement)
		{
			if (!user.Purchases.Any(p => p.OrderId == store.OrderId))
			{
				user.PaymentStone += product.PaidStone;
				user.FreeStone += product.FreeStone;
				user.Purchases.Add(new PurchaseRecord
				{
					OrderId = store.OrderId,
					StoreProductId = product.StoreProductId,
					MstShopId = product.MstShopId,
					Price = product.ShopPrice,
					PaidStone = product.PaidStone,
					FreeStone = product.FreeStone,
					At = call.Now,
				});
			}
			if (settlement != null)
			{
				settlement.Status = Settlement.End;
				settlement.OrderId = store.OrderId;
			}
		}

		/// <summary>
		/// PurchaseFlow.RequestRoutine (the verify step): the user's newest open settlement
		/// (ResponseData: responseType 3 with settlementID, status, processType), or responseType
		/// 1 when there is none.
		/// </summary>
		[Endpoint("shop/getGalnetorItem")]
		private static Dictionary<string, object> ShopGetGalnetorItem(Call call)
		{
			User user = call.RequireUser();
			Settlement settlement = user.Settlements.OrderByDescending(s => s.SettlementId).FirstOrDefault();
			if (settlement == null)
			{
				return new Dictionary<string, object>
				{
					{ "responseType", Settlement.ResponseNone },
				};
			}
			return new Dictionary<string, object>
			{
				{ "responseType", Settlement.ResponseIsSettlement },
				{ "settlementID", settlement.SettlementId },
				{ "status", settlement.Status },
				{ "processType", settlement.ProcessType },
			};
		}

		/// <summary>PurchaseFlow.RequestConsumptionCancel: drops one settlement (settlementID).</summary>
		[Endpoint("shop/consumptionCancel")]
		private static Dictionary<string, object> ShopConsumptionCancel(Call call)
		{
			User user = call.RequireUser();
			ulong settlementId = (ulong)call.Long("settlementID");
			user.Settlements.RemoveAll(s => s.SettlementId == settlementId);
			return new Dictionary<string, object>();
		}

		/// <summary>PurchaseFlow.RequestDeleteSettlement, DebugMenu: drops the user's open settlements.</summary>
		[Endpoint("shop/deleteSettlement")]
		private static Dictionary<string, object> ShopDeleteSettlement(Call call)
		{
			User user = call.RequireUser();
			user.Settlements.Clear();
			return new Dictionary<string, object>();
		}

		// ---- recovery ----------------------------------------------------------------------

		/// <summary>
		/// PopupRecovery.SendRecoveryRequest: refills BP (recoveryType 0) or SP (1) for stones
		/// (recoveryItemType 1) or for one recovery item mstItemID of that gauge (2: item_type 7 BP,
		/// 8 SP). Too few is the NotEnough error. The client reads only the user data.
		/// </summary>
		[Endpoint("common/recovery")]
		private static Dictionary<string, object> CommonRecovery(Call call)
		{
			User user = call.RequireUser();
			int recoveryType = call.Int("recoveryType");
			if (recoveryType != 0 && recoveryType != 1)
			{
				throw ApiError.BadRequest("recoveryType " + recoveryType);
			}
			if (call.Int("recoveryItemType") == 1)
			{
				SpendPrice(call, user, 1, 1, ShopSetup.Load(call.Files).RecoveryStoneCost);
			}
			else
			{
				uint itemId = call.UInt("mstItemID");
				JsonObject item = MenuData.Find(call.Files, "item/mst_item", "mst_item_id", itemId);
				if (item == null || MenuData.Int(item, "item_type") != (recoveryType == 0 ? 7 : 8))
				{
					throw ApiError.BadRequest("not a recovery item " + itemId);
				}
				SpendPrice(call, user, 2, itemId, 1);
			}
			if (recoveryType == 0)
			{
				user.Bp = user.MaxBp;
			}
			else
			{
				user.Sp = user.MaxSp;
			}
			return new Dictionary<string, object>();
		}
	}

	/// <summary>data/server/gacha.json: the gachas, their draws and rates, and the tutorial draw.</summary>
	public sealed class GachaSetup
	{
		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };

		public int LimitBreakMax { get; set; }
		public int LimitAddMaxLevel { get; set; }
		public TutorialDraw Tutorial { get; set; } = new TutorialDraw();
		public List<Gacha> Gachas { get; set; } = new List<Gacha>();

		public static GachaSetup Load(DataFiles files)
		{
			string text = files.ReadText("server/gacha.json");
			return text == null ? new GachaSetup() : JsonSerializer.Deserialize<GachaSetup>(text, Options);
		}

		public sealed class Gacha
		{
			public uint MstGachaDisplayId { get; set; }
			public int GachaType { get; set; }
			public string DisplayName { get; set; }
			public string DisplaySubName { get; set; }
			public string Description { get; set; }
			public string MainImage { get; set; }
			public string DetailUrl { get; set; }
			public string StartTime { get; set; }
			/// <summary>null or "" for a gacha with no end.</summary>
			public string EndTime { get; set; }
			/// <summary>The pool; empty for every card. A union gacha's pool is its union's cards.</summary>
			public List<uint> Cards { get; set; } = new List<uint>();
			public List<RareRate> Rates { get; set; } = new List<RareRate>();
			public Draw Single { get; set; }
			public Draw Multi { get; set; }
			public List<Union> Unions { get; set; }

			public bool IsOpen(DateTime now)
			{
				return Time(StartTime, DateTime.MinValue) <= now && now < Time(EndTime, DateTime.MaxValue);
			}
		}

		public sealed class Union
		{
			public uint MstUnionId { get; set; }
			public Draw Single { get; set; }
			public Draw Multi { get; set; }
		}

		public sealed class Draw
		{
			public uint MstGachaId { get; set; }
			public uint GachaSetId { get; set; }
			public string GachaName { get; set; }
			public string Description { get; set; }
			public int PrizeCount { get; set; }
			public int PriceType { get; set; }
			public uint PriceValue { get; set; }
			public int PriceCount { get; set; }
			[JsonPropertyName("once_a_day")]
			public bool OnceADay { get; set; }
			public string PresentText { get; set; }
			/// <summary>The rarity at or above which the last card is drawn; 0 for none.</summary>
			public int GuaranteeRare { get; set; }
			public List<Reward> Bonus { get; set; }
		}

		public sealed class TutorialDraw
		{
			public int PrizeCount { get; set; }
			public int GuaranteeRare { get; set; }
			public string PresentText { get; set; }
			public List<RareRate> Rates { get; set; } = new List<RareRate>();
		}

		public sealed class Reward
		{
			public int RewardType { get; set; }
			public uint RewardTypeValue { get; set; }
			public int RewardCount { get; set; }
		}

		/// <summary>One rarity's share (percent) and, once computed for a pool, its cards.</summary>
		public sealed class RareRate
		{
			public int Rare { get; set; }
			public double Rate { get; set; }
			[JsonIgnore]
			public List<uint> Cards { get; set; } = new List<uint>();
		}

		public sealed class Slot
		{
			public uint MstCardId;
			public int Rare;
		}

		public static DateTime Time(string text, DateTime none)
		{
			DateTime time;
			return DateTime.TryParseExact(text ?? "", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : none;
		}

		/// <summary>The draw with this gacha_set_id, with its gacha and union (null for a plain gacha).</summary>
		public Draw FindSet(uint gachaSetId, out Gacha gacha, out Union union)
		{
			foreach (Gacha g in Gachas)
			{
				gacha = g;
				union = null;
				foreach (Draw draw in new[] { g.Single, g.Multi })
				{
					if (draw != null && draw.GachaSetId == gachaSetId) return draw;
				}
				foreach (Union u in g.Unions ?? new List<Union>())
				{
					union = u;
					foreach (Draw draw in new[] { u.Single, u.Multi })
					{
						if (draw != null && draw.GachaSetId == gachaSetId) return draw;
					}
				}
			}
			gacha = null;
			union = null;
			return null;
		}

		public List<Slot> Pool(DataFiles files, Gacha gacha, Union union)
		{
			return CardPool(files, union == null ? gacha.Cards : null, union == null ? 0 : union.MstUnionId);
		}

		/// <summary>The cards listed (all cards when none are), or the cards of a union's characters.</summary>
		public static List<Slot> CardPool(DataFiles files, List<uint> cards, uint unionId)
		{
			IEnumerable<JsonObject> rows = MenuData.Table(files, "card/mst_card");
			if (unionId != 0)
			{
				HashSet<uint> charas = new HashSet<uint>(MenuData.Table(files, "card/mst_chara")
					.Where(c => MenuData.UInt(c, "mst_union_id") == unionId).Select(c => MenuData.UInt(c, "mst_chara_id")));
				rows = rows.Where(r => charas.Contains(MenuData.UInt(r, "mst_chara_id")));
			}
			else if (cards != null && cards.Count > 0)
			{
				rows = rows.Where(r => cards.Contains(MenuData.UInt(r, "mst_card_id")));
			}
			return rows.Select(r => new Slot { MstCardId = MenuData.UInt(r, "mst_card_id"), Rare = MenuData.Int(r, "card_rare") }).ToList();
		}

		/// <summary>
		/// The rates of a pool: the rarities of the table at or above minRare that have cards in
		/// the pool, their shares scaled to 100 %, each with its cards (equal shares within it).
		/// </summary>
		public static List<RareRate> Rates(List<Slot> pool, List<RareRate> rates, int minRare)
		{
			List<RareRate> used = rates.Where(r => r.Rare >= minRare && r.Rate > 0)
				.Select(r => new RareRate { Rare = r.Rare, Rate = r.Rate, Cards = pool.Where(s => s.Rare == r.Rare).Select(s => s.MstCardId).ToList() })
				.Where(r => r.Cards.Count > 0).OrderByDescending(r => r.Rare).ToList();
			double total = used.Sum(r => r.Rate);
			foreach (RareRate rate in used)
			{
				rate.Rate = rate.Rate * 100.0 / total;
			}
			return used;
		}
	}

	/// <summary>
	/// The draw's generator: SplitMix64 seeded by the user id and the number of the card drawn,
	/// so the same user's n-th card is always the same roll.
	/// </summary>
	public sealed class GachaRandom
	{
		private ulong state;

		public GachaRandom(uint userId, long drawNumber)
		{
			state = ((ulong)userId << 32) ^ (ulong)drawNumber ^ 0x5DEECE66DUL;
		}

		public double NextDouble()
		{
			ulong z = state += 0x9E3779B97F4A7C15UL;
			z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
			z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
			z ^= z >> 31;
			return (z >> 11) * (1.0 / (1UL << 53));
		}

		/// <summary>A rarity by its share, then one of its cards.</summary>
		public static uint Pick(List<GachaSetup.RareRate> rates, GachaRandom random)
		{
			double roll = random.NextDouble() * 100.0;
			GachaSetup.RareRate chosen = rates[rates.Count - 1];
			foreach (GachaSetup.RareRate rate in rates)
			{
				if (roll < rate.Rate)
				{
					chosen = rate;
					break;
				}
				roll -= rate.Rate;
			}
			int index = (int)(random.NextDouble() * chosen.Cards.Count);
			return chosen.Cards[Math.Min(index, chosen.Cards.Count - 1)];
		}
	}

	/// <summary>data/server/shop.json: the age limits, the recovery price, the products and banners.</summary>
	public sealed class ShopSetup
	{
		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };

		public List<AgeLimit> AgeLimits { get; set; } = new List<AgeLimit>();
		public int RecoveryStoneCost { get; set; } = 1;
		public List<Product> Products { get; set; } = new List<Product>();
		public List<Banner> Banners { get; set; } = new List<Banner>();

		public static ShopSetup Load(DataFiles files)
		{
			string text = files.ReadText("server/shop.json");
			return text == null ? new ShopSetup() : JsonSerializer.Deserialize<ShopSetup>(text, Options);
		}

		/// <summary>ShopManager.AgeRating 1 under 16, 2 16–19, 3 20 and over; monthly_limit 0 for none (yen).</summary>
		public sealed class AgeLimit
		{
			public int AgeType { get; set; }
			public int MonthlyLimit { get; set; }
		}

		public sealed class Product
		{
			public uint MstShopId { get; set; }
			public string ShopName { get; set; }
			public string ShopSubName { get; set; }
			public int ShopPrice { get; set; }
			public string StoreProductId { get; set; }
			public string RibbonText { get; set; }
			public bool IsSale { get; set; }
			public int PaidStone { get; set; }
			public int FreeStone { get; set; }
		}

		public sealed class Banner
		{
			public uint MstShopBannerId { get; set; }
			public string ImageFileName { get; set; }
			public string StartTime { get; set; }
			public string EndTime { get; set; }

			public bool IsOpen(DateTime now)
			{
				return GachaSetup.Time(StartTime, DateTime.MinValue) <= now && now < GachaSetup.Time(EndTime, DateTime.MaxValue);
			}
		}
	}

	/// <summary>The fields of a store receipt (the purchase's originalJson) that the shop reads.</summary>
	public sealed class StoreReceipt
	{
		public string OrderId;
		public string ProductId;
		public string DeveloperPayload;

		/// <summary>null for text that is not a receipt with an order and a product.</summary>
		public static StoreReceipt Parse(string receipt)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(receipt ?? ""))
				{
					JsonElement root = doc.RootElement;
					JsonElement orderId, productId, payload;
					if (root.ValueKind != JsonValueKind.Object
						|| !root.TryGetProperty("orderId", out orderId) || orderId.ValueKind != JsonValueKind.String
						|| !root.TryGetProperty("productId", out productId) || productId.ValueKind != JsonValueKind.String)
					{
						return null;
					}
					return new StoreReceipt
					{
						OrderId = orderId.GetString(),
						ProductId = productId.GetString(),
						DeveloperPayload = root.TryGetProperty("developerPayload", out payload) && payload.ValueKind == JsonValueKind.String ? payload.GetString() : "",
					};
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}
	}

	public sealed partial class State
	{
		/// <summary>Settlement ids fit in a uint: the client keeps them through uint.Parse.</summary>
		public uint NextSettlementId { get; set; } = 1;
	}

	public sealed partial class User
	{
		/// <summary>Cards drawn so far: the seed of the next draw.</summary>
		public long GachaDrawCount { get; set; }

		/// <summary>The gachas listed to the user once (new_flg is 1 until then).</summary>
		public List<uint> GachaSeenDisplayIds { get; set; } = new List<uint>();

		/// <summary>The once-a-day draws drawn, with the day (yyyy-MM-dd).</summary>
		public List<GachaDailyDraw> GachaDailyDraws { get; set; } = new List<GachaDailyDraw>();

		/// <summary>The tutorial draw, once made (a repeat answers it again).</summary>
		public List<GachaSlot> TutorialGachaSlots { get; set; } = new List<GachaSlot>();

		/// <summary>shop/top ageType, for the monthly limit of purchaseStart.</summary>
		public int ShopAgeType { get; set; }

		/// <summary>The settlements opened by purchaseStart and not yet dropped.</summary>
		public List<Settlement> Settlements { get; set; } = new List<Settlement>();

		/// <summary>Every paid order granted.</summary>
		public List<PurchaseRecord> Purchases { get; set; } = new List<PurchaseRecord>();

		public bool DrewToday(uint gachaSetId, DateTime now)
		{
			string day = Day(now);
			return GachaDailyDraws.Any(d => d.GachaSetId == gachaSetId && d.Date == day);
		}
	}

	public sealed class GachaDailyDraw
	{
		public uint GachaSetId { get; set; }
		public string Date { get; set; }
	}

	/// <summary>One card of a draw: UnitCard get_type 1 new, 2 limit break, 3 turned into items.</summary>
	public sealed class GachaSlot
	{
		public const int New = 1;
		public const int LimitBreak = 2;
		public const int Converted = 3;

		public ulong UserCardId { get; set; }
		public uint MstCardId { get; set; }
		public int AcquisitionType { get; set; }
		public int LimitBreakNum { get; set; }
		public int MaxLevel { get; set; }
		public uint ItemId { get; set; }
		public int ItemCount { get; set; }
	}

	/// <summary>A shop settlement (ResponseData: status 1 Start, 2 End; processType 1 Buy, 2 Use).</summary>
	public sealed class Settlement
	{
		public const int Start = 1;
		public const int End = 2;
		public const int Buy = 1;
		public const int Use = 2;

		/// <summary>ResponseData.ResponseKind.</summary>
		public const int ResponseNone = 1;
		public const int ResponseIsSettlement = 3;

		public uint SettlementId { get; set; }
		public uint MstShopId { get; set; }
		public string StoreProductId { get; set; }
		public int Status { get; set; }
		public int ProcessType { get; set; }
		public string DeviceCd { get; set; }
		public string OrderId { get; set; }
		public DateTime CreatedAt { get; set; }
	}

	public sealed class PurchaseRecord
	{
		public string OrderId { get; set; }
		public string StoreProductId { get; set; }
		public uint MstShopId { get; set; }
		public int Price { get; set; }
		public int PaidStone { get; set; }
		public int FreeStone { get; set; }
		public DateTime At { get; set; }
	}
}
