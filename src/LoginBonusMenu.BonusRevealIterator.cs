/*
 * Steps through the rewards list one at a time as a coroutine, yielding per reward GFAEJIFMCJH's
 * result, a fade-in, the claim routine, then a fade-out before hiding the letter and advancing
 * index.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class LoginBonusMenu:BaseMenu {
	
	private sealed partial class BonusRevealIterator:System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		public bool MoveNext() {
			int step = state;
			// Clearing state first means a disposed iterator, whose next state is never set,
			// returns false on the following call.
			state = -1;
			switch (step) {
			case 0:
				if (rewards == null) {
					return false;
				}
				index = 0;
				break;
			case 1:
				current = ScreenManager.FadeIn(null);
				if (!disposed) {
					state = 2;
				}
				return true;
			case 2:
				current = menu.StartCoroutine(menu.BonusClaimRoutine(rewards[index], completion));
				if (!disposed) {
					state = 3;
				}
				return true;
			case 3:
				current = ScreenManager.FadeOut(null);
				if (!disposed) {
					state = 4;
				}
				return true;
			case 4:
				menu.m_Letter.Hide();
				index = index + 1;
				break;
			default:
				return false;
			}
			// With two rewards, index runs 0 and 1, then reaches 2 and ends.
			if (index < rewards.Count) {
				current = menu.GFAEJIFMCJH(rewards[index], completion);
				if (!disposed) {
					state = 1;
				}
				return true;
			}
			state = -1;
			return false;
		}
	}
}
