/**
* @file UtilObjectMove.cs
* @brief Utility script to help objects move in various ways.
*
* @ingroup EZGUI
*/
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

/**
 * @ingroup Training
 * @ingroup UtilObjectMove
 * @brief Utility script to help objects move in various ways.
 */
[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour
{
	/**
	 * @ingroup UtilObjectMove
	 * @brief Moves the GameObject. WIP; NEVER USE!
	 * @param _startingPoint The starting point of the GameObject
	 * @param _endPoint The ending point of the GameObject
	 * @param _duration How long it will take for this function to run
	 * @param _onCompleteFx The function to run once this finishes
	 */
	public void MoveObject(Vector3 _startingPoint, Vector3 _endPoint, float _duration, Action _onCompleteFx) {
		StartCoroutine(CrMoveObject(_startingPoint, _endPoint, _duration, _onCompleteFx));
	}
	IEnumerator CrMoveObject(Vector3 _startingPoint, Vector3 _endPoint, float _duration, Action _onCompleteFx) {
		Vector3 startingPos = _startingPoint;
		Vector3 finalPos = _endPoint;
		Vector3 fixedPosition = (finalPos - startingPos);
		// The change is worked out once as end minus start. With start (0,0,0), end (2,4,0) and
		// interp 0.5, the result is (1,2,0).
		Coroutine anim = StartCoroutine(TweenHelper.DoFxOverTime(_duration, delegate(float interp) {
			this.transform.localScale = startingPos + (fixedPosition * interp);
		}));
		// Waiting on the nested coroutine holds the completion callback until the tween coroutine
		// finishes. If this object is disabled or destroyed first, the callback never runs.
		yield return anim;

		// A null callback is allowed and is skipped.
		if (_onCompleteFx != null)
			_onCompleteFx();
	}

	/**
	 * @ingroup UtilObjectMove
	 * @brief Makes the growing animation
	 * 
	 * This function moves the object to its full scale right from its small size; imagine the Pokeball pops up once its 
	 * unlocked and now active.
	 * @param _destinationScale Destination scale for the GameObject
	 * @param _explodeTime How long the function will still run
	 * @param _onCompleteFx The function to run once this has finished running
	 */
	public void GrowingAnimation(Vector3 _destinationScale, float _explodeTime, Action _onCompleteFx) {
		StartCoroutine(CrGrowingAnimation(_destinationScale, _explodeTime, _onCompleteFx));
	}
	IEnumerator CrGrowingAnimation(Vector3 _destinationScale, float _explodeTime, Action _onCompleteFx) {
		// The start scale is read when the coroutine starts, not when the animation was planned. A
		// second call made while an earlier one is still running starts from the half-grown scale,
		// and both tweens then write localScale every frame.
		Vector3 fixedPosition = _destinationScale - this.transform.localScale; // Grow to the destination scale (if still unclear, treat it as grow to full size)
		Vector3 startingPos = this.transform.localScale;
		Coroutine anim = StartCoroutine(TweenHelper.DoFxOverTime(_explodeTime, delegate(float interp) {
			this.transform.localScale = startingPos + (fixedPosition * interp);
		}));
		yield return anim;

		if (_onCompleteFx != null)
			_onCompleteFx();
	}
	/**
	 * @ingroup UtilObjectMove
	 * @brief Opens the kiosk
	 * @param _destinationScale The destination scale of the kiosk
	 * @param _explodeTime How much the animation will be
	 * @param _onCompleteFx The function to run once this has finished running
	 */
	public void OpenUpKiosk(Vector3 _destinationScale, float _explodeTime, Action _onCompleteFx) {
		StartCoroutine(CrOpenUpKiosk(_destinationScale, _explodeTime, _onCompleteFx));
	}
	IEnumerator CrOpenUpKiosk(Vector3 _destinationScale, float _explodeTime, Action _onCompleteFx) {
		// This works the same way as the growing animation, so opening the kiosk while a close is
		// still running starts from the partly closed scale.
		Vector3 fixedPosition = _destinationScale - this.transform.localScale; // Grow to the destination scale (if still unclear, treat it as grow to full size)
		Vector3 startingPos = this.transform.localScale;
		Coroutine anim = StartCoroutine(TweenHelper.DoFxOverTime(_explodeTime, delegate(float interp) {
			this.transform.localScale = startingPos + (fixedPosition * interp);
		}));
		yield return anim;

		if (_onCompleteFx != null)
			_onCompleteFx();
	}

	/**
	 * @ingroup UtilObjectMove
	 * @brief Shrinks the kiosk
	 * @param _destinationScale The scale that you want the kiosk to be closed to
	 * @param _closeTime The duration of the animation
	 * @param _onCompleteFx The function to run once this is done running
	 */
	public void CloseKiosk(Vector3 _destinationScale, float _closeTime, Action _onCompleteFx) {
		StartCoroutine(CrCloseKiosk(_destinationScale, _closeTime, _onCompleteFx));
	}
	IEnumerator CrCloseKiosk(Vector3 _destinationScale, float _closeTime, Action _onCompleteFx) {
		// Passing a destination scale of (0,0,0) shrinks the kiosk to nothing, but the GameObject
		// stays active.
		Vector3 fixedPosition = _destinationScale - this.transform.localScale;
		Vector3 startingPos = this.transform.localScale;
		Coroutine anim = StartCoroutine(TweenHelper.DoFxOverTime(_closeTime, delegate(float interp) {
			this.transform.localScale = startingPos + (fixedPosition * interp);
		}));
		yield return anim;
		// The callback runs on the frame the tween finishes. The extra frame after it only delays
		// the end of this coroutine.
		if (_onCompleteFx != null)
			_onCompleteFx();

		yield return null;
	}

	/**
	 * @ingroup UtilObjectMove
	 * @brief Moves the object from _destinationRotation to _destinationScale, while also moving it from _startingPoint to _endPoint
	 * @param _destinationScale The scale that you want the object to be at
	 * @param _startingPoint The object's _startingPoint
	 * @param _endPoint The object's _endPoint
	 * @param _destinationRotation The local euler angle that you want the object to be at.
	 * @param _explodeTime Duration of the animation
	 * @param _onCompleteFx The function to run once all this ends
	 */
	public void moveScaleRotate(Vector3 _destinationScale, Vector3 _startingPoint, Vector3 _endPoint, Vector3 _destinationRotation, float _explodeTime, Action _onCompleteFx) {
		StartCoroutine(CrmoveScaleRotate(_destinationScale, _startingPoint, _endPoint, _destinationRotation, _explodeTime, _onCompleteFx));
	}
	IEnumerator CrmoveScaleRotate(Vector3 _destinationScale, Vector3 _startingPoint, Vector3 _endPoint, Vector3 _destinationRotation, float _explodeTime, Action _onCompleteFx) {
		// Scale and rotation start from the transform's current values, but position starts from
		// _startingPoint. If that point differs from the current localPosition, the object jumps
		// there on the first frame.
		Vector3 fixedPositionScale = _destinationScale - this.transform.localScale;
		Vector3 startingPosScale = this.transform.localScale;
		Vector3 startingPosPoint = _startingPoint;
		Vector3 finalPosPoint = _endPoint;
		Vector3 fixedPositionPoint = (finalPosPoint - startingPosPoint);

		// Rotation is blended per Euler component with no wrapping, so going from 350 to 10
		// degrees on one axis gives a change of -340, and the object spins almost a full turn
		// backwards instead of 20 degrees forward.
		Vector3 fixedRotate = _destinationRotation - this.transform.localEulerAngles;
		Vector3 startingRotate = this.transform.localEulerAngles;

		Coroutine anim = StartCoroutine(TweenHelper.DoFxOverTime(_explodeTime, delegate(float interp) {
			this.transform.localScale = startingPosScale + (fixedPositionScale * interp);
			// All three properties are written in each step, so any other code that changes scale,
			// rotation or position during the tween is overwritten until the tween ends.
			this.transform.localEulerAngles = startingRotate + (fixedRotate * interp);
			this.transform.localPosition = startingPosPoint + (fixedPositionPoint * interp);
		}));
		yield return anim;
		
		if (_onCompleteFx != null)
			_onCompleteFx();
		
		yield return null;
	}


	public void Shrink(Vector3 _destinationScale, float _explodeTime, Action _onCompleteFx) {
		StartCoroutine(CrShrink(_destinationScale, _explodeTime, _onCompleteFx));
	}
	IEnumerator CrShrink(Vector3 _destinationScale, float _explodeTime, Action _onCompleteFx) {
		// The destination does not have to be smaller, because the same formula grows the object
		// when _destinationScale is larger than the current scale.
		Vector3 fixedPosition = _destinationScale - this.transform.localScale;
		Vector3 startingPos = this.transform.localScale;
		Coroutine anim = StartCoroutine(TweenHelper.DoFxOverTime(_explodeTime, delegate(float interp) {
			this.transform.localScale = startingPos + (fixedPosition * interp);
		}));
		yield return anim;

		if (_onCompleteFx != null)
			_onCompleteFx();
	}
}
