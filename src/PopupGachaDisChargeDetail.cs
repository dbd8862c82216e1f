/*
 * Shows a card-detail popup: each public Show/Open entry point starts the same coroutine, which
 * builds a fresh CardInfo view from a prefab, fills the name and skill labels from the CardData
 * master table and the caller's text, then opens the popup through PopupBase. The button handlers
 * set the shared ScreenManager touch guard, play a sound effect and call Close, differing only in
 * the guard value and sound id. m_CurrentCardView carries the displayed view from one opening to
 * the next, so that only one card view stays under m_CardInfoRoot.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PopupGachaDisChargeDetail : PopupBase {

	[SerializeField] private Text m_CardSubNameLbl;

	[SerializeField] private Text m_CardNameLbl;

	[SerializeField] private Text m_SkillNameLbl;

	[SerializeField] private Text m_SkillContentLbl;

	[SerializeField] private Text m_SpecialSkillContentLbl;

	[SerializeField] private Transform m_CardInfoRoot;

	[SerializeField] private CardInfo m_CardInfoPrefabObj;

	/// <summary>
	/// Wraps the nickname in square brackets, so a nickname "Blaze" is shown as "[Blaze]".
	/// </summary>
	private const string SubNameFormat = "[{0}]";

	/// <summary>
	/// The card view this popup owns and destroys when a newer view replaces it; null until the
	/// first opening finishes.
	/// </summary>
	private CardInfo m_CurrentCardView;

	/// <summary>
	/// Cancel, decline, back-to-menu, dismiss and ClosePopup all release the touch guard before
	/// closing; only the sound id and its second argument differ.
	/// </summary>
	public void OnCancelPressed()
	{
		global::ScreenManager.TouchGuardEnabled = false;
		global::SoundManager.PlaySE(3u, false);
		Close();
	}

	public void OnDeclinePressed()
	{
		global::ScreenManager.TouchGuardEnabled = false;
		global::SoundManager.PlaySE(3u, false);
		Close();
	}

	/// <summary>
	/// Every ShowCardDetail* variant and Open forward unchanged to OpenCoroutine, so changing how
	/// the popup fills itself means changing only that coroutine.
	/// </summary>
	public void ShowCardDetail(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}


	public void ShowCardDetailOnScreen(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void OnBackToMenuPressed()
	{
		global::ScreenManager.TouchGuardEnabled = false;
		global::SoundManager.PlaySE(8u, false);
		Close();
	}

	public void ShowCardDetailFromShop(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void ShowCardDetailFromGacha(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void ShowCardDetailFromBattle(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void ClosePopup()
	{
		global::ScreenManager.TouchGuardEnabled = false;
		global::SoundManager.PlaySE(6u, false);
		Close();
	}

	public void ShowCardDetailFromRanking(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public PopupGachaDisChargeDetail() {}
	public void OnDismissPressed()
	{
		global::ScreenManager.TouchGuardEnabled = false;
		global::SoundManager.PlaySE(5u, true);
		Close();
	}

	/// <summary>
	/// Retry, accept and confirm set the touch guard to true rather than false before closing.
	/// </summary>
	public void OnRetryPressed()
	{
		global::ScreenManager.TouchGuardEnabled = true;
		global::SoundManager.PlaySE(3u, false);
		Close();
	}

	public void Open(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void ShowCardDetailFromTrade(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void OnAcceptPressed()
	{
		global::ScreenManager.TouchGuardEnabled = true;
		global::SoundManager.PlaySE(8u, false);
		Close();
	}

	public void ShowCardDetailFromCollection(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void OnConfirmPressed()
	{
		global::ScreenManager.TouchGuardEnabled = true;
		global::SoundManager.PlaySE(4u, false);
		Close();
	}

	/// <summary>
	/// The old view is destroyed only after the new one has finished initialising, so the previous
	/// card stays visible while loading; if two openings overlap, each destroys the view current at
	/// its own finish, and the one that finishes last stays shown.
	/// </summary>
	private IEnumerator OpenCoroutine(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		CardInfo cardView = UnityEngine.Object.Instantiate<CardInfo>(m_CardInfoPrefabObj);
		// Waits for the view to load the card with 0 as the second argument before it is
		// positioned or attached.
		yield return cardView.InitSetCoroutine(cardId, 0);
		// With SetParent(..., false) below, this local position is kept, so the view sits at the
		// origin of m_CardInfoRoot.
		cardView.transform.localPosition = Vector3.zero;
		if (m_CurrentCardView != null)
		{
			UnityEngine.Object.Destroy(m_CurrentCardView.gameObject);
		}
		m_CurrentCardView = cardView;
		cardView.transform.SetParent(m_CardInfoRoot, false);
		// The master table is keyed by the id's decimal string, for example 1001 becomes "1001".
		CardData cardData = MasterDataTable<CardData>.GetRecord(cardId.ToString());
		// With no record, the name and skill-name labels keep whatever text an earlier opening
		// left.
		if (cardData != null)
		{
			if (!string.IsNullOrEmpty(cardData.Nickname))
			{
				m_CardSubNameLbl.text = string.Format(SubNameFormat, cardData.Nickname);
			}
			else
			{
				m_CardSubNameLbl.text = string.Empty;
			}
			m_CardNameLbl.text = cardData.CardName;
			m_SkillNameLbl.text = cardData.SkillName;
		}
		m_SpecialSkillContentLbl.text = specialSkillText;
		// An empty or null special-skill text hides its label instead of showing a blank line.
		m_SpecialSkillContentLbl.gameObject.SetActive(!string.IsNullOrEmpty(specialSkillText));
		m_SkillContentLbl.text = skillText;
		// The guard stays on while the popup is open; the close handlers change it again.
		global::ScreenManager.TouchGuardEnabled = true;
		gameObject.SetActive(true);
		// ClosePopup is passed as the popup's close callback, so closing that way plays sound 6
		// and releases the guard.
		Open(popupTitle, new Action(ClosePopup));
	}

	public void ShowCardDetailFromQuest(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void ShowCardDetailFromGachaStory(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void ShowCardDetailFromLevelUp(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	public void ShowCardDetailFromReward(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}

	/// <summary>
	/// Like the other variants, the source named here is not passed on; the popup looks the same
	/// whatever screen calls it.
	/// </summary>
	public void ShowCardDetailFromHome(string popupTitle, uint cardId, string specialSkillText, string skillText)
	{
		StartCoroutine(OpenCoroutine(popupTitle, cardId, specialSkillText, skillText));
	}
}
