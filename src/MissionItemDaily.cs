using System;
using UnityEngine;
using UnityEngine.UI;

public class MissionItemDaily : MonoBehaviour
{
	[SerializeField]
	[Header("--ミッション内容")]
	private Text m_MissionDescription;

	[SerializeField]
	[Header("--報酬テキスト")]
	private Text m_RewardText;

	[SerializeField]
	[Header("--報酬表示用")]
	private RewardItem m_RewardItem;

	[SerializeField]
	[Header("--受け取りボタン")]
	private Button m_GetButton;

	[Header("--受け取りボタン切り替え用")]
	[SerializeField]
	private SwitchMultiObject m_GetButtonSwitch;

	[SerializeField]
	[Header("--達成率数値")]
	private Text m_ProgressNum;

	[SerializeField]
	[Header("--達成率ゲージ")]
	private UIGauge m_ProgressGauge;

	private Action<MissionItemDaily> m_OnClick;

	/// <summary>
	/// Key handed back by the sprite load callback in Init and passed to SpriteLoader on destroy so
	/// the loaded thumbnail is released.
	/// </summary>
	private ulong m_ThumResKey;

	public ApiDataRecord missionData { get; private set; }

	public bool canGetReward => missionData.ReceiveType == ClearStatus.Cleared;

	public string itemName { get; private set; }

	public int itemNum => missionData.Payload.RewardCount;

	private void Start()
	{
		// The listener passes this item to whatever callback Init stored, so the owner knows which
		// row's button was pressed.
		m_GetButton.onClick.AddListener(delegate
		{
			m_OnClick(this);
		});
	}

	private void OnDestroy()
	{
		SpriteLoader.ReleaseResource2(m_ThumResKey);
	}

	public void Init(ApiDataRecord _missionData, Action<MissionItemDaily> _onClick)
	{
		missionData = _missionData;
		// A null callback becomes an empty delegate, so the button listener can invoke it without
		// a null check.
		m_OnClick = _onClick ?? new Action<MissionItemDaily>(delegate
		{
		});
		m_MissionDescription.text = missionData.MessageText;
		UpdateShowState();
		var rewardKind = (AppStrings.ItemCategory)missionData.Payload.RewardType;
		// The sprite arrives through a callback, so the reward name, text, icon and resource key
		// are only filled in once loading finishes.
		GameDataHub.LoadResourceSprite(rewardKind, missionData.Payload.RewardValue, delegate(string loadedName, ulong resKey, Sprite sprite)
		{
			itemName = loadedName;
			m_RewardText.text = $"{itemName}×{missionData.Payload.RewardCount}";
			m_RewardItem.Init(sprite, missionData.Payload.RewardCount, rewardKind, missionData.Payload.RewardValue);
			m_ThumResKey = resKey;
			// Only reward type 3 gets a tap handler, which opens the screen given by the two ids
			// with MissionDaily as the calling screen.
			if (missionData.Payload.RewardType == 3)
			{
				m_RewardItem.Init(sprite, missionData.Payload.RewardCount, rewardKind, missionData.Payload.RewardValue, 0u, delegate(uint firstId, uint secondId)
				{
					GameDataHub.TransitionToScreen(firstId, secondId, ScreenId.MissionDaily, null, null);
				});
			}
			else
			{
				m_RewardItem.Init(sprite, missionData.Payload.RewardCount, rewardKind, missionData.Payload.RewardValue);
			}
		});
	}

	/// <summary>
	/// Only redraws from missionData, so the record's status and counts must already be updated
	/// before this is called.
	/// </summary>
	public void OnGetReward()
	{
		UpdateShowState();
	}

	private void UpdateShowState()
	{
		// Float division, e.g. Count 3 of MaxCount 5 fills the gauge to 0.6.
		m_ProgressGauge.Amount = (float)missionData.Count / (float)missionData.MaxCount;
		m_ProgressNum.text = string.Format(TextCatalog.GetText(TextCategory.Menu, "mission_percent_complete", string.Empty) + ":{0}/{1}", missionData.Count, missionData.MaxCount);
		// The switch index is the status value minus one, so a status of 1 shows the first button
		// state.
		m_GetButtonSwitch.Switch((int)(missionData.ReceiveType - 1));
	}
}
