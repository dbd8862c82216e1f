/*
 * Builds a debug menu at runtime. Start clones a template button once for each DebugMenuItem entry
 * and labels it with the entry's name. It then routes menu clicks to OnClickMenuItem. A click may
 * load a prefab from Resources by index, and then runs the action that SetupActions registered at
 * that index. OnClickDebug toggles the menu, and opening it reloads music, requests a main sync
 * and destroys the last spawned debug object.
 */
using UnityEngine;
using System;
using System.Collections;

public class DebugMenu : MonoBehaviour
{
    /// <summary>
    /// Entry order gives the indexes into PrefabNames and m_Actions; Length only counts entries, so
    /// Start makes four buttons.
    /// </summary>
    public enum DebugMenuItem
    {
        WebView,
        AdvCheck,
        TestFPS,
        DeletePurchase,
        Length,
    }
    /// <summary>
    /// {0} takes a PrefabNames entry, e.g. index 1 gives "DebugPrefabs/Debug_AdvCheck".
    /// </summary>
    private const string PrefabPathFormat = "DebugPrefabs/{0}";

    [SerializeField, Header("--メニューボタン(元オブジェ)")] private MenuButtonContents m_ButtonOrigin;     // ボタン生成に使用する元のオブジェクト.
    [SerializeField, Header("--メニュー表示エリア")] private MenuButtonGroup m_Menu;    // ボタン表示

    /// <summary>
    /// Holds only the newest instance from OnClickMenuItem; a later click replaces the reference.
    /// </summary>
    private GameObject m_DebugObject;
    /// <summary>
    /// Indexed like DebugMenuItem and filled by SetupActions at the end of Start.
    /// </summary>
    private System.Action[] m_Actions;
    private bool m_IsOpen;
    private bool m_IsWebviewOpen;
    /// <summary>
    /// Assigned on the first DeletePurchase call and reused for later requests.
    /// </summary>
    private static System.Action<object> s_OnRequestComplete;

    public DebugMenu()
    {
        m_Actions = new Action[4];
    }

    static string[] PrefabNames = new string[]{ "", "Debug_AdvCheck", "", "" };

    void ToggleFps()
    {
        UnityEngine.Debug.Log(string.Empty);
        DebugCheckFPS.ChangeActive();
    }

    void OnClickMenuItem(int index)
    {
        // When no prefab loads, nothing is spawned but the registered action still runs; an index
        // of 4 or more throws here.
        GameObject a = Resources.Load<GameObject>(string.Format(PrefabPathFormat, PrefabNames[index]));
        if (a != null)
        {
            m_DebugObject = UnityEngine.Object.Instantiate(a);
            GameHelper.AttachAndReset(base.gameObject, m_DebugObject);
        }
        if (m_Actions[index] != null)
            m_Actions[index]();
    }

    void DeletePurchase()
    {
        Hashtable a = new Hashtable();
        a["userID"] = GameDataHub.GetUserSession().Coins;
        if (s_OnRequestComplete == null)
            s_OnRequestComplete = OnDeletePurchaseSuccess;
        Api.Request("shop/deleteSettlement", a, s_OnRequestComplete, null);
    }

    void SetupActions()
    {
        m_Actions[0] = ToggleWebview;
        m_Actions[1] = CloseMenu;
        m_Actions[2] = ToggleFps;
        m_Actions[3] = DeletePurchase;
    }

    void Start()
    {
        m_Menu.onClickEvent += OnClickMenuItem;

        m_IsOpen = false;
        // Index 0 reuses the template itself, so every button, the original included, ends up in
        // the menu.
        for (int i = 0; i < (int)DebugMenuItem.Length; ++i)
        {
            GameObject len;
            if (i == 0)
                len = m_ButtonOrigin.gameObject;
            else
                len = UnityEngine.Object.Instantiate(m_ButtonOrigin.gameObject); // 複製.
            GameHelper.AttachAndReset(m_Menu.gameObject, len);
            // 文字の変更
            len.GetComponent<MenuButtonContents>().buttonText = ((DebugMenu.DebugMenuItem)i).ToString();
        }
        // Runs after all buttons are parented so the group picks up every child.
        m_Menu.ResetChildReference();
        m_Menu.AutoSetContentsNum();
        SetupActions();
        GameDataHub.EnsureUserSession();
    }

    void CloseMenu()
    {
        SetMenuActive(false);
    }

    static void OnDeletePurchaseSuccess(object payload)
    {
        Debug.logger.Log("DeletePurchase Success");
    }

    void ToggleWebview()
    {
        uint a = GameDataHub.GetUserSession().Coins;
        string b = Api.GetWebviewURL("admin/debuglist");
        if (!m_IsWebviewOpen)
        {
            // The flag is set even when the session value is zero and no popup opens, so the next
            // call goes to Delete.
            m_IsWebviewOpen = !m_IsWebviewOpen;
            if (a != 0)
            {
                var c = new Hashtable();
                c.Add("userID", a);
                Vector3 g = new Vector3(-667f, 425f);
                Vector3 n = new Vector3(667f, -265f);
                SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(g, n, "Debug", "MenuPrefabs/Webview");
                SingletonMonoBehaviour<WebviewManager>.Instance.DebugPageDirectLoadUrl(b, c);
            }
        }
        else
        {
            m_IsWebviewOpen = !m_IsWebviewOpen;
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
        }
    }

    public void OnClickDebug()
    {
        SetMenuActive(!m_IsOpen);
        // SetMenuActive has already updated m_IsOpen, so this branch runs when the menu has just
        // opened.
        if (m_IsOpen)
        {
            SoundManager.UninstallMusic();
            SoundManager.InstallMusic(false);
            SoundManager.SetVolume();
            GameDataHub.RequestMainSync(null);
            if (m_DebugObject != null)
                Destroy(m_DebugObject);
        }
    }

    void SetMenuActive(bool active)
    {
        // Assigning inside the call keeps the flag and the object's active state in step.
        m_Menu.gameObject.SetActive(m_IsOpen = active);
    }

    public static bool ReturnBootScene(ScreenId screenId)
    {
        // Returns true only after loading the "Boot" scene for ScreenId.Boot.
        if(screenId != ScreenId.Boot)
        {
            return false;
        }
        Browser.LoadScene("Boot");
        return true;
    }
}
