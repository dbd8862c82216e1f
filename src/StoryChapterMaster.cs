/*
 * Holds one row of the story chapter master table per object and loads the whole table from a JSON
 * array. LoadRecords turns each array element into a StoryChapterMaster through the dictionary
 * constructor and stores it under the decimal text of its MainStoryId. CollectMainStoryChapters
 * then reads the loaded singleton table and returns one union's chapters in chapter order. Every
 * property has a private setter, so its value is set only from inside this class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class StoryChapterMaster : MasterDataTable<StoryChapterMaster>
{
	private uint mainStoryId;

	private uint unionId;

	private uint chapterId;

	private string chapterTitle;

	private uint storyId;

	private string storyTitle;

	private int openKeyCount;

	private int openStoneCount;

	private string storyScriptName;

	private string chapterDesc;

	private string chapterBackgroundImage;

	private string chapterListImage;

	public string ChapterBackgroundImage
	{
		get
		{
			return this.chapterBackgroundImage;
		}
		private set
		{
			this.chapterBackgroundImage = value;
		}
	}

	public int OpenStoneCount
	{
		get
		{
			return this.openStoneCount;
		}
		private set
		{
			this.openStoneCount = value;
		}
	}

	public string StoryTitle
	{
		get
		{
			return this.storyTitle;
		}
		private set
		{
			this.storyTitle = value;
		}
	}

	public string ChapterDesc
	{
		get
		{
			return this.chapterDesc;
		}
		private set
		{
			this.chapterDesc = value;
		}
	}

	public string ChapterTitle
	{
		get
		{
			return this.chapterTitle;
		}
		private set
		{
			this.chapterTitle = value;
		}
	}

	public uint UnionId
	{
		get
		{
			return this.unionId;
		}
		private set
		{
			this.unionId = value;
		}
	}

	public string StoryScriptName
	{
		get
		{
			return this.storyScriptName;
		}
		private set
		{
			this.storyScriptName = value;
		}
	}

	public int OpenKeyCount
	{
		get
		{
			return this.openKeyCount;
		}
		private set
		{
			this.openKeyCount = value;
		}
	}

	/// <summary>
	/// Expects the JSON to be an array of objects, and each object becomes one record keyed by its
	/// main story id as a string; for example, id 1203 is stored under "1203". Returns true once
	/// every element has been added.
	/// </summary>
	protected override bool LoadRecords(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			Dictionary<string, object> dictionary = list[i] as Dictionary<string, object>;
			StoryChapterMaster storyChapterMaster = new StoryChapterMaster(dictionary);
			base.Records.Add(storyChapterMaster.MainStoryId.ToString(), storyChapterMaster);
		}
		return true;
	}

	/// <summary>
	/// Table file keys sit under the story folder, so "chapter" becomes "story/chapter".
	/// </summary>
	protected override string BuildFileKey(string fileName)
	{
		return "story/" + fileName;
	}

	/// <summary>
	/// The raw data is set first, and then each column is read by its JSON key and stored through
	/// the private setters.
	/// </summary>
	public StoryChapterMaster(Dictionary<string, object> data)
	{
		base.SetRawData(data);
		this.MainStoryId = MasterDataTable<StoryChapterMaster>.GetRawValue<uint>("mst_main_story_id");
		this.UnionId = MasterDataTable<StoryChapterMaster>.GetRawValue<uint>("mst_union_id");
		this.ChapterId = MasterDataTable<StoryChapterMaster>.GetRawValue<uint>("chapter_id");
		this.ChapterTitle = MasterDataTable<StoryChapterMaster>.GetRawValue<string>("chapter_title");
		this.StoryId = MasterDataTable<StoryChapterMaster>.GetRawValue<uint>("story_id");
		this.StoryTitle = MasterDataTable<StoryChapterMaster>.GetRawValue<string>("story_title");
		this.OpenKeyCount = MasterDataTable<StoryChapterMaster>.GetRawValue<int>("open_key_count");
		this.OpenStoneCount = MasterDataTable<StoryChapterMaster>.GetRawValue<int>("open_stone_count");
		this.StoryScriptName = MasterDataTable<StoryChapterMaster>.GetRawValue<string>("story_script_name");
		this.ChapterDesc = MasterDataTable<StoryChapterMaster>.GetRawValue<string>("chapter_desc");
		this.ChapterBackgroundImage = MasterDataTable<StoryChapterMaster>.GetRawValue<string>("chapter_background_image");
		this.ChapterListImage = MasterDataTable<StoryChapterMaster>.GetRawValue<string>("chapter_list_image");
	}

	public StoryChapterMaster()
	{
	}

	public uint MainStoryId
	{
		get
		{
			return this.mainStoryId;
		}
		private set
		{
			this.mainStoryId = value;
		}
	}

	public uint ChapterId
	{
		get
		{
			return this.chapterId;
		}
		private set
		{
			this.chapterId = value;
		}
	}

	public string ChapterListImage
	{
		get
		{
			return this.chapterListImage;
		}
		private set
		{
			this.chapterListImage = value;
		}
	}

	public uint StoryId
	{
		get
		{
			return this.storyId;
		}
		private set
		{
			this.storyId = value;
		}
	}

	/// <summary>
	/// Builds the chapter list for one union by searching for chapter 0, then chapter 1, and so on.
	/// It takes the first record found for each number and stops at the first number with no match.
	/// For chapters 0, 1 and 3 it returns only 0 and 1, and with no chapter 0 it returns an empty
	/// list.
	/// </summary>
	public static List<StoryChapterMaster> CollectMainStoryChapters(uint unionId)
	{
		if (MasterDataTable<StoryChapterMaster>.Instance.Records != null && MasterDataTable<StoryChapterMaster>.Instance.Records.Count > 0)
		{
			// Copies the record values so the scan works on its own list.
			List<StoryChapterMaster> list = new List<StoryChapterMaster>((IEnumerable<StoryChapterMaster>)MasterDataTable<StoryChapterMaster>.Instance.Records.Values);
			List<StoryChapterMaster> list2 = new List<StoryChapterMaster>();
			int chapterNumber = 0;
			while (true)
			{
				bool flag = false;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].ChapterId == chapterNumber && list[i].UnionId == unionId)
					{
						list2.Add(list[i]);
						flag = true;
						break;
					}
				}
				// A missing chapter number ends the sequence.
				if (!flag)
				{
					break;
				}
				chapterNumber++;
			}
			return list2;
		}
		// With no records loaded, the caller gets null rather than an empty list, after the error
		// is logged.
		Debug.LogError("メインストーリーマスタは読み込まれていない");
		return null;
	}
}
