/*
 * Coroutine that reveals the first entry of gachaIds: it sets the animator's rarity flag and icons
 * from the card record, builds the character, fades in, then polls until the result state
 * finishes. An empty gachaIds or a missing card record ends it without animating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	public IEnumerator HAIOLCBCGGH()
	{
		if (gachaIds.Count > 0)
		{
			currentStateHash = 0;
			CardData gachaResultGrpModelModel = MasterDataTable<CardData>.GetRecord(gachaIds[0].ToString());
			if (gachaResultGrpModelModel != null)
			{
				if (gachaResultGrpModelModel.CardRare == 5)
				{
					ShowBushoVoice(gachaResultGrpModelModel);
				}
				yield return null;
				string str = GetRarityKey(gachaResultGrpModelModel.CardRare);
				m_GachaResultAnimator.SetBool(str, true);
				for (int m = 0; m < m_RareIcons.Length; m++)
				{
					// Enables the first CardRare icons; for CardRare 3, indices 0 to 2 show and
					// the rest hide.
					m_RareIcons[m].SetActive((gachaResultGrpModelModel.CardRare - 1 >= m) ? true : false);
				}
				CharaRecord modelModel = MasterDataTable<CharaRecord>.GetRecord(gachaResultGrpModelModel.CharaId.ToString());
				if (modelModel != null)
				{
					yield return CreateMultiRoutine(0, modelModel.GetUnionIdCopy());
				}
				m_GachaResultAnimator.enabled = true;
				yield return ScreenManager.FadeIn(delegate
				{
					playbackState = AnimationPhase.PLAYING;
				});
				isReady = false;
				currentStateHash = resultHash;
				// Checks once per frame, so playbackState becomes END only after IsStateDone
				// returns true for resultHash.
				while (!isReady)
				{
					if (IsStateDone(currentStateHash, 1))
					{
						isReady = true;
					}
					yield return null;
				}
				playbackState = AnimationPhase.END;
			}
		}
	}
}
