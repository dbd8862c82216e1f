/*
 * Steps through the rookie, normal and event bonus groups of the pending response one after
 * another, then loads the main menu, which the OK handler also does directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LoginBonusMenu : BaseMenu
{
	private IEnumerator ResponseRoutine()
	{
		yield return StartCoroutine(this.LoadGroupRoutineB(this.pendingResponse.RookieLoginBonuses, Difficulty.Beginner));
		yield return StartCoroutine(this.LoadGroupRoutineB(this.pendingResponse.NormalLoginBonuses, Difficulty.Normal));
		yield return StartCoroutine(this.LoadGroupRoutineB(this.pendingResponse.EventLoginBonuses, Difficulty.Special));
		// Fades out only when a fade has not already finished, avoiding a second fade.
		if (ScreenManager.CurrentFadeState != ScreenManager.FadeState.FinishFadeOut)
		{
			yield return ScreenManager.FadeOut(null);
		}
		UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
		yield break;
	}

	private IEnumerator OnClickOK()
	{
		UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
		yield break;
	}
}
