/*
 * Drives the game end to end through its UI handlers to check the gacha, the shop and its
 * purchases, stamina recovery and the event period filter. Each test hands a static lambda to
 * Fresh.Run, so its body runs against a new load of the game and server with statics as at launch.
 * It then reaches home through Home with a seeded user. Handlers are invoked by name through
 * GameRun.Call and private fields are read through GameRun.Field, while run.Expect runs frames
 * until a condition holds. Assertions check both the shown UI text and the server's User state,
 * and Requests records request paths so tests can check what was sent and in what order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>The gacha (list, rates, draw, result), the shop and its purchases behind the store's
	/// check, the pending-purchase check, stamina recovery and the reward popups.</summary>
	public class GachaShopTests
	{
		// ---- helpers -----------------------------------------------------------------------

		/// <summary>At home (seeded first), with the first-visit news closed and nothing else open.</summary>
		private static GameRun Home(Action<User> seed = null)
		{
			GameRun run = GameRun.AtHome(seed);
			// The news popup may not appear at all; RunUntil gives it up to 3 seconds, and OnClose
			// is called only when it did show, so Home works either way.
			if (run.RunUntil(() => GameRun.Live<PopupNews>() != null, 3f)) GameRun.Call(GameRun.Live<PopupNews>(), "OnClose");
			// Requiring zero open popups and no touch guard means the first handler a test calls
			// does not land while a popup or a screen change is still in progress.
			run.Expect(() => PopupManager.OpenPopupCount == 0 && !ScreenManager.TouchGuardEnabled, "home idle");
			return run;
		}

		/// <summary>The live T (when text is given, the one that shows it), once there is one.</summary>
		private static T Shown<T>(GameRun run, string what, string text = null) where T : Component
		{
			// The lookup is a lambda so Expect can retry it every frame. LastOrDefault takes the
			// last match FindObjectsOfType returns, and a null text matches any T.
			Func<T> find = () => Object.FindObjectsOfType<T>().LastOrDefault(p => text == null || GameRun.TextLine(p).Contains(text));
			run.Expect(() => find() != null, what);
			// Searched again rather than kept from the wait, because the match only exists once
			// Expect has returned.
			return find();
		}

		/// <summary>Presses a button (0: the first) of the message popup that shows the text.</summary>
		private static void Ok(GameRun run, string text, int button = 0)
		{
			// Waits for a PopupMultiSelect showing the text, then finds that same popup again to
			// pass the button index to its OnButtonClicked handler.
			run.Expect(() => Object.FindObjectsOfType<PopupMultiSelect>().Any(p => GameRun.TextLine(p).Contains(text)), text);
			GameRun.Call(Object.FindObjectsOfType<PopupMultiSelect>().First(p => GameRun.TextLine(p).Contains(text)), "OnButtonClicked", button);
		}

		/// <summary>Runs frames until the popup's open animation is through (its buttons take taps then).</summary>
		private static T Settled<T>(GameRun run, T popup) where T : PopupBase
		{
			// IsAnimating is non-public on PopupBase, so it is read through reflection on each
			// frame Expect runs.
			var animating = typeof(PopupBase).GetProperty("IsAnimating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			run.Expect(() => !(bool)animating.GetValue(popup), "popup open");
			return popup;
		}

		/// <summary>The paths of the requests sent from now on.</summary>
		private static List<string> Requests()
		{
			var sent = new List<string>();
			// Only requests sent after this call are recorded. The path is the URL text after the
			// host marker; the +9 skips the marker's nine characters, so a URL ending in marker
			// plus gacha/gachaExec yields gacha/gachaExec. The handler stays subscribed for the
			// rest of this load, so a second call starts a new, empty list while the first keeps
			// growing.
			UnityEngine.Networking.WebTraffic.Sent += (method, url) => sent.Add(url.Substring(url.IndexOf(".example/") + 9));
			return sent;
		}

		private static GachaMenu OpenGacha(GameRun run)
		{
			GameRun.Call(GameRun.Live<MainMenu>(), "OnClickGacha");
			// The list counts as ready only once pageItems is filled and the touch guard has
			// dropped, so Page can index it right away.
			run.Expect(() => GameRun.Live<GachaMenu>() != null && GameRun.Field<object>(GameRun.Live<GachaMenu>(), "pageItems") != null && !ScreenManager.TouchGuardEnabled, "gacha list");
			return GameRun.Live<GachaMenu>();
		}

		private static GachaPageItem Page(GachaMenu menu, int index)
		{
			// Index into the menu's pool of page items; the tests use 0 to 3, one page per tab.
			return GameRun.Field<ComponentPool<GachaPageItem>>(menu, "pageItems")[index];
		}

		/// <summary>Taps a draw button and answers the confirm popup with yes.</summary>
		private static void Draw(GameRun run, GachaBtnItem button)
		{
			// Only the confirm is awaited and answered yes; what follows (shop, pending-purchase
			// prompts, the animation) is left to the caller.
			GameRun.Call(button, "OnGachaClick");
			GameRun.Call(Shown<PopupGachaConsumeConfirm>(run, "draw confirm"), "OnClickYes");
		}

		/// <summary>Skips the result animation with its skip button once it takes it; the result screen.</summary>
		private static GachaResult SkipToResult(GameRun run)
		{
			// Waits for both the animation object and its canSkip flag before the skip handler is
			// called.
			run.Expect(() => GameRun.Live<GachaResultAnimation>() != null && GameRun.Field<bool>(GameRun.Live<GachaResultAnimation>(), "canSkip"), "result animation");
			GameRun.Call(GameRun.Live<GachaResultAnimation>(), "OnGachaSkip");
			// Done only when the result screen is live and the animation object is gone.
			run.Expect(() => GameRun.Live<GachaResult>() != null && GameRun.Live<GachaResultAnimation>() == null, "result screen");
			return GameRun.Live<GachaResult>();
		}

		private static PopupShopList OpenShop(GameRun run, int age = 3)
		{
			// The stone-plus button on home opens the age check. The age is the index passed to
			// AgeSelectBtn, 3 by default, which the shop test sees stored as ShopAgeType 3, while
			// 1 leads to the under-16 confirm.
			GameRun.Call(GameRun.Live<MainMenu>(), "OnClickStonePlus");
			GameRun.Call(Shown<PopupShopAgeCheck>(run, "age check"), "AgeSelectBtn", age);
			return ShopList(run);
		}

		private static PopupShopList ShopList(GameRun run)
		{
			// Waits until the products are filled, so tests can index Products right away.
			run.Expect(() => GameRun.Live<PopupShopList>() != null && Products(GameRun.Live<PopupShopList>()).Count > 0, "shop list");
			return GameRun.Live<PopupShopList>();
		}

		private static List<ShopItem> Products(PopupShopList list)
		{
			// Reads the private shopItems list; tests index it by product position, 0 being the
			// first.
			return GameRun.Field<List<ShopItem>>(list, "shopItems");
		}

		private static bool ReceiptStored(GameRun run)
		{
			// Receipts are looked for as files in the player's persistent Documents/Billing folder
			// under the run's data directory; a missing folder counts as none stored.
			string billing = Path.Combine(run.DataDir, "player", "persistent", "Documents", "Billing");
			return Directory.Exists(billing) && Directory.GetFiles(billing).Length > 0;
		}

		// ---- gacha -------------------------------------------------------------------------

		[Fact]
		public void GachaListShowsPagesTabsPricesAndTheDetailPage()
		{
			Fresh.Run(static () =>
			{
				// With 300 free stones, page 0's stone label shows 300 against its single price of
				// 25 and ten-draw price of 250.
				using (GameRun run = Home(u => u.FreeStone = 300))
				{
					GachaMenu menu = OpenGacha(run);
					MenuButtonGroup tabs = GameRun.Field<MenuButtonGroup>(menu, "m_ButtonGroup");
					Assert.Equal(4, tabs.contentsCount);
					// Tab names are read from each tab's GachaGroupBtn label in tab order 0 to 3.
					Assert.Equal(new[] { "戦刻ガチャ", "ポイントガチャ", "同盟ガチャ", "有償限定ガチャ" },
						Enumerable.Range(0, 4).Select(i => GameRun.Field<Text>(tabs.GetContent(i).GetComponent<GachaGroupBtn>(), "m_GachaNameLbl").text));
					GachaPageItem page = Page(menu, 0);
					// Pool entry 0 is also the first live GachaPageItem found, so the pool holds
					// the objects on screen.
					Assert.Same(page, Object.FindObjectsOfType<GachaPageItem>()[0]);
					Assert.Equal("300", GameRun.Field<Text>(page, "m_NotBillingItemCountLbl").text);
					Assert.Equal("25", GameRun.Field<Text>(GameRun.Field<GachaBtnItem>(page, "m_SingleGachaBtnItem"), "m_GachaUseItemCountLbl").text);
					Assert.Equal("250", GameRun.Field<Text>(GameRun.Field<GachaBtnItem>(page, "m_MultiGachaBtnItem"), "m_GachaUseItemCountLbl").text);
					// Page 3's period label carries the end of its period.
					Assert.Contains("2099/12/31", GameRun.Field<Text>(Page(menu, 3), "m_PeriodLbl").text);

					PagingGrid pages = GameRun.Field<PagingGrid>(menu, "m_PageGridLayout");
					// Choosing tab 2 moves the paging grid to page 2 at once; after two frames,
					// ArrowChangePage with 1 moves one page on, and that move is awaited over
					// frames rather than asserted at once.
					GameRun.Call(menu, "OnGroupButtonClick", 2);
					Assert.Equal(2, pages.CurrentPage);
					run.Run(2);
					GameRun.Call(menu, "ArrowChangePage", 1);
					run.Expect(() => pages.CurrentPage == 3, "next page");

					// The detail button of page 0 opens a web view popup whose text includes the
					// gacha's name.
					GameRun.Call(page, "GachaDetailOnClick");
					Assert.Contains("戦刻ガチャ", GameRun.TextLine(Shown<UtilWebViewPopup>(run, "detail page")));
				}
			});
		}

		[Fact]
		public void DropRatesListTheCardsAndARowShowsTheCardsSkill()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					GameRun.Call(Page(OpenGacha(run), 0), "DischargeRateOnClick");
					PopupGachaDisChargeList rates = Shown<PopupGachaDisChargeList>(run, "drop rates");
					// The guaranteed slot's 8 cards (★3 and up), then all 9 cards.
					run.Expect(() => GameRun.Field<List<GachaDisChargeItem>>(rates, "allItems").Count == 17, "rate rows");
					// The first row in allItems is the first live row found, so the list is built
					// from objects actually on screen.
					Assert.Same(GameRun.Field<List<GachaDisChargeItem>>(rates, "allItems")[0], Object.FindObjectsOfType<GachaDisChargeItem>()[0]);
					Assert.Contains("[猿]豊臣秀吉 | 70.000%", GameRun.TextLine(rates));
					Assert.Contains("3.00%", GameRun.TextLine(rates));

					// The last row belongs to the full list of all cards. The detail's text line
					// is compared whole, so any extra text in it fails the check.
					GachaDisChargeItem row = GameRun.Field<List<GachaDisChargeItem>>(rates, "allItems").Last();
					GameRun.Call(row, "OnItemClick");
					PopupGachaDisChargeDetail detail = Shown<PopupGachaDisChargeDetail>(run, "card detail");
					run.Expect(() => GameRun.TextLine(detail) == "[猿] | 豊臣秀吉 | 疾風 | 速度を上げる", "the card's skill");
				}
			});
		}

		[Fact]
		public void DropRatesOpenedTwiceThenLeavingTheGachaKeepsTheHomeScreensLoadingShown()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					GachaMenu menu = OpenGacha(run);
					PopupGachaDisChargeList rates = null;
					// Opening and closing twice checks that a reopened list still shows and closes
					// with the touch guard released each time.
					for (int i = 0; i < 2; i++)
					{
						GameRun.Call(Page(menu, 0), "DischargeRateOnClick");
						rates = Settled(run, Shown<PopupGachaDisChargeList>(run, "drop rates"));
						run.Expect(() => !ScreenManager.TouchGuardEnabled, "rates shown");
						GameRun.Call(rates, "ClosePopup");
						run.Expect(() => !rates.IsVisible && !ScreenManager.TouchGuardEnabled, "rates closed");
					}
					// The list goes with the gacha screen, while the home screen is still loading.
					bool loadingShown = false;
					// The Destroyed handler records whether the loading screen was active at the
					// moment the list was destroyed. The list must go away when leaving the gacha,
					// not when the popup is closed.
					rates.Destroyed += popup => loadingShown = ScreenManager.LoadingScreen.gameObject.activeSelf;
					GameRun.Call(menu, "OnBack");
					run.Expect(() => GameRun.Live<PopupGachaDisChargeList>() == null, "rates gone");
					Assert.True(loadingShown);
					run.Expect(() => GameRun.Live<MainMenu>() != null && !ScreenManager.LoadingScreen.gameObject.activeSelf, "home loaded");
				}
			});
		}

		[Fact]
		public void UnionSwitchChangesTheUnionThatIsDrawn()
		{
			Fresh.Run(static () =>
			{
				// 100 free stones: the union button shows them as held, and a single union draw
				// leaves 70, so that draw costs 30.
				using (GameRun run = Home(u => u.FreeStone = 100))
				{
					GachaPageItem union = Page(OpenGacha(run), 2);
					Assert.Equal("織田軍", GameRun.Field<Text>(union, "m_UnionNameLbl").text);
					GameRun.Call(union, "OnUnionChangePopup");
					PopupGachaUnionChange popup = Shown<PopupGachaUnionChange>(run, "union popup");
					run.Run(1);
					// One frame lets the union buttons fill their labels; index 1 is the second
					// union option.
					Assert.Equal("所持数：100", GameRun.Field<Text>(Object.FindObjectsOfType<GachaUnionChangeBtnItem>()[1], "m_HaveItemCountLbl").text);
					GameRun.Call(Object.FindObjectsOfType<GachaUnionChangeBtnItem>()[1], "OnClick");
					GameRun.Call(popup, "ClosePopup");
					// The page's union label has already changed by the time the popup closes.
					Assert.Equal("武田軍", GameRun.Field<Text>(union, "m_UnionNameLbl").text);

					Draw(run, GameRun.Field<GachaBtnItem>(union, "m_SingleGachaBtnItem"));
					SkipToResult(run);
					Assert.Equal(70, run.Server.State.Users.Single().FreeStone);
					Assert.Equal(1, GameRun.Field<int>(GameRun.Live<GachaResult>(), "m_subId"));
				}
			});
		}

		[Fact]
		public void DrawShowsTheCardAndTheRewardThenDrawAgainShowsTheGridAndBackGoesToTheList()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home(u => u.FreeStone = 300))
				{
					// Recording starts before the gacha opens, so the whole request sequence of
					// the draw is captured.
					List<string> sent = Requests();
					User user = run.Server.State.Users.Single();
					int cards = user.Cards.Count;
					Draw(run, GameRun.Field<GachaBtnItem>(Page(OpenGacha(run), 0), "m_SingleGachaBtnItem"));
					GachaResult result = SkipToResult(run);
					// A stone-priced draw sends the two shop requests in that order, then
					// gachaExec. Only these prefixes are compared, so other traffic does not
					// affect the check.
					Assert.Equal(new[] { "shop/getGalnetorItem", "shop/deleteSettlement", "gacha/gachaExec" }, sent.Where(s => s.StartsWith("shop/") || s.StartsWith("gacha/gachaExec")));
					// The single draw leaves 300 - 25 = 275 stones and one item 4 comes with it.
					Assert.Equal(275, user.FreeStone);
					Assert.Equal(1, user.ItemCount(4));
					CardInfo shown = GameRun.Field<CardInfo>(GameRun.Field<GachaResultStatus>(result, "m_GachaResultStatus"), "m_CardInfo");
					Assert.Equal(user.Cards.Last().MstCardId, shown.cardId);
					PopupADVReward reward = Settled(run, Shown<PopupADVReward>(run, "reward popup"));
					Assert.Contains("×1", GameRun.TextLine(reward));
					GameRun.Call(reward, "OnEnter");
					run.Expect(() => GameRun.Live<PopupADVReward>() == null, "reward closed");

					// The ten-draw uses the multi price, 275 - 250 = 25, and ten more item 4 bring
					// the count to 11.
					GameRun.Call(result, "OnAgainMultiGachaClick");
					GameRun.Call(Shown<PopupGachaConsumeConfirm>(run, "10-draw confirm"), "OnClickYes");
					// Tapped through card by card this time, a tap a second.
					Shown<GachaResultAnimation>(run, "result animation");
					// Up to 60 one-second steps. Each step skips the current reveal when canSkip
					// allows, and the loop stops as soon as the animation is gone.
					for (int i = 0; i < 60 && GameRun.Live<GachaResultAnimation>() != null; i++)
					{
						run.Run(1f);
						GachaResultAnimation reveal = GameRun.Live<GachaResultAnimation>();
						if (reveal != null && GameRun.Field<bool>(reveal, "canSkip")) GameRun.Call(reveal, "OnAnimationSkip");
					}
					result = Shown<GachaResult>(run, "result screen");
					// The ten drawn cards fill the result's card grid; Expect waits for all 10.
					run.Expect(() => GameRun.Field<List<UnitCard>>(GameRun.Field<CardList>(result, "m_CardList"), "m_CardParamList").Count == 10, "grid of 10");
					Assert.Equal(25, user.FreeStone);
					Assert.Equal(11, user.ItemCount(4));
					Assert.True(user.Cards.Count > cards);

					GameRun.Call(Settled(run, Shown<PopupADVReward>(run, "reward popup")), "OnEnter");
					GameRun.Call(result, "OnGachaTop");
					run.Expect(() => GameRun.Live<GachaMenu>() != null && GameRun.Live<GachaResult>() == null && GameRun.Field<object>(GameRun.Live<GachaMenu>(), "pageItems") != null, "back to the list");
				}
			});
		}

		[Fact]
		public void LetterDayOfTheLoginBonusShowsTheCharactersLetterThenHerGiftThenHome()
		{
			Fresh.Run(static () =>
			{
				// The user is edited and saved before Host.Launch.Start, so the title's game start
				// loads the state as set here.
				using (var run = new GameRun(false, GameRun.Registered()))
				{
					User user = run.Server.State.Users.Single();
					user.TutorialProgress = 999999;
					user.DialogProgress = Enumerable.Repeat(true, 20).ToList();
					user.UnionId = 1;
					user.BeginnerMissionFlag = true;
					// A count of 6 makes this start the letter day; afterwards the count is 7.
					user.LoginBonusCount = 6;
					run.Server.State.Save();
					Host.Launch.Start();
					run.StartTitle();
					GameRun.Call(GameRun.Live<TitleMenu>(), "OnClickGameStart");
					RewardLetter letter = Shown<RewardLetter>(run, "letter");
					CanvasGroup shown = GameRun.Field<CanvasGroup>(letter, "m_CanvasGroup");
					// OK is sent only once the letter's canvas group has reached full alpha and
					// the touch guard is down; the gift popup must not be open before that.
					run.Expect(() => shown.alpha == 1f && !ScreenManager.TouchGuardEnabled, "letter faded in");
					Assert.Null(GameRun.Live<PopupRewardItem>());
					GameRun.Call(letter, "OnOK");
					PopupRewardItem gift = Shown<PopupRewardItem>(run, "the day's gift", "織田信長からの贈り物");
					// The user's free stones already read 30 while the gift popup is open.
					Assert.Equal(30, user.FreeStone);
					GameRun.Call(gift, "Close");
					run.Expect(() => GameRun.Live<MainMenu>() != null, "home");
					// The letter is faded out again once home is reached.
					Assert.Equal(0f, shown.alpha);
					Assert.Equal(7, user.LoginBonusCount);
				}
			});
		}

		[Fact]
		public void TooFewStonesOfferTheShopAndTooFewItemsOnlyTellSo()
		{
			Fresh.Run(static () =>
			{
				// 10 stones fall short of the 25-stone single draw by 15, and 5 of item 4 fall
				// short of page 1's item price.
				using (GameRun run = Home(u => { u.FreeStone = 10; u.AddItem(4, 5); }))
				{
					List<string> sent = Requests();
					GachaMenu menu = OpenGacha(run);
					GameRun.Call(GameRun.Field<GachaBtnItem>(Page(menu, 1), "m_SingleGachaBtnItem"), "OnGachaClick");
					PopupGachaConsumeConfirm confirm = Shown<PopupGachaConsumeConfirm>(run, "not enough items");
					run.Expect(() => GameRun.Field<GameObject>(confirm, "m_NotItemEnoughObj").activeSelf, "shortfall shown");
					// For items, yes only closes the confirm; one more frame shows that no age
					// check opened.
					GameRun.Call(confirm, "OnClickYes");
					run.Expect(() => GameRun.Live<PopupGachaConsumeConfirm>() == null, "closed");
					run.Run(1);
					Assert.Null(GameRun.Live<PopupShopAgeCheck>());

					// For stones, yes opens the shop's age check instead.
					GameRun.Call(GameRun.Field<GachaBtnItem>(Page(menu, 0), "m_SingleGachaBtnItem"), "OnGachaClick");
					confirm = Shown<PopupGachaConsumeConfirm>(run, "not enough stones");
					run.Expect(() => GameRun.Field<Text>(confirm, "m_BillingNotEnoughCountLbl").text == "不足数：15", "the shortfall");
					GameRun.Call(confirm, "OnClickYes");
					Shown<PopupShopAgeCheck>(run, "the shop");
					// Neither path sent a draw or shop request, and the stones stay at 10.
					Assert.DoesNotContain(sent, s => s.StartsWith("gacha/gachaExec") || s.StartsWith("shop/"));
					Assert.Equal(10, run.Server.State.Users.Single().FreeStone);
				}
			});
		}

		[Fact]
		public void PaidOnlyDrawCountsPaidStonesSkipsNothingAndIsLimitedToOnceADay()
		{
			Fresh.Run(static () =>
			{
				// Page 3 takes only paid stones, so 300 free stones still lead to the shop.
				using (GameRun run = Home(u => { u.FreeStone = 300; u.AddItem(4, 10); }))
				{
					List<string> sent = Requests();
					GachaMenu menu = OpenGacha(run);
					Draw(run, GameRun.Field<GachaBtnItem>(Page(menu, 3), "m_SingleGachaBtnItem"));
					Shown<PopupShopAgeCheck>(run, "the shop: free stones do not count");

					// An item price goes straight to the draw, without the pending-purchase check.
					Draw(run, GameRun.Field<GachaBtnItem>(Page(menu, 1), "m_SingleGachaBtnItem"));
					SkipToResult(run);
					Assert.DoesNotContain(sent, s => s.StartsWith("shop/"));
					Assert.Equal(0, run.Server.State.Users.Single().ItemCount(4));
				}
			});
			// A second Fresh.Run, so the once-a-day limit is checked from a fresh load with its
			// own seeded user.
			Fresh.Run(static () =>
			{
				// With 10 paid stones, the confirm names a use of 5, leaving 5.
				using (GameRun run = Home(u => u.PaymentStone = 10))
				{
					GameRun.Call(GameRun.Field<GachaBtnItem>(Page(OpenGacha(run), 3), "m_SingleGachaBtnItem"), "OnGachaClick");
					GameRun.Call(Shown<PopupGachaConsumeConfirm>(run, "draw confirm", "有償戦刻石を5使用して"), "OnClickYes");
					GameRun.Call(SkipToResult(run), "OnGachaTop");
					run.Expect(() => GameRun.Live<GachaResult>() == null && GameRun.Live<GachaMenu>() != null && GameRun.Field<object>(GameRun.Live<GachaMenu>(), "pageItems") != null && !ScreenManager.TouchGuardEnabled, "list");
					Assert.Equal(5, run.Server.State.Users.Single().PaymentStone);
					// Recording begins only after the first draw, so the empty list shows that the
					// second tap sent nothing.
					List<string> sent = Requests();
					GameRun.Call(GameRun.Field<GachaBtnItem>(Page(GameRun.Live<GachaMenu>(), 3), "m_SingleGachaBtnItem"), "OnGachaClick");
					Shown<PopupCommonConfirmMessage>(run, "once-a-day notice", "有償限定ガチャは1回のみ引くことができます");
					Assert.Empty(sent);
				}
			});
		}

		// ---- shop and purchases ------------------------------------------------------------

		[Fact]
		public void ShopListsProductsStoneBreakdownAndNotices()
		{
			Fresh.Run(static () =>
			{
				// 5 paid plus 20 free: the stone label shows the sum 25, and the breakdown lists
				// total, paid and free in that order.
				using (GameRun run = Home(u => { u.PaymentStone = 5; u.FreeStone = 20; }))
				{
					PopupShopList list = OpenShop(run);
					Assert.Equal(5, Products(list).Count);
					Assert.Same(Products(list)[0], Object.FindObjectsOfType<ShopItem>()[0]);
					Assert.Contains("戦刻石55個 | 人気 | 1,200<size=24>円</size>", GameRun.TextLine(list));
					Assert.Equal("25", GameRun.Field<Text>(list, "m_StoneCountLbl").text);
					// The default age choice 3 is stored on the server.
					Assert.Equal(3, run.Server.State.Users.Single().ShopAgeType);

					GameRun.Call(list, "OnStoneBreakDownPopup");
					PopupShopStoneBreakDown breakdown = Shown<PopupShopStoneBreakDown>(run, "stone breakdown");
					Assert.StartsWith("25 | 5 | 20", GameRun.TextLine(breakdown));
					GameRun.Call(breakdown, "ClosePopup");
					// Each notice is closed and ShopList awaited again, so the list is still open
					// with its products after each.
					GameRun.Call(ShopList(run), "OnSettlementPopup");
					GameRun.Call(Shown<UtilWebViewPopup>(run, "settlement notice"), "OnClose");
					GameRun.Call(ShopList(run), "OnSpecifiedCommercialPopup");
					GameRun.Call(Shown<UtilWebViewPopup>(run, "commercial notice"), "OnClose");
					ShopList(run);
				}
			});
		}

		[Fact]
		public void UnderSixteenConfirmsFirstAndAProductPastTheLimitIsNotSold()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					List<string> sent = Requests();
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickStonePlus");
					// Age choice 1 asks for a confirm first; shop/top is not sent while that
					// confirm is pending.
					GameRun.Call(Shown<PopupShopAgeCheck>(run, "age check"), "AgeSelectBtn", 1);
					run.Expect(() => GameRun.Live<PopupShopAgeCheck>() == null, "age chosen");
					Assert.DoesNotContain("shop/top", sent);
					GameRun.Call(Shown<PopupCommonConfirmMessage>(run, "under-16 confirm", "16歳未満"), "OnClickYes");
					PopupShopList list = ShopList(run);
					Assert.Equal(1, run.Server.State.Users.Single().ShopAgeType);

					// Product 3 is past the under-16 limit: buying it ends in a cancel notice,
					// with no purchaseStart sent and no settlement on the server.
					GameRun.Call(Products(list)[3], "OnBuyItem");
					Shown<PopupCommonConfirmMessage>(run, "not sold notice", "購入をキャンセルしました");
					Assert.DoesNotContain("shop/purchaseStart", sent);
					Assert.Empty(run.Server.State.Users.Single().Settlements);
				}
			});
		}

		[Fact]
		public void UnpaidPurchaseFailsAndGivesNothing()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// With no purchase marked paid, the store cancels. The server keeps the
					// settlement at Start, and nothing is granted or stored.
					GameRun.Call(Products(OpenShop(run))[0], "OnBuyItem");
					Ok(run, "購入がキャンセルされました");
					GameRun.Call(Shown<PopupCommonConfirmMessage>(run, "purchase failed", "購入に失敗しました"), "OnClickOk");
					ShopList(run);
					User user = run.Server.State.Users.Single();
					Assert.Equal(0, user.PaymentStone + user.FreeStone);
					Assert.Empty(user.Purchases);
					Assert.Equal(Settlement.Start, user.Settlements.Single().Status);
					Assert.False(ReceiptStored(run));
				}
			});
		}

		[Fact]
		public void PaidPurchaseIsCheckedByTheServerAndGivesTheStones()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// The store side returns this purchase as paid and the server accepts its
					// receipt, so the receipt check passes.
					Prime31.GoogleIAB.TestMarkNextPurchasePaid("com.example.game.stone_26");
					Receipts.MarkPaid("GPA.0000-0000-0000-00001");
					List<string> sent = Requests();
					GameRun.Call(Products(OpenShop(run))[1], "OnBuyItem");
					// The shop list reloads exactly once after the receipt check.
					run.Expect(() => sent.Contains("shop/receiptCheck") && sent.Count(s => s == "shop/top") == 1, "shop reloaded");
					PopupShopList list = ShopList(run);
					// Product 1 gives 25 paid and 1 free stone, so the label shows 26; the
					// settlement ends and no receipt file is left.
					Assert.Equal("26", GameRun.Field<Text>(list, "m_StoneCountLbl").text);
					User user = run.Server.State.Users.Single();
					Assert.Equal(25, user.PaymentStone);
					Assert.Equal(1, user.FreeStone);
					Assert.Equal(Settlement.End, user.Settlements.Single().Status);
					Assert.False(ReceiptStored(run));
				}
			});
		}

		[Fact]
		public void RefusedReceiptIsKeptAndTheNextCheckResumesIt()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home(u => u.FreeStone = 300))
				{
					// The push-token registration answers first: any answer clears the error code that
					// the purchase check reads after a refused receipt.
					run.Run(12f);
					// Only the store side is marked paid; the server has not been told the receipt
					// is paid, so it refuses it.
					Prime31.GoogleIAB.TestMarkNextPurchasePaid("com.example.game.stone_5");
					GameRun.Call(Products(OpenShop(run))[0], "OnBuyItem");
					PopupAlert error = Shown<PopupAlert>(run, "receipt error");
					Assert.Contains("レシートエラー", GameRun.TextLine(error));
					GameRun.Call(error, "OnButtonClicked", 0);
					Ok(run, "決済処理が完了できませんでした");
					GameRun.Call(Shown<PopupCommonConfirmMessage>(run, "purchase failed", "購入に失敗しました"), "OnClickOk");
					ShopList(run);
					User user = run.Server.State.Users.Single();
					Assert.Equal(0, user.PaymentStone);
					// The refused receipt stays on disk for a later check.
					Assert.True(ReceiptStored(run));
					GameRun.Call(ShopList(run), "ClosePopup");

					// Once the server accepts the receipt, the pending-purchase check before a
					// stone draw finds the stored receipt and completes it before drawing.
					Receipts.MarkPaid("GPA.0000-0000-0000-00001");
					Draw(run, GameRun.Field<GachaBtnItem>(Page(OpenGacha(run), 0), "m_SingleGachaBtnItem"));
					Ok(run, "決済処理を再開します");
					Ok(run, "未処理の戦刻石を購入しました");
					SkipToResult(run);
					// The resumed purchase gives 5 paid stones and the draw takes 300 - 25 = 275
					// free; no settlement and no receipt file remain.
					Assert.Equal(5, user.PaymentStone);
					Assert.Equal(275, user.FreeStone);
					Assert.Empty(user.Settlements);
					Assert.False(ReceiptStored(run));
				}
			});
		}

		[Fact]
		public void OpenStoneUseIsCancelledBeforeTheDraw()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home(u =>
				{
					u.FreeStone = 300;
					// A stone-use settlement left at Start is seeded so the draw's pending check
					// has one to cancel.
					u.Settlements.Add(new Settlement { SettlementId = 7, Status = Settlement.Start, ProcessType = Settlement.Use });
				}))
				{
					List<string> sent = Requests();
					Draw(run, GameRun.Field<GachaBtnItem>(Page(OpenGacha(run), 0), "m_SingleGachaBtnItem"));
					SkipToResult(run);
					// The cancel is sent, the settlement is gone and the draw still takes its 25
					// stones.
					Assert.Contains("shop/consumptionCancel", sent);
					Assert.Empty(run.Server.State.Users.Single().Settlements);
					Assert.Equal(275, run.Server.State.Users.Single().FreeStone);
				}
			});
		}

		// ---- recovery ----------------------------------------------------------------------

		[Fact]
		public void StonesRefillTheGauge()
		{
			Fresh.Run(static () =>
			{
				// With 3 free stones and BP 1, one stone refills BP to MaxBp and leaves 2.
				using (GameRun run = Home(u => { u.FreeStone = 3; u.Bp = 1; }))
				{
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickBPPlus");
					PopupRecovery popup = Shown<PopupRecovery>(run, "recovery");
					Assert.Equal("3", GameRun.Field<Text>(GameRun.Field<PopupRecoveryItem>(popup, "m_Item"), "m_ItemNum").text);
					// Button 0 is the stone option; in the use confirm, button 1 goes on with the
					// use.
					GameRun.Call(popup, "OnButtonClicked", 0);
					Ok(run, "本当に使用しますか", 1);
					Ok(run, "BPを回復しました");
					User user = run.Server.State.Users.Single();
					Assert.Equal(user.MaxBp, user.Bp);
					Assert.Equal(2, user.FreeStone);
					Assert.Equal(GameDataHub.ActiveCount, GameDataHub.Energy);
				}
			});
		}

		[Fact]
		public void TimeGivesBackAPointOfBpEveryFiveMinutes()
		{
			Fresh.Run(static () =>
			{
				// BP 1 with its timestamp 11 minutes back: two five-minute points have passed,
				// giving 1 + 2 = 3.
				using (GameRun run = Home(u => { u.Bp = 1; u.BpAt = DateTime.Now.AddMinutes(-11); }))
				{
					Assert.Equal(3, run.Server.State.Users.Single().Bp);
					Assert.Equal(3, GameDataHub.Energy);
					Assert.Matches(@"^0[0-3]:[0-5]\d$", GameRun.Field<Text>(GameRun.Live<CommonUI>(), "m_BPTimeText").text); // a minute of the next point is past
				}
			});
		}

		[Fact]
		public void ARecoveryItemRefillsAndNoStonesOpenTheLackPopupThenTheShop()
		{
			Fresh.Run(static () =>
			{
				// Items 20 (two held) and 21 (one held) are seeded; the popup's keys are 1 then
				// 20.
				using (GameRun run = Home(u => { u.Bp = 1; u.AddItem(20, 2); u.AddItem(21, 1); }))
				{
					List<string> sent = Requests();
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickBPPlus");
					PopupRecovery popup = Shown<PopupRecovery>(run, "recovery");
					Assert.Equal(new uint[] { 1, 20 }, GameRun.Field<List<uint>>(popup, "m_RecoveryItemKeys"));
					// Button 1 picks key 20, so one item 20 is used and 1 remains, with no shop
					// request.
					GameRun.Call(popup, "OnButtonClicked", 1);
					Ok(run, "本当に使用しますか", 1);
					Ok(run, "BPを回復しました");
					User user = run.Server.State.Users.Single();
					Assert.Equal(user.MaxBp, user.Bp);
					Assert.Equal(1, user.ItemCount(20));
					Assert.DoesNotContain(sent, s => s.StartsWith("shop/"));

					run.Expect(() => PopupManager.OpenPopupCount == 0, "closed");
					// With no stones left, the stone option opens the lack popup, whose button 1
					// leads to the shop's age check.
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickBPPlus");
					GameRun.Call(Shown<PopupRecovery>(run, "recovery"), "OnButtonClicked", 0);
					GameRun.Call(Shown<PopupLackCube>(run, "no stones"), "OnButtonClicked", 1);
					Shown<PopupShopAgeCheck>(run, "the shop");
				}
			});
		}

		// ---- period filter -----------------------------------------------------------------

		[Fact]
		public void PeriodFilterKeepsTheChosenPeriodsAndCancelKeepsTheLastChoice()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickStory");
					GameRun.Call(Shown<StoryMenuSelect>(run, "story menu"), "OnClickEventStory");
					MenuEventSelect menu = Shown<MenuEventSelect>(run, "event list");
					run.Expect(() => GameRun.Field<object>(menu, "m_Data") != null, "event periods");
					// Counts the periods the event list currently filters by.
					Func<int> shown = () => GameRun.Field<System.Collections.IList>(menu, "m_NowFilterList").Count;
					Assert.Equal(1, shown());

					GameRun.Call(menu, "OnClickFilter");
					PopupSelectPeriod popup = Settled(run, Shown<PopupSelectPeriod>(run, "period filter"));
					// The popup's whole text is compared, so any extra item or label fails the
					// check.
					Assert.Equal("2017年 | すべて | 決定 | やめる | 絞り込み", GameRun.TextLine(popup));
					// Item 1 is toggled and button 1 applies the choice.
					GameRun.Call(popup, "OnClickItem", 1);
					GameRun.Call(popup, "OnButtonClicked", 1);
					// The only period chosen: "all" turns on with it.
					Assert.Equal(new[] { true, true }, PopupSelectPeriod.SelectionStates);
					Assert.Equal(1, shown());

					run.Expect(() => GameRun.Live<PopupSelectPeriod>() == null, "closed");
					GameRun.Call(menu, "OnClickFilter");
					popup = Settled(run, Shown<PopupSelectPeriod>(run, "period filter again"));
					// Toggling item 1 again and applying empties the filter.
					GameRun.Call(popup, "OnClickItem", 1);
					GameRun.Call(popup, "OnButtonClicked", 1);
					Assert.Equal(0, shown());

					run.Expect(() => GameRun.Live<PopupSelectPeriod>() == null, "closed again");
					GameRun.Call(menu, "OnClickFilter");
					popup = Settled(run, Shown<PopupSelectPeriod>(run, "period filter, cancelled"));
					// Item 0 is toggled, then button 0 cancels: the states return to the last
					// applied choice, both off, and the filter stays empty.
					GameRun.Call(popup, "OnClickItem", 0);
					GameRun.Call(popup, "OnButtonClicked", 0);
					Assert.Equal(new[] { false, false }, PopupSelectPeriod.SelectionStates);
					Assert.Equal(0, shown());
				}
			});
		}
	}
}
