/*
 * Fills one list entry from a MasterDataEntry: a card thumbnail for the first deck card, the
 * user's text, level and thousands-formatted deck power, plus an icon and marker chosen by ListId.
 * The thumbnail is built lazily on first use and reused by later Init calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MenuCoopRaidHelpItem : MonoBehaviour
{
	[SerializeField]
	private GameObject m_CardThumPre;

	[SerializeField]
	private GameObject m_CardParent;

	[SerializeField]
	private Text m_UserName;

	[SerializeField]
	private Text m_UserLv;

	[SerializeField]
	private Text m_UserPower;

	[SerializeField]
	private Image m_FriendImage;

	[SerializeField]
	private GameObject m_MutualObj;

	[SerializeField]
	private MenuButtonContents m_button;

	[SerializeField]
	private Sprite[] m_FriendImages;

	private BattleCardThum _cardThum;

	/// <summary>
	/// Instantiated from m_CardThumPre under m_CardParent on first access, then cached.
	/// </summary>
	private BattleCardThum CardThum
	{
		get
		{
			if (_cardThum == null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(m_CardThumPre) as GameObject;
				GameHelper.AttachAndReset(m_CardParent, gameObject);
				_cardThum = gameObject.GetComponent<BattleCardThum>();
			}
			return _cardThum;
		}
	}

	public void Init(MasterDataEntry _data, Sprite _card, int num, Action<int> onClickCallback, Action onLongPressCallback)
	{
		// Only the first deck card is shown, so DeckData.CardIds must hold at least one entry. A
		// long press opens that card from the raid screen before the caller's callback runs.
		CardThum.Init(_card, false, GameDataHub.GetCardCost(_data.DeckData.CardIds[0]), _data.DeckData.CardIds[0], _data.UserId, 0, delegate(uint cardId, uint cardUid)
		{
			GameDataHub.TransitionToScreen(cardId, cardUid, ScreenId.MenuCoopRaid, null, null);
			onLongPressCallback();
		}, 2, num, onClickCallback);
		m_UserName.text = _data.Text;
		m_UserLv.text = _data.Level.ToString();
		m_UserPower.text = GameHelper.FormatWithThousands(_data.DeckData.TotalPower).ToString();
		m_MutualObj.SetActive(_data.ListId == 3u);
		// ListId indexes m_FriendImages, so it must be below that array's length; ListId 0 hides
		// the icon, and only 3 shows the mutual marker.
		m_FriendImage.sprite = m_FriendImages[_data.ListId];
		m_FriendImage.enabled = _data.ListId != 0;
		// The button gets the same num passed to the thumbnail and is re-enabled on every Init.
		m_button.buttonNum = num;
		m_button.button.enabled = true;
	}
}
