/*
 * Lays the deck's cards out on an elliptical drum and turns it one slot per flick or page-button
 * press, animated over ANIM_TIME seconds. CardInit places every card and converts the slot angles,
 * then CardSet positions, tints and scales each card for a given animation time and re-sorts draw
 * order by Y. Update turns flicks that start inside the card area into ShiftPage calls, which run
 * AnimationShiftPage. A tap released inside the area calls the top-card callback and hides the
 * drum. Init must run before CardInit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

// ドラム表示で使うカードグループ

public class PvPCardDrum : MonoBehaviour
{

	/// <summary>
	/// Radii of the ellipse: a card at angle θ sits at x = sin θ × RADIUSX and y = (1 − cos θ) ×
	/// RADIUSY, so slot 0 (θ = 0) sits at the origin.
	/// </summary>
	private const float RADIUSX = 195f;
	private const float RADIUSY = 65f;

	// スケールは最初のカードの数だけ
	private static readonly float[] CardScale = new float[]{ 0.42f, 0.28f, 0.26f, 0.26f, 0.28f };
	/// <summary>
	/// Per-slot alpha of the black blackout tint; slot 0, the front card, gets 0.
	/// </summary>
	private static readonly float[] ALPHA = new float[]{ 0f, 0.6f, 0.7f, 0.7f, 0.6f};
	/// <summary>
	/// Slot angles in degrees; 109° and 251° mirror each other across the front, as do 144° and
	/// 216°. CardScale, ALPHA and these are indexed by slot, not by card.
	/// </summary>
	private static readonly float[] m_fMoveAngles = new float[]{ 0f, 109.0f, 144.0f, 216.0f, 251.0f };

	private const float ANIM_TIME = 0.2f;

	private Color m_ColorCacheCard = Color.black;

	// ロールフィールド
	[SerializeField]
	private RectTransform m_CardRoot;
	[SerializeField][Header("ページ切替ボタン")]
	private MenuButtonGroup m_Button;

	[SerializeField][Header("表示トップCanvas Transform")]
	private Transform m_trnsTop;
	/// <summary>
	/// m_fMoveAngles in radians, filled by CardInit.
	/// </summary>
	private float[] m_fMoveRads;

	// カード系
	private CardInfo[]          m_CardList;
	private Transform[]         m_CardListTrns;
	private List<Transform>     m_ZSortCardList;
	private int                 m_iPage;		// 開始カードのページ
	/// <summary>
	/// Direction of the running shift, eNone outside an animation; its int value is added to
	/// m_iPage.
	/// </summary>
	private PageShift           m_eShift;
	private GameObject          m_EfeCircle;

	/// <summary>
	/// Screen position where the touch began, checked against m_RectRootCard for both flicks and
	/// taps.
	/// </summary>
	private Vector2             m_beforTouch;
	private Action              m_OnClickTopCard;

	private Rect                m_RectRootCard;
	private Vector3             m_VecCache = new Vector3();
	private bool                m_IsPageShift = false;

	private enum Side {
		eLeft = 0,
		eRight,
	}
	private enum PageShift{
		eNone = 0,
		eShiftL = 1,
		eShiftR = -1,
	}

	private Transform Trns{
		get{ return m_Trns ?? (m_Trns = transform); }
	}
	private Transform m_Trns;

	void Start(){
		m_Button.onClickEvent += onClick;
		
		// 処理抜け判定用にサイズを求める
		var posWtoSBefT = Trns.TransformPoint( m_CardRoot.rect.xMin, m_CardRoot.rect.yMin, 0f );
		// Both corners of m_CardRoot's rect go through this transform and the main camera to
		// screen pixels, the space that touch positions are compared in.
		var posWtoSAftT = Trns.TransformPoint( m_CardRoot.rect.xMax, m_CardRoot.rect.yMax, 0f );
		var posWtoSBefV = (Vector2)SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint( posWtoSBefT );
		var posWtoSAftV = (Vector2)SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint( posWtoSAftT );

		m_RectRootCard.Set( posWtoSBefV.x, posWtoSBefV.y, posWtoSAftV.x - posWtoSBefV.x, posWtoSAftV.y - posWtoSBefV.y );
	}

	public void Init(GameObject eff, Action onClickTopCard)
	{
		m_EfeCircle = eff;
		GameHelper.AttachAndReset( Trns, m_EfeCircle.transform );
		m_EfeCircle.SetActive( true );

		m_OnClickTopCard = onClickTopCard;
		m_eShift = PageShift.eNone;
		m_ZSortCardList = new List<Transform>();
		m_IsPageShift = false;
	}

	// オブジェクト拡大用
	public void CardInit(CardInfo[] deckData,int id){
		m_CardList = deckData;
		m_iPage = id;

		// Allocated only once, so the array keeps the length of the first deck passed in.
		if( m_CardListTrns == null ){
			m_CardListTrns = new Transform[ m_CardList.Length ];
		}

		for (int i=0; i<m_CardList.Length; i++) {
			var _Temp = deckData[i].transform;
			m_CardListTrns[i] = _Temp;
			// CardSet at the end of this method overwrites this scale with the one for the card's
			// slot.
			m_VecCache.Set( CardScale[ i ], CardScale[ i ], 1f );

			// 最初のカード以外はrootに入れてzが管理されてしまうので
			if( i == m_iPage ){
				m_CardList[i].transform.parent = m_trnsTop;
			}else{
				m_CardList[i].transform.parent = m_CardRoot;
			}

			m_CardListTrns[i].localScale= m_VecCache;
			m_CardList[i].LongCallbackComponentSet( true );	//ここでロングタップカードのロングタップ処理を行う
			// Appends to the list that Init creates, so Init must run first.
			m_ZSortCardList.Add( m_CardListTrns[i] );
		}

		// 角度設定する
		m_fMoveRads = new float[ m_CardList.Length ];
		for( int i=0; i<m_CardList.Length; i++ ){
			// For example, 109° becomes about 1.902 rad.
			m_fMoveRads[ i ] = m_fMoveAngles[ i ] / 180f * Mathf.PI;
		}
		CardSet();
	}

	private void LongCallbackReset()
	{
		for( int i = 0; i < m_CardList.Length; i++ ){
			m_CardList[i].LongCallbackComponentSet( false );
		}
	}

    // カードの色を変更する
	private void setCardColor( CardInfo card, float a ){
		m_ColorCacheCard.a = a;
		card.SetBlackout( m_ColorCacheCard, true );
	}

	// カードの位置を設定する
	void CardSet( float count =0f )
	{
		// rate runs from 0 toward 1 during an animation; the default count of 0 puts every card
		// exactly on its slot.
		float rate = count / ANIM_TIME;
		
		for( int i=0; i<m_CardList.Length; i++ ){

			// 子Obj番号
			int op		= (int)(m_iPage + i) % m_CardList.Length;
			// next is the slot this slot moves toward: with eShiftL (1) slot i heads for slot i −
			// 1, and slot 0 wraps to the last slot.
			int next	= (int)(i - (int)m_eShift + m_CardList.Length) % m_CardList.Length; 
			
			// 目標地点を算出
			float nextRad	= Mathf.DeltaAngle(m_fMoveAngles[i], m_fMoveAngles[next]) * rate / 180f * Mathf.PI;

			// 現在地を算出
			float cardRad = m_fMoveRads[ i ] + nextRad;
			
			float addX = Mathf.Sin( cardRad ) * RADIUSX;
			// downZ is 0 at the front and grows toward the back (about 1.33 at 109°, giving x ≈
			// 184 and y ≈ 86), so rear cards sit higher and deeper.
			float downZ= 1.0f - Mathf.Cos( cardRad );
			float addY = downZ * RADIUSY;

			ArrayUtility.SetLocalPosition( m_CardListTrns[ op ], addX, addY, downZ );

			if( m_eShift == 0 ){
				if( (int)op == (int)m_iPage ){
					setCardColor( m_CardList[ op ], ALPHA[i] );
				}else{
					setCardColor( m_CardList[ op ], ALPHA[i] );
				}
			}else{

				// During a shift the outgoing front card goes from ALPHA[0] to ALPHA[1], the
				// incoming card (m_iPage + shift) does the reverse, and the others keep their
				// slot's alpha.
				if( op == (int)m_iPage ){
					float alpha = Mathf.Lerp( ALPHA[ 0 ], ALPHA[ 1 ], rate );
					setCardColor( m_CardList[ op ], alpha );
				}else if( op == (int)( ( m_iPage + (int)m_eShift + m_CardList.Length ) % m_CardList.Length ) ){
					float alpha = Mathf.Lerp( ALPHA[ 1 ], ALPHA[ 0 ], rate );
					setCardColor( m_CardList[ op ], alpha );
				}else{
					setCardColor( m_CardList[ op ], ALPHA[i] );
				}
			}

			// scale調整
			float addScale = Mathf.Lerp( CardScale[ i ], CardScale[ ( m_CardList.Length + i - (int)m_eShift ) % m_CardList.Length ], rate );
			// Scale is interpolated from this slot's CardScale to the target slot's, using the
			// same target index as the angle.
			m_VecCache.Set( addScale, addScale, 1f );
			m_CardListTrns[ op ].localScale = m_VecCache;
		}

		// カードの重なりをソート
		m_ZSortCardList.Sort( (a, b) => { return ZSortCard(a,b); });

		// ソート結果でシブリングインデックスを操作
		for( int i=0; i<m_ZSortCardList.Count; i++ ){
            // Higher Y sorts first, so the front card (Y = 0) gets the last sibling index and
            // draws on top.
            m_ZSortCardList[ i ].SetSiblingIndex( i );
		}
	}

	// YPosで比較
	public int ZSortCard(Transform trnsA,Transform trnsB){
		// Returns 1 when A is lower, giving a sort by descending local Y.
		float posYa = ArrayUtility.GetY( trnsA ) - ArrayUtility.GetY( trnsB );
		int ret = 0;
		if( posYa < 0f ){
			ret = 1;
		}else if( posYa == 0f ){
			ret = 0;
		}else{
			ret = -1;
		}
		return ret;
	}

	void Update(){

		// 入力が受け付けられない間は動かないように
		if( !SingletonMonoBehaviour<InputManager>.HasInstance ||
			ScreenManager.TouchGuardEnabled ){
			return;
		}

		// タップした瞬間の時の座標を獲得
		if( InputManager.IsTouch( 0 ) ){
			m_beforTouch = InputManager.GetTouchPos( 0 );
		}

		// ページ切替中は何もしない
		if( m_IsPageShift ){
			return;
		}

		if( InputManager.IsFlick( 0 ) ){

			// Flicks that began outside the card area are ignored.
			if( !m_RectRootCard.Contains( m_beforTouch ) ){
				return;
			}

			PageShift fli = PageShift.eNone;

			// フリック方向を検知
			switch( InputManager.GetFlickDir( 0 ) ){
			case SwipeGestureDetector.SwipeDirection.LeftDown:
			case SwipeGestureDetector.SwipeDirection.Left:
			case SwipeGestureDetector.SwipeDirection.LeftUp:
				// A left flick advances m_iPage by one; a right flick moves it back by one.
				fli = PageShift.eShiftL;
			break;
			case SwipeGestureDetector.SwipeDirection.RightUp:
			case SwipeGestureDetector.SwipeDirection.Right:
			case SwipeGestureDetector.SwipeDirection.RightDown:
				fli = PageShift.eShiftR;
			break;
			default :
				return;
			}

			// start
			ShiftPage( fli );
			return;
		}

		// タップ終了
		if( InputManager.IsTouchUp( 0 ) ){

			if( !m_RectRootCard.Contains( m_beforTouch ) ){
				// start処理をしていない
				return;
			}

			var vecTouchUp = InputManager.GetTouchPos( 0 );

			// up時にスクリーン範囲内にいなかったら実行しない
			if( !m_RectRootCard.Contains( vecTouchUp ) ){
				return;
			}

			// The touch must both start and end inside the area; then the callback runs, the drum
			// hides itself and long-press handling is turned off on every card.
			m_OnClickTopCard();
			this.gameObject.SetActive( false );
			LongCallbackReset();

			return;
		}
	}

	// ボタン処理
	private void onClick( int idx ){
		// The button index is cast straight to PageShift, so 1 and −1 select the two directions.
		ShiftPage( (PageShift)idx );
	}

	// カードページ切替処理
	private void ShiftPage( PageShift shift ){

		// タップ処理抜け
		if( m_IsPageShift ){
			return;
		}

		SoundManager.PlaySE( 4u, false );
		// StartCoroutine runs the coroutine up to its first yield at once, setting m_IsPageShift,
		// so a second call in the same frame returns early.
		m_eShift = shift;
		StartCoroutine( AnimationShiftPage() );
	}

	// ページシフトアニメーション
	private IEnumerator AnimationShiftPage()
	{
		m_IsPageShift = true;

		Transform card;

		float time = 0f;
		// The incoming card moves under m_trnsTop before the animation so it is not ordered
		// together with the cards in m_CardRoot.
		card = m_CardList[ (m_CardList.Length + m_iPage + (int)m_eShift) % m_CardList.Length ].transform;
		card.parent = m_trnsTop;
		while( true ){
			time += Time.deltaTime;
			// The loop ends without drawing the final frame; the CardSet after it puts the cards
			// on their new slots.
			if( time >= ANIM_TIME ){
				break;
			}
			CardSet( time );
			yield return null;
		}
		// The old front card goes back under m_CardRoot.
		card = m_CardList[ m_iPage ].transform;
		card.parent = m_CardRoot;

		// With five cards, m_iPage 4 and eShiftL give (5 + 4 + 1) % 5 = 0.
		m_iPage = (m_CardList.Length + m_iPage + (int)m_eShift) % m_CardList.Length;
		m_eShift = PageShift.eNone;
		CardSet();

		m_IsPageShift = false;
	}

	public void AllStopEffect(){
		m_EfeCircle.SetActive( false );
	}

}
