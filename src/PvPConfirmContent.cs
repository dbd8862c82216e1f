/*
 * Builds a five-card PvP deck preview made of a card group, an info window and a drum view. Init
 * stores the user record and runs InitCoro as a coroutine. InitCoro creates the cards from the
 * deck, wires click and long-click callbacks into the group, then fills the info window. A click
 * on the group opens the drum at that card and hides the circle effect, and clicking the drum's
 * top card brings them back. Long clicks go to GameDataHub.TransitionToScreen, and m_isLongClick
 * blocks repeats until the transition's callback clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvPConfirmContent : MonoBehaviour
{
	private enum ConfirmSlot
	{
		eEffCircle,
		eCardGroup,
		eWindow,
		eConfirm
	}

	private enum ConfirmTarget
	{
		List,
		Drum
	}

	private const string STATIC_LAYER = "CommonUI";

	[SerializeField]
	[Header("カードプレハブ")]
	private CardInfo m_CardOrigin;

	[SerializeField]
	[Header("カードグループ")]
	private PvPCardGroup m_CardGroup;

	[SerializeField]
	[Header("情報窓")]
	private PvPInfoWindow m_ConfirmInfoWindow;

	[SerializeField]
	[Header("カード確認ドラム")]
	private PvPCardDrum m_CardsDrum;

	private const int CardNum = 5;

	private CardInfo[] m_Cards;

	private GameObject m_EfeCircle;

	private DataRecord m_pvpUserData;

	/// <summary>
	/// Stays true while a long-click transition is pending, which also makes OnClickDrumTopCard
	/// ignore clicks so the group is not rebuilt meanwhile.
	/// </summary>
	private bool m_isLongClick;

	public void InitTransform(Transform trns, Transform parent, Transform trnsData)
	{
		trns.SetParent(parent);
		trns.localPosition = trnsData.localPosition;
		trns.localScale = trnsData.localScale;
	}

	public YieldInstruction Init(DataRecord userData, MenuPvPBattleConfirm.ConfirmKind userType, GameObject[] Effect)
	{
		m_pvpUserData = userData;
		return StartCoroutine(InitCoro(userType, Effect));
	}

	public IEnumerator InitCoro(MenuPvPBattleConfirm.ConfirmKind userType, GameObject[] Effect)
	{
		// Effect needs at least two entries: index 0 is the circle toggled by clicks, and index 1
		// is handed to the drum.
		m_EfeCircle = Effect[0];
		m_isLongClick = false;
		m_CardsDrum.Init(Effect[1], OnClickDrumTopCard);
		m_CardsDrum.gameObject.SetActive(false);
		m_Cards = new CardInfo[5];
		// If userType is not ConfirmKind's zero value, Deck.Entries is used as it is; otherwise
		// the list comes from GameDataHub.GetDeckCards.
		List<UnitCard> cardDataList = ((userType != 0) ? m_pvpUserData.Deck.Entries : GameDataHub.GetDeckCards(m_pvpUserData.Deck));
		for (int i = 0; i < 5; i++)
		{
			m_Cards[i] = Object.Instantiate(m_CardOrigin);
			// A slot past CardIds.Count gets id 0 and promotion level 0, so cardDataList is read
			// only for filled slots; with 3 ids, slots 3 and 4 stay empty.
			uint cardId = ((m_pvpUserData.Deck.CardIds.Count <= i) ? 0u : m_pvpUserData.Deck.CardIds[i]);
			int promLevel = ((cardId != 0) ? cardDataList[i].EvolutionState : 0);
			// Yielding here makes each card finish its Init before the next one is created and
			// before the group receives the array.
			yield return m_Cards[i].Init(cardId, promLevel);
			m_Cards[i].CardDetailSetCallback(cardId, m_pvpUserData.UserId, OnCardDetailRequest);
			m_Cards[i].LongCallbackComponentSet(false);
		}
		m_CardGroup.Init(OnClickCardGroup, OnLongClickCardGroup);
		m_CardGroup.CardInit(m_Cards);
		m_ConfirmInfoWindow.Init(m_pvpUserData, userType);
	}

	public void OnClickCardGroup(int cardIdx)
	{
		m_CardsDrum.gameObject.SetActive(true);
		m_CardsDrum.CardInit(m_Cards, cardIdx);
		m_EfeCircle.gameObject.SetActive(false);
	}

	private void OnClickDrumTopCard()
	{
		if (!m_isLongClick)
		{
			m_CardGroup.gameObject.SetActive(true);
			m_CardGroup.CardInit(m_Cards);
			m_EfeCircle.gameObject.SetActive(true);
			SoundManager.PlaySE(1u);
		}
	}

	/// <summary>
	/// Slots at or beyond CardIds.Count read as id 0, the same bounds check InitCoro uses.
	/// </summary>
	private void OnLongClickCardGroup(int cardIdx)
	{
		uint cardId = ((m_pvpUserData.Deck.CardIds.Count <= cardIdx) ? 0u : m_pvpUserData.Deck.CardIds[cardIdx]);
		if (cardId == 0)
		{
			return;
		}
		if (m_isLongClick)
		{
			return;
		}
		m_isLongClick = true;
		uint accountId = m_pvpUserData.UserId;
		// An account id of 0 falls back to GameDataHub.UserId.
		if (accountId == 0)
		{
			accountId = GameDataHub.UserId;
		}
		// The completion delegate resets m_isLongClick, which allows long clicks again.
		GameDataHub.TransitionToScreen(cardId, accountId, ScreenId.MenuPvPBattleConfirm, null, delegate
		{
			m_isLongClick = false;
		});
		SoundManager.PlaySE(2u);
	}

	public void StopDrumEffect()
	{
		m_CardsDrum.AllStopEffect();
	}

	/// <summary>
	/// This path never sets m_isLongClick, so repeated detail requests are not blocked.
	/// </summary>
	private static void OnCardDetailRequest(uint cardId, uint userId)
	{
		if (cardId != 0)
		{
			uint accountId = userId;
			if (accountId == 0)
			{
				accountId = GameDataHub.UserId;
			}
			GameDataHub.TransitionToScreen(cardId, accountId, ScreenId.MenuPvPBattleConfirm, null, null);
			SoundManager.PlaySE(2u);
		}
	}
}
