/*
 * Animates the text area and mask group alpha from 1 to 0 via UtilBattle.ChangeValue, and yields
 * until it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInHeal : BattleCutInBase
{
	public IEnumerator CloseTextArea()
	{
		yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.2f, delegate(float v)
		{
			m_TextAreaGroup.alpha = v;
			m_TextMaskGroup.alpha = v;
		}, delegate
		{
			// The second callback deactivates the tap button.
			m_TapButton.gameObject.SetActive(false);
		}));
	}
}
