/*
 * Shows the result of a gacha draw. Init reads the draw result, the gacha list info and an
 * optional union index from the address dictionary, then builds either a single card's status view
 * or a grid of every drawn card, chosen by the result's Stage. In the grid, tapping a card opens
 * the status view for that card, and m_MultyGachaResultType records this so that back or
 * CloseStatus returns to the grid. When the presentation finishes, GoAdventureMenu sets up the
 * header and shows any bonus rewards after the fade-in. Draw-again buttons pick the single or
 * multi draw from the plain gacha or the selected union entry, and the back and top buttons fade
 * out to the gacha menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class GachaResult : BaseMenu
{
	public enum GachaResultState
	{
		None = 0,
		SingleResult = 1,
		MultiResult = 2,
		MultiResultStatus = 3,
	}

	/// <summary>
	/// Tracks which view is showing; OnBack treats MultiResultStatus (status view over the grid)
	/// differently from every other state, which leaves the screen.
	/// </summary>
	private GachaResultState m_MultyGachaResultType;

	// カードリストスクリプト.
	[SerializeField]
	private CardList m_CardList;

	// ガチャ結果スクリプト.
	[SerializeField]
	private GachaResultStatus m_GachaResultStatus;

	// ガチャ結果.
	private CardRewardData m_GachaResult;

	// ガチャリストデータ.
	private GachaInfo m_GachaListParam;

	// OKボタン.
	[SerializeField]
	private GameObject m_OkButton;

	// レアリティ.
	private int m_Rarity;

	/// <summary>
	/// Starts empty so GoAdventureMenu can test Count without a null check; it is replaced only by
	/// a non-empty Rewards list.
	/// </summary>
	private List<RewardPresentData> m_adventureRewardList = new List<RewardPresentData>();
	private string m_dispTitle = string.Empty;

	// ユニオンセレクト番号.
	private int m_subId = -1;

	private const int MULTY_GACHA_TYPE = 8;

	//単発演出時のユニオン選択IDデフォルト値.
	private const int DEFAULT_UNION_ID = -1;


	// Use this for initialization
	public override void Init(Dictionary<string, object> address)
	{
		base.Init( address );
		// Only keys that are present are read; absent keys leave the fields at their defaults, so
		// m_subId stays -1 (no union) without unionSelectIndex.
		if( address.ContainsKey( "gachaResultList" ) ) { m_GachaResult = ( CardRewardData )address["gachaResultList"]; }
		if( address.ContainsKey( "gachaListParam" ) ) { m_GachaListParam = ( GachaInfo )address["gachaListParam"]; }
		if( address.ContainsKey( "unionSelectIndex" ) ) { m_subId = ( int )address["unionSelectIndex"]; }

		if( !string.IsNullOrEmpty( m_GachaResult.PresentText ) ) { m_dispTitle = m_GachaResult.PresentText; }
		// A LimitMaxLevel of 0 leaves m_Rarity at 0; the value goes to every status view Init.
		if( m_GachaResult.LimitMaxLevel != 0 ) { m_Rarity = m_GachaResult.LimitMaxLevel; }

		// Stage values other than 1 and 2 set up neither view and leave the state at None.
		switch( m_GachaResult.Stage ) // result_type.
		{
			case 1: // ガチャ単発演出時.
				SetOneGachaResult();
				break;

			case 2: // お宝ユニオン演出時.
				SetUnionGachaResult();
				break;
			default:
				break;
		}
	}

	//ガチャ単発演出時の開始処理.
	private void SetOneGachaResult()
	{
		m_MultyGachaResultType = GachaResultState.SingleResult;
		// Only Cards[0] is shown, with AppStrings.FiveCount in the slot where SetClickResult
		// passes the card's max limit break count.
		m_GachaResultStatus.Init( m_GachaResult.Cards[0], m_MultyGachaResultType, m_Rarity, AppStrings.FiveCount, delegate ()
		{
			GoAdventureMenu();
		} );
	}

	//マテリアル解放用の処理.
	private void ResourceRelease()
	{
		m_GachaResultStatus.ResourceRelease();

		// Collecting, waiting for finalizers and collecting again also reclaims objects released
		// by finalizers, so UnloadUnusedAssets can drop assets they held.
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	public void CloseStatus()
	{
		SoundManager.PlaySE( 2, false );
		m_CardList.gameObject.SetActive( true );
		// Going back to MultiResult means the next back press leaves the screen instead of closing
		// a view.
		m_MultyGachaResultType = GachaResultState.MultiResult;
	}

	//CommonUI設定処理.
	void GachaResultHeaderFooter()
	{
		//GachaResultHeaderFooter.
		CommonUI.ShowTitle( CommonUI.ContentTab.Gacha, TextCatalog.GetText( TextKeys.FKHNCJICPPO, string.Empty ) );
		CommonUI.ShowHeader();
		CommonUI.SetButtonLayout( CommonUI.ButtonLayout.LayoutB );
		CommonUI.HideFooter();
	}

	
	//ガチャ10連演出時のセットアップ処理.
	private void SetUnionGachaResult()
	{
		m_MultyGachaResultType = GachaResultState.MultiResult;
		m_CardList.gameObject.SetActive( true );

		List<System.Action<CardGridItem>> list = new List<System.Action<CardGridItem>>();
		// Every card gets the same handler; the tapped card arrives as the CardGridItem argument.
		for( int i = 0; i < m_GachaResult.Cards.Count; i++ )
		{
			list.Add( SetClickResult );
		}

		// MULTY_GACHA_TYPE (8) is passed as the list layout type for the multi-draw grid. No card has
		// a long press, but the list must be as long as Cards.
		m_CardList.UserListCreate( m_GachaResult.Cards, list, MULTY_GACHA_TYPE, new List<System.Action<CardGridItem>>( new System.Action<CardGridItem>[ m_GachaResult.Cards.Count ] ), delegate ()
		{
			GoAdventureMenu();
		}, true ); // コールバック.
	}

	//ガチャ10連演出時.カードクリックで単発演出クラスに移動.
	private void SetClickResult( CardGridItem card )
	{
		// The touch guard stays on until the status view runs the callback below.
		ScreenManager.TouchGuardEnabled = true;

		UnitCard param = card.callbackData as UnitCard;

		// Passes the current state, normally MultiResult while the grid is showing.
		m_GachaResultStatus.Init( param, m_MultyGachaResultType, m_Rarity, card.GetMaxLimitBreakCount, delegate ()
		{
			m_CardList.gameObject.SetActive( false );

			// With this state, OnBack calls CloseStatus to return to the grid.
			m_MultyGachaResultType = GachaResultState.MultiResultStatus;

			ScreenManager.TouchGuardEnabled = false;
		} );
	}

	// ガチャ一覧に戻るボタン押したとき.
	public void OnGachaTop()
	{
		SoundManager.PlaySE( 2, false );

		ScreenManager.TouchGuardEnabled = true;

		Dictionary<string, object> param = new Dictionary<string, object>();

		//戻り先画面のパラメータを決める.
		param.Add( "gachaDisplayId", m_GachaListParam.DisplayId );

		//ユニオンガチャの場合.
		if( m_GachaListParam.GachaType == GachaMenu.EKKCOCNBGNI.CDPKNFMFMDO )
		{
			// The selected union index goes back as well; it is -1 if none was supplied.
			param.Add( "unionDisplayIndex", m_subId );
		}

		//トップのガチャメニューに遷移
		ScreenManager.FadeOut( delegate ()
		{
			UnitySceneManager.LoadMenu( ScreenId.GachaMenu, param, true );
		} );
	}

	//もう一度引くボタン押した時の処理関数.
	public void OnAgainSingleGachaClick()
	{
		SoundManager.PlaySE( 2, false );
		string setId = string.Empty;

		//ユニオンガチャの場合は、ユニオンIDから取ってくる方法が異なるため分岐を実施
		if( m_subId == DEFAULT_UNION_ID )
		{
			// m_subId of -1 means the plain gacha; otherwise it indexes UnionGachas, e.g. 2 reads
			// UnionGachas[2].SingleAsset.
			setId = m_GachaListParam.SingleDraw.GachaName;
		}
		else
		{
			setId = m_GachaListParam.UnionGachas[m_subId].SingleAsset.GachaName;
		}

		// With LimitFlag set, only the limit popup is shown, named by setId, and no draw check
		// runs.
		if( m_GachaResult.LimitFlag )
		{
			GachaManager.ShowGachaOnceLimitResultPopup( setId );
		}
		else
		{
			//ガチャ引く権利があるかどうかチェックする処理.
			if( m_subId == DEFAULT_UNION_ID )
			{
				GachaManager.GachaCheck( m_GachaListParam, m_GachaListParam.SingleDraw, m_subId, null );
			}
			else
			{
				GachaManager.GachaCheck( m_GachaListParam, m_GachaListParam.UnionGachas[m_subId].SingleAsset, m_subId, null );
			}
		}

	}

	//もう一度引くボタン押した時の処理関数.
	public void OnAgainMultiGachaClick()
	{
		SoundManager.PlaySE( 2, false );
		// Unlike the single draw, this turns the touch guard on and nothing here turns it off.
		ScreenManager.TouchGuardEnabled = true;
		string setId = string.Empty;

		//ユニオンガチャの場合は、ユニオンIDから取ってくる方法が異なるため分岐を実施
		if( m_subId == DEFAULT_UNION_ID )
		{
			setId = m_GachaListParam.MultiDraw.GachaName;
		}
		else
		{
			setId = m_GachaListParam.UnionGachas[m_subId].MultiAsset.GachaName;
		}

		if( m_GachaResult.LimitFlag )
		{
			GachaManager.ShowGachaOnceLimitResultPopup( setId );
		}
		else
		{
			//ガチャ引く権利があるかどうかチェックする処理.
			if( m_subId == DEFAULT_UNION_ID )
			{
				GachaManager.GachaCheck( m_GachaListParam, m_GachaListParam.MultiDraw, m_subId, null );
			}
			else
			{
				GachaManager.GachaCheck( m_GachaListParam, m_GachaListParam.UnionGachas[m_subId].MultiAsset, m_subId, null );
			}
		}
	}

	protected override void OnBack()
	{
		ScreenManager.TouchGuardEnabled = true;

		GachaResultState type = m_MultyGachaResultType;
		// Any other state builds the same return parameters as OnGachaTop and leaves the screen.
		if( type == GachaResultState.MultiResultStatus )
		{
			CloseStatus();
			ScreenManager.TouchGuardEnabled = false;
		}
		else
		{
			Dictionary<string, object> param = new Dictionary<string, object>();

			//戻り先画面のパラメータを決める.
			param.Add( "gachaDisplayId", m_GachaListParam.DisplayId );

			//ユニオンガチャの場合.
			if( m_GachaListParam.GachaType == GachaMenu.EKKCOCNBGNI.CDPKNFMFMDO )
			{
				param.Add( "unionDisplayIndex", m_subId );
			}

			// The touch guard set above stays on, since the screen is leaving.
			InputManager.BackKeyEventLock( true );
			ScreenManager.FadeOut( delegate ()
			{
				UnitySceneManager.LoadMenu( ScreenId.GachaMenu, param, true );
			} );
		}
	}

	public override void OnExit()
	{
		base.OnExit();
		// Shows the footer again that GachaResultHeaderFooter hid.
		CommonUI.ShowFooter();
	}

	private void OnDestroy()
	{
		// Frees the status view's resources and unused assets when this object is destroyed.
		ResourceRelease();
	}

	private void GoAdventureMenu()
	{
		// A null or empty Rewards keeps the current list, which is empty at first, so no popup
		// appears.
		if( m_GachaResult.Rewards != null && m_GachaResult.Rewards.Count > 0 )
		{
			m_adventureRewardList = m_GachaResult.Rewards;
		}

		GachaResultHeaderFooter();

		ScreenManager.FadeIn( delegate ()
		{
			TutorialManager.TutorialProcessRun( new[] { m_OkButton } );
			// The reward popup opens only after the fade-in and tutorial step, titled with
			// m_dispTitle.
			if( m_adventureRewardList.Count > 0 )
			{
				SoundManager.PlaySE( 10, false );
				PopupManager.ShowPopupADVReward(
					TextCatalog.GetText( TextKeys.ABGJNBOGOBG, string.Empty ),
					m_dispTitle,
					m_adventureRewardList,
					null );
			}
		} );
	}
}
