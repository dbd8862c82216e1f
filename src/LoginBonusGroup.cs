/*
 * Builds a login bonus panel and animates its stamp. Init chooses an item prefab by difficulty,
 * fills a pool with every day except the last, and binds the last day to a separate fixed item.
 * LoadResources must come after Init, since it waits for one load callback from each pooled item
 * plus the last item. PlayStamp then animates today's stamp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoginBonusGroup : MonoBehaviour
{
	[SerializeField, Header("--項目プレハブSサイズ")]
	private LoginBonusItem		m_ItemPrefabS;
	[SerializeField, Header("--項目プレハブMサイズ")]
	private LoginBonusItem		m_ItemPrefabM;
	[SerializeField, Header("--項目グリッド")]
	private GridGroup			m_Grid;

	[SerializeField, Header("--最終日項目")]
	private LoginBonusItem		m_LastItem;

	private ComponentPool<LoginBonusItem>	 m_ItemPool;
	private RectTransform									 m_RectTransform;

	public LoginBonusData				BonusData { get; private set; }
	public Difficulty	 BonusType { get; private set; }

	public RectTransform RectTransform{ get{ return m_RectTransform ?? ( m_RectTransform = GetComponent<RectTransform>() ); } }

	/// <summary>
	/// 外部からの表示設定.
	/// </summary>
	/// <param name="dtoLoginBonus">Dto login bonus.</param>
	/// <param name="type">Type.</param>
	public void Init( LoginBonusData dtoLoginBonus, Difficulty type )
	{
		BonusData = dtoLoginBonus;
		BonusType = type;

		LoginBonusItem itemPrefab = null;
		switch( BonusType )
		{
			case Difficulty.Normal: itemPrefab = m_ItemPrefabS; break;
			case Difficulty.Beginner: itemPrefab = m_ItemPrefabM; break;
			case Difficulty.Special: itemPrefab = m_ItemPrefabS; break;
		}

		// The pool holds Count - 1 items because the final day goes to m_LastItem, so a 7-day list
		// gives 6 pooled items.
		m_ItemPool = new ComponentPool<LoginBonusItem>( itemPrefab, BonusData.BonusDataList.Count - 1, m_Grid.transform, false );
		for( int i = 0; i < m_ItemPool.Count; i++ )
		{
			m_ItemPool[i].Init( BonusData.BonusDataList[i], i );
			// Only days before today are pre-stamped: with LoginBonusCount 3, indexes 0 and 1 are
			// stamped and index 2 is left for PlayStamp.
			m_ItemPool[i].SetStampEnable( i < BonusData.LoginBonusCount - 1 );
		}

		int lastDayListIndex = BonusData.BonusDataList.Count;
		m_LastItem.Init( BonusData.BonusDataList[lastDayListIndex - 1], lastDayListIndex - 1 );
		m_LastItem.SetStampEnable( false );

		if( BonusType == Difficulty.Special )
		{
			SetTwoLines();
		}

		m_Grid.m_RepositionNow = true;
	}

	/// <summary>
	/// 項目を2行化する.
	/// </summary>
	private void SetTwoLines()
	{
		if( m_ItemPool.Count >= 5 )
		{
			// A 7-item pool gives (7 + 1) / 2 = 4 per line, so rows of 4 and 3; pools under 5 keep
			// the grid's existing setting.
			m_Grid.m_MaxPerLine = ( m_ItemPool.Count + 1 ) / 2;
		}

		m_Grid.m_RepositionNow = true;
	}

	/// <summary>
	/// リソースの読み込み.
	/// </summary>
	/// <returns>The resources.</returns>
	/// <param name="onComplete">On complete.</param>
	private IEnumerator LoadResourcesCoroutine( Action onComplete )
	{
		// The count is one per pooled item plus one for the last-day item, and the wait below ends
		// once every callback has run.
		int loadCompleteCount = m_ItemPool.Count + 1;

		for( int i = 0; i < m_ItemPool.Count; i++ )
		{
			m_ItemPool[i].LoadResource( () => loadCompleteCount -= 1 );
		}

		m_LastItem.LoadResource( () => loadCompleteCount -= 1 );

		yield return new WaitWhile( () => loadCompleteCount > 0 );

		if( onComplete != null ){ onComplete();}
	}

	public UnityEngine.YieldInstruction LoadResources( Action onComplete ){ return StartCoroutine( LoadResourcesCoroutine( onComplete ) );}

	public CustomYieldInstruction PlayStamp()
	{
		int stampIndex = BonusData.LoginBonusCount - 1;

		// A login count past the list length returns null, so callers must allow for no animation.
		if( stampIndex >= BonusData.BonusDataList.Count ){ return null; }

		// An index at or past the pool size means the final day, which only m_LastItem shows.
		if( stampIndex >= m_ItemPool.Count ){ return m_LastItem.PlayStamp(); }

		return m_ItemPool[stampIndex].PlayStamp();
	}
}
