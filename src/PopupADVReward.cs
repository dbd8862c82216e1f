/*
 * Shows reward items in a popup, with a message and a title, until the user closes it. Each
 * reward's sprite loads in its own coroutine, whose callback creates an item under the parent and
 * records the loaded id. OnDestroy releases every recorded id, and the Destroyed handler runs the
 * close callback once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 広告報酬の画面を管理するクラス
/// </summary>
public class PopupADVReward : PopupBase
{
	/// <summary>
	/// アイテム
	/// </summary>
	[SerializeField]
	[Header("--報酬アイテム")]
	private GameObject m_Item = null;
	
	/// <summary>
	/// アイテムの親
	/// </summary>
	[SerializeField]
	[Header("--報酬アイテムの親")]
	private GameObject m_ItemParent = null;

	/// <summary>
	/// テキスト
	/// </summary>
	[SerializeField]
	[Header("--テキスト")]
	private Text m_Lebel = null;
	
	/// <summary>
	/// Cleared after its one call in the Destroyed handler.
	/// </summary>
	private System.Action m_CloseCallback = null;
	
	private List<ulong> m_LoadedResourceIds = null;

	public void Open ( string title , string message , List< RewardPresentData > rewards , System.Action onClosed )
	{
		m_CloseCallback = onClosed;
		m_LoadedResourceIds = new List< ulong >() ;
		this.gameObject.SetActive ( true ) ;
		for ( int i =0  ; i < rewards.Count ; i++ )
		{
			// A copy per iteration, because the loop variable is shared and would be past the end
			// when the callback runs.
			int index = i ;
			this.StartCoroutine ( SpriteLoader.LoadCategorySprite( ( AppStrings.ItemCategory )rewards[ index ].RewardType , rewards[ index ].RewardValue , delegate( ulong id , AssetHandle handle , Sprite sprite )
			{
				var item = GameObject.Instantiate ( this.m_Item ) ;
				GameHelper.AttachAndReset ( this.m_ItemParent , item ) ;
				item.GetComponent< RewardItem >().Init ( sprite , rewards[ index ].RewardCount , ( AppStrings.ItemCategory )rewards[ index ].RewardType , rewards[ index ].RewardValue ) ; 
				// Kept so OnDestroy can release this sprite.
				this.m_LoadedResourceIds.Add ( id ) ;
			} ) );
		}
		this.m_Lebel.text = message ;
		Open ( title , OnEnter ) ;
		Destroyed += delegate ( PopupBase popup )
		{
			if ( m_CloseCallback != null )
			{
				m_CloseCallback () ;
				m_CloseCallback = null ;
			}
		};
	}

	public void OnEnter()
	{
		// Input during the animation is ignored.
		if (!IsAnimating)
		{
			SoundManager.PlaySE(2u, false);
			Close();
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Stays null when Open was never called.
		if (m_LoadedResourceIds != null)
		{
			for (int j = 0; j < m_LoadedResourceIds.Count; j++)
			{
				SpriteLoader.ReleaseResource2(m_LoadedResourceIds[j]);
			}
		}
	}
}
