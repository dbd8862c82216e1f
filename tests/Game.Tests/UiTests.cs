/*
 * Drives the running game from the home screen through GameRun. Each test triggers ui actions by
 * calling handlers by name, enqueueing web view messages or pressing keys. It then waits with
 * run.Expect for a described condition and asserts on live objects and their fields. Playing finds
 * a sounding CRI source by its cue name, so music, voices and effects are checked through their
 * cues.
 */
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>The ui part: sound, web pages, the common header and the back key, paging widgets.</summary>
	public class UiTests
	{
		/// <summary>The CRI source playing a cue, or null.</summary>
		private static CriAtomSource Playing(string cue)
		{
			// LastOrDefault gives the last match in FindObjectsOfType order, or null when none
			// matches; sources in Stop or PlayEnd are skipped, so a finished cue counts as not
			// playing.
			return Object.FindObjectsOfType<CriAtomSource>().LastOrDefault(s => s.cueName == cue && s.status != CriAtomSource.Status.Stop && s.status != CriAtomSource.Status.PlayEnd);
		}

		[Fact]
		public void MusicVoiceAndSoundsPlayAtTheOptionVolumesPauseWithTheMenuAndFadeOut()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					// The home music must be heard first, so the later null check for bgm002 shows
					// the story music replaced it.
					run.Expect(() => Playing("bgm002") != null, "the home music");
					UnitySceneManager.LoadScene(SceneName.Story, new Dictionary<string, object> { { "story_name", "main_1_1_1" }, { "back_menu", ScreenId.MainMenu } }, true);
					run.Expect(() => Playing("v_main_1_1_1_001") != null, "the first line's voice");
					CriAtomSource music = Playing("bgm005");
					Assert.NotNull(music);
					Assert.Null(Playing("bgm002"));
					// Volumes are compared to three decimal places; before the option change the
					// music is at full volume.
					Assert.Equal(1f, music.volume, 3);

					StoryMenu menu = GameRun.Live<StoryMenu>();
					GameRun.Call(menu, "OnTouch");
					// Touching the story menu pauses the running voice line, and closing the menu
					// later resumes it.
					Assert.True(Playing("v_main_1_1_1_001").IsPaused());
					GameRun.Call(menu, "OnTouchOption");
					run.Expect(() => GameRun.Live<PopupGameOption>() != null, "the sound options");
					PopupGameOption options = GameRun.Live<PopupGameOption>();
					run.Run(1);
					// A slider value of 40 gives a music volume of 0.4, that is 40 / 100, as the
					// next assertion checks.
					GameRun.Call(options, "OnSoundSliderChanged", 0, 40f);
					Assert.Equal(0.4f, music.volume, 3);
					GameRun.Call(options, "OnButtonClicked", 1);
					// The volume must still be 0.4 after the options and menu close, so the change
					// outlasts the popup.
					run.Expect(() => GameRun.Live<PopupGameOption>() == null && !GameRun.Field<bool>(menu, "m_isOpen"), "the options and the menu closed");
					Assert.Equal(0.4f, music.volume, 3);
					Assert.False(Playing("v_main_1_1_1_001").IsPaused());

					StoryScenario story = GameRun.Live<StoryScenario>();
					// Advances the story one touch per step until the music leaves Playing, at
					// most 40 times, so the test ends even if the music never stops; the assertion
					// after the loop requires Stop.
					for (int i = 0; i < 40 && music.status == CriAtomSource.Status.Playing; i++)
					{
						run.Run(1);
						GameRun.Call(story, "OnTouchTextEria");
					}
					Assert.Equal(CriAtomSource.Status.Stop, music.status);
				}
			});
		}

		[Fact]
		public void HelpPageOpensInAWebViewWhoseMessagesPlaySoundsAndOpenTheStories()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					run.OpenOption(10);
					run.Expect(() => GameRun.Live<UtilWebViewBuiltIn>() != null, "the help page");
					Assert.NotNull(GameRun.Live<PopupOptionHelp>());

					// Messages are enqueued as if the page had sent them; the help popup must stay
					// open while the page's sound plays.
					WebMediator.TestEnqueueMessage("se_play/x/3");
					run.Expect(() => Playing("se_0003") != null, "the page's sound");
					Assert.NotNull(GameRun.Live<PopupOptionHelp>());
					// The story message opens the story menu, removes the web view and closes the
					// help popup, leaving no popup open.
					WebMediator.TestEnqueueMessage("story");
					run.Expect(() => GameRun.Live<StoryMenuSelect>() != null, "the story menu");
					Assert.Null(GameRun.Live<UtilWebViewBuiltIn>());
					run.Expect(() => GameRun.Live<PopupOptionHelp>() == null, "the help closed");
					Assert.Equal(0, PopupManager.OpenPopupCount);
				}
			});
		}

		[Fact]
		public void ShopNoticePageClosesWithTheBackKey()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					ShopManager.SpecifiedCommercialPopup();
					run.Expect(() => GameRun.Live<UtilWebViewPopup>() != null, "the notice page");
					// Escape on the notice page closes it, clears webViewOpen and leaves the home
					// menu in place.
					EngineHost.Key(KeyCode.Escape);
					run.Expect(() => GameRun.Live<UtilWebViewPopup>() == null, "the page closed");
					Assert.False(WebviewManager.webViewOpen);
					Assert.NotNull(GameRun.Live<MainMenu>());
				}
			});
		}

		[Fact]
		public void HeaderShowsTheCurrenciesAndRecoveryTimesAndTheBackKeyLeavesTheMenu()
		{
			Fresh.Run(static () =>
			{
				// With 12 free stones and no items, the header should read 12 stones and 0 keys.
				using (GameRun run = GameRun.AtHome(u => { u.Bp = 2; u.FreeStone = 12; u.Items.Clear(); }))
				{
					CommonUI header = GameRun.Live<CommonUI>();
					run.Expect(() => GameRun.Field<Text>(header, "m_StoneNumText").text == "12", "the stones");
					Assert.Equal("0", GameRun.Field<Text>(header, "m_KeyNumText").text);
					// The BP recovery time must lie between 00:00 and 04:59, while the SP time
					// reads 00:00.
					Assert.Matches(@"^0[0-4]:[0-5]\d$", GameRun.Field<Text>(header, "m_BPTimeText").text);
					Assert.Equal("00:00", GameRun.Field<Text>(header, "m_SPTimeText").text);

					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickStory");
					run.Expect(() => GameRun.Live<StoryMenuSelect>() != null, "the story menu");
					run.Run(2);
					EngineHost.Key(KeyCode.Escape);
					run.Expect(() => GameRun.Live<MainMenu>() != null && GameRun.Live<StoryMenuSelect>() == null, "back at home");
				}
			});
		}

		[Fact]
		public void ArmyPagesOfTheStorySelectShiftAndWrapAround()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					// Opens the story select for army 1 and waits until the army page has its
					// story items.
					UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, new Dictionary<string, object> { { "select_army_id", 1 } }, false);
					run.Expect(() => GameRun.Live<MainStorySelect>() != null && GameRun.Live<ArmyPageItem>().chapterGroup.storyGroup.Items != null, "the story select");
					MainStorySelect select = GameRun.Live<MainStorySelect>();
					PagingGrid pages = GameRun.Field<PagingGrid>(select, "m_ArmyPage");
					ArmyPageItem page = GameRun.Live<ArmyPageItem>();

					// Two forward shifts are sent without waiting between them; once movement
					// ends, the grid is on page 1 with menu story 2.
					select.ShiftPage(1);
					select.ShiftPage(1);
					run.Expect(() => !pages.IsMoving && !page.isScrollEffecting, "the page moved");
					Assert.Equal(1, pages.CurrentPage);
					Assert.Equal(2u, page.chapterGroup.mainStory.MenuStoryId);

					// One step back and then one more wraps around to page 5, menu story 6, so the
					// story id stays one above the page index.
					select.ShiftPage(-1);
					run.Expect(() => !pages.IsMoving && !page.isScrollEffecting, "the page moved back");
					select.ShiftPage(-1);
					run.Expect(() => !pages.IsMoving && !page.isScrollEffecting, "the page wrapped");
					Assert.Equal(5, pages.CurrentPage);
					Assert.Equal(6u, page.chapterGroup.mainStory.MenuStoryId);
				}
			});
		}
	}
}
