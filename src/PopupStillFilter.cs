/*
 * Lets the player narrow a list of StillData by army and by kind using two groups of switch
 * buttons, then passes the filtered list back through a callback. Open keeps the source list and
 * callback, hooks the button groups, and restores the switch states from static bool arrays. On
 * the first open it instead seeds those arrays from the switches. It then fills the labels from
 * TextCatalog and opens the base popup. The selections live in statics shared across instances, so
 * RunFilter can run with no popup open. Only a close through button index 1 runs SaveFilter, then
 * RunFilter, then the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UI = UnityEngine.UI;

/// <summary>
/// ストーリーフィルターのポップアップ.
/// </summary>
public class PopupStillFilter : FilterPopupBase
{
	#region Varidable
	//-------------------------------------------------
	#region SerializedField
	//-------------------------------------------------
	[SerializeField, Header("--軍ボタン管理")]
	private MenuButtonGroup m_ArmyButtonGroup;

	[SerializeField, Header("--種別ボタン管理")]
	private MenuButtonGroup m_TypeButtonGroup;

	[SerializeField]
	private UI.Text m_TxtSubTitleArmy;

	[SerializeField]
	private UI.Text m_TxtSubTitleAKind;

	[SerializeField]
	private UI.Text[] m_TextsArmy;

	[SerializeField]
	private UI.Text[] m_TextsKind;

	[SerializeField]
	private UI.Text[] m_TextsPopupButton;

	//-------------------------------------------------
	#endregion

	#region Field
	//-------------------------------------------------
	private SwitchObject[] m_MenuArmyAll;
	private SwitchObject[] m_MenuKindAll;
	/// <summary>
	/// Kept across popup instances and sized on first open from the switch counts. Index 0 of each
	/// array is skipped by the filter lookups.
	/// </summary>
	static bool[] s_MenuArmySelectedAllInit;
	static bool[] s_MenuKindSelectedAllInit;

	// フィルター変更時のコールバック.
	private Action<List<StillData>> _callback;
	private List<StillData> m_OriginalList = new List<StillData>();
	//-------------------------------------------------
	#endregion
	//-------------------------------------------------
	#endregion

	//-------------------------------------------------
	#region Static Method
	//-------------------------------------------------

	/// <summary>
	/// フィルターを実行する.
	/// </summary>
	/// <param name="beforeFilterData">適用前のリスト.</param>
	/// <returns>フィルター適用後のリスト.</returns>
	public static List<StillData> RunFilter(List<StillData> beforeFilterData)
	{
		// フィルターがかかっていない場合は仕方がないのでReturn.
		if (s_MenuKindSelectedAllInit == null)
		{
			// Only the kind array is tested. It is null until the first Open, and then the same
			// list instance comes back unfiltered.
			return beforeFilterData;
		}

		List<StillData> list = new List<StillData>();
		for (int i = 0; i < beforeFilterData.Count; i++)
		{
			// An item survives only if both its army and its kind are selected. Both selection
			// lists are rebuilt for every item.
			if (IsArmyMatch(beforeFilterData[i].UnionId) && IsKindMatch(beforeFilterData[i].StillType))
			{
				list.Add(beforeFilterData[i]);
			}
		}
		return list;
	}

	//-------------------------------------------------
	#endregion
	//-------------------------------------------------

	//-------------------------------------------------
	#region Public Method
	//-------------------------------------------------

	/// <summary>
	/// 開く.
	/// </summary>
	public void Open(List<StillData> originalList, Action<List<StillData>> callback)
	{
		// コールバック登録.
		 _callback = callback;

		// オリジナル保存.
		 m_OriginalList = originalList;

		// ボタンのコールバック登録.
		m_ArmyButtonGroup.onClickEvent += new System.Action<int>(OnArmyButton);
		m_TypeButtonGroup.onClickEvent += new System.Action<int>(OnKindButton);

		// 各ボタンを取得.
		GetGroupSwitchesK(m_ArmyButtonGroup, out m_MenuArmyAll);
		GetGroupSwitchesK(m_TypeButtonGroup, out m_MenuKindAll);

		if (s_MenuArmySelectedAllInit == null)
		{
			// On the first open, whatever the switches currently show becomes the stored
			// selection.
			s_MenuArmySelectedAllInit = m_MenuArmyAll.Select(IsSwitchOn).ToArray();
		}
		else
		{
			// スイッチボタンの初期化.
			for (int i = 0; i < m_MenuArmyAll.Length; i ++)
			{
				// On later opens the stored selection is pushed back onto the switches. This
				// relies on the group having the same switch count as the saved array.
				m_MenuArmyAll[i].IsOn = s_MenuArmySelectedAllInit[i];
			}
		}
		
		if (s_MenuKindSelectedAllInit == null)
		{
			s_MenuKindSelectedAllInit = m_MenuKindAll.Select(switchObject => switchObject.IsOn).ToArray();
		}
		else
		{
			//スイッチボタンの初期化.
			for (int j = 0; j < m_MenuKindAll.Length; j ++)
			{
				m_MenuKindAll[j].IsOn = s_MenuKindSelectedAllInit[j];
			}
		}
		
		// 文言の登録.
		
		m_TxtSubTitleArmy.text = TextCatalog.GetText(TextKeyArmy, string.Empty);
		m_TxtSubTitleAKind.text = TextCatalog.GetText(TextKeyKind, string.Empty);

		// ------------------------
		
		int count = TextKeysArmy.Length;
		for (int j = 0; j < count; j++)
		{
			// Each key is written into two consecutive Text entries. For example, key 2 fills
			// m_TextsArmy[4] and m_TextsArmy[5], so m_TextsArmy needs 16 entries and m_TextsKind
			// needs 6.
			int x = j * 2;
			m_TextsArmy[x].text = TextCatalog.GetText(TextKeysArmy[j], string.Empty);
			m_TextsArmy[x + 1].text = TextCatalog.GetText(TextKeysArmy[j], string.Empty);
		}

		// ------------------------

		count = TextKeysKind.Length;
		for (int j = 0; j < count; j++)
		{
			int x = j * 2;
			m_TextsKind[x].text = TextCatalog.GetText(TextKeysKind[j], string.Empty);
			m_TextsKind[x + 1].text = TextCatalog.GetText(TextKeysKind[j], string.Empty);
		}

		// ------------------------
		
		count = TextKeysPopupButton.Length;
		for (int j = 0; j < count; j++)
		{
			m_TextsPopupButton[j].text = TextCatalog.GetText(TextKeysPopupButton[j], string.Empty);
		}

		// The base popup is opened with OnPopupCallback, which routes to OnButtonClicked(0).
		Open(TextCatalog.GetText(TextKeyTitle, string.Empty), OnPopupCallback);
	}

	#endregion

	private static readonly string TextKeyTitle = "common_filter";
	private static readonly string TextKeyArmy = "common_army";
	private static readonly string TextKeyKind = "stillstory_class";
	private static readonly string[] TextKeysArmy = new string[]
	{
		"common_all_army",
		"common_army_name_1",
		"common_army_name_2",
		"common_army_name_3",
		"common_army_name_4",
		"common_army_name_5",
		"common_army_name_6",
		"common_etc",
	};
	private static readonly string[] TextKeysKind = new string[]
	{
		"eventstory_popup_button_all",
		"skinship_cardstory_btn",
		"skinship_evolution_btn",
	};
	private static readonly string[] TextKeysPopupButton = new string[]
	{
		"common_decision",
		"common_yameru",
	};

	//-------------------------------------------------
	#region Private Method
	//-------------------------------------------------

	/// <summary>
	/// 軍で絞り込みを行う.
	/// </summary>
	/// <param name="unionId"></param>
	/// <returns></returns>
	static bool IsArmyMatch(uint unionId)
	{
		// Returns true only when unionId equals one of the ids mapped from switched-on army
		// buttons. If nothing is selected, it is always false.
		List<uint> list = GetSelectedArmyIds();
		for (int j = 0; j < list.Count; j++)
		{
			if (list[j] == unionId)
			{
				return true;
			}
		}
		return false;
		
	}

	/// <summary>
	/// 選択中の軍番号を取得する.
	/// </summary>
	/// <returns></returns>
	static List<uint> GetSelectedArmyIds()
	{
		List<uint> list = new List<uint>();
		for (uint i = 1; i < s_MenuArmySelectedAllInit.Length; i ++)
		{
			if (s_MenuArmySelectedAllInit[i])
			{
				// Switch i maps to ItemIds[i-1], so switch 1 yields ItemIds[0] and switch 7 yields
				// ItemIds[6].
				list.Add(FilterPopupBase.ItemIds[i-1]);
			}
		}

		return list;
	}

	/// <summary>
	/// 種別で絞り込みを行う.
	/// </summary>
	/// <param name="kind"></param>
	/// <returns></returns>
	static bool IsKindMatch(StillData.StillKind kind)
	{
		List<StillData.StillKind> list = GetSelectedKinds();
		for (int j = 0; j < list.Count; j++)
		{
			if (list[j] == kind)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 選択中の種別を取得する.
	/// </summary>
	/// <returns></returns>
	static List<StillData.StillKind> GetSelectedKinds()
	{
		List<StillData.StillKind> kinds = new List<StillData.StillKind>();
		// Switch index i is cast directly to StillKind, so switch 2 becomes the StillKind with
		// value 2. Index 0 never produces a kind.
		for (uint i = 1; i < s_MenuKindSelectedAllInit.Length; i++)
		{
			if (s_MenuKindSelectedAllInit[i])
			{
				kinds.Add((StillData.StillKind)i);
			}
		}
		return kinds;
	}

	/// <summary>
	/// フィルター内容を保存する.
	/// </summary>
	void SaveFilter()
	{
		// Copies every switch state, including index 0, into the static arrays so RunFilter and
		// the next Open see them.
		for (uint i = 0; i < m_MenuKindAll.Length; i++)
		{
			s_MenuKindSelectedAllInit[i] =
				m_MenuKindAll[i].IsOn;
		}

		for (uint j = 0; j < m_MenuArmyAll.Length; j++)
		{
			s_MenuArmySelectedAllInit[j] =
				m_MenuArmyAll[j].IsOn;
		}
	}

	protected override void OnButtonClicked(int idx)
	{
		base.OnButtonClicked(idx);
		// Index 0 only plays a sound and closes, so unsaved switch changes are dropped and the
		// stored selection is restored next time.
		if (idx == 0)
		{
			SoundManager.PlaySE(3u, false);
		}
		else if (idx == 1)
		{
			// The Closed handler is attached before Close() so it fires for this close.
			SoundManager.PlaySE(2u, false);

			// 閉じたときのコールバック設定.
			Closed += (PopupBase popup) =>
			{
				// Saving must come first because RunFilter reads the static arrays, not the
				// switches. The callback then gets the filter applied to the list given to Open.
				SaveFilter();

				// フィルター結果を渡すコールバック通知.
				_callback(RunFilter(m_OriginalList));
			};
		}
		Close();
	}

	void OnPopupCallback()
	{
		OnButtonClicked(0);
	}

	/// <summary>
	/// 軍ボタンを押したときのコールバック.
	/// </summary>
	/// <param name="idx"></param>
	void OnArmyButton(int idx)
	{
		SoundManager.PlaySE(1u, false);
		ToggleGroupSwitchB(m_MenuArmyAll, idx);
	}

	/// <summary>
	/// 種別ボタンを押したときのコールバック.
	/// </summary>
	/// <param name="idx"></param>
	void OnKindButton(int idx)
	{
		SoundManager.PlaySE(1u, false);
		// Kind presses are handled the same way as army presses, only on the kind switches.
		ToggleGroupSwitchB(m_MenuKindAll, idx);
	}

	static bool IsSwitchOn(SwitchObject switchObject)
	{
		// Used as the selector when seeding the army selection on first open.
		return switchObject.IsOn;
	}

	#endregion
	//-------------------------------------------------
}
