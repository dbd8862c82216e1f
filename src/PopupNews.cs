/*
 * Shows a news popup whose list is loaded from the server and filtered by category tab. Init
 * requests the info list, and its reply builds the collection and fills the scroll list, so the
 * tab handlers rely on that reply having arrived. Tapping an entry hides the list, reports the
 * read to the server and, when the reply comes back, opens a built-in webview on the entry's link.
 * The isWebviewShown flag and the readRequestId counter are shared by the tap handler,
 * CloseWebview and that reply. OnClose first dismisses an open webview and only closes the popup
 * when none is shown.
 */
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// お知らせポップアップ.
/// </summary>
public class PopupNews : PopupBase
{
    const string Category_All_StrId = "option_news_title";

    [SerializeField] GameObject m_NewsItem;
    List<GameObject> newsItemList;
    [SerializeField] NewsItemListCreator m_NewsItemListCreator;

    [SerializeField] MenuButtonGroup m_ScrollListBtnGroup;
    [SerializeField] GameObject m_Scrollview;
    [SerializeField] UtilImageOnOff[] m_CategoryBtImg;
    [SerializeField] UtilImageOnOff m_CloseBtImg;
    [SerializeField] Transform m_TopLeftTrans;
    [SerializeField] Transform m_BottomRightTrans;
    [SerializeField] UtilScrollRectSe m_ScrollSe;
    [SerializeField] GameObject m_EmptyLblObj;

    InfoCollection infoCollection;
    List<InfoEntry> newsList;

    /// <summary>
    /// The numeric values double as indexes into m_CategoryBtImg through SetNewsCategoryBtn, so
    /// they must match the order of the category buttons.
    /// </summary>
    enum NewsTab
    {
        All = 0,

        // 各カテゴリニュース
        Event = 1,
        Bug = 2,
    }
    NewsTab currentTab;
    bool isWebviewShown;									//  Webviewで表示しているか.
    /// <summary>
    /// Incremented on every tap; a read reply acts only if the id it captured still equals this, so
    /// after taps 1 and 2 the reply for tap 1 is ignored.
    /// </summary>
    int readRequestId;


    /// <summary>
    /// 初期化処理
    /// </summary>
    public override void Init()
    {
        currentTab = NewsTab.All;
        isWebviewShown = false;

        Hashtable request = new Hashtable();
        request["userID"] = GameDataHub.UserId;
        Api.Request("common/infolist", request, (JsonObj) =>
        {
            infoCollection = new InfoCollection(JsonObj);
            InitNewsList();
        }, null, true);
    }

    public void OnEventNewsCategory()
    {
        SoundManager.PlaySE(8u, false);
        CloseWebview();

        currentTab = NewsTab.Event;
        SetNewsCategoryBtn((int)currentTab);

        // 種類：イベントしか表示しない
        ExecuteEventNews(AppStrings.NoticeType.Event);
    }

    public void OnAllNewsCategory()
    {
        SoundManager.PlaySE(8u, false);
        CloseWebview();

        currentTab = NewsTab.All;
        SetNewsCategoryBtn((int)currentTab);

        ExecuteEventNews(AppStrings.NoticeType.Normal);
    }

    public void OnBugNewsCategory()
    {
        SoundManager.PlaySE(8u, false);
        CloseWebview();

        currentTab = NewsTab.Bug;
        SetNewsCategoryBtn((int)currentTab);

        ExecuteEventNews(AppStrings.NoticeType.Bug);
    }

    void InitNewsList()
    {
        ExecuteEventNews(AppStrings.NoticeType.Normal);
        // Subscribed after the first list is built, so item taps cannot reach an empty newsList.
        m_ScrollListBtnGroup.onClickEvent += OnDecideNewsItemCallback;
    }

    void CloseWebview()
    {
        if (isWebviewShown)
        {
            isWebviewShown = false;
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
            m_Scrollview.SetActive(true);
            m_CloseBtImg.ImageSet(false);
        }
    }

    ///////////////////////////////////////////////////////////
    // 各記事表示
    ///////////////////////////////////////////////////////////
    void OnDecideNewsItemCallback(int ItemNumber)
    {
        SoundManager.PlaySE(2u, false);
        m_CloseBtImg.ImageSet(true);
        m_Scrollview.SetActive(false);
        isWebviewShown = true;

        Hashtable httpData = new Hashtable();
        httpData.Add("userID", GameDataHub.UserId);
        var entry = newsList[ItemNumber];
        // Captured by the reply callback below to detect whether a newer tap or a close happened
        // while the request was in flight.
        int requestId = ++readRequestId;
        httpData.Add("mstInfoID", entry.BannerId);
        Api.Request("common/readInfo", httpData, (jsonObj) =>
        {
            if (!isWebviewShown || requestId != readRequestId)
            {
                return;
            }
            var webview = SingletonMonoBehaviour<WebviewManager>.Instance;
            webview.CreateBuiltIn(m_TopLeftTrans.localPosition, m_BottomRightTrans.localPosition, TextCatalog.GetText(Category_All_StrId, string.Empty), null, OnWebviewClosed);
            // The entry was taken when the item was tapped, so a later tab change does not
            // affect which article is loaded.
            webview.DirectLoadUrl(entry.LinkUrl, null);
        }, null);
    }

    void OnWebviewClosed()
    {
    }

    /// <summary>
    /// 記事一覧を種類で絞り込んで表示する.
    /// </summary>
    /// <param name="type"></param>
    void ExecuteEventNews(AppStrings.NoticeType type)
    {
        // Normal means no filter and shows every item; other types keep items whose TypeId equals
        // the enum's numeric value, e.g. Bug keeps TypeId 2.
        if (type == AppStrings.NoticeType.Normal)
        {
            newsList = infoCollection.Items;
        }
        else
        {
            newsList = infoCollection.Items.FindAll(item => item.TypeId == (uint)type);
        }
        // newsList is assigned before this call because OnCreateNewsItem reads newsList[index] for
        // each created row.
        m_NewsItemListCreator.Init(newsList.Count, m_NewsItem.GetComponent<RectTransform>(), OnCreateNewsItem, null, 0f);
        // Done after every rebuild, since OnDecideNewsItemCallback uses the group's item number as
        // an index into the current newsList.
        m_ScrollListBtnGroup.ResetChildReference();

        // With zero matching items only the empty label is shown.
        m_EmptyLblObj.SetActive(newsList.Count == 0);
    }

    void SetNewsCategoryBtn(int OrgId)
    {
        // The button matching the selected tab gets ImageSet(false) and every other button gets
        // ImageSet(true).
        for (int i = 0; i < m_CategoryBtImg.Length; i++)
        {
            if (i == OrgId)
            {
                m_CategoryBtImg[i].ImageSet(false);
            }
            else
            {
                m_CategoryBtImg[i].ImageSet(true);
            }
        }
    }

    private void OnCreateNewsItem(int index, GameObject itemObj)
    {
        itemObj.GetComponent<PopupNewsItem>().Init(index, newsList[index]);
    }

    ///////////////////////////////////////////////////////////

    public void Open()
    {
        Open(TextCatalog.GetText(Category_All_StrId, string.Empty), OnClose);
    }

    /// <summary>
    /// PopupNewsのCloseボタンクリック.
    /// </summary>
    public void OnClose()
    {
        SoundManager.PlaySE(3u, false);
        if (isWebviewShown)
        {
            CloseWebview();
        }
        else
        {
            // Stops the scroll sound listener before the popup closes.
            m_ScrollSe.IsListening = false;
            Close();
        }
    }
}
