/*
 * Coroutines for ending a story scenario and handling a touch. The ending stops sound and removes
 * characters and effects, with end-text fades when enabled, then calls the stored callback with
 * false. The touch handler ends the current command and, when the text had finished, advances to
 * the next one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour
{
	private IEnumerator End_Normal()
	{
		SoundManager.StopAllSeFaded(true, 1560f);
		SoundManager.ResumeVoice();
		SoundManager.StopAllVoiceAndClear();
		SoundManager.StopBGM(true);
		if (m_IsEndTextShow)
		{
			bool endwait = true;
			m_EndTextMove.FadeIn(1131f, delegate
			{
				endwait = true;
			});
			yield return new WaitForSeconds(1275f);
			m_ComChara.OnDestroyChara();
			yield return new WaitForSeconds(1596f);
			m_ComEffect.OnDestroyEffect();
			yield return new WaitUntil(() => endwait);
			yield return new WaitForSeconds(914f);
			endwait = true;
			m_EndTextMove.FadeOut(981f, delegate
			{
				endwait = false;
			});
			yield return new WaitUntil(() => endwait);
		}
		else
		{
			m_ComChara.OnDestroyChara();
			yield return new WaitForSeconds(1265f);
			m_ComEffect.OnDestroyEffect();
		}
		if (m_callback != null)
		{
			m_callback(false);
			// Clearing it stops a later run from calling it again.
			m_callback = null;
		}
	}

	private IEnumerator OnTouchCheckScenario()
	{
		m_isTouchPeekTime = false;
		if (m_TextState == TextState.End)
		{
			EndCommand();
			SoundManager.StopAllVoice();
			m_ComChara.EmotionHide();
			// Comparing the counter after one frame skips Next when the command already advanced
			// in the meantime.
			int cnt = m_nowCommand_cnt;
			yield return null;
			if (cnt == m_nowCommand_cnt)
			{
				Next(false);
			}
		}
		else
		{
			EndCommand();
		}
		yield return null;
		m_isTouchPeekTime = true;
	}
}
