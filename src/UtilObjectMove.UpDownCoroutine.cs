/*
 * Tweens an anchored position from one point to another over the given seconds, then restarts
 * itself with the endpoints swapped.
 */
using UnityEngine;
using System.Collections;
public partial class UtilObjectMove : MonoBehaviour
{
	IEnumerator UpDownCoroutine(Vector3 upPos, Vector3 downPos, float second)
	{
		if (!m_isPlay)
		{
			yield break;
		}
		gameObject.transform.localPosition = upPos;
		var changePos = downPos - upPos;
		// Each progress value offsets upPos by that fraction of the distance, so 0.5 lands halfway
		// to downPos.
		var coroutine = StartCoroutine(TweenHelper.TimerPlay(second, speedRateParam => m_RectTra.anchoredPosition = upPos + changePos * speedRateParam, null));
		m_nowCol.Add(coroutine);
		yield return coroutine;
		// The swapped arguments reverse the leg, and the check at the top stops the cycle once
		// m_isPlay is false.
		StartCoroutine(UpDownCoroutine(downPos, upPos, second));
	}
}
