/*
 * Shows a menu screen that lists the user's items fetched from the server through the
 * "item/itemList" request. Init subscribes one handler to two data-change events, starts the first
 * request and sets the shared header UI. Each response is parsed in a coroutine. It either shows
 * an empty-state text or builds one entry per item and has the list creator call SetupItem for
 * each row. When either event fires, existing rows are destroyed and the list is requested again.
 * OnDestroy removes the event handlers and calls FetchItemById on every loaded entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OptionItemList : BaseMenu
{
    // テキスト設定用絶対小文字
    private const string EMPTY_TEXTID = "option_itemlist_empy";
    // テキスト設定用絶対小文字
    private const string TITLE_TEXTID = "option_itemlist_title";
    [Header("--アイテムリスト")]
    [SerializeField]
    private ItemListCreator m_ItemListCreator;

    [Header("--アイテムリストアイテムプレハブ")]
    [SerializeField]
    private OptionItemListItem m_ItemListItemOrigin;

    [Header("--アイテム無しテキスト")]
    [SerializeField]
    private Text m_TextItemListEmpty;

    private RectTransform m_ItemListItemRectTransform;
    private ItemListResponse m_ItemListData;
    private ItemListEntry[] m_ItemListUser;

    public override void Init(Dictionary<string, object> param)
    {
        base.Init(param);
        // Both events share one handler, and OnDestroy removes both, so any event added here must
        // also be removed there.
        GameDataHub.LevelChanged +=
            OnItemListChanged;
        GameDataHub.CardsUpdated +=
            OnItemListChanged;
        // The prefab's RectTransform is cached once and passed to the list creator on every
        // rebuild.
        m_ItemListItemRectTransform =
            m_ItemListItemOrigin.GetComponent<RectTransform>();

        // The screen fades in only after the first response has been loaded. Touch input stays
        // blocked until the fade finishes.
        Action _out_action = FadeInAfterLoad;
        RequestItemList(_out_action);

        CommonUI.Show(
            CommonUI.MenuKind.Story
        );
        CommonUI.SetButtonLayout(
            CommonUI.ButtonLayout.LayoutB
        );
        CommonUI.ShowTitle(
            CommonUI.ContentTab.Other,
            TextCatalog.GetText(TITLE_TEXTID, string.Empty)
        );
        CommonUI.ShowHome();
        CommonUI.HideFooter();
    }

    protected override void OnBack()
    {
        base.OnBack();
        // Touch is blocked before the fade so no input reaches the screen while it leaves.
        ScreenManager.TouchGuardEnabled = true;

        Action _back_action = GoToMainMenu;
        ScreenManager.FadeOut(_back_action);
    }

    private void OnDestroy()
    {
        GameDataHub.LevelChanged -=
            OnItemListChanged;
        GameDataHub.CardsUpdated -=
            OnItemListChanged;

        // Stays null until a response with at least one item has been loaded.
        if (m_ItemListUser == null) { return; }
        for (int i = 0; i < m_ItemListUser.Length; ++i)
        {
            m_ItemListUser[i].FetchItemById();
        }
    }

    private static void FadeInAfterLoad()
    {
        ScreenManager.FadeIn(() =>
        {
            ScreenManager.TouchGuardEnabled = false;
        });
    }

    private static void GoToMainMenu()
    {
        UnitySceneManager.LoadMenu(
            ScreenId.MainMenu, null, true
        );
    }

    private void OnItemListChanged()
    {
        // This count is matched by LoadingSubCount, which is passed as the completion callback and
        // runs only after the new list has loaded.
        ScreenManager.LoadingAddCount();
        for (int i = 0; i < m_ItemListCreator.GetContents().Count; ++i)
        {
            Destroy(m_ItemListCreator.GetContents()[i]);
        }

        Action _sub_action = ScreenManager.LoadingSubCount;
        RequestItemList(_sub_action);
    }

    private void RequestItemList(Action callback)
    {
        var _args = new Hashtable();
        _args["userID"] = GameDataHub.UserId;

        Api.Request(
            "item/itemList", _args,
            payload => StartCoroutine(
                LoadItemList(payload, () =>
                {
                    // A null callback is allowed and simply skipped.
                    if (callback != null)
                    {
                        callback();
                    }
                })
            ),
            null
        );
    }

    private IEnumerator LoadItemList(object payload, Action onComplete)
    {
        // The local iterator defers parsing until the coroutine first runs, not until LoadItemList
        // is called.
        IEnumerator _func()
        {
            m_ItemListData = new ItemListResponse(payload);
            int _size = m_ItemListData.Items.Count;
            // An empty response still calls onComplete, so the fade-in or the loading count
            // finishes without any rows being built.
            if (0 == _size)
            {
                m_TextItemListEmpty.text =
                    TextCatalog.GetText(EMPTY_TEXTID, string.Empty);
                m_TextItemListEmpty.gameObject.SetActive(true);
                onComplete();
                yield break;
            }

            m_ItemListUser = new ItemListEntry[_size];
            for (int i = 0; i < _size; ++i)
            {
                m_ItemListUser[i] = new ItemListEntry();
                // Each entry loads in its own coroutine, and the list creator is set up without
                // waiting for them.
                this.StartCoroutine(
                    m_ItemListUser[i].LoadItemStream(m_ItemListData.Items[i])
                );
            }

            m_ItemListCreator.Init(
                _size, m_ItemListItemRectTransform, SetupItem, null, true
            );
            onComplete();
            yield return null;
        }
        return _func();
    }

    /// <summary>
    /// The list creator calls this for each row index, which must lie within the entries from the
    /// latest load.
    /// </summary>
    private void SetupItem(int index,
        GameObject itemObject)
    {
        var _item = itemObject.GetComponent<OptionItemListItem>();
        _item.Set(m_ItemListUser[index]);
    }
}
