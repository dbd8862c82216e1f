/*
 * Drives the running game against the in-process test server to check how Api.Request handles
 * server errors, retry limits, maintenance, download flags and transport failures. It then checks
 * the data side: webview parameter checking, master and text tables, values filled from answers,
 * save-file round trips and link commands. FailFirst wraps a registered endpoint so its first
 * calls throw, and its counter tells how often a request was sent. Every test runs inside
 * Fresh.Run, and most start from AtHome or QuietHome, poll with run.Expect until a popup, scene or
 * callback shows, then press buttons by name through Call.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
	/// <summary>The network path (Api/Server: answers, errors, retries) and the data part (masters, texts, records, save files, links).</summary>
	public class NetworkDataTests
	{
		/// <summary>The path answers with the given failure for its first calls, then as the server does.</summary>
		private static Func<int> FailFirst(string path, int fails, Func<Exception> failure)
		{
			// Keeps the endpoint now registered for the path so later calls can pass through to
			// it; when FailFirst is used twice on one path, the second wrapper passes through to
			// the first.
			Endpoints.TryGet(path, out Func<Call, System.Collections.Generic.Dictionary<string, object>> real);
			int calls = 0;
			// Post-increment counts every call, failed or not: with fails = 1 the first call sees
			// 0 < 1 and throws, the second sees 1 < 1 and reaches the real endpoint, leaving the
			// counter at 2.
			Endpoints.Register(path, call => calls++ < fails ? throw failure() : real(call));
			// The returned function reads the live counter, so a test can check it after the
			// resends have happened.
			return () => calls;
		}

		/// <summary>At the home screen once its own requests (news, push token) are answered.</summary>
		private static GameRun QuietHome()
		{
			GameRun run = AtHome();
			// Lets the home screen's own requests finish first, so a failure registered afterwards
			// meets the test's request and not one of those.
			run.Run(12f);
			return run;
		}

		private static IEnumerator Mark(Action mark)
		{
			// Runs the action on the coroutine's first step and ends, giving Api.Request a
			// caller's routine whose run can be observed.
			mark();
			yield break;
		}

		private static int LoadingCount()
		{
			// Reads Loading's private static loadNum; the tests expect 0 once a request and its
			// resends are done, meaning each loading start was matched by an end.
			return (int)typeof(Loading).GetField("loadNum", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		[Fact]
		public void ServerErrorShowsItsPopupThenResendsOrRunsTheCallersRoutine()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = QuietHome())
				{
					// Error whose last argument is 1: the popup's button resends the request, so
					// the endpoint is called twice in all.
					Func<int> calls = FailFirst("common/getUserGameData", 1, () => new ApiError(10002, "エラー", "もう一度どうぞ", 1));
					object answer = null;
					Api.Request("common/getUserGameData", null, r => answer = r, null, true);
					run.Expect(() => Live<PopupAlert>() != null, "server popup");
					Assert.Equal("もう一度どうぞ", Field<Text>(Live<PopupAlert>(), "m_Text").text);
					Call(Live<PopupAlert>(), "OnButtonClicked", 0);
					run.Expect(() => answer != null, "the resent request's answer");
					Assert.Equal(2, calls());

					// Same error with last argument 0: the button runs the caller's routine
					// instead of resending. This wrapper wraps the first one, which by now passes
					// straight to the server.
					FailFirst("common/getUserGameData", 1, () => new ApiError(10002, "エラー", "やめます", 0));
					bool after = false;
					// This success callback would clear answer, so answer staying non-null below
					// shows it never ran.
					Api.Request("common/getUserGameData", null, r => answer = null, () => Mark(() => after = true), true);
					run.Expect(() => Live<PopupAlert>() != null && Live<PopupAlert>().IsVisible, "server popup");
					Call(Live<PopupAlert>(), "OnButtonClicked", 0);
					run.Expect(() => after, "the caller's routine");
					Assert.NotNull(answer);
					Assert.Equal(0, LoadingCount());
				}
			});
		}

		[Fact]
		public void RetriesSpentReturnToTheTitle()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = QuietHome())
				{
					// With 99 failures no resend can succeed, so the request uses up its retries.
					Func<int> calls = FailFirst("common/getUserGameData", 99, () => new ApiError(10002, "エラー", "再送します", 1));
					Api.Request("common/getUserGameData", null, r => { }, null, true);
					// Three popups are pressed, each resending; with the first send that makes 4
					// calls before the connection-failed popup takes over.
					for (int i = 0; i < 3; i++)
					{
						run.Expect(() => Live<PopupAlert>() != null && Live<PopupAlert>().IsVisible, "server popup " + i);
						Call(Live<PopupAlert>(), "OnButtonClicked", 0);
						// Gives each resend time to reach the server and raise the next popup.
						run.Run(1f);
					}
					run.Expect(() => Live<PopupCommonConfirmMessage>() != null, "connection failed popup");
					Assert.Equal(4, calls());
					Call(Live<PopupCommonConfirmMessage>(), "OnClickOk");
					run.Expect(() => Live<TitleMenu>() != null, "title");
				}
			});
		}

		[Fact]
		public void MaintenanceShowsTheServersMessageThenTheTitle()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHome())
				{
					run.Server.Maintenance = true;
					run.Server.MaintenanceMessage = "ただいまメンテナンス中";
					bool answered = false;
					Api.Request("common/getUserGameData", null, r => answered = true, null, true);
					run.Expect(() => Live<PopupAlert>() != null && Live<PopupAlert>().IsVisible, "maintenance popup");
					Assert.Equal("ただいまメンテナンス中", Field<Text>(Live<PopupAlert>(), "m_Text").text);
					Call(Live<PopupAlert>(), "OnButtonClicked", 0);
					run.Expect(() => Live<TitleMenu>() != null, "title");
					// Closing the maintenance popup leads to the title and the success callback is
					// never called.
					Assert.False(answered);
				}
			});
		}

		[Fact]
		public void DownloadFlagOpensTheDownloadScene()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHome())
				{
					// A user DownloadVersion of 1 makes the alwaysProcess answer open the download
					// scene instead of reaching the callback.
					run.Server.State.Users.Single().DownloadVersion = 1;
					bool answered = false;
					Api.Request("main/alwaysProcess", null, r => answered = true, null, true);
					run.Expect(() => Live<DownloadScene>() != null, "download scene");
					Assert.False(answered);
				}
			});
		}

		[Fact]
		public void NetworkFailureAsksToRetryThenSendsAgainWithTheLoadingCountBalanced()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = QuietHome())
				{
					// A plain exception rather than an ApiError, so the request fails as a network
					// failure and shows the client's own retry alert.
					Func<int> calls = FailFirst("common/getUserGameData", 1, () => new InvalidOperationException("down"));
					object answer = null;
					Api.Request("common/getUserGameData", null, r => answer = r, null, true);
					run.Expect(() => Live<PopupAlert>() != null && Live<PopupAlert>().IsVisible, "retry alert");
					Assert.StartsWith("通信に失敗しました。", Field<Text>(Live<PopupAlert>(), "m_Text").text);
					Call(Live<PopupAlert>(), "OnButtonClicked", 0);
					run.Expect(() => answer != null, "answer after the retry");
					Assert.Equal(2, calls());
					Assert.Equal(0, LoadingCount());
					// After the retry the loading counter is balanced and the loading screen is
					// hidden again.
					Assert.False(ScreenManager.LoadingScreen.gameObject.activeSelf);
				}
			});
		}

		[Fact]
		public void WebviewUrlsCarryParametersTheServerVerifies()
		{
			Fresh.Run(static () =>
			{
				string url = Server.WebParameterAdd("https://dev-cdn.example/webview/help.html", new Hashtable { { "userID", 100001 }, { "ulh", "abc" } });
				// Takes what follows the three characters of "?p=" and unescapes it, giving the
				// value the server's decoder receives.
				string p = Uri.UnescapeDataString(url.Substring(url.IndexOf("?p=") + 3));
				// Wire.Decode returns null when the value checks out and fills pairs with the
				// decoded parameters.
				Assert.Null(Wire.Decode(new System.Collections.Generic.Dictionary<string, string> { { "p", p } }, out var pairs));
				Assert.Contains(pairs, pair => pair.Key == "userID" && pair.Value == "100001");
				// Decrypts, changes the user id and encrypts again without updating the inner
				// hash, so decoding reports the hash mismatch.
				string forged = GameHelper.EncryptText(GameHelper.DecryptText(p).Replace("100001", "100002"));
				Assert.Equal("bad inner hash", Wire.Decode(new System.Collections.Generic.Dictionary<string, string> { { "p", forged } }, out pairs));
			});
		}

		[Fact]
		public void MastersTextsAndMissionTextsLoadAndAMissingMasterEndsItsLoad()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHome())
				{
					Assert.Equal("戦刻石", MasterDataTable<ItemMaster>.GetRecord("1").ItemName);
					Assert.Equal("注意", TextCatalog.GetText(TextCategory.Menu, "common_alert", "x"));
					// An unknown key gives back the default passed in.
					Assert.Equal("x", TextCatalog.GetText(TextCategory.Menu, "no_such_key", "x"));
					// FormatParamText fills each mission's parameter placeholders; no unfilled
					// placeholder may remain.
					string[] missions = MissionMaster.FindEntriesInArea(101).Select(TextKeyResolver.FormatParamText).ToArray();
					Assert.Equal("バトルに勝利する", missions[0]);
					Assert.Equal("3枚以上のカードが生き残って勝利する", missions[1]);
					Assert.DoesNotContain(missions, m => m.Contains("「param"));
					// Loading all masters again while loaded completes at once and keeps the
					// records.
					MasterLoadManager.DataAllLoad();
					Assert.True(MasterLoadManager.IsDataLoadComplete());
					Assert.Equal("戦刻石", MasterDataTable<ItemMaster>.GetRecord("1").ItemName);

					// With the item master file gone, the next full load meets a missing file.
					File.Delete(GameHelper.GetCachePath() + "master/item/mst_item.json");
					MasterLoadManager.DataAllRelease();
					MasterLoadManager.DataAllLoad();
					// The load still ends; only the missing master stays empty while the card
					// master loads as before.
					run.Expect(MasterLoadManager.IsDataLoadComplete, "the load's end");
					Assert.Null(MasterDataTable<ItemMaster>.GetRecord("1"));
					Assert.NotNull(MasterDataTable<CardData>.GetAllRecords());
				}
			});
		}

		[Fact]
		public void AnswersFillTheUsersRecords()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHome())
				{
					User user = run.Server.State.Users.Single();
					user.FreeStone = 123;
					user.PaymentStone = 45;
					user.Level = 7;
					bool answered = false;
					Api.Request("common/getUserGameData", null, r => answered = true, null, true);
					run.Expect(() => answered, "answer");
					// GameDataHub.Level carries FreeStone, Index carries PaymentStone and
					// ServerLevel the user's level as a uint.
					Assert.Equal(123, GameDataHub.Level);
					Assert.Equal(45, GameDataHub.Index);
					Assert.Equal(7u, GameDataHub.ServerLevel);
					Assert.Equal(user.Cards.Count, GameDataHub.CardList.Count);
				}
			});
		}

		[Fact]
		public void SaveFilesRoundTripPlainAndKeyed()
		{
			Fresh.Run(static () =>
			{
				// A unique temporary directory keeps runs apart; the finally block removes it
				// whatever the asserts do.
				string dir = Path.Combine(Path.GetTempPath(), "game-test-files-" + Guid.NewGuid().ToString("N"));
				try
				{
					string keyed = Path.Combine(dir, "keyed.sav"), plain = Path.Combine(dir, "plain.txt");
					// A string then a uint are written, so reading must follow the same order:
					// ReadString then ReadUInt32.
					TransferHelper.DispatchTypedWithTimeout(keyed, w => { w.Write16("戦刻石"); w.Write15(42u); });
					TransferHelper.DispatchNoTimeout(plain, w => w.Write16("戦刻石"));
					string text = null;
					uint number = 0;
					TransferHelper.PublishTypedWithTimeout(keyed, r => { text = r.ReadString(); number = r.ReadUInt32(); });
					Assert.Equal("戦刻石", text);
					Assert.Equal(42u, number);
					// The keyed file must not hold the text readably, while the plain file holds
					// exactly the text written.
					Assert.DoesNotContain("戦刻石", File.ReadAllText(keyed));
					TransferHelper.PublishNoTimeout(plain, r => text = r.ReadToEnd2());
					Assert.Equal("戦刻石", text);
					Assert.Equal("戦刻石", File.ReadAllText(plain));
				}
				finally
				{
					if (Directory.Exists(dir)) Directory.Delete(dir, true);
				}
			});
		}

		[Fact]
		public void LinkCommandsMoveToTheirMenuOrScene()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = AtHome())
				{
					// The session's Notes value is what CDN links carry as access_token.
					GameDataHub.GetUserSession().Notes = "AT1";
					string printed = StartupTests.Printed(() =>
					{
						ApplicationLayerManager.CatchTransMessageSB("open_URL_Question/https://elsewhere.example.org/question");
						ApplicationLayerManager.CatchTransMessageSB("open_URL_Question/" + WebviewManager.CdnBaseUrl + "/question");
					});
					// The other host's link is opened as given, the line ending right after it,
					// while the CdnBaseUrl link gets a query holding the token.
					Assert.Contains("open url https://elsewhere.example.org/question" + Environment.NewLine, printed);
					Assert.Contains("open url " + WebviewManager.CdnBaseUrl + "/question?", printed);
					Assert.Contains("access_token=AT1", printed);
					ApplicationLayerManager.CatchTransMessageSB("/story");
					run.Expect(() => Live<StoryMenuSelect>() != null, "story menu");
					ApplicationLayerManager.CatchTransMessageSB("return_title");
					run.Expect(() => Live<TitleMenu>() != null, "title");
					// An unknown command is ignored: a second later the title is still shown.
					ApplicationLayerManager.CatchTransMessageSB("no_such_command/1");
					run.Run(1f);
					Assert.NotNull(Live<TitleMenu>());
				}
			});
		}
	}
}
