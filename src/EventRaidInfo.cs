/*
 * Builds a read-only record of one raid event from an ObjectReader's keyed values, setting every
 * property once in the constructor. Optional keys get fallbacks: a missing rule_image leaves
 * RuleImages null, and a missing open_event_story_flg counts the story as open. The background
 * image value is passed through GameHelper.GetFileName, then cut at its first dot.
 */
using System;
using System.Collections.Generic;

public class EventRaidInfo
{
	public enum EventPeriodType
	{
		Befor,
		Start,
		View,
		End
	}

	public uint MstEventRaidId
	{
		get;
		private set;
	}

	public string EventRaidName
	{
		get;
		private set;
	}

	public string EventRaidDesc
	{
		get;
		private set;
	}

	public int RaidItemType
	{
		get;
		private set;
	}

	public uint RaidItemValue
	{
		get;
		private set;
	}

	public uint MstGachaDisplayId
	{
		get;
		private set;
	}

	public string BannerImage
	{
		get;
		private set;
	}

	public List<string> RuleImages
	{
		get;
		private set;
	}

	public DateTime StartTime
	{
		get;
		private set;
	}

	public DateTime EndTime
	{
		get;
		private set;
	}

	public DateTime RankingDeliveryTime
	{
		get;
		private set;
	}

	public DateTime ViewEndTime
	{
		get;
		private set;
	}

	public string BackgroundImage
	{
		get;
		private set;
	}

	public string EventTime
	{
		get;
		private set;
	}

	public EventPeriodType PeriodType
	{
		get;
		private set;
	}

	public bool IsOpenEventStory
	{
		get;
		private set;
	}

	public EventRaidInfo(ObjectReader reader)
	{
		MstEventRaidId = reader.GetValue<uint>("mst_event_raid_id");
		EventRaidName = reader.GetValue<string>("event_raid_name");
		EventRaidDesc = reader.GetValue<string>("event_raid_desc");
		RaidItemType = reader.GetValue<int>("raid_item_type");
		RaidItemValue = reader.GetValue<uint>("raid_item_value");
		BannerImage = reader.GetValue<string>("banner_image");
		MstGachaDisplayId = reader.GetValue<uint>("mst_gacha_display_id");
		// RuleImages stays null rather than empty when the key is absent, so callers must check
		// for null before iterating.
		if (reader.HasKey("rule_image"))
		{
			RuleImages = new List<string>();
			reader.ForEachCsvValue("rule_image", delegate(string ruleImage)
			{
				RuleImages.Add(ruleImage);
			});
		}
		StartTime = reader.GetValue<DateTime>("start_time");
		EndTime = reader.GetValue<DateTime>("end_time");
		RankingDeliveryTime = reader.GetValue<DateTime>("ranking_delivery_time");
		ViewEndTime = reader.GetValue<DateTime>("view_end_time");
		BackgroundImage = GameHelper.GetFileName(reader.GetValue<string>("background_image"));
		EventTime = reader.GetValue<string>("event_time");
		PeriodType = reader.GetValue<EventPeriodType>("eventPeriodType");
		if (reader.HasKey("open_event_story_flg"))
		{
			IsOpenEventStory = reader.ReadFlagSecond("open_event_story_flg");
		}
		else
		{
			// When the key is absent the story counts as open, so only an explicit flag can close
			// it.
			IsOpenEventStory = true;
		}
		// Cuts at the first dot, so "bg_01.png" becomes "bg_01" and "bg.v2.png" becomes "bg".
		if (BackgroundImage.Contains("."))
		{
			BackgroundImage = BackgroundImage.Substring(0, BackgroundImage.IndexOf("."));
		}
	}
}
