/*
 * Shows a popup that lists battle rewards as item objects. Init resets state and starts a
 * coroutine on the BattleManager singleton. That coroutine launches one sprite-load coroutine per
 * reward, each writing into the array slot at the reward's position. Once a shared countdown
 * reaches zero, items are built for the slots that got an icon. Taps are ignored until a
 * 1.5-second wait drains in Update. OnOK destroys the items, releases the loaded sprites by id,
 * then runs the end callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultAreaRewardPopup : MonoBehaviour
{
    /// <summary>
    /// Seconds after Init during which OnOK ignores taps.
    /// </summary>
    public const float CONST_FIRST_TAP_WAIT_TIME = 1.5f;
    
    [SerializeField]
    [Header("--報酬アイテム")]
    private GameObject m_Item;

    [Header("--報酬アイテムの親")]
    [SerializeField]
    private GameObject m_ItemParent;

    private Action m_EndCallBack;

    private RewardEntry[] m_RewardDatas;

    private List<GameObject> m_RewardItemList;

    protected float m_TapWaitTime;

    public virtual void Init(List<RewardPresentData> reward_data_list, Action endCallback = null)
    {
        m_EndCallBack = endCallback;
        m_RewardItemList = new List<GameObject>();
        m_EndCallBack = endCallback;

        gameObject.SetActive(true);
        m_TapWaitTime = CONST_FIRST_TAP_WAIT_TIME;
        // One slot per reward, filled at its own index, so display order matches the input even if
        // loads finish out of order.
        m_RewardDatas = new RewardEntry[reward_data_list.Count];

        SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(GetRewadResource(reward_data_list, () =>
        {
            LoadEndDisp();
        }));
    }

    private void LoadEndDisp()
    {
        for (int i = 0; i < m_RewardDatas.Length; i++)
        {
            // Rewards whose sprite never arrived get no item object.
            if (m_RewardDatas[i].Icon != null)
            {
                GameObject reward_item_obj = Instantiate(m_Item);
                GameHelper.AttachAndReset(m_ItemParent, reward_item_obj);
                reward_item_obj.GetComponent<RewardItem>().Init(m_RewardDatas[i].Icon, m_RewardDatas[i].Data.RewardCount, (AppStrings.ItemCategory)m_RewardDatas[i].Data.RewardType, m_RewardDatas[i].Data.RewardValue);
                m_RewardItemList.Add(reward_item_obj);
            }
        }
    }

    private void Update()
    {
        if (m_TapWaitTime > 0)
        {
            // At about 0.016 seconds per frame, the 1.5-second wait lasts roughly 94 frames.
            m_TapWaitTime -= GameTime.DeltaTime;
            if (m_TapWaitTime <= 0)
            {
                // Clamping to zero lets OnOK's greater-than-zero check pass.
                m_TapWaitTime = 0;
            }
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    IEnumerator GetRewadResource(List<RewardPresentData> reward_data_list, Action loadEndCallback)
    {
        // Each load's completion lambda decrements this shared counter; with an empty list the
        // wait is skipped and nothing is shown.
        int loadCompleteCount = reward_data_list.Count;
        for (int i = 0; i < reward_data_list.Count; i++)
        {
            SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(LoadResource(i, reward_data_list[i], () => { loadCompleteCount--; }));
        }

        while (loadCompleteCount > 0) yield return null;

        loadEndCallback();
    }

    private struct RewardEntry
    {
        public ulong Id;
        public string Key;
        public Sprite Icon;
        public RewardPresentData Data;

        public RewardEntry(ulong id, string key, UnityEngine.Sprite icon, RewardPresentData data)
        {
            Id = id;
            Key = key;
            Icon = icon;
            Data = data;
        }

        public void SetContentThree(ulong id, string key, UnityEngine.Sprite icon)
        {
            Id = id;
            Key = key;
            Icon = icon;
        }
    }

    IEnumerator LoadResource(int index, RewardPresentData reward_data, Action loadEndCallback)
    {
        // The slot is pre-filled with id 0 and no icon, so a load that never calls back is skipped
        // by LoadEndDisp and not released by OnOK.
        m_RewardDatas[index] = new RewardEntry(0, string.Empty, null, reward_data);
        yield return GameDataHub.LoadResourceSprite((AppStrings.ItemCategory)reward_data.RewardType, reward_data.RewardValue, delegate (string key, ulong id, Sprite icon)
        {
            // Only id, key and icon change; Data keeps the reward set above.
            m_RewardDatas[index].SetContentThree(id, key, icon);
        });
        loadEndCallback();
    }

    public void OnOK()
    {
        if (m_TapWaitTime > 0)
        {
            return;
        }

        SoundManager.PlaySE(1u, false);

        for (int i = 0; i < m_RewardItemList.Count; i++)
        {
            Destroy(m_RewardItemList[i]);
        }
        m_RewardItemList.Clear();

        for (int i = 0; i < m_RewardDatas.Length; i++)
        {
            // Id 0 marks a slot with no loaded sprite to release.
            if (m_RewardDatas[i].Id != 0)
            {
                SpriteLoader.ReleaseResource2(m_RewardDatas[i].Id);
            }
        }

        if (m_EndCallBack != null)
        {
            m_EndCallBack();
        }
    }
}
