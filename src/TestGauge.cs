/*
 * Mirrors a current and maximum value onto a UI Slider. Init sets the slider's range to 0 through
 * max, and SetValue then updates the current value.
 */
using UnityEngine;
using UnityEngine.UI;
public class TestGauge : MonoBehaviour
{
    [SerializeField] Slider m_Gauge = default;//ゲージ
    float m_MaxNum;//最大値
    float m_NowNum;//現在値

    public float MaxNum { get { return m_MaxNum; } }
    public float NowNum { get { return m_NowNum; } }

    //ゲージを初期化
    public virtual void Init(float now, float max)
    {
        m_NowNum = now;
        m_MaxNum = max;

        //最小値、最大値のセット
        m_Gauge.minValue = 0f;
        m_Gauge.maxValue = m_MaxNum;

        //値のセット
        m_Gauge.value = m_NowNum;
    }

    //ゲージの更新
    public virtual void SetValue(float now)
    {
        // The maximum is left as is, so the Slider clamps any value outside 0 to max.
        m_NowNum = now;
        m_Gauge.value = now;
    }
}
