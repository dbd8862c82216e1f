/*
 * Ends a story scene as a coroutine by stopping all sound, removing characters and effects (behind
 * an optional end-text fade in and out), then invoking the stored callback once.
 */
using UnityEngine;
using System.Collections;

public partial class StoryScenario : MonoBehaviour
{
	//********************************//
	//*********EndText Command*********//
	//********************************//
	public IEnumerator EndText_001010901()
	{
		SoundManager.StopAllSE(false, 3.0f);
		SoundManager.StopAllVoice();
		SoundManager.UninstallStoryVoice();
		SoundManager.StopBGM(false);
		
		if(m_IsEndTextShow == true)
		{
			bool endFlag = false;
			// The lambda captures endFlag, so the WaitUntil below holds until the fade-in
			// finishes.
			m_EndTextMove.FadeIn(0.5f, () => {m_ComText.TextClear(); endFlag = true;});
			yield return new WaitForSeconds(0.2f);
			
			m_ComChara.OnDestroyChara();
			yield return new WaitForSeconds(0.2f);
			m_ComEffect.OnDestroyEffect();
			yield return new WaitUntil(() => endFlag);
			
			yield return new WaitForSeconds(1.0f);
			
			// Without this reset, the next WaitUntil would pass at once instead of waiting for the
			// fade-out.
			endFlag = false;
			m_EndTextMove.FadeOut(0.5f, () => {m_ComText.TextClear(); endFlag = true;});
			yield return new WaitUntil(() => endFlag);
		}
		else
		{
			m_ComChara.OnDestroyChara();
			yield return new WaitForSeconds(0.1f);
			m_ComEffect.OnDestroyEffect();
		}
		
		if(m_callback != null)
		{
			m_callback(false);
			// Clearing the callback stops a later run from invoking it again.
			m_callback = null;
		}
	}
}
