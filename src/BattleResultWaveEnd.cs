/*
 * Shows a wave-end reward panel. Disp hides both canvas groups and starts one load per reward,
 * each filling its own slot of m_RewardDatas. A shared countdown waits for all loads, then
 * LoadEndDisp builds an item for each reward that got a sprite and starts TimeLine. TimeLine fades
 * in the background, turns on the effect and fades in the content. OnOK stops coroutines, destroys
 * the items, releases loaded sprites and runs the end callback. Initialize must run before Disp,
 * since it creates the effect and the item list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultWaveEnd : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup m_CnvsGrp;

	[SerializeField]
	private CanvasGroup m_BackgroundGrp;

	[Header("--報酬アイテム")]
	[SerializeField]
	private GameObject m_Item;

	[Header("--報酬アイテムの親")]
	[SerializeField]
	private GameObject m_ItemParent;

	private Action m_EndCallBack;

	private Coroutine m_Corou;

	private GameObject m_MissonEff;

	private BattleResultWaveEnd.RewardEntry[] m_RewardDatas;

	private List<GameObject> m_RewardItemList;

	public virtual void Initialize(Action endCallback = null)
	{
		this.m_EndCallBack = endCallback;
		this.m_MissonEff = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateWaveEndRewardEff(base.transform, Vector3.zero);
		this.m_MissonEff.SetActive(false);
		this.m_RewardItemList = new List<GameObject>();
	}

	public void Disp(List<RewardPresentData> reward_data_list, Action endCallback = null)
	{
		if (endCallback != null)
		{
			this.m_EndCallBack = endCallback;
		}
		this.m_CnvsGrp.alpha = 0f;
		this.m_BackgroundGrp.alpha = 0f;
		base.gameObject.SetActive(true);
		// The array is sized to the reward count so each LoadResource writes only its own index.
		this.m_RewardDatas = new BattleResultWaveEnd.RewardEntry[reward_data_list.Count];
		base.StartCoroutine(this.GetRewadResource(reward_data_list, delegate
		{
			this.LoadEndDisp();
		}));
	}

	private void LoadEndDisp()
	{
		for (int i = 0; i < this.m_RewardDatas.Length; i++)
		{
			// Entries whose load never delivered a sprite keep the null icon set in LoadResource
			// and get no item.
			if (this.m_RewardDatas[i].RewardIcon != null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_Item);
				GameHelper.AttachAndReset(this.m_ItemParent, gameObject);
				gameObject.GetComponent<RewardItem>().Init(this.m_RewardDatas[i].RewardIcon, this.m_RewardDatas[i].RewardData.RewardCount, (AppStrings.ItemCategory)this.m_RewardDatas[i].RewardData.RewardType, this.m_RewardDatas[i].RewardData.RewardValue);
				this.m_RewardItemList.Add(gameObject);
			}
		}
		// m_Corou prevents a second timeline while one is running. TimeLine and OnOK reset it to
		// null.
		if (this.m_Corou == null)
		{
			this.m_Corou = base.StartCoroutine(this.TimeLine());
		}
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	protected virtual IEnumerator TimeLine()
	{
		SoundManager.PlaySE(24u, false);
		yield return this.StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, delegate(float val)
		{
			this.m_BackgroundGrp.alpha = val;
		}, null));
		this.m_MissonEff.SetActive(true);
		yield return this.StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, delegate(float val)
		{
			this.m_CnvsGrp.alpha = val;
		}, null));
		// Tutorial players get a one-second pause, then the area-reward explanation.
		if (TutorialManager.IsTutorialIncomplete)
		{
			yield return new WaitForSeconds(1f);
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleDescType.AreaReward);
		}
		this.m_Corou = null;
		yield break;
	}

	private IEnumerator GetRewadResource(List<RewardPresentData> reward_data_list, Action loadEndCallback)
	{
		// num counts unfinished loads, and each LoadResource lowers it once. For example, three
		// rewards start at 3 and reach 0 after the last load. An empty list skips the wait and
		// calls back at once.
		int num = reward_data_list.Count;
		for (int i = 0; i < reward_data_list.Count; i++)
		{
			base.StartCoroutine(this.LoadResource(i, reward_data_list[i], delegate
			{
				num--;
			}));
		}
		while (num > 0)
		{
			yield return null;
		}
		loadEndCallback();
		yield break;
	}

	private IEnumerator LoadResource(int index, RewardPresentData reward_data, Action loadEndCallback)
	{
		// The slot starts with id 0 and a null icon. Because RewardEntry is a struct,
		// ReplaceFields in the callback changes this array element in place.
		this.m_RewardDatas[index] = new BattleResultWaveEnd.RewardEntry(0UL, string.Empty, null, reward_data);
		yield return GameDataHub.LoadResourceSprite((AppStrings.ItemCategory)reward_data.RewardType, reward_data.RewardValue, delegate(string _name, ulong _id, Sprite _sprite)
		{
			this.m_RewardDatas[index].ReplaceFields(_id, _name, _sprite);
		});
		loadEndCallback();
		yield break;
	}

	public void OnOK()
	{
		// This also stops a running TimeLine or pending loads. Clearing m_Corou lets a later
		// LoadEndDisp start a new timeline.
		base.StopAllCoroutines();
		this.m_Corou = null;
		for (int i = 0; i < this.m_RewardItemList.Count; i++)
		{
			UnityEngine.Object.Destroy(this.m_RewardItemList[i]);
		}
		this.m_RewardItemList.Clear();
		for (int j = 0; j < this.m_RewardDatas.Length; j++)
		{
			// Id 0 marks an entry that never loaded, so only loaded sprites are released.
			if (this.m_RewardDatas[j].RewardId != 0UL)
			{
				SpriteLoader.ReleaseResource2(this.m_RewardDatas[j].RewardId);
			}
		}
		if (this.m_EndCallBack != null)
		{
			this.m_EndCallBack();
		}
	}

	/// <summary>
	/// Holds the loader's id, name and sprite together with the reward data it came from.
	/// </summary>
	private struct RewardEntry
	{
		public void ReplaceFields(ulong id, string name, Sprite icon)
		{
			this.RewardId = id;
			this.RewardName = name;
			this.RewardIcon = icon;
		}

		public RewardEntry(ulong id, string name, Sprite icon, RewardPresentData data)
		{
			this.RewardId = id;
			this.RewardName = name;
			this.RewardIcon = icon;
			this.RewardData = data;
		}

		public ulong RewardId;

		public string RewardName;

		public Sprite RewardIcon;

		public RewardPresentData RewardData;
	}
}
