/*
 * Drives a value gauge drawn on a Slider, or else on an Image fill, together with a label that
 * shows the value and the maximum. Initialize sets the value, the maximum and the raw label text.
 * SetValue then adds a delta: it animates the change through a coroutine while the object is
 * active, and applies it at once otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class GageController : MonoBehaviour {

    private const string TXT_KEY_VALUE_FORMAT = "raid_boss_hp_format";
    [SerializeField]
    private Slider m_Slider;
    [SerializeField]
    private Text m_SliderValuelbl;
    [SerializeField]
    private Image m_ImageGuage;
    public long m_Value { get; private set; }
    public long m_MaxValue { get; private set; }

    private Coroutine m_AddGaugeCoroutine;

    private float m_GuageValue
    {
        get
        {
            // The Slider wins when both are assigned; with neither, reads return 0 and writes are
            // dropped.
            if (m_Slider != null)
            {
                return m_Slider.value;
            }
            if (m_ImageGuage != null)
            {
                return m_ImageGuage.fillAmount;
            }
            return 0;
        }
        set
        {
            if (m_Slider != null)
            {
                m_Slider.value = value;
            }
            else if (m_ImageGuage != null)
            {
                m_ImageGuage.fillAmount = value;
            }
        }
    }
    void OnDisable()
    {
        // Disabling the object stops a running tween, so the gauge and the label are snapped to
        // the final value.
        if (m_AddGaugeCoroutine != null)
        {
            m_GuageValue = (float)m_Value / (float)m_MaxValue;
            valueText(m_Value, m_MaxValue);
            m_AddGaugeCoroutine = null;
        }
    }
    public void Initialize(long value, long maxValue, string dispValue)
    {
        m_Value = value;
        m_MaxValue = maxValue;
        var gauge = (float)m_Value / (float)m_MaxValue;
        m_GuageValue = gauge;
        // Here the label shows the caller's text as is, while later updates use the format key.
        m_SliderValuelbl.text = dispValue;
    }
    public void SetValue(long value, float time = 1.0f)
    {
        // Coroutines cannot be started on an inactive object, so the change is applied directly.
        if (!gameObject.activeInHierarchy)
        {
            m_Value += value;
            m_GuageValue = (float)m_Value / (float)m_MaxValue;
            valueText(m_Value, m_MaxValue);
            return;
        }
        var ValueDelta = value;
        // The tween starts from the logical value, so a tween that is cut short jumps to its own
        // target first.
        var StartValue = m_Value;
        var CurrentValue = m_Value;
        m_Value += value;
        if (m_AddGaugeCoroutine != null)
        {
            StopCoroutine(m_AddGaugeCoroutine);
        }
        m_AddGaugeCoroutine = StartCoroutine(TweenHelper.Animate(time, delegate (float t)
        {
            // Example: with value 100, max 200 and a delta of -50, t = 0.5 gives num 75 and a fill
            // of 0.375. The displayed value never goes below 0.
            float num = Mathf.Max(0, StartValue + t * ValueDelta);
            m_GuageValue = num / (float)m_MaxValue;
            CurrentValue = (long)num;
            valueText(CurrentValue, m_MaxValue);
        }, delegate
        {
            m_AddGaugeCoroutine = null;
        }));
    }
    private void valueText(long value, long maxValue)
    {
        // Both numbers are cast to int before they are formatted.
        m_SliderValuelbl.text = string.Format(TextCatalog.GetText(TXT_KEY_VALUE_FORMAT, string.Empty), (int)value, (int)maxValue);
    }
}
