/*
 * Extends the gauge so that the bar colour follows the remaining ratio whenever the gauge is
 * initialised or its value changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleHPGauge : TestGauge {

    [SerializeField] Image m_HpBar;

    float GreenToYellowValue = 0.5f;
    float YellowToRedValue = 0.25f;

    public override void Init ( float now , float max )
    {
        base.Init( now , max );
        SetBarColor(now, max);
    }

    public override void SetValue( float now )
    {
        base.SetValue( now );
        SetBarColor(now,MaxNum);
    }

    void SetBarColor(float now , float max)
    {
        float gauge_ratio = now / max;

        // Above half is green, above a quarter up to half is yellow, and a quarter or less is red;
        // for example, 30 of 100 gives 0.3, which is yellow.
        if (gauge_ratio > GreenToYellowValue)
        {
            m_HpBar.color = new Color32(40, 180, 0, 255);
        }
        else if (YellowToRedValue < gauge_ratio && gauge_ratio <= GreenToYellowValue)
        {
            m_HpBar.color = new Color32(255, 240, 0, 255);
        }
        else
        {
            m_HpBar.color = new Color32(250, 50, 90, 255);
        }
    }

 }
