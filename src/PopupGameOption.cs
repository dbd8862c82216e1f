/*
 * Game option popup that edits five user session values live while it is open and keeps the edits
 * only on confirm. Start snapshots the values into m_SavedSettings, Open binds the sliders and
 * toggle to handlers that write straight into the session, and every close path runs
 * RevertAndSaveRoutine, which restores the snapshot before reloading data and closing. Confirm
 * first refreshes the snapshot from the session, so the revert then leaves the edits in place.
 */
using System.Collections;
using UnityEngine;

//ゲームオプション
public class PopupGameOption : PopupBase
{
	//--サウンドのスライダー
	[SerializeField]
	[Header("--サウンドのスライダー")]
	private GameOptionParameterSlider[] m_SoundSliders;

	/// <summary>
	/// Indexed by SoundCategory, so slider i uses entry i; m_SoundSliders must have the same order
	/// and at most three entries.
	/// </summary>
	private static readonly string[] SoundSectionKeys = new string[]{"option_gameoption_section_bgm", "option_gameoption_section_se", "option_gameoption_section_voice"};

	private static readonly string[] SoundSectionLabels = new string[]{"BGM", "SE", "ボイス"};

	//--テキスト速度
	[SerializeField]
	[Header("--テキスト速度")]
	private ToggleGroupContents m_TextSpeedToggle;

	//--演出
	[SerializeField]
	[Header("--演出")]
	private GameOptionOnOffSlider m_EffectSlider;

	private static readonly string EffectSectionKey = "option_gameoption_section_staging";

	private static readonly string EffectSectionLabel = "バトル演出";

	//開いた時の設定
	private ActivationHost m_SavedSettings;

	private enum SoundCategory
	{
		BGM,
		SE,
		Voice
	}

	//開いた時の設定を控える
	public void Start()
	{
		// Start must run before Open, because every close path reads this snapshot.
		m_SavedSettings = new ActivationHost();
		ActivationHost current = GameDataHub.GetUserSession();
		m_SavedSettings.Bitrate = current.Bitrate;
		m_SavedSettings.Score = current.Score;
		m_SavedSettings.Stars = current.Stars;
		m_SavedSettings.Mode = current.Mode;
		m_SavedSettings.Channels = current.Channels;
	}

	//開く
	public void Open(System.Action closeCallback)
	{
		Closed += delegate (PopupBase popup)
		{
			if (closeCallback != null) closeCallback();
		};
		float defaultValue = 0f;
		for (int i = 0; i < m_SoundSliders.Length; i++)
		{
			// Copied per pass so each slider callback reports its own index rather than the shared
			// loop variable.
			int soundIndex = i;
			// BGM reads Bitrate, SE reads Score and Voice reads Stars; OnSoundSliderChanged writes
			// back to the same fields.
			switch ((SoundCategory)i)
			{
				case SoundCategory.BGM:
					defaultValue = GameDataHub.GetUserSession().Bitrate;
					break;
				case SoundCategory.SE:
					defaultValue = GameDataHub.GetUserSession().Score;
					break;
				case SoundCategory.Voice:
					defaultValue = GameDataHub.GetUserSession().Stars;
					break;
			}
			m_SoundSliders[i].Init(SoundSectionKeys[i], defaultValue, delegate (float value)
			{
				OnSoundSliderChanged(soundIndex, value);
			}, SoundSectionLabels[i]);
		}
		m_TextSpeedToggle.ToggleChanged += OnTextSpeedToggleChanged;
		// Selects the toggle at the index equal to the current Mode value.
		m_TextSpeedToggle.ResetChildReference((uint)GameDataHub.GetUserSession().Mode);
		m_EffectSlider.Init(EffectSectionKey, MathUtility.IsPositive(GameDataHub.GetUserSession().Channels), OnEffectSliderChanged, EffectSectionLabel);
		Open(string.Empty, OnClose);
	}

	//閉じる
	public void OnClose()
	{
		StartCoroutine(RevertAndSaveRoutine());
	}

	//閉じるボタン
	protected override void OnButtonClicked(int index)
	{
		base.OnButtonClicked(index);
		SoundManager.PlaySE(2u, false);
		StartCoroutine(ButtonRoutine(index));
	}

	//--サウンドのスライダー操作処理
	private void OnSoundSliderChanged(int soundIndex, float value)
	{
		switch ((SoundCategory)soundIndex)
		{
			case SoundCategory.BGM:
				// The cast drops any fraction, so a slider value of 0.7 stores 0.
				GameDataHub.GetUserSession().Bitrate = (uint)value;
				break;
			case SoundCategory.SE:
				GameDataHub.GetUserSession().Score = (uint)value;
				break;
			case SoundCategory.Voice:
				GameDataHub.GetUserSession().Stars = (uint)value;
				break;
		}
		// Applies the new value at once, so the player hears it while the popup is still open.
		SoundManager.SetVolume();
	}

	//演出切り替え
	private void OnEffectSliderChanged(float value)
	{
		GameDataHub.GetUserSession().Channels = (uint)value;
	}

	//トグル変更
	private void OnTextSpeedToggleChanged(bool isOn, bool wasOn, int index)
	{
		// Only the toggle that has just turned on writes Mode; the one turning off is ignored.
		if (isOn && !wasOn)
			GameDataHub.GetUserSession().Mode = (ActivationHost.SyncState)index;
	}

	//開いた時の設定に戻して閉じる
	[System.Diagnostics.DebuggerHiddenAttribute]
	private IEnumerator RevertAndSaveRoutine()
	{
		// Undoes any unconfirmed edits; after a confirm the snapshot already equals the session,
		// so nothing changes.
		GameDataHub.GetUserSession().Channels = m_SavedSettings.Channels;
		GameDataHub.GetUserSession().Mode = m_SavedSettings.Mode;
		GameDataHub.GetUserSession().Bitrate = m_SavedSettings.Bitrate;
		GameDataHub.GetUserSession().Score = m_SavedSettings.Score;
		GameDataHub.GetUserSession().Stars = m_SavedSettings.Stars;
		bool isRequest = true;
		GameDataHub.ReloadData(delegate { isRequest = false; });
		// Polls each frame until the ReloadData callback clears the flag, so the popup stays open
		// until that callback runs.
		yield return new WaitWhile(() => { return isRequest; });
		SoundManager.SetVolume();
		Close();
	}

	//ボタン処理
	[System.Diagnostics.DebuggerHiddenAttribute]
	private IEnumerator ButtonRoutine(int index)
	{
		//決定
		if (index == 1)
		{
			bool isRequest = true;
			// After the reload finishes, the current session values become the new snapshot, so
			// the revert in OnClose keeps them.
			GameDataHub.ReloadData(delegate { isRequest = false; });
			yield return new WaitWhile(() => { return isRequest; });
			ActivationHost saved = GameDataHub.GetUserSession();
			m_SavedSettings.Bitrate = saved.Bitrate;
			m_SavedSettings.Score = saved.Score;
			m_SavedSettings.Stars = saved.Stars;
			m_SavedSettings.Mode = saved.Mode;
			m_SavedSettings.Channels = saved.Channels;
			OnClose();
			yield break;
		}
		//初期値に戻す
		ActivationHost current = GameDataHub.GetUserSession();
		// Any index other than 1 restores defaults in both the session and the controls without
		// closing; they are kept only if Confirm is pressed later.
		current.Bitrate = ActivationHost.DefaultBitrate;
		m_SoundSliders[(int)SoundCategory.BGM].SliderPosition = ActivationHost.DefaultBitrate;
		current.Score = ActivationHost.DefaultWidth;
		m_SoundSliders[(int)SoundCategory.SE].SliderPosition = ActivationHost.DefaultWidth;
		current.Stars = ActivationHost.DefaultHeight;
		m_SoundSliders[(int)SoundCategory.Voice].SliderPosition = ActivationHost.DefaultHeight;
		current.Channels = ActivationHost.DefaultChannels;
		m_EffectSlider.SliderValue = ActivationHost.DefaultChannels;
		current.Mode = ActivationHost.DefaultMode;
		m_TextSpeedToggle.GetContent((int)ActivationHost.DefaultMode).IsOn = true;
		SoundManager.SetVolume();
	}
}
