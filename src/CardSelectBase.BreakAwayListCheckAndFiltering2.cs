/*
 * Fetches the IDs of cards that have broken away from the server, and rebuilds the card selection
 * list with sorting and filtering applied. Filtering2 starts a coroutine. If the tutorial is
 * incomplete, it first waits for the tutorial card list request to respond. It then caches the
 * card IDs of every entry in GameDataHub.Cards, sorts and filters the user's cards, and builds the
 * list. For the SkinShip kind, before a set tutorial step is reached, any card with breakaway
 * state 1 sends the list into the second-tutorial path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// カード選択ベース
/// </summary>
public partial class CardSelectBase : CharaSelectBase
{
	/// <summary>
	/// 切断チェック
	/// </summary>
	/// <returns></returns>
	IEnumerator BreakAwayListCheckAsync()
	{
		Hashtable param = new Hashtable();

		param["userID"] = GameDataHub.UserId;

		Api.Request("skinship/breakawayCardList", param,
				(response) =>
				{
					var res = new ObjectReader(response);
					
					if (res.HasKey("breakawayCardIDs"))
					{	// key exists
						// The list is replaced only when the key is present. Null entries are
						// skipped, and each ID is parsed from its string form.
						m_BreakAwayIdList = new List<uint>();
						var array = res.GetValue<List<object>>("breakawayCardIDs");
						if (array != null)
						{
							for (int i = 0; i < array.Count; i++)
							{
								if (array[i] != null)
								{
									m_BreakAwayIdList.Add(uint.Parse(array[i].ToString()));
								}
							}
						}
					}
				}, BreakAwayListCheckFaild, true);
		// The coroutine ends at once, so the list is filled later, in the response callback.
		yield break;
	}

	public void Filtering2()
	{
		StartCoroutine(Filtering2Routine());
	}

	public IEnumerator Filtering2Routine()
	{
		if (TutorialManager.IsTutorialIncomplete)
		{
			bool flag = false;

			string api = "tutorial/cardList";

			Api.Request(api, null, (response) =>
			{
				// レスポンス開始
				flag = true;
			}, null);

			// Resumes only after the success callback sets the flag; no failure callback is
			// passed.
			yield return new WaitUntil(() => flag);
		}

		// 前回編成カードを複数回取得できないようにキャッシュする
		m_EditingCardsAll = new List<uint>();
		for (int i = 0; i < GameDataHub.Cards.Count; i++)
		{
			m_EditingCardsAll.AddRange(GameDataHub.Cards[i].CardIds.ToArray());
		}

		// 利用可能なカードだけ並び順とフィルターを適用する
		userCardList = PopupCardSort.Sort(GameDataHub.CardList);
		Filtering(PopupCardFilter.Filtering(GameDataHub.CardList.Select(x => x.MstCardId).ToList()));

		// フィルター情報を初期化する
		m_FilterInit = false;
		// 一時編成する
		isSelectMode = false;
		bool isVisibleNotDisplay = false;
		if (m_Type == CardSelectKind.SkinShip && !TutorialManager.IsSeccondProgress(TutorialManager.EventCondition.SkinshipSeparation))
		{
			for (int i = 0; i < userCardList.Count; i++)
			{
				// One matching card is enough, though the loop still checks every card.
				if (userCardList[i].BreakawayState == 1)
				{
					isVisibleNotDisplay = true;
				}
			}
		}

		// 表示する: スクロール位置を戻してフェードイン、チュートリアルか脱退可能リスト
		var steps = new CardSelectCoroutine.TutorialStepCallbacks();
		steps.Parent = new CardSelectCoroutine();
		steps.Parent.cardSelect = this;
		steps.IsSecondTutorial = isVisibleNotDisplay;
		CreateCardList(steps.RestoreScrollThenFadeInDone);
	}
}
