/*
 * Shows the object, slides its local position in a straight line from a start point toward a
 * target over a set time, then runs an optional callback.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class UtilObjectMove : MonoBehaviour
{
	public IEnumerator MoveTo(Vector3 position, Vector3 targetPosition, float time, Action callBack = null)
	{
		Vector3 startPosition = position;
		gameObject.SetActive(true);
		Vector3 dis = (targetPosition - startPosition) / 1f;
		Coroutine temp = StartCoroutine(TweenHelper.JUpdaterPro(time, delegate (float deltaTime)
		{
			Vector3 localPosition = base.gameObject.transform.localPosition;
			// A parameter of 0.5 places the object halfway between start and target.
			localPosition = startPosition + dis * deltaTime;
			base.gameObject.transform.localPosition = localPosition;
		}, null));
		this.m_nowCol.Add(temp);
		// The callback runs only after the tween coroutine finishes.
		yield return temp;
		if (callBack != null)
		{
			callBack();
		}
		yield break;
	}
}
