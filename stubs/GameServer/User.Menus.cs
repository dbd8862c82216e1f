// The menus part's saved state: follows, the present box, game options, seen event notices, read
// and unlocked event stories, mission claims, daily action counts and event-raid points. Other
// parts hand rewards to the present box with State.GivePresent, count daily actions with
// User.CountAction and add raid points through User.EventRaid(id).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
	public sealed partial class State
	{
		public uint NextPresentId { get; set; } = 1;

		/// <summary>
		/// Puts a reward into the user's present box (the player receives it with
		/// presentBox/receivePresent). rewardType is AppStrings.ItemCategory (1 stone, 2 item,
		/// 3 card, 4 user exp, 8 event story); value is the item, card or story id.
		/// </summary>
		public Present GivePresent(User user, int rewardType, uint value, int count, string message, DateTime now, int limitDays = Present.DefaultLimitDays)
		{
			var present = new Present
			{
				Id = NextPresentId++,
				RewardType = rewardType,
				RewardTypeValue = value,
				RewardCount = count,
				Message = message,
				GivenAt = now,
				LimitAt = now.AddDays(limitDays),
			};
			user.Presents.Add(present);
			return present;
		}
	}

	public sealed partial class User
	{
		/// <summary>The users this user follows (friend/followExec followType 1).</summary>
		public List<FollowEntry> Follows { get; set; } = new List<FollowEntry>();

		/// <summary>Every present given to the user, received ones included (the history).</summary>
		public List<Present> Presents { get; set; } = new List<Present>();

		public bool WelcomePresentGiven { get; set; }

		/// <summary>option/updateOptionSetting receiveFlg: notices from the operators (1 on, 0 off).</summary>
		public int OptionReceiveFlag { get; set; } = 1;

		/// <summary>The event notices shown once and closed (event/viewedMovie).</summary>
		public List<uint> ViewedEventNoticeIds { get; set; } = new List<uint>();

		/// <summary>
		/// An event story that the home screen plays once (biteMarkScript); bitemark/userUpdate
		/// clears it after it has been played.
		/// </summary>
		public string BiteMarkScript { get; set; }

		/// <summary>Event stories opened (story/selectEvent), the first time each.</summary>
		public List<StoryRead> EventStoryReads { get; set; } = new List<StoryRead>();

		/// <summary>Event stories opened by a reward (AppStrings.ItemCategory.EventStory).</summary>
		public List<uint> UnlockedEventStoryIds { get; set; } = new List<uint>();

		public List<uint> BeginnerMissionReceived { get; set; } = new List<uint>();
		public List<uint> BeginnerCompleteReceived { get; set; } = new List<uint>();

		/// <summary>The daily mission rewards received, on DailyMissionDate (yyyy-MM-dd) only.</summary>
		public string DailyMissionDate { get; set; }
		public List<uint> DailyMissionReceived { get; set; } = new List<uint>();

		/// <summary>Actions counted by day for the daily missions (e.g. "battle_win").</summary>
		public List<ActionCount> DailyActions { get; set; } = new List<ActionCount>();

		public List<EventRaidRecord> EventRaids { get; set; } = new List<EventRaidRecord>();

		public static string Day(DateTime time)
		{
			return time.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>Counts one action of a kind for today's daily missions; older days are dropped.</summary>
		public void CountAction(string kind, DateTime now, int count = 1)
		{
			string day = Day(now);
			DailyActions.RemoveAll(a => a.Date != day);
			ActionCount action = DailyActions.FirstOrDefault(a => a.Kind == kind);
			if (action == null)
			{
				action = new ActionCount { Kind = kind, Date = day };
				DailyActions.Add(action);
			}
			action.Count += count;
		}

		public int ActionsToday(string kind, DateTime now)
		{
			string day = Day(now);
			return DailyActions.Where(a => a.Kind == kind && a.Date == day).Sum(a => a.Count);
		}

		/// <summary>The user's record of one raid event, created on first use.</summary>
		public EventRaidRecord EventRaid(uint mstEventRaidId)
		{
			EventRaidRecord record = EventRaids.FirstOrDefault(r => r.MstEventRaidId == mstEventRaidId);
			if (record == null)
			{
				record = new EventRaidRecord { MstEventRaidId = mstEventRaidId };
				EventRaids.Add(record);
			}
			return record;
		}

		public bool IsFollowing(uint userId)
		{
			return Follows.Any(f => f.UserId == userId);
		}
	}

	public sealed class FollowEntry
	{
		public uint UserId { get; set; }
		public DateTime Since { get; set; }
	}

	public sealed class Present
	{
		public const int DefaultLimitDays = 30;

		public uint Id { get; set; }
		public int RewardType { get; set; }
		public uint RewardTypeValue { get; set; }
		public int RewardCount { get; set; }
		public string Message { get; set; }
		public DateTime GivenAt { get; set; }
		public DateTime LimitAt { get; set; }

		/// <summary>null while in the box.</summary>
		public DateTime? ReceivedAt { get; set; }
	}

	public sealed class StoryRead
	{
		public uint MstEventStoryId { get; set; }
		public DateTime ReadAt { get; set; }
	}

	public sealed class ActionCount
	{
		public string Kind { get; set; }
		public string Date { get; set; }
		public int Count { get; set; }
	}

	public sealed class EventRaidRecord
	{
		public uint MstEventRaidId { get; set; }

		/// <summary>The raid points (contribution) earned in the event.</summary>
		public long Point { get; set; }

		/// <summary>When Point last changed: ties in the ranking go to the earlier one.</summary>
		public DateTime UpdatedAt { get; set; }

		/// <summary>Rewards received, as "achieveType:achieveID".</summary>
		public List<string> ReceivedRewards { get; set; } = new List<string>();
	}
}
