// The popups part's endpoints: the news (common/infolist, common/readInfo; PopupNews) from
// data/server/info.json with a read flag per user, and the SNS share reward (sns/top,
// sns/receiveReward; PopupOptionSns) from data/server/sns.json, given once per user and campaign.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static partial class Endpoints
	{
		/// <summary>PopupNews.Init: the notices open now, newest first (InfoCollection "infoList" of InfoEntry).</summary>
		[Endpoint("common/infolist")]
		private static Dictionary<string, object> CommonInfoList(Call call)
		{
			User user = call.RequireUser();
			return new Dictionary<string, object>
			{
				{ "infoList", InfoTable.Open(call.Files, call.Now).Select(i => (object)new Dictionary<string, object>
					{
						{ "mst_info_id", i.MstInfoId },
						{ "info_type", i.InfoType },
						{ "info_icon", i.InfoIcon },
						{ "info_image_path", i.InfoImagePath ?? "" },
						{ "info_title", i.InfoTitle },
						{ "link_url", i.LinkUrl },
						{ "start_time", i.StartTime },
						{ "new_flg", user.ReadInfoIds.Contains(i.MstInfoId) ? 0 : 1 },
					}).ToList() },
			};
		}

		/// <summary>PopupNews.OnDecideNewsItemCallback: marks one notice read (mstInfoID) before it opens.</summary>
		[Endpoint("common/readInfo")]
		private static Dictionary<string, object> CommonReadInfo(Call call)
		{
			User user = call.RequireUser();
			uint id = call.UInt("mstInfoID");
			if (!InfoTable.Open(call.Files, call.Now).Any(i => i.MstInfoId == id))
			{
				throw ApiError.BadRequest("no notice " + id);
			}
			if (!user.ReadInfoIds.Contains(id))
			{
				user.ReadInfoIds.Add(id);
			}
			return new Dictionary<string, object>
			{
				{ "mstInfoID", id },
			};
		}

		/// <summary>
		/// PopupOptionSns.Open: the share texts ({0} = user id) and the reward state of the campaign
		/// running now (RewardRecord sns_reward_type: 0 none, 1 not yet received, 2 received).
		/// </summary>
		[Endpoint("sns/top")]
		private static Dictionary<string, object> SnsTop(Call call)
		{
			User user = call.RequireUser();
			SnsTable table = SnsTable.Load(call.Files);
			SnsTable.Campaign campaign = table.Current(call.Now);
			int state = campaign == null ? SnsTable.RewardNone : user.SnsRewardIds.Contains(campaign.MstSnsId) ? SnsTable.RewardReceived : SnsTable.RewardYet;
			return new Dictionary<string, object>
			{
				{ "sns_reward_type", state },
				{ "twitter_text", table.TwitterText ?? "" },
				{ "line_text", table.LineText ?? "" },
			};
		}

		/// <summary>PopupOptionSns.RequestReward: gives the running campaign's reward, once per user.</summary>
		[Endpoint("sns/receiveReward")]
		private static Dictionary<string, object> SnsReceiveReward(Call call)
		{
			User user = call.RequireUser();
			SnsTable.Campaign campaign = SnsTable.Load(call.Files).Current(call.Now);
			if (campaign == null)
			{
				throw ApiError.Invalid("受け取れる報酬はありません。");
			}
			if (user.SnsRewardIds.Contains(campaign.MstSnsId))
			{
				throw ApiError.Invalid("報酬はすでに受け取っています。");
			}
			user.SnsRewardIds.Add(campaign.MstSnsId);
			PresentBox.Grant(call, user, campaign.RewardType, campaign.RewardTypeValue, campaign.RewardCount);
			return new Dictionary<string, object>
			{
				{ "sns_reward_type", SnsTable.RewardReceived },
				{ "rewardList", new List<object> { PresentBox.RewardData(campaign.RewardType, campaign.RewardTypeValue, campaign.RewardCount) } },
			};
		}
	}

	/// <summary>data/server/info.json: the notices (InfoEntry keys; info_type AppStrings.NoticeType, info_icon PopupNewsItem.NewsCategory).</summary>
	public sealed class InfoTable
	{
		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };

		public uint MstInfoId { get; set; }
		public int InfoType { get; set; }
		public int InfoIcon { get; set; }
		public string InfoTitle { get; set; }
		public string InfoImagePath { get; set; }
		public string LinkUrl { get; set; }
		public string StartTime { get; set; }
		public string EndTime { get; set; }

		/// <summary>The notices whose period holds now, newest first.</summary>
		public static List<InfoTable> Open(DataFiles files, DateTime now)
		{
			string text = files.ReadText("server/info.json");
			List<InfoTable> all = text == null ? new List<InfoTable>() : JsonSerializer.Deserialize<List<InfoTable>>(text, Options);
			return all.Where(i => GachaSetup.Time(i.StartTime, DateTime.MinValue) <= now && now < GachaSetup.Time(i.EndTime, DateTime.MaxValue))
				.OrderByDescending(i => GachaSetup.Time(i.StartTime, DateTime.MinValue)).ThenByDescending(i => i.MstInfoId).ToList();
		}
	}

	/// <summary>data/server/sns.json: the share texts and the reward campaigns.</summary>
	public sealed class SnsTable
	{
		/// <summary>RewardRecord.RewardState.</summary>
		public const int RewardNone = 0;
		public const int RewardYet = 1;
		public const int RewardReceived = 2;

		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };

		public string TwitterText { get; set; }
		public string LineText { get; set; }
		public List<Campaign> Campaigns { get; set; } = new List<Campaign>();

		public static SnsTable Load(DataFiles files)
		{
			string text = files.ReadText("server/sns.json");
			return text == null ? new SnsTable() : JsonSerializer.Deserialize<SnsTable>(text, Options);
		}

		/// <summary>The campaign running now (the latest started), or null.</summary>
		public Campaign Current(DateTime now)
		{
			return Campaigns.Where(c => GachaSetup.Time(c.StartTime, DateTime.MinValue) <= now && now < GachaSetup.Time(c.EndTime, DateTime.MaxValue))
				.OrderByDescending(c => GachaSetup.Time(c.StartTime, DateTime.MinValue)).FirstOrDefault();
		}

		/// <summary>A reward (AppStrings.ItemCategory reward_type) for sharing, once per user.</summary>
		public sealed class Campaign
		{
			public uint MstSnsId { get; set; }
			public string StartTime { get; set; }
			public string EndTime { get; set; }
			public int RewardType { get; set; }
			public uint RewardTypeValue { get; set; }
			public int RewardCount { get; set; }
		}
	}

	public sealed partial class User
	{
		/// <summary>The notices opened (common/readInfo).</summary>
		public List<uint> ReadInfoIds { get; set; } = new List<uint>();

		/// <summary>The SNS campaigns whose reward was received.</summary>
		public List<uint> SnsRewardIds { get; set; } = new List<uint>();
	}
}
