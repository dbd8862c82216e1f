/*
 * Shows one reward entry. Init either shows a card thumbnail or the plain image, and writes the
 * count label as the text looked up for TEXT_ID_CROSS followed by the count with thousands
 * grouping. The card thumbnail is created from m_CardPrefab the first time a card is shown, then
 * kept in m_Card and reused. Each path toggles the card object and the image's parent so that only
 * one of them is visible. The remaining setters change the frame sprite and size and the count
 * label's font size, alignment and line spacing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardItem : MonoBehaviour
{
    private const string TEXT_ID_CROSS = "common_symbol_cross";

    [SerializeField]
    private BattleCardThum m_CardPrefab;
    [SerializeField]
    private Text m_Num;
    [SerializeField]
    private Image m_Image;
    [SerializeField]
    private Text m_ItemName;
    [SerializeField]
    private Image m_Frame;

    private BattleCardThum m_Card;

    public void Init(Sprite image, int num, AppStrings.ItemCategory type, uint presentId)
    {
        gameObject.SetActive(true);

        if (m_ItemName != null)
        {
            m_ItemName.text = string.Empty;
        }

        if (m_Num != null)
        {
            // The count's parent container is hidden when num is zero or negative, though the
            // label text is still written below.
            m_Num.transform.parent.gameObject.SetActive(0 < num);
        }

        switch (type)
        {
            case AppStrings.ItemCategory.Card:
                // The thumbnail is created only once per RewardItem, so later Init calls reuse the
                // same instance.
                if (m_Card == null)
                {
                    m_Card = Object.Instantiate(m_CardPrefab, transform);
                    // The new child's local transform is reset so it sits at the item's origin.
                    GameHelper.ResetLocalTransform(m_Card.transform);
                }
                // Card cost is looked up by presentId, and presentId is also passed as the card's
                // id.
                m_Card.Init(image, false, GameDataHub.GetCardCost(presentId), presentId, 0, 0, null, 1, 0, null);
                SetNumText(TextCatalog.GetText(TEXT_ID_CROSS, string.Empty) + GameHelper.FormatWithThousands(num));
                m_Card.gameObject.SetActive(true);
                m_Image.transform.parent.gameObject.SetActive(false);
                break;

            case AppStrings.ItemCategory.Item:
                m_Image.sprite = image;
                SetNumText(TextCatalog.GetText(TEXT_ID_CROSS, string.Empty) + GameHelper.FormatWithThousands(num));
                m_Image.transform.parent.gameObject.SetActive(true);
                // m_Card exists only after a card has been shown once, so it is checked before it
                // is hidden.
                if (m_Card)
                {
                    m_Card.gameObject.SetActive(false);
                }
                break;

            default:
                m_Image.sprite = image;
                SetNumText(TextCatalog.GetText(TEXT_ID_CROSS, string.Empty) + GameHelper.FormatWithThousands(num));
                m_Image.transform.parent.gameObject.SetActive(true);
                if (m_Card)
                {
                    m_Card.gameObject.SetActive(false);
                }
                break;
        }
    }
    //스토리카드획득용
    public void Init(Sprite _img, int _num, AppStrings.ItemCategory _type, uint mstCardId, uint userId, System.Action<uint, uint> onLongClickCallback = null)
    {
        // This overload always takes the card path whatever _type is, and forwards userId and the
        // optional long-click callback to the card thumbnail.
        gameObject.SetActive(true);

        if(m_ItemName != null)
        {
            m_ItemName.text = string.Empty;
        }

        if (m_Num != null)
        {
            m_Num.transform.parent.gameObject.SetActive(0 < _num);
        }

        if (m_Card == null)
        {
            m_Card = Object.Instantiate(m_CardPrefab, transform);
            GameHelper.ResetLocalTransform(m_Card.transform);
        }
        m_Card.Init(_img, false, GameDataHub.GetCardCost(mstCardId), mstCardId, userId, 0, onLongClickCallback, 2, 0, null);
        SetNumText(TextCatalog.GetText(TEXT_ID_CROSS, string.Empty) + GameHelper.FormatWithThousands(_num));
        m_Card.gameObject.SetActive(true);
        m_Image.transform.parent.gameObject.SetActive(false);
    }

    public void SetFrame(Sprite frame, Vector2 size)
    {
        m_Frame.sprite = frame;
        m_Frame.rectTransform.sizeDelta = size;
    }

    public void SetNumText(string _text)
    {
        // Null-checked here, while the text style setters below use m_Num directly.
        if (m_Num != null)
        {
            m_Num.text = _text;
        }
    }

    public void SetTextSize(int size)
    {
        m_Num.fontSize = size;
    }

    public void SetTextAnchor(TextAnchor achcor)
    {
        m_Num.alignment = achcor;
    }
    public void SetTextSpach(float spach)
    {
        m_Num.lineSpacing = spach;
    }
}
