/*
 * A Unity list row that shows one friend's name, level, last login, friend-type icon and card
 * thumbnail. Clicking it plays a sound effect and passes the friend's user id to the callback.
 * Init fills the row and tries the thumbnail. SetUpdateThumnailCallback retries the thumbnail
 * later by row index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FriendListItem : MonoBehaviour
{
	[SerializeField]
	private Text m_UserNameLbl;

	[SerializeField]
	private Text m_UserLevelLbl;

	[SerializeField]
	private Text m_LastLoginLbl;

	[SerializeField]
	private Image m_FriendTypeImg;

	[SerializeField]
	private BattleCardThum m_CardThumnail;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	private Action<uint> m_OnClickCallback;

	private uint m_UserId;

	/// <summary>
	/// Becomes true only once a non-null sprite is applied, so later retries skip rows that already
	/// have a thumbnail.
	/// </summary>
	private bool m_IsThumbnailLoaded;

	private int m_Index;

	private UserSummary m_FriendData;

	public void OnClickItem()
	{
		SoundManager.PlaySE(2u, false);
		if (m_OnClickCallback != null)
		{
			m_OnClickCallback(m_UserId);
		}
	}

	public void Init(UserSummary friendData, Sprite thumbnail, int index, Action<uint> onClick)
	{
		// Clearing the flag lets a reused row accept a new thumbnail even if its previous one had
		// loaded.
		m_IsThumbnailLoaded = false;
		m_Index = index;
		m_FriendData = friendData;
		m_UserId = m_FriendData.UserId;
		m_UserNameLbl.text = m_FriendData.UserName;
		m_UserLevelLbl.text = m_FriendData.UserLevel.ToString();
		m_LastLoginLbl.text = m_FriendData.LastLoginStr;
		string iconKey = TextKeyResolver.GetDisplayLabelKey(m_FriendData.FriendType);
		SpriteExtensions.SetSprite(m_FriendTypeImg, m_CommonUIAtlas, iconKey, false);
		SetThumbnail(thumbnail, isCache: false, GameDataHub.GetCardCost(m_FriendData.MstCardId), m_FriendData.MstCardId);
		m_OnClickCallback = onClick;
	}

	/// <summary>
	/// Init must run first, because m_FriendData and m_Index are set there.
	/// </summary>
	public void SetUpdateThumnailCallback(Func<int, Sprite> getThumbnail)
	{
		SetThumbnail(getThumbnail(m_Index), isCache: false, GameDataHub.GetCardCost(m_FriendData.MstCardId), m_FriendData.MstCardId);
	}

	private void SetThumbnail(Sprite sprite, bool isCache, int cost, uint mstCardId)
	{
		if (!m_IsThumbnailLoaded)
		{
			m_CardThumnail.Init(sprite, isCache, cost, mstCardId, 0u, 0, null, 1, 0, null);
			// A null sprite leaves the flag false, so a later call can try again.
			m_IsThumbnailLoaded = (sprite != null);
		}
	}
}
