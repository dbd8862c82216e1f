/*
 * Fills one list row from a MasterDataEntry: it shows names, total power, level, point text and a
 * follow-state badge, loads an item icon asynchronously, and sets up a card thumbnail. Init can
 * run more than once on the same row, and the thumbnail is created only on the first call. The
 * icon load callback stores a queue key, which OnDestroy later uses to release the loaded sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class HelpSelectItem : MonoBehaviour
{
	private const string TEXT_ID_LV			= "status_lvl2";
	private const string TEXT_ID_TOTALPOWER	= "raid_help_select_totalpowar";
	private const string TEXT_ID_PLUS		= "battlemenu_helpselect_plus";

	[SerializeField]
	private Text m_CharaName;

	[SerializeField]
	private Text m_UserName;

	[SerializeField]
	private Text m_TotalPowerTitle;

	[SerializeField]
	private Text m_TotalPower;

	[SerializeField]
	private Text m_CardLvTitle;

	[SerializeField]
	private Text m_CardLv;

	[SerializeField]
	private Text m_Point;

	[SerializeField]
	private Transform m_CardThumParent;

	[SerializeField]
	private BattleCardThum m_CardThumPref;

	[SerializeField]
	private UnityUIAtlas m_Atlas;

	[SerializeField]
	private GameObject m_FriendObj;

	[SerializeField]
	private Image m_FriendRankImg;

	[SerializeField]
	private Image m_ItemIconImg;

	[SerializeField]
	private MenuButtonContents m_button;

	private BattleCardThum m_CardThum;

	/// <summary>
	/// This is the queue key reported by the icon load callback. It stays zero until that callback
	/// runs, and OnDestroy skips the release while it is zero.
	/// </summary>
	private ulong		m_ResourceKey	= 0;

	public void Init( int _num, MasterDataEntry _help, Sprite image, System.Action longClickCallback = null, System.Action<int> itemTapCallback = null )
	{
		m_button.buttonNum = _num;

		// helper_mst may be null, and in that case the character name stays empty.
		CardData helper_mst = MasterDataTable<CardData>.GetRecord( _help.DisplayId.ToString() );

		m_UserName.text = _help.Text;

		m_CharaName.text = string.Empty;
		if( helper_mst != null )
		{
			m_CharaName.text = helper_mst.CardName;
		}

		m_TotalPowerTitle.text = TextCatalog.GetText( TEXT_ID_TOTALPOWER, string.Empty );
		m_TotalPower.text = GameHelper.FormatWithThousands( _help.Count );
		m_CardLvTitle.text = TextCatalog.GetText( TEXT_ID_LV, string.Empty );
		m_CardLv.text = _help.DeviceCode.ToString();

		// This item record supplies both the name shown in the point text and the resource id for
		// the icon loaded below.
		ItemMaster card_mst = MasterDataTable<ItemMaster>.GetRecord( _help.ItemId.ToString() );

		m_Point.text = string.Format( TextCatalog.GetText( TEXT_ID_PLUS, string.Empty ), card_mst.ItemName, _help.Rank );

		// A nonzero ListId is cast to a follow state to choose a badge sprite, and zero hides the
		// badge.
		if( _help.ListId != 0 )
		{
			m_FriendObj.SetActive( true );

			string sprite_name = TextKeyResolver.GetRelationDisplayKey( (AppStrings.FollowState)(int)_help.ListId );
			// If no sprite key is returned, the badge keeps its previous sprite.
			if( string.IsNullOrEmpty( sprite_name ) == false )
			{
				m_FriendRankImg.sprite = m_Atlas.GetSprite( sprite_name );
			}
		}
		else
		{
			m_FriendObj.SetActive( false );
		}

		StartCoroutine( SpriteLoader.LoadCardThum( card_mst.ResourceId, delegate(ulong _loadingQueueKey, AssetHandle _returnCode, Sprite _resultSprite )
		{
			m_ResourceKey = _loadingQueueKey;
			SpriteExtensions.SetSprite( m_ItemIconImg, _resultSprite, false );
		} ) );

		// Repeated Init calls reuse the thumbnail instead of creating another one.
		if( m_CardThum == null )
		{
			m_CardThum = UnityEngine.Object.Instantiate( m_CardThumPref ) as BattleCardThum;
			GameHelper.AttachAndReset( m_CardThumParent, m_CardThum.gameObject.transform );
		}

		m_CardThum.Init( image, false, GameDataHub.GetCardCost( _help.DisplayId ), _help.DisplayId,
		 	_help.UserId, 0,
		 delegate(uint _inGameLibraryID, uint _ccMstMapID) {
				// The thumbnail callback opens the battle select screen with helpTransition set to
				// 1 and forwards longClickCallback.
				Dictionary<string, object> arg_dict = new Dictionary<string, object>();
				arg_dict.Add( "helpTransition", 1 );

				GameDataHub.TransitionToScreen( _inGameLibraryID, _ccMstMapID, ScreenId.MenuStageBattleSelect, arg_dict, longClickCallback );
			}, 2, _num, itemTapCallback );

	}

	private void OnDestroy()
	{
		if( m_ResourceKey != 0 )
		{
			SpriteLoader.ReleaseResource2( m_ResourceKey );
		}
	}
}
