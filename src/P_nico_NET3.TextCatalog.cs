/*
 * Loads text tables, one CSV file per text category, and answers string lookups from them. Each
 * file is fetched by a coroutine started on the ResourceManager singleton, and its callback parses
 * the text into a KeyValueStore held under the category's name. GetText never starts a load and
 * returns the caller's default when the category or key is absent. HasText and GetKeys start a
 * load on demand.
 */
using System.Collections.Generic;
using System.IO;

public static class TextCatalog
{
	private static readonly Dictionary<TextCategory, string> CategoryFiles = new Dictionary<TextCategory, string>
	{
		{ TextCategory.TutorialText, "tutorial_text" },
		{ TextCategory.Menu, "menu_text" },
		{ TextCategory.BattleMenu, "battlemenu_text" },
		{ TextCategory.Option, "option_text" },
		{ TextCategory.Tips, "tips" },
		{ TextCategory.PushNotification, "push_text" }
	};

	private const string TextFolder = "text/";

	/// <summary>
	/// Keyed by TextCategory.ToString() rather than by the enum value.
	/// </summary>
	private static Dictionary<string, KeyValueStore> LoadedTexts = new Dictionary<string, KeyValueStore>();

	private static bool allLoaded;

	public static string GetText(TextCategory category, string key, string defaultValue = "")
	{
		if (!LoadedTexts.ContainsKey(category.ToString()))
		{
			return defaultValue;
		}
		if (!LoadedTexts[category.ToString()].HasEntry(key))
		{
			return defaultValue;
		}
		return LoadedTexts[category.ToString()][key];
	}

	public static string GetText(string key, string defaultValue = "")
	{
		return GetText(TextCategory.Menu, key, defaultValue);
	}

	private static void LoadCategory(TextCategory category)
	{
		string text = string.Empty;
		string fileName = CategoryFiles[category];
		// The callback runs whenever the coroutine delivers the file, so the store may appear only
		// after this method returns.
		SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(SpriteLoader.LoadText((uint)category, fileName, delegate(ulong id, AssetHandle handle, string loadedText)
		{
			text = loadedText;
			AddTexts(category, text);
		}));
	}

	private static bool AddTexts(TextCategory category, string text)
	{
		// An empty file leaves any table already stored for the category in place.
		if (text == string.Empty)
		{
			return false;
		}
		KeyValueStore store = new KeyValueStore();
		store.LoadCsv(text, 1);
		// A later load of the same category replaces the stored one.
		LoadedTexts[category.ToString()] = store;
		return true;
	}

	public static void PreloadAll()
	{
		allLoaded = false;
		// Starts a load for each category value from 0 to 5 that is not already stored.
		for (int i = 0; i < 6; i++)
		{
			EnsureLoaded((TextCategory)i);
		}
	}

	public static bool AreAllLoaded()
	{
		// Recomputed on every call, and one unloaded category makes the result false.
		allLoaded = true;
		for (int i = 0; i < 6; i++)
		{
			if (!IsLoaded((TextCategory)i))
			{
				allLoaded = false;
			}
		}
		return allLoaded;
	}

	public static void UnloadAll()
	{
		allLoaded = false;
		LoadedTexts.Clear();
	}

	public static bool HasText(TextCategory category, string key)
	{
		if (!EnsureLoaded(category))
		{
			return false;
		}
		return LoadedTexts[category.ToString()].HasEntry(key);
	}

	public static bool HasText(string key)
	{
		return HasText(TextCategory.Menu, key);
	}

	private static bool IsCached(TextCategory category)
	{
		return TransferHelper.PathExists(Path.Combine(GameHelper.GetCachePath(), TextFolder + CategoryFiles[category] + ".csv"));
	}

	public static string[] GetKeys(TextCategory category)
	{
		if (!EnsureLoaded(category))
		{
			return null;
		}
		return LoadedTexts[category.ToString()].SnapshotKeys();
	}

	public static string[] GetKeys()
	{
		return GetKeys(TextCategory.Menu);
	}

	private static bool EnsureLoaded(TextCategory category)
	{
		string key = category.ToString();
		if (LoadedTexts.ContainsKey(key))
		{
			return true;
		}
		LoadCategory(category);
		// If the callback has not run yet, this is false, and the next call starts another load.
		return LoadedTexts.ContainsKey(key);
	}

	private static bool IsLoaded(TextCategory category)
	{
		string key = category.ToString();
		// A category with no cached CSV file counts as loaded, so AreAllLoaded does not wait for
		// it.
		if (!IsCached(category))
		{
			return true;
		}
		if (LoadedTexts.ContainsKey(key))
		{
			return true;
		}
		return false;
	}
}
