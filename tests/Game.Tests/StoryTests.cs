/*
 * Drives the game client through its story screens inside xUnit facts: each fact runs in Fresh.Run
 * with a GameRun started at home against an in-process server, whose single user's state the
 * asserts read. The private helpers open the main story select, find a story's item, accept the
 * voice download, read the balloon and tap through a scenario until the reward popup opens. The
 * facts chain these with run.Expect waits, so every step waits for the screen the previous call
 * opens before it acts on it. Private members are reached by name through GameRun.Field and
 * GameRun.Call, so renaming them in the client breaks these facts only at run time.
 */
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>The story part: the scenario player, the story menus, voices and movies.</summary>
	public class StoryTests
	{
		/// <summary>The story select's item of a main story (the select must be open).</summary>
		private static StorySelectItem StoryItem(uint mstMainStoryId)
		{
			// Inactive children are searched too, then only items active in the hierarchy with a
			// chapter item are kept, so stories of a closed chapter are not matched; null means
			// the item is not shown yet, which callers use as the wait condition in Expect.
			return GameRun.Live<MainStorySelect>().GetComponentsInChildren<StorySelectItem>(true)
				.FirstOrDefault(i => i.gameObject.activeInHierarchy && i.chapterItem != null && i.storyData.PrimaryId == mstMainStoryId);
		}

		/// <summary>
		/// Waiting for the item of shown, 1101 unless given, is what tells the caller the select is
		/// ready; the chapter fact passes 1201 because its user opens on a later chapter.
		/// </summary>
		private static void OpenStorySelect(GameRun run, uint shown = 1101)
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, new Dictionary<string, object> { { "select_army_id", 1 } }, false);
			// Both conditions are needed: the menu can be live before its items are built, and
			// callers call StoryItem straight after this returns.
			run.Expect(() => GameRun.Live<MainStorySelect>() != null && StoryItem(shown) != null, "the story select");
		}

		/// <summary>Starts the download of a story's voices that the Download scene offers.</summary>
		private static void AcceptVoiceDownload(GameRun run)
		{
			// The Download scene and its multi-select popup must both be live; pressing earlier
			// would find no popup to call.
			run.Expect(() => GameRun.Live<DownloadScene>() != null && GameRun.Live<PopupMultiSelect>() != null, "the story's voice download");
			GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 0);
		}

		/// <summary>The speaker and the text of the balloon.</summary>
		private static string Balloon(StoryScenario story)
		{
			// The balloon is the scenario's m_ComText; m_SpeachName and m_Label are its speaker
			// and text labels, joined as "speaker:text", so narration with no speaker reads like
			// ":text", as the facts' expected strings show.
			StoryComText text = GameRun.Field<StoryComText>(story, "m_ComText");
			return GameRun.Field<Text>(text, "m_SpeachName").text + ":" + GameRun.Field<Text>(text, "m_Label").text;
		}

		/// <summary>Taps the text area once a second until the reward popup opens; the balloons seen.</summary>
		private static List<string> TapThrough(GameRun run)
		{
			// One entry is added per one-second poll, so a line shown across two polls appears
			// twice and a line replaced between two polls can be missed; callers only check
			// Contains.
			var seen = new List<string>();
			// Waiting for the scenario first keeps the loop from spending its polls while the
			// Story scene is still loading.
			run.Expect(() => GameRun.Live<StoryScenario>() != null, "the story");
			// At most 60 one-second polls; once the reward popup is live the loop ends early, and
			// if it never opens the list is returned anyway and the caller's asserts decide.
			for (int i = 0; i < 60 && GameRun.Live<PopupADVReward>() == null; i++)
			{
				run.Run(1);
				StoryScenario story = GameRun.Live<StoryScenario>();
				// The scenario can be gone at a poll while the scene changes, and then nothing is
				// read or tapped.
				if (story == null) continue;
				// The balloon is recorded before the tap, so the list holds the line the tap moves
				// past.
				seen.Add(Balloon(story));
				GameRun.Call(story, "OnTouchTextEria");
			}
			return seen;
		}

		[Fact]
		public void MainStoryIsUnlockedPlayedAndRewardedThenTheSelectComesBack()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					// A fresh user sees 1101 locked, which the first assert checks before the
					// unlock path.
					OpenStorySelect(run);
					StorySelectItem item = StoryItem(1101);
					Assert.False(item.isUnlocked);
					GameRun.Call(item, "OnClick");
					run.Expect(() => GameRun.Live<PopupUnlockStory>() != null, "the unlock popup");
					// Button 1 is the key path (the next fact shows button 0 spending stones), and
					// here it succeeds for the default user.
					GameRun.Call(GameRun.Live<PopupUnlockStory>(), "OnButtonClicked", 1);
					// The item's flag flips only after the unlock completes, so it is polled
					// rather than read at once.
					run.Expect(() => item.isUnlocked, "the story unlocked");
					User user = run.Server.State.Users.Single();
					Assert.Contains(1101u, user.OpenedMainStoryIds);

					// Two seconds pass before the second click, which now plays the story because
					// the item is unlocked.
					run.Run(2);
					GameRun.Call(item, "OnClick");
					// Playing first goes through the Download scene, whose voice file is checked
					// under the army 1 folder once the story ends.
					AcceptVoiceDownload(run);
					List<string> seen = TapThrough(run);
					Assert.True(System.IO.File.Exists(GameHelper.GetCachePath() + "sound/voice/main/1/0/main_1_1_1.acb"));
					Assert.Contains("信長:「よく来たな。ここが我らの城だ。」", seen);
					Assert.Contains("秀吉:「殿、お待ちしておりました。」", seen);
					Assert.Contains(":――あの日のことを、思い出す。\n戦の始まりの日を。", seen);
					// the flash before that line faded back to clear
					Assert.Equal(0f, GameRun.Field<Image>(GameRun.Live<StoryScenario>(), "m_FlashImage").color.a);
					// These are checked while the reward popup is still open, so reading is
					// recorded and one of item 3 is granted before the popup is closed.
					Assert.Contains(1101u, user.ReadMainStoryIds);
					Assert.Equal(1, user.ItemCount(3));

					// Closing the reward popup leads back to the select; the Story scene must be
					// gone then, as the last assert checks.
					GameRun.Call(GameRun.Live<PopupADVReward>(), "OnEnter");
					run.Expect(() => GameRun.Live<MainStorySelect>() != null && StoryItem(1101) != null, "back at the story select");
					Assert.Null(GameRun.Live<StoryScene>());
				}
			});
		}

		[Fact]
		public void UnlockingNeedsTheKeysOrStonesItCosts()
		{
			Fresh.Run(static () =>
			{
				// 1101 opened and read makes 1102 the next story to unlock; 7 free stones cover
				// its cost of 5 shown in the popup.
				using (GameRun run = GameRun.AtHome(u => { u.OpenedMainStoryIds.Add(1101); u.ReadMainStoryIds.Add(1101); u.FreeStone = 7; }))
				{
					OpenStorySelect(run);
					StorySelectItem item = StoryItem(1102);
					GameRun.Call(item, "OnClick");
					run.Expect(() => GameRun.Live<PopupUnlockStory>() != null, "the unlock popup");
					// The stone count shown is the 7 given to the user above.
					Assert.Equal("所持数：7", GameRun.Field<Text>(GameRun.Live<PopupUnlockStory>(), "m_HaveStoneText").text);
					Assert.Equal("5個使ってストーリーを解放しますか？", GameRun.Field<Text>(GameRun.Live<PopupUnlockStory>(), "m_UseStoneText").text);
					// Button 1 tries the key path; the user has no keys for 1102, so a notice
					// opens and the story stays locked on the server.
					GameRun.Call(GameRun.Live<PopupUnlockStory>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the notice that keys are lacking");
					User user = run.Server.State.Users.Single();
					Assert.DoesNotContain(1102u, user.OpenedMainStoryIds);
					// Button 0 of the notice closes it, and the wait makes sure it is gone before
					// the item is clicked again.
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 0);
					run.Expect(() => GameRun.Live<PopupMultiSelect>() == null, "the notice closed");

					GameRun.Call(item, "OnClick");
					run.Expect(() => GameRun.Live<PopupUnlockStory>() != null, "the unlock popup");
					// Button 0 spends stones: 7 − 5 leaves the 2 asserted below.
					GameRun.Call(GameRun.Live<PopupUnlockStory>(), "OnButtonClicked", 0);
					run.Expect(() => item.isUnlocked, "the story unlocked for stones");
					Assert.Contains(1102u, user.OpenedMainStoryIds);
					Assert.Equal(2, user.FreeStone);
				}
			});
		}

		[Fact]
		public void ChapterSelectShowsTheTappedChaptersSummaryAndClosesTheOpenOne()
		{
			Fresh.Run(static () =>
			{
				// With 1101 and 1102 read the select opens on chapter 2, which is why it waits for
				// 1201 and the summary starts at chapter 2's text.
				using (GameRun run = GameRun.AtHome(u => { u.ReadMainStoryIds.Add(1101); u.ReadMainStoryIds.Add(1102); }))
				{
					OpenStorySelect(run, 1201);
					ArmyPageItem page = GameRun.Live<ArmyPageItem>();
					Text summary = GameRun.Field<Text>(page, "m_ChapterSummary");
					Assert.Equal("織田軍の物語、第2章。", summary.text);

					// Index 0 opens chapter 1; the wait also needs m_AnimCoroutine to be null, so
					// the summary is read only after the opening animation ends.
					GameRun.Call(page.chapterGroup, "OnClickCapter", 0);
					run.Expect(() => StoryItem(1101) != null && GameRun.Field<Coroutine>(page.chapterGroup, "m_AnimCoroutine") == null, "the first chapter open");
					Assert.Equal("織田軍の物語、第1章。", summary.text);

					// the open chapter tapped again closes, to the default background
					GameRun.Call(page.chapterGroup, "OnClickCapter", 0);
					// Tapping the open chapter again closes it; the wait is on the story group's
					// alpha reaching 0, after which no chapter is open.
					run.Expect(() => GameRun.Field<CanvasGroup>(page.chapterGroup.storyGroup, "m_CanvasGroup").alpha == 0f, "the chapter's stories faded out");
					Assert.Null(page.chapterGroup.GetOpeningItem());
				}
			});
		}

		/// <summary>Opens the Story scene as MainStorySelect does, back to the story select.</summary>
		private static StoryScenario PlayStory(GameRun run, string script)
		{
			// The scene is loaded directly, skipping select, unlock and download; back_menu is why
			// the skip and auto facts end at MainStorySelect.
			UnitySceneManager.LoadScene(SceneName.Story, new Dictionary<string, object>
			{
				{ "story_name", script }, { "type", StoryScene.StoryCategory.MAIN }, { "back_menu", ScreenId.MainStorySelect },
				{ "story_id", 0u }, { "id", 1u },
			}, true);
			run.Expect(() => GameRun.Live<StoryScenario>() != null, "the story");
			return GameRun.Live<StoryScenario>();
		}

		[Fact]
		public void StoryMenuShowsTheLogWithVoiceHidesTheBalloonAndSkipsAfterConfirming()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					StoryScenario story = PlayStory(run, "main_1_1_1");
					// Waiting for the whole text means the first line has finished typing before
					// the menu is used.
					run.Expect(() => Balloon(story) == "信長:「よく来たな。ここが我らの城だ。」", "the first line");
					StoryMenu menu = GameRun.Field<StoryMenu>(story, "m_Menu");
					StoryComText text = GameRun.Field<StoryComText>(story, "m_ComText");
					Assert.False(GameRun.Field<GameObject>(text, "m_LogRoot").activeSelf);
					// The InputManager's back-key handler keeps a stack of actions; its depth is
					// saved so closing the log can be checked to leave the stack as deep as
					// before.
					Stack<System.Action> backKeys = GameRun.Field<Stack<System.Action>>(GameRun.Field<object>(GameRun.Live<InputManager>(), "backKeyHandler"), "actions");
					int depth = backKeys.Count;

					// Each menu action here is preceded by OnTouch, which opens the menu.
					GameRun.Call(menu, "OnTouch");
					GameRun.Call(menu, "OnTouchLog");
					run.Expect(() => GameRun.Field<GameObject>(text, "m_LogRoot").activeSelf, "the log");
					// The first log entry is the first line; its voice button must leave a
					// CriAtomSource with that line's cue not stopped.
					StoryLog line = GameRun.Field<List<StoryLog>>(text, "m_LogList")[0];
					GameRun.Call(line, "OnTouchVoice");
					Assert.Contains(Object.FindObjectsOfType<CriAtomSource>(), s => s.cueName == "v_main_1_1_1_001" && s.status != CriAtomSource.Status.Stop);
					GameRun.Call(menu, "OnTouchLogClose");
					Assert.False(GameRun.Field<GameObject>(text, "m_LogRoot").activeSelf);
					// Opening and closing the log must not leave an extra back-key action behind.
					Assert.Equal(depth, backKeys.Count);

					GameRun.Call(menu, "OnTouch");
					GameRun.Call(menu, "OnTouchMessageHide");
					run.Expect(() => !menu.gameObject.activeSelf, "the balloon hidden");
					// The command counter is saved so the tap while hidden can be checked to bring
					// the balloon back without moving the story on.
					int at = GameRun.Field<int>(story, "m_nowCommand_cnt");
					GameRun.Call(story, "OnTouchTextEria");
					run.Run(2);
					Assert.True(menu.gameObject.activeSelf);
					Assert.Equal(at, GameRun.Field<int>(story, "m_nowCommand_cnt"));

					GameRun.Call(menu, "OnTouch");
					GameRun.Call(menu, "OnTouchSkip");
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the skip question");
					// The popup's texts in order: the question, the two buttons and the title.
					Assert.Equal("ストーリーを終了しますか？ | キャンセル | スキップ | スキップ確認", GameRun.TextLine(GameRun.Live<PopupMultiSelect>()));
					// Button 0 cancels; two seconds later the story is still playing.
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 0);
					run.Run(2);
					Assert.NotNull(GameRun.Live<StoryScenario>());
					GameRun.Call(menu, "OnTouch");
					GameRun.Call(menu, "OnTouchSkip");
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the skip question");
					// Button 1 skips, ending at the back_menu given in PlayStory; the wait allows
					// a limit of 30.
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<MainStorySelect>() != null, "back at the story select", 30);
				}
			});
		}

		[Fact]
		public void AutoAndSpeedUpPlayTheStoryToItsEndWithoutTaps()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					StoryScenario story = PlayStory(run, "main_2_1_1");
					StoryMenu menu = GameRun.Field<StoryMenu>(story, "m_Menu");
					// The first line begins with its speaker; auto mode is turned on only after it
					// is shown.
					run.Expect(() => Balloon(story).StartsWith("信玄:"), "the first line");
					GameRun.Call(menu, "OnTouch");
					GameRun.Call(menu, "OnTouchAut");
					// Auto mode must reach the next narration line with no tap within a limit of
					// 10.
					run.Expect(() => Balloon(story) == ":出陣の支度が整った。", "the next line without a tap", 10);
					GameRun.Call(menu, "OnTouch");
					GameRun.Call(menu, "OnTouchSpeedUp");
					// IsSpeedUp is static, so the setting is held on the type, not on this
					// scenario.
					Assert.True(StoryScenario.IsSpeedUp);
					// With auto and speed-up the story must run to its end and return to the back
					// menu without any tap.
					run.Expect(() => GameRun.Live<MainStorySelect>() != null, "the end without a tap", 30);
				}
			});
		}

		[Fact]
		public void TapsWhileAnItemShowsEndItsShowAndTheStoryGoesOn()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					StoryScenario story = PlayStory(run, "main_1_1_1");
					// m_ComItem is the part that shows items; its m_State is compared by its name,
					// "Show".
					StoryComItem item = GameRun.Field<StoryComItem>(story, "m_ComItem");
					// Read at a tap a little over a second until the key shows; a tap during its show and one a second later.
					for (int i = 0; i < 20 && !run.RunUntil(() => GameRun.Field<object>(item, "m_State").ToString() == "Show", 1.1f); i++)
						GameRun.Call(story, "OnTouchTextEria");
					// The loop stops at Show or after 20 taps; this tap lands during the show, and
					// the one after 1.1 seconds must then move the story on to the line after the
					// key.
					GameRun.Call(story, "OnTouchTextEria");
					run.Run(1.1f);
					GameRun.Call(story, "OnTouchTextEria");
					run.Expect(() => Balloon(story) == ":城の鍵を受け取った。", "the line after the key", 5);
				}
			});
		}

		[Fact]
		public void CardStoryPlaysFromItsListAndRewardsTheFirstRead()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					// The card story list opens for card 101001, whose two stories are waited for.
					UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, new Dictionary<string, object> { { "selected_card_id", 101001u } }, false);
					run.Expect(() => GameRun.Live<MenuCardStory>() != null && GameRun.Live<MenuCardStory>().GetComponentsInChildren<MenuCardStoryItem>().Length == 2, "the card's stories");
					MenuCardStory menu = GameRun.Live<MenuCardStory>();
					MenuCardStoryItem[] items = menu.GetComponentsInChildren<MenuCardStoryItem>();
					Assert.Equal("魔王の素顔", GameRun.Field<Text>(items[0], "m_Title").text);
					// The first story's button is enabled and the second's is not; the second's
					// release condition mentions 50.
					Assert.True(GameRun.Field<MenuButtonContents>(items[0], "m_Button").button.enabled);
					Assert.False(GameRun.Field<MenuButtonContents>(items[1], "m_Button").button.enabled);
					Assert.Contains("50", GameRun.Field<Text>(items[1], "m_ReleaseConf").text);

					// Index 0 plays the first story, then TapThrough runs it to the reward popup.
					GameRun.Call(menu, "OnClickStory", 0);
					List<string> seen = TapThrough(run);
					Assert.Contains("信長:「少し、話をしようか。」", seen);
					User user = run.Server.State.Users.Single();
					Assert.Contains(1010011u, user.ReadCardStoryIds);
					// The first read grants free stones, asserted as 5 while the reward popup is
					// still open.
					Assert.Equal(5, user.FreeStone);
					GameRun.Call(GameRun.Live<PopupADVReward>(), "OnEnter");
					// Closing the reward returns to the card's story list, not to the main story
					// select.
					run.Expect(() => GameRun.Live<MenuCardStory>() != null, "back at the card's stories");
				}
			});
		}

		[Fact]
		public void StillGalleryShowsTheReadStoriesStillsFiltersThemZoomsAndReplays()
		{
			Fresh.Run(static () =>
			{
				// One main story and one card story read give the two stills waited for below.
				using (GameRun run = GameRun.AtHome(u => { u.ReadMainStoryIds.Add(1101); u.ReadCardStoryIds.Add(1010011); }))
				{
					// Button 0 of the main menu opens the story menu; the wait also needs the
					// fade-out to finish before the still button is clicked.
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickMainMenu", 0);
					run.Expect(() => GameRun.Live<StoryMenuSelect>() != null && !ScreenManager.IsFadeout(), "story menu");
					GameRun.Call(GameRun.Live<StoryMenuSelect>(), "OnClickStill");
					run.Expect(() => GameRun.Live<MenuStillStory>() != null && GameRun.Field<List<StillData>>(GameRun.Live<MenuStillStory>(), "m_StillList").Count == 2, "the stills");
					MenuStillStory menu = GameRun.Live<MenuStillStory>();
					// Idle means the filter popup is closed and the touch guard is off, so each
					// filter result is checked only after the list has settled.
					System.Func<bool> idle = () => GameRun.Live<PopupStillFilter>() == null && !ScreenManager.TouchGuardEnabled;
					run.Run(1);
					List<MenuStillStoryItem> items = GameRun.Field<List<MenuStillStoryItem>>(menu, "m_StillItemList");
					// The item list can hold inactive objects, so only active items are counted.
					Assert.Equal(2, items.Count(i => i.gameObject.activeSelf));
					Assert.Equal("織田軍 第1章 第1話", GameRun.Field<Text>(items[0], "m_Title").text);
					Assert.DoesNotContain("スチルはありません。", GameRun.TextLine(menu, false));

					GameRun.Call(items[0], "OnClickGlass");
					// The glass button zooms the still and tapping the still returns it to the
					// list, both seen through m_IsBig.
					run.Expect(() => GameRun.Field<bool>(items[0], "m_IsBig"), "the still zoomed");
					GameRun.Call(items[0], "OnClickStill");
					run.Expect(() => !GameRun.Field<bool>(items[0], "m_IsBig"), "the still back in the list");

					GameRun.Call(menu, "OnClickFilter");
					run.Expect(() => GameRun.Live<PopupStillFilter>() != null, "the filter");
					// Button 1 applies the filter unchanged, leaving both stills, in the order Etc
					// then Story.
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Field<List<StillData>>(menu, "m_ShowStillList").Count == 2 && idle(), "every still, the filter decided unchanged");
					Assert.Equal(new[] { StillData.StillKind.Etc, StillData.StillKind.Story }, GameRun.Field<List<StillData>>(menu, "m_ShowStillList").Select(s => s.StillType));
					GameRun.Call(menu, "OnClickFilter");
					run.Expect(() => GameRun.Live<PopupStillFilter>() != null, "the filter");
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnKindButton", 0);
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnKindButton", 1);
					// Toggling kind buttons 0 and 1 leaves only the card story's still, which then
					// takes the first item.
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Field<List<StillData>>(menu, "m_ShowStillList").Count == 1 && idle(), "カードストーリー's stills");
					Assert.Equal("織田信長 魔王の素顔", GameRun.Field<Text>(items[0], "m_Title").text);
					GameRun.Call(menu, "OnClickFilter");
					run.Expect(() => GameRun.Live<PopupStillFilter>() != null, "the filter");
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnKindButton", 0);
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnArmyButton", 1);
					// Kind 0 toggled back and army 1 toggled leave no still, so the "none" object
					// shows.
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Field<List<StillData>>(menu, "m_ShowStillList").Count == 0 && idle(), "no still of the other unions");
					Assert.True(GameRun.Field<GameObject>(menu, "m_NoneShowObj").activeSelf);
					GameRun.Call(menu, "OnClickFilter");
					run.Expect(() => GameRun.Live<PopupStillFilter>() != null, "the filter");
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnArmyButton", 1);
					// Army 1 toggled off again brings the card story's still back into the second
					// item.
					GameRun.Call(GameRun.Live<PopupStillFilter>(), "OnButtonClicked", 1);
					run.Expect(() => items[1].gameObject.activeSelf, "the card story's still again");

					// The book button replays the card story of that still, checked by its first
					// balloon.
					GameRun.Call(items[1], "OnClickbook");
					run.Expect(() => GameRun.Live<StoryScenario>() != null && Balloon(GameRun.Live<StoryScenario>()) == "信長:「少し、話をしようか。」", "the card story of the still");
				}
			});
		}

		[Fact]
		public void CorrelationSetsTheFavouriteAndReadsARelationLeadingToItsUnionsStories()
		{
			Fresh.Run(static () =>
			{
				// The user is given card 102001, so the correlation list has a character to show.
				using (GameRun run = GameRun.AtHome(u => u.Cards.Add(new Card { UserCardId = 900001, MstCardId = 102001 })))
				{
					UnitySceneManager.LoadMenu(ScreenId.MenuStoryCorrelation, new Dictionary<string, object> { { "back", ScreenId.MainMenu } }, false);
					MenuStoryCorrelationItem item = null;
					// Items with an empty name are skipped; the lambda assigns item, so the match
					// found by the wait is used afterwards.
					run.Expect(() => (item = Object.FindObjectsOfType<MenuStoryCorrelationItem>().FirstOrDefault(i => GameRun.Field<Text>(i, "m_CharaName").text != "")) != null, "the correlations");
					Assert.Equal("織田信長", GameRun.Field<Text>(item, "m_CharaName").text);
					Assert.Equal("織田軍", GameRun.Field<Text>(item, "m_ArmyName").text);

					GameRun.Call(item, "OnClickFavo");
					run.Expect(() => GameRun.Field<Image>(item, "m_FavoImage").enabled, "the favourite mark");
					User user = run.Server.State.Users.Single();
					// The favourite button stores character 101 on the server, checked after its
					// mark shows.
					Assert.Equal(101u, user.FavoriteCharaId);

					GameRun.Call(item, "OnClickRelationChara", 0);
					run.Expect(() => GameRun.Live<PopupCorrelationRead>() != null, "the relation");
					// The relation is recorded as read as soon as its popup opens, before any
					// button is pressed.
					Assert.Contains(1u, user.ReadCorrelationIds);
					Assert.Equal("織田軍のストーリーへ", GameRun.Field<Text>(GameRun.Live<PopupCorrelationRead>(), "m_ButtonText").text);
					// Button 0 goes to the union's stories, opening the main story select with
					// 1101 shown.
					GameRun.Call(GameRun.Live<PopupCorrelationRead>(), "OnButtonClicked", 0);
					run.Expect(() => GameRun.Live<MainStorySelect>() != null && StoryItem(1101) != null, "the union's stories");
				}
			});
		}

		[Fact]
		public void VoiceDataOfAUnionIsDeletedAfterConfirmingAndAMissingOneIsReported()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					// Empty voice files are made for unions 1 and 2, so deletion can be checked
					// per folder.
					string voice = GameHelper.GetCachePath() + "sound/voice/main/";
					System.IO.Directory.CreateDirectory(voice + "1/0");
					System.IO.Directory.CreateDirectory(voice + "2/0");
					System.IO.File.WriteAllText(voice + "1/0/main_1_1_1.acb", "");
					System.IO.File.WriteAllText(voice + "2/0/main_2_1_1.acb", "");
					UnitySceneManager.LoadMenu(ScreenId.MainStoryVoiceMenu, null, false);
					run.Expect(() => GameRun.Live<MainStoryVoiceMenu>() != null, "the voice menu");
					MainStoryVoiceMenu menu = GameRun.Live<MainStoryVoiceMenu>();

					// Index 0 asks about one union's voices; the question text is checked before
					// confirming.
					GameRun.Call(menu, "OnClickArmy", 0);
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the question");
					Assert.Contains("織田軍のストーリーのボイスを削除しますか？", GameRun.Texts(GameRun.Live<PopupMultiSelect>()));
					// Button 1 confirms: the whole union 1 folder is removed while union 2's file
					// stays.
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupCommonConfirmMessage>() != null, "the deletion done");
					Assert.False(System.IO.Directory.Exists(voice + "1"));
					Assert.True(System.IO.File.Exists(voice + "2/0/main_2_1_1.acb"));
					GameRun.Call(GameRun.Live<PopupCommonConfirmMessage>(), "OnClickOk");
					run.Expect(() => GameRun.Live<PopupCommonConfirmMessage>() == null, "the message closed");

					// Index 2 has no voice data here; confirming gives a notice, and union 2's
					// file is still there afterwards.
					GameRun.Call(menu, "OnClickArmy", 2);
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the question");
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupCommonConfirmMessage>() != null, "the notice that there is none");
					Assert.True(System.IO.File.Exists(voice + "2/0/main_2_1_1.acb"));
				}
			});
		}

		[Fact]
		public void AnEventsVoicesAreDeletedFromTheEventVoiceMenu()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					string voice = GameHelper.GetCachePath() + "sound/voice/";
					// Each event gets its own folder with one empty voice file.
					foreach (string dir in new[] { "event/1", "event/2" })
					{
						System.IO.Directory.CreateDirectory(voice + dir);
						System.IO.File.WriteAllText(voice + dir + "/v.acb", "");
					}
					UnitySceneManager.LoadMenu(ScreenId.VoiceManageMenu, null, false);
					run.Expect(() => GameRun.Live<VoiceMangeMenu>() != null, "the voice data menu");
					GameRun.Call(GameRun.Live<VoiceMangeMenu>(), "OnClickEventStory");
					// The ?. keeps the wait going while m_items is still null, since a null count
					// never compares greater than 0.
					run.Expect(() => GameRun.Live<EventStoryVoiceMenu>() != null && GameRun.Field<System.Collections.Generic.List<IBannerData>>(GameRun.Live<EventStoryVoiceMenu>(), "m_items")?.Count > 0, "the events");
					EventStoryVoiceMenu events = GameRun.Live<EventStoryVoiceMenu>();
					// The event with MstEventId 1 is passed, so only event/1 should be deleted.
					GameRun.Call(events, "OnPushedStartStory", GameRun.Field<System.Collections.Generic.List<IBannerData>>(events, "m_items").First(e => e.MstEventId == 1));
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the question");
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupCommonConfirmMessage>() != null, "the deletion done");
					Assert.False(System.IO.Directory.Exists(voice + "event/1"));
					Assert.True(System.IO.File.Exists(voice + "event/2/v.acb"));
					GameRun.Call(GameRun.Live<PopupCommonConfirmMessage>(), "OnClickOk");
					run.Expect(() => GameRun.Live<PopupCommonConfirmMessage>() == null, "the message closed");

					// Deleting all after confirming removes the remaining event/2 folder.
					GameRun.Call(events, "OnAllDelete");
					run.Expect(() => GameRun.Live<PopupMultiSelect>() != null, "the question for all");
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupCommonConfirmMessage>() != null, "the deletion of the rest done");
					Assert.False(System.IO.Directory.Exists(voice + "event/2"));
				}
			});
		}

		[Fact]
		public void OpeningMovieFromTheOptionsPlaysThenTheHomeScreenComesBack()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					// Option 16 opens the movie menu.
					run.OpenOption(16);
					run.Expect(() => GameRun.Live<MenuMovie>() != null, "the movie");
					CriManaMovieMaterial movie = GameRun.Live<MenuMovie>().GetComponentInChildren<CriManaMovieMaterial>();
					// The movie must first be seen playing, then the home screen must come back
					// after it.
					run.Expect(() => movie.player.status == CriMana.Player.Status.Playing, "the movie playing");
					run.Expect(() => GameRun.Live<MainMenu>() != null, "the home screen");
				}
			});
		}

		[Fact]
		public void CharactersChangeFaceMoveTheirMouthWhileSpeakingAndWinkAtHome()
		{
			Fresh.Run(static () =>
			{
				// Out of the commander's bath hour (22 o'clock), when home shows no commander.
				using (GameRun run = GameRun.AtHome(clock: () => System.DateTime.Now.Hour == 22 ? System.DateTime.Now.AddHours(1) : System.DateTime.Now))
				{
					MainMenuCommanderSet commander = GameRun.Live<MainMenuCommanderSet>();
					// The commander's character is loaded after home shows, so it is waited for.
					run.Expect(() => GameRun.Field<StoryChara>(commander, "m_StoryChara") != null, "the commander");
					EyeWink wink = GameRun.Field<StoryChara>(commander, "m_StoryChara").GetComponentInChildren<EyeWink>(true);
					Assert.True(GameRun.Field<bool>(wink, "m_IsPlay"));
					// The wink is playing at once, and within a limit of 10 the closed-eye image
					// must show at least once.
					run.Expect(() => GameRun.Field<UnityUI.AlphaSplitImage>(wink, "m_AlphaEye_2").gameObject.activeSelf, "the eyes closed once", 10);

					StoryScenario story = PlayStory(run, "main_1_1_1");
					// The prefix matches while the first line is still typing, so lip sync can be
					// seen running.
					run.Expect(() => Balloon(story).StartsWith("信長:「よく"), "the first line typing");
					// Single: exactly one character named nobunaga must be on stage.
					StoryChara nobunaga = GameRun.Field<List<StoryChara>>(GameRun.Field<StoryComChara>(story, "m_ComChara"), "m_CharaList").Single(c => c.Chara_Name() == "nobunaga");
					LipSync lips = nobunaga.GetComponentInChildren<LipSync>(true);
					Assert.True(GameRun.Field<bool>(lips, "m_isPlay"));
					run.Expect(() => GameRun.Field<StoryScenario.TextState>(story, "m_TextState") == StoryScenario.TextState.End, "the line typed");
					// Lip sync stops once the line's text state reaches End.
					Assert.False(GameRun.Field<bool>(lips, "m_isPlay"));
					GameRun.Call(story, "OnTouchTextEria");
					run.Expect(() => Balloon(story).StartsWith("秀吉:"), "the next line");
					// After the next line the script has changed this character's face type to 2.
					Assert.Equal(2, GameRun.Field<int>(nobunaga.GetComponentInChildren<CharaFace>(true), "m_FaceType"));
				}
			});
		}
	}
}
