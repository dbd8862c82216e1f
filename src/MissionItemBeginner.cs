/*
 * Shows one beginner mission row: Init fills the texts from the mission data, derives the cleared
 * and received flags from its status, and loads the reward sprite, keeping its resource key for
 * release in OnDestroy. The get button passes the row to the callback given to Init; OnGetReward
 * marks the reward received, refreshes the row and plays the stamp animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MissionItemBeginner : MonoBehaviour
{
		public bool isCleared {
				get;
				private set;
		}

		public bool isGotReward {
				get;
				private set;
		}

		public MissionDetailData missionData {
				get;
				private set;
		}

		private void Start ()
		{
				// The lambda reads m_OnClick at click time, so it calls whichever callback Init
				// stored.
				m_GetButton.onClick.AddListener (() => m_OnClick (this));
		}

		private void OnDestroy ()
		{
				SpriteLoader.ReleaseResource2 (m_ThumResKey);
		}

		public YieldInstruction Init (MissionDetailData _missionData, Action<MissionItemBeginner> _onClick)
		{
				missionData = _missionData;
				// A null callback becomes a no-op, so the click listener never calls null.
				m_OnClick = (_onClick ?? ((_) =>

				{
						return;
				}));
				m_MissionDescription.text = missionData.MessageText;
				isGotReward = (missionData.ReceiveType == ClearStatus.RewardReceived);
				// A received reward also counts as cleared, so the row stays grayed out
				// afterwards.
				isCleared = (missionData.ReceiveType == ClearStatus.Cleared || isGotReward);
				UpdateShowState ();
				m_RewardNum.text = "×" + missionData.Payload.RewardCount.ToString ();
				return GameDataHub.LoadResourceSprite ((AppStrings.ItemCategory)missionData.Payload.RewardType, missionData.Payload.RewardValue, delegate(string name, ulong key, Sprite sprite)

				{
						m_RewardName.text = name;
						m_RewardImage.sprite = sprite;
						m_ThumResKey = key;
				});
		}

		public void SetStampEnable (bool enable)
		{
				m_StampAnime.gameObject.SetActive (enable);
				if (enable) {
						// Jumps straight to the final frame to show the stamp without animating
						// it.
						m_StampAnime.SetAnimeProgress (m_StampAnime.StatusCount - 1);
				} else {
						m_StampAnime.Reset ();
				}
		}

		public void OnGetReward ()
		{
				isGotReward = true;
				UpdateShowState ();
				PlayStamp ();
		}

		private void UpdateShowState ()
		{
				// The button shows only for Cleared status; RewardReceived hides it.
				m_GetButton.gameObject.SetActive (isCleared && !isGotReward);
				m_Grayout.SetActive (isCleared);
		}

		private CustomYieldInstruction PlayStamp ()
		{
				m_StampAnime.gameObject.SetActive (true);
				m_StampAnime.Reset ();
				m_StampAnime.Play (delegate() {
						SoundManager.PlaySE (14u, false);
				});
				return this.m_StampAnime.WaitForStop ();
		}

		[SerializeField]
		[Header("--ミッション内容")]
		private Text m_MissionDescription;

		[Header("--報酬名")]
		[SerializeField]
		private Text m_RewardName;

		[SerializeField]
		[Header("--報酬数")]
		private Text m_RewardNum;

		[SerializeField]
		[Header("--報酬画像")]
		private Image m_RewardImage;

		[SerializeField]
		[Header("--グレーアウト画像")]
		private GameObject m_Grayout;

		[Header("--受け取りボタン")]
		[SerializeField]
		private Button m_GetButton;

		[SerializeField]
		[Header("--済")]
		private UIEasing m_StampAnime;

		private Action<MissionItemBeginner> m_OnClick;

		private ulong m_ThumResKey;
}
