/*
 * Shows a troop-selection popup. Init fills in the mission, reward, BP-cost and area labels, then
 * starts a coroutine that loads a thumbnail for every deck card and the friend card. That
 * coroutine waits until all the loads have reported back before it builds the deck view at the
 * page index saved in player prefs. ChangeTroopDisp writes the page index back whenever the page
 * changes. Every sprite key from the reward and thumbnail loads goes into m_uKeyList, which
 * OnDestroy releases. OnGoBattle checks BP and the deck's contents before passing the current page
 * to the battle callback.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupTroopSelect : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup RootCanvas;

	[SerializeField]
	private Image[] m_MissionImage;

	[SerializeField]
	private UnityUIAtlas m_Atlas;

	[SerializeField]
	private PagingGrid m_Page;

	[SerializeField, Header("--デッキ表示の親")]
	private Transform m_DeckParent;

	[HeaderAttribute("--ミッションタイトル")]
	[SerializeField]
	private Text m_MissionTitle;

	[HeaderAttribute("--ミッション詳細ボタンテキスト")]
	[SerializeField]
	private Text m_DetailsText;

	[SerializeField, Header("--クリア報酬タイトル")]
	private Text m_RewardTitle;

	[HeaderAttribute("--報酬表示")]
	[SerializeField]
	private GameObject m_RewardItem;

	[HeaderAttribute("--報酬表示の親")]
	[SerializeField]
	private GameObject m_RewardParent;

	[SerializeField, Header("--消費BP")]
	private Text m_BPText;

	[SerializeField, Header("--エリア名")]
	private Text m_AreaText;

	[HeaderAttribute("--デッキ")]
	[SerializeField]
	private BattleDeck m_Deck;

	[HeaderAttribute("--下の点々")]
	[SerializeField]
	private PagePointerSwitch m_PagePointerSwitch;

	private const string TEXT_ID_MISSION = "battlemenu_ereainfo_mission";
	private const string TEXT_ID_DETAILS = "battlemenu_questselect_details";
	private const string TEXT_ID_REWARD = "battlemenu_ereainfo_reward";
	private const string TEXT_ID_AREA = "battlemenu_troopselect_area";
	private const string TEXT_ID_BP = "battlemenu_troopselect_bp";
	private const string TEXT_ID_MISSION_DETAILS = "battlemenu_troopselect_missiondetails";
	private const string TEXT_ID_START = "common_start";
	private const string TEXT_ID_ALERT = "common_alert";
	private const string TEXT_ID_BP_UNDER = "battlemenu_troopselect_bp_under";
	private const string TEXT_ID_NON_CARD = "battlemenu_troopselect_non_card";

	private System.Action<int> m_goBattleCallback;
	private System.Action m_backCallback;
	private int m_DeckIndex = 0;
	private Image m_NowSelectTroopButton;
	private Dictionary< uint, Sprite > m_CardList;

	private MissionData m_AreaData;
	private List<ulong> m_uKeyList = new List<ulong>();
    private GameObject m_ItemObj;

	/// <summary>
	/// Visibility only changes the canvas group and never deactivates the GameObject, so coroutines
	/// started by Init keep running while the popup is hidden. When false, the popup is invisible
	/// and lets clicks pass through.
	/// </summary>
	private bool RootActive
	{
		set
		{
			RootCanvas.alpha = value ? 1 : 0;
			RootCanvas.interactable = value;
			RootCanvas.blocksRaycasts = value;
		}
	}

	/// <summary>
	/// The popup stays hidden until Disp sets RootActive to true.
	/// </summary>
	private void Start()
	{
		RootActive = false;
		m_Deck.DeckInit(10, 0);
    }

	/// <summary>
	/// Releases each sprite key recorded by the reward and thumbnail load callbacks.
	/// </summary>
	private void OnDestroy()
	{
		for ( int i = 0; i < m_uKeyList.Count; i++ )
		{
			SpriteLoader.ReleaseResource2( m_uKeyList[i] );
		}
	}

	public void Init( int areaNum, MissionData data,
		List<ResponseModel> deckList, MasterDataEntry friend,
		System.Action<int> goBattleCallback, System.Action backCallback, System.Action goUnitEditCallback, System.Action<int> AutoEditCallback,
		System.Action InitEndCallback )
	{
		m_goBattleCallback = goBattleCallback;
		m_backCallback = backCallback;
		m_AreaData = data;

		m_MissionTitle.text = TextCatalog.GetText( TEXT_ID_MISSION, string.Empty );
		m_DetailsText.text = TextCatalog.GetText( TEXT_ID_DETAILS, string.Empty );
		// Image i is shown only when mission flag i is set, so MissionFlags needs at least as many
		// entries as there are images.
		for( int i = 0; i < m_MissionImage.Length; i++ )
		{
			m_MissionImage[i].enabled = m_AreaData.MissionFlags[i];
		}

		m_RewardTitle.text = TextCatalog.GetText( TEXT_ID_REWARD, string.Empty );

		QuestArea questData = MasterDataTable<QuestArea>.GetRecord( data.AreaId.ToString() );
		// The reward is only shown when a QuestArea record exists for the area and the mission has
		// a Rewards entry.
		if ( questData != null && m_AreaData.Rewards != null )
		{
			StartCoroutine( SpriteLoader.LoadCategorySprite( (AppStrings.ItemCategory)m_AreaData.Rewards.RewardType, m_AreaData.Rewards.RewardValue, ( ulong ukey, AssetHandle resObj, Sprite sprite ) => {
				// Repeated Init calls reuse the single reward instance instead of creating another
				// one.
				if( m_ItemObj == null )
				{
					m_ItemObj = Instantiate(m_RewardItem);
				}
                GameHelper.AttachAndReset(m_RewardParent, m_ItemObj);

				// Only card rewards get a tap handler, which opens the card screen with
				// MenuStageBattleSelect as the return screen.
				if( m_AreaData.Rewards.RewardType == (int)AppStrings.ItemCategory.Card )
				{
					m_ItemObj.GetComponent<RewardItem>().Init( sprite, m_AreaData.Rewards.RewardCount,
						(AppStrings.ItemCategory)m_AreaData.Rewards.RewardType, m_AreaData.Rewards.RewardValue,
						0u,( uint mstCardId, uint cardUserId ) =>
						{
							GameDataHub.TransitionToScreen( mstCardId, cardUserId, ScreenId.MenuStageBattleSelect );
						} );
				}
				else
				{
					m_ItemObj.GetComponent<RewardItem>().Init(sprite, m_AreaData.Rewards.RewardCount,
						(AppStrings.ItemCategory)m_AreaData.Rewards.RewardType, m_AreaData.Rewards.RewardValue);
				}
				m_uKeyList.Add( ukey );
			}) );
		}

		// DeckInit runs as a coroutine, so the BP and area labels below are set before the deck is
		// ready. InitEndCallback is the signal that the deck has been built.
		StartCoroutine( DeckInit( deckList, friend, goUnitEditCallback, AutoEditCallback, InitEndCallback ) );

		// The cost is appended to the localized label, so a cost of 5 gives the label text
		// followed by "5".
		m_BPText.text = TextCatalog.GetText( TEXT_ID_BP, string.Empty ) + data.BpCost;
		// areaNum is zero-based, so an areaNum of 0 is shown as the Japanese numeral for 1.
		m_AreaText.text =  string.Format( TextCatalog.GetText( TEXT_ID_AREA, string.Empty ), GameDataHub.ToJapaneseNumeral( areaNum + 1 ) );
	}

	private IEnumerator DeckInit(List<ResponseModel> deckList, MasterDataEntry friend, System.Action goUnitEditCallback, System.Action<int> AutoEditCallback, System.Action InitEndCallback )
	{
		m_CardList = new Dictionary<uint, Sprite>();
		int loadCount = 0;
		for ( int i = 0; i < deckList.Count; i++ )
		{
			for ( int j = 0; j < deckList[i].CardIds.Count; j++ )
			{
				// The counter is raised before each load starts and lowered in that load's
				// callback, so the wait below ends only after every callback has run. When a card
				// id appears twice, only the first sprite and key that arrive are stored.
				++loadCount;

				uint uUID = deckList[i].CardIds[j];
				StartCoroutine( SpriteLoader.LoadCardThum( uUID,
					( ulong ukey, AssetHandle resObj, Sprite sprite ) => {
						--loadCount;
						if( !m_CardList.ContainsKey( uUID ) )
						{
							m_CardList.Add( uUID, sprite );
							m_uKeyList.Add( ukey );
						}
					} ) );
			}
		}

		if( friend != null )
		{
			++loadCount;

			StartCoroutine( SpriteLoader.LoadCardThum( friend.DisplayId,
				( ulong ukey, AssetHandle resObj, Sprite sprite ) => {
					--loadCount;
					if( !m_CardList.ContainsKey( friend.DisplayId ) )
					{
						m_CardList.Add( friend.DisplayId, sprite );
						m_uKeyList.Add( ukey );
					}
				} ) );
		}
		
		// With no cards and no friend, loadCount is already 0 and the wait passes at once.
		yield return new WaitUntil( () => loadCount <= 0 );

		//デッキの前回の位置を入れておきます
		int initPage = PlayerPrefsStore.LoadInt( DeckDownloadState.SelectingDeckIndex, 0 );
		// ChangeTroopDisp is passed as the page-change handler, so every page switch is saved for
		// the next time the popup opens.
		m_Deck.Init( deckList, friend, m_CardList, initPage, ChangeTroopDisp, (mstCardId, cardUserId) =>
		{
			GameDataHub.TransitionToScreen( mstCardId, cardUserId, ScreenId.MenuStageBattleSelect );
		}, goUnitEditCallback, AutoEditCallback );
		m_PagePointerSwitch.Init();
		m_Deck.SetPage( initPage );

		if ( InitEndCallback != null ) InitEndCallback();
	}

	public void Disp()
	{
		RootActive = true;
	}

	public void Hide()
	{
		RootActive = false;
		if ( m_backCallback != null ) m_backCallback();
	}

	/// <summary>
	/// The saved index is read by DeckInit as the starting page.
	/// </summary>
	public void ChangeTroopDisp( int pageIndex )
	{
		PlayerPrefsStore.SaveInt( DeckDownloadState.SelectingDeckIndex, pageIndex );
	}

	public void OnGoBattle()
	{
		SoundManager.PlaySE( 2u );

		// The checks run in order: the BP threshold, then energy, then the deck contents. For
		// example, with BpCost 10 and ActiveCount 8, the BP-under alert is shown and nothing else
		// is checked. When IsStatusMissing is true, both BP checks are skipped.
		if( !GameDataHub.IsStatusMissing &&  GameDataHub.ActiveCount < m_AreaData.BpCost )
		{
			PopupManager.ShowMessage( TextCatalog.GetText( TEXT_ID_ALERT, string.Empty ), TextCatalog.GetText( TEXT_ID_BP_UNDER, string.Empty ), ( System.Action end ) =>
			{
				end();
			} );
		}
		else if( !GameDataHub.IsStatusMissing && GameDataHub.Energy < m_AreaData.BpCost )
		{
			PopupManager.ShowPopupLackStamina( AppStrings.CurrencyKind.BP );
		}
		else if( !CheckDeck() )
		{
			PopupManager.ShowMessage( TextCatalog.GetText( TEXT_ID_ALERT, string.Empty ), TextCatalog.GetText( TEXT_ID_NON_CARD, string.Empty ), ( System.Action end ) =>
			{
				end();
			});
		}
		else
		{
			// A negative CurrentPage is clamped to 0 before it is passed to the battle callback.
			if( m_goBattleCallback != null ) m_goBattleCallback( m_Page.CurrentPage >= 0 ? m_Page.CurrentPage : 0);
		}
    }

	/// <summary>
	/// True when any of the first DeckCardSlotCount card slots of the selected deck is non-zero; a deck
	/// with every slot zero blocks the battle.
	/// </summary>
	bool CheckDeck()
	{
		bool deckInSlot = false;
		// The loop scans every slot instead of stopping at the first filled one. It uses the same
		// clamped page index as OnGoBattle, so the deck it checks is the one sent to battle.
		for ( int i = 0; i < AppStrings.DeckCardSlotCount; i++ )
		{
			if ( GameDataHub.Cards[m_Page.CurrentPage >= 0 ? m_Page.CurrentPage : 0].CardIds[i] != 0 )
			{
				deckInSlot = true;
			}
		}
		return deckInSlot;
	}

	public void OnClickMission()
	{
		SoundManager.PlaySE( 1u );

		PopupManager.ShowPopupMissionDic( TextCatalog.GetText( TEXT_ID_MISSION_DETAILS, string.Empty ), m_AreaData );
	}

	/// <summary>
	/// Only plays a sound effect.
	/// </summary>
	public void OnClickUnit()
	{
		SoundManager.PlaySE( 3u );
	}
}
