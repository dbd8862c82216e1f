/*
 * Tweens the object's local position from a start point to an end point, then passes the swapped
 * pair to UpDownCoroutine. Both paths run only while m_isPlay is set and add the tween to
 * m_nowCol.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour {
	Vector3 defaultPos;
	Vector3 actionPos;
	float actionTime;

	public void ActionMove(){
		if (m_isPlay) {
			// Snapping to defaultPos first makes each call tween from the same point.
			gameObject.transform.localPosition = defaultPos;
			Vector3 distanceVec = actionPos - defaultPos;
			Coroutine col=StartCoroutine(TweenHelper.Lerp (
				actionTime, (float now) => {
					transform.localPosition= Vector3.Lerp(defaultPos,actionPos,now);
				}
			));
			m_nowCol.Add(col );
			StartCoroutine (ReturnAfter (col));
		}
	}
	private IEnumerator ReturnAfter(Coroutine _outward){
		// Yielding the stored Coroutine holds the second leg until the outward tween ends.
		yield return _outward;
		yield return StartCoroutine (UpDownCoroutine (actionPos, defaultPos,actionTime));
	}
	/// <summary>
	/// Nothing runs unless the caller starts this with StartCoroutine, and the second leg is
	/// started but not awaited.
	/// </summary>
	public IEnumerator ChangeActionMove(Vector3 _first,Vector3 _change,float _time){
		if (m_isPlay) {
			gameObject.transform.localPosition = _first;
			Vector3 distanceVec = _change - _first;
			Coroutine col=StartCoroutine(TweenHelper.Lerp (
				_time, (float now) => {
					transform.localPosition= Vector3.Lerp(_first,_change,now);
				}
			));
			m_nowCol.Add(col );
			yield return col;
			StartCoroutine (UpDownCoroutine (_change, _first,_time));
		}
	}
	//shake
	//shake
}
