/*
 * Shows one union choice in a gacha union-change list. Init fills in the union name, the name of
 * the needed item and how many of that item the player owns, and picks the button look from
 * whether this union is the one already set. The id passed as setId is stored and handed back to
 * the caller's callback when OnClick runs, so a click does nothing until Init has been called.
 */
using System;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;

public class GachaUnionChangeBtnItem : MonoBehaviour
{
	/// <summary>
	/// Dark gray label color, used while the button can still be pressed.
	/// </summary>
	private static readonly Color32 BTN_LABEL_DEFAULT_COLOR = new Color32(80, 80, 80, 255);

	/// <summary>
	/// ボタンイメージ部
	/// </summary>
	[SerializeField]
	private Image m_UnionChangeBtnImg;

	/// <summary>
	/// クリック用ボタン
	/// </summary>
	[SerializeField]
	private Button m_UnionChangeBtn;

	/// <summary>
	/// ゲーム内仕様で使用される所属名表示ラベル
	/// </summary>
	[SerializeField]
	private Text m_UnionNameLbl;

	/// <summary>
	/// 交換アイテム名表示
	/// </summary>
	[SerializeField]
	private Text m_ItemNameLbl;

	/// <summary>
	/// 所持アイテム数表示
	/// </summary>
	[SerializeField]
	private Text m_HaveItemCountLbl;

	/// <summary>
	/// 共通イメージアトラス参照
	/// </summary>
	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// 所属設定を行う所属ID
	/// </summary>
	private int _unionId;

	/// <summary>
	/// ボタン押下時のコールバック
	/// </summary>
	private System.Action<int> onChangeClick_;

	#region UI Setting Constants

	/// <summary>
	/// ボタンイメージ参照用フォーマット
	/// </summary>
	private const string FORMAT_ENABLED_FALSE_CHANGE_BUTTON_IMAGE_NAME = "com_btn_m_off_{0}";

	/// <summary>
	/// 設定中(ボタン押下不可)状態の際の見た目用ボタンイメージ参照名
	/// </summary>
	private const string DEFAULT_CHANGE_BUTTON_IMAGE_NAME = "yellow";

	/// <summary>
	/// 未設定(ボタン押下可能)状態の際の見た目用ボタンイメージ参照名
	/// </summary>
	private const string DISABLED_CHANGE_BUTTON_IMAGE_NAME = "white";

	#endregion  end UI Setting Constants

	/// <summary>
	/// ボタン押下可否イメージの設定を行う
	/// </summary>
	/// <param name="unionId"></param>
	/// <param name="isEnable">設定中かどうか</param>
	private void SetChangeBtnImage( uint unionId, bool isEnable)
	{
		// The button is pressable only when this union is not already set, so the current union
		// cannot be chosen again.
		m_UnionChangeBtn.enabled = !isEnable;

		if (isEnable)
		{
			m_UnionNameLbl.color = Color.white;
			// For the set state the label turns white and the sprite name becomes
			// com_btn_m_off_yellow.
			SpriteExtensions.SetSprite(m_UnionChangeBtnImg, m_CommonUIAtlas, string.Format(FORMAT_ENABLED_FALSE_CHANGE_BUTTON_IMAGE_NAME, DEFAULT_CHANGE_BUTTON_IMAGE_NAME), false);
		}
		else
		{
			m_UnionNameLbl.color = BTN_LABEL_DEFAULT_COLOR;
			// For the unset state the label uses the gray color and the sprite name becomes
			// com_btn_m_off_white.
			SpriteExtensions.SetSprite(m_UnionChangeBtnImg, m_CommonUIAtlas, string.Format(FORMAT_ENABLED_FALSE_CHANGE_BUTTON_IMAGE_NAME, DISABLED_CHANGE_BUTTON_IMAGE_NAME), false);
		}

		return;

	}

	public void Init(int setId,
		uint union_id, uint need_item_id, System.Action<int> onChangeClick, bool isSet = false)
	{
		UnionData unionData = MasterDataTable<UnionData>.GetRecord(union_id.ToString());
		m_UnionNameLbl.text = unionData.Name;

		// OnClick reports setId, not union_id, so the id the callback receives can differ from the
		// one used for the master lookups.
		_unionId = setId;
		SetChangeBtnImage(union_id, isSet);
		// 所属アイテムにより交換できる情報を入手

		ItemMaster unionItem = MasterDataTable<ItemMaster>.GetRecord(need_item_id.ToString());

		// If no item record is found, the item label keeps whatever text it had before.
		if (unionItem != null)
		{
			m_ItemNameLbl.text = unionItem.ItemName;
		}

		int haveItemCount = GameDataHub.GetEntryValue(need_item_id);
		// The owned count is read for the needed item id and inserted into the catalog's
		// have-count format text.
		m_HaveItemCountLbl.text = string.Format(TextCatalog.GetText(TextKeys.Item_have_num_format, string.Empty), haveItemCount);

		onChangeClick_ = onChangeClick;
	}

	/// <summary>
	/// ボタン押下時に呼び出されます。
	/// </summary>
	public void OnClick()
	{
		// A click before Init, or with a null callback, has no effect.
		if (onChangeClick_ != null)
		{
			onChangeClick_(_unionId);
		}
	}
}
