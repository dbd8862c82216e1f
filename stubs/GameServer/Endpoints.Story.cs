// The story part's endpoints: the main story list, unlocking (key or stone) and starting a main
// story, the tutorial's first story, card stories, the still gallery and the character
// correlations. Tables: the masters data/master/story/mst_main_story, mst_correlation,
// mst_correlation_txt, card/mst_card, card/mst_chara, card/mst_union, skinship/mst_personal, and
// the server tables data/server/story/mst_main_story_reward (first-read rewards of the main
// stories) and mst_card_story (the card stories, which the client has no master for). The scripts
// are data/scenario/<name>.txt; a story whose script is not there is refused. The user's state
// (stories opened and read, correlations read) is in the User part below.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GameServer
{
	public static partial class Endpoints
	{
		// ---- main story ----------------------------------------------------------------------

		/// <summary>StoryListRequester (MainStorySelect): every union's chapters and stories (TutorialPageData "mainStory").</summary>
		[Endpoint("story/storyList")]
		private static Dictionary<string, object> StoryList(Call call)
		{
			User user = call.RequireUser();
			return new Dictionary<string, object>
			{
				{ "mainStory", StoryBook.MainStoryList(call, user) },
			};
		}

		/// <summary>
		/// TutorialManager.StoryArmySelect: the same list while the tutorial runs, with the union
		/// whose page the tutorial points at (mstUnionID) and the stones (stone).
		/// </summary>
		[Endpoint("tutorial/mainStoryList")]
		private static Dictionary<string, object> TutorialMainStoryList(Call call)
		{
			User user = call.RequireUser();
			return new Dictionary<string, object>
			{
				{ "mainStory", StoryBook.MainStoryList(call, user) },
				{ "mstUnionID", StoryBook.UserUnion(call, user) },
				{ "stone", user.PaymentStone + user.FreeStone },
			};
		}

		/// <summary>
		/// StoryUnlockFlow.Execute: opens a story that can be opened next, for its keys (openType
		/// 1) or its stones (openType 2, after the client's pending-purchase check); answers the
		/// new list.
		/// </summary>
		[Endpoint("story/openMain")]
		private static Dictionary<string, object> StoryOpenMain(Call call)
		{
			User user = call.RequireUser();
			JsonObject story = StoryBook.MainStory(call, call.UInt("mstMainStoryID"), call.UInt("mstUnionID"));
			uint storyId = MenuData.UInt(story, "mst_main_story_id");
			int lockType = StoryBook.LockType(call, user, story);
			if (lockType == StoryBook.NotOpen)
			{
				throw ApiError.Invalid("前のストーリーを読むと解放できます。");
			}
			if (lockType == StoryBook.NextOpen)
			{
				switch (call.Int("openType"))
				{
				case StoryBook.OpenByKey:
					int keys = MenuData.Int(story, "open_key_count");
					if (user.ItemCount(StoryBook.KeyItem) < keys)
					{
						throw ApiError.Invalid("鍵が足りません。");
					}
					user.AddItem(StoryBook.KeyItem, -keys);
					break;
				case StoryBook.OpenByStone:
					int stones = MenuData.Int(story, "open_stone_count");
					if (user.FreeStone + user.PaymentStone < stones)
					{
						throw ApiError.Invalid("戦刻石が足りません。");
					}
					int free = Math.Min(user.FreeStone, stones);
					user.FreeStone -= free;
					user.PaymentStone -= stones - free;
					break;
				default:
					throw ApiError.BadRequest("openType " + call.Str("openType"));
				}
				user.OpenedMainStoryIds.Add(storyId);
			}
			return new Dictionary<string, object>
			{
				{ "mainStory", StoryBook.MainStoryList(call, user) },
			};
		}

		/// <summary>
		/// MainStorySelect: starts an open (or read) main story. The first time,
		/// its rewards are given and come back as rewardDataList; voiceDownloadData lists the
		/// story's voice files (the download/fileList shape).
		/// </summary>
		[Endpoint("story/selectMain")]
		private static Dictionary<string, object> StorySelectMain(Call call)
		{
			User user = call.RequireUser();
			if (call.UInt("mstMainStoryID") == 0)
			{
				// MenuStillStory replays a card story's still (StillKind.Story) here: no main story
				// to start and no voice to fetch; the scene plays the still's script.
				return new Dictionary<string, object>();
			}
			JsonObject story = StoryBook.MainStory(call, call.UInt("mstMainStoryID"), call.UInt("mstUnionID"));
			uint storyId = MenuData.UInt(story, "mst_main_story_id");
			bool opened = user.OpenedMainStoryIds.Contains(storyId);
			// While the tutorial runs the client opens its story without story/openMain.
			bool tutorialOpen = !StoryBook.TutorialDone(user) && StoryBook.LockType(call, user, story) == StoryBook.NextOpen;
			if (!opened && !user.ReadMainStoryIds.Contains(storyId) && !tutorialOpen)
			{
				throw ApiError.Invalid("このストーリーはまだ解放されていません。");
			}
			string script = StoryBook.Script(call, MenuData.Str(story, "story_script_name"));
			if (!opened && tutorialOpen)
			{
				user.OpenedMainStoryIds.Add(storyId);
			}
			return StoryBook.StartMain(call, user, story, script);
		}

		/// <summary>
		/// TutorialManager.RequestMainStory: the first story of the user's union, played in the
		/// tutorial (read, not opened: the tutorial opens it later on the story screen, see
		/// StoryBook.TutorialProgressed).
		/// </summary>
		[Endpoint("tutorial/selectMainStory")]
		private static Dictionary<string, object> TutorialSelectMainStory(Call call)
		{
			User user = call.RequireUser();
			uint unionId = StoryBook.UserUnion(call, user);
			JsonObject story = StoryBook.TutorialStory(call, user);
			if (story == null)
			{
				throw ApiError.Invalid("ストーリーがありません。");
			}
			string script = StoryBook.Script(call, MenuData.Str(story, "story_script_name"));
			Dictionary<string, object> result = StoryBook.StartMain(call, user, story, script);
			result["chapter_id"] = MenuData.UInt(story, "chapter_id");
			result["mst_union_id"] = unionId;
			return result;
		}

		// ---- card stories --------------------------------------------------------------------

		/// <summary>MenuCardStory.Init: the card (cardData), its personal rate and its stories (CardInfo2).</summary>
		[Endpoint("story/cardStoryList")]
		private static Dictionary<string, object> StoryCardStoryList(Call call)
		{
			User user = call.RequireUser();
			JsonObject card = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", call.UInt("mstCardID"));
			if (card == null || (call.Has("cardNo") && call.UInt("cardNo") != MenuData.UInt(card, "card_no")))
			{
				throw ApiError.BadRequest("no card " + call.Str("mstCardID") + "/" + call.Str("cardNo"));
			}
			uint cardId = MenuData.UInt(card, "mst_card_id");
			double personal = StoryBook.Personal(call, user, cardId);
			var stories = new List<object>();
			foreach (JsonObject story in StoryBook.CardStories(call, cardId))
			{
				bool open = StoryBook.IsCardStoryOpen(call, user, story);
				stories.Add(new Dictionary<string, object>
				{
					{ "mst_card_story_id", MenuData.UInt(story, "mst_card_story_id") },
					{ "card_story_name", MenuData.Str(story, "card_story_name") },
					{ "open_flg", open ? 1 : 0 },
					{ "necessary_personal", MenuData.Int(story, "necessary_personal") + "%" },
					{ "card_story_number", MenuData.Int(story, "card_story_number") },
					{ "list_image", MenuData.Str(story, "list_image") },
					{ "new_flg", open && !user.ReadCardStoryIds.Contains(MenuData.UInt(story, "mst_card_story_id")) ? 1 : 0 },
				});
			}
			return new Dictionary<string, object>
			{
				{ "cardData", new Dictionary<string, object>
					{
						{ "mst_card_id", cardId },
						{ "card_no", MenuData.UInt(card, "card_no") },
						{ "card_rare", MenuData.Int(card, "card_rare") },
						{ "card_nickname", MenuData.Str(card, "card_nickname") },
						{ "card_name", MenuData.Str(card, "card_name") },
						{ "mst_chara_id", MenuData.UInt(card, "mst_chara_id") },
					} },
				{ "personal", Math.Round(personal, 1) },
				// No table names a card's sub characters.
				{ "subCharaList", "" },
				{ "cardStoryList", stories },
			};
		}

		/// <summary>MenuCardStory.OnClickStory: starts an open card story; rewards the first time.</summary>
		[Endpoint("story/selectCard")]
		private static Dictionary<string, object> StorySelectCard(Call call)
		{
			User user = call.RequireUser();
			uint storyId = call.UInt("mstCardStoryID");
			JsonObject story = StoryBook.CardStories(call, 0).FirstOrDefault(s => MenuData.UInt(s, "mst_card_story_id") == storyId);
			JsonObject card = story == null ? null : MenuData.Find(call.Files, "card/mst_card", "mst_card_id", MenuData.UInt(story, "mst_card_id"));
			// The card's number, or its evolved card's (whose stories are its base card's).
			JsonObject evolved = card == null ? null : MenuData.Find(call.Files, "card/mst_card", "mst_card_id", MenuData.UInt(card, "evolution_card_id"));
			if (card == null || (call.Has("cardNo") && call.UInt("cardNo") != MenuData.UInt(card, "card_no") && (evolved == null || call.UInt("cardNo") != MenuData.UInt(evolved, "card_no"))))
			{
				throw ApiError.BadRequest("no card story " + storyId);
			}
			if (!StoryBook.IsCardStoryOpen(call, user, story))
			{
				throw ApiError.Invalid("このストーリーはまだ解放されていません。");
			}
			string script = StoryBook.Script(call, MenuData.Str(story, "story_script_name"));
			var rewards = new List<object>();
			if (!user.ReadCardStoryIds.Contains(storyId))
			{
				user.ReadCardStoryIds.Add(storyId);
				rewards.AddRange(StoryBook.Give(call, user, new[] { story }));
			}
			return new Dictionary<string, object>
			{
				{ "scriptName", script },
				{ "rewardDataList", rewards },
				{ "voiceDownloadData", StoryBook.VoiceData(call, "voice/card/" + MenuData.UInt(card, "card_no") + "/" + script + ".") },
			};
		}

		// ---- stills --------------------------------------------------------------------------

		/// <summary>
		/// MenuStillStory: the stills (still_new in a script) of every story the user has read,
		/// as a list (the client reads result itself as the list of StillData).
		/// </summary>
		[Endpoint("story/stillList")]
		private static Dictionary<string, object> StoryStillList(Call call)
		{
			User user = call.RequireUser();
			call.ResultList = StoryBook.Stills(call).Where(s => s.Read(user)).Select(s => (object)s.Wire()).ToList();
			return new Dictionary<string, object>();
		}

		// ---- correlations --------------------------------------------------------------------

		/// <summary>
		/// MenuStoryCorrelation: each union (in id order, one page each) with its characters and
		/// their correlations; status 1 while the user holds no card of the related character,
		/// 2 unread, 3 read (CharaIcon.IconState).
		/// </summary>
		[Endpoint("correlation/correlationList")]
		private static Dictionary<string, object> CorrelationList(Call call)
		{
			User user = call.RequireUser();
			List<JsonObject> charas = MenuData.Table(call.Files, "card/mst_chara");
			var known = new HashSet<uint>(charas.Select(c => MenuData.UInt(c, "mst_chara_id")));
			List<JsonObject> correlations = MenuData.Table(call.Files, "story/mst_correlation");
			var unions = new List<object>();
			foreach (JsonObject union in MenuData.Table(call.Files, "card/mst_union").OrderBy(u => MenuData.UInt(u, "mst_union_id")))
			{
				uint unionId = MenuData.UInt(union, "mst_union_id");
				unions.Add(new Dictionary<string, object>
				{
					{ "mst_union_id", unionId },
					{ "charaList", charas.Where(c => MenuData.UInt(c, "mst_union_id") == unionId)
						.OrderBy(c => MenuData.Int(c, "union_sort"))
						.Select(c => (object)new Dictionary<string, object>
						{
							{ "mst_chara_id", MenuData.UInt(c, "mst_chara_id") },
							{ "correlationList", correlations
								.Where(r => MenuData.UInt(r, "mst_chara_id") == MenuData.UInt(c, "mst_chara_id") && known.Contains(MenuData.UInt(r, "correlation_chara_id")))
								.OrderBy(r => MenuData.Int(r, "sort")).ThenBy(r => MenuData.UInt(r, "mst_correlation_id"))
								.Select(r => (object)new Dictionary<string, object>
								{
									{ "mst_correlation_id", MenuData.UInt(r, "mst_correlation_id") },
									{ "correlation_chara_id", MenuData.UInt(r, "correlation_chara_id") },
									{ "status", StoryBook.CorrelationStatus(call, user, r) },
								}).ToList() },
						}).ToList() },
				});
			}
			return new Dictionary<string, object>
			{
				{ "correlation", unions },
			};
		}

		/// <summary>MenuStoryCorrelationItem.OnClickFavo: the character of the home screen (userData favorite_chara_id).</summary>
		[Endpoint("correlation/favoriteChara")]
		private static Dictionary<string, object> CorrelationFavoriteChara(Call call)
		{
			User user = call.RequireUser();
			uint charaId = call.UInt("mstCharaID");
			if (MenuData.Find(call.Files, "card/mst_chara", "mst_chara_id", charaId) == null)
			{
				throw ApiError.BadRequest("no chara " + charaId);
			}
			user.FavoriteCharaId = charaId;
			return new Dictionary<string, object>();
		}

		/// <summary>
		/// MenuStoryCorrelationItem.OnClickRelationChara: the text of a correlation the user can
		/// read (CorrelationDialog), marked read; mstUnionID is the union whose main story the
		/// popup's button opens.
		/// </summary>
		[Endpoint("correlation/readCorrelation")]
		private static Dictionary<string, object> CorrelationRead(Call call)
		{
			User user = call.RequireUser();
			uint id = call.UInt("mstCorrelationID");
			JsonObject correlation = MenuData.Find(call.Files, "story/mst_correlation", "mst_correlation_id", id);
			if (correlation == null)
			{
				throw ApiError.BadRequest("no correlation " + id);
			}
			if (StoryBook.CorrelationStatus(call, user, correlation) == StoryBook.CorrelationLocked)
			{
				throw ApiError.Invalid("この武将のカードを手に入れると読めるようになります。");
			}
			if (!user.ReadCorrelationIds.Contains(id))
			{
				user.ReadCorrelationIds.Add(id);
			}
			JsonObject owner = MenuData.Find(call.Files, "card/mst_chara", "mst_chara_id", MenuData.UInt(correlation, "mst_chara_id"));
			JsonObject other = MenuData.Find(call.Files, "card/mst_chara", "mst_chara_id", MenuData.UInt(correlation, "correlation_chara_id"));
			List<JsonObject> texts = MenuData.Table(call.Files, "story/mst_correlation_txt")
				.Where(t => MenuData.UInt(t, "mst_correlation_id") == id)
				.OrderBy(t => MenuData.Int(t, "correlation_txt_no")).ToList();
			string title;
			string body;
			uint unionId;
			if (texts.Count > 0)
			{
				title = MenuData.Str(texts[0], "correlation_title");
				body = string.Join("\n", texts.Select(t => MenuData.Str(t, "correlation_txt")));
				unionId = MenuData.UInt(texts[0], "mst_union_id");
			}
			else
			{
				// No text written for this pair: the two names and the related character's profile.
				title = (owner == null ? "" : MenuData.Str(owner, "chara_name")) + "と" + (other == null ? "" : MenuData.Str(other, "chara_name"));
				body = other == null ? "" : MenuData.Str(other, "chara_description");
				unionId = other == null ? 0 : MenuData.UInt(other, "mst_union_id");
			}
			JsonObject union = MenuData.Find(call.Files, "card/mst_union", "mst_union_id", unionId);
			return new Dictionary<string, object>
			{
				{ "correlationTitle", title },
				{ "correlationTxt", body },
				{ "mstUnionID", unionId },
				{ "buttonTxt", (union == null ? "" : MenuData.Str(union, "union_name")) + "のストーリーへ" },
			};
		}
	}

	public sealed partial class User
	{
		/// <summary>Main stories opened (story/openMain, or started in the tutorial).</summary>
		public List<uint> OpenedMainStoryIds { get; set; } = new List<uint>();

		/// <summary>Main stories started at least once; their first-read rewards have been given.</summary>
		public List<uint> ReadMainStoryIds { get; set; } = new List<uint>();

		/// <summary>Card stories started at least once (mst_card_story_id); rewards given.</summary>
		public List<uint> ReadCardStoryIds { get; set; } = new List<uint>();

		/// <summary>Correlations read (correlation/readCorrelation).</summary>
		public List<uint> ReadCorrelationIds { get; set; } = new List<uint>();
	}

	/// <summary>The story tables, the lock state of the main stories, card stories, stills and correlations.</summary>
	public static class StoryBook
	{
		/// <summary>StoryMenuInfo.StoryLockType.</summary>
		public const int Open = 1;
		public const int NextOpen = 2;
		public const int NotOpen = 3;

		/// <summary>StoryUnlockFlow.UnlockCost.</summary>
		public const int OpenByKey = 1;
		public const int OpenByStone = 2;

		/// <summary>The key of mst_item.</summary>
		public const uint KeyItem = 3;

		/// <summary>CharaIcon.IconState: silhouette, new, already.</summary>
		public const int CorrelationLocked = 1;
		public const int CorrelationNew = 2;
		public const int CorrelationRead = 3;

		/// <summary>StillData.StillKind: Story the card stories' (PopupStillFilter's カードストーリー), Etc the others'.</summary>
		private const int StillStory = 1;
		private const int StillEtc = 3;

		/// <summary>TutorialManager.TutorialProgress.End.</summary>
		private const int TutorialEnd = 999999;
		private const int TutorialCreditStart = 601001;

		private static readonly Regex StillCommand = new Regex(@"\[\s*still_new\b([^\]]*)\]", RegexOptions.Compiled);

		public static bool TutorialDone(User user)
		{
			return user.TutorialProgress >= TutorialEnd;
		}

		/// <summary>The user's union, else the first one.</summary>
		public static uint UserUnion(Call call, User user)
		{
			if (user.UnionId != 0)
			{
				return user.UnionId;
			}
			JsonObject first = MenuData.Table(call.Files, "card/mst_union").OrderBy(u => MenuData.UInt(u, "mst_union_id")).FirstOrDefault();
			return first == null ? 1 : MenuData.UInt(first, "mst_union_id");
		}

		/// <summary>The story the tutorial plays and unlocks: its union's first.</summary>
		public static JsonObject TutorialStory(Call call, User user)
		{
			uint unionId = UserUnion(call, user);
			return MainStories(call).FirstOrDefault(s => MenuData.UInt(s, "mst_union_id") == unionId);
		}

		/// <summary>
		/// TutorialManager's story screen (steps 503xxx) unlocks the tutorial's story, but
		/// StoryUnlockFlow sends no story/openMain while the tutorial runs: a step past that
		/// screen (CreditStart on) opens it.
		/// </summary>
		public static void TutorialProgressed(Call call, User user)
		{
			JsonObject story = user.TutorialProgress >= TutorialCreditStart ? TutorialStory(call, user) : null;
			if (story != null && !user.OpenedMainStoryIds.Contains(MenuData.UInt(story, "mst_main_story_id")))
			{
				user.OpenedMainStoryIds.Add(MenuData.UInt(story, "mst_main_story_id"));
			}
		}

		/// <summary>The script's name when data/scenario holds it; else the story is refused.</summary>
		public static string Script(Call call, string name)
		{
			if (string.IsNullOrEmpty(name) || call.Files.ReadText("scenario/" + name + ".txt") == null)
			{
				throw ApiError.Invalid("このストーリーは準備中です。");
			}
			return name;
		}

		/// <summary>The main stories in reading order: union, chapter, story.</summary>
		public static List<JsonObject> MainStories(Call call)
		{
			return MenuData.Table(call.Files, "story/mst_main_story")
				.OrderBy(s => MenuData.UInt(s, "mst_union_id"))
				.ThenBy(s => MenuData.UInt(s, "chapter_id"))
				.ThenBy(s => MenuData.UInt(s, "story_id")).ToList();
		}

		/// <summary>One main story, which must be of the union asked.</summary>
		public static JsonObject MainStory(Call call, uint storyId, uint unionId)
		{
			JsonObject story = MenuData.Find(call.Files, "story/mst_main_story", "mst_main_story_id", storyId);
			if (story == null || MenuData.UInt(story, "mst_union_id") != unionId)
			{
				throw ApiError.BadRequest("no main story " + storyId + " of union " + unionId);
			}
			return story;
		}

		/// <summary>
		/// Open once opened; else NextOpen when it is its union's first story, or the story
		/// before it (or itself) has been read; else NotOpen.
		/// </summary>
		public static int LockType(Call call, User user, JsonObject story)
		{
			uint storyId = MenuData.UInt(story, "mst_main_story_id");
			if (user.OpenedMainStoryIds.Contains(storyId))
			{
				return Open;
			}
			if (user.ReadMainStoryIds.Contains(storyId))
			{
				return NextOpen;
			}
			uint unionId = MenuData.UInt(story, "mst_union_id");
			List<JsonObject> union = MainStories(call).Where(s => MenuData.UInt(s, "mst_union_id") == unionId).ToList();
			int index = union.FindIndex(s => MenuData.UInt(s, "mst_main_story_id") == storyId);
			if (index <= 0 || user.ReadMainStoryIds.Contains(MenuData.UInt(union[index - 1], "mst_main_story_id")))
			{
				return NextOpen;
			}
			return NotOpen;
		}

		/// <summary>The StoryMenuInfo rows: one a union (page order), its chapters, their stories.</summary>
		public static List<object> MainStoryList(Call call, User user)
		{
			List<JsonObject> stories = MainStories(call);
			var list = new List<object>();
			foreach (JsonObject union in MenuData.Table(call.Files, "card/mst_union").OrderBy(u => MenuData.UInt(u, "mst_union_id")))
			{
				uint unionId = MenuData.UInt(union, "mst_union_id");
				list.Add(new Dictionary<string, object>
				{
					{ "mstUnionID", unionId },
					{ "chapter", stories.Where(s => MenuData.UInt(s, "mst_union_id") == unionId)
						.GroupBy(s => MenuData.UInt(s, "chapter_id"))
						.Select(chapter => (object)new Dictionary<string, object>
						{
							{ "chapterID", chapter.Key },
							{ "story", chapter.Select(s => (object)new Dictionary<string, object>
								{
									{ "mstMainStoryID", MenuData.UInt(s, "mst_main_story_id") },
									{ "storyID", MenuData.UInt(s, "story_id") },
									{ "lockType", LockType(call, user, s) },
									{ "readFlg", user.ReadMainStoryIds.Contains(MenuData.UInt(s, "mst_main_story_id")) ? 1 : 0 },
								}).ToList() },
						}).ToList() },
				});
			}
			return list;
		}

		/// <summary>The answer that starts a main story; the first time it is read, its rewards are given.</summary>
		public static Dictionary<string, object> StartMain(Call call, User user, JsonObject story, string script)
		{
			uint storyId = MenuData.UInt(story, "mst_main_story_id");
			var rewards = new List<object>();
			if (!user.ReadMainStoryIds.Contains(storyId))
			{
				user.ReadMainStoryIds.Add(storyId);
				rewards.AddRange(Give(call, user, MenuData.ServerTable(call.Files, "story/mst_main_story_reward")
					.Where(r => MenuData.UInt(r, "mst_main_story_id") == storyId)));
			}
			// SoundManager.InstallMainStoryVoice: voice/main/<union>/<chapter>/<script>.acb
			string voice = "voice/main/" + MenuData.UInt(story, "mst_union_id") + "/" + MenuData.UInt(story, "chapter_id") + "/" + script + ".";
			return new Dictionary<string, object>
			{
				{ "scriptName", script },
				{ "rewardDataList", rewards },
				{ "voiceDownloadData", VoiceData(call, voice) },
			};
		}

		/// <summary>Gives the rows' rewards (reward_type, reward_type_value, reward_count) to the user; the RewardPresentData rows.</summary>
		public static List<object> Give(Call call, User user, IEnumerable<JsonObject> rows)
		{
			var rewards = new List<object>();
			foreach (JsonObject row in rows)
			{
				int type = MenuData.Int(row, "reward_type");
				uint value = MenuData.UInt(row, "reward_type_value");
				int count = MenuData.Int(row, "reward_count");
				if (type == 0 || count <= 0)
				{
					continue;
				}
				PresentBox.Grant(call, user, type, value, count);
				rewards.Add(PresentBox.RewardData(type, value, count));
			}
			return rewards;
		}

		/// <summary>The voice files whose path has the given part (the download/fileList shape).</summary>
		public static Dictionary<string, object> VoiceData(Call call, string part)
		{
			return new Dictionary<string, object>
			{
				{ "url", call.BaseUrl + ServerHost.AssetsPath },
				{ "downloadVersion", call.Files.Version(DataFiles.VoiceDownloadType) },
				{ "downloadList", call.Files.List(DataFiles.VoiceDownloadType)
					.Where(e => ("/" + e.Path).Contains("/" + part, StringComparison.Ordinal))
					.Select(e => (object)e.Wire()).ToList() },
			};
		}

		/// <summary>The card stories of a card (0: of every card), an evolved card's with its base card's, in number order.</summary>
		public static List<JsonObject> CardStories(Call call, uint mstCardId)
		{
			uint baseCardId = CardBook.BaseCardId(call, mstCardId);
			return MenuData.ServerTable(call.Files, "story/mst_card_story")
				.Where(s => mstCardId == 0 || MenuData.UInt(s, "mst_card_id") == mstCardId || MenuData.UInt(s, "mst_card_id") == baseCardId)
				.OrderBy(s => MenuData.UInt(s, "mst_card_id"))
				.ThenBy(s => MenuData.Int(s, "card_story_number")).ToList();
		}

		/// <summary>A card story is open once the card's personal rate reaches its necessary_personal.</summary>
		public static bool IsCardStoryOpen(Call call, User user, JsonObject story)
		{
			return Personal(call, user, MenuData.UInt(story, "mst_card_id")) >= MenuData.Int(story, "necessary_personal");
		}

		/// <summary>The personal rate (0-100) of the user's best copy of a card or of its evolved card (CardBook.Rate); 0 without either.</summary>
		public static double Personal(Call call, User user, uint mstCardId)
		{
			return user.Cards.Where(c => c.MstCardId == mstCardId || CardBook.BaseCardId(call, c.MstCardId) == mstCardId)
				.Select(c => CardBook.Rate(CardBook.Personals(call, c.MstCardId), c.PersonalValues)).DefaultIfEmpty(0).Max();
		}

		/// <summary>1 while the user holds no card of the related character, else 2 unread or 3 read.</summary>
		public static int CorrelationStatus(Call call, User user, JsonObject correlation)
		{
			uint target = MenuData.UInt(correlation, "correlation_chara_id");
			var held = new HashSet<uint>(user.Cards.Select(c => c.MstCardId));
			bool holds = MenuData.Table(call.Files, "card/mst_card")
				.Any(c => MenuData.UInt(c, "mst_chara_id") == target && held.Contains(MenuData.UInt(c, "mst_card_id")));
			if (!holds)
			{
				return CorrelationLocked;
			}
			return user.ReadCorrelationIds.Contains(MenuData.UInt(correlation, "mst_correlation_id")) ? CorrelationRead : CorrelationNew;
		}

		/// <summary>One still of a story's script.</summary>
		public sealed class Still
		{
			public uint Id;
			public int Kind;
			public string FileName;
			public string Title;
			public uint UnionId;
			public string ScriptName;
			public string VoiceId;
			public uint MainStoryId;
			public Func<User, bool> Read;

			/// <summary>A StillData row.</summary>
			public Dictionary<string, object> Wire()
			{
				return new Dictionary<string, object>
				{
					{ "mst_still_id", Id },
					{ "still_type", Kind },
					{ "still_file_name", FileName },
					{ "still_title", Title },
					{ "mst_union_id", UnionId },
					{ "script_name", ScriptName },
					{ "story_voice_id", VoiceId },
					{ "mst_main_story_id", MainStoryId },
				};
			}
		}

		/// <summary>
		/// Every still of every story whose script is there (main stories, card stories, event
		/// stories, in that order), numbered from 1 in that order; Read tells whether a user has
		/// read its story.
		/// </summary>
		public static List<Still> Stills(Call call)
		{
			var stills = new List<Still>();
			foreach (JsonObject story in MainStories(call))
			{
				uint storyId = MenuData.UInt(story, "mst_main_story_id");
				foreach (string file in StillFiles(call, MenuData.Str(story, "story_script_name")))
				{
					stills.Add(new Still
					{
						Kind = StillEtc,
						FileName = file,
						Title = MenuData.Str(story, "chapter_title") + " " + MenuData.Str(story, "story_title"),
						UnionId = MenuData.UInt(story, "mst_union_id"),
						ScriptName = MenuData.Str(story, "story_script_name"),
						VoiceId = MenuData.UInt(story, "chapter_id").ToString(CultureInfo.InvariantCulture),
						MainStoryId = storyId,
						Read = user => user.ReadMainStoryIds.Contains(storyId),
					});
				}
			}
			foreach (JsonObject story in CardStories(call, 0))
			{
				uint storyId = MenuData.UInt(story, "mst_card_story_id");
				JsonObject card = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", MenuData.UInt(story, "mst_card_id"));
				JsonObject chara = card == null ? null : MenuData.Find(call.Files, "card/mst_chara", "mst_chara_id", MenuData.UInt(card, "mst_chara_id"));
				foreach (string file in StillFiles(call, MenuData.Str(story, "story_script_name")))
				{
					stills.Add(new Still
					{
						Kind = StillStory,
						FileName = file,
						Title = (card == null ? "" : MenuData.Str(card, "card_name") + " ") + MenuData.Str(story, "card_story_name"),
						UnionId = chara == null ? 0 : MenuData.UInt(chara, "mst_union_id"),
						ScriptName = MenuData.Str(story, "story_script_name"),
						VoiceId = card == null ? "0" : MenuData.UInt(card, "card_no").ToString(CultureInfo.InvariantCulture),
						Read = user => user.ReadCardStoryIds.Contains(storyId),
					});
				}
			}
			foreach (JsonObject story in MenuData.Table(call.Files, "story/mst_event_story").OrderBy(s => MenuData.UInt(s, "mst_event_story_id")))
			{
				uint storyId = MenuData.UInt(story, "mst_event_story_id");
				string armies = MenuData.Str(story, "Appear_armys");
				uint unionId;
				uint.TryParse(armies.Split(',')[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out unionId);
				foreach (string file in StillFiles(call, MenuData.Str(story, "story_script_name")))
				{
					stills.Add(new Still
					{
						Kind = StillEtc,
						FileName = file,
						Title = MenuData.Str(story, "story_title"),
						UnionId = unionId,
						ScriptName = MenuData.Str(story, "story_script_name"),
						VoiceId = MenuData.UInt(story, "scene_id").ToString(CultureInfo.InvariantCulture),
						Read = user => user.EventStoryReads.Any(r => r.MstEventStoryId == storyId),
					});
				}
			}
			for (int i = 0; i < stills.Count; i++)
			{
				stills[i].Id = (uint)(i + 1);
			}
			return stills;
		}

		/// <summary>The storage of each [still_new …] of a script, in order, once each.</summary>
		private static List<string> StillFiles(Call call, string script)
		{
			var files = new List<string>();
			string text = string.IsNullOrEmpty(script) ? null : call.Files.ReadText("scenario/" + script + ".txt");
			if (text == null)
			{
				return files;
			}
			foreach (Match match in StillCommand.Matches(text))
			{
				foreach (string argument in match.Groups[1].Value.Split(','))
				{
					string[] pair = argument.Split('=');
					if (pair.Length == 2 && pair[0].Trim().ToLowerInvariant() == "storage")
					{
						string file = pair[1].Trim().Trim('"');
						if (file.Length > 0 && !files.Contains(file))
						{
							files.Add(file);
						}
					}
				}
			}
			return files;
		}
	}
}
