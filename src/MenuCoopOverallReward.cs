/*
 * Shows the overall reward list for one co-op raid event. Init reads the event binding from the
 * "data" entry of the incoming hash, requests the reward list from the server, starts loading the
 * banner sprite and fills in the event period. The list rows are built from m_Data inside the
 * request callback, and each row reports a receipt back through ReceiveReward. The sprite key
 * saved by the load callback is released in OnExit, and OnBack returns to the co-op main menu with
 * the same event id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuCoopOverallReward : BaseMenu
{
	private static readonly string TXT_KEY_TITLE = "coop_title";

	private static readonly string TXT_KEY_PERIOD_FORMAT = "eventstory_time_format";

	private static readonly string TXT_KEY_DATE_FORMAT = "eventstory_date_format";

	private static readonly string TXT_KEY_POPUP_TILE = "common_recieve_popup_title";

	private static readonly string TXT_KEY_POPUP_MESSAGE = "common_revieve_popup_msg";

	[SerializeField]
	[Header("--開催期間")]
	private Text m_PeriodText;

	[SerializeField]
	[Header("--受け取り期間")]
	private Text m_RewardPeriodText;

	[SerializeField]
	[Header("--キービジュアル")]
	private Image m_KeyImage;

	[SerializeField]
	[Header("--リスト表示")]
	private ItemListCreator m_List;

	[SerializeField]
	private RectTransform m_ListItem;

	[SerializeField]
	private GameObject m_NotListText;

	private List<AchievementEntry> m_Data;

	private GameScreenController m_CoopData;

	/// <summary>
	/// Key of the loaded banner sprite, set by the load callback and passed to ReleaseResource2 on
	/// exit; it stays 0 if loading never completes.
	/// </summary>
	private ulong m_uKey;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutD);
		CommonUI.ShowTitle(CommonUI.ContentTab.Battle, TextCatalog.GetText(TXT_KEY_TITLE, string.Empty));
		CommonUI.ShowHome();
		// m_CoopData is dereferenced right after this, so callers must supply "data"; a missing
		// entry gives null here.
		m_CoopData = ParamReader.ReadOrDefault<GameScreenController>(hash, "data", null);
		Hashtable query = new Hashtable();
		query["mstEventRaidID"] = m_CoopData.PrimaryBinding.MstEventRaidId;
		Api.Request("eventRaid/allReward", query, delegate(object result)
		{
			ObjectReader apiResult = new ObjectReader(result);
			m_Data = apiResult.GetObjectList<AchievementEntry>("rewardList", null);
			// The menu object is activated here, only after the reward list has arrived.
			base.gameObject.SetActive(true);
			// The list is sized from m_Data.Count, and each row is initialised by index from
			// m_Data in All mode, with ReceiveReward as its callback.
			m_List.Init(m_Data.Count, m_ListItem, delegate(int index, GameObject obj)
			{
				obj.GetComponent<MenuRewardListItem>().Init(m_CoopData.PrimaryBinding.MstEventRaidId, m_Data[index], MenuRewardListItem.RewardListMode.All, ReceiveReward);
			}, null, true);
			// Shows the empty-list message when the server returns no rewards.
			m_NotListText.SetActive(m_Data.Count <= 0);
			ScreenManager.TouchGuardEnabled = false;
			m_RewardPeriodText.text = apiResult.GetValue<string>("point_receive_time");
		}, null, false);
		StartCoroutine(SpriteLoader.BJMEPCBGKEA(m_CoopData.PrimaryBinding.BannerImage, delegate(ulong uKey, AssetHandle ojb, Sprite sp)
		{
			m_KeyImage.sprite = sp;
			m_uKey = uKey;
		}));
		string format = TextCatalog.GetText(TXT_KEY_DATE_FORMAT, string.Empty);
		// Both dates use the same date format and fill the two slots of the period format, start
		// date first.
		m_PeriodText.text = string.Format(TextCatalog.GetText(TXT_KEY_PERIOD_FORMAT, string.Empty), m_CoopData.PrimaryBinding.StartTime.ToString(format), m_CoopData.PrimaryBinding.EndTime.ToString(format));
		ScreenManager.FadeIn(delegate
		{
			ScreenManager.TouchGuardEnabled = false;
		});
	}

	protected override void OnBack()
	{
		base.OnBack();
		SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
		// The touch guard is turned on before the fade-out so that input is blocked during the
		// scene change.
		ScreenManager.TouchGuardEnabled = true;
		Dictionary<string, object> hash = new Dictionary<string, object>();
		hash["id"] = m_CoopData.PrimaryBinding.MstEventRaidId;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopMain, hash, true);
		});
	}

	private void ReceiveReward(object _result, params RewardPresentData[] _data)
	{
		// The popup callback only calls end, which closes the popup; _result and _data are not
		// used.
		PopupManager.ShowMessage(TextCatalog.GetText(TXT_KEY_POPUP_TILE, string.Empty), TextCatalog.GetText(TXT_KEY_POPUP_MESSAGE, string.Empty), delegate(Action end)
		{
			end();
		}, null);
	}

	public override void OnExit()
	{
		base.OnExit();
		// Frees the banner sprite with the key saved by the load callback.
		SpriteLoader.ReleaseResource2(m_uKey);
		CommonUI.HideSp();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
	}
}
