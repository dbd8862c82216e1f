/*
 * Extends the gauge with a text label that shows "now/max" and is refreshed on init and on every
 * value change.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleHealGauge : TestGauge {
    [SerializeField] Text m_HealPointText;

	public override void Init ( float now , float max )
	{
		base.Init( now , max );
        m_HealPointText.text = now.ToString() + "/" + max.ToString();
	}

	public override void SetValue( float now ){
		base.SetValue (now);
        m_HealPointText.text = now.ToString() + "/" + MaxNum.ToString();
    }
}
