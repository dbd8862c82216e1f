/*
 * Runs the screen where the player chooses how much of each perfume item to put into one card's
 * skinship, then sends those amounts to the server and plays the mixing animation. Init sets up
 * the shared header, loads the digit sprites and gives each item its starting stock, capped at
 * 999. Each item reports changes back through callbacks, so the mix button is only active while
 * the total is above zero. OnMix sends the request, and the success handler stores the result
 * before the animation coroutine reads it. When the animation ends, the story scene loads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SkinShipTransferPerfumeMenu : BaseMenu
{
	//-------------------------------------------------------------------------------
	[SerializeField]
	private Button m_MixButton;
	[SerializeField]
	private Image m_MixButtonImg;
	[SerializeField]
	private Image m_BottleImg;

	[SerializeField]
	private SkinShipTransferPerfumeItem[] m_TransferPefumeItems;
	//スキンシップ用のアトラス
	[SerializeField]
	private UnityUIAtlas m_SkinShipUIAtlas;
	//共通用のアトラス
	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	[SerializeField]
	private Animator m_MixAnim;
	[SerializeField]
	private Animator m_BottleAnim;

	[SerializeField]
	private GameObject m_AnimBottleObj;
	[SerializeField]
	private GameObject m_AnimCoverObj;
	[SerializeField]
	private ParticleSystem m_BottleParticleCross;
	[SerializeField]
	private ParticleSystem m_BottleParticleRiple;

	public GameObject m_SkinShipButton;
	// スキンシップ結果情報
	private SkinshipResult2 m_SkinShipResultData = null;
	// 選択画面に渡ってきたカード情報 + Rank
	private UnitCard m_UserCardParamData;

	/// <summary>
	/// Holds the sprites for digits 0 to 9, filled in Init from the skinship atlas and shared with
	/// every item for drawing its count.
	/// </summary>
	private Sprite[] m_DigitSprites = new Sprite[ DIGIT_SPRITE_CREATE_COUNT ];
	private const string DIGIT_LABEL_NAME = "skp_label_number_{0}";
	private static readonly int DIGIT_SPRITE_CREATE_COUNT = 10;

	/// <summary>
	/// Upper limit on the stock an item is given, whatever the stored quartz value is.
	/// </summary>
	private const int TRANSFER_MAX_COUNT = 999;

	/// <summary>
	/// Formatted with an empty suffix for the active button sprite, or with MIX_BTN_BASE_OFF_NAME
	/// for the greyed-out one.
	/// </summary>
	private const string MIX_BTN_BASE_NAME = "com_btn_l_special{0}";
	private const string MIX_BTN_BASE_OFF_NAME = "_off";
	private const string GLASS_BASE_NAME = "skp_glass_{0}";

	private const int ITEM_BREAK_PARTICLE_ORADER = 102;
	private const int BOTTLE_PARTICLE_ORDER = 102;

	/// <summary>
	/// State hash polled in TransferAnimStart to tell when the mix animation has finished.
	/// </summary>
	private static readonly int MIX_ANIM_HASH = Animator.StringToHash( "Base Layer.Interact_02" );

	//-------------------------------------------------------------------------------
	public override void Init( Dictionary<string, object> hash )
	{
		base.Init( hash );

		CommonUIInit();

		//数字の初期化
		for( int i = 0; i < m_DigitSprites.Length; ++i )
		{
			m_DigitSprites[ i ] = m_SkinShipUIAtlas.GetSprite( string.Format( DIGIT_LABEL_NAME, i ) );
		}

		if( hash.ContainsKey( "userCardParamData" ) )
		{
			// ApiSkinShipResult and TransitionSkinShipADV both read this card, so the menu expects
			// this key to be supplied.
			m_UserCardParamData = ( UnitCard )hash[ "userCardParamData" ];
		}

		//注入処理
		for( int i = 0; i <  m_TransferPefumeItems.Length; ++i )
		{
			int itemValue = 0;
			// Each item's stock is clamped: a stored value of 42 stays 42, while 1500 becomes 999.
			if( GameDataHub.GetQuartzValues()[ i ] < TRANSFER_MAX_COUNT )
			{
				itemValue = GameDataHub.GetQuartzValues()[ i ];
			}
			else
			{
				itemValue = TRANSFER_MAX_COUNT;
			}

			// Each item gets two callbacks: MixButtonEnableCheck runs again whenever its count
			// changes, and PerfumeItemOrderLayerChenge moves every item's particles together.
			m_TransferPefumeItems[ i ].Init( itemValue, MixButtonEnableCheck, m_DigitSprites, PerfumeItemOrderLayerChenge );
		}

		// The tutorial step only starts once the fade-in has finished, with the first item as its
		// target.
		ScreenManager.FadeIn( () => 
		{
			//チュートリアル
			if( TutorialManager.IsTutorialIncomplete )
			{
				TutorialManager.TutorialProcessRun( m_TransferPefumeItems[ 0 ].gameObject );
			}
		} );
	}

	private void PerfumeItemOrderLayerChenge( bool isBack )
	{
		// Applies the same front or back layer to every item's particles, not just the one that
		// called.
		for( int i = 0; i < m_TransferPefumeItems.Length; ++i )
		{
			m_TransferPefumeItems[ i ].ParticleOraderLayerSet( isBack );
		}
	}

	void CommonUIInit()
	{
		CommonUI.ShowTitle( CommonUI.ContentTab.Relation, TextCatalog.GetText( TextKeys.GDHLDHGNMJI, string.Empty ) );
		CommonUI.HideFooter();
		CommonUI.ShowMagicQuartzItem();
		CommonUI.ShowHome();
	}

	/// <summary>
	/// ミックスボタンの有効化
	/// </summary>
	private void MixButtonEnableCheck()
	{
		//香水の混合数
		if( CheckTotalPefumeCount() == 0 )
		{
			// Turning off the Button component stops clicks, and the "_off" sprite shows the
			// disabled state.
			m_MixButton.enabled = false;
			SpriteExtensions.SetSprite( m_MixButtonImg, m_CommonUIAtlas, string.Format( MIX_BTN_BASE_NAME, MIX_BTN_BASE_OFF_NAME ), false );
		}
		else
		{
			m_MixButton.enabled = true;
			SpriteExtensions.SetSprite( m_MixButtonImg, m_CommonUIAtlas, string.Format( MIX_BTN_BASE_NAME, "" ), false );
		}

		//チュートリアル
		if( TutorialManager.IsTutorialIncomplete && TutorialManager.IsFirstProgress( TutorialManager.TutorialProgress.SkinshipItemTransfer ) == false )
		{
			object tutoValue = null;
			object noEffectObj = null;
			object effectObj = null;

			// Only at this step does the tutorial get the first item's count and the two objects
			// to highlight; at other steps it is run with nulls.
			if( TutorialManager.Instance.CurrentStep == TutorialManager.TutorialProgress.SkinshipItemTransferAft_4 )
			{
				tutoValue = m_TransferPefumeItems[ 0 ].Count; ;
				noEffectObj = m_TransferPefumeItems[ 0 ].gameObject;
				effectObj = m_SkinShipButton.gameObject;
			}

			TutorialManager.TutorialProcessRun( tutoValue, noEffectObj, effectObj );
		}
	}

	/// <summary>
	/// 現在混合しようとしている量の合計を求める
	/// </summary>
	/// <returns></returns>
	private int CheckTotalPefumeCount()
	{
		// A total of zero means nothing was chosen, which keeps the mix button disabled.
		int sum = 0;

		for( int i = 0; i < m_TransferPefumeItems.Length; ++i )
		{
			sum += m_TransferPefumeItems[ i ].Count;
		}

		return sum;
	}

	//-------------------------------------------------------------------------------
	public void OnMix()
	{
		// Blocks further taps, such as a second mix, while the request and animation are running.
		ScreenManager.TouchGuardEnabled = true;
		SoundManager.PlaySE( 2, false );
		ApiSkinShipResult();
	}

	/// <summary>
	/// パーティクルの表示順を移動
	/// </summary>
	private void BottleParticleOrderChange()
	{
		m_BottleParticleCross.GetComponent<Renderer>().sortingOrder = BOTTLE_PARTICLE_ORDER;
		m_BottleParticleRiple.GetComponent<Renderer>().sortingOrder = BOTTLE_PARTICLE_ORDER;
	}

	/// <summary>
	/// Waits half a second, then swaps the still items for animated ones, sets the bottle sprite
	/// from the result and waits for the mix animation before calling endCallback.
	/// </summary>
	private IEnumerator TransferAnimStart( Action endCallback )
	{
		yield return new WaitForSeconds( 0.5f );

		//ついでに再生
		StartCoroutine( SoundPlay() );

		m_AnimCoverObj.SetActive( true );
		m_AnimBottleObj.SetActive( true );
		BottleParticleOrderChange();

		for( int i = 0; i < m_TransferPefumeItems.Length; ++i )
		{
			// Items with a count of zero are not animated; only their particles are moved to the
			// back layer.
			if( m_TransferPefumeItems[ i ].Count != 0 )
			{
				m_TransferPefumeItems[ i ].GetStoneObj.SetActive( false );
				m_TransferPefumeItems[ i ].GetAnimStoneObj.SetActive( true );
				m_TransferPefumeItems[ i ].BreakParticleOrderChenge( ITEM_BREAK_PARTICLE_ORADER );
				m_TransferPefumeItems[ i ].AnimEnabled();
			}
			else
			{
				m_TransferPefumeItems[ i ].ParticleOraderLayerSet( true );
			}
		}

		// The server's bottle type picks the glass sprite through its tier slug.
		int stoneValue = m_SkinShipResultData.BottleType;
		//瓶の画像
		SpriteExtensions.SetSprite( m_BottleImg, m_SkinShipUIAtlas, string.Format( GLASS_BASE_NAME, TextKeyResolver.GetTierSlug( stoneValue ) ), true );

		m_MixAnim.enabled = true;
		m_BottleAnim.enabled = true;

		bool isAnimEnd = false;
		// Checked once per frame; the loop ends when the mix animator reports that the state for
		// MIX_ANIM_HASH has finished.
		while( isAnimEnd == false )
		{
			isAnimEnd = GameDataHub.IsAnimationFinished( m_MixAnim, MIX_ANIM_HASH, 1 );
			yield return null;
		}

		if( endCallback != null )
		{
			endCallback();
		}
	}

	/// <summary>
	/// Plays three sound effects in a row, at 0 s, 1.1 s and 1.9 s after the animation starts.
	/// </summary>
	private IEnumerator SoundPlay()
	{
		SoundManager.PlaySE( 1025, false );
		yield return new WaitForSeconds( 1.1f );

		SoundManager.PlaySE( 1026, false );
		yield return new WaitForSeconds( 0.8f );

		SoundManager.PlaySE( 1027, false );
	}
	//-------------------------------------------------------------------------------
	private void ApiSkinShipResult()
	{
		//各カテゴリでの混合個数を取得
		Dictionary< string, int > CountList = GetAllCategoryCountList();
		var body = new Hashtable() { };
		body[ "userID" ] = GameDataHub.UserId;
		body[ "userCardID" ] = m_UserCardParamData.UserCardId;
		body[ "mstCardID" ] = m_UserCardParamData.MstCardId;
		// The keys "1" to "4" come from GetAllCategoryCountList; for example, counts 3, 0, 5 and 1
		// send skinshipPoint1=3 through skinshipPoint4=1.
		body[ "skinshipPoint1" ] = CountList[ "1" ];
		body[ "skinshipPoint2" ] = CountList[ "2" ];
		body[ "skinshipPoint3" ] = CountList[ "3" ];
		body[ "skinshipPoint4" ] = CountList[ "4" ];

		// The endpoint depends on the tutorial flag, and the tutorial moves on to the skinship
		// button after the result has been handled.
		Api.Request( TutorialManager.IsTutorialIncomplete ? "tutorial/skinshipProcess" : "skinship/process", body, ( object result ) => 
		{
			ApiSkinShipResultSuccess( result );

			//チュートリアル
			if( TutorialManager.IsTutorialIncomplete )
			{
				TutorialManager.TutorialProcessRun( m_SkinShipButton );
			}

		}, ApiSkinShipFaild, true );
	}

	/// <summary>
	/// スキンシップAPIの成功時
	/// </summary>
	/// <param name="result"></param>
	private void ApiSkinShipResultSuccess( object result )
	{
		if( result != null )
		{
			m_SkinShipResultData = new SkinshipResult2( result );

			if( m_SkinShipResultData != null )
			{
				SoundManager.FadeOutVolumeBGM(2.0f);
				// Passing TransitionSkinShipADV as the callback makes sure the story only starts
				// after the mix animation has finished, with m_SkinShipResultData already set.
				StartCoroutine(TransferAnimStart(TransitionSkinShipADV));
			}
		}
	}

	private IEnumerator ApiSkinShipFaild()
	{
		yield return null;
	}

	/// <summary>
	/// アニメーション終了後の画面遷移
	/// </summary>
	void TransitionSkinShipADV()
	{
		Dictionary< string, object > DefHash = new Dictionary< string, object >();
		// The story scene reads this hash for which script to play, its category and which menu to
		// return to.
		DefHash.Add( "story_name", m_SkinShipResultData.ScriptName );
		DefHash.Add( "type", StoryScene.StoryCategory.SKINSHIP );
		DefHash.Add( "back_menu", ScreenId.SkinShipCardStatus );
		// Hands the card and result to the status menu so they can be shown after the story.
		SkinShipCardStatusMenu.SetSkinShipResultData( true, m_UserCardParamData, m_SkinShipResultData );

		StoryScene.Hash = DefHash;

		// Fades to white over 0.5 s before loading the story scene.
		ScreenManager.FadeOut( 0.5f, Color.white, () =>
		{
			//ストーリー再生
			UnitySceneManager.LoadScene( SceneName.Story, null, true );
		} );
	}

	/// <summary>
	/// 戻るボタン
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();
		// Blocks input during the fade back to the card status menu.
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut( () =>
		{
			UnitySceneManager.LoadMenu( ScreenId.SkinShipCardStatus, null, false );
		} );
	}

	/// <summary>
	/// ストーン購入onClick
	/// </summary>
	public void onStoneShop()
	{
	}

	/// <summary>
	/// 終了
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
	}

	/// <summary>
	/// 各カテゴリの混合個数を取得
	/// </summary>
	/// <returns></returns>
	private Dictionary< string, int > GetAllCategoryCountList()
	{
		// Keys are 1-based strings of the item index, matching the skinshipPoint fields.
		Dictionary< string, int > Result = new Dictionary< string, int >();
		for( int i = 0; i < m_TransferPefumeItems.Length; ++i )
		{
			Result.Add( ( i + 1 ).ToString(), m_TransferPefumeItems[ i ].Count );
		}
		return Result;
	}
}
