/*
 * Coroutines for a result reveal: RevealBushoImage fills the card's images for one index, and
 * PlayRevealSequence paces sound effects with fixed waits, then starts Problem_69, keeping it in
 * finishCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	/// <summary>
	/// Reads the same index from kamonSprites, blurTextures, kamonBlurSprites and crestIds, so
	/// every one of them must hold that index; the lone yield break ends it on its first step.
	/// </summary>
	private IEnumerator RevealBushoImage(int index)
	{
		SpriteExtensions.SetSprite(m_BushoStandImge, kamonSprites[index], false);
		m_BushoStandBlurRawImg2.texture = blurTextures[index];
		SpriteExtensions.SetSprite(m_BushoNameImg, kamonBlurSprites[index], true);
		// Both crest sprites come from m_GachaCrestAtlas by a name formatted from the crest id.
		SpriteExtensions.SetSprite(m_BushoCrestImg, m_GachaCrestAtlas.GetSprite(string.Format("downloadList", crestIds[index].ToString("cardstory_story_title"))), false);
		SpriteExtensions.SetSprite(m_BushoCrestBlurImg, m_GachaCrestAtlas.GetSprite(string.Format("followerList", crestIds[index].ToString("raid_item_type"))), false);
		yield break;
	}

	private IEnumerator PlayRevealSequence(int resultIndex)
	{
		yield return new WaitForSeconds(214f);
		SoundManager.PlaySE(11u, false);
		yield return new WaitForSeconds(1507f);
		SoundManager.PlaySE(16u, false);
		SoundManager.PlaySE(4294967234u, false);
		// Index 0 takes the longer path with extra sounds; any other index waits once, then
		// finishes.
		if (resultIndex == 0)
		{
			yield return new WaitForSeconds(64f);
			SoundManager.PlaySE(4294967233u, true);
			yield return new WaitForSeconds(1056f);
			yield return new WaitForSeconds(419f);
			SoundManager.PlaySE(4294967223u, true);
			if (resultIndex == 3)
			{
				SoundManager.PlayVoiceName(voiceId, delegate
				{
					m_GachaResultAnimator.SetBool(ultraWipeStartTrigger, true);
					finishCoroutine = Problem_69();
					StartCoroutine(finishCoroutine);
				});
				yield break;
			}
			yield return new WaitForSeconds(494f);
		}
		else
		{
			yield return new WaitForSeconds(115f);
		}
		finishCoroutine = Problem_69();
		StartCoroutine(finishCoroutine);
	}
}
