/*
 * Filters which periods the player sees, using an "all" switch at index 0 followed by one switch
 * per period record. Open builds a switch for each record by reusing or cloning a template item.
 * It then restores switch states from the given array, or captures the current ones when none is
 * given, and sets the localized button labels. The decide button copies the switch states into a
 * static array and runs the callback. The static Filtering methods later read that array, mapping
 * switch i to periods[i-1].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupSelectPeriod : FilterPopupBase
{
	[SerializeField]
	[Header("--スイッチボタン管理")]
	private GameObject m_Item;

	[SerializeField]
	[Header("--すべてボタン")]
	private SwitchObject m_AllButton;

	[SerializeField]
	[Header("--アイテムのボタングループ")]
	private MenuButtonGroup m_ItemButtonGroup;

	[SerializeField]
	private UnityEngine.UI.Text[] m_BtnAllTexts;

	[SerializeField]
	private UnityEngine.UI.Text[] m_BtnTexts;

	private SwitchObject[] m_Switches;

	private List<MenuDataRecord> m_Periods;

	private Action m_OnDecide;

	private static readonly string AllButtonTextKey = "eventstory_popup_button_all";

	private static readonly string[] ButtonTextKeys = new string[2]
	{
		"common_decision",
		"common_yameru"
	};

	private static bool[] s_SelectionStates;

	protected override void OnButtonClicked(int buttonIndex)
	{
		base.OnButtonClicked(buttonIndex);
		// Index 1 is the decide button; any other index, including the 0 sent by the close
		// delegate, closes without saving.
		if (buttonIndex == 1)
		{
			SoundManager.PlaySE(2u, false);
			SaveSwitchStates();
			Action onDecide = m_OnDecide;
			if (onDecide != null)
			{
				onDecide();
			}
		}
		else
		{
			SoundManager.PlaySE(3u, false);
		}
		Close();
	}

	public void OnClickItem(int index)
	{
		SoundManager.PlaySE(3u, false);
		ToggleGroupSwitchB(m_Switches, index);
	}

	private void SaveSwitchStates()
	{
		// Writes into the shared static array, so that array must hold at least as many entries as
		// m_Switches.
		for (uint num = 0u; num < m_Switches.Length; num = checked(num + 1))
		{
			s_SelectionStates[num] = m_Switches[num].IsOn;
		}
	}

	public void Open(string title, List<MenuDataRecord> periods, Action onDecide, bool[] states)
	{
		m_OnDecide = onDecide;
		m_Periods = periods;
		m_Switches = new SwitchObject[checked(m_Periods.Count + 1)];
		m_Switches[0] = m_AllButton;
		for (int i = 0; i < m_Periods.Count; i = checked(i + 1))
		{
			GameObject gameObject = m_Item;
			// The first record reuses the template item itself; later records get clones attached
			// under the same parent.
			if (i > 0)
			{
				gameObject = UnityEngine.Object.Instantiate(m_Item);
				GameHelper.AttachAndReset(m_Item.transform.parent, gameObject.transform);
			}
			UnityEngine.UI.Text[] componentsInChildren = gameObject.GetComponentsInChildren<UnityEngine.UI.Text>(true);
			for (int j = 0; j < componentsInChildren.Length; j = checked(j + 1))
			{
				componentsInChildren[j].text = m_Periods[i].Title;
			}
			m_Switches[checked(i + 1)] = gameObject.GetComponent<SwitchObject>();
			MenuButtonContents[] componentsInChildren2 = gameObject.GetComponentsInChildren<MenuButtonContents>(true);
			foreach (MenuButtonContents menuButtonContents in componentsInChildren2)
			{
				// Numbers start at 1 because index 0 belongs to the all button, which matches the
				// order of m_Switches.
				menuButtonContents.buttonNum = checked(i + 1);
			}
		}
		m_ItemButtonGroup.onClickEvent += OnClickItem;
		m_ItemButtonGroup.ResetChildReference();
		ButtonGroup.ResetChildReference();
		s_SelectionStates = states;
		// With no supplied states, the current switch positions become the saved state; otherwise
		// the supplied array, which needs at least m_Switches.Length entries, sets each switch.
		if (s_SelectionStates == null && m_Switches != null)
		{
			s_SelectionStates = (from switchObject in m_Switches
				select switchObject.IsOn).ToArray();
		}
		else
		{
			int num = 0;
			while (num < m_Switches.Length)
			{
				m_Switches[num].IsOn = s_SelectionStates[num];
				num = checked(num + 1);
			}
		}
		int num2 = 0;
		int num3 = m_BtnAllTexts.Length;
		while (num2 < num3)
		{
			m_BtnAllTexts[num2].text = TextCatalog.GetText(AllButtonTextKey, string.Empty);
			num2 = checked(num2 + 1);
		}
		int num4 = 0;
		int num5 = m_BtnTexts.Length;
		while (num4 < num5)
		{
			// Each label is looked up by its own index in ButtonTextKeys, so m_BtnTexts can have
			// at most two entries.
			m_BtnTexts[num4].text = TextCatalog.GetText(ButtonTextKeys[num4], string.Empty);
			num4 = checked(num4 + 1);
		}
		Open(title, delegate
		{
			OnButtonClicked(0);
		});
	}

	public static bool[] SelectionStates
	{
		get
		{
			return s_SelectionStates;
		}
		set
		{
			s_SelectionStates = value;
		}
	}

	public static List<MenuDataRecord> Filtering(List<MenuDataRecord> periods)
	{
		// Null state means no selection was ever saved, so every period passes unchanged.
		if (s_SelectionStates == null)
		{
			return periods;
		}
		List<MenuDataRecord> list = new List<MenuDataRecord>();
		int num = 1;
		int num2 = checked(s_SelectionStates.Length - 1);
		// Entry 0, the all switch, is skipped; for example states {false, true, false, true} keep
		// periods[0] and periods[2].
		for (int i = num; i <= num2; i = checked(i + 1))
		{
			if (s_SelectionStates[i])
			{
				list.Add(periods[checked(i - 1)]);
			}
		}
		return list;
	}

	public static List<IBannerData> Filtering(MenuConfigLoader loader)
	{
		List<MenuDataRecord> selectedPeriods = Filtering(loader.Keys);
		if (ArrayUtility.IsNullOrEmpty(selectedPeriods))
		{
			return new List<IBannerData>();
		}
		// A banner is kept when its start time falls in any selected period's half-open range,
		// from StartTime up to but not including EndTime.
		IEnumerable<IBannerData> source = loader.Entries.Where((IBannerData item) => selectedPeriods.Any((MenuDataRecord period) => item.StartTime >= period.StartTime && item.StartTime < period.EndTime));
		return source.ToList();
	}
}
