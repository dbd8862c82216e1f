/*
 * Shows a fill level by resizing and re-anchoring a child RectTransform (m_GaugeObj) against this
 * object's own RectTransform. The Direction setter pins the child's anchors and pivot to the edge
 * the fill grows from and resets its position. The Amount setter stretches the child along the
 * axis that the current direction selects. After changing Direction, set Amount again so the child
 * is resized along the new axis. With m_GaugeObj unset, both setters only store the value.
 */
using UnityEngine;

/// <summary>
/// ゲージの増減方向を制御するクラス
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(RectTransform))]
public class UIGauge : MonoBehaviour
{
    /// <summary>
    /// ゲージの方向
    /// </summary>
    public enum GaugeFillDirection
    {
        /// <summary>
        /// 左から右に増えていく
        /// </summary>
        LeftToRight,
        /// <summary>
        /// 右から左に増えていく
        /// </summary>
        RightToLeft,
        /// <summary>
        /// 上から下に増えていく
        /// </summary>
        TopToBottom,
        /// <summary>
        /// 下から上に増えていく
        /// </summary>
        BottomToTop
    }

    /// <summary>
    /// ゲージ用オブジェ
    /// </summary>
    [SerializeField]
    [Header("--ゲージ用オブジェ")]
    private RectTransform m_GaugeObj;

    /// <summary>
    /// ゲージの増える方向
    /// </summary>
    [SerializeField]
    [Header("--ゲージの増える方向")]
    private GaugeFillDirection m_Direction;

    /// <summary>
    /// ゲージ量
    /// </summary>
    [Header("--ゲージ量")]
    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float m_Amount;

    /// <summary>
    /// Filled lazily by SelfRect on first use and reused afterwards.
    /// </summary>
    RectTransform m_RectTrans;

    /// <summary>
    /// ゲージ用オブジェを返します
    /// </summary>
    public RectTransform GaugeObject { get { return m_GaugeObj; } }

    /// <summary>
    /// ゲージ量を取得します
    /// </summary>
    public float Amount
    {
        get { return m_Amount; }
        set
        {
            // Out-of-range input is clamped first, so the stored value and the scaling factor stay
            // within 0 to 1.
            m_Amount = Mathf.Clamp01(value);
            if (m_GaugeObj == null) { return; }
            switch (m_Direction)
            {
                case GaugeFillDirection.LeftToRight:
                case GaugeFillDirection.RightToLeft:
                    // Horizontal fill: the width scales with the amount and the height copies this
                    // object's. For example, 0.25 with a sizeDelta of (200, 20) gives (50, 20).
                    m_GaugeObj.sizeDelta = new Vector2(m_Amount * SelfRect.sizeDelta.x, SelfRect.sizeDelta.y);
                    break;
                case GaugeFillDirection.TopToBottom:
                case GaugeFillDirection.BottomToTop:
                    // Vertical fill: the same scaling applied to height instead of width.
                    m_GaugeObj.sizeDelta = new Vector2(SelfRect.sizeDelta.x, m_Amount * SelfRect.sizeDelta.y);
                    break;
            }
        }
    }

    /// <summary>
    /// ゲージの方向
    /// </summary>
    public GaugeFillDirection Direction
    {
        get { return m_Direction; }
        set
        {
            m_Direction = value;
            if (m_GaugeObj == null) { return; }
            switch (m_Direction)
            {
                case GaugeFillDirection.LeftToRight:
                    // Anchor min, anchor max and pivot share one point on the starting edge, so
                    // the child's sizeDelta is its actual size and growth extends away from that
                    // edge.
                    m_GaugeObj.anchorMax = new Vector2(0.0f, 0.5f);
                    m_GaugeObj.anchorMin = new Vector2(0.0f, 0.5f);
                    m_GaugeObj.pivot = new Vector2(0.0f, 0.5f);
                    break;
                case GaugeFillDirection.RightToLeft:
                    m_GaugeObj.anchorMax = new Vector2(1.0f, 0.5f);
                    m_GaugeObj.anchorMin = new Vector2(1.0f, 0.5f);
                    m_GaugeObj.pivot = new Vector2(1.0f, 0.5f);
                    break;
                case GaugeFillDirection.TopToBottom:
                    m_GaugeObj.anchorMax = new Vector2(0.5f, 1.0f);
                    m_GaugeObj.anchorMin = new Vector2(0.5f, 1.0f);
                    m_GaugeObj.pivot = new Vector2(0.5f, 1.0f);
                    break;
                case GaugeFillDirection.BottomToTop:
                    m_GaugeObj.anchorMax = new Vector2(0.5f, 0.0f);
                    m_GaugeObj.anchorMin = new Vector2(0.5f, 0.0f);
                    m_GaugeObj.pivot = new Vector2(0.5f, 0.0f);
                    break;
            }
            // Zeroing the offset puts the child's pivot exactly on the anchor point, flush with
            // the starting edge.
            m_GaugeObj.anchoredPosition = Vector2.zero;
        }
    }

    /// <summary>
    /// 操作対象のRectを返します
    /// </summary>
    public RectTransform SelfRect { get { return m_RectTrans == null ? m_RectTrans = GetComponent<RectTransform>() : m_RectTrans; } }
}
