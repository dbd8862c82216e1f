/*
 * Coroutine that shows one announced card: it clears old rarity icons, plays the intro or loop
 * animation, waits for the animator to reach the expected state, fills the portrait, blur and name
 * images, adds one icon per rarity level, then waits for the card's voice or three seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class EventAnnounce : BaseMenu
{
	private IEnumerator PlayCardAnnounce(int cardIndex)
	{
		CardData3 announceData = m_DataAnnounce.CardList[cardIndex];
		if (m_RareIconRoot.childCount != 0)
		{
			// Destroy takes effect at end of frame, so childCount stays fixed during this loop.
			for (int i = 0; i < m_RareIconRoot.childCount; i++)
			{
				Destroy(m_RareIconRoot.GetChild(i).gameObject);
			}
		}
		if (cardIndex == 0)
		{
			m_CharaAnimator.Play(HASH_START);
			m_CharaAnimator.SetBool(ANIM_START_BOOL_NAME, true);
			StartCoroutine(PlaySE(1024u, 0.5f));
			m_AnimHash = HASH_BUSHOU;
			StartCoroutine(PlaySE(1015u, 4.4f));
		}
		else
		{
			m_CharaAnimator.Play(HASH_BUSHOU_ROOP_A);
			SoundManager.PlaySE(1015u, false);
			m_AnimHash = HASH_BUSHOU_ROOP_B;
			yield return null;
		}
		m_AnimEndFlg = false;
		// Polls once per frame until layer 0 reaches the state stored in m_AnimHash.
		while (!m_AnimEndFlg)
		{
			AnimatorStateInfo stateInfo = m_CharaAnimator.GetCurrentAnimatorStateInfo(0);
			if (stateInfo.fullPathHash == m_AnimHash)
			{
				m_AnimEndFlg = true;
			}
			yield return null;
		}
		StartCoroutine(PlaySE(1017u, cardIndex == 0 ? 1.5f : 0.5f));
		StartCoroutine(PlaySE(1018u, cardIndex == 0 ? 1.5f : 0.5f));
		m_BushoStandImg.sprite = m_CardList[cardIndex];
		m_BushoStandBlurImg.texture = m_BushoBlurRenderTextures[cardIndex];
		m_BushoNameImg.sprite = m_CardNameList[cardIndex];
		CardData cardData = MasterDataTable<CardData>.GetRecord(announceData.CardId.ToString());
		for (int n = 0; n < cardData.CardRare; n++)
		{
			GameObject rareIcon = Instantiate(m_RareIcon);
			rareIcon.transform.SetParent(m_RareIconRoot, false);
		}
		yield return new WaitForSeconds(1f);
		// The flag is reused here to mark when the voice ends.
		m_AnimEndFlg = false;
		if (!string.IsNullOrEmpty(announceData.VoiceName) && SoundManager.IsCueExists(announceData.VoiceName))
		{
			// The voice callback sets the flag; with no playable cue, a fixed three-second wait
			// sets it instead.
			SoundManager.PlayStoryVoice(announceData.VoiceName, new SoundManager.VoiceCallback(() => { m_AnimEndFlg = true; }));
		}
		else
		{
			yield return new WaitForSeconds(3f);
			m_AnimEndFlg = true;
		}
		yield return new WaitUntil(() => m_AnimEndFlg);
		yield return new WaitForSeconds(1f);
	}
}
