/*
 * Fills one option-list row with an item's name, description and date text, then shows a reward
 * icon. Start clones the icon prefab under this object, copies the placeholder rect's anchors and
 * position onto the clone, and hides it. Set fills the text and starts a coroutine that waits for
 * both the entry's icon and that clone before showing it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// オプションリストのアイテムの管理
/// </summary>
public class OptionItemListItem : MonoBehaviour {
	/// <summary>アイテムのアイコン</summary>
	[SerializeField]
	[Header("--アイテムアイコン")]
	private RewardItem m_RewardItem;

	/// <summary>アイコンのレクトトランスフォーム</summary>
	[SerializeField]
	[Header("--アイテムアイコンRectTransform")]
	private RectTransform m_rctItemIcon;

	/// <summary>アイテム名</summary>
	[SerializeField]
	[Header("--アイテム名")]
	private Text m_txtItemName;

	/// <summary>アイテム説明</summary>
	[SerializeField]
	[Header("--アイテム情報")]
	private Text m_txtItemInfo;

	/// <summary>アイテム期限</summary>
	[SerializeField]
	[Header("--アイテム期限")]
	private Text m_txtDate;
	private uint m_id;

	/// <summary>生成したアイテムアイコン</summary>
	private RewardItem m_rewardItemInstance;
	private Action<uint> m_callback;

	public void Start() {
		// The null check means the prefab is cloned at most once.
		if (m_rewardItemInstance == null) {
			m_rewardItemInstance = Instantiate<RewardItem>(m_RewardItem);
			GameHelper.AttachAndReset(gameObject, m_rewardItemInstance.gameObject);
			m_rewardItemInstance.transform.localPosition = m_rctItemIcon.localPosition;
			RectTransform rect = m_rewardItemInstance.GetComponent<RectTransform>();
			rect.anchorMin = m_rctItemIcon.anchorMin;
			rect.anchorMax = m_rctItemIcon.anchorMax;
			rect.anchoredPosition = (Vector2)m_rctItemIcon.localPosition;
			// The clone stays hidden until SetIcon initializes it.
			m_rewardItemInstance.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// アイテム情報の設定
	/// </summary>
	public void Set(ItemListEntry entry) {
		m_txtItemName.text = entry.Subtitle;
		m_txtItemInfo.text = entry.Description;
		m_txtDate.text = entry.Label;
		StartCoroutine(SetIcon(entry));
	}

	/// <summary>
	/// アイコンの準備ができ次第アイコンを設定
	/// </summary>
	private IEnumerator SetIcon(ItemListEntry entry) {
		// Set can run before Start has made the clone or before the entry's icon is loaded, so
		// this polls once per frame.
		while (entry.Icon == null || m_rewardItemInstance == null) {
			yield return null;
		}
		// The entry's Title must parse as a uint; any other text makes uint.Parse throw, and the
		// icon is never shown.
		m_rewardItemInstance.Init(entry.Icon, 0, AppStrings.ItemCategory.Item, uint.Parse(entry.Title));
		m_rewardItemInstance.gameObject.SetActive(true);
	}
}
