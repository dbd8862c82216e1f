/*
 * A Unity list row that shows one achievement reward: its point border, a reward thumbnail with a
 * name and count, and a receive button whose look follows the entry's receive status. Init stores
 * the entry, mode, event id and callback, draws the button, creates the thumbnail item on first
 * use, then starts an asynchronous sprite load that fills the thumbnail and name. A click sends a
 * receive request, and its callback passes the result and payload on, then marks the row received
 * and redraws the button. Sprite keys collected by loads are released when the object is
 * destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuRewardListItem : MonoBehaviour
{
    public enum RewardListMode
    {
        All = 0,
        Point = 1,
        Ranking = 2
    }

    [SerializeField]
    [Header("--ポイントテキスト")]
    private Text m_PtText;

    [Header("--名前テキスト")]
    [SerializeField]
    private Text m_NameText;

    [Header("--受け取りボタン")]
    [SerializeField]
    private Image m_ButtonImage;

    [Header("--受け取りテキスト")]
    [SerializeField]
    private Text m_ButtonText;

    [SerializeField]
    [Header("--受け取りボタン")]
    private Button m_Button;

    [Header("--サムネ表示の親オブジェクト")]
    [SerializeField]
    private GameObject m_RewardParent;

    [SerializeField]
    [Header("--ボタン画像")]
    private Sprite[] m_ButtonSprites;

    private AchievementEntry m_Data;

    private Coroutine m_LoadCoro;

    private RewardItem m_RewardItem;

    private RewardListMode m_Type;

    private uint m_EventId;

    private Action<object, RewardPresentData[]> m_ReceiveCall;

    /// <summary>
    /// Keys handed back by each sprite-load callback, kept so OnDestroy can release them.
    /// </summary>
    private List<ulong> m_uKeyList = new List<ulong>();

    /// <summary>
    /// Indexed by ReceiveType - 1, so status 1 maps to index 0; the order must match
    /// m_ButtonSprites.
    /// </summary>
    private static readonly string[] BUTTON_TEXT = new string[3]
    {
        "coop_item_receive_notachieve",
        "common_receive",
        "common_receive_already"
    };

    public static readonly string BUTTON_COLOR_GREY = "#b4b4b4ff";

    private static readonly string PT_TEXT_FORMAT = "coop_allpoint_point_text";

    private static readonly string COUNT_TEXT_FORMAT = "common_symbol_cross";

    private static readonly float BUTTON_RECIVED_COLOR = 0.8f;

    private const string SUB_CARD_NAME_FORMAT = "[{0}]{1}";

    /// <summary>
    /// Caches built card names by present value, so the card record lookup and formatting run once
    /// per card.
    /// </summary>
    private Dictionary<uint, string> m_CardNameList = new Dictionary<uint, string>();

    private void OnDestroy()
    {
        // Releases every collected key, including those from loads started by earlier Init calls
        // on this row.
        for (int i = 0; i < m_uKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_uKeyList[i]);
        }
    }

    public void Init(uint eventId, AchievementEntry _data, RewardListMode type, Action<object, RewardPresentData[]> receiveCall)
    {
        m_Data = _data;
        m_ReceiveCall = receiveCall;
        m_Type = type;
        m_EventId = eventId;
        m_PtText.text = string.Format(TextCatalog.GetText(PT_TEXT_FORMAT, string.Empty), GameHelper.FormatWithThousands(_data.BorderCount));
        ButtonSet();
        // Init may run again on the same row; the existing thumbnail instance is then reused
        // rather than created again.
        if (m_RewardItem == null)
        {
            GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("MenuPrefabs/RewardItem")) as GameObject;
            GameHelper.AttachAndReset(m_RewardParent, obj);
            m_RewardItem = obj.GetComponent<RewardItem>();
        }
        ItemInit(_data);
    }

    private void ItemInit(AchievementEntry _data)
    {
        // Stops the previous load so an earlier Init's load does not keep running alongside the
        // new one.
        if (m_LoadCoro != null)
        {
            StopCoroutine(m_LoadCoro);
        }
        m_LoadCoro = GameDataHub.LoadResourceSprite((AppStrings.ItemCategory)_data.Payload.PresentType, _data.Payload.PresentValue, delegate (string assetName, ulong index, Sprite sp)
        {
            // For card rewards, the asset name is replaced by the card name: rarity 2 uses the
            // plain name, others use SUB_CARD_NAME_FORMAT, e.g. nickname "A" and name "B" give
            // "[A]B".
            if (_data.Payload.PresentType == 3)
            {
                if (!m_CardNameList.ContainsKey(_data.Payload.PresentValue))
                {
                    CardData cardData = MasterDataTable<CardData>.GetRecord(_data.Payload.PresentValue.ToString());
                    assetName = ((cardData.CardRare == 2) ? cardData.CardName : string.Format(SUB_CARD_NAME_FORMAT, cardData.Nickname, cardData.CardName));
                    m_CardNameList.Add(_data.Payload.PresentValue, assetName);
                }
                else
                {
                    assetName = m_CardNameList[_data.Payload.PresentValue];
                }
            }
            // Skips drawing when the row has since been given another entry, but still records the
            // key below so it is released.
            if (m_Data.AchieveId == _data.AchieveId)
            {
                if (_data.Payload.PresentType == 3)
                {
                    // Card thumbnails get a tap handler that passes the two ids it receives, with
                    // the MenuCoopReward screen id, to the screen transition.
                    m_RewardItem.Init(sp, 0, (AppStrings.ItemCategory)_data.Payload.PresentType, _data.Payload.PresentValue, 0u, delegate (uint firstId, uint secondId)
                    {
                        GameDataHub.TransitionToScreen(firstId, secondId, ScreenId.MenuCoopReward, null, null);
                    });
                }
                else
                {
                    m_RewardItem.Init(sp, 0, (AppStrings.ItemCategory)_data.Payload.PresentType, _data.Payload.PresentValue);
                }
                // Name, two spaces, the catalog's count symbol, then the present count with
                // thousands grouping.
                m_NameText.text = assetName + "  " + TextCatalog.GetText(COUNT_TEXT_FORMAT, string.Empty) + GameHelper.FormatWithThousands(_data.Payload.PresentCount);
            }
            m_uKeyList.Add(index);
        });
    }

    private void ButtonSet()
    {
        m_ButtonImage.sprite = m_ButtonSprites[(int)(m_Data.ReceiveType - 1)];
        m_ButtonText.text = TextCatalog.GetText(BUTTON_TEXT[(int)(m_Data.ReceiveType - 1)], string.Empty);
        // Starts white; not-achieved turns grey, already-received keeps white with alpha 0.8.
        Color white = Color.white;
        if (m_Data.ReceiveType == AppStrings.RewardStatus.NotAchieved)
        {
            ColorUtility.TryParseHtmlString(BUTTON_COLOR_GREY, out white);
        }
        else if (m_Data.ReceiveType == AppStrings.RewardStatus.AlreadyRecieve)
        {
            white.a = BUTTON_RECIVED_COLOR;
        }
        m_ButtonText.color = white;
        // Only the not-yet-received status leaves the button enabled.
        m_Button.enabled = m_Data.ReceiveType == AppStrings.RewardStatus.NotReceiveYet;
    }

    public void OnButtonClocked()
    {
        SoundManager.PlaySE(2u, false);
        Hashtable hashtable = new Hashtable();
        // The mode is sent as its integer value: All 0, Point 1, Ranking 2.
        hashtable["achieveType"] = (int)m_Type;
        hashtable["achieveID"] = m_Data.AchieveId;
        hashtable["mstEventRaidID"] = m_EventId;
        Api.Request("eventRaid/receiveReward", hashtable, delegate (object result)
        {
            // The callback receives just this entry's payload, wrapped in a one-element array.
            RewardPresentData[] obj = new RewardPresentData[1] { m_Data.Payload };
            m_ReceiveCall(result, obj);
            // The status is set locally after the callback, so ButtonSet switches to the received
            // look and disables the button.
            m_Data.ReceiveType = AppStrings.RewardStatus.AlreadyRecieve;
            ButtonSet();
        }, null);
    }
}
