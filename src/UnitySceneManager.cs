/*
 * Manages menus and scenes: it builds menu prefabs from Resources and parents them under
 * serialized roots, then swaps the active menu or root scene inside coroutines run on the
 * singleton instance. Every switch goes through LoadSceneCoroutine, which hides the current menu,
 * optionally destroys all menus, and then runs a deferred action. The shared static lists hold the
 * live menus and the newest-first menu and scene history. Calls that need the instance return
 * early or fail if CommonBehaviour has no live UnitySceneManager.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 109

public class UnitySceneManager : CommonBehaviour<UnitySceneManager>
{
	/// <summary>
	/// Format pattern for Resources.Load, so a menu name of "GachaMenu" loads from
	/// "MenuPrefabs/GachaMenu".
	/// </summary>
	private const string LOAD_PATH = "MenuPrefabs/{0}";

	public const int MENU_LOG_NUM = 5;
	public const int SCENE_LOG_NUM = 5;

	[SerializeField][Header("--親オブジェ")] private Transform m_Root        = null;
	[SerializeField]private Transform m_Iphone5_Root = null;

	/// <summary>
	/// Indexed directly by (int)ScreenId in LoadMenu, so entry order must match the ScreenId enum
	/// values.
	/// </summary>
	private static readonly string[] MENU_NAMES =
	{
				"LoginBonus",
				"MainMenu",
				"StoryMenuSelect",
				"ArmySelect",
				"MainStorySelect",
				"MenuCardStorySelect",
				"PresentBox",
				"SkinShipCardStatus",
				"SkinShipTransferPerfume",
				"SkinShipEvolutionResult",
				"MenuBattleSelect",
				"MenuStageBattleSelect",
				string.Empty,
				"MenuPvPBattleSelect",
				"MenuPvPBattleConfirm",
				"MenuEventBattleSelect",
				"MenuStoryCorrelation",
				"MenuEventSelect",
				"MenuEventStorySelect",
				"MenuCoopMain",
				"MenuCoopAllReward",
				"MenuCoopRaid",
				"MenuCoopReward",
				"MenuRanking",
				"GachaMenu",
				"GachaResultAnimation",
				"GachaResult",
				"UnitEdit",
				"CardSelectBase",
				"FriendListMenu",
				"FriendSearchMenu",
				"ProfilePageMenu",
				"MainMenu_iphone5_tuujou",
				"CardStatus",
				"BeginnerMissionMenu",
				"DailyMissionMenu",
				"OptionGameOption",
				"OptionUserProfile",
				"OptionItemList",
				"OptionFriend",
				"OptionCredit",
				"AlbumCharaSelect",
				"AlbumCharaCardSelect",
				"VoiceManageMenu",
				"MainStoryVoiceMenu",
				"EventStoryVoiceMenu",
				"MenuStillStory",
				"MenuMovie",
				"MenuEmpty",
				"MenuUnionSelect",
				"MenuEventAnnounce",
				null,
	};

	/// <summary>
	/// Indexed directly by (int)SceneName in GetSceneNamge, so entry order must match the SceneName
	/// enum values.
	/// </summary>
	private static readonly string[] SCENE_NAMES =
	{
				"Boot",
				"Title",
				"MainMenu",
				"Story",
				"Battle",
				"Download",
				"MainMenu_iPhone5",
	};

	/// <summary>
	/// Every menu built by InstantiateMenu, whether active or hidden, is kept here for reuse until
	/// it is destroyed.
	/// </summary>
	private static readonly List<BaseMenu> menuList		= new List<BaseMenu>();
	private static readonly List<ScreenId> menuLog		= new List<ScreenId>();
	private static          BaseScene rootScene			= null;
	private static readonly List<SceneName> sceneLog	= new List<SceneName>();
	private static          SceneName		nowScene		= SceneName.None;

	/// <summary>
	/// Tracked so that a new LoadScene can stop a scene load that is still in progress.
	/// </summary>
	public Coroutine s_LoadSceneCorou = null;
	public Coroutine s_BaseSceneCorou = null;

	//!< メニュー・シーンをインスタンス化したオブジェクトの親を設定する
	public static void SetObjParentRoot(GameObject obj)
	{
		var thiz = CommonBehaviour<UnitySceneManager>.Access();
		GameHelper.AttachAndReset(thiz.m_Root, obj.transform);
	}

	public static void DestroyAllMenu()
	{
		menuList.ForEach(b => GameObject.Destroy(b.gameObject));

		menuList.Clear();
	}

	private static T LoadPrefab<T>(string path) where T : BaseMenu
	{
		return Resources.Load<T>(string.Format(LOAD_PATH, path));
	}

	private static BaseMenu InstantiateMenu(string path)
	{
		var comp = LoadPrefab<BaseMenu>(path);


		if (comp == null)
		{ 
			GameLogger.LogErrorMessage13("menu prefab notfound");

			return null;
		}

		BaseMenu obj = null;

		// The prefab at MENU_NAMES[32] is parented under m_Iphone5_Root, and every other menu goes
		// under m_Root.
		if (path == MENU_NAMES[32])
		{
			CommonBehaviour<UnitySceneManager>.Access(thiz =>
			{
				obj = Object.Instantiate(comp, thiz.m_Iphone5_Root, false);
			});
		}
		else
		{
			CommonBehaviour<UnitySceneManager>.Access(thiz =>
			{
				obj = Object.Instantiate(comp, thiz.m_Root, false);
			});
		}

		menuList.Add(obj);

		return obj;
	}

	/// <summary>
	/// シーン読み込み命令
	/// </summary>
	public static void LoadScene(SceneName scene, Dictionary<string, object> dict = null, bool isDestroyAllMenu = false)
	{
		var thiz = CommonBehaviour<UnitySceneManager>.Access();

		if (thiz == null) { return; }

		// Scrolling is turned off for every scene except MainMenu, and back-key events are cleared
		// and locked before the switch starts.
		if (scene != SceneName.MainMenu)
		{
			ScreenManager.ScrollEnable(false);
		}

		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock(true);

		thiz.StartCoroutine(LoadSceneCoroutine(isDestroyAllMenu, () =>
		{
			// The outgoing scene gets OnExit, and any earlier load is stopped before a new one
			// begins.
			if (rootScene != null) { rootScene.OnExit(); }
			if (thiz.s_LoadSceneCorou != null) { StopLoadCoroutines(); }

			thiz.s_LoadSceneCorou = thiz.StartCoroutine(LoadSceneFromBootCoroutine(scene, dict));
		}));
	}

	/// <summary>
	/// シーンをロードする
	/// </summary>
	/// <param name="scene">シーンフラグ</param>
	/// <param name="dict">データ</param>
	/// <returns></returns>
	private static IEnumerator LoadSceneFromBootCoroutine(SceneName scene, Dictionary<string, object> dict)
	{ 
		//!< 読み込みコルーチンスタート
		BaseScene next = null;
		var thiz = CommonBehaviour<UnitySceneManager>.Access();

		thiz.s_BaseSceneCorou = thiz.StartCoroutine(BaseScene.LoadSceneCoroutine(scene, loaded =>
		{
			next = loaded;
		}));

		// Waits until the callback from BaseScene.LoadSceneCoroutine hands over the loaded scene.
		yield return new WaitWhile(() => next == null);

		thiz.s_BaseSceneCorou = null;

		//!< 初期化前処理を行った後に初期化
		if (dict == null)
		{
			dict = new Dictionary<string, object>();
		}
		// Dictionary.Add throws if the caller's dict already holds "scene_type".
		dict.Add("scene_type", scene);
		next.Init(dict);

		rootScene = next;
		nowScene = scene;

		sceneLog.Insert(0, scene);
		// The oldest entry is dropped once the count reaches SCENE_LOG_NUM, so the log keeps at
		// most 4 scenes (index 0 is the newest).
		if (sceneLog.Count >= SCENE_LOG_NUM) { sceneLog.RemoveAt(sceneLog.Count - 1); }

		thiz.s_LoadSceneCorou = null;
	}

	/// <summary>
	/// メニュー読み込み命令
	/// </summary>
	public static void LoadMenu(ScreenId menu, Dictionary<string, object> dict = null, bool isDestroyAllMenu = false)
	{
		var thiz = CommonBehaviour<UnitySceneManager>.Access();

		if (thiz == null) { return; }

		// Scrolling is enabled for every menu except MainMenu and MenuEmpty.
		ScreenManager.ScrollEnable(menu != ScreenId.MainMenu && menu != ScreenId.MenuEmpty);

		thiz.StartCoroutine(LoadSceneCoroutine(isDestroyAllMenu, () =>
		{
			AddMenuLog(menu);

			// An existing instance of the same menu type is reactivated. A new one is built only
			// when none is found.
			var obj = menuList.FirstOrDefault(m => m.MenuType == menu);

			if (obj != null)
			{
				obj.gameObject.SetActive(true);
			}
			else
			{
				obj = InstantiateMenu(MENU_NAMES[(int)menu]);
			}

			dict = dict ?? new Dictionary<string, object>();
			// Dictionary.Add throws if the caller's dict already holds "menu_type".
			dict.Add("menu_type", menu);
			obj.Init(dict);
		}));
	}

	private static void StopLoadCoroutines()
	{
		var thiz = CommonBehaviour<UnitySceneManager>.Access();

		if (thiz.s_LoadSceneCorou != null) { thiz.StopCoroutine(thiz.s_LoadSceneCorou); }
		if (thiz.s_BaseSceneCorou != null) { thiz.StopCoroutine(thiz.s_BaseSceneCorou); }
	}

	/// <summary>シーン名を取得する</summary>
	public static string GetSceneNamge(SceneName scene)
	{
		// SceneName.None is logged and gives null instead of an array lookup.
		if (scene == SceneName.None)
		{
			GameLogger.LogErrorMessage13("none scene");
			return null;
		}

		return SCENE_NAMES[(int)scene];
	}

	/// <summary>
	/// 指定のメニューを削除
	/// </summary>
	/// <param name="menu"></param>
	public static void DestroyMenu(ScreenId menu)
	{
		var obj = menuList.FirstOrDefault(m => menu == m.MenuType);
		if (obj != null)
		{
			menuList.Remove(obj);
			GameObject.Destroy(obj.gameObject);
		}
	}

	/// <summary>
	/// 指定のメニューを複数削除
	/// </summary>
	/// <param name="menus"></param>
	public static void DestroyMenus(params ScreenId[] menus)
	{
		foreach (var menu in menus)
		{
			DestroyMenu(menu);
		}
	}

	/// <summary>
	/// 現在のシーン番号をチェック
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public static bool CheckSceneNo(SceneName scene)
	{
		return nowScene == scene;
	}

	/// <summary>
	/// シーンログを取得
	/// </summary>
	/// <param name="index">0が保存してある一番新しいもの</param>
	/// <returns></returns>
	public static SceneName GetSceneLog(int index)
	{
		// An index outside 0..Count-1 gives SceneName.None, so callers never index past the log.
		if (index >= sceneLog.Count || index < 0)
		{
			return SceneName.None;
		}

		return sceneLog[index];
	}

	/// <summary>
	/// メニューログを追加
	/// </summary>
	/// <param name="menu"></param>
	private static void AddMenuLog(ScreenId menu)
	{
		menuLog.Insert(0, menu);
		// Same trim rule as the scene log: after five inserts only four entries remain.
		if (menuLog.Count >= MENU_LOG_NUM) { menuLog.RemoveAt(menuLog.Count - 1); }
	}

	/// <summary>
	/// メニューログを取得
	/// </summary>
	/// <param name="index">0が保存してある一番新しいもの</param>
	/// <returns></returns>
	public static ScreenId GetMenuLog(int index)
	{
		// An out-of-range index gives ScreenId.None.
		if (index >= menuLog.Count || index < 0)
		{
			return ScreenId.None;
		}

		return menuLog[index];
	}

	public static List<BaseMenu> GetMenuList()
	{
		// Returns a copy, so callers can loop over it while menus are added or destroyed.
		return new List<BaseMenu>(menuList);
	}

	private static IEnumerator LoadSceneCoroutine(bool isDestroyAllMenu, System.Action actionPreLoad)
	{
		// Only the first active menu is sent OnExit and hidden, which assumes only one menu is
		// shown at a time.
		var before = menuList.FirstOrDefault(m => m.gameObject.activeInHierarchy);
		if (before != null)
		{
			before.OnExit();
			before.gameObject.SetActive(false);
		}

		// The snapshot keeps references after DestroyAllMenu clears menuList, so the wait below
		// can watch each one.
		var menuTypeList = new List<BaseMenu>(menuList);

		if (isDestroyAllMenu)
		{
			DestroyAllMenu();
			for (int i = 0; i < menuTypeList.Count; i++)
			{
				// Unity destroys objects at the end of the frame, and a destroyed object then
				// compares equal to null, so this waits until the old menus are really gone.
				yield return new WaitUntil(() => menuTypeList[i] == null);
			}
		}

		// Runs the caller's switch step (the new scene or menu) only after the old menu is hidden
		// or destroyed.
		if (actionPreLoad != null) { actionPreLoad.Invoke(); }
	}
}
