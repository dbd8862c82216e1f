/*
 * Drives a present box screen that lists either unclaimed presents or the receive history, fetched
 * from the server using the current list mode, sort order and type filter. Init sets the labels
 * and request tables, then CreatePresentBoxList sends "presentBox/presentList". APISucsess turns
 * the reply into one PresentBoxListItemData per present and hands the count to ItemListCreator,
 * which calls onItemUpdateCallback to fill each row. Sort, filter and tab changes update the
 * shared mode fields and request the list again. Receiving one or all presents goes through
 * PurchaseFlow.RestoreRoutine and "presentBox/receivePresent", shows a popup, and reloads the list
 * when that popup closes.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ToggleGroup), typeof(ItemListCreator))]
public class PresentBoxList : MonoBehaviour
{
    enum ListAction
    {
        eSortNewOld = 0,
        eFilterType,
        eAllRecieve,
    };

    /// <summary>
    /// Values start at 1 so a mode can index TXT_ID_SUBTITLE, TXT_ID_LISTMODE and TEXT_ID_EMPTY
    /// directly; slot 0 of those arrays holds string.Empty.
    /// </summary>
    public enum PresentBoxListMode
    {
        eLook = 1,
        eHistory,

        Length,
    }
    /// <summary>
    /// Values 0 to 5 index TXT_ID_FILTERS, and Length is the wrap bound used when OnFilterListType
    /// cycles the filter.
    /// </summary>
    public enum PresentType
    {
        eAll = 0,
        eCard,
        eItem,
        eStone,
        eIncense,
        eOther,
        Length,
    };
    /// <summary>
    /// Values 1 and 2 index TXT_ID_SORTS, whose slot 0 is empty.
    /// </summary>
    enum SortOrder
    {
        eNewSort = 1,
        eOldSort,
    }
    enum ReceiveType
    {
        eOneReceive = 1,
        eAllReceive = 2,
    }
    const string TXT_ID_BTN_TAB_LIST = "menu_prebox_btn_tab_list";
    const string TXT_ID_BTN_TAB_RECIEVED = "menu_prebox_recieved_title";
    const string TXT_ID_BTN_RECIEVE = "menu_prebox_btn_recieve";
    const string TXT_ID_BTN_RECIEVED = "menu_prebox_btn_recieved";
    const string TEXT_ID_GETTING_TITLE = "menu_prebox_gettitle";

    static readonly string[] TXT_ID_SUBTITLE = { string.Empty, "menu_prebox_list_subtitle", "menu_prebox_recieved_subtitle" };
    static readonly string[] TXT_ID_LISTMODE = { string.Empty, "menu_prebox_list_title", "menu_prebox_recieved_title" };
    static readonly string[] TXT_ID_SORTS = { string.Empty, "menu_prebox_btn_sort_new", "menu_prebox_btn_sort_old" };
    static readonly string[] TXT_ID_FILTERS = { "menu_prebox_btn_filter_all", "menu_prebox_btn_filter_card", "menu_prebox_btn_filter_item", "menu_prebox_btn_filter_stone", "menu_prebox_btn_filter_incense", "menu_prebox_btn_filter_other" };

    /// <summary>
    /// Slot 0 is used when there is nothing to receive and slot 1 when there is;
    /// fileNameAllReceiveBtn and COLOR_ALL_RECEIVE_FONT follow the same pairing.
    /// </summary>
    static readonly string[] TXT_ID_ALL_RECEIVED = { "menu_prebox_btn_recieved", "menu_prebox_btn_recieve_all" };
    static readonly string[] TEXT_ID_EMPTY = { string.Empty, "menu_prebox_list_empty", "menu_prebox_recieved_empty" };

    static readonly string[] fileNameAllReceiveBtn = { "com_btn_s_gray", "com_btn_s_off_yellow" };

    static readonly Color32[] COLOR_ALL_RECEIVE_FONT = { new Color32(180, 180, 180, 255), new Color32(255, 255, 255, 255) };


    [SerializeField, Header("--未受け取り報酬ボタン")]
    Toggle m_TgglNotReceive;

    [SerializeField, Header("--未受け取り報酬ボタンテキスト")]
    Text m_TxtNotReceive;

    [SerializeField, Header("--受け取り履歴ボタン")]
    Toggle m_TgglHistoryReceive;

    [SerializeField, Header("--受け取り履歴ボタンテキスト")]
    Text m_TxtHistoryReceive;

    [SerializeField, Header("--タイトル")]
    Text m_TxtTitle;

    [SerializeField, Header("--サブタイトル")]
    Text m_TxtSubTitle;

    [SerializeField, Header("--ソートボタン")]
    Button m_BtnSort;

    [SerializeField, Header("--ソートボタンテキスト")]
    Text m_TxtSort;

    [SerializeField, Header("--フィルタ切替ボタン")]
    Button m_BtnFilter;

    [SerializeField, Header("--フィルタ切替ボタンテキスト")]
    Text m_TxtFilter;

    [SerializeField, Header("--一括受け取りボタン")]
    Button m_BtnAllRecieve;

    [SerializeField, Header("--一括受け取りボタン画像")]
    Image m_ImgAllReceive;

    [SerializeField, Header("--一括受け取りボタンテキスト")]
    Text m_TxtAllReceive;

    [SerializeField, Header("--リストアイテム(元データ)")]
    PresentBoxListItem m_ListItemOrigin;

    [SerializeField, Header("--アイテムなしテキスト")]
    Text m_TxtEmpty;

    [SerializeField]
    UtilScrollRectSe m_ScrollSe;
    RectTransform m_RectListItem;
    ItemListCreator m_ItemListCreator;
    UnityUIAtlas m_Atlas;

    PresentBoxListMode m_eListMode;
    SortOrder m_eSort;
    PresentType m_ePresentType;

    PresentListScreen m_PresentBoxData;
    /// <summary>
    /// Rebuilt on every successful list response; rows read it by index, and OnDestroy unloads each
    /// entry's sprite.
    /// </summary>
    public PresentBoxListItemData[] m_ListItemsData;




    /// <summary>
    /// Both tables are created once in Init with userID and reused; the other keys are overwritten
    /// before every request.
    /// </summary>
    Hashtable m_RequestHash;
    Hashtable m_RequestHash_Receive;
    /// <summary>
    /// Button listeners are attached here, so clicks before Init would run against unset fields.
    /// </summary>
    void Start()
    {
        m_BtnSort.onClick.AddListener(OnSortListNewOld);
        m_BtnFilter.onClick.AddListener(OnFilterListType);
        m_BtnAllRecieve.onClick.AddListener(OnAllReceive);
    }
    /// <summary>
    /// Must run before any list or receive request, because it creates both request tables and
    /// fetches the ItemListCreator; succes is invoked once the first list has been built.
    /// </summary>
    public void Init(UnityUIAtlas atlas, Action succes)
    {
        m_eListMode = PresentBoxListMode.eLook;
        m_ePresentType = PresentType.eAll;
        m_TxtSubTitle.text = TextCatalog.GetText(TXT_ID_SUBTITLE[(int)m_eListMode], string.Empty);
        m_Atlas = atlas;
        m_eSort = SortOrder.eNewSort;
        m_TxtTitle.text = TextCatalog.GetText(TXT_ID_LISTMODE[(int)PresentBoxListMode.eLook], string.Empty);
        m_TxtNotReceive.text = TextCatalog.GetText(TXT_ID_BTN_TAB_LIST, string.Empty);
        m_TxtHistoryReceive.text = TextCatalog.GetText(TXT_ID_BTN_TAB_RECIEVED, string.Empty);
        setNewOldList();
        m_TxtFilter.text = TextCatalog.GetText(TXT_ID_FILTERS[0], string.Empty);


        m_ItemListCreator = GetComponent<ItemListCreator>();

        m_RectListItem = m_ListItemOrigin.GetComponent<RectTransform>();


        // Only the unclaimed-list toggle is observed; within the ToggleGroup it turning off means
        // the history tab was chosen.
        m_TgglNotReceive.onValueChanged.AddListener((bool value) =>
        {
            onValueChanged(value);
        });


        m_RequestHash = new Hashtable();
        m_RequestHash["userID"] = GameDataHub.UserId;

        m_RequestHash_Receive = new Hashtable();
        m_RequestHash_Receive["userID"] = GameDataHub.UserId;


        CreatePresentBoxList(succes);
    }



    //一覧用プレゼントボックス作成
    private void CreatePresentBoxList(Action succes = null)
    {
        // Input stays blocked until APISucsess clears the guard. The enum fields are sent as uint,
        // so the server receives mode 1 or 2, sort 1 or 2 and type 0 to 5.
        ScreenManager.TouchGuardEnabled = true;



        m_RequestHash["mode"] = (uint)m_eListMode;
        m_RequestHash["sort"] = (uint)m_eSort;
        m_RequestHash["presentType"] = (uint)m_ePresentType;
        // The success callback forwards the optional succes action, which runs only after the new
        // list is built.
        Api.Request("presentBox/presentList", m_RequestHash, (o1) => StartCoroutine(APISucsess(o1, succes)), Failed);
    }

    IEnumerator APISucsess(object result, Action succes = null)
    {
        m_PresentBoxData = new PresentListScreen(result);

        int itemsCount = m_PresentBoxData.CurrentPresents.Count;

        if (m_eListMode == PresentBoxListMode.eHistory)
        {
            m_BtnAllRecieve.gameObject.SetActive(false);
        }
        else
        {
            //一括受け取りボタン
            m_BtnAllRecieve.gameObject.SetActive(true);
            // Example: 3 presents give isActive true and index 1, so the yellow sprite, the
            // receive-all text and white font are used; 0 presents give index 0, the gray sprite
            // and gray font.
            bool isActive = itemsCount == 0 ? false : true;
            // Disabling the Button component stops it from raising onClick, so OnAllReceive is not
            // reached on an empty list.
            m_BtnAllRecieve.enabled = isActive;
            int index = Convert.ToInt32(isActive);
            m_ImgAllReceive.sprite = m_Atlas.GetSprite(fileNameAllReceiveBtn[index]);
            m_TxtAllReceive.text = TextCatalog.GetText(TXT_ID_ALL_RECEIVED[index], string.Empty);
            m_TxtAllReceive.color = COLOR_ALL_RECEIVE_FONT[index];
        }
        m_ListItemsData = new PresentBoxListItemData[itemsCount];
        for (int i = 0; i < itemsCount; i++)
        {
            m_ListItemsData[i] = new PresentBoxListItemData();
            // Each entry fills itself in its own coroutine on this component and receives
            // onReceive so that its row can request a single receive.
            StartCoroutine(m_ListItemsData[i].Set(m_PresentBoxData.CurrentPresents[i], onReceive, this, m_Atlas, m_eListMode));
        }

        //スクロールアイテムを作る
        m_ItemListCreator.Init(itemsCount, m_RectListItem, onItemUpdateCallback, null, true);
        
        //SE設定
        m_ScrollSe.Reset();
        // The empty-list message is chosen by mode, so the unclaimed list and the history show
        // different texts.
        if (itemsCount == 0)
        {
            m_TxtEmpty.gameObject.SetActive(true);
            m_TxtEmpty.text = TextCatalog.GetText(TEXT_ID_EMPTY[(int)m_eListMode], string.Empty);
        }
        else
        {
            m_TxtEmpty.gameObject.SetActive(false);
        }

        // Running succes here means sort and filter labels change only after the matching data has
        // arrived.
        if (succes != null)
        {
            succes();
        }

        ScreenManager.TouchGuardEnabled = false;
        yield return null;
    }
    IEnumerator Failed()
    {
        yield return null;
    }


    //項目生成時リストにデータをアップデート
    private void onItemUpdateCallback(int count, GameObject obj)
    {
        // count is the row index into m_ListItemsData, which must already hold at least count + 1
        // entries.
        PresentBoxListItem item = obj.GetComponent<PresentBoxListItem>();
        item.Set(m_ListItemsData[count], m_eListMode);
    }
    private void setNewOldList()
    {
        m_TxtSort.text = TextCatalog.GetText(TXT_ID_SORTS[(int)m_eSort], string.Empty);
    }


    private void OnSortListNewOld()
    {
        // Flips between the two orders and requests a new list; the label is updated afterwards
        // through the callback.
        SoundManager.PlaySE(1u, false);
        if (m_eSort == SortOrder.eNewSort)
        {
            m_eSort = SortOrder.eOldSort;
        }
        else
        {
            m_eSort = SortOrder.eNewSort;
        }
        CreatePresentBoxList(() =>
        {
            setNewOldList();
        });


    }


    //種別フィルター
    private void OnFilterListType()
    {
        SoundManager.PlaySE(1u, false);
        // Steps through the types and wraps; for example eOther (5) plus 1 is 6, and 6 % 6 gives
        // 0, eAll.
        m_ePresentType = (PresentType)(((int)m_ePresentType + 1) % (int)PresentType.Length);

        CreatePresentBoxList(() =>
        {
            m_TxtFilter.text = TextCatalog.GetText(TXT_ID_FILTERS[(int)m_ePresentType], string.Empty);
        });
    }
    /// <summary>
    /// receiveType is 1 for a single present or 2 for all; ID names the present, and sort and
    /// filter are sent as well.
    /// </summary>
    void ApiReceive(int receiveType, uint ID)
    {

        //選択したプレゼントカード、強化素材アイテムの受け取りリクエスト

        SoundManager.PlaySE(2u, false);
        ScreenManager.TouchGuardEnabled = true;

        // The receive request is sent only from RestoreRoutine's first callback; its second
        // callback runs Failed instead.
        StartCoroutine(PurchaseFlow.RestoreRoutine(() =>
        {
            m_RequestHash_Receive["receiveType"] = receiveType;
            m_RequestHash_Receive["ID"] = ID;
            m_RequestHash_Receive["sort"] = (uint)m_eSort;
            m_RequestHash_Receive["presentType"] = (uint)m_ePresentType;

            Api.Request("presentBox/receivePresent", m_RequestHash_Receive, (o1) => StartCoroutine(APIReceiveSucsess(o1)), Failed);
        }, () => StartCoroutine(Failed())));
    }

    //PopUp処理


    void ClosePopUp()
    {
        // Reloads the list with the current mode, sort and filter so that received presents
        // disappear from it.
        SoundManager.PlaySE(1u, false);

        CreatePresentBoxList();

        ScreenManager.TouchGuardEnabled = false;
    }
    IEnumerator APIReceiveSucsess(object result)
    {
        MessageScreen message = new MessageScreen(result);
        // The popup shows the message from the receive reply; closing it reloads the list before
        // the popup's own close action runs.
        PopupManager.ShowMessage(TextCatalog.GetText(TEXT_ID_GETTING_TITLE, string.Empty), message.PresentMessage, (Action close) =>
        {
            ClosePopUp();
            close();
        });
        yield return null;
    }
    //イベント処理
    private void OnAllReceive()
    {
        // The ID is taken from the first listed present; APISucsess disables this button when the
        // list is empty.
        ApiReceive((int)ReceiveType.eAllReceive, m_PresentBoxData.CurrentPresents[0].Id);
    }
    private void onReceive(uint id)
    {
        ApiReceive((int)ReceiveType.eOneReceive, id);
    }
    /// <summary>
    /// Only a real tab change acts: false while showing the unclaimed list switches to history,
    /// true while in history switches back, and any other combination returns without reloading.
    /// </summary>
    private void onValueChanged(bool value)
    {
        if (!value && m_eListMode == PresentBoxListMode.eLook)
        {
            m_eListMode = PresentBoxListMode.eHistory;
        }
        else if (value && m_eListMode == PresentBoxListMode.eHistory)
        {
            m_eListMode = PresentBoxListMode.eLook;
        }
        else
        {
            return;
        }
        int index = (int)m_eListMode;
        m_TxtTitle.text = TextCatalog.GetText(TXT_ID_LISTMODE[index], string.Empty);
        m_TxtSubTitle.text = TextCatalog.GetText(TXT_ID_SUBTITLE[index], string.Empty);

        SoundManager.PlaySE(1u, false);
        CreatePresentBoxList();
    }
    private void OnDestroy()
    {
        // The array stays null until the first list response has been handled.
        if (m_ListItemsData != null)
        {
            int maxCount = m_ListItemsData.Length;
            for (int i = 0; i < maxCount; ++i)
            {
                m_ListItemsData[i].UnloadSprite();
            }
        }
    }
}
