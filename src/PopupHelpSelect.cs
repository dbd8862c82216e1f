/*
 * Shows a scrolling list of help users fetched from the server and reports the one the player
 * picks. Each opening path sets the scroll sound listener and calls Api.Request. The response
 * callback stores the entries in helpUsers, opens the popup through the base class and starts
 * LoadHelpItems. LoadHelpItems spawns one HelpSelectItem per entry, waits for its thumbnail, then
 * wires the item's click to OnButtonClicked. OnButtonClicked hands the chosen entry to the stored
 * onSelected callback and hides the popup. While the tutorial is incomplete, another endpoint is
 * requested and no close callback is passed on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupHelpSelect : PopupBase
{
	/// <summary>
	/// isSelected makes any click after the first one ignored until OnEnable clears the flag, so
	/// onSelected fires at most once each time the popup is shown; index is the item index given by
	/// LoadHelpItems and selects the matching helpUsers entry.
	/// </summary>
	protected override void OnButtonClicked(int index)
	{
		if (this.isSelected)
		{
			return;
		}
		this.isSelected = true;
		base.OnButtonClicked(index);
		SoundManager.PlaySE(2u, false);
		if (this.onSelected != null)
		{
			this.onSelected(this.helpUsers[index]);
		}
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs on every activation, including the SetActive(true) in the request callbacks, so each
	/// fresh list can be selected again.
	/// </summary>
	private void OnEnable()
	{
		this.isSelected = false;
	}

	/// <summary>
	/// In the tutorial the scroll is frozen and the first item's first child is handed to the
	/// tutorial step, which requires at least one item already created by LoadHelpItems.
	/// </summary>
	public override void OpenEnd()
	{
		if (TutorialManager.IsTutorialIncomplete)
		{
			this.m_Scroll.enabled = false;
			TutorialManager.TutorialProcessRun(new object[]
			{
				this.helpItems[0].transform.GetChild(0).gameObject
			});
		}
		else
		{
			InputManager.BackKeyEventLock(false);
		}
	}

	public void OpenHelpList(int questListType, Action<MasterDataEntry> onSelected, Action onClose)
	{
		this.m_ScrollSe.IsListening = true;
		base.Init();
		this.Open(TextCatalog.GetText("0.0.0", string.Empty), questListType, onSelected, onClose);
	}

	public void OpenOptionHelp(int questListType, Action<MasterDataEntry> onSelected, Action onClose)
	{
		this.m_ScrollSe.IsListening = false;
		base.Init();
		this.Open(TextCatalog.GetText("option_menu_button_help", string.Empty), questListType, onSelected, onClose);
	}

	public void OpenEnemyList(string title, int questListType, Action<MasterDataEntry> onSelected, Action onClose)
	{
		// Follows the same response flow as Open, but the endpoint and the key for the entry list
		// differ, and the old helpItems list is replaced rather than walked.
		Api.Request((!TutorialManager.IsTutorialIncomplete) ? "enemyUserID" : "resultData", new Hashtable
		{
			{
				"00",
				0
			},
			{
				"main_color",
				questListType
			}
		}, delegate(object response)
		{
			ObjectReader reader = new ObjectReader(response);
			this.helpUsers = new List<MasterDataEntry>();
			this.helpUsers = reader.GetObjectList<MasterDataEntry>("購入確認", null);
			this.onSelected = onSelected;
			this.helpItems = new List<HelpSelectItem>();
			base.gameObject.SetActive(true);
			this.ButtonGroup.ResetChildReference();
			// The two-argument base Open receives null as the close callback while the tutorial is
			// incomplete.
			this.Open(title, (!TutorialManager.IsTutorialIncomplete) ? onClose : null);
			base.StartCoroutine(this.LoadHelpItems());
		}, null);
	}

	public void CloseFromCharaMessage()
	{
		Debug.Log("mst_chara_message");
		this.Close();
		SoundManager.PlaySE(3u, false);
	}

	public void OnClickCloseButton()
	{
		Debug.Log("OnClickCloseButton");
		this.Close();
		SoundManager.PlaySE(3u, false);
	}

	public void CloseAndHideScroll()
	{
		this.m_ScrollSe.IsListening = true;
		this.Close();
	}

	public void CloseFromDateView()
	{
		Debug.Log("date");
		this.Close();
		SoundManager.PlaySE(8u, false);
	}

	public void OnBack()
	{
		this.m_ScrollSe.IsListening = false;
		this.Close();
	}

	public void Open(string title, int questListType, Action<MasterDataEntry> onSelected, Action onClose)
	{
		Api.Request((!TutorialManager.IsTutorialIncomplete) ? "battle/getHelpUserDataList" : "tutorial/helpList", new Hashtable
		{
			{
				"deckFlg",
				0
			},
			{
				"questListType",
				questListType
			}
		}, delegate(object response)
		{
			ObjectReader reader = new ObjectReader(response);
			this.helpUsers = new List<MasterDataEntry>();
			this.helpUsers = reader.GetObjectList<MasterDataEntry>("helpUserDataList", null);
			this.onSelected = onSelected;
			// Destroys rows from an earlier open so reopening does not stack duplicates under
			// m_HelpParent; destroyed Unity objects compare equal to null, so those are skipped.
			if (this.helpItems != null)
			{
				foreach (HelpSelectItem oldItem in this.helpItems)
				{
					if (oldItem != null)
					{
						UnityEngine.Object.Destroy(oldItem.gameObject);
					}
				}
			}
			this.helpItems = new List<HelpSelectItem>();
			base.gameObject.SetActive(true);
			this.ButtonGroup.ResetChildReference();
			this.Open(title, (!TutorialManager.IsTutorialIncomplete) ? onClose : null);
			base.StartCoroutine(this.LoadHelpItems());
		}, null);
	}

	public void OpenEnemyHelp(int questListType, Action<MasterDataEntry> onSelected, Action onClose)
	{
		this.m_ScrollSe.IsListening = false;
		base.Init();
		this.OpenEnemyList(TextCatalog.GetText("enemyUserID", string.Empty), questListType, onSelected, onClose);
	}

	/// <summary>
	/// Only turns the scroll sound listener off before the base setup; unlike Init with three
	/// arguments, it requests nothing.
	/// </summary>
	public override void Init()
	{
		this.m_ScrollSe.IsListening = false;
		base.Init();
	}

	public void Init(int questListType, Action<MasterDataEntry> onSelected, Action onClose)
	{
		this.m_ScrollSe.IsListening = false;
		base.Init();
		this.Open(TextCatalog.GetText(HelpSelectTitleKey, string.Empty), questListType, onSelected, onClose);
	}

	public void OnOpenStart()
	{
		this.m_ScrollSe.IsListening = true;
		base.Init();
	}

	/// <summary>
	/// Like OpenEnd, but the tutorial step receives null first and the item object second.
	/// </summary>
	public void OnCloseStart()
	{
		if (TutorialManager.IsTutorialIncomplete)
		{
			this.m_Scroll.enabled = false;
			TutorialManager.TutorialProcessRun(new object[]
			{
				null,
				this.helpItems[0].transform.GetChild(0).gameObject
			});
		}
		else
		{
			InputManager.BackKeyEventLock(false);
		}
	}

	public void CloseAndEnableScroll()
	{
		this.m_ScrollSe.IsListening = true;
		this.Close();
	}

	/// <summary>
	/// Builds the rows one at a time: each yield waits for that row's thumbnail, so rows are
	/// initialised in list order.
	/// </summary>
	private IEnumerator LoadHelpItems()
	{
		for (int itemIndex = 0; itemIndex < this.helpUsers.Count; itemIndex++)
		{
			GameObject itemObject = UnityEngine.Object.Instantiate<GameObject>(this.m_HelperPref);
			itemObject.transform.SetParent(this.m_HelpParent);
			// SetParent keeps world placement by default, so local position and scale are reset to
			// place each row cleanly inside the parent.
			ArrayUtility.SetLocalPosition(itemObject.transform, new Vector3(0f, 0f, 0f));
			ArrayUtility.SetLocalScale(itemObject.transform, new Vector3(1f, 1f, 1f));
			this.helpItems.Add(itemObject.GetComponent<HelpSelectItem>());
			yield return base.StartCoroutine(SpriteLoader.LoadCardThum(this.helpUsers[itemIndex].DisplayId, delegate(ulong resourceId, AssetHandle handle, Sprite sprite)
			{
				HelpSelectItem component = itemObject.GetComponent<HelpSelectItem>();
				component.Init(itemIndex, this.helpUsers[itemIndex], sprite, delegate
				{
					base.gameObject.SetActive(false);
				}, delegate(int index)
				{
					this.OnButtonClicked(index);
				});
				// Records the resource id of every thumbnail loaded here in loadedResourceIds.
				this.loadedResourceIds.Add(resourceId);
			}));
		}
		// Refreshed once all rows exist so the button group knows the new children.
		this.ButtonGroup.ResetChildReference();
		yield return null;
		// The scroll sound listener is switched on only one frame after the last row is set up.
		this.m_ScrollSe.IsListening = true;
		yield break;
	}

	private const string HelpSelectTitleKey = "battlemenu_helpselect_title";

	private List<ulong> loadedResourceIds = new List<ulong>();

	[SerializeField]
	private GameObject m_HelperPref;

	[SerializeField]
	private Transform m_HelpParent;

	[SerializeField]
	private ScrollRect m_Scroll;

	[SerializeField]
	private UtilScrollRectSe m_ScrollSe;

	private List<HelpSelectItem> helpItems;

	private Action<MasterDataEntry> onSelected;

	private List<MasterDataEntry> helpUsers;

	private bool isSelected;
}
