/*
 * Repeatedly fades a CanvasGroup's alpha, flipping direction each cycle, until m_isPlay is false;
 * each tween is recorded in m_nowCol.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class UtilObjectMove : MonoBehaviour
{
	public IEnumerator BlinkCoroutine(float fTime, Action isFinish, bool IsChanged = false)
	{
		Coroutine coroutine = null;
		if (!m_isPlay)
		{
			yield break;
		}
		while (m_CanvasGroup == null)
		{
			yield return null;
		}
		coroutine = StartCoroutine(TweenHelper.Tween(fTime, delegate(float t)
		{
			float alpha = m_CanvasGroup.alpha;
			// Alpha is t when IsChanged is false and 1 minus t when true.
			alpha = ((!IsChanged) ? t : (1f - t));
			m_CanvasGroup.alpha = alpha;
		}, null));
		m_nowCol.Add(coroutine);
		yield return coroutine;
		if (isFinish != null)
		{
			isFinish();
		}
		IsChanged = ((IsChanged != true) ? true : false);
		// Restarts as a new coroutine with the flipped direction; the m_isPlay check at the top is
		// what ends the chain.
		StartCoroutine(BlinkCoroutine(fTime, isFinish, IsChanged));
	}
}
