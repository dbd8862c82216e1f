using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour {
	public void ActionMove(){
		if (m_isPlay) {
			// Snaps to the start so a repeated call begins from defaultPos.
			gameObject.transform.localPosition = defaultPos;
			Vector3 distanceVec = actionPos - defaultPos;
			Coroutine col=StartCoroutine(TweenHelper.Lerp (
				actionTime, (float now) => {
					transform.localPosition= Vector3.Lerp(defaultPos,actionPos,now);
				}
			));
			m_nowCol.Add(col );
			StartCoroutine (UpDownCoroutine (actionPos, defaultPos,actionTime));
		}
	}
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
	public IEnumerator UpDownCoroutine(Vector3 _first,Vector3 _change,float _time){
		Vector3 distanceVec = _change - _first;
		Coroutine col=StartCoroutine(TweenHelper.Lerp (
			_time, (float now) => {
				transform.localPosition= Vector3.Lerp(_first,_change,now);
			}
		));
		m_nowCol.Add(col );
		yield return col;
		// Fires only after the return motion finishes, then clears so it never repeats.
		if (m_EndCall != null) {
			m_EndCall();
			m_EndCall = null;
		}

	}
	//shake
	/// <summary>
	/// UIを指定して揺らす
	/// </summary>
	/// <param name="_hSwayLength"> 横の振れ幅 </param>
	/// <param name="_vSwayLength"> 縦の振れ幅 </param>
	/// <param name="_time"> 揺らしている時間 </param>
	/// <param name="_fixed"> 振れ方向を反転させるか </param>
	public IEnumerator Shake( float _hSwayLength, float _vSwayLength, float _time = 0.3f, bool _fixed = true ) 
	{
		// A shake that cannot start or has run out still fires and clears the end callback, so it
		// runs at most once.
		if (!m_isPlay || _time < 0.1f || isShake ) {
			if (m_EndCall != null) {
				m_EndCall ();
				m_EndCall = null;
			}
			yield break;
		}
		isShake = true;
		var time = GameTime.RealtimeSinceStartup;
		Vector3 position = gameObject.transform.localPosition;
		Vector3 target = position + new Vector3( _hSwayLength, _vSwayLength, 0);

		Coroutine col=StartCoroutine (TweenHelper.Lerp (0.05f, (float v) => {
			transform.localPosition = Vector3.Lerp(position, target, v );
		},null));

		m_nowCol.Add(col );
		yield return col;
		// Subtracting elapsed real time makes the total shake duration bounded; e.g. 0.3 s with a
		// 0.05 s step leaves about 0.25 s for the next call, which ends once it drops under 0.1 s.
		_time-=GameTime.RealtimeSinceStartup-time;
		// Flipping the offsets makes each step swing back the other way; without it the element
		// keeps drifting one direction.
		if (_fixed) {
			_hSwayLength=-_hSwayLength;
			_vSwayLength=-_vSwayLength;
		}
		// Cleared before recursing so the next step passes the isShake guard.
		isShake=false;
		StartCoroutine (Shake(_hSwayLength,_vSwayLength,_time,_fixed));
	}
	//shake
}
