/*
 * Plays the game's start-up from launch onward against the in-process test server: review builds,
 * registration, login routing, restore from backup, repair and partial downloads, voice packs,
 * debug tools, the contact page, account linking and data transfer. TitleOf seeds the server's
 * user and cache files before launching, so the launch reads them, and Requests swaps in a fresh
 * server log so only later requests are asserted. Tests press buttons by name through Call, write
 * private fields through Set and poll with run.Expect, while Printed captures console output,
 * where URL opens and page loads show.
 */
using System;
using System.IO;
using System.Linq;
using Elnotec;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
	/// <summary>The startup part's jobs: launch, title, registration, login routes, restore, repair, downloads, account link, login bonus.</summary>
	public class StartupTests
	{
		/// <summary>The registered player (tutorial started) with the server's state seeded, at the Title screen.</summary>
		private static GameRun TitleOf(Action<User> seed, Action<string> files = null)
		{
			// Seeding and the cache-file callback both happen before Host.Launch.Start, so the
			// launch sees them.
			var run = new GameRun(false, Registered());
			seed(run.Server.State.Users.Single());
			// Saves the seeded user so the server's stored state holds the changes before the game
			// talks to it.
			run.Server.State.Save();
			// The callback gets the cache directory with a trailing slash, so file names can be
			// appended directly.
			files?.Invoke(Path.Combine(run.DataDir, "player", "cache") + "/");
			Host.Launch.Start();
			run.StartTitle();
			return run;
		}

		private static StringWriter Requests(GameRun run)
		{
			var log = new StringWriter();
			// Replacing the server's log means the returned writer holds only requests sent after
			// this call.
			run.Server.Log = log;
			return log;
		}

		private static void Set(object target, string name, object value)
		{
			// Walks up the base types with DeclaredOnly, because a private field declared on a
			// base class is not found through the derived type.
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, value); return; }
			}
			// No type in the chain declares the field, so the test stops here instead of going on
			// with unchanged state.
			throw new MissingFieldException(target.GetType().Name, name);
		}

		[Fact]
		public void ReviewBuildAsksTheServerThenOpensTheTitle()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun())
				{
					StringWriter log = Requests(run);
					// Listing the app's own version as under review and marking Startup as
					// InReview makes start-up ask checkInReview.
					run.Server.ReviewVersions.Add(AppStrings.GetVersionString());
					Set(Live<Startup>(), "serverCd", BuildEnvironment.InReview);
					run.Expect(() => Live<TitleMenu>() != null, "title");
					Call(Live<TitleMenu>(), "OnClickGameStart");
					// Waits until the title takes input again after the start tap before checking
					// what it shows.
					run.Expect(() => Field<bool>(Live<TitleMenu>(), "m_bInputEnable"), "title taking taps after its animation");
					TitleMenu title = Live<TitleMenu>();
					// A review build skips the terms of service and hides the contact button and
					// the user id label.
					Assert.Null(Live<PopupTermsOfService>());
					Assert.Contains("common/checkInReview", log.ToString());
					Assert.Equal(BuildEnvironment.InReview, GameDataHub.CurrentBuildType);
					Assert.False(Field<GameObject>(title, "m_ContactBtn").activeSelf);
					Assert.False(Field<Text>(title, "m_UserIdLbl").gameObject.activeSelf);
				}
			});
		}

		[Fact]
		public void ReviewCheckAnsweredWithAnErrorStillOpensTheTitle()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun())
				{
					Endpoints.Register("common/checkInReview", call => throw new ApiError(10002, "エラー", "確認できません", 0));
					Set(Live<Startup>(), "serverCd", BuildEnvironment.InReview);
					run.Expect(() => Live<PopupAlert>() != null && Live<PopupAlert>().IsVisible, "server popup");
					Call(Live<PopupAlert>(), "OnButtonClicked", 0);
					run.Expect(() => Live<TitleMenu>() != null, "title");
					// Closing the server popup still reaches the title, and the build type stays
					// Release.
					Assert.Equal(BuildEnvironment.Release, GameDataHub.CurrentBuildType);
				}
			});
		}

		[Fact]
		public void NewPlayerRegistersAfterAWrongBirthdayIsRefusedAndStartsTheTutorial()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun())
				{
					StringWriter log = Requests(run);
					run.StartTitle();
					Call(Live<TitleMenu>(), "OnClickGameStart");
					run.Expect(() => Live<PopupTermsOfService>() != null, "terms of service");
					Call(Live<PopupTermsOfService>(), "OnYesClick");
					run.Expect(() => Live<PopupUserRegist>() != null, "registration form");
					PopupUserRegist form = Live<PopupUserRegist>();
					Field<InputField>(form, "m_UserNameInputField").text = "Hanako";
					Field<InputField>(form, "m_NickNameInputField").text = "Hana";
					// A month and day that form no real date: the form refuses them with a popup
					// and sends no userRegist request.
					Field<InputField>(form, "m_BirthDayMonthInputField").text = "02";
					Field<InputField>(form, "m_BirthDayDayInputField").text = "30";
					Call(form, "OnEnter");
					run.Expect(() => Live<PopupMultiSelect>() != null, "date refused");
					Assert.Contains("2月30日は存在しない日付です。", Field<Text>(Live<PopupMultiSelect>(), "m_Text").text);
					Call(Live<PopupMultiSelect>(), "OnButtonClicked", 0);
					// After closing the refusal the form is still open, so the day can be
					// corrected.
					run.Run(1f);
					Assert.NotNull(Live<PopupUserRegist>());
					Assert.DoesNotContain("common/userRegist", log.ToString());

					// A one-digit day is accepted and stored padded to two digits, giving the
					// birthday asserted below.
					Field<InputField>(form, "m_BirthDayDayInputField").text = "3";
					Call(form, "OnEnter");
					run.Expect(() => Live<PopupMultiSelect>() != null, "download prompt");
					Call(Live<PopupMultiSelect>(), "OnButtonClicked", 0);
					run.Expect(() => Live<MenuUnionSelect>() != null, "the tutorial's first menu");
					User user = run.Server.State.Users.Single();
					Assert.Equal("Hanako", user.UserName);
					Assert.Equal("0203", user.Birthday);
					// After the first download the user's DownloadVersion equals the server's
					// version for list 0.
					Assert.Equal(run.Server.Files.Version(0), user.DownloadVersion);
					// Registration leaves the save file, the user save file, the backup and the
					// downloaded card master on disk.
					Assert.True(File.Exists(GameHelper.GetDocumentsFile(AppStrings.SaveFileName)));
					Assert.True(File.Exists(GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName)));
					Assert.True(File.Exists(GameHelper.GetBackupFile(AppStrings.BackupSaveFileName)));
					Assert.True(File.Exists(GameHelper.GetCachePath() + "master/card/mst_card.json"));
				}
			});
		}

		[Theory]
		[InlineData("tutorial")]
		[InlineData("download")]
		[InlineData("beginner")]
		[InlineData("bonus")]
		[InlineData("battle")]
		[InlineData("interrupted")]
		public void ExistingPlayerIsRoutedByTheLoginAnswer(string route)
		{
			// The route goes through AppContext because the lambda given to Fresh.Run is static
			// and cannot capture the parameter.
			AppContext.SetData("startup-route", route);
			Fresh.Run(static () =>
			{
				string route = (string)AppContext.GetData("startup-route");
				using (GameRun run = TitleOf(user =>
				{
					// Tutorial keeps the registered state, download sets a tutorial progress
					// value, and the other routes move the user past the tutorial with
					// GameRun.Past.
					if (route == "download") user.TutorialProgress = 205001;
					else if (route != "tutorial") GameRun.Past(user);
					if (route == "beginner") user.BeginnerMissionFlag = false;
					// Clearing the last login bonus date lets these routes reach the day's reward.
					if (route == "bonus" || route == "interrupted") user.LoginBonusDate = null;
				}))
				{
					StringWriter log = Requests(run);
					// Starts a battle before the title tap and leaves it unfinished, so login
					// offers to resume it.
					if (route == "battle")
					{
						bool made = false;
						Api.Request("tutorial/battleGenerator", null, r => made = true, null, false);
						run.Expect(() => made, "a battle left unfinished");
					}
					// Marks a resource download as interrupted in the player prefs before login.
					if (route == "interrupted") PlayerPrefsStore.SaveInt(DeckDownloadState.ResourcesDownloading, 1);
					Call(Live<TitleMenu>(), "OnClickGameStart");
					switch (route)
					{
					case "tutorial": run.Expect(() => Live<MenuUnionSelect>() != null, "the tutorial resumed"); break;
					case "download": run.Expect(() => Live<DownloadScene>() != null && Live<PopupMultiSelect>() != null, "the second download resumed"); break;
					case "beginner": run.Expect(() => Live<MissionMenuBeginner>() != null, "beginner missions"); break;
					case "bonus":
						run.Expect(() => Live<PopupRewardItem>() != null && Live<PopupRewardItem>().IsVisible, "the day's reward");
						Assert.NotNull(Live<LoginBonusMenu>());
						Assert.Equal("ログインボーナスを受け取りました。", Field<Text>(Live<PopupRewardItem>(), "m_Text").text);
						Call(Live<PopupRewardItem>(), "Close");
						// Taps the screen on every poll until the home menu appears.
						run.Expect(() => { EngineHost.Click(); return Live<MainMenu>() != null; }, "home after a tap");
						Assert.Equal(5, run.Server.State.Users.Single().FreeStone);
						break;
					case "interrupted":
						run.Expect(() => Live<DownloadScene>() != null && Live<PopupMultiSelect>() != null, "the interrupted download resumed");
						Call(Live<PopupMultiSelect>(), "OnButtonClicked", 0);
						run.Expect(() => Live<PopupRewardItem>() != null && Live<PopupRewardItem>().IsVisible, "the day's reward after the download");
						// LoadInt with default 1 returning 0 shows the flag was written back as 0;
						// the file list was fetched only once.
						Assert.Equal(0, PlayerPrefsStore.LoadInt(DeckDownloadState.ResourcesDownloading, 1));
						Assert.Single(System.Text.RegularExpressions.Regex.Matches(log.ToString(), "download/fileList"));
						// After the resumed download the flow reaches the login bonus, so the
						// bonus checks run as well.
						goto case "bonus";
					case "battle":
						run.Expect(() => Live<PopupMultiSelect>() != null, "resume popup");
						Call(Live<PopupMultiSelect>(), "OnButtonClicked", 0);
						run.Expect(() => Live<BattleScene>() != null, "battle scene");
						break;
					}
					// Every route logs in and ends with a push token registered on the server.
					Assert.Contains("common/userLogin", log.ToString());
					run.Expect(() => run.Server.State.Users.Single().PushToken != null, "push token registered");
				}
			});
		}
			/// <summary>What the program printed (the browser opens, host lines) while the body ran.</summary>
		internal static string Printed(Action body)
		{
			// Output is restored in finally, so a failing body does not leave the console
			// redirected.
			TextWriter was = Console.Out;
			var printed = new StringWriter();
			Console.SetOut(printed);
			try { body(); } finally { Console.SetOut(was); }
			return printed.ToString();
		}

		[Fact]
		public void RestoreFromTheBackupLogsTheOldAccountIn()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun(false, Registered()))
				{
					// Deletes only the Documents save files and keeps the backup, so the title
					// shows no user id and the start offers a restore.
					foreach (string file in Directory.GetFiles(Path.Combine(run.DataDir, "player", "persistent", "Documents"))) File.Delete(file);
					Host.Launch.Start();
					run.StartTitle();
					Assert.False(Field<Text>(Live<TitleMenu>(), "m_UserIdLbl").gameObject.activeSelf);
					StringWriter log = Requests(run);
					Call(Live<TitleMenu>(), "OnClickGameStart");
					run.Expect(() => Live<PopupDataConfirm>() != null, "restore prompt");
					Call(Live<PopupDataConfirm>(), "OnClickYes");
					run.Expect(() => Live<MenuUnionSelect>() != null, "the tutorial resumed");
					// Restoring logs in as the backed-up user 100001, with code=0 in the log.
					Assert.Contains("common/userLogin user=100001 code=0", log.ToString());
					Assert.Equal(100001u, GameDataHub.UserId);
				}
			});
		}

		[Fact]
		public void RepairDropsTheListAndDownloadsEverythingAgain()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = TitleOf(GameRun.Past))
				{
					// The download list must exist before the repair so its removal can be
					// observed.
					string list = AssetDownloader.DllListPath;
					Assert.True(File.Exists(list));
					StringWriter log = Requests(run);
					Call(Live<TitleMenu>(), "OnClickRepair");
					run.Expect(() => Live<PopupDataConfirm>() != null, "repair prompt");
					Call(Live<PopupDataConfirm>(), "OnClickYes");
					run.Expect(() => Live<DownloadScene>() != null, "download scene");
					Assert.False(File.Exists(list));
					run.Expect(() => Live<PopupMultiSelect>() != null, "download prompt");
					Call(Live<PopupMultiSelect>(), "OnButtonClicked", 0);
					run.Expect(() => Live<MainMenu>() != null, "home after the download");
					Assert.Contains("download/fileList", log.ToString());
					Assert.Contains("GET assets/master/card/mst_card.json", log.ToString());
					// The rebuilt list has one non-empty line per file in the server's list 0, so
					// everything was fetched again.
					Assert.Equal(run.Server.Files.List(0).Count, File.ReadAllLines(list).Count(l => l.Length > 0));
				}
			});
		}

		[Fact]
		public void DownloadSceneFetchesOnlyTheChangedFilesThenGoesHome()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = TitleOf(user => { GameRun.Past(user); user.DownloadVersion = 1; }, cache =>
				{
					string list = cache + "dllist/dllist.txt";
					// Sets the item master's file_version to 1 in the cached list while the user's
					// DownloadVersion is 1, so that file alone differs from the server's list.
					File.WriteAllLines(list, File.ReadAllLines(list).Select(l => l.Contains("\"master/item/mst_item.json\"") ? System.Text.RegularExpressions.Regex.Replace(l, "\"file_version\":\\d+", "\"file_version\":1") : l));
				}))
				{
					StringWriter log = Requests(run);
					Call(Live<TitleMenu>(), "OnClickGameStart");
					run.Expect(() => Live<DownloadScene>() != null, "download scene");
					run.Expect(() => Live<PopupMultiSelect>() != null, "download prompt");
					Call(Live<PopupMultiSelect>(), "OnButtonClicked", 0);
					run.Expect(() => Live<MainMenu>() != null, "home after the download");
					// Splitting on newline can leave a carriage return on each line, hence the
					// Trim; exactly one GET is expected.
					string[] fetched = log.ToString().Split('\n').Where(l => l.Contains("GET assets/")).ToArray();
					Assert.Equal(new[] { "[GameServer] GET assets/master/item/mst_item.json" }, fetched.Select(l => l.Trim()));
					Assert.Equal(run.Server.Files.Version(0), run.Server.State.Users.Single().DownloadVersion);
					Assert.Equal("戦刻石", MasterDataTable<ItemMaster>.GetRecord("1").ItemName);
				}
			});
		}

		[Fact]
		public void VoicePacksAreFoundMissingAndDeleted()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHome())
				{
					string voice = GameHelper.GetCachePath() + "sound/voice/card/card_101001.acb";
					Directory.CreateDirectory(Path.GetDirectoryName(voice));
					File.WriteAllText(voice, "voice");
					// Adds the voice file's entry with file_version 7 to the download list.
					File.AppendAllText(AssetDownloader.DllListPath, "{\"path\":\"sound/voice/card/card_101001.acb\",\"file_version\":7}\n");
					// Collects each listed path field up to its comma, without duplicates and in
					// ordinal order, so lists can be compared before and after.
					Func<string[]> listed = () => File.ReadAllLines(AssetDownloader.DllListPath).Where(l => l.Contains("\"path\"")).Select(l => l.Substring(l.IndexOf("\"path\""))).Select(l => l.Substring(0, l.IndexOf(','))).Distinct().OrderBy(l => l, StringComparer.Ordinal).ToArray();
					string[] before = listed();
					Func<int, bool> missing = version =>
					{
						bool? answer = null;
						// Builds a MenuState whose downloadList names the voice file at the given
						// version and returns what EnsureVoiceAvailable reports: false for the
						// listed 7, true for 8.
						var pack = new MenuState(MiniJSON.Json.Deserialize("{\"downloadList\":[{\"path\":\"sound/voice/card/card_101001.acb\",\"file_version\":" + version + "}]}"));
						AssetLoader.EnsureVoiceAvailable(pack, found => answer = found);
						run.Expect(() => answer != null, "voice check");
						return answer.Value;
					};
					Assert.False(missing(7));
					Assert.True(missing(8));

					UnitySceneManager.LoadMenu(ScreenId.VoiceManageMenu, null, false);
					run.Expect(() => Live<VoiceMangeMenu>() != null, "voice menu");
					Call(Live<VoiceMangeMenu>(), "OnClickCardStory");
					run.Expect(() => Live<PopupMultiSelect>() != null, "delete prompt");
					// Button 1 confirms the delete.
					Call(Live<PopupMultiSelect>(), "OnButtonClicked", 1);
					run.Expect(() => Live<PopupCommonConfirmMessage>() != null, "deleted");
					// The voice folder and every sound/voice entry leave the list, the rest stays,
					// so version 7 now reports true too.
					Assert.False(Directory.Exists(Path.GetDirectoryName(voice)));
					Assert.Equal(before.Where(l => !l.Contains("sound/voice/")), listed());
					Assert.True(missing(7));
				}
			});
		}

		[Fact]
		public void DebugStoryCheckPlaysTheScenarioItShows()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun(true, Registered()))
				{
					// Starting with true brings up the Boot screen, from which the debug menu is
					// used.
					run.Expect(() => Live<Boot>() != null, "boot screen");
					Call(Live<DebugMenu>(), "OnClickDebug");
					Call(Live<DebugMenu>(), "OnClickMenuItem", (int)DebugMenu.DebugMenuItem.AdvCheck);
					run.Expect(() => Live<Debug_AdvCheck>() != null, "the story check");
					// One second lets the dropdown fill before its caption is read.
					run.Run(1);
					string shown = Field<Dropdown>(Live<Debug_AdvCheck>(), "m_DropDown").captionText.text;
					Field<Button>(Live<Debug_AdvCheck>(), "m_Button").onClick.Invoke();
					run.Expect(() => Live<StoryScenario>() != null, "the story");
					Assert.NotEmpty(shown);
					// The scenario started is the one whose name the dropdown showed.
					Assert.Equal(shown, StoryScene.Hash["story_name"]);
				}
			});
		}

		[Fact]
		public void DebugHubClearsSettlementsOpensTheDebugPageAndDeletesTheSavedData()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun(true, Registered()))
				{
					run.Expect(() => Live<Boot>() != null, "boot screen");
					// A started settlement on the server gives DeletePurchase something to clear.
					run.Server.State.Users.Single().Settlements.Add(new Settlement { SettlementId = 1, Status = Settlement.Start });
					DebugMenu debug = Live<DebugMenu>();
					Call(debug, "OnClickDebug");
					MenuButtonGroup menu = Field<MenuButtonGroup>(debug, "m_Menu");
					Assert.True(menu.gameObject.activeSelf);
					// The debug menu lists exactly these four entries, in this order.
					Assert.Equal(new[] { "WebView", "AdvCheck", "TestFPS", "DeletePurchase" }, Enumerable.Range(0, menu.contentsCount).Select(i => menu.GetContent(i).buttonText));
					StringWriter log = Requests(run);
					Call(debug, "OnClickMenuItem", (int)DebugMenu.DebugMenuItem.DeletePurchase);
					run.Expect(() => log.ToString().Contains("shop/deleteSettlement user=100001 code=0"), "settlements deleted");
					Assert.Empty(run.Server.State.Users.Single().Settlements);
					string printed = Printed(() => Call(debug, "OnClickMenuItem", (int)DebugMenu.DebugMenuItem.WebView));
					// WebView loads the admin debug list page with a p parameter appended.
					Assert.Contains("page loaded: " + Api.GetWebviewURL("admin/debuglist") + "?p=", printed);
					Assert.NotNull(Live<UtilWebViewPopup>());
					// Choosing WebView again closes the popup.
					Call(debug, "OnClickMenuItem", (int)DebugMenu.DebugMenuItem.WebView);
					run.Run(0.5f);
					Assert.Null(Live<UtilWebViewPopup>());
					Assert.Null(Live<DebugCheckFPS>());
					Call(debug, "OnClickMenuItem", (int)DebugMenu.DebugMenuItem.TestFPS);
					run.Run(0.5f);
					// TestFPS brings up the FPS display, which has text after half a second.
					Assert.NotEmpty(Field<Text>(Live<DebugCheckFPS>(), "fpsText02").text);

					Boot boot = Live<Boot>();
					string backup = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
					Assert.True(File.Exists(backup));
					// Writes the token, data-connect and server save files so the user data delete
					// has several files to remove.
					foreach (string name in new[] { AppStrings.TokenSaveFileName, AppStrings.DataConnectSaveFileName, AppStrings.ServerSaveFileName }) File.WriteAllText(GameHelper.GetDocumentsFile(name), "saved");
					Call(boot, "OnUserDataDelete");
					// OnUserDataDelete empties the Documents folder but keeps the backup;
					// OnBackUpDataDelete then removes the backup.
					Assert.Empty(Directory.GetFiles(GameHelper.GetDocumentsPath()));
					Assert.True(File.Exists(backup));
					Call(boot, "OnBackUpDataDelete");
					Assert.False(File.Exists(backup));
					Call(boot, "OnUserResourceDelete");
					run.Expect(() => Live<PopupCommonConfirmMessage>() != null, "resources deleted");
					// Deleting resources removes the cached masters and confirms with a message.
					Assert.StartsWith("DLファイルを削除しました。", Field<Text>(Live<PopupCommonConfirmMessage>(), "m_MessageLbl1").text);
					Assert.False(File.Exists(GameHelper.GetCachePath() + "master/card/mst_card.json"));
				}
			});
		}

		[Fact]
		public void ContactOpensTheFaqWithThePlayersIds()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = TitleOf(GameRun.Past))
				{
					string printed = Printed(() => Call(Live<TitleMenu>(), "OnClickContact"));
					Assert.Contains("open url " + AppStrings.TestFaqUrl, printed);
					// The FAQ link carries the server's player id in its query.
					Assert.Contains("player_id=" + run.Server.State.Users.Single().PlayerId, printed);
				}
			});
		}

		[Fact]
		public void LinkingTheAccountStoresTheProvidersTokens()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHome())
				{
					PopupManager.ShowOptionMain(null);
					run.Expect(() => Live<PopupOptionMain>() != null, "options");
					Call(Live<PopupOptionMain>(), "ShowDataTakeOver");
					run.Expect(() => Live<PopupTakeOver>() != null, "take-over popup");
					Call(Live<PopupTakeOver>(), "OnClickDataSet");
					run.Expect(() => Live<PopupDataConfirm>() != null, "confirm");
					// Running the game inside the capture lets the authorization URL be opened and
					// printed.
					string printed = Printed(() => { Call(Live<PopupDataConfirm>(), "OnClickYes"); run.Run(1f); });
					Assert.Contains("open url https://dev.auth.example/connect/authorization?", printed);
					// Feeds the sign-in callback URL carrying an access token and an id token.
					Call(Live<MyUrlReceiver>(), "OnOpenUrl", "app://connect?access_token=AT1&id_token=ID1");
					run.Expect(() => Live<PopupCommonConfirmMessage>() != null, "link completed");
					// The id token is stored on the server's user, and the access token is kept in
					// the session's Email field.
					Assert.Equal("ID1", run.Server.State.Users.Single().LinkedIdToken);
					Assert.Equal("AT1", GameDataHub.GetUserSession().Email);
				}
			});
		}

		[Fact]
		public void DataTransferReplacesTheAccountAndReloadsTheTitle()
		{
			Fresh.Run(static () =>
			{
				using (var run = new GameRun(false, Registered()))
				{
					// The server's user is linked to id token ID1, then all local player data is
					// removed so the game starts with no account.
					run.Server.State.Users.Single().LinkedIdToken = "ID1";
					run.Server.State.Save();
					Directory.Delete(Path.Combine(run.DataDir, "player"), true);
					Host.Launch.Start();
					run.StartTitle();
					Call(Live<TitleMenu>(), "OnClickSettings");
					run.Expect(() => Live<PopupDataConfirm>() != null, "confirm");
					Call(Live<PopupDataConfirm>(), "OnClickYes");
					run.Expect(() => Live<MyUrlReceiver>() != null, "sign-in page");
					// Signing in with the same id token and a new access token finds the linked
					// account.
					Call(Live<MyUrlReceiver>(), "OnOpenUrl", "app://connect?access_token=AT2&id_token=ID1");
					run.Expect(() => Live<PopupCommonConfirmMessage>() != null, "transfer completed");
					Assert.Equal(new[] { "データの引き継ぎが完了しました。", "引き継ぎ完了" }, GameRun.Texts(Live<PopupCommonConfirmMessage>()).Where(t => t.Length > 0));
					Call(Live<PopupCommonConfirmMessage>(), "OnClickOk");
					// Pressing OK reloads the title, now showing the user id of the account taken
					// over.
					run.Expect(() => Live<TitleMenu>() != null && Field<Text>(Live<TitleMenu>(), "m_UserIdLbl").gameObject.activeSelf, "title of the account");
					// The session's Coins holds 100001 and the server stores the new access token.
					Assert.Equal(100001u, GameDataHub.GetUserSession().Coins);
					Assert.Equal("AT2", run.Server.State.Users.Single().LinkedAccessToken);
				}
			});
		}
	}
}
