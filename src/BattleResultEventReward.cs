/*
 * Shows a post-battle sequence of event reward popups. Init stores the reward list, callback and
 * manager, hides the popup and starts one icon-loading coroutine per reward; each load fills that
 * reward's icon and label and records a resource index. Disp then opens the popups one after
 * another and runs the callback after the last. Hide deactivates the object and releases every
 * recorded index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// バトルリザルトイベント報酬「スマレポ」ポップアップ関係
/// </summary>
public class BattleResultEventReward : MonoBehaviour
{
    [SerializeField] PopupEventRewardOpen m_Popup;

    /// <summary>
    /// 全報酬表示後のコールバック
    /// </summary>
    System.Action m_CallBack;
    /// <summary>
    /// Indexと合わせるための格納用
    /// </summary>
    List<ulong> m_IndexList;
    /// <summary>
    /// 報酬情報
    /// </summary>
    List<MenuEntry> m_RewardList;
    const string CNST_MESSAGE_BASE = "[{0}]{1}";
    const int PRESENT_TYPE_CARD = 3;

    BattleResultManager m_BattleResultManager;

    /// <summary>
    /// 初期化して報酬アイコンを読み込む
    /// </summary>
    /// <param name="_callBack"></param>
    public void Init(List<MenuEntry> _rewardList, BattleResultManager _controller, System.Action _callBack = null)
    {
        m_IndexList = new List<ulong>();
        m_RewardList = _rewardList;
        m_CallBack = _callBack;
        m_BattleResultManager = _controller;

        m_Popup.gameObject.SetActive(false);

        LoadIcons();
    }

    void LoadIcons()
    {
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            // The coroutines run on the manager, so they keep going even if Hide deactivates this
            // object.
            this.m_BattleResultManager.StartCoroutine(LoadIcon(m_RewardList[i].Reward, null));
        }
    }

    IEnumerator LoadIcon(RewardPresentData _icon, System.Action _callBack)
    {
        yield return GameDataHub.LoadResourceSprite((AppStrings.ItemCategory)_icon.PresentType, _icon.PresentValue, (path, index, data) =>
        {
            m_IndexList.Add(index);
            _icon.Icon = data;
            if (_icon.PresentType == PRESENT_TYPE_CARD)
            {
                CardData card = MasterDataTable<CardData>.GetRecord(_icon.PresentValue.ToString());
                // A card with a nickname gets a label like "[nickname]name"; a card without one
                // gets just its card name.
                path = string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(CNST_MESSAGE_BASE, card.Nickname, card.CardName);
            }
            _icon.Label = path;
        });

        if (_callBack != null) { _callBack(); }
    }

    /// <summary>
    /// 報酬ポップアップを順に表示
    /// </summary>
    void OpenPopup(int _actionNum)
    {
        // The recursion ends past the last reward, and an empty list runs the callback at once.
        if (_actionNum >= m_RewardList.Count)
        {
            if (m_CallBack != null)
            {
                m_CallBack();
            }
            return;
        }

        // The next popup opens only from this one's close callback, so rewards show strictly in
        // order.
        m_Popup.Open(m_RewardList[_actionNum], () =>
        {
            OpenPopup(_actionNum + 1);
        });
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        for (int i = 0; i < m_IndexList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_IndexList[i]);
        }
    }

    public void Disp()
    {
        OpenPopup(0);
    }
}
