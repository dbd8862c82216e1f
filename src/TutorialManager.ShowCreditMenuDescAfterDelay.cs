/*
 * Coroutine that waits half a second, then shows a progress description whose callback focuses the
 * target and sets the credit-menu tutorial progress.
 */
using UnityEngine;
using System.Collections;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {
    private IEnumerator ShowCreditMenuDescAfterDelay(object target) {
		yield return new WaitForSeconds (0.5f);
		ShowProgressDescription (() => {
			FocusTarget(target, null, EffectSize.Middle);
			SetFirstProgress (TutorialProgress.CreditMenuDesc, null, true);
		});
	}
}
