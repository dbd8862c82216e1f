/*
 * Shows a confirmation popup for retreating from battle, listing the rewards that BattleManager
 * currently holds. _Open stores the three callbacks and picks the message by reward count. When
 * rewards exist, it loads each reward's sprite in parallel coroutines and spawns one item per
 * loaded icon once all have finished. Yes and No run their own callback and hook CloseCallback to
 * the Destroyed event. They then destroy the spawned items, release the loaded resources and
 * close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupBattleRetireConf : PopupBase
{
	//	<summary>
	//	説明テキスト
	//	</summary>
	[SerializeField]
	[Header("--説明テキスト")]
	protected Text m_Message;

	//	<summary>
	//	報酬アイテム
	//	</summary>
	[SerializeField]
	[Header("--報酬アイテム")]
	private GameObject m_Item;

	//	<summary>
	//	報酬アイテムの親
	//	</summary>
	[SerializeField]
	[Header("--報酬アイテムの親")]
	private GameObject m_ItemParent;

	/// <summary>
	/// One entry per reward, in the same order as the reward list. LoadRewardSlot fills it, and
	/// spawning and cleanup read it.
	/// </summary>
	private RewardSlot[] rewardSlots = default;

	protected List<GameObject> spawnedItems = default;

	protected System.Action YesCallback = default;
	protected System.Action NoCallback = default;
	protected System.Action CloseCallback = default;

	/// <summary>
	/// Despite its name, this is passed to ArrayUtility.SetLocalScale for each spawned item; Open
	/// passes Vector3.one.
	/// </summary>
	protected Vector3 ItemPosition = default;

	//	<summary>
	//	「はい」ボタンを押したときの処理
	//	</summary>
	public void OnYes()
	{
		if(null != YesCallback)
		{
			YesCallback();
		}

		// The handler is attached before Close is called, so CloseCallback fires on the Destroyed
		// event after YesCallback has already run.
		Destroyed += OnClosedAfterYes;
		ClearItemsAndClose();
	}

	//	<summary>
	//	「いいえ」ボタンを押したときの処理
	//	</summary>
	public void OnNo()
	{
		if(null != NoCallback)
		{
			NoCallback();
		}

		Destroyed += OnClosedAfterNo;
		ClearItemsAndClose();
	}

	//	<summary>
	//	ポップアップを開く
	//	</summary>
	public virtual void Open(
		System.Action onYes,
		System.Action onNo,
		System.Action onClose)
	{
		_Open(Vector3.one, onYes, onNo, onClose);
	}

	//	<summary>
	//	ポップアップを開く
	//	</summary>
	public virtual void _Open(
		Vector3 position,
		System.Action onYes,
		System.Action onNo,
		System.Action onClose)
	{
		//	コールバック設定
		BindCallbacksB(onYes, onNo, onClose);
		//	表示座標の設定
		ItemPosition = position;
		string _Message = string.Empty;
		var _Rewards = SingletonMonoBehaviour<BattleManager>.Instance.GetRewardData;

		//	生成用リストの初期化
		if(null == spawnedItems)
		{
			spawnedItems = new List<GameObject>();
		}
		//	報酬データが存在したら
		if(_Rewards.Count != 0)
		{
			// Rewards are loaded only when the list is non-empty, so the coroutines never start
			// with zero slots.
			StartRewardRoutineD(_Rewards);
		}

		//	メッセージ設定
		ShowRetireMessage(_Rewards.Count);

		// _Message stays empty; ShowRetireMessage has already written the visible text into
		// m_Message. OnNo is passed along to the base Open.
		Open(_Message, OnNo);
	}

	protected void BindCallbacksB(System.Action onYes, System.Action onNo, System.Action onClose)
	{
		YesCallback = onYes;
		NoCallback = onNo;
		CloseCallback = onClose;
	}

	//	報酬メッセージ設定
	protected virtual void ShowRetireMessage(int rewardCount)
	{
		if(0 != rewardCount)
		{
			m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.PAGBPMCAOCC, "- バトルから撤退しますか？\n今まで獲得した報酬はすべて失われます。");
			m_Message.alignment = TextAnchor.UpperCenter;
		}
		else
		{
			m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.FLHOMOAFCCG, "- バトルから撤退しますか？");
			m_Message.alignment = TextAnchor.MiddleCenter;
		}
	}

	//	報酬表示取得
	protected void StartRewardRoutineD(List<RewardPresentData> rewards)
	{
		//	一時格納用構造体の作成
		rewardSlots = new RewardSlot[rewards.Count];
		StartCoroutine(LoadRewardSlots(rewards, () => { SpawnRewardItemsFromZero(); }));
	}

	private IEnumerator LoadRewardSlots(List<RewardPresentData> rewards, System.Action onFinished)
	{
		// Completion counter. With 3 rewards it starts at 3, and each finished LoadRewardSlot
		// subtracts 1 in whatever order they finish. Once it reaches 0, the loop below exits at
		// its next per-frame check and spawning runs.
		int remaining = rewards.Count;
		for(int i = 0; i < rewards.Count; i++)
		{
			StartCoroutine(LoadRewardSlot(i, rewards[i],
				() => {
					remaining--;
				}
			));
		}
		while(remaining > 0) { yield return null; }
		onFinished();
	}

	private IEnumerator LoadRewardSlot(int index, RewardPresentData reward, System.Action onLoaded)
	{
		// A slot is pre-filled with ID 0 and a null icon, so if its load callback never fires,
		// both spawning and resource release skip it.
		rewardSlots[index] = new RewardSlot(0, string.Empty, null, reward);
		yield return GameDataHub.LoadResourceSprite((AppStrings.ItemCategory) reward.RewardType, reward.RewardValue,
			(_Text, _ImageID, _Sprite) =>
			{
				// Indexing the array mutates the stored struct in place; calling Set on a copy
				// would lose the loaded data.
				rewardSlots[index].Set(_ImageID, _Text, _Sprite);
			});
		// Runs once the load yield ends, whether or not the sprite callback fired, so the counter
		// still reaches zero.
		onLoaded.Invoke();
	}

	//	アイテム設定
	protected virtual void SpawnRewardItemsFromZero()
	{
		for(int i = 0; i < rewardSlots.Length; i++)
		{
			// Only slots that received a sprite produce an item, so there can be fewer items than
			// rewards.
			if(null != rewardSlots[i].Icon)
			{
				//	報酬アイテムを生成する
				var _Item = Instantiate(m_Item);
				//	親オブジェクトを親に設定する
				GameHelper.AttachAndReset(m_ItemParent, _Item);
				//	座標の補正
				ArrayUtility.SetLocalScale(_Item.transform, ItemPosition);
				//	報酬アイテムの初期化を行う
				_Item.GetComponent<RewardItem>().Init(rewardSlots[i].Icon,
													rewardSlots[i].Reward.RewardCount,
													(AppStrings.ItemCategory) rewardSlots[i].Reward.RewardType,
													rewardSlots[i].Reward.RewardValue);
				//	リスト登録
				spawnedItems.Add(_Item);
			}
		}
	}

	private void ClearItemsAndClose()
	{
		if(null != spawnedItems)
		{
			for(int i = 0; i < spawnedItems.Count; i++)
			{
				//	アイテムを削除する
				Destroy(spawnedItems[i]);
			}
			//	生成リストをクリアする
			spawnedItems.Clear();
		}
		if(null != rewardSlots)
		{
			for(int i = 0; i < rewardSlots.Length; i++)
			{
				// ID 0 marks a slot whose resource was never loaded, so there is nothing to
				// release.
				if(0 != rewardSlots[i].ResourceId)
				{
					SpriteLoader.ReleaseResource2(rewardSlots[i].ResourceId);
				}
			}
		}
		Close();
	}

	private void OnClosedAfterYes(PopupBase popup)
	{
		CloseCallback();
	}

	private void OnClosedAfterNo(PopupBase popup)
	{
		CloseCallback();
	}

	/// <summary>
	/// Holds the loaded display data next to its source reward; ResourceId is what
	/// ClearItemsAndClose releases.
	/// </summary>
	private struct RewardSlot
	{
		public ulong ResourceId;
		public string Label;
		public Sprite Icon;
		public RewardPresentData Reward;

		public RewardSlot(ulong resourceId, string label, Sprite icon, RewardPresentData reward)
		{
			ResourceId = resourceId;
			Label = label;
			Icon = icon;
			Reward = reward;
		}

		public void Set(ulong resourceId, string label, Sprite icon)
		{
			ResourceId = resourceId;
			Label = label;
			Icon = icon;
		}
	}
}
