using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Card tile: shows a card sprite or the empty placeholder, and raises the select callback with
/// itself when its button is clicked.
/// </summary>
public class CharaCardItem : MonoBehaviour
{
    /// <summary>
    /// カード画像
    /// </summary>
    [SerializeField, Header("--カード画像")]
    private Image m_CardImage;
    public uint mstCardID { get; private set; }

    /// <summary>
    /// 空カードスプライト
    /// </summary>
    [Header("--空カードスプライト")]
    [SerializeField]
    private Sprite m_EmptySprite = null;

    /// <summary>
    /// フレーム
    /// </summary>
    [SerializeField, Header("--フレーム")]
    private Image m_FrameImage;

    /// <summary>
    /// アルバムラベル
    /// </summary>
    [SerializeField, Header("--アルバムラベル")]
    private Image m_AlbumLabel;

    /// <summary>
    /// ボタン
    /// </summary>
    [SerializeField, Header("--ボタン")]
    private Button m_Button;

    /// <summary>
    /// アルバムかどうか
    /// </summary>
    public bool isAlbum { get { return m_AlbumLabel.enabled; } }

    /// <summary>
    /// 初期化が終わっているかどうか
    /// </summary>
    public bool isInitEnd { get; private set; }

    /// <summary>
    /// カード表示中か
    /// </summary>
    public bool isShowing { get { return m_CardImage.gameObject.activeInHierarchy; } }

    /// <summary>
    /// 選択
    /// </summary>
    private Action<CharaCardItem> m_OnSelect;

    // Use this for initialization
    void Start()
    {
        // The listener is added once in Start, so repeated Init calls only swap the callback.
        m_Button.onClick.AddListener(OnSelect);
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(uint _mstCardID, Sprite _cardSprite, Sprite _frameSprite, Action<CharaCardItem> _onSelect)
    {
        mstCardID = _mstCardID;
        m_OnSelect = _onSelect;

        // カード画像
        if (mstCardID == 0u || _cardSprite == null)
        {
            m_CardImage.sprite = m_EmptySprite;
        }
        else
        {
            m_CardImage.sprite = _cardSprite;
        }

        // フレーム
        m_FrameImage.sprite = _frameSprite ?? m_FrameImage.sprite;

        // Every Init clears the album mark, so callers must set it again afterwards.
        SetAlbumEnable(false);
        // An ID of 0 means no card, so the frame is hidden and the button disabled; a non-zero ID
        // with a null sprite still shows the empty sprite but stays selectable.
        m_FrameImage.enabled = !(mstCardID == 0u);
        m_Button.enabled = !(mstCardID == 0u);
    }

    /// <summary>
    /// アルバムかどうかの設定
    /// </summary>
    /// <param name="enable">有効かどうか</param>
    public void SetAlbumEnable(bool enable)
    {
        m_AlbumLabel.enabled = enable;
    }


    /// <summary>
    /// 表示有効かどうか
    /// </summary>
    /// <param name="enable">有効か</param>
    public void SetDispEnable(bool enable)
    {
        // Toggles the card image's GameObject, which is what isShowing reads.
        m_CardImage.gameObject.SetActive(enable);
    }

    /// <summary>
    /// 選択
    /// </summary>
    private void OnSelect()
    {
        // Clicks before Init, or with a null callback, do nothing.
        if (m_OnSelect != null)
        {
            m_OnSelect(this);
        }
    }
}
