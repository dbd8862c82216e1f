/*
 * Plays the evolution effects when the result data flags an evolution, then shows either a
 * status-up popup or the card story release list, which may wait on a tutorial step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SkinShipCardStatusMenu : BaseMenu
{
	private IEnumerator EvolutionAnimSequence()
	{
		if (s_SkinShipResultData.EvolutionFlag == 1)
		{
			m_isAnimEvolved = true;
			m_PersonalMapAnimObj.SetActive(value: true);
			StartCoroutine(PersonalMapAnimAwakeLblSet());
			// Waits for the personal map animation to finish before the button effect appears.
			yield return new WaitForSeconds(PERSONAL_MAP_ANIM_FINISH_TIME);
			m_EvolutionBtnEffect.SetActive(value: true);
			m_EvolutionBtnEffectSoundRoop.Init(ROOP_SOUND_START_TIME, 4f, true);
		}
		CommonUI.HideTapGuard();
		bool isPopupShown = OnStatusUpPopup();
		// The story list opens only when no status-up popup was shown.
		if (!isPopupShown)
		{
			if (m_UserCardParamData.EvolutionState == 1)
			{
				// The story list opens after the tutorial step, or at once if that step was seen.
				if (!TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.SkinshipAwaking, ShowPopupCardStoryReleaseList))
				{
					ShowPopupCardStoryReleaseList();
				}
			}
			else
			{
				ShowPopupCardStoryReleaseList();
			}
		}
	}
}
