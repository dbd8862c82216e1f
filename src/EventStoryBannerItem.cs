/*
 * Shows one banner: Init stores its data, sprite and click handler, and a click passes this item
 * back to that handler.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class EventStoryBannerItem : MonoBehaviour
{
    [Header("--バナー画像")]
    [SerializeField]
    private Image m_BannerImage;

    // ボタンクリック時に呼び出されます
    private Action<EventStoryBannerItem> m_OnClick;

    // このバナーが表すデータ
    public IBannerData BannerData { get; private set; }

    public void Init(IBannerData quest, Sprite image, Action<EventStoryBannerItem> onClick)
    {
        BannerData = quest;
        m_OnClick = onClick;
        m_BannerImage.sprite = image;
    }
    /// <summary>
    /// Does nothing if Init was never called or got a null handler.
    /// </summary>
    public void OnClick() { m_OnClick?.Invoke(this); }
}
