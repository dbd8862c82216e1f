/*
 * Shows one still image with its title in the story menu and lets it be enlarged and shrunk back
 * by easing the size and position of its canvas RectTransform. Init reads m_RootTransform, which
 * Start assigns, so Init has to run after Start. The enlarge and shrink clicks are gated by
 * m_IsAnim and m_IsBig. Each coroutine turns on the global touch guard, and AnimEnd clears it. The
 * book click passes the index given in Init to the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;


/// <summary>
///  ストーリー再生時に使用するスチルアイテム
/// </summary>
public class MenuStillStoryItem : MonoBehaviour {

	#region static定数変数

	// 見出しの枠、本文、ボタンと重ならないようにするための調整値
	private static readonly int SORTORDER			= 105; 
	// 画像の最大サイズ
	private static readonly Vector2 MAX_IMAGE_SIZE	= new Vector2( 1334.0f ,	1000.0f );
	// 画像の最小サイズ
	private static readonly Vector2 MIN_IMAGE_SIZE	= new Vector2( 358.0f ,		202.0f );

	// アニメーションの時間
	private static readonly float STILL_MOVE_SPEED	= 0.5f;

	// キャンバスを非アクティブにするタイミング
	private static readonly float CANVAS_ACTIVE_TIME	= 0.9f;
	
	#endregion

	#region 変数

	[ SerializeField, Header("--スチルイメージ") ]
	private Image		m_StillImage	= null;
	[ SerializeField, Header("--タイトル") ]
	private Text		m_Title			= null;
	[ SerializeField, Header("--キャンバス") ]
	private Canvas		m_Canvas		= null;

	// フェードアウト用のキャンバスグループ
	[ SerializeField, Header("--透過用のキャンバスグループ") ]
	private CanvasGroup	m_CanvasGroup	= null;

	// ボタンのコールバック
	private Action< int > m_BookCallback;

	// 状態の管理
	private bool m_IsBig;
	/// <summary>
	/// True while a scale coroutine runs; it blocks both the enlarge and the shrink click.
	/// </summary>
	private bool m_IsAnim;
	// 番号
	private int m_ButtonNum;

	// 自身のシーン上のサイズ
	private RectTransform	m_RootTransform;

	// 初期位置のトランスフォーム
	private Vector3		m_FirstPosition;
	
	#endregion

	#region public関数
	
	// Use this for initialization
	void Start () {
		m_IsAnim = false;
		m_IsBig  = false;
		// Size and position are driven through the canvas's RectTransform, not the image's.
		m_RootTransform = m_Canvas.GetComponent< RectTransform >();
		
	}
	
	/// <summary>
	/// Inits the.
	/// </summary>
	/// <param name="_num">Number.</param>
	/// <param name="_data">Still data.</param>
	/// <param name="_sp">Sprite.</param>
	/// <param name="_bookCallback">Book callback.</param>
	public void Init( int _num , StillData _data , Sprite _sp , Action< int > _bookCallback ){
		
		// Show must come first because its Resrt clears the sprite; calling it after the
		// assignments below would blank the image.
		Show();
		m_ButtonNum		= _num;
		m_BookCallback	= _bookCallback;
		m_StillImage.sprite	= _sp;
		m_Title.text = _data.Title;
		// Captured after Show and used as the anchor that both scale coroutines slide from and
		// back to.
		m_FirstPosition = m_RootTransform.position;

	}		
	
	/// <summary>
	/// Resrts this instance.
	/// </summary>
	public void Resrt(){
		
		m_IsBig = false;
		m_CanvasGroup.alpha = 1.0f;
		m_StillImage.sprite	= null;
		// Size and position are left as they are, so an item reset while enlarged keeps its
		// enlarged rect.
		m_Canvas.overrideSorting = false;
		
	}	
	
	/// <summary>
	/// Shows this instance.
	/// </summary>
	public void Show () {

		gameObject.SetActive(true);
		Resrt();
		
	}
	
	/// <summary>
	/// Hide this instance.
	/// </summary>
	public void Hide () {

		gameObject.SetActive(false);
		Resrt();
		
	}

	/// <summary>
	/// ブックボタンを押したとき.
	/// </summary>
	public void OnClickbook(){
		
		SoundManager.PlaySE( 2u , false );
		
		// Receives the index given in Init.
		m_BookCallback( m_ButtonNum );
		
	}
	
	/// <summary>
	/// 拡大ボタンを押したとき.
	/// </summary>
	public void OnClickGlass(){

		// Enlarging is ignored while animating or when already enlarged.
		if ( m_IsAnim || m_IsBig ){

			return;

		}
		
		SoundManager.PlaySE( 2u , false );
		
		m_IsAnim = true;
		StartCoroutine( ScaleUpStill( AnimEnd ) );
		
	}
	
	/// <summary>
	/// スチルボタンを押したとき.
	/// </summary>
	public void OnClickStill(){

		// Shrinking only applies to an enlarged still that is not mid-animation.
		if ( m_IsAnim || ! m_IsBig ){

			return;

		}

		SoundManager.PlaySE( 2u , false );

		m_IsAnim = true;
		StartCoroutine( ScaleDownStill( AnimEnd ) );
		
	}
	
	#endregion
	
	#region private関数

	/// <summary>
	/// アニメーション終了
	/// 入力封鎖解除
	/// </summary>
	private void AnimEnd(){
		
		m_IsAnim = false;
		// Toggled rather than set, so the same end handler serves both directions.
		m_IsBig = !m_IsBig;

		// 入力封鎖解除
		ScreenManager.TouchGuardEnabled = false;

	}

		/// <summary>
	/// 画像を拡大.
	/// </summary>
	/// <returns>The still.</returns>
	IEnumerator ScaleUpStill( Action _end ){

		// 入力封鎖
		ScreenManager.TouchGuardEnabled = true;
		
		m_Canvas.overrideSorting = true;
		// Lifts the canvas above the heading frame, body and buttons while enlarged.
		m_Canvas.sortingOrder = SORTORDER;
		
		// 画像のサイズをイージング
		yield return StartCoroutine( TweenHelper.LerpEase( STILL_MOVE_SPEED ,  TweenHelper.EaseType.OutQuint,
                (_percent) => {

					// 大きくしていく
					m_RootTransform.sizeDelta = MIN_IMAGE_SIZE + ( MAX_IMAGE_SIZE - MIN_IMAGE_SIZE ) * _percent;

					// 右に動いていくので隙間ができないように移動
					Vector3 pos = m_FirstPosition - m_FirstPosition * _percent ;
					pos.z = m_FirstPosition.z;
					// With a first position of (200,100,z) and percent 0.5, the position is
					// (100,50,z) and the size is (846,601).
					m_RootTransform.position = pos;
	
				},
				null
			)
		);
		
		_end();
		
	}
	
	/// <summary>
	/// 画像を縮小します.
	/// </summary>
	/// <returns>The still.</returns>
	IEnumerator ScaleDownStill( Action _end ){

		// 入力封鎖
		ScreenManager.TouchGuardEnabled = true;
		
		// 画像のサイズをイージング
		yield return StartCoroutine( TweenHelper.LerpEase( STILL_MOVE_SPEED ,  TweenHelper.EaseType.OutQuint,
                (_percent) => {

					// 小さくしていく
					m_RootTransform.sizeDelta = MAX_IMAGE_SIZE + ( MAX_IMAGE_SIZE - MIN_IMAGE_SIZE ) * -_percent;

					// 元の位置に戻していく
					Vector3 pos = m_FirstPosition * _percent ;
					// This mirrors the scale-up: percent 0 puts x and y at zero, and percent 1
					// returns to the first position with size MIN_IMAGE_SIZE.
					pos.z = m_FirstPosition.z;
					m_RootTransform.position = pos;

					// 終わり際に表示順を元に戻す
					if ( _percent > CANVAS_ACTIVE_TIME && m_Canvas.overrideSorting ){
						// Once percent passes 0.9, the override is dropped so the still falls back
						// behind the other UI before it settles.
						m_Canvas.overrideSorting = false;
					}

				},
				null
			)
		);
			
		_end();
		
	}
	
	#endregion
}
