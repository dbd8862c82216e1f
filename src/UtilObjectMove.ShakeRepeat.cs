/*
 * Shakes the object by restarting Shake with a negated offset until the wait time is used up or
 * play stops, then runs the end callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class UtilObjectMove : MonoBehaviour
{
	public IEnumerator Shake(float horizontalRange,float virticalRange,float waitTime,bool isBack){

		if (m_isPlay == false || waitTime < 0 || isShake) {
			if (m_EndCall != null) {
				m_EndCall.Invoke ();
				m_EndCall = null;
			}

			yield break;
		}

		isShake = true;

		float startTime = GameTime.RealtimeSinceStartup;

		Vector3 start = transform.localPosition;

		Vector3 end = start + new Vector3 (horizontalRange, virticalRange, 0);

		Coroutine _cor = StartCoroutine(TweenHelper.IAENOHHLJEI(shakeShakeTimeCount,(x)=>{

			transform.localPosition = Vector3.Lerp(start,end,x);

		}));

		m_nowCol.Add (_cor);

		yield return _cor;

		// Deducting elapsed real time drives waitTime negative, which ends the chain.
		waitTime += startTime - GameTime.RealtimeSinceStartup;

		if (isBack) {
			
			// Doubling centres the swing on the start: an offset of 1 reaches +1, then -2 reaches
			// -1.
			horizontalRange = horizontalRange * 2f;
			virticalRange = virticalRange * 2f;
		}

		// Cleared first, or the next call's guard would stop the chain.
		isShake = false;

		StartCoroutine (Shake(-horizontalRange,-virticalRange,waitTime,false));
	}
}
