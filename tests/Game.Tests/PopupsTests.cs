/*
 * Exercises popup dialogs, the option menus, support selection and the tutorial through a GameRun,
 * waiting before each tap until the target screen can take it. Ready, Tap and Answer build on each
 * other: Answer opens a dialog through PopupManager, taps it once Ready allows, and returns what
 * the dialog's callback reported. The tutorial tests drive PlayTutorial, which steps in
 * half-second passes, fingerprints the screen and acts only after it has been still, using the
 * Taps table keyed by tutorial step. TutorialRequests hooks the server log to record the tutorial
 * requests. Tests that span two launches pass data through AppContext because their lambdas are
 * static.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Popups and the tutorial: generic dialogs, option menus, support select, the tutorial.</summary>
	public class PopupsTests
	{
		private static bool Ready<T>() where T : MonoBehaviour
		{
			// A screen is ready when it is live, no touch guard is up and, for popups, the
			// non-public IsAnimating property read by reflection is false; a tap made earlier can
			// be dropped, as the description dialog check shows.
			return GameRun.Live<T>() != null && !ScreenManager.TouchGuardEnabled
				&& !(GameRun.Live<T>() is PopupBase p && (bool)typeof(PopupBase).GetProperty("IsAnimating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p));
		}

		/// <summary>Taps a handler of the live T once it takes taps (open animation through, no touch guard).</summary>
		private static void Tap<T>(GameRun run, string method, params object[] args) where T : MonoBehaviour
		{
			run.Expect(() => Ready<T>(), typeof(T).Name);
			GameRun.Call(GameRun.Live<T>(), method, args);
		}

		/// <summary>Opens a dialog by its PopupManager entry, presses a button as a tap would, and returns what
		/// the dialog's callback reported once the dialog is gone (null if it never ran).</summary>
		private static object Answer<T>(GameRun run, Func<Action<object>, PopupBase> open, string button, params object[] args) where T : PopupBase
		{
			// The callback passed to open stores its value here; it stays null if the callback
			// never runs.
			object answer = null;
			PopupBase popup = open(a => answer = a);
			Assert.IsType<T>(popup);
			// Exactly one popup may be open, so no earlier dialog lingers; after the button and
			// the close the count must be back to 0.
			Assert.Equal(1, PopupManager.OpenPopupCount);
			Tap<T>(run, button, args);
			run.Expect(() => GameRun.Live<T>() == null, typeof(T).Name + " closed");
			Assert.Equal(0, PopupManager.OpenPopupCount);
			return answer;
		}

		/// <summary>At home with the first visit's news closed.</summary>
		private static GameRun Home()
		{
			GameRun run = GameRun.AtHome();
			// The news is tapped only once it is ready, and home is then required to have no popup
			// open at all.
			Tap<PopupNews>(run, "OnClose");
			run.Expect(() => PopupManager.OpenPopupCount == 0, "news closed");
			return run;
		}

		[Fact]
		public void GenericDialogsRunTheirCallbackOnTheirButton()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// Each line pairs a PopupManager entry with the button index pressed and the
					// value its callback must report; for example, button 1 of a two-way choice
					// reports true, and button 0 with custom labels reports false.
					Assert.Equal("ok", Answer<PopupMultiSelect>(run, a => PopupManager.ShowMessage("t", "m", close => { a("ok"); close(); }), "OnButtonClicked", 0));
					Assert.Equal(true, Answer<PopupMultiSelect>(run, a => PopupManager.ShowTwoSelect("t", "m", (yes, close) => { a(yes); close(); }), "OnButtonClicked", 1));
					Assert.Equal(false, Answer<PopupMultiSelect>(run, a => PopupManager.ShowTwoSelect("t", "m", (yes, close) => { a(yes); close(); }, "OK", "NG"), "OnButtonClicked", 0));
					Assert.Equal(2, Answer<PopupMultiSelect>(run, a => PopupManager.ShowMultiSelect("t", "m", (i, close) => { a(i); close(); }, "a", "b", "c"), "OnButtonClicked", 2));
					Assert.Equal("dl", Answer<PopupMultiSelect>(run, a => PopupManager.PopupDLStart(() => a("dl")), "OnButtonClicked", 0));
					// OnClickYes must run the yes action, not the no action given before it.
					Assert.Equal("yes", Answer<PopupCommonConfirmMessage>(run, a => PopupManager.ShowPopupCommonCustomeMessage("t", "m", "s", 2, () => a("no"), () => a("yes"), 1), "OnClickYes"));
					Assert.Equal("ok", Answer<PopupCommonConfirmMessage>(run, a => PopupManager.ShowPopupCommonConfirmMessage("t", "m", () => a("ok"), true), "OnClickOk"));
					Assert.Equal(1, Answer<PopupAlert>(run, a => PopupManager.ShowPopupAlert("t", "m", i => a(i), "No", "Yes"), "OnButtonClicked", 1));
					Assert.Equal("no", Answer<PopupDataConfirm>(run, a => PopupManager.ShowPopupData("t", "m", (int)PopupDataConfirm.ButtonLayout.BOTH, 1, () => a("yes"), () => a("no")), "OnClickNo"));
					Assert.Equal("read", Answer<PopupDescription>(run, a =>
					{
						// A tap while the dialog is still opening is refused.
						PopupDescription opening = PopupManager.ShowDescription("t", () => a("read"), "p1", "p2");
						// The tap is made at once, while the dialog is still opening; after a
						// second of run time the dialog must still be live, and Answer's own tap
						// then closes it.
						GameRun.Call(opening, "OnClickOK");
						run.Run(1f);
						Assert.NotNull(GameRun.Live<PopupDescription>());
						return opening;
					}, "OnClickOK"));
					Assert.Equal(true, Answer<PopupCheckList>(run, a => PopupManager.ShowPopupCheckRare("t", "c", b => a(b)), "OnButtonClicked", 1));
					Assert.Equal(false, Answer<PopupNameList>(run, a => PopupManager.ShowPopupAddAlbum("n", b => a(b)), "OnButtonClicked", 0));
				}
			});
		}

		/// <summary>The page the web view shows.</summary>
		private static string WebPage()
		{
			// The web view's page is read from WebMediator's private static url field.
			return (string)typeof(WebMediator).GetField("url", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		}

		[Fact]
		public void HomeNewsListsTheNoticesAndOpensOneAsRead()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					// The news list field must be filled before counting; three notices come from
					// the server.
					run.Expect(() => GameRun.Live<PopupNews>() != null && GameRun.Field<System.Collections.IList>(GameRun.Live<PopupNews>(), "newsList") != null, "news list");
					PopupNews news = GameRun.Live<PopupNews>();
					Assert.Equal(3, GameRun.Field<System.Collections.IList>(news, "newsList").Count);
					// The event category narrows the list to one notice; opening it points the web
					// view at that notice's page and stores its id 2 as read on the server.
					Tap<PopupNews>(run, "OnEventNewsCategory");
					Assert.Single(GameRun.Field<System.Collections.IList>(news, "newsList"));
					GameRun.Call(news, "OnDecideNewsItemCallback", 0);
					run.Expect(() => WebPage() == "https://game.example/webview/info/2.html", "the notice's page");
					Assert.Equal(new uint[] { 2 }, run.Server.State.Users.Single().ReadInfoIds);
					// The first close returns from the notice to the list, whose scroll view shows
					// again; the second close shuts the popup.
					Tap<PopupNews>(run, "OnClose");
					Assert.True(GameRun.Field<GameObject>(news, "m_Scrollview").activeSelf);
					Tap<PopupNews>(run, "OnClose");
					run.Expect(() => GameRun.Live<PopupNews>() == null && PopupManager.OpenPopupCount == 0, "news closed");
				}
			});
		}

		[Fact]
		public void OptionMenuOpensHelpSnsShareAndGameOption()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// Option entry 10 opens help, 15 the SNS share and 1 the game options.
					Tap<MainMenu>(run, "OnClickOption");
					Tap<PopupOptionMain>(run, "OnButtonClicked", 10);
					run.Expect(() => GameRun.Live<PopupOptionHelp>() != null, "help");
					Assert.Equal("https://dev-cdn.webhelp.example/webview/help/", WebPage());
					Tap<PopupOptionHelp>(run, "OnClose");
					run.Expect(() => PopupManager.OpenPopupCount == 0, "help closed");

					Tap<MainMenu>(run, "OnClickOption");
					Tap<PopupOptionMain>(run, "OnButtonClicked", 15);
					// The SNS popup is tapped only after its reward record has arrived; button 1
					// then grants one SNS reward on the server.
					run.Expect(() => GameRun.Live<PopupOptionSns>() != null && GameRun.Field<object>(GameRun.Live<PopupOptionSns>(), "m_RewardRecord") != null, "sns/top");
					Tap<PopupOptionSns>(run, "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupOptionSnsRecieved>() != null, "reward received");
					Assert.Single(run.Server.State.Users.Single().SnsRewardIds);

					Tap<PopupOptionSnsRecieved>(run, "OnButtonClicked", 0);
					Tap<MainMenu>(run, "OnClickOption");
					Tap<PopupOptionMain>(run, "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<OptionGameOption>() != null, "game option screen");
				}
			});
		}

		[Fact]
		public void GameSettingsKeepConfirmedVolumesAndDropClosedOnes()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// The starting value is kept, to check that a dialog closed without saving
					// leaves it as it was.
					uint bgm = GameDataHub.GetUserSession().Bitrate;
					bool closed = false;
					PopupManager.ShowPopupGameOption(() => closed = true);
					run.Expect(() => Ready<PopupGameOption>(), "settings");
					// Moving the first sound slider sets the value to 0 at once; button 0 puts the
					// default back; closing without saving then restores the starting value, and
					// the music volume is that value times ActivationHost.Tolerance.
					GameRun.Call(GameRun.Field<GameOptionParameterSlider[]>(GameRun.Live<PopupGameOption>(), "m_SoundSliders")[0], "OnMove");
					Assert.Equal(0u, GameDataHub.GetUserSession().Bitrate);
					Tap<PopupGameOption>(run, "OnButtonClicked", 0);
					Assert.Equal(ActivationHost.DefaultBitrate, GameDataHub.GetUserSession().Bitrate);
					Tap<PopupGameOption>(run, "OnClose");
					run.Expect(() => closed, "settings closed");
					Assert.Equal(bgm, GameDataHub.GetUserSession().Bitrate);
					Assert.Equal(bgm * ActivationHost.Tolerance, GameRun.Field<float>(GameRun.Live<Music>(), "BGMVolume"));

					// Opened again, moved to 0 and saved with button 1, the value must stay 0
					// after the dialog goes.
					PopupManager.ShowPopupGameOption(null);
					run.Expect(() => Ready<PopupGameOption>(), "settings");
					GameRun.Call(GameRun.Field<GameOptionParameterSlider[]>(GameRun.Live<PopupGameOption>(), "m_SoundSliders")[0], "OnMove");
					Tap<PopupGameOption>(run, "OnButtonClicked", 1);
					run.Expect(() => GameRun.Live<PopupGameOption>() == null, "settings saved");
					Assert.Equal(0u, GameDataHub.GetUserSession().Bitrate);
					// The data folder is kept through AppContext, since the static lambdas cannot
					// capture a local to pass to the second launch.
					AppContext.SetData("saved-settings", run.Keep());
				}
			});
			// The next launch, from the saved data folder, reads the confirmed volume back.
			Fresh.Run(static () =>
			{
				// A new run over the kept folder launches from the title and must read the saved 0
				// back.
				using (var run = new GameRun(false, (string)AppContext.GetData("saved-settings")))
				{
					Host.Launch.Start();
					run.StartTitle();
					Assert.Equal(0u, GameDataHub.GetUserSession().Bitrate);
				}
			});
		}

		[Fact]
		public void SupportSelectHandsOnTheTappedHelperOnce()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					Tap<MainMenu>(run, "OnClickBattle");
					Tap<MenuBattleSelect>(run, "OnTouchMainBattle", 0);
					// The quest is tapped only after an item of the group has opened and its
					// animation coroutine has ended.
					run.Expect(() => GameRun.Live<BattleSelectGroup>() != null && GameRun.Field<object>(GameRun.Live<BattleSelectGroup>(), "m_OpeningItem") != null
						&& GameRun.Field<object>(GameRun.Live<BattleSelectGroup>(), "m_AnimCoroutine") == null, "a quest opened");
					GameRun.Call(GameRun.Live<BattleSelectGroup>(), "OnClickQuest", 0);
					// More than one helper is required, so that picking index 1 differs from the
					// first.
					run.Expect(() => Ready<PopupHelpSelect>() && GameRun.Field<System.Collections.Generic.List<HelpSelectItem>>(GameRun.Live<PopupHelpSelect>(), "helpItems")?.Count > 1, "helpers");
					PopupHelpSelect help = GameRun.Live<PopupHelpSelect>();
					var helpers = GameRun.Field<System.Collections.Generic.List<MasterDataEntry>>(help, "helpUsers");
					// Button 1 picks the second helper and button 0 confirms; the stage screen
					// must then hold that same helper object and the popup must be hidden.
					GameRun.Call(help, "OnButtonClicked", 1);
					GameRun.Call(help, "OnButtonClicked", 0);
					MenuStageBattleSelect stages = GameRun.Live<MenuStageBattleSelect>();
					Assert.Same(helpers[1], GameRun.Field<MasterDataEntry>(stages, "m_SelectSupport"));
					Assert.False(help.gameObject.activeSelf);
				}
			});
		}

		[Fact]
		public void DialogTutorialShowsOnceAndSavesItsFlag()
		{
			Fresh.Run(static () =>
			{
				// Dialog flags are indexed by the event condition; the player is stored with the
				// correlation chart's flag unset.
				int correlation = (int)TutorialManager.EventCondition.StoryCorrelation;
				using (GameRun run = GameRun.AtHome(u => u.DialogProgress[correlation] = false))
				{
					Tap<PopupNews>(run, "OnClose");
					// Info button 5 opens the correlation chart with its explanation; reading it
					// must save the flag on the server, and the manager must then report it as
					// done and not to run again.
					Tap<MainMenu>(run, "OnClickInfoButton", 5);
					run.Expect(() => GameRun.Live<MenuStoryCorrelation>() != null, "correlation chart");
					Tap<PopupDescription>(run, "OnClickOK");
					run.Expect(() => run.Server.State.Users.Single().DialogProgress[correlation] && TutorialManager.IsSeccondProgress(TutorialManager.EventCondition.StoryCorrelation), "flag saved and answered");
					Assert.True(TutorialManager.IsSeccondProgress(TutorialManager.EventCondition.StoryCorrelation));
					Assert.False(TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.StoryCorrelation));
				}
			});
		}

		[Fact]
		public void BeginnerMissionTutorialExplainsTheMissions()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun(false, GameRun.Registered()))
				{
					GameServer.User user = run.Server.State.Users.Single();
					// The player is past the main tutorial, has a union and today's login bonus,
					// and holds no dialog flags, so the login leads to the beginner missions.
					user.TutorialProgress = 999999;
					// Stored with no dialog flags: the login answers each unseen.
					user.DialogProgress.Clear();
					user.UnionId = 1;
					user.LoginBonusDate = DateTime.Now.ToString("yyyy-MM-dd");
					// The state is saved before launching, so the launch reads these changes.
					run.Server.State.Save();
					Host.Launch.Start();
					run.StartTitle();
					GameRun.Call(GameRun.Live<TitleMenu>(), "OnClickGameStart");
					run.Expect(() => GameRun.Live<MissionMenuBeginner>() != null, "beginner missions");
					Tap<PopupDescription>(run, "OnClickOK");
					// Reading the explanation saves dialog flag 98 on the server, so the list must
					// have grown to at least 99 entries.
					run.Expect(() => user.DialogProgress.Count >= 99 && user.DialogProgress[98], "explained");
					// Once explained, the next login no longer opens the missions (their back key leads to the download, then that login).
					Assert.True(user.BeginnerMissionFlag);
				}
			});
		}

		/// <summary>The tutorial's step, as the manager holds it (-1 with no manager).</summary>
		private static int Step()
		{
			TutorialManager manager = GameRun.Live<TutorialManager>();
			return manager == null ? -1 : GameRun.Field<int>(manager, "CurrentProgress");
		}

		/// <summary>A tap on the live T's handler, when a T is on screen.</summary>
		private static Action On<T>(string method, params object[] args) where T : MonoBehaviour
		{
			// The action is built now but looks up the screen when run, and does nothing if no T
			// is live then.
			return () => { if (GameRun.Live<T>() != null) GameRun.Call(GameRun.Live<T>(), method, args); };
		}

		/// <summary>What the player taps at the steps that point at something on the screen.</summary>
		private static readonly System.Collections.Generic.Dictionary<int, Action> Taps = new System.Collections.Generic.Dictionary<int, Action>
		{
			{ 201003, () => { if (GameRun.Live<PopupUnionSelect>() != null) On<PopupUnionSelect>("OnButtonClicked", 1)(); else On<MenuUnionSelect>("OnClickSelectButton")(); } },
			{ 202002, () => { GachaResultAnimation anim = GameRun.Live<GachaResultAnimation>(); if (anim != null) GameRun.Call(anim, GameRun.Field<bool>(anim, "isSkipTriggered") ? "OnGachaSkip" : "OnAnimationSkip"); } },
			{ 302003, () => GameRun.Field<GameObject>(GameRun.Live<TutorialManager>(), "CardSelectTarget").GetComponentInParent<CardGridItem>().OnItemTap() },
			{ 302005, On<SkinShipCardStatusMenu>("OnSkinShip") },
			{ 302006, () => GameRun.Field<SkinShipTransferPerfumeItem[]>(GameRun.Live<SkinShipTransferPerfumeMenu>(), "m_TransferPefumeItems")[0].OnTransfer() },
			// As many perfumes as the up button takes (every one held), as on a device.
			{ 302013, () => { while (GameRun.Field<UnityEngine.UI.Button>(GameRun.Live<PopupTransferPerfumeSlider>(), "m_CountUpButton").interactable) On<PopupTransferPerfumeSlider>("OnCountUp")(); On<PopupTransferPerfumeSlider>("OnEnter")(); } },
			{ 302014, On<SkinShipTransferPerfumeMenu>("OnMix") },
			{ 403003, On<BattleSelectGroup>("OnClickQuest", 0) },
			{ 403005, On<PopupHelpSelect>("OnButtonClicked", 0) },
			{ 403006, On<PopupTroopSelect>("OnGoBattle") },
			{ 503003, On<ArmySelect>("OnClickArmy", 0) },
			{ 503004, () => On<MainStorySelect>("OnClickStory", GameRun.Live<MainStorySelect>()?.GetComponentsInChildren<StorySelectItem>().First())() },
			{ 503006, On<PopupUnlockStory>("OnButtonClicked", 1) },
			{ 601003, On<MainMenu>("OnClickInfoButton", 1) },
			{ 601004, On<PopupOptionMain>("OnButtonClicked", 8) },
		};

		/// <summary>A button the tutorial wired to its next step (WaitButtonClick), if one is on screen.</summary>
		private static UnityEngine.UI.Button WiredButton()
		{
			// Reads UnityEventBase's private listeners list by reflection and picks the first
			// button with a listener whose target type is named ButtonClickContext.
			System.Reflection.FieldInfo listeners = typeof(UnityEngine.Events.UnityEventBase).GetField("listeners", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			return UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>().FirstOrDefault(b =>
				((System.Collections.IList)listeners.GetValue(b.onClick)).Cast<Delegate>().Any(d => d.Target != null && d.Target.GetType().Name == "ButtonClickContext"));
		}

		/// <summary>The player through the tutorial: taps the story text, and once the screen has been still
		/// for two seconds reads the open dialog, taps the battle result, presses the button the tutorial
		/// wired, or taps what the step points at.</summary>
		private static void PlayTutorial(GameRun run, Func<bool> until)
		{
			string last = "";
			int still = 0;
			// At most 2400 passes of half a second, 1200 seconds of run time, bound the loop if
			// until never holds.
			for (int i = 0; i < 2400 && !until(); i++)
			{
				run.Run(0.5f);
				// The fingerprint is the step plus the type names of the live behaviours that
				// Host.Launch.Kind recognises; still counts how many passes in a row it has not
				// changed, and each change is logged.
				string now = Step() + string.Concat(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(m => Host.Launch.Kind(m) != null).Select(m => "," + m.GetType().Name));
				still = now == last ? still + 1 : 0;
				if (still == 0) Console.WriteLine("[tutorial] " + now);
				last = now;
				// Story text is tapped on every pass while no popup covers it; every other action
				// waits for four still passes, two seconds.
				if (GameRun.Live<StoryScenario>() != null && GameRun.Live<PopupBase>() == null) GameRun.Call(GameRun.Live<StoryScenario>(), "OnTouchTextEria");
				else if (still < 4) continue;
				else if (Ready<PopupDescription>()) GameRun.Call(GameRun.Live<PopupDescription>(), "OnClickOK");
				else if (Ready<PopupADVReward>()) GameRun.Call(GameRun.Live<PopupADVReward>(), "OnEnter");
				else if (Ready<PopupSkinShipParamUpResult>()) GameRun.Call(GameRun.Live<PopupSkinShipParamUpResult>(), "ClosePopup");
				else if (Ready<PopupMultiSelect>()) GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 0);
				else if (GameRun.Live<BattleResultManager>() != null && GameRun.Field<object>(GameRun.Live<BattleResultManager>(), "m_NowResult") != null) GameRun.Live<BattleResultManager>().OnTap();
				else if (WiredButton() != null) WiredButton().onClick.Invoke();
				else if (Taps.TryGetValue(Step(), out Action tap)) tap();
				else continue;
				// After an action last is cleared, so the next pass counts as a change and waits a
				// full still period again.
				last = "";
			}
		}

		/// <summary>The server's log of the tutorial's requests: each tutorial/* request, in order, and the
		/// step the server holds after each tutorial/progress.</summary>
		private sealed class TutorialRequests : System.IO.TextWriter
		{
			public readonly System.Collections.Generic.List<string> Endpoints = new System.Collections.Generic.List<string>();
			public readonly System.Collections.Generic.List<int> Saved = new System.Collections.Generic.List<int>();
			private readonly GameServer.ServerHost server;
			public TutorialRequests(GameServer.ServerHost server) { this.server = server; }
			public override System.Text.Encoding Encoding { get { return System.Text.Encoding.UTF8; } }
			/// <summary>
			/// Takes the first space-separated word starting with tutorial/, ignores lines with
			/// none, and after tutorial/progress records the single user's stored step.
			/// </summary>
			public override void WriteLine(string line)
			{
				string endpoint = line.Split(' ').FirstOrDefault(w => w.StartsWith("tutorial/"));
				if (endpoint == null) return;
				Endpoints.Add(endpoint);
				if (endpoint == "tutorial/progress") Saved.Add(server.State.Users.Single().TutorialProgress);
			}
		}

		[Fact]
		public void NewPlayerReachesTheHomeScreen()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun())
				{
					var requests = new TutorialRequests(run.Server);
					run.Server.Log = requests;
					run.Register("Hana", "Han", "05", "20");
					// The first part stops at the quest step once a quest is open, so the stage
					// list can be checked there.
					PlayTutorial(run, () => Step() == 403003 && GameRun.Live<BattleSelectGroup>()?.openingIndex >= 0);
					// The stage list lists the chapter reached, the first, and opens on it.
					Assert.Single(GameRun.Field<System.Collections.Generic.List<ResourceScreen>>(GameRun.Live<MenuStageBattleSelect>(), "m_questList"));
					PlayTutorial(run, () => GameRun.Live<MissionMenuBeginner>() != null && GameRun.Live<PopupBase>() == null);
					Tap<MissionMenuBeginner>(run, "OnMoveTop");
					run.Expect(() => GameRun.Live<MainMenu>() != null, "home screen");

					// The step stored after each progress request, in order, ending at 999999, the
					// value set above for a player past the tutorial.
					Assert.Equal(new[] { 103001, 201001, 202001, 204001, 205001, 301001, 302001, 303001, 304001, 305001,
						402001, 403001, 404001, 405001, 502001, 503001, 601001, 701001, 999999 }, requests.Saved);
					// Distinct keeps first-seen order, so this list also fixes the order in which
					// each request first came.
					Assert.Equal(new[] { "tutorial/progress", "tutorial/gachaExec", "tutorial/selectMainStory", "tutorial/main", "tutorial/cardList",
						"tutorial/skinshipProcess", "tutorial/questList", "tutorial/helpList", "tutorial/battleGenerator", "tutorial/battleResult",
						"tutorial/userHeader", "tutorial/mainStoryList" }, requests.Endpoints.Distinct());
					// Skinship and battle generation must each be requested only once over the
					// whole run.
					Assert.Single(requests.Endpoints, "tutorial/skinshipProcess");
					Assert.Single(requests.Endpoints, "tutorial/battleGenerator");
					GameServer.User user = run.Server.State.Users.Single();
					Assert.Equal(999999, user.TutorialProgress);
					Assert.Equal(user.ReadMainStoryIds, user.OpenedMainStoryIds);
					Assert.NotEqual(0u, user.Decks[0].MstCardIds[0]);
					Assert.False(TutorialManager.IsTutorialIncomplete);
				}
			});
		}

		/// <summary>A player who quit the tutorial launches again, and it goes on from the step the server holds:
		/// a new player's (quit at the first download's prompt) to the army choice, the skinship story's (quit
		/// while reading it, the skinship made on the second card) through the story to its result.</summary>
		[Theory]
		[InlineData(0, 201003)]
		[InlineData(303002, 305002)]
		public void QuitTutorialGoesOnFromTheSavedStep(int quitAt, int reaches)
		{
			// The theory's values go through AppContext, since the static lambdas cannot capture
			// the parameters.
			AppContext.SetData("tutorial-quit", new[] { quitAt, reaches });
			Fresh.Run(static () =>
			{
				int[] steps = (int[])AppContext.GetData("tutorial-quit");
				using (var run = new GameRun(false, GameRun.Registered()))
				{
					// Quitting at 0 resets the stored step to a new User's default, so the second
					// launch starts from the beginning.
					if (steps[0] == 0) run.Server.State.Users.Single().TutorialProgress = new GameServer.User().TutorialProgress;
					else
					{
						// Otherwise the tutorial is played up to the card choice, the second card
						// is tapped, and play goes on to the quit step.
						Host.Launch.Start();
						run.StartTitle();
						GameRun.Call(GameRun.Live<TitleMenu>(), "OnClickGameStart");
						// The skinship's card: the second, as the typed play picks it (tap CardGridItem[1].OnItemTap).
						PlayTutorial(run, () => Step() == 302003);
						UnityEngine.Object.FindObjectsOfType<CardGridItem>()[1].OnItemTap();
						PlayTutorial(run, () => Step() == steps[0]);
					}
					// The server state is saved and the folder kept for the second launch.
					run.Server.State.Save();
					AppContext.SetData("tutorial-quit-data", run.Keep());
				}
			});
			Fresh.Run(static () =>
			{
				int[] steps = (int[])AppContext.GetData("tutorial-quit");
				using (var run = new GameRun(false, (string)AppContext.GetData("tutorial-quit-data")))
				{
					Host.Launch.Start();
					run.StartTitle();
					GameRun.Call(GameRun.Live<TitleMenu>(), "OnClickGameStart");
					// The relaunch must reach at least the expected step; the message names where
					// it stopped.
					PlayTutorial(run, () => Step() >= steps[1]);
					Assert.True(Step() >= steps[1], "stopped at " + Step());
				}
			});
		}
	}
}
