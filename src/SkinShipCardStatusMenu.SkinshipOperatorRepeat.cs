/*
 * Rebuilds the card status screen as a coroutine: it picks the card from the arguments or shared
 * result data, fills the info and name panels, waits for the standing image to load, then sets
 * crest, personal map and the closing fade-in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class SkinShipCardStatusMenu : BaseMenu
{
	public IEnumerator SkinshipOperator(Dictionary<string, object> arg)
	{
		// Only the key's presence matters here; its value is not read.
		if (arg.ContainsKey("skinshipCardList"))
		{
			m_isTransitionCardList = true;
		}
		else
		{
			m_isTransitionCardList = false;
		}

		// An argument card wins, then story result, then evolution result; with none, the previous
		// card stays.
		if (arg.ContainsKey("userCardParamData"))
		{
			m_UserCardParamData = (UnitCard)arg["userCardParamData"];
		}
		else if (s_isSkinShipStory)
		{
			m_UserCardParamData = s_SkinShipResultData.ChangeResultData;
		}
		else if (s_isEvolutionResult)
		{
			m_UserCardParamData = s_SkinShipEvolutionResultData.ChangeResultData;
		}
		ChangeState(STATE.END);

		m_CardStatusInfo.Init(m_UserCardParamData);
		m_CardStatusName.Init(m_UserCardParamData);

		m_PersonalMapAnimObj.SetActive(false);

		CardData cardData = MasterDataTable<CardData>.GetRecord(m_UserCardParamData.MstCardId.ToString());

		if (cardData != null)
		{
			object lastCoroutine = StartCoroutine(SpriteLoader.LoadCardStand(m_UserCardParamData.MstCardId, delegate (ulong versionId, AssetHandle type, Sprite sprite)
			{
				SpriteExtensions.SetSprite(m_CardStandImg, sprite, false);
				m_CardStandTextureResourceKey = versionId;
			}));

			// Waiting here places the image only after its sprite is set.
			yield return lastCoroutine;

			// SSS cards get the alternate stand position.
			m_CardStandImg.transform.localPosition = (cardData.CardRare == CardRarity.SSS ? CARD_STAND_S_SCALE : CARD_STAND_SCALE);
		}

		if (cardData != null)
		{
			InitSetCrest(cardData);
		}

		InitSetPersonalMap();
		InitEndFadeIn();
	}
}
