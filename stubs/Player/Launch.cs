// The host's part (stand-in for what Unity does at launch): the table of scenes and the classes
// that each scene's root object holds (scene files are not written), the first scene, and the
// lines it prints for each menu and popup that opens.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	public static class Launch
	{
		/// <summary>Scenes by build index: name, then the classes its root object holds.</summary>
		public static readonly (string name, string[] classes)[] Scenes =
		{
			("Startup", new[] { "Startup", "MainManager", "UnitySceneManager", "ScreenManager", "PopupManager", "CommonUI" }),
			("Boot", new[] { "Boot", "DebugBoot", "DebugMenu" }),
			("Splash", new[] { "Splash" }),
			("Title", new[] { "TitleMenu" }),
			("Blank", new[] { "BlankScene" }),
			("MainMenu", new[] { "MainMenuScene" }),
			("Story", new[] { "StoryScene" }),
			("Battle", new[] { "BattleScene", "BattleManager", "BattleCutInManager", "BattleDataFactory" }),
			("Download", new[] { "DownloadScene", "DownloadMenu" }),
			("MainMenu_iPhone5", new[] { "MainMenuScene_iphone5" }),
			("MenuBattle", new string[0]),
		};

		/// <summary>Prefabs whose name is not the class they hold: prefab name, class.</summary>
		public static readonly (string prefab, string cls)[] Prefabs =
		{
			("LoginBonus", "LoginBonusMenu"),
			("PresentBox", "PresentBoxMenu"),
			("BeginnerMissionMenu", "MissionMenuBeginner"),
			("DailyMissionMenu", "MissionMenuDaily"),
			("MenuEventStorySelect", "MenuEventStory"),
			("MenuEventAnnounce", "EventAnnounce"),
			("SkinShipCardStatus", "SkinShipCardStatusMenu"),
			("SkinShipTransferPerfume", "SkinShipTransferPerfumeMenu"),
			("MenuCardStorySelect", "MenuCardStory"),
		};

		/// <summary>Serialized fields whose object is of a subclass of the field's type: "Class.field", class.</summary>
		public static readonly (string field, string cls)[] FieldClasses =
		{
			("ItemListCreator.m_ScrollRect", "UtilScrollRectEx"),
		};

		/// <summary>Children that a serialized field's object holds: "Class.field", child class, count.</summary>
		public static readonly (string field, string cls, int count)[] ChildObjects =
		{
			("CommonUI.m_ButtonGroup", "MenuButtonContents", 5),
			("MainMenu.m_MainMenuGroup", "MenuButtonContents", 4),
			("MainMenu.m_InfoButtonGroup", "MenuButtonContents", 6),
			("PopupOptionMain.ButtonGroup", "MenuButtonContents", 15),
			("StoryMenuSelect.m_StoryMenuGroup", "MenuButtonContents", 4),
			("PopupGameOption.m_TextSpeedToggle", "ToggleContents", 4),
		};

		/// <summary>The state an Animator starts in (its controller's default state): "Class.field", state.</summary>
		public static readonly (string field, string state)[] AnimatorStates =
		{
			("TitleMenu.m_TitleAnim", "Title"),
		};

		private static readonly Assembly game = Assembly.Load("Game");

		/// <summary>Sets up the engine's scene table and opens the first scene, as the app's launch does.</summary>
		public static void Start()
		{
			EngineHost.SceneTable = Scenes.Select(s => (s.name, s.classes.Select(Class).Where(t => t != null).ToArray())).ToList();
			EngineHost.PrefabClasses = Prefabs.ToDictionary(p => p.prefab, p => p.cls);
			EngineHost.FieldClasses = FieldClasses.ToDictionary(f => f.field, f => f.cls);
			EngineHost.ChildObjects = ChildObjects.ToDictionary(c => c.field, c => (c.cls, c.count));
			EngineHost.AnimatorStates = AnimatorStates.ToDictionary(a => a.field, a => a.state);
			EngineHost.Awoken -= Report;
			EngineHost.Awoken += Report;
			UnityEngine.Networking.WebTraffic.Sent -= ReportRequest;
			UnityEngine.Networking.WebTraffic.Sent += ReportRequest;
			SceneManager.LoadFirstScene();
		}

		private static Type Class(string name)
		{
			Type t = game.GetType(name);
			if (t == null) Console.WriteLine("[host] class " + name + " is not in the build");
			return t;
		}

		private static void ReportRequest(string method, string url)
		{
			Console.WriteLine("[request] " + method + " " + url);
		}

		private static void Report(MonoBehaviour mb)
		{
			string kind = Kind(mb);
			if (kind != null) Console.WriteLine("[" + kind + "] " + mb.GetType().Name);
		}

		/// <summary>"menu" or "popup" for the game's menus and popups, else null.</summary>
		public static string Kind(MonoBehaviour mb)
		{
			for (Type t = mb.GetType(); t != null; t = t.BaseType)
			{
				if (t.Name == "BaseMenu") return "menu";
				if (t.Name == "PopupBase") return "popup";
			}
			return null;
		}
	}
}
