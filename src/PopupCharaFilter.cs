/*
 * Filters a character list by union using toggle buttons. The confirmed selection lives in a
 * static bool array shared by every popup instance and by the static filter methods. Start hooks
 * up the toggles and syncs them with that array. Confirming copies the toggle states into it, and
 * the static Filtering methods then keep each id whose character record's UnionId matches a
 * selected slot. Slot 0 decides when no other slot is set, and slot i corresponds to ItemIds[i -
 * 1].
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// キャラクター一覧画面用フィルター設定ポップアップ
/// </summary>
public class PopupCharaFilter : FilterPopupBase
{
	#region EditorFields
	[Header("--重視する軍ボタン管理")]
	[SerializeField] private MenuButtonGroup m_ArmyButtonGroup;
	#endregion

	#region Fields
	private SwitchObject[]	m_ArmyButtons	= null;
	private System.Action<bool>	m_CallbackOnClosed	= null;
	private static bool[]	s_ArmySelected;
	#endregion

	#region Protected Methods
	/// <summary>
	/// ボタンイベント制御
	/// </summary>
	protected override void OnButtonClicked(int index)
	{
		base.OnButtonClicked(index);
		// Only button 1 commits the toggle states and reports true to the callback; every other
		// index, including the close action set in Open, discards changes and reports false.
		if (index == 1) {
			SoundManager.PlaySE(2);
			if (m_ArmyButtons != null) {
				s_ArmySelected = m_ArmyButtons.Select(toggle => toggle.IsOn).ToArray();
			}
		} else {
			SoundManager.PlaySE(3);
		}

		if (m_CallbackOnClosed != null) {
			m_CallbackOnClosed(index == 1);
		}
		Close();
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// 開く
	/// </summary>
	public void Open(System.Action<bool> callbackOnClosed)
	{
		Open(
			TextCatalog.GetText(TextCategory.Menu, "common_filter", string.Empty),
			() => OnButtonClicked(0)
			);
		m_CallbackOnClosed = callbackOnClosed;
	}

	public void OpenNewFlagFilter(System.Action<bool> callbackOnClosed)
	{
		Open(
			TextCatalog.GetText(TextCategory.Menu, "newflag", string.Empty),
			() => OnButtonClicked(0)
			);
		m_CallbackOnClosed = callbackOnClosed;
	}

	public static List<T> Filtering<T>(List<T> dataList, System.Func<T, uint> callbackArmyIndexGetter)
	{
		// While nothing has been stored yet, the same list instance is returned unfiltered.
		if (s_ArmySelected == null)
			return dataList;

		return dataList.Where(data => FilteringArmy(callbackArmyIndexGetter(data))).ToList();
	}

	public static List<uint> Filtering(List<uint> idList)
	{
		if (s_ArmySelected == null)
			return idList;

		return idList.Where(FilteringArmy).ToList();
	}

	public static List<uint> FilterByIdSelection(List<uint> idList)
	{
		if (s_ArmySelected == null)
			return idList;

		return idList.Where(FilteringArmy).ToList();
	}

	public static void ClearFilterSelection()
	{
		s_ArmySelected = new bool[ItemIds.Length + 1];
		s_ArmySelected[0] = false;
	}

	/// <summary>
	/// フィルター初期値
	/// </summary>
	public static void SetDefaultStatus()
	{
		s_ArmySelected = new bool[ItemIds.Length + 1];
		s_ArmySelected[0] = true;
	}
	#endregion

	#region Unity Methods
	void Start()
	{
		// ボタンイベント初期化
		if (m_ArmyButtonGroup != null) {
			m_ArmyButtonGroup.onClickEvent += OnArmyPressed;
			GetGroupSwitchesK(m_ArmyButtonGroup, out m_ArmyButtons);
		}
		
		// On first use the stored selection is taken from the buttons; afterwards the buttons are
		// restored from it, so the stored array must hold at least as many slots as there are
		// buttons.
		if (s_ArmySelected == null && m_ArmyButtons != null) {
			s_ArmySelected = new bool[m_ArmyButtons.Length];
			s_ArmySelected = m_ArmyButtons.Select(toggle => toggle.IsOn).ToArray();
		} else if (m_ArmyButtons != null) {
			for (int i = 0; i < m_ArmyButtons.Length; i++)
			{
				m_ArmyButtons[i].IsOn = s_ArmySelected[i];
			}
		}

	}
	#endregion

	#region Event Handlers
	private void OnArmyPressed(int index)
	{
		SoundManager.PlaySE(1);
		ToggleGroupSwitchB(m_ArmyButtons, index);
	}
	#endregion

	private static bool FilteringArmy(uint armyIndex)
	{
		// The incoming value is used as the character record key, and the match is made on that
		// record's UnionId.
		CharaRecord master = MasterDataTable<CharaRecord>.GetRecord(armyIndex.ToString());

		return IsCheckBox(master.UnionId);
	}
	private static bool IsCheckBox(uint armyIndex)
	{
		bool isACtive = true;

		List<uint> selectedIds = GetSelectedArmyIds();
		// With no union selected the "all" slot decides: SetDefaultStatus keeps every record,
		// ClearFilterSelection keeps none.
		if (selectedIds.Count == 0)
			return s_ArmySelected[0];

		// A selected id of 100 also covers every union at or above 100. For example, with selected
		// ids {2, 100}, UnionId 105 passes and UnionId 3 fails.
		return selectedIds.Any(id => id == armyIndex || (id == 100u && armyIndex >= 100u)) == isACtive;
	}
	private static List<uint> GetSelectedArmyIds()
	{
		List<uint> selectedIds = new List<uint>();
		if (s_ArmySelected == null)
			return selectedIds;

		// Slot 0 is skipped, so [true, false, true] yields just ItemIds[1].
		for (uint i = 1u; i < s_ArmySelected.Length; i++)
		{
			if (s_ArmySelected[i])
				selectedIds.Add(ItemIds[i - 1u]);
		}
		return selectedIds;
	}
}
