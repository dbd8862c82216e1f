// The menus part's endpoints: the home screen (main/alwaysProcess, tutorial/main), its bite-mark
// story and event notice, friends and profiles, the present box, beginner and daily missions, game
// options, the item list, event stories and the raid ranking and rewards. The tables they read are
// the server's own tables under data/server/mission, event, present and story (MenuData); the user's
// state is in User.Menus.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public static partial class Endpoints
	{
		/// <summary>MenuRanking.APIRANKINGNUM: the rows of one ranking page.</summary>
		private const int RankingPageSize = 150;

		// ---- home screen -------------------------------------------------------------------

		/// <summary>MainMenu.ReqMainMenuAPI: what the home screen shows (EventScreenData).</summary>
		[Endpoint("main/alwaysProcess")]
		private static Dictionary<string, object> MainAlwaysProcess(Call call)
		{
			// Back home on a later day than the last login (the app left open), this visit is the day's login, as it gives the day's login bonus.
			User user = call.RequireUser();
			if (User.Day(user.LastLoginTime) != User.Day(call.Now))
			{
				user.LastLoginTime = call.Now;
			}
			return MenuHome(call, false);
		}

		/// <summary>MainMenu.ReqTutorialAPI: the same while the tutorial runs, with no interruptions.</summary>
		[Endpoint("tutorial/main")]
		private static Dictionary<string, object> TutorialMain(Call call)
		{
			return MenuHome(call, true);
		}

		private static Dictionary<string, object> MenuHome(Call call, bool tutorial)
		{
			User user = call.RequireUser();
			PresentBox.GiveWelcome(call, user);
			uint charaId = MenuData.FavoriteChara(call.Files, user);
			var result = new Dictionary<string, object>
			{
				{ "charaMessageList", MenuData.Table(call.Files, "card/mst_chara_message")
					.Where(m => MenuData.UInt(m, "mst_chara_id") == charaId && MenuData.InPeriod(m, "message_start_time", "message_end_time", call.Now))
					// The battle heal lines (CharaMessage.MessageTrigger 13, 14) are the battle's own.
					.Where(m => MenuData.Int(m, "chara_message_type") != 13 && MenuData.Int(m, "chara_message_type") != 14)
					.Select(m => (object)new Dictionary<string, object>
					{
						{ "charaMessage", MenuData.Str(m, "chara_message") },
						{ "charaVoiceFileName", MenuData.Str(m, "chara_voice_file_name") },
						{ "face", 0 },
						{ "form", 0 },
					}).ToList() },
				{ "bannerDataList", MenuData.ServerTable(call.Files, "event/mst_banner")
					.Where(b => MenuData.InPeriod(b, "start_datetime", "end_datetime", call.Now))
					.OrderBy(b => MenuData.Int(b, "banner_type")).ThenBy(b => MenuData.Int(b, "sort_no"))
					.Select(b => (object)new Dictionary<string, object>
					{
						{ "mst_banner_id", MenuData.UInt(b, "mst_banner_id") },
						{ "banner_type", MenuData.Int(b, "banner_type") },
						{ "sort_no", MenuData.Int(b, "sort_no") },
						{ "image_path", MenuData.Str(b, "image_path") },
						{ "link_url", MenuData.Str(b, "link_url") },
						{ "start_datetime", MenuData.Str(b, "start_datetime") },
						{ "end_datetime", MenuData.Str(b, "end_datetime") },
					}).ToList() },
				{ "missionDataList", MissionBoard.Panel(call, user) },
				{ "isLoginBonusFlg", !tutorial && LoginBonusDue(call, user) ? 1 : 0 },
				// The news icon: a notice open now that the user has not read (common/readInfo).
				{ "isInfoFlg", InfoTable.Open(call.Files, call.Now).Any(i => !user.ReadInfoIds.Contains(i.MstInfoId)) ? 1 : 0 },
				{ "favorite_chara_id", charaId },
				{ "isPresentFlg", user.Presents.Any(p => PresentBox.InBox(p, call.Now)) ? 1 : 0 },
				// The commander is in the bath from 22:00 to 23:00 (the bath letter shows instead).
				{ "isBathTime", !tutorial && call.Now.Hour == 22 ? 1 : 0 },
				// The background of the user's union (main_bg/mainbg_NN).
				{ "bgName", "mainbg_" + Math.Max(1u, user.UnionId).ToString("00", CultureInfo.InvariantCulture) },
				{ "biteMarkScript", tutorial ? "" : user.BiteMarkScript ?? "" },
			};
			if (!tutorial)
			{
				JsonObject notice = MenuData.ServerTable(call.Files, "event/mst_event_notice")
					.FirstOrDefault(n => MenuData.InPeriod(n, "start_time", "end_time", call.Now)
						&& !user.ViewedEventNoticeIds.Contains(MenuData.UInt(n, "mst_event_notice_id")));
				if (notice != null)
				{
					var cards = new List<object>();
					JsonArray list = notice["card_list"] as JsonArray;
					if (list != null)
					{
						foreach (JsonNode card in list)
						{
							cards.Add(new Dictionary<string, object>
							{
								{ "mst_card_id", MenuData.UInt(card.AsObject(), "mst_card_id") },
								{ "voice_name", MenuData.Str(card.AsObject(), "voice_name") },
							});
						}
					}
					result["eventMovieData"] = new Dictionary<string, object>
					{
						{ "mstEventNoticeID", MenuData.UInt(notice, "mst_event_notice_id") },
						{ "eventNoticeType", MenuData.Int(notice, "event_notice_type") },
						{ "keyImageName", MenuData.Str(notice, "key_image_name") },
						{ "bgImageName", MenuData.Str(notice, "bg_image_name") },
						{ "eventText", MenuData.Str(notice, "event_text") },
						{ "cardList", cards },
					};
				}
			}
			return result;
		}

		/// <summary>MainMenu.ReqBiteMarkFinish: the bite-mark story has been played.</summary>
		[Endpoint("bitemark/userUpdate")]
		private static Dictionary<string, object> BiteMarkUserUpdate(Call call)
		{
			User user = call.RequireUser();
			user.BiteMarkScript = null;
			return new Dictionary<string, object>();
		}

		/// <summary>EventAnnounce.OnClickEnd: the event notice has been shown.</summary>
		[Endpoint("event/viewedMovie")]
		private static Dictionary<string, object> EventViewedMovie(Call call)
		{
			User user = call.RequireUser();
			uint id = call.UInt("mstEventNoticeID");
			if (MenuData.ServerFind(call.Files, "event/mst_event_notice", "mst_event_notice_id", id) == null)
			{
				throw ApiError.BadRequest("no event notice " + id);
			}
			if (!user.ViewedEventNoticeIds.Contains(id))
			{
				user.ViewedEventNoticeIds.Add(id);
			}
			return new Dictionary<string, object>();
		}

		// ---- friends and profile -------------------------------------------------------------

		/// <summary>FriendListMenu: the users followed and the followers (UserSummary rows).</summary>
		[Endpoint("friend/followList")]
		private static Dictionary<string, object> FriendFollowList(Call call)
		{
			User user = call.RequireUser();
			List<object> follows = user.Follows.OrderByDescending(f => f.Since)
				.Select(f => call.State.Find(f.UserId)).Where(u => u != null)
				.Select(u => (object)FriendBook.Summary(call, user, u)).ToList();
			List<object> followers = call.State.Users.Where(u => u.IsFollowing(user.UserId))
				.OrderByDescending(u => u.Follows.First(f => f.UserId == user.UserId).Since)
				.Select(u => (object)FriendBook.Summary(call, user, u)).ToList();
			return new Dictionary<string, object>
			{
				{ "followList", follows },
				{ "followerList", followers },
			};
		}

		/// <summary>FriendSearchMenu: a user by player ID (followResultType 1 found, 201 not found).</summary>
		[Endpoint("friend/search")]
		private static Dictionary<string, object> FriendSearch(Call call)
		{
			User user = call.RequireUser();
			string playerId = call.Str("playerID", "").Trim();
			User other = call.State.Users.FirstOrDefault(u => u.PlayerId == playerId && u != user);
			if (other == null)
			{
				return new Dictionary<string, object>
				{
					{ "followResultType", FriendBook.SearchFailed },
				};
			}
			Dictionary<string, object> summary = FriendBook.Summary(call, user, other);
			return new Dictionary<string, object>
			{
				{ "followResultType", FriendBook.Success },
				{ "friendType", summary["friend_type"] },
				{ "simpleUserData", summary },
			};
		}

		/// <summary>
		/// GameDataHub.RequestFollow: followType 1 follows, 2 stops following, 3 removes a
		/// follower (AppStrings.FollowAction). followResultType 1 or a limit code (101 own follows
		/// full, 102 their followers full, 103 both).
		/// </summary>
		[Endpoint("friend/followExec")]
		private static Dictionary<string, object> FriendFollowExec(Call call)
		{
			User user = call.RequireUser();
			User other = call.State.Find(call.UInt("friendUserID"));
			if (other == null)
			{
				throw ApiError.Invalid("ユーザーが見つかりませんでした。");
			}
			if (other == user)
			{
				throw ApiError.Invalid("自分自身はフォローできません。");
			}
			int result = FriendBook.Success;
			switch (call.Int("followType"))
			{
			case 1:
				if (!user.IsFollowing(other.UserId))
				{
					bool followsFull = user.Follows.Count >= user.MaxFollow;
					bool followersFull = FriendBook.FollowerCount(call, other) >= other.MaxFollower;
					if (followsFull || followersFull)
					{
						result = followsFull && followersFull ? FriendBook.BothLimit : followsFull ? FriendBook.FollowLimit : FriendBook.FollowerLimit;
					}
					else
					{
						user.Follows.Add(new FollowEntry { UserId = other.UserId, Since = call.Now });
					}
				}
				break;
			case 2:
				user.Follows.RemoveAll(f => f.UserId == other.UserId);
				break;
			case 3:
				other.Follows.RemoveAll(f => f.UserId == user.UserId);
				break;
			default:
				throw ApiError.BadRequest("followType " + call.Str("followType"));
			}
			FriendBook.Recount(call, user);
			FriendBook.Recount(call, other);
			return new Dictionary<string, object>
			{
				{ "followResultType", result },
				{ "friendType", FriendBook.Relation(user, other) },
			};
		}

		/// <summary>ProfilePageMenu: a user's profile (the player's own when friendUserID is theirs).</summary>
		[Endpoint("friend/userMypage")]
		private static Dictionary<string, object> FriendUserMypage(Call call)
		{
			User user = call.RequireUser();
			User other = call.State.Find(call.UInt("friendUserID", user.UserId));
			if (other == null)
			{
				throw ApiError.Invalid("ユーザーが見つかりませんでした。");
			}
			Dictionary<string, object> summary = FriendBook.Summary(call, user, other);
			summary["user_nickname"] = other.UserNickname;
			summary["birthday"] = other.Birthday;
			Deck deck = other.Decks.FirstOrDefault() ?? new Deck();
			return new Dictionary<string, object>
			{
				{ "friendType", other == user ? 0 : FriendBook.Relation(user, other) },
				{ "simpleUserData", summary },
				{ "userDeckData", deck.Wire(other) },
			};
		}

		/// <summary>
		/// ProfilePageMenu.RequestNameChange: mode 1 the name (1 to 10 characters), mode 2 the
		/// nickname (1 to 6), the limits the client checks (AppStrings.TenCount, SixCount).
		/// </summary>
		[Endpoint("user/nameChange")]
		private static Dictionary<string, object> UserNameChange(Call call)
		{
			User user = call.RequireUser();
			string name = call.Str("name", "");
			int mode = call.Int("mode");
			int max;
			switch (mode)
			{
			case 1: max = 10; break;
			case 2: max = 6; break;
			default: throw ApiError.BadRequest("mode " + call.Str("mode"));
			}
			if (name.Trim().Length == 0 || name.Length > max || name.Any(char.IsControl))
			{
				throw ApiError.Invalid(string.Format("名前は{0}文字以上{1}文字以内で入力してください。", 1, max));
			}
			if (mode == 1)
			{
				user.UserName = name;
			}
			else
			{
				user.UserNickname = name;
			}
			return new Dictionary<string, object>
			{
				{ "simpleUserData", new Dictionary<string, object>
					{
						{ "user_id", user.UserId },
						{ "user_name", user.UserName },
						{ "user_nickname", user.UserNickname },
					} },
			};
		}

		// ---- present box ---------------------------------------------------------------------

		/// <summary>PresentBoxList: mode 1 the box, 2 the history; sort 1 new first, 2 old first; presentType the filter.</summary>
		[Endpoint("presentBox/presentList")]
		private static Dictionary<string, object> PresentBoxPresentList(Call call)
		{
			User user = call.RequireUser();
			PresentBox.GiveWelcome(call, user);
			return new Dictionary<string, object>
			{
				{ "presentList", PresentBox.List(call, user, call.Int("mode", PresentBox.ModeBox), call.Int("sort", 1), call.Int("presentType")) },
			};
		}

		/// <summary>PresentBoxList.ApiReceive: receiveType 1 the present ID, 2 every present the filter shows.</summary>
		[Endpoint("presentBox/receivePresent")]
		private static Dictionary<string, object> PresentBoxReceivePresent(Call call)
		{
			User user = call.RequireUser();
			int filter = call.Int("presentType");
			List<Present> presents;
			switch (call.Int("receiveType"))
			{
			case 1:
				uint id = call.UInt("ID");
				presents = user.Presents.Where(p => p.Id == id && PresentBox.InBox(p, call.Now)).ToList();
				break;
			case 2:
				presents = user.Presents.Where(p => PresentBox.InBox(p, call.Now) && PresentBox.Matches(call.Files, p, filter)).ToList();
				break;
			default:
				throw ApiError.BadRequest("receiveType " + call.Str("receiveType"));
			}
			if (presents.Count == 0)
			{
				throw ApiError.Invalid("受け取れるプレゼントがありません。");
			}
			var lines = new List<string>();
			foreach (Present present in presents)
			{
				lines.Add(PresentBox.Receive(call, user, present));
			}
			return new Dictionary<string, object>
			{
				{ "presentMsg", string.Join("\n", lines) },
				{ "presentList", PresentBox.List(call, user, PresentBox.ModeBox, call.Int("sort", 1), filter) },
			};
		}

		// ---- missions ------------------------------------------------------------------------

		/// <summary>MissionMenuBeginner: the current set of beginner missions (MenuEntry2).</summary>
		[Endpoint("mission/beginnerMissionList")]
		private static Dictionary<string, object> MissionBeginnerList(Call call)
		{
			User user = call.RequireUser();
			return MissionBoard.BeginnerList(call, user, MissionBoard.CurrentBeginnerSet(call, user), "");
		}

		/// <summary>
		/// MissionMenuBeginner.ReqReceiveReward: missionReceiveType 1 one mission's reward, 2 the
		/// complete reward of the set. The rewards go to the present box.
		/// </summary>
		[Endpoint("mission/receiveBeginnerMissionReward")]
		private static Dictionary<string, object> MissionReceiveBeginnerReward(Call call)
		{
			User user = call.RequireUser();
			JsonObject set = MissionBoard.CurrentBeginnerSet(call, user);
			if (set == null)
			{
				throw ApiError.Invalid("ビギナーミッションはありません。");
			}
			uint setId = MenuData.UInt(set, "mst_beginner_mission_id");
			string message;
			switch (call.Int("missionReceiveType"))
			{
			case 1:
			{
				uint detailId = call.UInt("mstBeginnerMissionDetailID");
				JsonObject detail = MissionBoard.BeginnerDetails(call, setId).FirstOrDefault(d => MenuData.UInt(d, "mst_beginner_mission_detail_id") == detailId);
				if (detail == null)
				{
					throw ApiError.BadRequest("no beginner mission detail " + detailId);
				}
				if (MissionBoard.BeginnerStatus(call, user, detail) != MissionBoard.Cleared)
				{
					throw ApiError.Invalid("このミッションの報酬は受け取れません。");
				}
				user.BeginnerMissionReceived.Add(detailId);
				string reward = MissionBoard.GiveReward(call, user, detail, "reward_", "ビギナーミッション「" + MenuData.Str(detail, "mission_name") + "」の報酬です。");
				message = "「" + MenuData.Str(detail, "mission_name") + "」の報酬\n" + reward + "\nをプレゼントボックスに送りました。";
				break;
			}
			case 2:
			{
				if (MissionBoard.BeginnerSetStatus(call, user, set) != MissionBoard.Cleared)
				{
					throw ApiError.Invalid("すべてのミッションの報酬を受け取ると受け取れます。");
				}
				user.BeginnerCompleteReceived.Add(setId);
				string reward = MissionBoard.GiveReward(call, user, set, "complete_reward_", "ビギナーミッション達成の報酬です。");
				message = MenuData.Str(set, "complete_message") + "\n" + reward + "\nをプレゼントボックスに送りました。";
				break;
			}
			default:
				throw ApiError.BadRequest("missionReceiveType " + call.Str("missionReceiveType"));
			}
			return MissionBoard.BeginnerList(call, user, set, message);
		}

		/// <summary>MissionMenuDaily: today's missions with their progress (MainMenuScreen).</summary>
		[Endpoint("mission/dailyMissionList")]
		private static Dictionary<string, object> MissionDailyList(Call call)
		{
			User user = call.RequireUser();
			return MissionBoard.DailyList(call, user, "");
		}

		/// <summary>MissionMenuDaily.ReqReceiveReward: receiveType 1 one mission's reward, 2 every reward ready.</summary>
		[Endpoint("mission/receiveDailyMissionReward")]
		private static Dictionary<string, object> MissionReceiveDailyReward(Call call)
		{
			User user = call.RequireUser();
			List<JsonObject> ready = MissionBoard.DailyDetails(call)
				.Where(d => MissionBoard.DailyStatus(call, user, d) == MissionBoard.Cleared).ToList();
			switch (call.Int("receiveType"))
			{
			case 1:
				uint detailId = call.UInt("mstDailyMissionDetailID");
				ready = ready.Where(d => MenuData.UInt(d, "mst_daily_mission_detail_id") == detailId).ToList();
				break;
			case 2:
				break;
			default:
				throw ApiError.BadRequest("receiveType " + call.Str("receiveType"));
			}
			if (ready.Count == 0)
			{
				throw ApiError.Invalid("受け取れる報酬がありません。");
			}
			var lines = new List<string>();
			foreach (JsonObject detail in ready)
			{
				user.DailyMissionReceived.Add(MenuData.UInt(detail, "mst_daily_mission_detail_id"));
				lines.Add(MissionBoard.GiveReward(call, user, detail, "reward_", "デイリーミッション「" + MenuData.Str(detail, "mission_name") + "」の報酬です。"));
			}
			return MissionBoard.DailyList(call, user, string.Join("\n", lines) + "\nをプレゼントボックスに送りました。");
		}

		// ---- options and items ---------------------------------------------------------------

		/// <summary>OptionGameOption: the saved option (GameEventData reads receive_flg).</summary>
		[Endpoint("option/getOptionSetting")]
		private static Dictionary<string, object> OptionGetSetting(Call call)
		{
			User user = call.RequireUser();
			return new Dictionary<string, object>
			{
				{ "receive_flg", user.OptionReceiveFlag },
			};
		}

		/// <summary>OptionGameOption.SaveOption: receiveFlg 1 or 0.</summary>
		[Endpoint("option/updateOptionSetting")]
		private static Dictionary<string, object> OptionUpdateSetting(Call call)
		{
			User user = call.RequireUser();
			int flag = call.Int("receiveFlg", -1);
			if (flag != 0 && flag != 1)
			{
				throw ApiError.BadRequest("receiveFlg " + call.Str("receiveFlg"));
			}
			user.OptionReceiveFlag = flag;
			return new Dictionary<string, object>
			{
				{ "receive_flg", user.OptionReceiveFlag },
			};
		}

		/// <summary>OptionItemList: the items the user holds (ResponseItem rows).</summary>
		[Endpoint("item/itemList")]
		private static Dictionary<string, object> ItemItemList(Call call)
		{
			User user = call.RequireUser();
			// OptionItemList asks for the list again whenever the user's status changes
			// (GameDataHub.LevelChanged, CardsUpdated), so this answer carries no status.
			call.SkipUserData = true;
			var rows = new List<object>();
			foreach (Item item in user.Items.Where(i => i.Count > 0).OrderBy(i => i.MstItemId))
			{
				JsonObject master = MenuData.Find(call.Files, "item/mst_item", "mst_item_id", item.MstItemId);
				if (master == null)
				{
					continue;
				}
				rows.Add(new Dictionary<string, object>
				{
					{ "mst_item_id", item.MstItemId.ToString(CultureInfo.InvariantCulture) },
					{ "count", item.Count.ToString(CultureInfo.InvariantCulture) },
					{ "limit_time", MenuData.Date(master, "view_end_datetime").ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture) },
					{ "limit_time_color", PresentBox.DateColor },
				});
			}
			return new Dictionary<string, object>
			{
				{ "userItemList", rows },
			};
		}

		// ---- event stories -------------------------------------------------------------------

		/// <summary>MenuEventSelect, EventStoryVoiceMenu: the started events that have stories, and the periods to filter by (one a year).</summary>
		[Endpoint("story/eventList")]
		private static Dictionary<string, object> StoryEventList(Call call)
		{
			User user = call.RequireUser();
			List<JsonObject> events = MenuData.ServerTable(call.Files, "event/mst_event")
				.Where(e => MenuData.Date(e, "start_time") <= call.Now && EventStoryBook.Stories(call, MenuData.UInt(e, "mst_event_id")).Count > 0)
				.OrderBy(e => MenuData.Int(e, "sort")).ToList();
			var years = events.Select(e => MenuData.Date(e, "start_time").Year).Distinct().OrderBy(y => y);
			return new Dictionary<string, object>
			{
				{ "eventList", events.Select(e => (object)new Dictionary<string, object>
					{
						{ "mstEventID", MenuData.UInt(e, "mst_event_id") },
						{ "eventType", MenuData.Int(e, "event_type") },
						{ "bannerImage", MenuData.Str(e, "banner_image") },
						{ "newflag", EventStoryBook.Stories(call, MenuData.UInt(e, "mst_event_id")).Any(s => EventStoryBook.IsOpen(call, user, s) && !EventStoryBook.IsRead(user, s)) ? 1 : 0 },
						{ "startTime", MenuData.Str(e, "start_time") },
						{ "sort", MenuData.Int(e, "sort") },
						{ "eventName", MenuData.Str(e, "event_name") },
					}).ToList() },
				{ "filterList", years.Select(y => (object)new Dictionary<string, object>
					{
						{ "title", y + "年" },
						{ "start_time", MenuData.Time(new DateTime(y, 1, 1)) },
						{ "end_time", MenuData.Time(new DateTime(y + 1, 1, 1)) },
					}).ToList() },
			};
		}

		/// <summary>MenuEventStory: the event's stories open to the user (EventStory2 rows).</summary>
		[Endpoint("story/eventStoryList")]
		private static Dictionary<string, object> StoryEventStoryList(Call call)
		{
			User user = call.RequireUser();
			JsonObject ev = MenuData.ServerFind(call.Files, "event/mst_event", "mst_event_id", call.UInt("mstEventID"));
			var rows = new List<object>();
			if (ev != null && MenuData.Date(ev, "start_time") <= call.Now)
			{
				DateTime start = MenuData.Date(ev, "start_time");
				DateTime end = MenuData.Date(ev, "end_time");
				foreach (JsonObject story in EventStoryBook.Stories(call, MenuData.UInt(ev, "mst_event_id")).Where(s => EventStoryBook.IsOpen(call, user, s)))
				{
					rows.Add(new Dictionary<string, object>
					{
						{ "mst_event_story_id", MenuData.UInt(story, "mst_event_story_id") },
						{ "event_desc", MenuData.Str(ev, "event_desc") },
						{ "story_id", MenuData.UInt(story, "scene_id") },
						{ "background_image", MenuData.Str(ev, "background_image") },
						{ "list_image", MenuData.Str(ev, "list_image") },
						{ "story_title", MenuData.Str(story, "story_title") },
						{ "story_sub_title", "第" + MenuData.UInt(story, "scene_id") + "話" },
						{ "start_time", MenuData.Time(start) },
						{ "end_time", MenuData.Time(end) },
						{ "new_flg", EventStoryBook.IsRead(user, story) ? 0 : 1 },
						{ "event_time", start.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture) + "～" + end.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture) },
					});
				}
			}
			return new Dictionary<string, object>
			{
				{ "eventList", rows },
			};
		}

		/// <summary>
		/// MenuEventStory, MenuCoopMain, MenuCoopReward: opens an event story. The first time, its
		/// rewards are given and come back as rewardDataList (the story's end shows them as
		/// received); voiceDownloadData lists the event's voice files (the download/fileList shape).
		/// </summary>
		[Endpoint("story/selectEvent")]
		private static Dictionary<string, object> StorySelectEvent(Call call)
		{
			User user = call.RequireUser();
			uint storyId = call.UInt("mstEventStoryID");
			JsonObject story = MenuData.Find(call.Files, "story/mst_event_story", "mst_event_story_id", storyId);
			if (story == null)
			{
				throw ApiError.BadRequest("no event story " + storyId);
			}
			if (!EventStoryBook.IsOpen(call, user, story))
			{
				throw ApiError.Invalid("このストーリーはまだ解放されていません。");
			}
			string script = StoryBook.Script(call, MenuData.Str(story, "story_script_name"));
			user.CountAction("event_story_read", call.Now);
			var rewards = new List<object>();
			if (!EventStoryBook.IsRead(user, story))
			{
				user.EventStoryReads.Add(new StoryRead { MstEventStoryId = storyId, ReadAt = call.Now });
				rewards.AddRange(StoryBook.Give(call, user, MenuData.ServerTable(call.Files, "story/mst_event_story_reward").Where(r => MenuData.UInt(r, "mst_event_story_id") == storyId)));
			}
			return new Dictionary<string, object>
			{
				{ "scriptName", script },
				{ "rewardDataList", rewards },
				{ "voiceDownloadData", StoryBook.VoiceData(call, "voice/event/" + MenuData.UInt(story, "event_id") + "/") },
			};
		}

		// ---- raid ranking and rewards --------------------------------------------------------

		/// <summary>
		/// MenuRanking: one page (150 rows) of the raid's point ranking from the rank asked, or
		/// around the user's own row for rank 0; sortList holds the rank brackets.
		/// </summary>
		[Endpoint("eventRaid/ranking")]
		private static Dictionary<string, object> EventRaidRanking(Call call)
		{
			User user = call.RequireUser();
			JsonObject raid = RaidEventBook.Raid(call, call.UInt("mstEventRaidID"));
			uint raidId = MenuData.UInt(raid, "mst_event_raid_id");
			List<RaidEventBook.Row> rows = RaidEventBook.Ranking(call, raidId);
			List<Tuple<uint, uint>> brackets = RaidEventBook.Brackets(raid);
			RaidEventBook.Row own = rows.FirstOrDefault(r => r.User == user);
			uint rank = call.UInt("rank");
			int first;
			if (rank == 0)
			{
				first = 0;
				if (own != null)
				{
					Tuple<uint, uint> bracket = brackets.FirstOrDefault(b => b.Item1 <= own.Rank && own.Rank <= b.Item2);
					int bracketFirst = bracket == null ? 0 : rows.FindIndex(r => r.Rank >= bracket.Item1);
					first = Math.Max(bracketFirst, (int)own.RecordId - 1 - RankingPageSize / 2);
				}
			}
			else
			{
				first = rows.FindIndex(r => r.Rank >= rank);
				if (first < 0)
				{
					first = rows.Count;
				}
			}
			var page = new List<object>();
			foreach (RaidEventBook.Row row in rows.Skip(first).Take(RankingPageSize))
			{
				RaidEventBook.Row before = row.RecordId > 1 ? rows[(int)row.RecordId - 2] : null;
				Tuple<uint, uint> bracket = brackets.FirstOrDefault(b => b.Item1 <= row.Rank && row.Rank <= b.Item2);
				page.Add(new Dictionary<string, object>
				{
					{ "trn_event_raid_ranking_id", row.RecordId },
					{ "mst_event_raid_id", raidId },
					{ "user_id", row.User.UserId },
					{ "point", row.Point.ToString(CultureInfo.InvariantCulture) },
					{ "rank", row.Rank },
					{ "user_name", row.User.UserName },
					{ "user_level", row.User.Level },
					{ "mst_card_id", FriendBook.ProfileCard(row.User) },
					// Nothing above: the first row, or the first row of its bracket.
					{ "up_limit", before == null || bracket == null || before.Rank < bracket.Item1 ? 1 : 0 },
					{ "recordID", row.RecordId },
				});
			}
			return new Dictionary<string, object>
			{
				{ "rankingList", page },
				{ "lastUpdateTime", rows.Count == 0 ? "" : MenuData.Time(rows.Max(r => r.UpdatedAt)) },
				{ "userRecordID", own == null ? 0u : own.RecordId },
				{ "userRank", own == null ? 0u : own.Rank },
				{ "sortList", brackets.Select(b => (object)new Dictionary<string, object>
					{
						{ "start", b.Item1 },
						{ "end", b.Item2 },
					}).ToList() },
			};
		}

		/// <summary>
		/// MenuRewardListItem, MenuRewardRankingListItem: receives a raid reward, achieveType 0 the
		/// whole server's points, 1 the user's points, 2 the final rank. Items go to the present
		/// box; an event-story reward opens the story.
		/// </summary>
		[Endpoint("eventRaid/receiveReward")]
		private static Dictionary<string, object> EventRaidReceiveReward(Call call)
		{
			User user = call.RequireUser();
			JsonObject raid = RaidEventBook.Raid(call, call.UInt("mstEventRaidID"));
			int achieveType = call.Int("achieveType");
			uint achieveId = call.UInt("achieveID");
			List<JsonObject> rewards = RaidEventBook.Rewards(call, raid, achieveType, achieveId);
			if (rewards.Count == 0)
			{
				throw ApiError.BadRequest("no reward " + achieveType + ":" + achieveId);
			}
			switch (RaidEventBook.Status(call, user, raid, achieveType, achieveId))
			{
			case RaidEventBook.AlreadyReceived:
				throw ApiError.Invalid("この報酬は受け取り済みです。");
			case RaidEventBook.NotReceiveYet:
				break;
			default:
				throw ApiError.Invalid("この報酬の受け取り条件を満たしていません。");
			}
			user.EventRaid(MenuData.UInt(raid, "mst_event_raid_id")).ReceivedRewards.Add(achieveType + ":" + achieveId);
			JsonObject ev = MenuData.ServerFind(call.Files, "event/mst_event", "mst_event_id", MenuData.UInt(raid, "mst_event_id"));
			string eventName = ev == null ? "" : MenuData.Str(ev, "event_name");
			var lines = new List<string>();
			var stories = new List<string>();
			foreach (JsonObject reward in rewards)
			{
				int type = MenuData.Int(reward, "present_type");
				uint value = MenuData.UInt(reward, "present_value");
				int count = MenuData.Int(reward, "present_count");
				if (type == PresentBox.EventStory)
				{
					PresentBox.Grant(call, user, type, value, count);
					stories.Add(PresentBox.RewardName(call.Files, type, value));
					continue;
				}
				call.State.GivePresent(user, type, value, count, "「" + eventName + "」の報酬です。", call.Now);
				lines.Add(PresentBox.RewardLine(call.Files, type, value, count));
			}
			string message = "";
			if (lines.Count > 0)
			{
				message = string.Join("\n", lines) + "\nをプレゼントボックスに送りました。";
			}
			foreach (string story in stories)
			{
				message += (message.Length > 0 ? "\n" : "") + "ストーリー「" + story + "」が解放されました。";
			}
			return new Dictionary<string, object>
			{
				{ "rewardMessage", message },
			};
		}
	}

	/// <summary>The tables of data/ as JSON rows: the masters (data/master) and the server's own (data/server).</summary>
	internal static class MenuData
	{
		public static List<JsonObject> Table(DataFiles files, string name)
		{
			return Rows(files, "master/" + name);
		}

		public static JsonObject Find(DataFiles files, string name, string key, long id)
		{
			return Table(files, name).FirstOrDefault(r => Long(r, key) == id);
		}

		public static List<JsonObject> ServerTable(DataFiles files, string name)
		{
			return Rows(files, "server/" + name);
		}

		public static JsonObject ServerFind(DataFiles files, string name, string key, long id)
		{
			return ServerTable(files, name).FirstOrDefault(r => Long(r, key) == id);
		}

		private static List<JsonObject> Rows(DataFiles files, string path)
		{
			string text = files.ReadText(path + ".json");
			if (text == null)
			{
				return new List<JsonObject>();
			}
			return JsonNode.Parse(text).AsArray().Where(n => n != null).Select(n => n.AsObject()).ToList();
		}

		public static long Long(JsonObject row, string key)
		{
			JsonValue value = row[key] as JsonValue;
			if (value == null)
			{
				return 0;
			}
			long number;
			double real;
			bool flag;
			string text;
			if (value.TryGetValue(out number)) return number;
			if (value.TryGetValue(out real)) return (long)real;
			if (value.TryGetValue(out flag)) return flag ? 1 : 0;
			if (value.TryGetValue(out text) && long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) return number;
			return 0;
		}

		public static int Int(JsonObject row, string key)
		{
			return (int)Long(row, key);
		}

		public static uint UInt(JsonObject row, string key)
		{
			return (uint)Long(row, key);
		}

		public static bool Bool(JsonObject row, string key)
		{
			return Long(row, key) != 0;
		}

		public static string Str(JsonObject row, string key)
		{
			JsonValue value = row[key] as JsonValue;
			if (value == null)
			{
				return "";
			}
			string text;
			return value.TryGetValue(out text) ? text : value.ToJsonString();
		}

		/// <summary>A "yyyy-MM-dd HH:mm:ss" date; a missing one is DateTime.MinValue.</summary>
		public static DateTime Date(JsonObject row, string key)
		{
			DateTime date;
			return DateTime.TryParseExact(Str(row, key), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
		}

		public static bool InPeriod(JsonObject row, string start, string end, DateTime now)
		{
			return Date(row, start) <= now && now < Date(row, end);
		}

		public static string Time(DateTime time)
		{
			return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The character on the home screen: the favourite, else the leader card's, else the
		/// leader of the user's union, else the first character.
		/// </summary>
		public static uint FavoriteChara(DataFiles files, User user)
		{
			if (user.FavoriteCharaId != 0)
			{
				return user.FavoriteCharaId;
			}
			uint cardId = FriendBook.ProfileCard(user);
			JsonObject card = cardId == 0 ? null : Find(files, "card/mst_card", "mst_card_id", cardId);
			if (card != null)
			{
				return UInt(card, "mst_chara_id");
			}
			JsonObject union = Find(files, "card/mst_union", "mst_union_id", user.UnionId);
			if (union != null)
			{
				return UInt(union, "union_leader_chara");
			}
			JsonObject chara = Table(files, "card/mst_chara").FirstOrDefault();
			return chara == null ? 0 : UInt(chara, "mst_chara_id");
		}
	}

	/// <summary>Follows between users and the rows the friend screens read.</summary>
	internal static class FriendBook
	{
		/// <summary>AppStrings.FollowResultCode.</summary>
		public const int Success = 1;
		public const int FollowLimit = 101;
		public const int FollowerLimit = 102;
		public const int BothLimit = 103;
		public const int SearchFailed = 201;

		/// <summary>AppStrings.FollowState of other as seen by user: 1 followed, 2 follower, 3 both.</summary>
		public static int Relation(User user, User other)
		{
			return (user.IsFollowing(other.UserId) ? 1 : 0) | (other.IsFollowing(user.UserId) ? 2 : 0);
		}

		public static int FollowerCount(Call call, User user)
		{
			return call.State.Users.Count(u => u.IsFollowing(user.UserId));
		}

		/// <summary>Keeps userData's user_follow and user_follower in step with the follows.</summary>
		public static void Recount(Call call, User user)
		{
			user.Follow = user.Follows.Count;
			user.Follower = FollowerCount(call, user);
		}

		/// <summary>The card a user shows: the leader card, else the first deck's first card, else the first card held.</summary>
		public static uint ProfileCard(User user)
		{
			if (user.LeaderCardId != 0)
			{
				return user.LeaderCardId;
			}
			Deck deck = user.Decks.FirstOrDefault();
			uint inDeck = deck == null ? 0 : deck.MstCardIds.FirstOrDefault(id => id != 0);
			if (inDeck != 0)
			{
				return inDeck;
			}
			Card card = user.Cards.FirstOrDefault();
			return card == null ? 0 : card.MstCardId;
		}

		/// <summary>A UserSummary row (also simpleUserData) of other, as seen by user.</summary>
		public static Dictionary<string, object> Summary(Call call, User user, User other)
		{
			DateTime login = other.LastLoginTime == default(DateTime) ? other.CreatedAt : other.LastLoginTime;
			return new Dictionary<string, object>
			{
				{ "user_id", other.UserId },
				{ "mst_card_id", ProfileCard(other) },
				{ "user_name", other.UserName },
				{ "user_level", other.Level },
				{ "last_login_time", new DateTimeOffset(login.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(login, DateTimeKind.Local) : login).ToUnixTimeSeconds() },
				{ "last_login_str", LoginText(call.Now - login) },
				{ "friend_type", Relation(user, other) },
			};
		}

		public static string LoginText(TimeSpan since)
		{
			if (since.TotalHours < 1)
			{
				return Math.Max(1, (int)since.TotalMinutes) + "分前";
			}
			if (since.TotalDays < 1)
			{
				return (int)since.TotalHours + "時間前";
			}
			return (int)since.TotalDays + "日前";
		}
	}

	/// <summary>The present box: the rows PresentMessage reads, filters, and what receiving gives.</summary>
	public static class PresentBox
	{
		/// <summary>AppStrings.ItemCategory.</summary>
		public const int Billing = 1;
		public const int ItemReward = 2;
		public const int CardReward = 3;
		public const int UserExp = 4;
		public const int EventStory = 8;

		/// <summary>PresentBoxList.PresentBoxListMode: the box, the received history.</summary>
		public const int ModeBox = 1;
		public const int ModeHistory = 2;

		/// <summary>How many received presents the history shows.</summary>
		private const int HistoryCount = 100;

		/// <summary>The colour of a date (PresentMessage's default), and of a limit within its last day.</summary>
		public const string DateColor = "AA630A";
		private const string DateColorNear = "C80000";

		/// <summary>The stone items of mst_item (free, paid).</summary>
		private const uint FreeStoneItem = 1;
		private const uint PaidStoneItem = 2;

		public static bool InBox(Present present, DateTime now)
		{
			return present.ReceivedAt == null && now < present.LimitAt;
		}

		/// <summary>The welcome present, given once on the user's first visit to the home screen or the box.</summary>
		public static void GiveWelcome(Call call, User user)
		{
			if (user.WelcomePresentGiven)
			{
				return;
			}
			user.WelcomePresentGiven = true;
			foreach (JsonObject row in MenuData.ServerTable(call.Files, "present/mst_welcome_present"))
			{
				call.State.GivePresent(user, MenuData.Int(row, "reward_type"), MenuData.UInt(row, "reward_type_value"), MenuData.Int(row, "reward_count"),
					MenuData.Str(row, "message"), call.Now, Math.Max(1, MenuData.Int(row, "limit_days")));
			}
		}

		/// <summary>PresentBoxList.PresentType: 0 all, 1 cards, 2 items, 3 stones, 4 perfumes, 5 the rest.</summary>
		public static bool Matches(DataFiles files, Present present, int filter)
		{
			return filter == 0 || Kind(files, present) == filter;
		}

		private static int Kind(DataFiles files, Present present)
		{
			switch (present.RewardType)
			{
			case CardReward:
				return 1;
			case Billing:
				return 3;
			case ItemReward:
				if (present.RewardTypeValue == FreeStoneItem || present.RewardTypeValue == PaidStoneItem)
				{
					return 3;
				}
				JsonObject item = MenuData.Find(files, "item/mst_item", "mst_item_id", present.RewardTypeValue);
				int itemType = item == null ? 0 : MenuData.Int(item, "item_type");
				return itemType >= 10 && itemType <= 13 ? 4 : 2;
			default:
				return 5;
			}
		}

		public static List<object> List(Call call, User user, int mode, int sort, int filter)
		{
			IEnumerable<Present> presents;
			Func<Present, DateTime> key;
			if (mode == ModeHistory)
			{
				key = p => p.ReceivedAt.Value;
				presents = user.Presents.Where(p => p.ReceivedAt != null).OrderByDescending(p => p.ReceivedAt.Value).ThenByDescending(p => p.Id).Take(HistoryCount);
			}
			else
			{
				key = p => p.GivenAt;
				presents = user.Presents.Where(p => InBox(p, call.Now));
			}
			presents = presents.Where(p => Matches(call.Files, p, filter));
			presents = sort == 2 ? presents.OrderBy(key).ThenBy(p => p.Id) : presents.OrderByDescending(key).ThenByDescending(p => p.Id);
			return presents.Select(p => (object)new Dictionary<string, object>
			{
				{ "ID", p.Id.ToString(CultureInfo.InvariantCulture) },
				{ "rewardType", p.RewardType.ToString(CultureInfo.InvariantCulture) },
				{ "rewardTypeValue", p.RewardTypeValue.ToString(CultureInfo.InvariantCulture) },
				{ "rewardCount", p.RewardCount.ToString(CultureInfo.InvariantCulture) },
				{ "message", p.Message },
				// The box shows the limit, the history the day received.
				{ "date", (mode == ModeHistory ? p.ReceivedAt.Value : p.LimitAt).ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture) },
				{ "date_color", mode != ModeHistory && p.LimitAt - call.Now < TimeSpan.FromDays(1) ? DateColorNear : DateColor },
			}).ToList();
		}

		/// <summary>Receives one present: gives its reward and returns its line for presentMsg.</summary>
		public static string Receive(Call call, User user, Present present)
		{
			Grant(call, user, present.RewardType, present.RewardTypeValue, present.RewardCount);
			present.ReceivedAt = call.Now;
			return RewardLine(call.Files, present.RewardType, present.RewardTypeValue, present.RewardCount);
		}

		/// <summary>Gives a reward straight to the user's state.</summary>
		public static void Grant(Call call, User user, int type, uint value, int count)
		{
			switch (type)
			{
			case Billing:
				user.FreeStone += count;
				break;
			case ItemReward:
				if (value == FreeStoneItem)
				{
					user.FreeStone += count;
				}
				else if (value == PaidStoneItem)
				{
					user.PaymentStone += count;
				}
				else
				{
					user.AddItem(value, count);
				}
				break;
			case CardReward:
				for (int i = 0; i < count; i++)
				{
					call.State.AddCard(user, NewCard(call.Files, value), call.Now);
				}
				break;
			case UserExp:
				user.Exp += count;
				foreach (JsonObject level in MenuData.Table(call.Files, "mst_user_level"))
				{
					if (MenuData.Long(level, "total_exp") <= user.Exp && MenuData.Int(level, "user_level") > user.Level)
					{
						user.Level = MenuData.Int(level, "user_level");
					}
				}
				// At the top level the EXP stops at its total (the home's EXP bar full), as a card's does.
				user.Exp = (int)Math.Min(user.Exp, MenuData.Table(call.Files, "mst_user_level").Select(l => MenuData.Long(l, "total_exp")).DefaultIfEmpty(long.MaxValue).Max());
				break;
			case EventStory:
				if (!user.UnlockedEventStoryIds.Contains(value))
				{
					user.UnlockedEventStoryIds.Add(value);
				}
				break;
			}
		}

		/// <summary>A card of the master at level 1, with the master's stats and its rarity's top level.</summary>
		public static Card NewCard(DataFiles files, uint mstCardId)
		{
			JsonObject master = MenuData.Find(files, "card/mst_card", "mst_card_id", mstCardId);
			if (master == null)
			{
				throw ApiError.BadRequest("no card " + mstCardId);
			}
			int rare = MenuData.Int(master, "card_rare");
			List<JsonObject> levels = MenuData.Table(files, "card/mst_card_level").Where(l => MenuData.Int(l, "card_rare") == rare).ToList();
			return new Card
			{
				MstCardId = mstCardId,
				Level = 1,
				Hp = MenuData.Int(master, "hp"),
				Atk = MenuData.Int(master, "atk"),
				Def = MenuData.Int(master, "def"),
				Spd = MenuData.Int(master, "spd"),
				MaxLevel = levels.Count == 0 ? 1 : levels.Max(l => MenuData.Int(l, "card_lv")),
			};
		}

		/// <summary>"name×count", the line of menu_prebox_name.</summary>
		public static string RewardLine(DataFiles files, int type, uint value, int count)
		{
			return RewardName(files, type, value) + "×" + count;
		}

		public static string RewardName(DataFiles files, int type, uint value)
		{
			JsonObject row;
			switch (type)
			{
			case Billing:
				row = MenuData.Find(files, "item/mst_item", "mst_item_id", FreeStoneItem);
				return row == null ? "" : MenuData.Str(row, "item_name");
			case ItemReward:
				row = MenuData.Find(files, "item/mst_item", "mst_item_id", value);
				return row == null ? "" : MenuData.Str(row, "item_name");
			case CardReward:
				row = MenuData.Find(files, "card/mst_card", "mst_card_id", value);
				return row == null ? "" : MenuData.Str(row, "card_name");
			case UserExp:
				return "経験値";
			case EventStory:
				row = MenuData.Find(files, "story/mst_event_story", "mst_event_story_id", value);
				return row == null ? "" : MenuData.Str(row, "story_title");
			default:
				return "";
			}
		}

		/// <summary>A RewardPresentData row.</summary>
		public static Dictionary<string, object> RewardData(int type, uint value, int count)
		{
			return new Dictionary<string, object>
			{
				{ "reward_type", type },
				{ "reward_type_value", value },
				{ "reward_count", count },
				{ "present_type", type },
				{ "present_value", value },
				{ "present_count", count },
			};
		}
	}

	/// <summary>Beginner and daily missions: the tables, the progress counted from the user's state, the rows.</summary>
	internal static class MissionBoard
	{
		/// <summary>ClearStatus (DefinesEnum.Novel).</summary>
		public const int NoClear = 1;
		public const int Cleared = 2;
		public const int RewardReceived = 3;

		/// <summary>MainMenu.MissionButtonSet: type 2 is the daily missions.</summary>
		private const int BeginnerType = 1;
		private const int DailyType = 2;

		/// <summary>The home screen's mission button: which missions, and how many rewards wait.</summary>
		public static Dictionary<string, object> Panel(Call call, User user)
		{
			// With every set's complete reward received the button opens the daily missions.
			int type = MenuData.ServerTable(call.Files, "mission/mst_beginner_mission").All(s => user.BeginnerCompleteReceived.Contains(MenuData.UInt(s, "mst_beginner_mission_id"))) ? DailyType : BeginnerType;
			int count;
			if (type == BeginnerType)
			{
				JsonObject set = CurrentBeginnerSet(call, user);
				count = set == null ? 0 : BeginnerDetails(call, MenuData.UInt(set, "mst_beginner_mission_id")).Count(d => BeginnerStatus(call, user, d) == Cleared)
					+ (BeginnerSetStatus(call, user, set) == Cleared ? 1 : 0);
			}
			else
			{
				count = DailyDetails(call).Count(d => DailyStatus(call, user, d) == Cleared);
			}
			return new Dictionary<string, object>
			{
				{ "missionType", type },
				{ "receivableCount", count },
			};
		}

		/// <summary>The first set whose complete reward is not received yet, else the last set.</summary>
		public static JsonObject CurrentBeginnerSet(Call call, User user)
		{
			List<JsonObject> sets = MenuData.ServerTable(call.Files, "mission/mst_beginner_mission").OrderBy(s => MenuData.Int(s, "sort")).ToList();
			return sets.FirstOrDefault(s => !user.BeginnerCompleteReceived.Contains(MenuData.UInt(s, "mst_beginner_mission_id"))) ?? sets.LastOrDefault();
		}

		public static List<JsonObject> BeginnerDetails(Call call, uint setId)
		{
			return MenuData.ServerTable(call.Files, "mission/mst_beginner_mission_detail")
				.Where(d => MenuData.UInt(d, "mst_beginner_mission_id") == setId)
				.OrderBy(d => MenuData.Int(d, "sort")).ToList();
		}

		public static int BeginnerStatus(Call call, User user, JsonObject detail)
		{
			if (user.BeginnerMissionReceived.Contains(MenuData.UInt(detail, "mst_beginner_mission_detail_id")))
			{
				return RewardReceived;
			}
			return BeginnerProgress(call, user, MenuData.Str(detail, "requirement")) >= MenuData.Long(detail, "target") ? Cleared : NoClear;
		}

		/// <summary>The complete reward: received, ready once every mission's reward is received, else not yet.</summary>
		public static int BeginnerSetStatus(Call call, User user, JsonObject set)
		{
			uint setId = MenuData.UInt(set, "mst_beginner_mission_id");
			if (user.BeginnerCompleteReceived.Contains(setId))
			{
				return RewardReceived;
			}
			return BeginnerDetails(call, setId).All(d => BeginnerStatus(call, user, d) == RewardReceived) ? Cleared : NoClear;
		}

		/// <summary>A beginner mission's progress, from the user's whole state.</summary>
		private static long BeginnerProgress(Call call, User user, string requirement)
		{
			switch (requirement)
			{
			case "user_level": return user.Level;
			case "card_count": return user.Cards.Count;
			case "deck_cards": return user.Decks.Select(d => d.MstCardIds.Count(id => id != 0)).DefaultIfEmpty(0).Max();
			case "follow_count": return user.Follows.Count;
			case "present_receive_total": return user.Presents.Count(p => p.ReceivedAt != null);
			case "event_story_read_total": return user.EventStoryReads.Count;
			case "login_days": return user.LoginBonusCount;
			default: return 0;
			}
		}

		public static Dictionary<string, object> BeginnerList(Call call, User user, JsonObject set, string message)
		{
			if (set == null)
			{
				return new Dictionary<string, object>
				{
					{ "message", message },
					{ "beginnerMission", new Dictionary<string, object>() },
					{ "beginnerMissionDetailList", new List<object>() },
				};
			}
			uint setId = MenuData.UInt(set, "mst_beginner_mission_id");
			return new Dictionary<string, object>
			{
				{ "message", message },
				{ "beginnerMission", new Dictionary<string, object>
					{
						{ "mst_beginner_mission_id", setId },
						{ "beginner_mission_receive_type", BeginnerSetStatus(call, user, set) },
						// A web picture: the client fetches the server's URL + this path.
						{ "background_image", "/" + ServerHost.AssetsPath + MenuData.Str(set, "background_image") },
						{ "complete_image", MenuData.Str(set, "complete_image") },
					} },
				{ "beginnerMissionDetailList", BeginnerDetails(call, setId).Select(d => (object)new Dictionary<string, object>
					{
						{ "mst_beginner_mission_detail_id", MenuData.UInt(d, "mst_beginner_mission_detail_id") },
						{ "mission_name", MenuData.Str(d, "mission_name") },
						{ "receive_type", BeginnerStatus(call, user, d) },
						{ "rewardData", Reward(d, "reward_") },
					}).ToList() },
			};
		}

		/// <summary>Today's set of daily missions (the first in its period); the claims of an earlier day are dropped.</summary>
		public static List<JsonObject> DailyDetails(Call call)
		{
			JsonObject set = DailySet(call);
			if (set == null)
			{
				return new List<JsonObject>();
			}
			return MenuData.ServerTable(call.Files, "mission/mst_daily_mission_detail")
				.Where(d => MenuData.UInt(d, "mst_daily_mission_id") == MenuData.UInt(set, "mst_daily_mission_id"))
				.OrderBy(d => MenuData.Int(d, "sort")).ToList();
		}

		private static JsonObject DailySet(Call call)
		{
			return MenuData.ServerTable(call.Files, "mission/mst_daily_mission").FirstOrDefault(s => MenuData.InPeriod(s, "start_time", "end_time", call.Now));
		}

		private static void DailyReset(Call call, User user)
		{
			string today = User.Day(call.Now);
			if (user.DailyMissionDate != today)
			{
				user.DailyMissionDate = today;
				user.DailyMissionReceived.Clear();
			}
		}

		public static int DailyStatus(Call call, User user, JsonObject detail)
		{
			DailyReset(call, user);
			if (user.DailyMissionReceived.Contains(MenuData.UInt(detail, "mst_daily_mission_detail_id")))
			{
				return RewardReceived;
			}
			return DailyProgress(call, user, MenuData.Str(detail, "requirement")) >= MenuData.Long(detail, "target") ? Cleared : NoClear;
		}

		/// <summary>A daily mission's progress today; other kinds are the actions other parts count (User.CountAction).</summary>
		private static long DailyProgress(Call call, User user, string requirement)
		{
			string today = User.Day(call.Now);
			switch (requirement)
			{
			case "login": return user.LastLoginTime != default(DateTime) && User.Day(user.LastLoginTime) == today ? 1 : 0;
			case "login_bonus": return user.LoginBonusDate == today ? 1 : 0;
			case "present_receive": return user.Presents.Count(p => p.ReceivedAt != null && User.Day(p.ReceivedAt.Value) == today);
			default: return user.ActionsToday(requirement, call.Now);
			}
		}

		public static Dictionary<string, object> DailyList(Call call, User user, string message)
		{
			JsonObject set = DailySet(call);
			return new Dictionary<string, object>
			{
				{ "message", message },
				{ "dailyMission", new Dictionary<string, object>
					{
						{ "mst_daily_mission_id", set == null ? 0u : MenuData.UInt(set, "mst_daily_mission_id") },
					} },
				{ "dailyMissionDetailList", DailyDetails(call).Select(d => (object)new Dictionary<string, object>
					{
						{ "mst_daily_mission_detail_id", MenuData.UInt(d, "mst_daily_mission_detail_id") },
						{ "mission_name", MenuData.Str(d, "mission_name") },
						{ "receive_type", DailyStatus(call, user, d) },
						{ "count", Math.Min(DailyProgress(call, user, MenuData.Str(d, "requirement")), MenuData.Long(d, "target")) },
						{ "maxCount", MenuData.Long(d, "target") },
						{ "rewardData", Reward(d, "reward_") },
					}).ToList() },
			};
		}

		/// <summary>The RewardPresentData of a row's prefix_type / prefix_type_value / prefix_count.</summary>
		private static Dictionary<string, object> Reward(JsonObject row, string prefix)
		{
			return PresentBox.RewardData(MenuData.Int(row, prefix + "type"), MenuData.UInt(row, prefix + "type_value"), MenuData.Int(row, prefix + "count"));
		}

		/// <summary>Puts a row's reward into the present box; returns its "name×count" line.</summary>
		public static string GiveReward(Call call, User user, JsonObject row, string prefix, string message)
		{
			int type = MenuData.Int(row, prefix + "type");
			uint value = MenuData.UInt(row, prefix + "type_value");
			int count = MenuData.Int(row, prefix + "count");
			call.State.GivePresent(user, type, value, count, message, call.Now);
			return PresentBox.RewardLine(call.Files, type, value, count);
		}
	}

	/// <summary>Event stories: which are open to a user and which were read.</summary>
	internal static class EventStoryBook
	{
		public static List<JsonObject> Stories(Call call, uint eventId)
		{
			return MenuData.Table(call.Files, "story/mst_event_story")
				.Where(s => MenuData.UInt(s, "event_id") == eventId)
				.OrderBy(s => MenuData.UInt(s, "scene_id")).ToList();
		}

		public static bool IsRead(User user, JsonObject story)
		{
			uint id = MenuData.UInt(story, "mst_event_story_id");
			return user.EventStoryReads.Any(r => r.MstEventStoryId == id);
		}

		/// <summary>
		/// Open once its event has started, and when it is a first story (start_flag), was opened
		/// by a reward, or follows a story the user has read.
		/// </summary>
		public static bool IsOpen(Call call, User user, JsonObject story)
		{
			uint eventId = MenuData.UInt(story, "event_id");
			JsonObject ev = MenuData.ServerFind(call.Files, "event/mst_event", "mst_event_id", eventId);
			if (ev == null || MenuData.Date(ev, "start_time") > call.Now)
			{
				return false;
			}
			if (MenuData.Bool(story, "start_flag") || user.UnlockedEventStoryIds.Contains(MenuData.UInt(story, "mst_event_story_id")))
			{
				return true;
			}
			uint scene = MenuData.UInt(story, "scene_id");
			JsonObject before = Stories(call, eventId).LastOrDefault(s => MenuData.UInt(s, "scene_id") < scene);
			return before != null && IsRead(user, before);
		}
	}

	/// <summary>Raid events: the tables, the point ranking and the state of each reward.</summary>
	public static class RaidEventBook
	{
		/// <summary>AppStrings.RewardStatus.</summary>
		public const int NotAchieved = 1;
		public const int NotReceiveYet = 2;
		public const int AlreadyReceived = 3;
		public const int CantReceive = 11;

		/// <summary>MenuRewardListItem.RewardListMode: the whole server's points, the user's points, the rank.</summary>
		public const int AchieveAll = 0;
		public const int AchievePoint = 1;
		public const int AchieveRanking = 2;

		public sealed class Row
		{
			public User User;
			public long Point;
			public DateTime UpdatedAt;
			public uint Rank;
			public uint RecordId;
		}

		public static JsonObject Raid(Call call, uint id)
		{
			JsonObject raid = MenuData.ServerFind(call.Files, "event/mst_event_raid", "mst_event_raid_id", id);
			if (raid == null)
			{
				throw ApiError.Invalid("イベントが見つかりませんでした。");
			}
			return raid;
		}

		/// <summary>Every user with points, most first (ties: who got there first); equal points share a rank.</summary>
		public static List<Row> Ranking(Call call, uint raidId)
		{
			var rows = new List<Row>();
			foreach (User user in call.State.Users)
			{
				EventRaidRecord record = user.EventRaids.FirstOrDefault(r => r.MstEventRaidId == raidId);
				if (record != null && record.Point > 0)
				{
					rows.Add(new Row { User = user, Point = record.Point, UpdatedAt = record.UpdatedAt });
				}
			}
			rows = rows.OrderByDescending(r => r.Point).ThenBy(r => r.UpdatedAt).ThenBy(r => r.User.UserId).ToList();
			for (int i = 0; i < rows.Count; i++)
			{
				rows[i].RecordId = (uint)(i + 1);
				rows[i].Rank = i > 0 && rows[i - 1].Point == rows[i].Point ? rows[i - 1].Rank : (uint)(i + 1);
			}
			return rows;
		}

		public static List<Tuple<uint, uint>> Brackets(JsonObject raid)
		{
			var brackets = new List<Tuple<uint, uint>>();
			JsonArray list = raid["ranking_brackets"] as JsonArray;
			if (list != null)
			{
				foreach (JsonNode node in list)
				{
					brackets.Add(Tuple.Create(MenuData.UInt(node.AsObject(), "start"), MenuData.UInt(node.AsObject(), "end")));
				}
			}
			return brackets;
		}

		/// <summary>The reward rows of one achievement (a rank reward may hold several).</summary>
		public static List<JsonObject> Rewards(Call call, JsonObject raid, int achieveType, uint achieveId)
		{
			uint raidId = MenuData.UInt(raid, "mst_event_raid_id");
			return MenuData.ServerTable(call.Files, "event/mst_event_raid_reward")
				.Where(r => MenuData.UInt(r, "mst_event_raid_id") == raidId && MenuData.Int(r, "achieve_type") == achieveType && MenuData.UInt(r, "achieve_id") == achieveId)
				.ToList();
		}

		/// <summary>
		/// A reward's AppStrings.RewardStatus for the user: points rewards once the points reach
		/// the border; rank rewards after the event's end, to the ranks of their bracket.
		/// </summary>
		public static int Status(Call call, User user, JsonObject raid, int achieveType, uint achieveId)
		{
			uint raidId = MenuData.UInt(raid, "mst_event_raid_id");
			EventRaidRecord record = user.EventRaids.FirstOrDefault(r => r.MstEventRaidId == raidId);
			if (record != null && record.ReceivedRewards.Contains(achieveType + ":" + achieveId))
			{
				return AlreadyReceived;
			}
			JsonObject reward = Rewards(call, raid, achieveType, achieveId).FirstOrDefault();
			if (reward == null)
			{
				return CantReceive;
			}
			switch (achieveType)
			{
			case AchieveAll:
				long total = Ranking(call, raidId).Sum(r => r.Point);
				return total >= MenuData.Long(reward, "border_count") ? NotReceiveYet : NotAchieved;
			case AchievePoint:
				return record != null && record.Point >= MenuData.Long(reward, "border_count") ? NotReceiveYet : NotAchieved;
			case AchieveRanking:
				if (call.Now < MenuData.Date(raid, "end_time"))
				{
					return NotAchieved;
				}
				Row own = Ranking(call, raidId).FirstOrDefault(r => r.User == user);
				return own != null && MenuData.Long(reward, "start_rank") <= own.Rank && own.Rank <= MenuData.Long(reward, "end_rank") ? NotReceiveYet : CantReceive;
			default:
				return CantReceive;
			}
		}
	}
}
