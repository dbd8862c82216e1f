/*
 * Plays five sound effects in a fixed order from a coroutine, spaced by timed waits; it runs only
 * when started through StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Problem_69(){
		SoundManager.PlaySE (1015);
		// Each wait counts from the previous effect, so the five effects start at 0, 1.5, 2.0, 2.1
		// and 2.9 seconds.
		yield return new WaitForSeconds(1.5f);
		SoundManager.PlaySE (1016);
		yield return new WaitForSeconds(0.5f);
		SoundManager.PlaySE (1017);
		yield return new WaitForSeconds(0.1f);
		SoundManager.PlaySE (1018);
		yield return new WaitForSeconds(0.8f);
		SoundManager.PlaySE (1019);
	}
}
