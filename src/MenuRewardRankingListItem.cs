/*
 * Shows one reward tier of a ranking list: the rank range, up to five reward icons with their
 * names and counts, and a receive button whose look depends on the record's receive state. Init
 * stores the record, event id and callback, then starts ItemSet, which loads each reward sprite in
 * order and fills the pooled RewardItem views. OnClickButton sends the receive request. On success
 * it marks the record as received, redraws the button and passes the server result and the rewards
 * to the stored callback. Sprite keys gathered while loading are released when the object is
 * destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メニュー報酬ランキング要素
/// </summary>
public class MenuRewardRankingListItem : MonoBehaviour
{
#pragma warning disable

    [SerializeField]
    [Header("--順位")]
    private Text m_RankingText;

    [SerializeField]
    [Header("--受け取りボタン")]
    private Image m_ButtonImage;
    [Header("--受け取りテキスト")]
    [SerializeField]
    private Text m_ButtonText;

    [SerializeField]
    [Header("--受け取りボタン")]
    private Button m_Button;

    [SerializeField]
    [Header("--報酬プレハブ")]
    private GameObject m_RewardItem;

    [SerializeField]
    [Header("--報酬生成親")]
    private GameObject m_ItemParent;

    [SerializeField]
    [Header("--ボタン画像")]
    private Sprite[] m_ButtonSprites;

    private static readonly string RANK_FORMAT = "coop_ranking_format";
    private static readonly int MAX_ITEM_NUM = 5;
    private static readonly string TXT_ID_CROSS = "common_symbol_cross";
    private static readonly int TEXT_SIZE = 16;
    private static readonly float BUTTON_COLOR = 0.8f;
    /// <summary>
    /// Indexed by the receive state's integer value minus one, the same index ButtonSet uses for
    /// m_ButtonSprites, so both arrays must stay in the same order.
    /// </summary>
    private static readonly string[] BUTTON_NAME_FORMATS =
        new string[] {
            "coop_item_receive_notachieve",
            "common_receive",
            "common_receive_already"
        };

#pragma warning restore

    /// <summary>
    /// Collects the key of every sprite loaded by ItemSet. A later Init keeps appending to it, and
    /// OnDestroy releases every key it holds.
    /// </summary>
    List<ulong> m_uKeyList = new List<ulong>();

    private AchieveRecord m_Data;
    private uint m_EventId;
    private List<RewardItem> m_ItemObjList = new List<RewardItem>();
    private Coroutine m_InitCoro;
    private Coroutine m_LoadCoro;
    private Action<System.Object, RewardPresentData[]> m_ReceiveCall;

    /// <summary>
    /// Caches the display name built for each card id, so later loads of the same card skip the
    /// master data lookup.
    /// </summary>
    private Dictionary<uint, string> m_CardNameList = new Dictionary<uint, string>();

    /// <summary>
    /// Builds a two-line name. For example, nickname "A" and card name "B" give "[A]\nB".
    /// </summary>
    private const string SUB_CARD_NAME_FORMAT = "[{0}]\n{1}";

    void OnDestroy()
    {
        for (int i = 0; i < m_uKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_uKeyList[i]);
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(uint _id, AchieveRecord _data, Action<System.Object, RewardPresentData[]> receiveCall)
    {
        // データ格納
        m_Data = _data;
        // ID格納
        m_EventId = _id;

        // 受け取り時のコールバックの格納
        m_ReceiveCall = receiveCall;

        // Stopping both coroutines before a re-init keeps an earlier, unfinished load from writing
        // the previous record's rewards into the reused item views.
        if (m_InitCoro != null)
        {
            StopCoroutine(m_InitCoro);
        }

        // 前の画像読み込みを止める
        if (m_LoadCoro != null)
        {
            StopCoroutine(m_LoadCoro);
        }

        // アイテムを最大まで作る
        if (m_ItemObjList.Count <= 0)
        {
            // The pool is created only on the first Init and reused afterwards, so a re-init never
            // adds more than MAX_ITEM_NUM views.
            for (int i = 0; i < MAX_ITEM_NUM; i++)
            {
                GameObject go = GameObject.Instantiate(m_RewardItem) as GameObject;
                GameHelper.AttachAndReset(m_ItemParent, go);
                m_ItemObjList.Add(go.GetComponent<RewardItem>());
            }
        }

        // ボタンセット
        ButtonSet();
        // 順位格納
        m_RankingText.text = string.Format(TextCatalog.GetText(RANK_FORMAT, string.Empty), GameHelper.FormatWithThousands(_data.StartRank), GameHelper.FormatWithThousands(_data.EndRank));

        // The rank text and the button are set synchronously here, while the reward icons fill in
        // later as their sprites finish loading.
        m_InitCoro = StartCoroutine(ItemSet(_data));
    }

    IEnumerator ItemSet(AchieveRecord _data)
    {
        // アイテムのデータから画像をセット
        for (int i = 0; i < m_ItemObjList.Count; i++)
        {
            // Views beyond the number of presents are hidden. For example, with 3 presents, views
            // 0 to 2 are shown and views 3 and 4 are hidden.
            m_ItemObjList[i].gameObject.SetActive(_data.PresentList.Count > i);
        }

        for (int i = 0; i < _data.PresentList.Count; i++)
        {
            m_LoadCoro = GameDataHub.LoadResourceSprite((AppStrings.ItemCategory)_data.PresentList[i].PresentType, _data.PresentList[i].PresentValue, delegate (string itemName, ulong ukey, Sprite sprite)
            {
                // Type 3 rewards take their label from card master data instead of the loader's
                // itemName, and are set up through the icon-type Init overload with a tap handler
                // that opens a screen for that kind and id.
                if (_data.PresentList[i].PresentType == 3)
                {
                    // スプレッドシートから取ってくる
                    if (!m_CardNameList.ContainsKey(_data.PresentList[i].PresentValue))
                    {
                        CardData _text = MasterDataTable<CardData>.GetRecord(_data.PresentList[i].PresentValue.ToString());
                        // When CardRare is 2, only the card name is shown. Any other rarity gets
                        // the nickname prefix from SUB_CARD_NAME_FORMAT.
                        itemName = (_text.CardRare == 2) ? _text.CardName : string.Format(SUB_CARD_NAME_FORMAT, _text.Nickname, _text.CardName);
                        m_CardNameList.Add(_data.PresentList[i].PresentValue, itemName);
                    }
                    else
                    {
                        itemName = m_CardNameList[_data.PresentList[i].PresentValue];
                    }
                    RewardItem custom = m_ItemObjList[i];
                    Sprite _spr = sprite;
                    int iconType = 1;
                    int _kind = (int)_data.PresentList[i].PresentType;
                    uint _id = _data.PresentList[i].PresentValue;
                    int subId = 0;

                    custom.Init(_spr, iconType, (AppStrings.ItemCategory)_kind, _id, (uint)subId, delegate (uint kind, uint id)
                    {
                        GameDataHub.TransitionToScreen(kind, id, ScreenId.MenuCoopReward, null, null);
                    });

                }
                else
                {
                    m_ItemObjList[i].Init(sprite, _data.PresentList[i].PresentCount, (AppStrings.ItemCategory)_data.PresentList[i].PresentType, _data.PresentList[i].PresentValue);

                }

                m_uKeyList.Add(ukey);

                m_ItemObjList[i].SetTextAnchor(UnityEngine.TextAnchor.UpperCenter);
                m_ItemObjList[i].SetTextSpach(0.6f);

                // 数表示
                m_ItemObjList[i].SetNumText(itemName + " " + TextCatalog.GetText(TXT_ID_CROSS, string.Empty) + GameHelper.FormatWithThousands(_data.PresentList[i].PresentCount));

                // テキストのサイズ
                m_ItemObjList[i].SetTextSize(TEXT_SIZE);

            });

            // Waiting on each load before starting the next one fills the items strictly one after
            // another, in list order.
            yield return m_LoadCoro;
        }
    }


    /// <summary>
    /// 報酬ボタンの状態設定
    /// </summary>
    private void ButtonSet()
    {
        // In these two states the button is hidden entirely, so the sprite and text lookups below
        // run only for the states that show it.
        if (m_Data.ReceiveKind == AppStrings.RewardStatus.CantRecieve ||
            m_Data.ReceiveKind == AppStrings.RewardStatus.NotAchieved)
        {
            m_Button.gameObject.SetActive(false);
        }
        else
        {
            m_Button.gameObject.SetActive(true);

            // 画像
            m_ButtonImage.sprite = m_ButtonSprites[(int)m_Data.ReceiveKind - 1];
            // テキスト
            m_ButtonText.text = TextCatalog.GetText(BUTTON_NAME_FORMATS[(int)m_Data.ReceiveKind - 1], string.Empty);

            // テキストの色
            Color col = Color.white;
            // A received reward keeps a visible button with its text at 0.8 alpha. The button
            // stays pressable only in the NotReceiveYet state.
            if (m_Data.ReceiveKind == AppStrings.RewardStatus.AlreadyRecieve)
            {
                col.a = BUTTON_COLOR;
            }
            m_ButtonText.color = col;

            // ボタンを押せるかどうか
            m_Button.enabled = (m_Data.ReceiveKind == AppStrings.RewardStatus.NotReceiveYet);
        }
    }

    /// <summary>
    /// ボタンを押したら
    /// </summary>
    public void OnClickButton()
    {
        SoundManager.PlaySE(2u, false);

        Hashtable table = new Hashtable();
        // The request identifies the event, the reward being received (achieveID) and a fixed
        // achieveType of 2.
        table["mstEventRaidID"] = m_EventId;
        table["achieveType"] = 2;
        table["achieveID"] = m_Data.AchieveId;

        Api.Request("eventRaid/receiveReward", table, delegate (System.Object result)
        {
            // Runs only in the success callback. The state is updated locally before ButtonSet, so
            // the button switches to its received look without reloading the record.
            m_Data.ReceiveKind = AppStrings.RewardStatus.AlreadyRecieve;

            ButtonSet();
            // 報酬を受け取ったときのコールバック
            m_ReceiveCall(result, m_Data.PresentList.ToArray());
        }, null);
    }

}
