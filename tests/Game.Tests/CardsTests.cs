using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>The cards part: the card grid, card select, deck edit, card status, album, skinship and the army select.</summary>
	public class CardsTests
	{
		/// <summary>Four owned cards (elements 1, 1, 2, 3; 101001 and 201001 evolve) and 101001 in the first deck, before the login.</summary>
		private static void Seed(User user)
		{
			var files = new DataFiles(Application.dataPath);
			foreach (uint id in new uint[] { 101001, 102001, 201001, 301001 })
			{
				Card card = PresentBox.NewCard(files, id);
				// Ids run 1000, 1001, 1002, 1003 in the order the cards are added, so each card
				// gets its own id.
				card.UserCardId = 1000 + (ulong)user.Cards.Count;
				user.Cards.Add(card);
			}
			// Deck 0 starts with 101001 in slot 0 and 0 in the other slots; the tests below rely
			// on this one-card deck.
			user.Decks[0].MstCardIds[0] = 101001;
		}

		/// <summary>
		/// Single throws unless the server holds exactly one user.
		/// </summary>
		private static User Player(GameRun run) { return run.Server.State.Users.Single(); }

		/// <summary>The deck edit screen, opened from the home screen, with its decks built.</summary>
		private static UnitEditGroup OpenDeckEdit(GameRun run)
		{
			GameRun.Call(GameRun.Live<MainMenu>(), "OnClickEdit");
			// The card lists are built after the screen appears, so both are waited for, and the
			// extra second lets the decks fill.
			run.Expect(() => GameRun.Live<UnitEditGroup>() != null && GameRun.Field<CardList[]>(GameRun.Live<UnitEditGroup>(), "m_CardList") != null, "deck edit");
			run.Run(1f);
			return GameRun.Live<UnitEditGroup>();
		}

		/// <summary>The card select screen in skinship mode, opened from the home screen, with its grid built.</summary>
		private static CardSelectBase OpenSkinShipSelect(GameRun run)
		{
			GameRun.Call(GameRun.Live<MainMenu>(), "OnClickSkinShip");
			// The screen counts as open only once its grid shows at least one card.
			run.Expect(() => GameRun.Live<CardSelectBase>() != null && Shown(Grid(GameRun.Live<CardSelectBase>())).Count > 0, "card select");
			return GameRun.Live<CardSelectBase>();
		}

		private static CardList Grid(CardSelectBase select) { return GameRun.Field<CardList>(select, "m_CardList"); }

		/// <summary>The cards the grid shows, in order.</summary>
		private static List<uint> Shown(CardList grid)
		{
			// Only active tiles holding a UnitCard count, so hidden pooled tiles never show up. A
			// null grid gives an empty list, so Expect can poll before the grid exists.
			return grid == null ? new List<uint>() : grid.GetItemList().Where(i => i.gameObject.activeSelf && i.callbackData is UnitCard)
				.Select(i => ((UnitCard)i.callbackData).MstCardId).ToList();
		}

		private static CardGridItem Tile(CardList grid, uint id)
		{
			// First throws when no active tile shows the id, which fails the test at that point.
			return grid.GetItemList().First(i => i.gameObject.activeSelf && (i.callbackData as UnitCard)?.MstCardId == id);
		}

		private static T Opened<T>(GameRun run, string what) where T : UnityEngine.Object
		{
			run.Expect(() => GameRun.Live<T>() != null, what);
			run.Run(0.5f);
			return GameRun.Live<T>();
		}

		/// <summary>Taps through the story that plays until it ends.</summary>
		private static void PlayStory(GameRun run)
		{
			run.Expect(() => GameRun.Live<StoryScenario>() != null, "story");
			// At most 200 taps of 0.5 seconds each, so a story that never ends stops the loop
			// after about 100 seconds of game time.
			for (int i = 0; i < 200 && GameRun.Live<StoryScenario>() != null; i++)
			{
				run.Run(0.5f);
				StoryScenario story = GameRun.Live<StoryScenario>();
				// The story may close during Run, so it is looked up again before each tap.
				if (story != null) GameRun.Call(story, "OnTouchTextEria");
			}
		}

		[Fact]
		public void CardGridSortsReversesFiltersAndSwitchesDisplay()
		{
			// The lambda is static, so its body captures nothing from the test instance.
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(Seed))
				{
					CardSelectBase select = OpenSkinShipSelect(run);
					CardList grid = Grid(select);
					// Every card tile in the scene belongs to this one grid.
					Assert.All(UnityEngine.Object.FindObjectsOfType<CardGridItem>(), tile => Assert.Contains(tile, grid.GetItemList()));
					GameRun.Call(select, "OnClickSort");
					GameRun.Call(Opened<PopupCardSort>(run, "sort popup"), "OnButtonClicked", 4);
					run.Run(1f);
					Assert.Equal(new uint[] { 101001, 301001, 201001, 102001 }, Shown(grid));
					GameRun.Call(select, "OnClickSortOrder");
					run.Run(1f);
					// Reversing the order gives exactly the reverse of the sorted list.
					Assert.Equal(new uint[] { 102001, 201001, 301001, 101001 }, Shown(grid));

					GameRun.Call(select, "OnClickFilter");
					PopupCardFilter filter = Opened<PopupCardFilter>(run, "filter popup");
					GameRun.Call(filter, "OnButtonClicked", 1);
					run.Run(1f);
					// Confirming the filter with nothing changed keeps all four cards.
					Assert.Equal(4, Shown(grid).Count);

					GameRun.Call(select, "OnClickFilter");
					filter = Opened<PopupCardFilter>(run, "filter popup");
					GameRun.Call(filter, "ElementButton0", 0);
					GameRun.Call(filter, "ElementButton0", 1);
					GameRun.Call(filter, "OnButtonClicked", 1);
					run.Run(1f);
					// Only the two element 1 cards of the seed remain, still in reversed order.
					Assert.Equal(new uint[] { 102001, 101001 }, Shown(grid));

					GameRun.Call(select, "OnClickSwitchDisp");
					Assert.Equal(1, GameRun.Field<int>(grid, "m_DispType"));
					// Display type 1 shows the second object of each tile and hides the others.
					Assert.Equal(new[] { false, true, false, false }, GameRun.Field<GameObject[]>(Tile(grid, 101001), "m_DispObjList").Select(o => o.activeSelf));
				}
			});
		}

		[Fact]
		public void DeckEditReplacesASlotThroughCardSelectAndSaves()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(Seed))
				{
					User user = Player(run);
					UnitEditGroup group = OpenDeckEdit(run);
					Assert.Equal("1,790", GameRun.Field<Text>(group, "m_TotalPower").text);
					// Item 1 of deck 0 is the empty second slot.
					GameRun.Call(group, "OnClickCard", GameRun.Field<CardList[]>(group, "m_CardList")[0].GetItemList()[1]);

					CardSelectBase select = Opened<CardSelectBase>(run, "card select");
					run.Expect(() => Shown(Grid(select)).Count == 4, "cards");
					// The card already in the deck is marked as being edited.
					Assert.True(Tile(Grid(select), 101001).isEditing);
					GameRun.Call(select, "OnSelectCard", Tile(Grid(select), 201001));
					run.Expect(() => GameRun.Live<CardSelectBase>() == null && GameRun.Live<UnitEditGroup>() != null, "back to deck edit");
					run.Run(1f);
					GameRun.Call(GameRun.Live<UnitEditGroup>(), "OnClickSave");
					// Waits on the server's own deck, not on the screen.
					run.Expect(() => user.Decks[0].MstCardIds[1] == 201001, "deck saved");
					// Slots that were not touched stay 0.
					Assert.Equal(new uint[] { 101001, 201001, 0, 0, 0 }, user.Decks[0].MstCardIds);
				}
			});
		}

		[Fact]
		public void FirstDeckCannotBeSavedEmpty()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(Seed))
				{
					User user = Player(run);
					UnitEditGroup group = OpenDeckEdit(run);
					GameRun.Call(group, "OnClickCard", GameRun.Field<CardList[]>(group, "m_CardList")[0].GetItemList()[0]);
					CardSelectBase select = Opened<CardSelectBase>(run, "card select");
					run.Expect(() => Shown(Grid(select)).Count == 4, "cards");
					// The card in the edited slot is listed first.
					Assert.Equal(101001u, Shown(Grid(select))[0]);
					// Picking the card that already fills the slot empties it, leaving deck 0 with
					// no cards.
					GameRun.Call(select, "OnSelectCard", Tile(Grid(select), 101001));
					run.Expect(() => GameRun.Live<CardSelectBase>() == null && GameRun.Live<UnitEditGroup>() != null, "back to deck edit");
					run.Run(1f);
					GameRun.Call(GameRun.Live<UnitEditGroup>(), "OnClickSave");
					PopupMultiSelect refusal = Opened<PopupMultiSelect>(run, "empty deck message");
					Assert.Equal("部隊にカードを1枚以上編成してください。", GameRun.Field<Text>(refusal, "m_Text").text);
					// The refused save leaves the server's deck as it was.
					Assert.Equal(101001u, user.Decks[0].MstCardIds[0]);
				}
			});
		}

		[Fact]
		public void AutoBuildThenLeavingAsksToSaveAndSaves()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(Seed))
				{
					User user = Player(run);
					UnitEditGroup group = OpenDeckEdit(run);
					GameRun.Call(group, "OnAutoUnitEdit");
					PopupAutoUnitEdit auto = Opened<PopupAutoUnitEdit>(run, "auto build popup");
					Assert.Contains("おまかせ編成", GameRun.Texts(auto));
					GameRun.Call(auto, "OnElementButtonClicked", 3);
					GameRun.Call(auto, "OnButtonClicked", 1);
					run.Run(1f);
					// With only four cards owned, the fifth slot stays 0.
					Assert.Equal(new uint[] { 301001, 201001, 101001, 102001, 0 }, GameRun.Field<List<UnitCard>>(group, "m_EditingCards").Select(c => c.MstCardId));
					Assert.Equal("7,115", GameRun.Field<Text>(group, "m_TotalPower").text);

					GameRun.Call(GameRun.Live<UnitEdit>(), "OnBack");
					PopupMultiSelect ask = Opened<PopupMultiSelect>(run, "unsaved changes prompt");
					Assert.Equal("編成内容が保存されていません。", GameRun.Field<Text>(ask, "m_Text").text.Split('\n')[0]);
					Assert.Equal("保存する", GameRun.Field<RectTransform>(ask, "m_YesButton").GetComponent<MenuButtonContents>().buttonText);
					// Button 1 is the save choice; the deck is saved and the screen goes home.
					GameRun.Call(ask, "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<UnitEdit>() == null && GameRun.Live<MainMenu>() != null, "home");
					Assert.Null(GameRun.Live<UnitEditGroup>());
					// The save writes the auto built order to the server's deck.
					Assert.Equal(new uint[] { 301001, 201001, 101001, 102001, 0 }, user.Decks[0].MstCardIds);
				}
			});
		}

		[Fact]
		public void SelectedCardsLeaveForItemsOrGoToTheAlbumButNotDeckCards()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(Seed))
				{
					User user = Player(run);
					CardSelectBase select = OpenSkinShipSelect(run);
					CardList grid = Grid(select);
					GameRun.Call(select, "OnClickLeave");
					foreach (uint id in new uint[] { 101001, 102001, 201001 }) GameRun.Call(select, "OnSelectCard", Tile(grid, id));
					// 101001 is not taken because it sits in deck 0, so only the two cards outside
					// any deck are selected.
					Assert.Equal(new uint[] { 102001, 201001 }, GameRun.Field<List<UnitCard>>(select, "m_SelectCardParams").Select(c => c.MstCardId));
					GameRun.Call(select, "OnClickRun");
					PopupNameList leave = Opened<PopupNameList>(run, "leave confirm");
					Assert.Contains("売却額500でカードを退団させますか？", GameRun.Texts(leave));
					GameRun.Call(leave, "OnButtonClicked", 1);
					// A second check popup comes up before the cards actually leave.
					GameRun.Call(Opened<PopupCheckList>(run, "rare card check"), "OnButtonClicked", 1);
					run.Expect(() => Shown(grid).Count == 2, "cards gone from the grid");
					Assert.Equal(new uint[] { 101001, 301001 }, user.Cards.Select(c => c.MstCardId));
					// The 4 is the item 10 count held before the leave; two cards left and the
					// count rose by 2.
					Assert.Equal(4 + 2, user.ItemCount(10));

					GameRun.Call(select, "OnClickLeave");
					GameRun.Call(select, "OnClickAlbum");
					GameRun.Call(select, "OnSelectCard", Tile(grid, 301001));
					GameRun.Call(select, "OnClickRun");
					PopupNameList album = Opened<PopupNameList>(run, "album confirm");
					Assert.Contains("選択したカードをアルバムに追加しますか？", GameRun.Texts(album));
					GameRun.Call(album, "OnButtonClicked", 1);
					run.Expect(() => Shown(grid).Count == 1, "card gone from the grid");
					// The card moves to the album and out of the owned cards.
					Assert.Equal(301001u, user.AlbumCards.Single().MstCardId);
					Assert.Equal(101001u, user.Cards.Single().MstCardId);
				}
			});
		}

		[Fact]
		public void CardStoryModeListsStoryCardsAndCardStatusLocksAndOpensStories()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(Seed))
				{
					User user = Player(run);
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickStory");
					GameRun.Call(Opened<StoryMenuSelect>(run, "story menu"), "OnClickCardStory");
					run.Expect(() => GameRun.Live<CardSelectBase>() != null && Shown(Grid(GameRun.Live<CardSelectBase>())).Count > 0, "card select");
					CardSelectBase select = GameRun.Live<CardSelectBase>();
					// Only 101001 of the seeded cards is listed in card story mode.
					Assert.Equal(new uint[] { 101001 }, Shown(Grid(select)));
					GameRun.Call(select, "OnSelectCard", Tile(Grid(select), 101001));
					run.Expect(() => GameRun.Live<MenuCardStory>() != null && GameRun.Live<MenuCardStory>().GetComponentsInChildren<MenuCardStoryItem>().Length == 2, "the card's stories");
					MenuCardStory stories = GameRun.Live<MenuCardStory>();
					Assert.Equal("魔王の素顔", GameRun.Field<Text>(stories.GetComponentsInChildren<MenuCardStoryItem>()[0], "m_Title").text);
					Assert.True(GameRun.Field<GameObject>(stories, "m_SkinShipObj").activeSelf);
					GameRun.Call(stories, "OnBack");
					run.Expect(() => GameRun.Live<MenuCardStory>() == null && GameRun.Live<CardSelectBase>() != null && Shown(Grid(GameRun.Live<CardSelectBase>())).Count > 0, "card select again");
					select = GameRun.Live<CardSelectBase>();
					// A long click opens the card status instead of the story list.
					GameRun.Call(select, "OnLongClickSelectCard", Tile(Grid(select), 101001));

					run.Expect(() => GameRun.Live<CardStatus>() != null && GameRun.Field<CardInfo>(GameRun.Live<CardStatus>(), "m_CardInfo") != null, "card status");
					run.Run(1f);
					CardStatus status = GameRun.Live<CardStatus>();
					Assert.Equal("320", GameRun.Field<Text>(status, "m_AtkLbl").text);
					Assert.Equal("攻撃力を少し上げる", GameRun.Field<Text>(status, "m_SkillContentLbl").text);
					Assert.Equal(new[] { "武勇", "知略", "人望", "風流", "魅力" }, GameRun.Field<Text[]>(status, "m_PersonalmapNameLbls").Select(t => t.text));
					GameRun.Call(status, "OnCardLock");
					// The lock shows both on the server's card and on the screen.
					run.Expect(() => user.Cards[0].Locked && GameRun.Field<GameObject>(status, "m_CardLockIcon").activeSelf, "card locked");

					GameRun.Call(status, "OnMoveCardStory");
					run.Expect(() => GameRun.Live<MenuCardStory>() != null, "card stories");
					Assert.Equal(101001u, GameRun.Field<uint>(GameRun.Live<MenuCardStory>(), "m_SelectCardID"));
				}
			});
		}

		[Fact]
		public void AnOpponentsCardOpensItsStatus()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickBattle");
					GameRun.Call(Opened<MenuBattleSelect>(run, "battle select"), "OnTouchMainBattle", 2);
					run.Expect(() => GameRun.Live<MenuPvPBattleSelect>() != null && GameRun.Field<object>(GameRun.Live<MenuPvPBattleSelect>(), "m_CardList") != null, "the PvP opponents");
					run.Run(1f);
					GameRun.Call(GameRun.Live<MenuPvPBattleSelect>(), "OnEnemyButton", 0);
					run.Expect(() => GameRun.Live<MenuPvPBattleConfirm>() != null && GameRun.Field<PvPConfirmContent>(GameRun.Live<MenuPvPBattleConfirm>(), "m_ContentE") != null, "the VS confirmation");
					GameRun.Call(GameRun.Field<PvPConfirmContent>(GameRun.Live<MenuPvPBattleConfirm>(), "m_ContentE"), "OnLongClickCardGroup", 0);
					run.Expect(() => GameRun.Live<CardStatus>() != null && GameRun.Field<CardInfo>(GameRun.Live<CardStatus>(), "m_CardInfo") != null, "the opponent's card");
					run.Run(1f);
					Assert.Equal("320", GameRun.Field<Text>(GameRun.Live<CardStatus>(), "m_AtkLbl").text);
				}
			});
		}

		[Fact]
		public void AlbumFiltersCharactersAndShowsACardThatLeavesTheAlbum()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(Seed))
				{
					User user = Player(run);
					// Added after login, unlike the seeded cards, so the album gets this card from
					// the running server's user.
					user.AlbumCards.Add(PresentBox.NewCard(run.Server.Files, 10201001));
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickOption");
					GameRun.Call(Opened<PopupOptionMain>(run, "option menu"), "OnButtonClicked", 5);
					AlbumCharaSelect album = Opened<AlbumCharaSelect>(run, "album");
					run.Expect(() => GameRun.Field<List<ScreenModel>>(album, "m_LastList") != null, "characters");
					GameRun.Call(album, "OnClickFilter");
					PopupCharaFilter filter = Opened<PopupCharaFilter>(run, "character filter");
					GameRun.Call(filter, "OnArmyPressed", 2);
					GameRun.Call(filter, "OnButtonClicked", 1);
					run.Run(1f);
					// Filtering by army 2 leaves characters 201 and 202.
					Assert.Equal(new uint[] { 201, 202 }, GameRun.Field<List<ScreenModel>>(album, "m_LastList").Select(c => c.NumericId));

					GameRun.Call(album, "OnClickChara");
					run.Expect(() => GameRun.Live<AlbumCharaCardSelect>() != null && UnityEngine.Object.FindObjectsOfType<CardInfo>().Any(c => c.cardId == 10201001 && c.isInitialized), "character's cards");
					run.Run(1f);
					GameRun.Call(UnityEngine.Object.FindObjectsOfType<CardInfo>().First(c => c.cardId == 10201001), "OnClick");
					run.Expect(() => GameRun.Live<CardStatus>() != null && GameRun.Field<CardInfo>(GameRun.Live<CardStatus>(), "m_CardInfo") != null, "card status");
					run.Run(1f);
					CardStatus status = GameRun.Live<CardStatus>();
					Assert.True(GameRun.Field<SwitchObject>(status, "m_LockOrRemoveSwitch").IsOn);
					Assert.Equal(10201001u, GameRun.Field<CardInfo>(status, "m_CardInfo").cardId);
					GameRun.Call(status, "OnCardEvolvedChange");
					// Switching shows the base card of the awakened one.
					Assert.Equal(201001u, GameRun.Field<CardInfo>(status, "m_CardInfo").cardId);

					GameRun.Call(status, "OnRemoveAlbum");
					GameRun.Call(Opened<PopupMultiSelect>(run, "release confirm"), "OnButtonClicked", 1);
					run.Expect(() => !GameRun.Field<SwitchObject>(status, "m_LockOrRemoveSwitch").IsOn, "released");
					// Releasing moves the card from the album back to the owned cards.
					Assert.Empty(user.AlbumCards);
					Assert.Contains(user.Cards, c => c.MstCardId == 10201001);
				}
			});
		}

		[Fact]
		public void SkinshipMixesPerfumePlaysTheStoryGrowsTheMapAndOpensAStory()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(u =>
				{
					Seed(u);
					// Items 10 to 13 get 20 each.
					for (uint perfume = 10; perfume <= 13; perfume++) u.AddItem(perfume, 20);
					// Three values are left short of 100, which the mix below brings to 100.
					u.Cards[0].PersonalValues = new List<int> { 40, 100, 100, 0, 0 };
					u.Cards[0].PersonalBonusIds = new List<uint> { 3, 4, 5, 6 };
				}))
				{
					User user = Player(run);
					CardSelectBase select = OpenSkinShipSelect(run);
					GameRun.Call(select, "OnSelectCard", Tile(Grid(select), 101001));
					SkinShipCardStatusMenu status = Opened<SkinShipCardStatusMenu>(run, "skinship status");
					run.Run(1f);
					Assert.Equal("1200", GameRun.Field<Text>(GameRun.Field<SkinShipCardStatusInfo>(status, "m_CardStatusInfo"), "m_HPLbl").text);
					GameRun.Call(status, "OnChange");
					SkinShipPersonalMapInfo map = GameRun.Field<SkinShipPersonalMapInfo>(status, "m_PersonalMapInfo");
					Assert.True(map.gameObject.activeSelf);
					PersonalMapMenu radar = GameRun.Field<PersonalMapMenu>(map, "m_PersonalMapMenu");
					GameRun.Call(radar, "OnCategoryDown", 0);
					PersonalCategoryWindow window = GameRun.Field<PersonalCategoryWindow>(radar, "m_PersonalCategoryWindow");
					Assert.Equal("武勇", GameRun.Field<Text>(window, "m_ParamTitleLbl").text);
					Assert.Equal(new[] { "HPアップ", "スキルレベルアップ" }, window.GetComponentsInChildren<PersonalMapCategoryItem>().Select(i => GameRun.Field<Text>(i, "m_ParamNameLbl").text));
					Assert.Equal(new[] { "30pt", "100pt" }, window.GetComponentsInChildren<PersonalMapCategoryItem>().Select(i => GameRun.Field<Text>(i, "m_PointLbl").text));
					Assert.Equal("40pt", GameRun.Field<Text>(window, "m_ParamPointLbl").text);
					// The total score starts at 0 and reads 100 after the mix.
					Assert.Equal("0pt", GameRun.Field<Text>(map, "m_PersonalTotalScorePointLbl").text);
					GameRun.Call(status, "OnSkinShip");

					SkinShipTransferPerfumeMenu mix = Opened<SkinShipTransferPerfumeMenu>(run, "perfume screen");
					// Mixing stays disabled until perfumes are put in.
					Assert.False(GameRun.Field<Button>(mix, "m_MixButton").enabled);
					SkinShipTransferPerfumeItem red = GameRun.Field<SkinShipTransferPerfumeItem[]>(mix, "m_TransferPefumeItems")[0];
					GameRun.Call(red, "OnTransfer");
					PopupTransferPerfumeSlider slider = Opened<PopupTransferPerfumeSlider>(run, "perfume slider");
					for (int i = 0; i < 6; i++) GameRun.Call(slider, "OnCountUp");
					GameRun.Call(slider, "OnEnter");
					run.Expect(() => red.Count == 6, "six red perfumes");
					SkinShipTransferPerfumeItem fourth = GameRun.Field<SkinShipTransferPerfumeItem[]>(mix, "m_TransferPefumeItems")[3];
					GameRun.Call(fourth, "OnTransfer");
					slider = Opened<PopupTransferPerfumeSlider>(run, "perfume slider");
					for (int i = 0; i < 10; i++) GameRun.Call(slider, "OnCountUp");
					GameRun.Call(slider, "OnEnter");
					run.Expect(() => fourth.Count == 10, "ten perfumes of the fourth kind");
					Assert.True(GameRun.Field<Button>(mix, "m_MixButton").enabled);
					GameRun.Call(mix, "OnMix");
					PlayStory(run);

					PopupSkinShipParamUpResult result = Opened<PopupSkinShipParamUpResult>(run, "status up result");
					Assert.Equal("HPアップ・スキルレベルアップ・速度アップ・スキルレベルアップ", GameRun.Field<Text>(result, "m_MessageLbl").text);
					status = GameRun.Live<SkinShipCardStatusMenu>();
					Assert.Equal("100.", GameRun.Field<Text>(GameRun.Field<SkinShipPersonalMapInfo>(status, "m_PersonalMapInfo"), "m_PersonalTotalScoreLbl").text);
					// HP goes from 1200 to 1250 after the mix.
					Assert.Equal("1250", GameRun.Field<Text>(GameRun.Field<SkinShipCardStatusInfo>(status, "m_CardStatusInfo"), "m_HPLbl").text);
					Assert.Equal(new[] { 100, 100, 100, 100, 100 }, user.Cards[0].PersonalValues);
					// Filling all five values sets the evolution state to 1.
					Assert.Equal(1, user.Cards[0].EvolutionState);
					// The 4 is the item 10 count held before the mix; 20 were added in the seed
					// and 6 went into the mix, so 14 are left on top of it.
					Assert.Equal(4 + 14, user.ItemCount(10));

					GameRun.Call(result, "ClosePopup");
					PopupSkinShipReleaseStoryList opened = Opened<PopupSkinShipReleaseStoryList>(run, "opened stories");
					Assert.Equal("天下への約束", GameRun.Field<Text>(opened, "m_StoryNameLbl").text);
					GameRun.Call(opened, "YesPopup");
					run.Expect(() => GameRun.Live<MenuCardStory>() != null, "card stories");
					Assert.Equal(101001u, GameRun.Field<uint>(GameRun.Live<MenuCardStory>(), "m_SelectCardID"));
				}
			});
		}

		[Fact]
		public void SkinshipOpeningNothingLeavesTheBackKeyWorking()
		{
			Fresh.Run(static () =>
			{
				// Only 5 of item 11 are given, and a single one is mixed.
				using (GameRun run = GameRun.AtHome(u => { Seed(u); u.AddItem(11, 5); }))
				{
					GameRun.Call(OpenSkinShipSelect(run), "OnSelectCard", Tile(Grid(GameRun.Live<CardSelectBase>()), 101001));
					GameRun.Call(Opened<SkinShipCardStatusMenu>(run, "skinship status"), "OnSkinShip");
					SkinShipTransferPerfumeMenu mix = Opened<SkinShipTransferPerfumeMenu>(run, "perfume screen");
					GameRun.Call(GameRun.Field<SkinShipTransferPerfumeItem[]>(mix, "m_TransferPefumeItems")[1], "OnTransfer");
					PopupTransferPerfumeSlider slider = Opened<PopupTransferPerfumeSlider>(run, "perfume slider");
					GameRun.Call(slider, "OnCountUp");
					GameRun.Call(slider, "OnEnter");
					run.Run(0.5f);
					GameRun.Call(mix, "OnMix");
					PlayStory(run);
					Opened<SkinShipCardStatusMenu>(run, "skinship status after the story");
					// Gives whatever follows the story time to finish before the back key is
					// pressed.
					run.Run(5f);
					EngineHost.Key(KeyCode.Escape);
					run.Expect(() => GameRun.Live<SkinShipCardStatusMenu>() == null && GameRun.Live<CardSelectBase>() != null, "back to the card list by the back key");
				}
			});
		}

		[Fact]
		public void EvolutionAsksPlaysTheAwakeningAndShowsBaseAndEvolvedCards()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(u =>
				{
					Seed(u);
					// State 1 with all five values at 100 is what shows the evolution button
					// checked below.
					u.Cards[0].EvolutionState = 1;
					u.Cards[0].MaxLevel = 15;
					u.Cards[0].Level = 5;
					// The 2,500 EXP is what the comment on the EXP check below refers to.
					u.Cards[0].Exp = 2500;
					u.Cards[0].PersonalValues = new List<int> { 100, 100, 100, 100, 100 };
				}))
				{
					User user = Player(run);
					CardSelectBase select = OpenSkinShipSelect(run);
					GameRun.Call(select, "OnSelectCard", Tile(Grid(select), 101001));
					SkinShipCardStatusMenu status = Opened<SkinShipCardStatusMenu>(run, "skinship status");
					Assert.True(GameRun.Field<GameObject>(status, "m_EvolutionBtn").activeSelf);
					GameRun.Call(GameRun.Field<SkinShipPersonalMapInfo>(status, "m_PersonalMapInfo"), "OnEvolution");
					GameRun.Call(Opened<PopupEvolutionConfirmation>(run, "evolution confirm"), "OnEnter");
					PlayStory(run);

					SkinShipEvolutionResult result = Opened<SkinShipEvolutionResult>(run, "evolution result");
					run.Expect(() => GameRun.Field<GameObject>(result, "m_TouchGuard").activeSelf, "result animation");
					// The result screen uses its own touch guard while the global one stays off.
					Assert.False(ScreenManager.TouchGuardEnabled);
					Assert.Equal(101001u, GameRun.Field<Transform>(result, "m_BeforeCardInfoRoot").GetComponentInChildren<CardInfo>().cardId);
					Assert.Equal(10101001u, GameRun.Field<Transform>(result, "m_AfterCardInfoRoot").GetComponentInChildren<CardInfo>().cardId);
					Assert.Equal(10101001u, user.Cards[0].MstCardId);
					Assert.Equal(2, user.Cards[0].EvolutionState);
					// Awakening keeps the max level set in the seed.
					Assert.Equal(15, user.Cards[0].MaxLevel);
					// The deck slot follows the card to its awakened id.
					Assert.Equal(10101001u, user.Decks[0].MstCardIds[0]);
					GameRun.Call(result, "OnTouch");
					run.Expect(() => GameRun.Live<SkinShipEvolutionResult>() == null && GameRun.Live<SkinShipCardStatusMenu>() != null, "back to skinship status");
					// Lv5 of ★4 starts at 3,200 EXP (★3's 2,500 is below it).
					Assert.Equal("0 / 1,800", GameRun.Field<Text>(GameRun.Field<SkinShipCardStatusInfo>(GameRun.Live<SkinShipCardStatusMenu>(), "m_CardStatusInfo"), "m_ExpLbl").text);
					// The awakened card keeps its base card's stories.
					SkinShipPersonalMapInfo map = GameRun.Field<SkinShipPersonalMapInfo>(GameRun.Live<SkinShipCardStatusMenu>(), "m_PersonalMapInfo");
					run.Expect(() => GameRun.Field<UnitCard>(map, "m_CardParam") != null && GameRun.Field<GameObject>(map, "m_CardStoryBtn").activeSelf, "the story button");
					GameRun.Call(map, "OnStory");
					run.Expect(() => GameRun.Live<MenuCardStory>()?.GetComponentsInChildren<MenuCardStoryItem>().Length == 2, "the awakened card's stories");
					GameRun.Call(GameRun.Live<MenuCardStory>(), "OnClickStory", 0);
					run.Expect(() => GameRun.Live<StoryScene>() != null, "its first story");
				}
			});
		}

		[Fact]
		public void BreakawayCardsAreListedReleasedAndDispatchedOnesRefused()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome(u =>
				{
					Seed(u);
					// Cards[2] is 201001 and Cards[3] is 301001, in the seed's order.
					u.Cards[2].BreakawayState = 2;
					u.Cards[3].BreakawayState = 1;
				}))
				{
					User user = Player(run);
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickSkinShip");
					PopupSkinShipBreakAwayList list = Opened<PopupSkinShipBreakAwayList>(run, "breakaway list");
					// Opening skinship first lists the card with breakaway state 2.
					Assert.Equal("[甲斐の虎]武田信玄", GameRun.Field<Text>(list, "m_CardNameLbl").text);
					GameRun.Call(list, "ClosePopup");
					CardSelectBase select = GameRun.Live<CardSelectBase>();

					GameRun.Call(select, "OnSelectCard", Tile(Grid(select), 301001));
					run.Run(2f);
					// A card with breakaway state 1 opens no status screen.
					Assert.Null(GameRun.Live<SkinShipCardStatusMenu>());
					GameRun.Call(select, "OnSelectCard", Tile(Grid(select), 201001));
					GameRun.Call(Opened<PopupSkinShipBreakAwayConfirm>(run, "release confirm"), "OnClickYes");
					PlayStory(run);
					run.Expect(() => GameRun.Live<CardSelectBase>() != null, "back to card select");
					// Only 201001 (state 2) was released; 301001 keeps state 1.
					Assert.Equal(new[] { 0, 0, 0, 1 }, user.Cards.Select(c => c.BreakawayState));
				}
			});
		}

		[Fact]
		public void ArmySelectCountsChaptersAndOpensTheArmysStories()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickStory");
					GameRun.Call(Opened<StoryMenuSelect>(run, "story menu"), "OnClickMainStory");
					ArmySelect army = Opened<ArmySelect>(run, "army select");
					run.Expect(() => GameRun.Field<Text[]>(army, "m_ChapterNums")[0].text != "", "chapter counts");
					// A fresh user has made no progress in the first army.
					Assert.Equal("0", GameRun.Field<Text[]>(army, "m_ProgressNums")[0].text);
					GameRun.Call(army, "OnClickArmy", 1);
					run.Expect(() => GameRun.Live<MainStorySelect>() != null, "main story select");
					run.Run(2f);
					// The army picked by index 1 opens on page 1.
					Assert.Equal(1, GameRun.Field<PagingGrid>(GameRun.Live<MainStorySelect>(), "m_ArmyPage").CurrentPage);
				}
			});
		}
	}
}
