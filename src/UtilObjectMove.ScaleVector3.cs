using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 指定オブジェクトのアルファ値変更をコントロールするスクリプト
/// </summary>
public partial class UtilObjectMove : MonoBehaviour
{

	/// <summary>
	/// 指定のオブジェクトを指定時間かけて指定のスケールへ変化させる関数
	/// </summary>
	/// <param name="targetVal">Target scale.</param>
	/// <param name="time">Time.</param>
	/// <param name="onComplete">On complete.</param>
	public IEnumerator ScaleVector3(Vector3 targetVal, float time, Action onComplete = null)
	{
		// ターゲットの差
		Vector3 valdif = targetVal - this.transform.localScale;
		// 現在値
		Vector3 now = this.transform.localScale;
		Coroutine c = StartCoroutine(TweenHelper.Create(time, (f) =>
		{
			// Start and difference are captured once, so f is a progress value: e.g. scale 1 to
			// target 3 gives 1 + 2 × 0.5 = 2 at f = 0.5.
			this.transform.localScale = now + ( valdif * f );
		}, null));
		// Waiting on the inner coroutine makes onComplete run only after the tween ends.
		yield return c;
		if (onComplete != null) onComplete();
	}


}
