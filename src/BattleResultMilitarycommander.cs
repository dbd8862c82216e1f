/*
 * Shows the per-card experience results of a battle, one item per entry in the response's card
 * list. Initialize builds the items and starts their thumbnail loads, and UpdateResult is then
 * polled to advance every item's count-up. A sound effect starts on the first update and stops
 * once counting ends. The first tap during counting skips to final values, and the next tap
 * releases the loaded thumbnails and invokes the next-step callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class BattleResultMilitarycommander : BattleResultBase
{
	List<BattleResultBushoItem> m_BushoItemList;
	[SerializeField]
	Transform m_BushoListParent;


	ResultPhase m_ResultType;
	List<ScreenParamLoader> m_MilitaryInfo;
	/// <summary>
	/// Keys of thumbnails loaded so far; the load callbacks add to it and the final tap releases
	/// them.
	/// </summary>
	List<ulong> resourceKeyList;

	/// <summary>
	/// Lets the sound effect start on the first UpdateResult call only.
	/// </summary>
	bool first = true;

	public override void Initialize(EventDataResponse battleResult, Action nextTapCallback, BattleResultManager btlResultMgr)
	{
		base.Initialize(battleResult, nextTapCallback, btlResultMgr);
		m_ResultType = ResultPhase.GetEXP;
		m_MilitaryInfo = battleResult.CardDataList;
		resourceKeyList = new List<ulong>();

		m_BushoItemList = new List<BattleResultBushoItem>();
		for (int i = 0; i < m_MilitaryInfo.Count; i++)
		{
			CreateBushoItem(i);
		}
	}

	// 武将アイテム生成
	private void CreateBushoItem(int index)
	{
		ScreenParamLoader busho = m_MilitaryInfo[index];
		var resultBushoItem = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateResultBushoItem(m_BushoListParent, Vector3.zero);
		m_BushoItemList.Add(resultBushoItem);
		// The item is already listed before its thumbnail loads, and the load callback fills it in
		// later.
		SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(SpriteLoader.LoadCardThum(m_MilitaryInfo[index].MasterCardId, (resourceKey, handle, sprite) =>
		{
			CardData data = MasterDataTable<CardData>.GetRecord(busho.MasterCardId.ToString());
			resultBushoItem.Initialize(data.CardName,data.CardId, data.CardRare, data.ElementId, busho, sprite);
			resourceKeyList.Add(resourceKey);
		}));
	}

	public override void UpdateResult()
	{
		base.UpdateResult();

		if (first)
		{
			SoundManager.PlaySE(59, true);
			first = false;
		}
		if (m_ResultType == ResultPhase.GetEXP)
		{
			// The phase ends only when no item reports it is still counting up; with an empty list
			// it ends on the first update.
			bool isFinished = true;
			for (int i = 0; i < m_BushoItemList.Count; i++)
			{
				bool isCountup = m_BushoItemList[i].UpdateResult();
				if (isCountup)
				{
					isFinished = false;
				}
			}
			if (isFinished)
			{
				SoundManager.StopSEGroup(59, false);
				m_ResultType = ResultPhase.End;
			}
		}
	}

	protected override void OnTapAction()
	{
		if (m_ResultType == ResultPhase.GetEXP)
		{
			foreach (var item in m_BushoItemList)
			{
				item.DispLastData();
			}
			m_ResultType = ResultPhase.End;
			SoundManager.StopSEGroup(59, false);
		}
		else
		{
			for (int i = 0; i < resourceKeyList.Count; i++)
				SpriteLoader.ReleaseResource2(resourceKeyList[i]);
			m_NextTapCallback();
		}
	}

	private enum ResultPhase
	{
		GetEXP,
		End
	}
}
