/*
 * Runs the game option screen: three volume sliders, three on/off notice switches and a text-speed
 * toggle group. Edits go straight into the user session object and volume changes are applied at
 * once through SoundManager.SetVolume. Start copies the session values into m_TmpGameOption, and
 * OnExit writes that copy back, so leaving without pressing the decision button undoes the edits.
 * The admin-notice switch does not use the session. It reads and writes setData, which is filled
 * from the server response to the fetch in Init. SaveOption refreshes the copy and then posts that
 * flag back to the server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// ゲームオプションシーンコントローラ
/// </summary>
public class OptionGameOption : BaseMenu
{
	// 通信関連
	private const string ApiGetSettingInfoUrl = "option/getOptionSetting";	// 情報取得用URL
	private const string ApiUpdateGameInfoUrl = "option/updateOptionSetting";	// 情報更新用URL

	// ゲーム設定関連キー
	private const string KeyUserId = "userID";
	/// <summary>
	/// Key under which SaveOption sends setData.ReceiveFlag, the value the admin-notice switch
	/// edits.
	/// </summary>
	private const string KeyReceiveFlg = "receiveFlg";	// 楽々アイテム自動受け取り

	// タイトルテキストキー
	private const string TextKeyTitle = "option_gameoption_title";

	// パラメータ
	[SerializeField, Header("--スクロール領域")]
	private RectTransform m_TrnsScroll = null;
	/// <summary>
	/// Each child of this transform is a placeholder, in SoundVolumeKind order, whose anchors and
	/// local position the matching instantiated slider copies.
	/// </summary>
	[SerializeField, Header("--パラメータスライダーパーツ座標")]
	private Transform m_TrnsPrmParts = null;
	[SerializeField, Header("--ON/OFFスライダープレハブパーツ座標")]
	private Transform m_TrnsOnOffParts = null;
	[SerializeField, Header("--パラメータスライダープレハブ")]
	private GameOptionParameterSlider m_SldrPrmOrgn = null;
	[SerializeField, Header("--ON/OFFスライダープレハブ")]
	private GameOptionOnOffSlider m_SldrFlgOrgn = null;
	[SerializeField, Header("--テキストボタングループ")]
	private ToggleGroupContents m_ToggleGroupContents = null;
	[SerializeField, Header("--デフォルトボタン")]
	private UtilButton m_ButonDefault = null;
	[SerializeField, Header("--決定ボタン")]
	private UtilButton m_ButonDecision = null;

	/// <summary>パラメータスケールセクションテキストキーテーブル</summary>
	private static readonly string[] s_PrmSctnTextKeyTbl = new string[]{
		"option_gameoption_section_bgm",
		"option_gameoption_section_se",
		"option_gameoption_section_voice",
	};
	/// <summary>ONOFFスケールセクションテキストキーテーブル</summary>
	private static readonly string[] s_OnOffSctnTextKeyTbl = new string[]{
		"option_gameoption_section_notice_operation",
		"option_gameoption_section_notice_BP",
		"option_gameoption_section_notice_SP",
	};
	/// <summary>外部テキスト</summary>
	[SerializeField, Header("--外部テキスト")]
	private Text[] m_Texts;

	/// <summary>ON・OFF色</summary>
	private static readonly Color OFF_COLOR = new Color32(80, 80, 80, 255);
	/// <summary>
	/// Index i supplies the text for m_Texts[i], so m_Texts must not have more entries than this
	/// table.
	/// </summary>
	private static readonly string[] EXTERNAL_TEXT_KEY = new string[]
	{
		"option_gameoption_section_sound",
		"option_gameoption_category_gameoption",
		"option_gameoption_section_textspeed",
		"option_gameoption_category_notice",
		"option_gameoption_button_highfast",
		"option_gameoption_button_fast",
		"option_gameoption_button_normal",
		"option_gameoption_button_low",
		"option_gameoption_button_defaultsetting",
		"option_gameoption_button_dcision"	
	};
	/// <summary>パラメータの項目</summary>
	private enum SoundVolumeKind
	{
		Bgm = 0,	// BGM
		Se,		// SE
		Voice,	// ボイス
		Count,		// 項目の数
	}
	/// <summary>ONOFFの項目</summary>
	private enum PushNoticeKind
	{
		PushNoticeAdmin = 0,// 運営からの通知
		PushNoticeBp,	// BPようきゅ
		PushNoticeSp,	// SPようきゅ
		Count,	// 項目の数
	}
	/// <summary>
	/// Indexed by the enum values, so the placeholder order, the key tables and these arrays must
	/// all follow the enum order.
	/// </summary>
	private GameOptionParameterSlider[] m_Parameters = new GameOptionParameterSlider[(int)SoundVolumeKind.Count];
	private GameOptionOnOffSlider[] m_OnOffs = new GameOptionOnOffSlider[(int)PushNoticeKind.Count];
	/// <summary>
	/// Copy of the session values as they were on entry or at the last save; OnExit restores from
	/// it.
	/// </summary>
	private ActivationHost m_TmpGameOption;	// 一時ゲームオプション情報
	private GameEventData m_Data;
	/// <summary>
	/// Same instance as m_Data once a server response arrives; the admin switch and the default
	/// button write its ReceiveFlag, and SaveOption sends it.
	/// </summary>
	private GameEventData setData;

	public void Start()
	{
		// Field-by-field copy, so later writes to the session's fields do not change this copy.
		m_TmpGameOption = new ActivationHost();
		ActivationHost mmgOption = GameDataHub.GetUserSession();
		m_TmpGameOption.Bitrate = mmgOption.Bitrate;
		m_TmpGameOption.Score = mmgOption.Score;
		m_TmpGameOption.Stars = mmgOption.Stars;
		m_TmpGameOption.Mode = mmgOption.Mode;
		m_TmpGameOption.Channels = mmgOption.Channels;
		m_TmpGameOption.Hints = mmgOption.Hints;
		m_TmpGameOption.Shields = mmgOption.Shields;
	}

	public override void Init(Dictionary<string,object>data)
	{
		base.Init(data);

		// GetComponentsInChildren also returns the parent's own RectTransform at index 0, so
		// placeholders start at index 1; with three placeholders the array has length 4 and
		// indices 1 to 3 are used.
		RectTransform[] rctChildren = m_TrnsPrmParts.GetComponentsInChildren<RectTransform>();
		// パラメータスライダー初期化
		for (int i=0;i<(int)SoundVolumeKind.Count;++i)
		{
			m_Parameters[i] = InitParameter((SoundVolumeKind)i,rctChildren[i+1]);
		}
		rctChildren = m_TrnsOnOffParts.GetComponentsInChildren<RectTransform>();
		// ON/OFFスライダー初期化
		for (int i=0;i<(int)PushNoticeKind.Count;++i)
		{
			m_OnOffs[i] = InitOnOff((PushNoticeKind)i,rctChildren[i+1]);
		}

		// テキストグループ
		m_ToggleGroupContents.ToggleChanged += SelectChangedCallback;
		// Selects the toggle whose index equals the stored text-speed Mode.
		m_ToggleGroupContents.ResetChildReference((uint)GameDataHub.GetUserSession().Mode);

		// ボタン
		m_ButonDefault.m_OnClick.AddListener(ButtonDefaultCallback);
		m_ButonDecision.m_OnClick.AddListener(ButtonDecisionCallback);

		// テキストを日本語に
		int nTextCnt = m_Texts.Length;
		for (int i=0;i<nTextCnt;++i)
		{
			m_Texts[i].text = TextCatalog.GetText(EXTERNAL_TEXT_KEY[i], string.Empty);
		}

		SoundManager.SetVolume();

		CommonUI.Show(CommonUI.MenuKind.PvPSelect);
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextKeyTitle, string.Empty));
		CommonUI.ShowHome();
		// 情報取得
		Api.Request(ApiGetSettingInfoUrl, null, delegate(object www) {
			StartCoroutine(OnAcquiredInfo(www));
		}, ButtonBackHome);
	}

	/// <summary>
	/// 保存せずに戻った時は設定を元に戻す
	/// </summary>
	public override void OnExit()
	{
		// Restores every copied field except Channels and then reapplies volume. After a save the
		// copy equals the session, so nothing changes.
		ActivationHost mmgOption = GameDataHub.GetUserSession();
		mmgOption.Bitrate = m_TmpGameOption.Bitrate;
		mmgOption.Score = m_TmpGameOption.Score;
		mmgOption.Stars = m_TmpGameOption.Stars;
		mmgOption.Mode = m_TmpGameOption.Mode;
		mmgOption.Hints = m_TmpGameOption.Hints;
		mmgOption.Shields = m_TmpGameOption.Shields;

		// 保存せずに戻った時は参照先を「GameDataHub.GetUserSession」に戻しておく。
		GameDataHub.GetUserSession().Bitrate = m_TmpGameOption.Bitrate;
		GameDataHub.GetUserSession().Score = m_TmpGameOption.Score;
		GameDataHub.GetUserSession().Stars = m_TmpGameOption.Stars;
		GameDataHub.GetUserSession().Mode = m_TmpGameOption.Mode;
		GameDataHub.GetUserSession().Hints = m_TmpGameOption.Hints;
		GameDataHub.GetUserSession().Shields = m_TmpGameOption.Shields;

		SoundManager.SetVolume();
	}

	/// <summary>
	/// パラメータスライダー初期化
	/// </summary>
	private GameOptionParameterSlider InitParameter(SoundVolumeKind eItem,RectTransform rctParts)
	{
		// 初期の値
		float f = 0.0f;
		// Bgm reads Bitrate, Se reads Score, Voice reads Stars; the same mapping is used by the
		// Set*Callback methods and ButtonDefaultCallback.
		switch(eItem)
		{
		case SoundVolumeKind.Bgm:
			f = GameDataHub.GetUserSession().Bitrate;
			break;
		case SoundVolumeKind.Se:
			f = GameDataHub.GetUserSession().Score;
			break;
		case SoundVolumeKind.Voice:
			f = GameDataHub.GetUserSession().Stars;
			break;
		}

		int nId = (int)eItem;
		// The new instance goes under the scroll area and takes the placeholder's anchors and
		// local position, so the layout comes from the placeholders.
		GameOptionParameterSlider ss = Instantiate(m_SldrPrmOrgn);
		{
			// 親子関係作る
			GameHelper.AttachAndReset(m_TrnsScroll,ss.transform);
			RectTransform rctTransOrgn = ss.GetComponent<RectTransform>();
			// アンカー位置調整
			rctTransOrgn.anchorMax = rctParts.anchorMax;
			rctTransOrgn.anchorMin = rctParts.anchorMin;
			// ローカル座標合わせる
			rctTransOrgn.localPosition = rctParts.localPosition;
		}

		switch(eItem){
		case SoundVolumeKind.Bgm:
			ss.Init(s_PrmSctnTextKeyTbl[nId],f,new Action<float>(SetBgmCallback),string.Empty);
			break;
		case SoundVolumeKind.Se:
			ss.Init(s_PrmSctnTextKeyTbl[nId],f,new Action<float>(SetSeCallback),string.Empty);
			break;
		case SoundVolumeKind.Voice:
			ss.Init(s_PrmSctnTextKeyTbl[nId],f,new Action<float>(SetVoiceCallback),string.Empty);
			break;
		default:
			break;
		}

		return ss;
	}

	/// <summary>
	/// ON/OFFスライダー初期化
	/// </summary>
	private GameOptionOnOffSlider InitOnOff(PushNoticeKind eItem,RectTransform rctParts)
	{
		// 初期の値
		bool b = false;
		switch(eItem)
		{
		case PushNoticeKind.PushNoticeAdmin:
			// The admin switch starts from the default value because the real flag arrives only
			// later; OnAcquiredInfo then overwrites its SliderValue.
			b = MathUtility.IsPositive(ActivationHost.DefaultDelay);
			break;
		case PushNoticeKind.PushNoticeBp:
			b = MathUtility.IsPositive(GameDataHub.GetUserSession().Hints);
			break;
		case PushNoticeKind.PushNoticeSp:
			b = MathUtility.IsPositive(GameDataHub.GetUserSession().Shields);
			break;
		}
		
		int nId = (int)eItem;
		GameOptionOnOffSlider ss = Instantiate(m_SldrFlgOrgn);
		{
			// 親子関係作る
			GameHelper.AttachAndReset(m_TrnsScroll,ss.transform);
			RectTransform rctTransOrgn = ss.GetComponent<RectTransform>();
			// アンカー位置調整
			rctTransOrgn.anchorMax = rctParts.anchorMax;
			rctTransOrgn.anchorMin = rctParts.anchorMin;
			// ローカル座標合わせる
			rctTransOrgn.localPosition = rctParts.localPosition;
		}

		switch(eItem){
		case PushNoticeKind.PushNoticeAdmin:
			// The switch starts from a bool but reports a float, which each callback truncates to
			// uint.
			ss.Init(s_OnOffSctnTextKeyTbl[nId],b,new Action<float>(SetNtcAdminCallback),string.Empty);
			break;
		case PushNoticeKind.PushNoticeBp:
			ss.Init(s_OnOffSctnTextKeyTbl[nId],b,new Action<float>(SetNtcBpCallback),string.Empty);
			break;
		case PushNoticeKind.PushNoticeSp:
			ss.Init(s_OnOffSctnTextKeyTbl[nId],b,new Action<float>(SetNtcSpCallback),string.Empty);
			break;
		default:
			break;
		}

		return ss;
	}

	// テキスト速度選択変更
	private void SelectChangedCallback(bool bOn,bool bCambria,int nNum)
	{
		// Shows the selected label in white and the others in gray, with the outline on only when
		// selected. Mode is written only when bOn is true and bCambria is false, as the toggle
		// index cast to SyncState, so toggle order must match that enum.
		if(m_ToggleGroupContents.Toggles[nNum].Label)
		{
			m_ToggleGroupContents.Toggles[nNum].Label.color = bOn ? Color.white : OFF_COLOR;
			if(m_ToggleGroupContents.Toggles[nNum].Outline)
			{
				m_ToggleGroupContents.Toggles[nNum].Outline.enabled = bOn;
			}
		}
		if(bOn && !bCambria)
		{
			GameDataHub.GetUserSession().Mode = (ActivationHost.SyncState)nNum;
		}
	}

	/// <summary>
	/// 決定ボタン
	/// </summary>
	private void ButtonDecisionCallback()
	{
		StartCoroutine(SaveOption());
	}

	/// <summary>
	/// デフォルトボタン
	/// </summary>
	private void ButtonDefaultCallback()
	{
		ActivationHost mmgOption = GameDataHub.GetUserSession();
		uint un;
		// Each chained assignment writes the default into the session and then moves the slider to
		// that same value.
		m_Parameters[(int)SoundVolumeKind.Bgm].SliderPosition = (float)(mmgOption.Bitrate = ActivationHost.DefaultBitrate);
		m_Parameters[(int)SoundVolumeKind.Se].SliderPosition = (float)(mmgOption.Score = ActivationHost.DefaultWidth);
		m_Parameters[(int)SoundVolumeKind.Voice].SliderPosition = (float)(mmgOption.Stars = ActivationHost.DefaultHeight);
		un = ActivationHost.DefaultDelay;
		// The admin default goes into setData rather than the session and reaches the server only
		// when the decision button is pressed.
		setData.ReceiveFlag = un;
		m_OnOffs[(int)PushNoticeKind.PushNoticeAdmin].SliderValue = (float)un;
		un = ActivationHost.DefaultOffset;
		mmgOption.Hints = un;
		m_OnOffs[(int)PushNoticeKind.PushNoticeBp].SliderValue = (float)un;
		un = ActivationHost.DefaultDepth;
		mmgOption.Shields = un;
		m_OnOffs[(int)PushNoticeKind.PushNoticeSp].SliderValue = (float)un;
		mmgOption.Mode = ActivationHost.DefaultMode;
		// Marks the default text-speed toggle on, alongside writing Mode directly.
		m_ToggleGroupContents.GetContent((int)ActivationHost.DefaultMode).IsOn=true;

		SoundManager.SetVolume();
	}

	private void SetBgmCallback(float value)
	{
		// The cast drops the fraction, so a slider value of 0.7 is stored as 0.
		GameDataHub.GetUserSession().Bitrate = (uint)value;
		SoundManager.SetVolume();
	}
	private void SetSeCallback(float value) 
	{
		GameDataHub.GetUserSession().Score = (uint)value;
		SoundManager.SetVolume();
	}
	private void SetVoiceCallback(float value)
	{
		GameDataHub.GetUserSession().Stars = (uint)value;
		SoundManager.SetVolume();
	}
	private void SetNtcAdminCallback(float value)
	{
		// Only setData changes here; the value is sent by SaveOption and is not restored by
		// OnExit.
		setData.ReceiveFlag = (uint)value;
	}
	private void SetNtcBpCallback(float value)
	{
		GameDataHub.GetUserSession().Hints = (uint)value;
	}
	private void SetNtcSpCallback(float value)
	{
		GameDataHub.GetUserSession().Shields = (uint)value;
	}

	/// <summary>
	/// 保存する
	/// </summary>
	private IEnumerator SaveOption()
	{
		// Waits for the ReloadData callback whatever bResult is. It then updates the copy so
		// OnExit keeps the saved values, refreshes local push flags, and posts the user ID and the
		// admin flag.
		bool bRefreshed = false;
		GameDataHub.ReloadData(delegate(bool bResult) {
			bRefreshed = true;
		});
		yield return new WaitUntil(() => bRefreshed);

		// 保存した情報を一時情報にも反映
		ActivationHost mmgOption = GameDataHub.GetUserSession();
		m_TmpGameOption.Bitrate = mmgOption.Bitrate;
		m_TmpGameOption.Score = mmgOption.Score;
		m_TmpGameOption.Stars = mmgOption.Stars;
		m_TmpGameOption.Mode = mmgOption.Mode;
		m_TmpGameOption.Hints = mmgOption.Hints;
		m_TmpGameOption.Shields = mmgOption.Shields;
		SingletonMonoBehaviour<LocalPushManager>.Instance.UpdateFlag();

		Hashtable hash = new Hashtable();
		hash[KeyUserId] = GameDataHub.UserId;
		hash[KeyReceiveFlg] = setData.ReceiveFlag;
		// No second callback is given; on a response OnSaveOption replaces setData.
		Api.Request(ApiUpdateGameInfoUrl, hash, delegate(object www) {
			StartCoroutine(OnSaveOption(www));
		}, null);
	}

	/// <summary>
	/// ホーム画面に戻る
	/// </summary>
	private IEnumerator ButtonBackHome()
	{
		// Returns to the main menu without a fade, with the touch guard left on; Init passes this
		// as the second callback of the first fetch.
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, false);
		yield return null;
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		// Fades out first; ScreenPosition then loads the main menu with the fade flag set.
		ScreenManager.FadeOut(ScreenPosition);
	}

	private static void ScreenPosition()
	{
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
	}

	// 情報取得結果
	private IEnumerator OnAcquiredInfo(object www)
	{
		// Both fields refer to one instance, so later writes through setData also change m_Data.
		// Touch input is enabled again only after the fade-in completes.
		setData = m_Data = new GameEventData(www);
		m_OnOffs[(int)PushNoticeKind.PushNoticeAdmin].SliderValue = (float)m_Data.ReceiveFlag;
		yield return ScreenManager.FadeIn(delegate {
			ScreenManager.TouchGuardEnabled = false;
		});
	}

	// 情報保存結果
	private IEnumerator OnSaveOption(object www)
	{
		// The saved state returned by the server becomes the new base for further edits and saves.
		m_Data = new GameEventData(www);
		setData = m_Data;
		yield return null;
	}
}
