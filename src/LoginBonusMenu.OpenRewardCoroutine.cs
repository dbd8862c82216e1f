/*
 * Shows the login reward popup, waits until it closes, then sets isReady.
 */
using System.Collections;
using UnityEngine;

public partial class LoginBonusMenu : BaseMenu
{
	private IEnumerator OpenRewardCoroutine(
		string RewardTitle,
		EffectData RewardData,
		string RewardMessage)
	{
		yield return PopupManager.ShowPopupLoginReward(RewardTitle, RewardData, RewardMessage).WaitClose();
		// Reached only once the popup's close wait completes.
		isReady = true;
	}
}
