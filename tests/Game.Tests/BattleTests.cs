/*
 * Drives the game's battle screens end to end and checks both what they show and what the server
 * stored. Every test runs inside Fresh.Run with a GameRun. The test seeds the player's User
 * directly through run.Server.State and saves it. It then presses screens by calling their handler
 * methods by name with GameRun.Call, and waits with run.Expect until the next screen or field
 * holds. The helpers chain: OpenBattleSelect, then OpenMainStages, then OpenTroopSelect, then
 * StartStage. PlayOut then loops until the BattleManager is gone, answering heal cut-ins through
 * AnswerHeal and tapping through the result screens. Each Call is followed by an Expect, because
 * the screen it leads to is looked up only once it is live.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>The battle part: stage and PvP battles, the co-op raid, from their menus to the result.</summary>
	public class BattleTests
	{
		/// <summary>Home with three cards of the given strength in the first deck (the one with a damage skill first).</summary>
		private static GameRun AtHomeWithDeck(int atk, int hp = 2000, int def = 200, Action<User> seed = null)
		{
			// The optional seed is handed straight to GameRun.AtHome; the deck is built on top of
			// whatever the seed set.
			GameRun run = GameRun.AtHome(seed);
			User user = Player(run);
			// All three cards get the same given stats, so one atk, hp and def set the deck's
			// whole strength; tests pick weak values (atk 100, def 0) to draw heal requests or a
			// loss, and strong ones (700) to win quickly.
			foreach (uint id in new uint[] { 401001, 101001, 201001 })
				run.Server.State.AddCard(user, new Card { MstCardId = id, Hp = hp, Atk = atk, Def = def, Spd = 90, MaxLevel = 50 }, DateTime.Now);
			// The deck has five slots; the two zeros leave the last two empty.
			user.Decks[0].MstCardIds = new List<uint> { 401001, 101001, 201001, 0, 0 };
			// Saved before the run goes on, as every seeding step in these tests is, so the next
			// request the client makes sees the new cards and deck.
			run.Server.State.Save();
			return run;
		}

		/// <summary>
		/// The player is the first user in the server state; tests that create a helper user
		/// afterwards still read the player here.
		/// </summary>
		private static User Player(GameRun run) { return run.Server.State.Users.First(); }

		/// <summary>
		/// The battle mode is read as a plain object, so callers compare its ToString() with a
		/// mode's name such as "MainLoop" or "Win".
		/// </summary>
		private static object Mode(BattleManager manager) { return GameRun.Field<object>(manager, "m_BattleMode"); }

		/// <summary>From the home screen: a mode of the battle select (0 main battles, 2 PvP, 3 events).</summary>
		private static void OpenBattleSelect(GameRun run, int mode)
		{
			// Presses the home screen's battle button as a tap would.
			GameRun.Call(GameRun.Live<MainMenu>(), "OnClickBattle");
			// The battle select is waited for before its handler is called, since it is found
			// through GameRun.Live only once it exists.
			run.Expect(() => GameRun.Live<MenuBattleSelect>() != null, "battle select");
			// The mode number goes straight to OnTouchMainBattle; the first test also passes 1,
			// which opens the quest of the day.
			GameRun.Call(GameRun.Live<MenuBattleSelect>(), "OnTouchMainBattle", mode);
		}

		/// <summary>The stage list shows a quest open and has stopped moving.</summary>
		private static bool StagesStill()
		{
			// Both must hold: a quest has been opened in the list and no animation coroutine is
			// running on it.
			return GameRun.Live<BattleSelectGroup>() != null && GameRun.Field<object>(GameRun.Live<BattleSelectGroup>(), "m_OpeningItem") != null
				&& GameRun.Field<object>(GameRun.Live<BattleSelectGroup>(), "m_AnimCoroutine") == null;
		}

		/// <summary>The main battles' stage list, opened on its last quest reached (the first, until its last area is cleared).</summary>
		private static void OpenMainStages(GameRun run)
		{
			// Mode 0 is the main battles.
			OpenBattleSelect(run, 0);
			run.Expect(StagesStill, "the stage list");
		}

		/// <summary>The co-op hub shows its event.</summary>
		private static bool CoopHubShown()
		{
			// m_Data being set is what marks the hub as showing its event, not just being created.
			return GameRun.Live<MenuCoopMain>() != null && GameRun.Field<object>(GameRun.Live<MenuCoopMain>(), "m_Data") != null;
		}

		/// <summary>The raid event's page, from the home screen's top banner.</summary>
		private static void OpenCoopHub(GameRun run)
		{
			// The banner list is the home screen's top banner list, read from MainMenu.
			MenuBannerList banners = GameRun.Field<MenuBannerList>(GameRun.Live<MainMenu>(), "m_TopBannerList");
			// Tapping is only possible once banner data has arrived; with an empty or unset list
			// the wait goes on.
			run.Expect(() => GameRun.Field<System.Collections.IList>(banners, "m_BannerDataList")?.Count > 0, "the banners");
			// The first banner is tapped; in these tests it leads to the raid event's hub.
			GameRun.Call(banners, "OnBannerTap", 0);
			run.Expect(CoopHubShown, "the co-op hub");
		}

		/// <summary>A stage list (the main battles' unless given), an area of its first quest, the first helper: the troop select.</summary>
		private static void OpenTroopSelect(GameRun run, int area, Action<GameRun> stages = null)
		{
			(stages ?? OpenMainStages)(run);
			// openingIndex 0 means the first quest is the open one, whose area buttons are then on
			// screen.
			run.Expect(() => StagesStill() && GameRun.Live<BattleSelectGroup>().openingIndex == 0, "the first quest's areas");
			// The area's button, pressed as a player does.
			GameRun.Field<Button>(UnityEngine.Object.FindObjectsOfType<QuestSelectButton>()[area], "m_Button").onClick.Invoke();
			// Waits for a filled helper list and for the scroll sound helper to be listening, so
			// the list is ready for a press.
			run.Expect(() => GameRun.Live<PopupHelpSelect>() != null && GameRun.Field<List<HelpSelectItem>>(GameRun.Live<PopupHelpSelect>(), "helpItems")?.Count > 0
				&& GameRun.Field<UtilScrollRectSe>(GameRun.Live<PopupHelpSelect>(), "m_ScrollSe").IsListening, "helpers");
			// Picks the first helper (index 0).
			GameRun.Call(GameRun.Live<PopupHelpSelect>(), "OnButtonClicked", 0);
			// The troop select counts as shown once its paging grid is on page 0.
			run.Expect(() => GameRun.Live<PopupTroopSelect>() != null && GameRun.Field<PagingGrid>(GameRun.Live<PopupTroopSelect>(), "m_Page").CurrentPage == 0, "troop select");
		}

		/// <summary>From the home screen: the first PvP opponent, confirmed, to the battle.</summary>
		private static void StartPvP(GameRun run)
		{
			// Mode 2 is PvP.
			OpenBattleSelect(run, 2);
			// Also waits for the screen fade to end; the opponent list is pressed only when it has
			// its cards and is not fading.
			run.Expect(() => GameRun.Live<MenuPvPBattleSelect>() != null && GameRun.Field<object>(GameRun.Live<MenuPvPBattleSelect>(), "m_CardList") != null && !ScreenManager.IsFadeout(), "the PvP opponents");
			// Picks the first opponent, then confirms with button 0 on the VS screen.
			GameRun.Call(GameRun.Live<MenuPvPBattleSelect>(), "OnEnemyButton", 0);
			run.Expect(() => GameRun.Live<MenuPvPBattleConfirm>() != null && !ScreenManager.IsFadeout(), "the VS confirmation");
			GameRun.Call(GameRun.Live<MenuPvPBattleConfirm>(), "OnClick", 0);
			run.Expect(() => GameRun.Live<BattleManager>() != null, "the battle");
		}

		/// <summary>
		/// Ends with the battle in its "MainLoop" mode, so callers start acting only once it is
		/// running; a player with too little BP gets the recovery popup instead, which this helper
		/// would wait on.
		/// </summary>
		private static void StartStage(GameRun run, int area = 0, Action<GameRun> stages = null)
		{
			OpenTroopSelect(run, area, stages);
			GameRun.Call(GameRun.Live<PopupTroopSelect>(), "OnGoBattle");
			run.Expect(() => GameRun.Live<BattleManager>() != null && Mode(GameRun.Live<BattleManager>()).ToString() == "MainLoop", "the battle");
		}

		/// <summary>Plays the battle to its end: heal requests answered by accept (in their order), the result screens tapped
		/// through, the helper followed.</summary>
		private static void PlayOut(GameRun run, Func<int, bool> accept)
		{
			// heals counts the heal requests met so far; its value before the increment is the
			// index passed to accept.
			int heals = 0;
			// The helper's follow screen can be seen over several polls; the flag makes OnYes be
			// called only once.
			bool followed = false;
			// The condition is polled with a limit of 600, larger than the helpers' other waits,
			// since a whole battle is played inside it.
			run.Expect(() =>
			{
				// A heal request is answered first on each poll, so the battle can move on.
				if (GameRun.Live<BattleCutInHeal>() != null) AnswerHeal(run, accept(heals++));
				BattleResultManager result = GameRun.Live<BattleResultManager>();
				// The result screen currently shown, or null when there is no result manager or
				// nothing is shown yet.
				object shown = result == null ? null : GameRun.Field<object>(result, "m_NowResult");
				// A confirm message takes precedence over tapping the result, so its OK is pressed
				// first.
				if (GameRun.Live<PopupCommonConfirmMessage>() != null) GameRun.Call(GameRun.Live<PopupCommonConfirmMessage>(), "OnClickOk");
				else if (shown is BattleResultFriend helper) { if (!followed) GameRun.Call(helper, "OnYes"); followed = true; }
				else if (shown != null) GameRun.Call(result, "OnTap");
				// The battle is over once no BattleManager is live, whichever screen comes next.
				return GameRun.Live<BattleManager>() == null;
			}, "the battle's end", 600);
		}

		/// <summary>Answers the heal request on screen: a tap on the text then a long press on the character accepts it, a flick refuses it.</summary>
		private static void AnswerHeal(GameRun run, bool accept)
		{
			BattleCutInHeal heal = GameRun.Live<BattleCutInHeal>();
			// Waits until the cut-in's opening animation has stopped (its animator disabled)
			// before touching it.
			run.Expect(() => !GameRun.Field<CutInChild>(heal, "m_StartAnimCutInChild").AnimatorData.enabled, "heal request");
			if (accept)
			{
				// Only a button that takes input can be tapped or long-pressed.
				UtilButton tap = GameRun.Field<UtilButton>(heal, "m_TapButton");
				// The tap button becomes interactable only once the request text is ready.
				run.Expect(() => tap.interactable, "the request text tappable");
				GameRun.Call(heal, "OnTap");
				// The long-press hint image must be active and the character's long-press control
				// ready (its field name is used as it stands) before the long press is sent.
				run.Expect(() => GameRun.Field<GameObject>(heal, "m_HealHelpImg").activeSelf && GameRun.Field<UtilLongPress>(heal, "m_CharaLongButton").interactabale, "long-press hint");
				GameRun.Call(heal, "LongPress");
				// The text is tapped again whenever it takes input, until the cut-in closes.
				run.Expect(() => { if (tap.interactable) GameRun.Call(heal, "OnTap"); return GameRun.Live<BattleCutInHeal>() == null; }, "heal cut-in end");
			}
			else
			{
				// A leftward flick: from x 500 to x 100 at the same height, 400 units across.
				EngineHost.Swipe(new Vector2(500, 300), new Vector2(100, 300));
				run.Expect(() => GameRun.Live<BattleCutInHeal>() == null, "heal cut-in end");
			}
		}

		/// <summary>
		/// Mode 0 lists only the first chapter's quest (the next chapter's name is absent), mode 1
		/// lists the quest of the day, and mode 2 opens the PvP opponents. Between modes the test
		/// goes back each time.
		/// </summary>
		[Fact]
		public void BattleSelectOpensTheStageListAndThePvPList()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(400))
				{
					OpenBattleSelect(run, 0);
					run.Expect(() => GameRun.Live<MenuStageBattleSelect>() != null && GameRun.TextLine(GameRun.Live<MenuStageBattleSelect>(), false).Contains("尾張平定"), "the main quests");
					Assert.DoesNotContain("美濃攻略", GameRun.TextLine(GameRun.Live<MenuStageBattleSelect>(), false));
					// The common header's title shows the battle menu's title text.
					Assert.Equal("バトル", GameRun.Field<Text>(GameRun.Live<CommonUI>(), "m_MenuTitle").text);
					GameRun.Call(GameRun.Live<MenuStageBattleSelect>(), "OnBack");
					run.Expect(() => GameRun.Live<MenuBattleSelect>() != null, "battle select again");
					GameRun.Call(GameRun.Live<MenuBattleSelect>(), "OnTouchMainBattle", 1);
					run.Expect(() => GameRun.Live<MenuStageBattleSelect>() != null && GameRun.TextLine(GameRun.Live<MenuStageBattleSelect>(), false).Contains("曜の鍛錬"), "the quest of the day");
					GameRun.Call(GameRun.Live<MenuStageBattleSelect>(), "OnBack");
					run.Expect(() => GameRun.Live<MenuBattleSelect>() != null, "battle select once more");
					GameRun.Call(GameRun.Live<MenuBattleSelect>(), "OnTouchMainBattle", 2);
					run.Expect(() => GameRun.Live<MenuPvPBattleSelect>() != null && GameRun.Field<object>(GameRun.Live<MenuPvPBattleSelect>(), "m_CardList") != null, "the PvP opponents");
				}
			});
		}

		/// <summary>
		/// A stage is played with a non-followed helper: checks the BP spent, the battle log's
		/// actions, the drops, the level reached and the follow made on the result.
		/// </summary>
		[Fact]
		public void StageBattleIsPlayedWaveByWaveToTheResultAndBackToTheStageList()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(380))
				{
					User user = Player(run);
					// Exp starts at 90, so the battle's experience takes the player to level 2, as
					// checked at the end.
					user.Exp = 90;
					// A second user with one card is created so that the helper list has someone
					// not yet followed.
					User helper = run.Server.State.Create(DateTime.Now);
					helper.UserName = "Hanako";
					run.Server.State.AddCard(helper, new Card { MstCardId = 102001, Hp = 2000, Atk = 380, Def = 200, Spd = 90 }, DateTime.Now);
					helper.Decks[0].MstCardIds = new List<uint> { 102001, 0, 0, 0, 0 };
					run.Server.State.Save();
					StartStage(run);
					Assert.Null(GameRun.Live<BattleResultFriend>());
					// BP is checked right after the start; the header gauge shows the same value
					// over a maximum of 5.
					Assert.Equal(2, user.Bp);
					Assert.Equal("2/5", GameRun.Field<Text>(GameRun.Field<GageController>(GameRun.Live<CommonUI>(), "m_BpGage"), "m_SliderValuelbl").text);
					// All battle logs of all waves are flattened into their action types, to show
					// that the deck both double-attacked and used a skill.
					List<uint> actions = GameRun.Field<QuestData>(GameRun.Live<BattleManager>(), "m_battleData").Waves.SelectMany(w => w.BattleLogs).Select(l => l.ActionType).ToList();
					Assert.Contains((uint)BattleConfig.CommandType.DoubleAttack, actions);
					Assert.Contains((uint)BattleConfig.CommandType.Skill, actions);
					// Item 4's count before the battle, the base for the drop total checked after
					// it.
					int points = user.ItemCount(4);
					PlayOut(run, i => true);
					run.Expect(() => GameRun.Live<MenuStageBattleSelect>() != null, "the stage list");
					Assert.Contains(101u, user.ClearedAreaIds);
					Assert.Null(user.Battle);
					Assert.True(user.Exp > 0);
					Assert.Equal(points + 20 + 10, user.ItemCount(4)); // two waves' drops, and the help point of a helper not followed
					Assert.Equal(2, user.Level);
					// PlayOut pressed OnYes on the helper's result screen, which made the player
					// follow the helper.
					Assert.True(user.IsFollowing(helper.UserId));
				}
			});
		}

		/// <summary>
		/// A player at level 20 with 36100 exp gains none from a battle, and the home header's exp
		/// bar reads "100%" rather than an empty bar for the next level.
		/// </summary>
		[Fact]
		public void AtTheTopLevelTheHomeExpBarStaysFull()
		{
			Fresh.Run(static () =>
			{
				// The seed sets the level and exp before the run reaches home.
				using (GameRun run = AtHomeWithDeck(380, seed: u => { u.Level = 20; u.Exp = 36100; }))
				{
					StartStage(run);
					PlayOut(run, i => true);
					run.Expect(() => GameRun.Live<MenuStageBattleSelect>() != null && !ScreenManager.IsFadeout(), "the stage list");
					Assert.Equal(36100, Player(run).Exp);
					// OnMoveTop goes from the stage list straight back to home.
					GameRun.Call(GameRun.Live<MenuStageBattleSelect>(), "OnMoveTop");
					run.Expect(() => GameRun.Live<MainMenu>() != null && !ScreenManager.IsFadeout(), "home");
					Assert.Equal("100%", GameRun.Field<Text>(GameRun.Field<MainMenuHeader>(GameRun.Live<MainMenu>(), "m_MainMenuHeader"), "m_ExpLbl").text);
				}
			});
		}

		/// <summary>
		/// The same three mission texts are shown in the area details popup on the stage list and
		/// in the troop select's mission popup.
		/// </summary>
		[Fact]
		public void StageMissionPopupListsTheAreasMissions()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(400))
				{
					string[] missions = { "バトルに勝利する", "3枚以上のカードが生き残って勝利する", "織田軍のカードを2枚以上編成して勝利する" };
					// The custom stage step opens the area details and closes them with OnEnter;
					// OpenTroopSelect then goes on from the stage list as usual.
					OpenTroopSelect(run, 0, r =>
					{
						OpenMainStages(r);
						r.Expect(StagesStill, "the stage list");
						// Asks for the details of area 0; the method's name is used as it stands.
						GameRun.Call(GameRun.Live<BattleSelectGroup>(), "OnClickDetile", 0);
						// The popup counts as loaded once a RewardItem exists under it.
						r.Expect(() => GameRun.Live<PopupAreaDetail>()?.GetComponentInChildren<RewardItem>() != null, "the area's details and reward");
						Assert.Equal(missions, GameRun.Field<Text[]>(GameRun.Live<PopupAreaDetail>(), "m_MissionText").Select(t => t.text));
						GameRun.Call(GameRun.Live<PopupAreaDetail>(), "OnEnter");
						r.Expect(() => GameRun.Live<PopupAreaDetail>() == null, "the details closed");
					});
					// The troop select names the area chosen.
					Assert.Equal("エリア一", GameRun.Field<Text>(GameRun.Live<PopupTroopSelect>(), "m_AreaText").text);
					GameRun.Call(GameRun.Live<PopupTroopSelect>(), "OnClickMission");
					run.Expect(() => GameRun.Live<PopupBattleMissionDic>() != null, "the stage's missions");
					Assert.Equal(missions, GameRun.Field<Text[]>(GameRun.Live<PopupBattleMissionDic>(), "m_MissionText").Select(t => t.text));
				}
			});
		}

		/// <summary>
		/// Going back from the troop select returns to the helper list, and a second helper picked
		/// there becomes the stage select's chosen support.
		/// </summary>
		[Fact]
		public void BackFromTheTroopSelectLetsAnotherHelperBeChosen()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(400))
				{
					OpenTroopSelect(run, 0);
					// Back is pressed on the stage select screen, not on the troop select popup.
					GameRun.Call(GameRun.Live<MenuStageBattleSelect>(), "OnBack");
					run.Expect(() => GameRun.Live<PopupHelpSelect>() != null && GameRun.Live<PopupTroopSelect>() == null, "the helpers again");
					PopupHelpSelect helpers = GameRun.Live<PopupHelpSelect>();
					GameRun.Call(helpers, "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupTroopSelect>() != null, "troop select again");
					// The selected support is the very entry at index 1 of the helper list,
					// checked by reference.
					Assert.Same(GameRun.Field<List<MasterDataEntry>>(helpers, "helpUsers")[1], GameRun.Field<MasterDataEntry>(GameRun.Live<MenuStageBattleSelect>(), "m_SelectSupport"));
				}
			});
		}

		/// <summary>
		/// With 1 BP the battle does not start: the recovery popup opens, and neither the server's
		/// battle record nor the BP changes.
		/// </summary>
		[Fact]
		public void TooLittleBPOpensTheRecoveryPopupInsteadOfTheBattle()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(400))
				{
					Player(run).Bp = 1;
					run.Server.State.Save();
					OpenTroopSelect(run, 0);
					GameRun.Call(GameRun.Live<PopupTroopSelect>(), "OnGoBattle");
					run.Expect(() => GameRun.Live<PopupRecovery>() != null, "the BP recovery popup");
					Assert.Null(GameRun.Live<BattleManager>());
					Assert.Null(Player(run).Battle);
					Assert.Equal(1, Player(run).Bp);
				}
			});
		}

		/// <summary>
		/// A weak deck (atk 100, hp 300, def 0) draws heal requests. Accepting one records a single
		/// heal decision and leaves RecoveryPoint at 2. Refusing the next one lets the battle go on
		/// and adds no decision.
		/// </summary>
		[Fact]
		public void HealRequestIsAcceptedByALongPressAndRefusedByAFlick()
		{
			Fresh.Run(static () =>
			{
				// A dialog not yet seen keeps the tutorial manager alive, as for most players past the tutorial.
				using (GameRun run = AtHomeWithDeck(100, 300, 0, u => u.DialogProgress[(int)TutorialManager.EventCondition.Friend] = false))
				{
					StartStage(run);
					BattleManager manager = GameRun.Live<BattleManager>();
					run.Expect(() => GameRun.Live<BattleCutInHeal>() != null, "a heal request", 300);
					AnswerHeal(run, true);
					// No description popup appears over the battle, even though the seed keeps a
					// tutorial dialog unseen.
					Assert.Null(GameRun.Live<PopupDescription>());
					Assert.Single(Player(run).Battle.Decisions, d => d.Kind == BattleDecision.Heal);
					Assert.Equal(2u, manager.RecoveryPoint);
					run.Expect(() => GameRun.Live<BattleCutInHeal>() != null, "another heal request", 300);
					// The current log position, so that progress past the refused request can be
					// seen.
					int log = GameRun.Field<int>(manager, "m_NowBattleLogCount");
					AnswerHeal(run, false);
					run.Expect(() => GameRun.Field<int>(manager, "m_NowBattleLogCount") > log, "the battle going on");
					// Still just the one heal from the first answer: the flick added no decision.
					Assert.Single(Player(run).Battle.Decisions, d => d.Kind == BattleDecision.Heal);
					Assert.Equal(2u, manager.RecoveryPoint);
				}
			});
		}

		/// <summary>
		/// The battle menu pauses the battle (time rate 0), the high speed choice sets the
		/// configured high speed rate, and retiring ends the battle as a loss.
		/// </summary>
		[Fact]
		public void BattleMenuSpeedsUpAndRetiresAsALoss()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(380))
				{
					StartStage(run);
					GameRun.Call(GameRun.Live<BattleMenu>(), "OnMenu");
					run.Expect(() => GameRun.Live<PopupBattleMenu>() != null, "the battle menu");
					// masterTimeRate reads 0 while the battle menu is open.
					Assert.Equal(0f, GameRun.Live<BattleManager>().masterTimeRate);
					GameRun.Call(GameRun.Live<PopupBattleMenu>(), "OnHiSpeed");
					run.Expect(() => GameRun.Live<PopupBattleMenu>() == null, "the menu closed");
					Assert.Equal(BattleConfig.s_READONLY_HISPEED, GameRun.Live<BattleManager>().masterTimeRate);
					GameRun.Call(GameRun.Live<BattleMenu>(), "OnMenu");
					run.Expect(() => GameRun.Live<PopupBattleMenu>() != null, "the battle menu again");
					GameRun.Call(GameRun.Live<PopupBattleMenu>(), "OnRetire");
					run.Expect(() => GameRun.Live<PopupBattleRetireConf>() != null, "the retire question");
					GameRun.Call(GameRun.Live<PopupBattleRetireConf>(), "OnYes");
					run.Expect(() => GameRun.Live<MenuStageBattleSelect>() != null, "the stage list");
					// A retired battle stays recorded on the server, marked lost, and its area is
					// not cleared.
					Assert.True(Player(run).Battle.Lost);
					Assert.DoesNotContain(101u, Player(run).ClearedAreaIds);
				}
			});
		}

		/// <summary>
		/// With one free stone, a skipped battle lost in its second wave is continued, and the
		/// continued battle's win is shown and clears the area.
		/// </summary>
		[Fact]
		public void ContinuedBattleWonShowsItsResult()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(300, 900, 50, u => u.FreeStone = 1))
				{
					StartStage(run);
					// Skipped (its heal requests unanswered), the battle is lost in its last wave.
					GameRun.Call(GameRun.Live<BattleMenu>(), "OnMenu");
					run.Expect(() => GameRun.Live<PopupBattleMenu>() != null, "the battle menu");
					GameRun.Call(GameRun.Live<PopupBattleMenu>(), "OnSkip");
					run.Expect(() => GameRun.Live<PopupBattleContinue>() != null, "the continue question");
					// The continue question comes during wave 2, read from the battle manager's
					// wave counter.
					Assert.Equal(2, GameRun.Field<int>(GameRun.Live<BattleManager>(), "m_NowWaveNum"));
					GameRun.Call(GameRun.Live<PopupBattleContinue>(), "OnYes");
					PlayOut(run, i => true);
					run.Expect(() => GameRun.Live<MenuStageBattleSelect>() != null, "the stage list");
					Assert.Contains(101u, Player(run).ClearedAreaIds);
				}
			});
		}

		/// <summary>
		/// A skip pressed while the boss-start cut-in's coroutine is running still leads to the
		/// result, and the area is cleared.
		/// </summary>
		[Fact]
		public void BattleSkippedDuringTheBossAppearanceShowsItsResult()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(700))
				{
					StartStage(run);
					// Waits, with a limit of 600, until the boss cut-in is live with its coroutine
					// set and the battle menu can be pressed.
					run.Expect(() => GameRun.Live<BattleCutInBossStart>() != null && GameRun.Field<object>(GameRun.Live<BattleCutInBossStart>(), "coroutine") != null && GameRun.Live<BattleMenu>() != null, "the boss appearing", 600);
					GameRun.Call(GameRun.Live<BattleMenu>(), "OnMenu");
					run.Expect(() => GameRun.Live<PopupBattleMenu>() != null, "the battle menu");
					GameRun.Call(GameRun.Live<PopupBattleMenu>(), "OnSkip");
					PlayOut(run, i => true);
					Assert.Contains(101u, Player(run).ClearedAreaIds);
				}
			});
		}

		/// <summary>
		/// A weak deck loses twice. With one stone the continue question shows 1 and Yes spends it.
		/// With none left it shows 0, and Yes leads to a question whose second button opens the
		/// shop's age check.
		/// </summary>
		[Fact]
		public void LossOffersAContinueForAStoneAndTheShopWhenNoneIsLeft()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(100, 300, 0))
				{
					User user = Player(run);
					user.FreeStone = 1;
					run.Server.State.Save();
					StartStage(run);
					// stones is the count the continue question should show on each pass: 1, then
					// 0.
					for (int stones = 1; stones >= 0; stones--)
					{
						// Every heal request is refused so that the battle is lost and the
						// continue question comes.
						run.Expect(() => { if (GameRun.Live<BattleCutInHeal>() != null) AnswerHeal(run, false); return GameRun.Live<PopupBattleContinue>() != null; }, "the continue question", 600);
						run.Expect(() => GameRun.TextLine(GameRun.Live<PopupBattleContinue>(), false).Contains("所持戦刻石：" + stones + "個"), "the stones shown");
						GameRun.Call(GameRun.Live<PopupBattleContinue>(), "OnYes");
						run.Expect(() => GameRun.Live<PopupBattleContinue>() == null, "the question closed");
					}
					// Only the first Yes, which had a stone to spend, is recorded as a continue.
					Assert.Single(user.Battle.Decisions, d => d.Kind == BattleDecision.Continue);
					Assert.Equal(0, user.FreeStone);
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the shop question");
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupShopAgeCheck>() != null, "the shop");
				}
			});
		}

		/// <summary>
		/// A PvP win is counted on the server, and the beaten opponent's list entry shows its
		/// result and no longer takes taps.
		/// </summary>
		[Fact]
		public void PvPBattleGoesFromTheOpponentListToTheResultAndBack()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(450))
				{
					StartPvP(run);
					PlayOut(run, i => true);
					run.Expect(() => GameRun.Live<MenuPvPBattleSelect>() != null && GameRun.Field<object>(GameRun.Live<MenuPvPBattleSelect>(), "m_CardList") != null && !ScreenManager.IsFadeout(), "the PvP opponents again");
					Assert.Equal(1, Player(run).PvpWins);
					Assert.Null(Player(run).Battle);
					// The opponent beaten shows its win and takes no more taps.
					PvPListItem beaten = UnityEngine.Object.FindObjectsOfType<PvPListItem>().Single(i => GameRun.Field<MenuButtonContents>(i, "m_Button").buttonNum == 0 && !string.IsNullOrEmpty(GameRun.Field<Text>(i, "m_TxtUserName").text));
					Assert.True(GameRun.Field<Image>(beaten, "m_ImgResult").gameObject.activeSelf);
					// The entry's Button component is disabled rather than made non-interactable.
					Assert.False(beaten.GetComponent<Button>().enabled);
				}
			});
		}

		/// <summary>
		/// A heal request in PvP is accepted like one in a stage and recorded as one heal decision.
		/// </summary>
		[Fact]
		public void PvPHealRequestIsAcceptedAndTheBattleGoesOn()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(100, 1000, 0))
				{
					StartPvP(run);
					run.Expect(() => GameRun.Live<BattleCutInHeal>() != null, "a heal request", 300);
					AnswerHeal(run, true);
					Assert.Single(Player(run).Battle.Decisions, d => d.Kind == BattleDecision.Heal);
					Assert.Equal(2u, GameRun.Live<BattleManager>().RecoveryPoint);
				}
			});
		}

		/// <summary>
		/// Run twice: with special false the raid boss after the quest's last area is the plain
		/// one, with special true it is the special one.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void RaidBossAppearsAfterAQuestsLastAreaAndIsFoughtForPoints(bool special)
		{
			// The lambda below is static and cannot capture the parameter, so the value is passed
			// through AppContext and read back inside it.
			AppContext.SetData("raid-special", special);
			Fresh.Run(static () =>
			{
				bool special = (bool)AppContext.GetData("raid-special");
				using (GameRun run = AtHomeWithDeck(700))
				{
					User user = Player(run);
					// Areas 101 and 102 are marked cleared, so area index 2 of the first quest is
					// playable and is its last area.
					user.ClearedAreaIds.AddRange(new uint[] { 101, 102 });
					// Every fifth boss met is the special one, brought in by its own cut-in.
					user.RaidBossCount = special ? 4 : 0;
					run.Server.State.Save();
					StartStage(run, 2);
					PlayOut(run, i => true);
					// The raid screen counts as reached once its text shows the raid boss's name.
					run.Expect(() => GameRun.Live<MenuCoopRaid>() != null && GameRun.TextLine(GameRun.Live<MenuCoopRaid>(), false).Contains("大百足"), "the raid boss");
					Assert.Equal(special, GameRun.Field<GameObject>(GameRun.Live<MenuCoopRaid>(), "m_SpecialBossDispRoot").activeSelf);
					// The boss's HP is lowered to 1500 so the deck can defeat it in one battle;
					// the points earned must then exceed that HP.
					user.RaidBoss.Hp = 1500;
					run.Server.State.Save();
					// SP before the boss battle; one is spent by it.
					int sp = user.Sp;
					GameRun.Call(GameRun.Live<MenuCoopRaid>(), "OnClickGoBattle");
					run.Expect(() => GameRun.Live<BattleManager>() != null, "the boss battle");
					PlayOut(run, i => true);
					run.Expect(() => GameRun.Live<MenuCoopMain>() != null, "the co-op hub");
					Assert.Null(user.RaidBoss);
					Assert.True(user.EventRaid(2).Point > 1500);
					Assert.Equal(sp - 1, user.Sp);
					// Chapter 1's last area cleared: the stage list opens on chapter 2.
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnBack");
					run.Expect(() => GameRun.Live<MainMenu>() != null, "home");
					OpenMainStages(run);
					// openingIndex 1 is the second quest, which the list now opens on.
					Assert.Equal(1, GameRun.Live<BattleSelectGroup>().openingIndex);
				}
			});
		}

		/// <summary>
		/// The co-op hub's button 2 leads to the raid event's own stage list, and its first area
		/// starts as area 20101.
		/// </summary>
		[Fact]
		public void RaidEventQuestOpensFromTheCoopHubAndItsStageStarts()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(700))
				{
					// Area 0 is chosen on that list instead of on the main battles' list.
					StartStage(run, 0, r => { OpenCoopHub(r); GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 2); });
					Assert.Equal(20101u, Player(run).Battle.AreaId);
				}
			});
		}

		/// <summary>
		/// The co-op hub's buttons are pressed in turn: 5 point rewards, 9 whole server rewards, 0
		/// rules, 3 raid boss (let go), 1 stories.
		/// </summary>
		[Fact]
		public void CoopHubOpensItsRewardsAndTheBossCanBeLetGo()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(400))
				{
					User user = Player(run);
					// A live raid boss with an hour left, so that the raid screen has a boss to
					// let go.
					user.RaidBoss = new RaidBossState { MstEventRaidId = 2, MstRaidBossId = 1, Level = 1, Hp = 50000, HpMax = 50000, LimitTime = DateTime.Now.AddHours(1) };
					run.Server.State.Save();
					OpenCoopHub(run);
					run.Expect(() => !ScreenManager.IsFadeout(), "the co-op hub shown");
					Assert.True(GameRun.Field<Button>(GameRun.Live<MenuCoopMain>(), "m_StoryButton").enabled);
					// The hub's condition is kept as a Func and reused for each return to the hub.
					Func<bool> hub = CoopHubShown;
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 5);
					run.Expect(() => GameRun.Live<MenuCoopReward>() != null && GameRun.Field<System.Collections.IList>(GameRun.Live<MenuCoopReward>(), "m_PointData")?.Count > 0, "the point rewards");
					// The point rewards' tab is the one on screen; the rank rewards' list is set aside.
					Assert.Equal(0f, GameRun.Field<ItemListCreator>(GameRun.Live<MenuCoopReward>(), "m_PointList").transform.localPosition.x);
					// The rank rewards' list sits 1334 units to the right, off the visible tab.
					Assert.Equal(1334f, GameRun.Field<ItemListCreator>(GameRun.Live<MenuCoopReward>(), "m_RankingList").transform.localPosition.x);
					GameRun.Call(GameRun.Live<MenuCoopReward>(), "OnBack");
					run.Expect(hub, "the co-op hub again");
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 9);
					run.Expect(() => GameRun.Live<MenuCoopOverallReward>() != null && GameRun.Field<System.Collections.IList>(GameRun.Live<MenuCoopOverallReward>(), "m_Data")?.Count > 0, "the whole server's rewards");
					GameRun.Call(GameRun.Live<MenuCoopOverallReward>(), "OnBack");
					run.Expect(hub, "the co-op hub once more");
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 0);
					run.Expect(() => GameRun.Live<PopupEventRule>() != null && GameRun.Field<bool>(GameRun.Live<PopupEventRule>(), "m_IsOpen"), "the event's rules");
					// ShiftPage(1) moves from page 0 to page 1.
					GameRun.Call(GameRun.Live<PopupEventRule>(), "ShiftPage", 1);
					Assert.Equal(1, GameRun.Field<int>(GameRun.Live<PopupEventRule>(), "m_CurPage"));
					List<ulong> pages = GameRun.Field<List<ulong>>(GameRun.Live<PopupEventRule>(), "m_Serials");
					// While the rules are open, each page's image serial is a pending resource
					// request.
					Assert.True(pages.Count > 0 && pages.All(ResourceManager.IsRequest));
					GameRun.Call(GameRun.Live<PopupEventRule>(), "Close");
					run.Expect(() => GameRun.Live<PopupEventRule>() == null, "the rules closed");
					// The closed rules give back their pages' images.
					Assert.DoesNotContain(pages, ResourceManager.IsRequest);
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 3);
					run.Expect(() => GameRun.Live<MenuCoopRaid>() != null && GameRun.Field<object>(GameRun.Live<MenuCoopRaid>(), "m_Data") != null, "the raid boss");
					GameRun.Call(GameRun.Live<MenuCoopRaid>(), "OnClickRetreat");
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the retreat question");
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 1);
					// The second button of the retreat question lets the boss go: the server drops
					// it and the raid screen closes.
					run.Expect(() => user.RaidBoss == null && GameRun.Live<MenuCoopRaid>() == null, "the boss let go");
					// The story button opens the raid event's stories; one plays and is rewarded.
					run.Expect(hub, "the co-op hub at last");
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 1);
					run.Expect(() => GameRun.Live<MenuEventStoryItem>() != null && !ScreenManager.IsFadeout(), "the raid event's stories");
					// Exactly one event story is listed, with id 4.
					Assert.Equal(4u, GameRun.Field<List<EventStory2>>(GameRun.Live<MenuEventStory>(), "m_EventData").Single().MstEventStoryId);
					int stones = user.FreeStone;
					GameRun.Call(GameRun.Live<MenuEventStory>(), "OnClickStory", 0);
					run.Expect(() => GameRun.Live<StoryScene>() != null, "the story");
					Assert.Equal(4u, user.EventStoryReads.Single().MstEventStoryId);
					// Reading the story is recorded once and adds 5 free stones.
					Assert.Equal(stones + 5, user.FreeStone);
				}
			});
		}

		/// <summary>
		/// A battle left running is resumed after the client restarts: the title offers a resume
		/// notice, and its first button returns to the battle, which is then played to a clear.
		/// </summary>
		[Fact]
		public void InterruptedBattleIsResumedAtTheNextLogin()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHomeWithDeck(450))
				{
					StartStage(run);
					// The engine is reset and the launch restarted, while run.Server keeps the
					// player's battle record.
					EngineHost.Reset();
					Host.Launch.Start();
					run.StartTitle();
					GameRun.Call(GameRun.Live<TitleMenu>(), "OnClickGameStart");
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null && GameRun.TextLine(GameRun.Live<PopupMultiSelect>(), false).Contains("バトル再開"), "the resume notice");
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 0);
					run.Expect(() => GameRun.Live<BattleManager>() != null, "the battle again");
					PlayOut(run, i => true);
					run.Expect(() => GameRun.Live<MenuStageBattleSelect>() != null, "the stage list");
					Assert.Contains(101u, Player(run).ClearedAreaIds);
				}
			});
		}

		/// <summary>
		/// In the tutorial, turning the army select one page on and confirming picks the army
		/// shown, sets UnionId 2, and goes on to the tutorial draw.
		/// </summary>
		[Fact]
		public void TutorialArmySelectConfirmsTheArmyShownAndGoesOnToTheDraw()
		{
			Fresh.Run(static () =>
			{
				// A fresh GameRun for a registered user, started at the title rather than at home.
				using (GameRun run = new GameRun(true, GameRun.Registered()))
				{
					run.StartTitle();
					GameRun.Call(GameRun.Live<TitleMenu>(), "OnClickGameStart");
					run.Expect(() => GameRun.Live<MenuUnionSelect>() != null && GameRun.Live<PopupDescription>() != null, "the army select");
					GameRun.Call(GameRun.Live<MenuUnionSelect>(), "ArrowChangePage", 1);
					// Runs one step so the page change takes effect before the select button is
					// pressed.
					run.Run(1);
					GameRun.Call(GameRun.Live<MenuUnionSelect>(), "OnClickSelectButton");
					run.Expect(() => GameRun.Live<PopupUnionSelect>() != null && GameRun.TextLine(GameRun.Live<PopupUnionSelect>(), false).Contains("武田軍"), "the army confirmation");
					GameRun.Call(GameRun.Live<PopupUnionSelect>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<GachaResultAnimation>() != null, "the tutorial draw");
					Assert.NotEmpty(Player(run).TutorialGachaSlots);
					Assert.Equal(2u, Player(run).UnionId);
				}
			});
		}

		/// <summary>
		/// The test battle scene plays a saved battle. An extra record is inserted into its log,
		/// and the battle plays past it and ends in "Win".
		/// </summary>
		[Fact]
		public void TestBattleScenePlaysTheSavedBattleToItsResult()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = new GameRun(false, GameRun.Registered()))
				{
					// Starts the launch in the "TestBattle" scene instead of the title.
					Host.Launch.Start("TestBattle");
					run.Expect(() => GameRun.Live<BattleManager>() != null && Mode(GameRun.Live<BattleManager>()).ToString() == "MainLoop", "the saved battle");
					BattleManager manager = GameRun.Live<BattleManager>();
					List<BattleDataRecord> log = GameRun.Field<List<BattleDataRecord>>(manager, "m_Battle_log");
					// at is the next log record to play; the extra record is placed there.
					int at = GameRun.Field<int>(manager, "m_NowBattleLogCount") + 1;
					// A heal of the enemy side, as the server's log may hold one: the client shows none.
					var heal = new BattleDataRecord();
					// The new record takes the battle turn of the record it is placed before, so
					// it belongs to the same turn.
					heal.SetRawDataCopy(MiniJSON.Json.Deserialize("{\"battleTurn\":" + log[at].BattleTurn + ",\"subButtleTurn\":0,\"playerID\":\"2\",\"playerTeam\":1,\"actionType\":2,"
						+ "\"actionTypeValue\":0,\"criticalType\":0,\"targetID\":\"2\",\"targetTeam\":1,\"annihilationType\":0}"));
					log.Insert(at, heal);
					// Passing at shows the inserted record was played through; a limit of 60 is
					// allowed for it.
					run.Expect(() => GameRun.Field<int>(manager, "m_NowBattleLogCount") > at, "the battle going on past the enemy heal", 60);
					run.Expect(() => GameRun.Live<PopupAlert>() != null, "the result's answer", 300);
					Assert.Equal("Win", Mode(GameRun.Live<BattleManager>()).ToString());
				}
			});
		}
	}
}
