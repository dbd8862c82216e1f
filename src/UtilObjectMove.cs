/*
 * Plays UI tween effects (fades, moves, scaling, flashes, blinks and shakes) on this object's
 * CanvasGroup and RectTransform by starting coroutines that run TweenHelper.Execute with a
 * per-step callback given t. Each public method sets m_isPlay and starts a wrapper coroutine. The
 * wrapper registers its inner tween in m_nowCol, waits for it, then calls the caller's callback.
 * StopMove stops every registered tween, resets the list and runs any pending m_EndCall, which
 * ShakeObj sets to restore the starting position.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour
{
	CanvasGroup canvasGroup;
	/// <summary>
	/// RectTransform
	/// </summary>
	RectTransform m_RectTra;
	/// <summary>
	/// Set by every public animation method and cleared only by StopMove.
	/// </summary>
	bool m_isPlay = false;
	/// <summary>
	/// While true, Shake starts another round after each out-and-back. When false, Shake runs
	/// m_EndCall instead. StopMove clears it.
	/// </summary>
	bool isShake = false;
	/// <summary>
	/// Run once and then cleared by StopMove; also run by Shake when a round ends with isShake
	/// false.
	/// </summary>
	System.Action m_EndCall;

	/// <summary>
	/// このオブジェクトで実行しているコルーチンのリスト
	/// </summary>
	System.Collections.Generic.List<Coroutine> m_nowCol = new System.Collections.Generic.List<Coroutine>();

	/// <summary>
	/// Fetches the component lazily, so methods called before Start still get it; RequireComponent
	/// ensures one exists.
	/// </summary>
	CanvasGroup m_CanvasGroup
	{
		get
		{
			if (canvasGroup == null)
			{
				canvasGroup = GetComponent<CanvasGroup>();
			}
			return canvasGroup;
		}
		set
		{
			canvasGroup = value;
		}
	}

	void Start ()
	{
		m_CanvasGroup = GetComponent<CanvasGroup>();
		m_RectTra = GetComponent<RectTransform>();
		m_isPlay = true;
	}

	public void FadeIn(float _speed,System.Action _callback = null)
	{
		m_isPlay = true;
		StartCoroutine(FadeCoroutine(_speed, false, _callback));
	}
	public void FadeOut(float _speed,System.Action _callback = null)
	{
		m_isPlay = true;
		StartCoroutine(FadeCoroutine(_speed, true, _callback));
	}
	public void MoveObj(Vector3 _start,Vector3 _end,float _speed,System.Action _callback = null)
	{
		m_isPlay = true;
		StartCoroutine(MoveObjCoroutine(_speed, _start, _end, _callback));
	}

	public void Flash(float _speed,System.Action _call = null,bool _loop = false)
	{
		m_isPlay = true;
		// Starts from fully transparent because FlashCor raises alpha along t.
		m_CanvasGroup.alpha = 0;
		StartCoroutine(FlashCor(_speed, _call, _loop));
	}

	public void ScaleObj(float _speen, Vector3 _size, System.Action _call = null)
	{
		m_isPlay = true;
		StartCoroutine(ScaleObjCoroutine(_speen,_size,_call));
	}

	public void ScaleRotateMoveObj(float _speed,Vector3 _size,Vector3 _angle,Vector3 _startPos, Vector3 _endPos, System.Action _call = null)
	{
		m_isPlay = true;
		StartCoroutine(ScaleRotateMoveObjCoroutine(_speed,_size,_angle,_startPos,_endPos,_call));
	}

	public void ShakeObj(float _x,float _y,float _time,System.Action _call = null)
	{
		m_isPlay = true;
		Vector3 startPos = transform.localPosition;
		// Captures the position at call time so the shake can put the object back where it began.
		m_EndCall = delegate () { 
			transform.localPosition = startPos;
			if (_call != null) _call();
		};
		StartCoroutine(Shake(_x,_y,_time,true));
	}

	public void Blink(float _speed, System.Action _call = null)
	{
		m_isPlay = true;
		StartCoroutine(BlinkCoroutine(_speed, _call));
	}

	public void SetAlpha(float _alpha)
	{
		m_CanvasGroup.alpha = _alpha;
	}

	public void UpDown(Vector3 _start,Vector3 _end,float _speed)
	{
		m_isPlay = true;
		m_CanvasGroup.alpha = 1;
		StartCoroutine(UpDownCoroutine(_start, _end,_speed));
	}

	IEnumerator FadeCoroutine(float _speed,bool _isIn,System.Action _callback)
	{
		if(m_CanvasGroup != null)
		{
			m_CanvasGroup.gameObject.SetActive(true);
			Coroutine co = StartCoroutine(TweenHelper.Execute(_speed, (float t)=> 
			{
				// FadeOut passes true, so alpha follows 1 - t and falls; FadeIn passes false, so
				// alpha follows t and rises.
				m_CanvasGroup.alpha = _isIn ? 1 - t : t;
			}));
			// Registered so StopMove can halt it.
			m_nowCol.Add(co);
			yield return co;
		}
		if (_callback != null) _callback();
	}

	IEnumerator MoveObjCoroutine(float _speed,Vector3 _start,Vector3 _end,System.Action _callback)
	{
		Coroutine co = StartCoroutine(TweenHelper.Execute(_speed, (float t)=> 
		{
			m_RectTra.localPosition = Vector3.Lerp(_start, _end, t);

		}));
		m_nowCol.Add(co);
		yield return co;
		if (_callback != null) _callback();
	}

	IEnumerator FlashCor(float _speed,System.Action _call = null,bool _loop = false)
	{
		Coroutine co = StartCoroutine(TweenHelper.Execute(_speed, (float t)=> 
		{
			m_CanvasGroup.alpha = t;
		}));

		m_nowCol.Add(co);
		yield return co;

		if (_call != null) _call ();
		if (_loop)
		{
			// In loop mode, the finished rise is dropped before the fall from 1 back toward 0
			// starts.
			if(m_nowCol.Contains(co))m_nowCol.Remove(co);
			co = StartCoroutine(TweenHelper.Execute(_speed,(float t)=> {
				m_CanvasGroup.alpha = 1 - t;
			}));
		}
		else
			yield break;

	}

	IEnumerator BlinkCoroutine(float _speed,System.Action _call = null,bool isFade = true)
	{
		Coroutine co = StartCoroutine(TweenHelper.Execute(_speed, (float t) => 
		{
			// The first pass fades out and then back in. Later passes get isFade false and snap
			// instead. For example, with _speed 0.5 the object spends 0.5 s fading out and 0.5 s
			// fading in. It then shows fully for 0.5 s and hides for 0.5 s, repeating until
			// stopped. _call fires after every half.
			m_CanvasGroup.alpha = isFade ? 1 - t : 1;
		}));
		m_nowCol.Add(co);
		yield return co;

		if (_call != null) _call();
		// Finished tweens are removed so the endless cycle does not grow the list.
		m_nowCol.Remove(co);

		co = StartCoroutine(TweenHelper.Execute(_speed,(float t)=> 
		{
			m_CanvasGroup.alpha = isFade ? t : 0;
		}));

		m_nowCol.Add(co);
		yield return co;

		if (_call != null) _call();
		m_nowCol.Remove(co);

		StartCoroutine(BlinkCoroutine(_speed, _call, false));



	}

	IEnumerator ScaleObjCoroutine(float _speed,Vector3 _size,System.Action _call = null)
	{
		Coroutine co = StartCoroutine(TweenHelper.Execute(_speed, (float t) => {
			// Scaling always starts from (1,1,1), not from the current scale.
			m_RectTra.localScale = Vector3.Lerp(new Vector3(1, 1, 1), _size, t);
		}));

		m_nowCol.Add(co);
		yield return co;
		if (_call != null) _call();
	}

	IEnumerator ScaleRotateMoveObjCoroutine(float _speed,Vector3 _size,Vector3 _angle,Vector3 _startPos, Vector3 _endPos,System.Action _call = null)
	{
		// The start rotation is read once. Euler angles are lerped per component, so going from
		// 350 to 10 passes through 180.
		Quaternion startRotate = m_RectTra.rotation;

		Coroutine co = StartCoroutine(TweenHelper.Execute(_speed, (float t) => {
			transform.localScale = Vector3.Lerp(Vector3.one, _size, t);
			transform.eulerAngles = Vector3.Lerp(startRotate.eulerAngles, _angle, t);
			transform.localPosition = Vector3.Lerp(_startPos, _endPos, t);
		}));
		m_nowCol.Add(co);
		yield return co;
		if (_call != null) _call();
	}

	IEnumerator Shake(float _x,float _y,float _time,bool first)
	{
		// A random offset is picked once per round. With v (0,0), x 3 and y -2, the object moves
		// to (3,-2) and then back to (0,0).
		float x = Random.Range(-_x,_x);
		float y = Random.Range(-_y,_y);
		Vector3 v = m_RectTra.localPosition;
		Coroutine co = StartCoroutine(TweenHelper.Execute(_time, (float t)=> 
		{
			m_RectTra.localPosition = Vector3.Lerp(v,new Vector3(v.x + x,v.y + y,v.z),t);
		
		}));

		m_nowCol.Add(co);
		yield return co;
		m_nowCol.Remove(co);

		// The second tween starts from the point the first one reached.
		v = new Vector3(v.x + x, v.y + y, v.z);
		co = StartCoroutine(TweenHelper.Execute(_time,(float t)=> 
		{
			m_RectTra.localPosition = Vector3.Lerp(v, new Vector3(v.x - x, v.y - y, v.z),t);
		}));

		m_nowCol.Add(co);
		yield return co;
		m_nowCol.Remove(co);

		if (isShake) StartCoroutine(Shake(_x, _y, _time, false));
		else m_EndCall.Invoke();
	}

	/// <summary>
	/// アニメーションを停止する
	/// </summary>
	public void StopMove()
	{
		for(int i = 0;i < m_nowCol.Count;i ++)
		{
			// Null entries are skipped.
			if (m_nowCol[i] == null) continue;
			StopCoroutine(m_nowCol[i]);
		}
		// The list is replaced rather than cleared.
		m_nowCol = new System.Collections.Generic.List<Coroutine>();
		m_isPlay = false;
		isShake = false;
		if(m_EndCall != null)
		{
			m_EndCall();
			// Cleared so the end action runs at most once.
			m_EndCall = null;
		}
	}
}
