/*
 * Builds a row of tappable banner images from a list of master records and turns a tap into a
 * callback plus a link message. Init and InitNotPage both clear the old banners, store the list
 * and callback, reset the sprite cache and restart a coroutine. Each coroutine loads every
 * distinct image once, creates one banner per record and refreshes the button group. The paged
 * version also resets the page pointer and shows the first page. Taps come back through the button
 * group as list indexes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class MenuBannerList : MonoBehaviour
{
	#region SerializeField
	[Header("---バナーの生成先")]
	[SerializeField] private MenuButtonGroup	m_ButtonGroup;
	[SerializeField]
	[Header("---バナーの生成先")]
	private GameObject							m_ButtonParent;
	[SerializeField] private PagingGrid			m_PageGridLayout;
	[SerializeField] private PagePointerSwitch	m_PagePointer;

	#endregion

	private List<MasterRecord>					m_BannerDataList;			// バナーの情報を格納している
	private System.Action<int>					m_Callback;					// タップ時に呼ぶメソッド
	private Dictionary<string,Sprite>			m_SpriteDic;


	#region for ASSET_SEPALATE
	public PagingGrid GetPagingGrid {get{ return m_PageGridLayout; }}

	#endregion


	#region MonoBehaviour methods

	void Start()
	{
		// Taps only work once Init or InitNotPage has stored a list, because OnBannerTap indexes
		// m_BannerDataList.
		m_ButtonGroup.onClickEvent += OnBannerTap;
	}
	#endregion

	public void LeftFlick()
	{
		SoundManager.PlaySE(4u, false);
		m_PageGridLayout.ShiftPage(-1);
	}

	public void RightFlick()
	{
		SoundManager.PlaySE(4u, false);
		m_PageGridLayout.ShiftPage(1);
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	/// <param name="_list">バナーリスト</param>
	/// <param name="_callback">タップ時に呼ばれるコールバック</param>
	public void Init( List<MasterRecord> _list, System.Action<int> _callback )
	{
		// 前に生成したものを消す
		if( m_ButtonParent.transform.childCount != 0 )
		{
			// Destroy takes effect at the end of the frame, so childCount does not shrink inside
			// this loop and every old banner is visited.
			for( var i = 0; i < m_ButtonParent.transform.childCount; i++ )
			{
				GameObject.Destroy( m_ButtonParent.transform.GetChild(i).gameObject );
			}
		}

		m_BannerDataList = _list;
		m_Callback       = _callback;

		m_SpriteDic = new Dictionary<string, Sprite>();

		// Stops a build still running from an earlier call, so it cannot keep adding banners from
		// the replaced list.
		StopAllCoroutines();
		StartCoroutine( CreateInitSet() );
	}

	/// <summary>
	/// ページングをつかわない初期化
	/// </summary>
	/// <param name="_list">バナーリスト</param>
	/// <param name="_callback">タップ時に呼ばれるコールバック</param>
	public void InitNotPage( List<MasterRecord> _list, System.Action<int> _callback )
	{
		// 前に生成したものを消す
		if( m_ButtonParent.transform.childCount != 0 )
		{
			for( var i = 0; i < m_ButtonParent.transform.childCount; i++ )
			{
				GameObject.Destroy( m_ButtonParent.transform.GetChild(i).gameObject );
			}
		}

		m_BannerDataList = _list;
		m_Callback       = _callback;

		m_SpriteDic = new Dictionary<string, Sprite>();

		StopAllCoroutines();
		StartCoroutine( Create() );
	}

	private IEnumerator Create()
	{
		for( var i = 0; i < m_BannerDataList.Count; i++ )
		{
			// Sprites are cached by ImagePath, so records sharing one image load it once. The
			// lookup below needs the loader callback to have stored the entry before the loop
			// resumes.
			if( !m_SpriteDic.ContainsKey( m_BannerDataList[i].ImagePath ) )
			{
				yield return SpriteLoader.BJMEPCBGKEA(
					m_BannerDataList[i].ImagePath,
					( p_guid, p_error, p_sprite ) =>
					{
						m_SpriteDic.Add( m_BannerDataList[i].ImagePath, p_sprite );
					}
				);
			}

			CreateBannerItem( i, m_SpriteDic[m_BannerDataList[i].ImagePath] );
		}

		m_ButtonGroup.ResetChildReference();
	}

	

	/// <summary>
	/// バナー情報依存の値を初期化している
	/// </summary>
	/// <returns>The init set.</returns>
	private IEnumerator CreateInitSet()
	{
		for( var i = 0; i < m_BannerDataList.Count; i++ )
		{
			if( !m_SpriteDic.ContainsKey( m_BannerDataList[i].ImagePath ) )
			{
				yield return SpriteLoader.BJMEPCBGKEA(
					m_BannerDataList[i].ImagePath,
					( p_guid, p_error, p_sprite ) =>
					{
						m_SpriteDic.Add( m_BannerDataList[i].ImagePath, p_sprite );
					}
				);
			}

			CreateBannerItem( i, m_SpriteDic[m_BannerDataList[i].ImagePath] );
		}

		// Runs after all banners exist, so the group picks up the new children.
		m_ButtonGroup.ResetChildReference();

		// ページの表示を更新する
		m_PagePointer.Init();

		m_PageGridLayout.SetPage(0);
	}

	private void CreateBannerItem( int _num, Sprite _sp )
	{
		var obj = new GameObject( "Banner_" + _num.ToString() );

		GameHelper.AttachAndReset( m_ButtonParent, obj );

		var info   = obj.AddComponent<MenuButtonContents>();
		var rect   = obj.AddComponent<Image>();

		// buttonNum is the list index. For example, "Banner_2" reports 2, and OnBannerTap then
		// reads record 2's LinkUrl.
		info.buttonNum = _num;
		rect.sprite    = _sp;
	}

	private void OnBannerTap( int _num )
	{
		if( m_Callback != null )
		{
			m_Callback( _num );
		}
		// The link is sent even when no callback was given.
		ApplicationLayerManager.CatchTransMessageSB(m_BannerDataList[_num].LinkUrl, null);
	}



}
