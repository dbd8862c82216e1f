/*
 * Shows a list of daily missions and lets the user claim their rewards either one at a time or all
 * together. Init sets up the shared title and buttons, then, unless the hash carries "cardStatus",
 * starts a coroutine that requests the mission state, builds one item per entry and fades the
 * screen in. Each reward request sends a mission detail ID and a receive type. Its response
 * replaces missionList and rebuilds the items before the caller's finish callback runs. The item
 * array, missionList and the collective-claim button state are shared by these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 日替わりミッションメニューを表すクラス.
public class MissionMenuDaily : MissionMenuBase
{
    [Header("--ミッション項目ルートオブジェ")]
    [SerializeField]
    private RectTransform m_ItemRoot;

    [Header("--ミッション項目プレハブ")]
    [SerializeField]
    private MissionItemDaily m_ItemPrefab;

    [Header("--一括受け取りボタン切り替え用")]
    [SerializeField]
    private SwitchObject m_AllGetButtonSwith;

    /// <summary>
    /// Filled by CreateItemList in the same order as missionList.ItemList, and null until the first
    /// list is built.
    /// </summary>
    private MissionItemDaily[] m_MissionItems;

    /// <summary>
    /// The leading CR LF puts each reward on its own line, and the item-count text is appended to
    /// this format before use; for example, name "Potion" and count 3 give a line starting "Potion
    /// 3".
    /// </summary>
    private const string POPUP_REWARD_FORMAT = "\r\n{0}  {1}";

    // ミッション状態情報応答パラメータが使われる.
    private MainMenuScreen missionList { get; set; }

    private void Start()
    {
    }

    // メニューブロック固有処理.
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextCategory.Menu, "mission_daily_menu_title", string.Empty));
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        CommonUI.ShowHome();
        // With "cardStatus" in the hash, no mission list is requested and only the fade-in runs.
        if (hash.ContainsKey("cardStatus"))
        {
            ScreenManager.FadeIn(null);
        }
        else
        {
            StartCoroutine(InitCoroutine());
        }
    }

    // 一括受け取りボタンが押されたら、受け取れない時は失敗時の効果音を鳴らす.
    public void OnClickGetCollectively()
    {
        if (CanGetAll())
        {
            SoundManager.PlaySE(2u, false);
            // Detail ID 0 is sent with the collective receive type, so no single mission is named.
            ReqReceiveReward(0u, ReceiveType.Collectively, GetRewardCollectively);
        }
        else
        {
            SoundManager.PlaySE(3u, false);
        }
    }

    // 状態取得および項目生成を行うコルーチン.
    private IEnumerator InitCoroutine()
    {
        // Yields the WaitWhile from ReqMissionList, so the coroutine resumes only after the
        // success or error callback clears its flag.
        yield return ReqMissionList();
        // missionList is still null if the first request failed; then no items are built, but the
        // screen still fades in.
        if (missionList != null)
        {
            CreateItemList();
        }
        ScreenManager.FadeIn(null);
    }

    // ミッション状態一覧を要求する.
    private CustomYieldInstruction ReqMissionList()
    {
        // Both callbacks clear this flag, so the returned WaitWhile ends on success and on error
        // alike.
        bool isWaiting = true;
        Hashtable param = new Hashtable();
        param["userID"] = GameDataHub.UserId;
        Api.Request("mission/dailyMissionList", param,
            result =>
            {
                OnSuccessMissionList(result);
                isWaiting = false;
            },
            () =>
            {
                isWaiting = false;
                return null;
            });
        return new WaitWhile(() => isWaiting);
    }

    private void OnSuccessMissionList(object result)
    {
        missionList = new MainMenuScreen(result);
    }

    // 報酬受け取りを要求する.
    private CustomYieldInstruction ReqReceiveReward(uint missionDetailID, ReceiveType receiveType, Action onFinish)
    {
        bool isWaiting = true;
        Hashtable param = new Hashtable();
        param["userID"] = GameDataHub.UserId;
        param["receiveType"] = (int)receiveType;
        param["mstDailyMissionDetailID"] = missionDetailID;
        // The touch guard blocks further input while the request is open and is lifted in both
        // callbacks.
        ScreenManager.TouchGuardEnabled = true;
        Api.Request("mission/receiveDailyMissionReward", param,
            result =>
            {
                // The response is applied and the items are rebuilt before onFinish runs, so
                // onFinish works against the new item array.
                OnSuccessReceiveReward(result);
                if (onFinish != null)
                {
                    onFinish();
                }
                isWaiting = false;
                ScreenManager.TouchGuardEnabled = false;
            },
            () =>
            {
                ScreenManager.TouchGuardEnabled = false;
                isWaiting = false;
                return null;
            });
        return new WaitWhile(() => isWaiting);
    }

    private void OnSuccessReceiveReward(object result)
    {
        missionList = new MainMenuScreen(result);
        CreateItemList();
    }

    // ミッション項目を生成し直す.
    private void CreateItemList()
    {
        // The old item objects are destroyed before the array is replaced, so repeated rebuilds do
        // not stack copies under m_ItemRoot.
        if (m_MissionItems != null)
        {
            for (int i = 0; i < m_MissionItems.Length; i++)
            {
                Destroy(m_MissionItems[i].gameObject);
            }
        }

        m_MissionItems = new MissionItemDaily[missionList.ItemList.Count];
        for (int i = 0; i < m_MissionItems.Length; i++)
        {
            MissionItemDaily item = Instantiate<MissionItemDaily>(m_ItemPrefab);
            // SetParent keeps the world position by default, so local position and scale are reset
            // afterwards to fit the item into the root.
            item.transform.SetParent(m_ItemRoot);
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.Init(missionList.ItemList[i], OnClickGetReward);
            m_MissionItems[i] = item;
        }
        // Switched on only when at least one built item still has a claimable reward.
        m_AllGetButtonSwith.IsOn = CanGetAll();
    }

    private void OnClickGetReward(MissionItemDaily item)
    {
        SoundManager.PlaySE(2u, false);
        // The item's own MissionDetailId is sent with the individual receive type.
        ReqReceiveReward(item.missionData.MissionDetailId, ReceiveType.Individual, () =>
        {
            item.OnGetReward();
            ShowGetRewardPopup(missionList.Title, null);
        });
    }

    private void GetRewardCollectively()
    {
        string rewards = string.Empty;
        // Appends a formatted line for each item whose reward is still claimable and marks that
        // item as received.
        for (int i = 0; i < m_MissionItems.Length; i++)
        {
            if (m_MissionItems[i].canGetReward)
            {
                rewards += string.Format(POPUP_REWARD_FORMAT + TextCatalog.GetText(TextCategory.Menu, "common_item_count_ko", string.Empty), m_MissionItems[i].itemName, m_MissionItems[i].itemNum);
                m_MissionItems[i].OnGetReward();
            }
        }
        PopupManager.ShowMessage(TextCatalog.GetText(TextCategory.Menu, "mission_complete_title", string.Empty), missionList.Title, (Action close) =>
        {
            close();
        }, null);
    }

    private bool CanGetAll()
    {
        // Returns true at the first claimable item, and an empty array gives false.
        for (int i = 0; i < m_MissionItems.Length; i++)
        {
            if (m_MissionItems[i].canGetReward)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Cast to int and sent as receiveType in the reward request.
    /// </summary>
    private enum ReceiveType : int
    {
        Individual = 1,
        Collectively = 2,
    }
}
