/*
 * Shows the cards as a row of buttons. CardInit parents each card under a button slot and tags
 * that button and its long-press component with the slot index. A click passes the index to the
 * OnClick callback and hides the group, and a long press passes it to OnLongClick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// 専用カードグループ
[ RequireComponent( typeof( MenuButtonGroup ) ) ]
public class PvPCardGroup : MonoBehaviour
{
	// フィールド
	[SerializeField]
	private MenuButtonContents[]    m_CardButtons;


	private MenuButtonGroup m_ButtonGroup;

	private Action<int> m_OnClick;
	private Action<int> m_OnLongClick;

	private MenuButtonGroup ButtonGroup
	{
		get { return m_ButtonGroup ?? ( m_ButtonGroup = GetComponent<MenuButtonGroup>() ); }
	}

	void Start()
	{
		ButtonGroup.onClickEvent += Onclick;
	}

	// 初期化
	public void Init( Action<int> OnClick, Action<int> OnLongClick )
	{
		m_OnClick = OnClick;
		m_OnLongClick = OnLongClick;
	}

	// カードのgameObjectを差し替える
	public void CardInit( CardInfo[] cards )
	{
		// cards needs at least one entry per button in m_CardButtons.
		for( int i = 0; i < m_CardButtons.Length; i++ ) {
			var card = cards[ i ].transform;
			GameHelper.AttachAndReset( m_CardButtons[ i ].transform, card );

			var btn = ButtonGroup.GetContent( i );
			btn.buttonNum = i;

			var g = btn.gameObject.GetComponent<UtilLongPress>();
			g.CallbackArgument = i;
			g.LongPressed += OnLongClick;
			cards[ i ].SetBlackout( Color.black, false );

		}
		ButtonGroup.ResetChildReference();
	}

	// クリックしたらカード表示
	private void Onclick( int index )
	{
		// 選ばれたカードのパーティIDを返す
		m_OnClick( index );

		// オブジェクト消す
		this.gameObject.SetActive( false );
		SoundManager.PlaySE( 1u, false );
	}

	// ロングタップ
	private void OnLongClick( int index )
	{
		// Unlike the click callback, the long-press callback may be null.
		if( m_OnLongClick != null ) {
			m_OnLongClick( index );
		}
	}
}
