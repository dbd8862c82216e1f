/*
 * Builds an area-info popup for one mission and opens it. The reward sprite loads asynchronously,
 * and its callback spawns a reward item and records the loaded id. Mission rows are filled from
 * the area's mission entries, and each check image follows the mission flags. Up to six enemy
 * entries are spawned with type icons. Subtitles are then set and the base popup opens with the
 * enter handler. On destroy, the recorded sprite ids are released, the enemy items are destroyed
 * and the caller's close callback runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class PopupAreaDetail : PopupBase
{
    [SerializeField] Text[] m_MissionText;
    [SerializeField] Image[] m_MissionImage;
    private const string title = "battlemenu_ereainfo_title";
    [SerializeField] UnityUIAtlas m_CommonAtlas;
    [SerializeField] [Header("--報酬アイテム")] GameObject m_Item;
    [SerializeField] [Header("--報酬アイテムの親")] GameObject m_ItemParent;

    [SerializeField] AppearEnemyItem m_AppearEnemyItemPref;
    [SerializeField] GameObject m_AppearEnemyItemParent;

    List<AppearEnemyItem> m_Item2List;
    [SerializeField] Text[] m_SubTitleText;
    List<ulong> m_ImageIdList;

    /// <summary>
    /// エリア情報を表示
    /// </summary>
    public void Open(string _text, MissionData _data, Action _closeCallaback)
    {
        // Created before the coroutine starts so the load callback can add to it and OnDestroy can
        // release from it.
        m_ImageIdList = new List<ulong>();

        StartCoroutine(SpriteLoader.LoadCategorySprite((AppStrings.ItemCategory)_data.Rewards.RewardType, _data.Rewards.RewardValue, (id, enumwnd, sprite) =>
        {
            GameObject obj = Instantiate(m_Item) as GameObject;
            GameHelper.AttachAndReset(m_ItemParent, obj);
            obj.GetComponent<RewardItem>().Init(sprite, _data.Rewards.RewardCount, (AppStrings.ItemCategory)_data.Rewards.RewardType, _data.Rewards.RewardValue);
            m_ImageIdList.Add(id);
        }));

        var m = MissionMaster.FindEntriesInArea(_data.AreaId);
        // When the area has entries, slots past their count are blanked; with none, texts keep
        // their old values but images are still set. m_MissionImage and MissionFlags need at least
        // m_MissionText.Length elements.
        for (int i = 0; i < m_MissionText.Length; i++)
        {
            if (m != null && m.Count > 0)
            {
                string message = String.Empty;
                if (m.Count > i)
                {
                    message = TextKeyResolver.FormatParamText(m[i]);
                }
                m_MissionText[i].text = message;
            }
            m_MissionImage[i].enabled = _data.MissionFlags[i];
        }
        const int maxCount = 6;
        string spriteFormat = "btl_icon_tipe_{0}";
        //敵出現情報
        m_Item2List = new List<AppearEnemyItem>();
        // Caps the enemy list, so eight enemies give six items.
        for (int i = 0; i < _data.EnemyList.Count && i < maxCount; i++)
        {
            AppearEnemyItem item = Instantiate(m_AppearEnemyItemPref);
            // The icon name is built from the color name for the enemy's SecondaryId.
            var spriteName = String.Format(spriteFormat, TextKeyResolver.GetColorNameByCode((int)_data.EnemyList[i].SecondaryId));
            item.Init(m_CommonAtlas.GetSprite(spriteName), _data.EnemyList[i].Text);
            GameHelper.AttachAndReset(m_AppearEnemyItemParent, item.gameObject);
            m_Item2List.Add(item);
        }
        // k_Title has three keys, so m_SubTitleText needs at least three elements.
        for (int i = 0; i < k_Title.Length; i++)
        {
            m_SubTitleText[i].text = TextCatalog.GetText(k_Title[i], string.Empty);
        }
        Open(TextCatalog.GetText(title, string.Empty), OnEnter);

        // 破棄時の処理を登録
        Destroyed += (b) =>
        {
            // Walks the list from last to first.
            int count = m_Item2List.Count - 1;
            for (int i = count; i >= 0; --i)
            {
                Destroy(m_Item2List[i]);
            }

            if (_closeCallaback != null)
                _closeCallaback();
        };
    }

    static readonly string[] k_Title = new string[]
    {
        "battlemenu_ereainfo_reward",
        "battlemenu_ereainfo_spawninfo",
        "battlemenu_ereainfo_mission",
    };

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Null when Open was never called, so there is nothing to release.
        if (m_ImageIdList != null)
        {
            for (int i = 0; i < m_ImageIdList.Count; i++)
            {
                SpriteLoader.ReleaseResource2(m_ImageIdList[i]);
            }
        }
    }

    /// <summary>
    /// 決定ボタンが押下
    /// </summary>
    public void OnEnter()
    {
        // Plays the sound effect before closing.
        SoundManager.PlaySE(6u, false);
        Close();
    }
}
