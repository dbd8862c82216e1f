/*
 * Shows a co-op raid boss screen, lets the player pick a deck, and starts, abandons or leaves the
 * raid. On a fresh entry, Init requests the boss data. The reply is read in APISucsess, which
 * waits for LoadResource to load the boss and card sprites before building the deck pager and the
 * boss panel. Update then redraws the escape countdown every frame from the boss record. Starting
 * a battle checks SP and the chosen deck and sends its card IDs, while retreat and back both
 * return to the co-op main menu using the boss Id.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuCoopRaid : BaseMenu
{
	/// <summary>
	/// Page index reported by the deck pager callback. It picks the deck sent to battle and is
	/// written to PlayerPrefsStore on exit.
	/// </summary>
	private int m_SelectDeckIndex;
	[SerializeField, Header("--ボス画像")] private Image[] m_BossImage;
	[SerializeField, Header("--ボス属性アイコン")] private Image m_BossElementImage;
	[SerializeField, Header("--ボス演出")] private Animator[] m_BossEffect;
	[SerializeField, Header("--逃亡時間")] private Text m_EscapeTimeText;
	[SerializeField, Header("--逃亡テキスト")] private Text m_EscapeText;
	[SerializeField, Header("--レベル")] private Text m_BossLv;
	[SerializeField, Header("--名前")] private Text m_BossName;
	[SerializeField, Header("--HPゲージ")] private GageController m_BossHPGauge;
	[SerializeField, Header("--攻略情報")] private Text m_BossMastering;
	[SerializeField, Header("--デッキ初期化")] private BattleDeck m_Deck;
	[SerializeField, Header("--下の点々")] private PagePointerSwitch m_PagePointerSwitch;
	[SerializeField, Header("--属性アイコン画像")] private Sprite[] m_BossElementImages;
	[SerializeField, Header("--特別ボス表示ルート")] private GameObject m_SpecialBossDispRoot;
	private RaidBossRecord m_Data;
	private static readonly string POPUP_TITLE = "raid_popup_retreat_title";
	private static readonly string POPUP_MSG = "raid_popup_retreat_message";
	private static readonly string COMMON_YES = "common_yes";
	private static readonly string COMMON_NO = "common_no";
	private static readonly string LVDOT = "status_lvl2";
	private static readonly string SLASH = "common_symbol_slash";
	private static readonly string TXT_KEY_COLON_HALF = "common_symbol_colon_half";
	private static readonly string TXT_KEY_TITLE = "raid_title";
	private static readonly string TXT_FORMAT_ESCAPETIME = "{0} : {1} : {2}";
	private static readonly string IMG_SPECIAL_RATE_KEY = "raid_text_number_{0}";
	/// <summary>
	/// Remaining time until m_Data.LimitTime, clamped at zero once the limit has passed. For
	/// example, a limit 1 h 30 min 5 s ahead formats as "01 : 30 : 05".
	/// </summary>
	private string m_EscapeTime
	{
		get
		{
			var time = m_Data.LimitTime;
			if (time <= DateTime.Now)
			{
				time = DateTime.Now;
			}
			var remainTime = time - DateTime.Now;
			string colonString = TextCatalog.GetText(TXT_KEY_COLON_HALF, string.Empty);
			return string.Format(TXT_FORMAT_ESCAPETIME, remainTime.Hours.ToString("00"), remainTime.Minutes.ToString("00"), remainTime.Seconds.ToString("00"));
		}
	}

	/// <summary>
	/// Resource keys gathered by every sprite load callback, so that OnDestroy can release each of
	/// them.
	/// </summary>
	private List<UInt64> m_uKeyList = new List<UInt64>();
	private List<ResponseModel> m_DeckData;
	/// <summary>
	/// Card sprites keyed by master card ID, so each card shared between decks is loaded once.
	/// </summary>
	private Dictionary<UInt32, Sprite> m_CardList;
	/// <summary>
	/// Set just before the battle scene loads, so that OnExit stops the BGM instead of switching to
	/// the main menu track.
	/// </summary>
	private bool m_IsBattle = false;
	/// <summary>
	/// Frees every sprite key collected during loading, then resets the shared CommonUI header and
	/// footer state.
	/// </summary>
	void OnDestroy()
	{
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKeyList[i]);
		}

		CommonUI.HideSp();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
	}

	public override void Init(
		Dictionary<String, object> hash)
	{
		base.Init(hash);
		// With "cardStatus" in the hash, no request is made and only the common UI is reapplied,
		// so m_Data stays null and Update skips the countdown.
		if(hash.ContainsKey("cardStatus"))
		{
			CommonInit();
			
			ScreenManager.FadeIn(() => { ScreenManager.TouchGuardEnabled = false; });
		}
		else
		{
			for(int i = 0; i < m_BossEffect.Length; ++i)
			{
				m_BossEffect[i].gameObject.SetActive(false);
			}
			//デッキ情報の初期化
			m_Deck.DeckInit(10, 0);

			//通信開始
			Hashtable hashParam = new Hashtable();
			// On failure the screen falls back to the main menu.
			Api.Request(
				"eventRaid/bossAppear",
				hashParam, 
				(object result) => StartCoroutine(APISucsess(result)), 
				() => 
				{
					UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
					return null;
				});
		}
	}

	/// <summary>
	/// Handles the bossAppear reply. m_Data and m_DeckData must be set before LoadResource, because
	/// it reads both.
	/// </summary>
	IEnumerator APISucsess(object result)
	{
		ObjectReader response = new ObjectReader(result);
		//レイドボスデータの取得
		m_Data = new RaidBossRecord(response.GetValue<object>("raidBossData"));
		
		m_DeckData = response.GetObjectList<ResponseModel>("userDeckDataList", null);

		// Waited on so that m_CardList is filled before DeckInit passes it to the deck pager.
		yield return StartCoroutine(LoadResource());

		//UIの初期化
		int index = PlayerPrefsStore.LoadInt(DeckDownloadState.SelectingDeckIndex, 0);
		// Restores the deck page saved by SaveDeck; it is 0 when nothing has been saved yet.
		DeckInit(index);
		m_Deck.MovePage(index, false);
		m_PagePointerSwitch.Init();
		CommonInit();
		UIInit();
		//フェードイン
		ScreenManager.FadeIn(() =>
		{
			ScreenManager.TouchGuardEnabled = false;
			//ボスのアニメーション
			m_BossEffect[(int)m_Data.BossKind].gameObject.SetActive(true);
		});
	}

	/// <summary>
	/// Fills the boss panel from m_Data. A Special boss shows its extra root and tints both escape
	/// texts with a fixed hex colour, while other kinds reset them to white.
	/// </summary>
	private void UIInit()
	{
		if (m_Data.BossKind == RaidBossRecord.BossKind2.Special)
		{
			m_SpecialBossDispRoot.SetActive(true);
			m_EscapeTimeText.color = ColorUtility2.ColorFromHex(0xFF3C3Cu);
			m_EscapeText.color = ColorUtility2.ColorFromHex(0xFF3C3Cu);
		}
		else
		{
			m_SpecialBossDispRoot.SetActive(false);
			m_EscapeTimeText.color = Color.white;
			m_EscapeText.color = Color.white;
		}

        //ボスの名前
		m_BossName.text = m_Data.Label;
		//ボスのHPの割合
		m_BossHPGauge.Initialize(m_Data.Points,
								 m_Data.Capacity,
								 GameHelper.FormatWithThousands(m_Data.Points) + TextCatalog.GetText(SLASH, string.Empty) + GameHelper.FormatWithThousands(m_Data.Capacity));
		//ボスの攻略情報
		m_BossMastering.text = m_Data.Guide;
		//ボスのレベル
		m_BossLv.text = TextCatalog.GetText(LVDOT, string.Empty) + m_Data.Level.ToString();
		// Mode is treated as 1-based, so Mode 1 selects the first element sprite.
		m_BossElementImage.sprite = m_BossElementImages[m_Data.Mode - 1];
	}

	//必要なイメージデータ取得
	IEnumerator LoadResource()
	{
		//レイド用
        StartCoroutine(SpriteLoader.PIAKGHFNBMP(m_Data.ImageId, (key, handle, sprite)=>
		{
			// The boss image load is started but not waited on, and one sprite fills every boss
			// Image.
			for(int i = 0; i < m_BossImage.Length; ++i)
			{
				m_BossImage[i].sprite = sprite;
			}
			m_uKeyList.Add(key);
		}));
		
		//デッキ用
		m_CardList = new Dictionary<uint, Sprite>();
		for (int i = 0; i < m_DeckData.Count; i++)
		{
			for (int j = 0; j < m_DeckData[i].CardIds.Count; j++)
			{
				// Skips IDs already in the dictionary; without this, Add would throw on a card
				// repeated across decks.
				if (m_CardList.ContainsKey(m_DeckData[i].CardIds[j]))
				{ continue; }

				yield return StartCoroutine(SpriteLoader.LoadCardSprite(m_DeckData[i].CardIds[j], (key, handle, sprite) =>
				{
					m_CardList.Add(m_DeckData[i].CardIds[j], sprite);
					m_uKeyList.Add(key);
				}
				));
			}
		}
	}
	void DeckInit(int pageIndex)
	{
		m_Deck.Init(m_DeckData, 
					null,
					m_CardList, 
					pageIndex,
					(int page) => 
					{ 
						// Keeps the current page so that OnClickGoBattle and SaveDeck use the deck
						// on screen.
						m_SelectDeckIndex = page; 
						
					}, 
					(UInt32 mstCardId, UInt32 cardUid) =>
					{
						// Tapping a card opens its detail screen, with this menu as the return
						// target.
						GameDataHub.TransitionToScreen(mstCardId, cardUid, ScreenId.MenuCoopRaid, null, null);
					},
					null,
					null);
	}
	void Update()
	{
		//ボス逃亡時間を取得
		if (m_Data != null) { m_EscapeTimeText.text = m_EscapeTime; }
	}
	private void CommonInit()
	{
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutD);
        CommonUI.ShowTitle(CommonUI.ContentTab.Battle, TextCatalog.GetText(TXT_KEY_TITLE, string.Empty));
		CommonUI.ShowHome();
		SoundManager.PlayBGM(AppStrings.SceneId.RaidBattle);
	}
	//レイド開始
	public void OnClickGoBattle()
	{
		// Checks run in order: at least 1 SP, then a non-empty selected deck. Each failure shows a
		// popup and sends nothing.
		SoundManager.PlaySE(2u, false);

		// SP不足チェック
		if (GameDataHub.Vitality < 1)
		{
			PopupManager.ShowPopupLackStamina(AppStrings.CurrencyKind.SP, null);
			return;
		}

		// ユニット数チェック
		if(!GameDataHub.HasDeckCards(m_SelectDeckIndex))
		{
			PopupManager.ShowMessage(
				TextCatalog.GetText(TextKeys.TeamEmptyAlertTitle, string.Empty), TextCatalog.GetText(TextKeys.TeamEmptyAlertText, string.Empty), (System.Action end) => { end(); }, null);
			return;
		}

		Hashtable hashParam = new Hashtable();
		//Apiを叩くら部分
		{
			hashParam["userID"] = GameDataHub.UserId;							//ユーザーID必要
			hashParam["mstEventRaidID"] = m_Data.Id;							//獲得したレイドボスID
			for (int i = 0; i < AppStrings.DeckCardSlotCount; i++)
			{
				// Slots past the deck's card count are sent as 0. For example, with 3 cards,
				// mstCardID4 and every later key up to DeckCardSlotCount carry 0. Key suffixes start
				// at 1.
				uint mstCardID = m_DeckData[m_SelectDeckIndex].CardIds.Count > i ? m_DeckData[m_SelectDeckIndex].CardIds[i] : 0;
				hashParam["mstCardID" + (i + 1).ToString()] = mstCardID;
			}
		}
		Api.Request(
			"eventRaid/bossGenerator",
			hashParam, 
			BattleAPISucsess, 
			null
		);
	}

	/// <summary>
	/// A nonzero battleComeBackID means an earlier battle can be resumed. It shows the resume popup
	/// and returns before any SP is spent.
	/// </summary>
	private void BattleAPISucsess(object result)
	{
		ObjectReader response = new ObjectReader(result);

        //イベント戻り値を先に判定
        uint comeBackID = response.GetValue<uint>("battleComeBackID");
        if (comeBackID != 0)
        {
            //戻り値データの取得
            TextKeyResolver.ShowResumeBattlePopup(comeBackID, TextKeyResolver.FadeOutToBattleData, null);
            return;
        }
        
		// One SP is spent only on a fresh battle, and the header display is updated to match.
		--GameDataHub.Vitality;

		CommonUI.SetSP(GameDataHub.Vitality);
		
		Dictionary<string, object> enterScene = new Dictionary<string, object>();
		// The whole raw reply is handed to the battle scene.
		enterScene.Add("coopBattleData", result);

        ScreenManager.FadeOut(() =>
        {
			m_IsBattle = true;
			CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Battle, enterScene, true);
        });
    }

    public void OnClickRetreat()
    {
        SoundManager.PlaySE(1u, false);
		// The choices are ordered No, Yes, so index 1 is Yes. end() closes the popup before the
		// giveup request runs.
		PopupManager.ShowMultiSelect(TextCatalog.GetText(POPUP_TITLE, string.Empty), TextCatalog.GetText(POPUP_MSG, string.Empty),
			(int num, System.Action end) =>
			{
				end();
				//YESの場合撤退
				if (num == 1)
				{
                    // Touch is blocked during the request; on success OnBack leaves the screen.
                    ScreenManager.TouchGuardEnabled = true;
                    Hashtable hashParam = new Hashtable();
					hashParam["mstEventRaidID"] = m_Data.Id;
					Api.Request(
						"eventRaid/giveup",
						hashParam, 
						(object result) => OnBack(),
						null);
				}
			},
			new string[] { TextCatalog.GetText(COMMON_NO, string.Empty), TextCatalog.GetText(COMMON_YES, string.Empty) });
    }

    public void OnClickUnit()
    {
        SoundManager.PlaySE(2u, false);
        Dictionary<string, object> enterScene = new Dictionary<string, object>();
        // Tells the unit edit screen to return here.
        enterScene.Add("back_menu", ScreenId.MenuCoopRaid);
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(ScreenId.UnitEdit, enterScene, true);
            SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
        });
    }

    private void SaveDeck()
	{
        PlayerPrefsStore.SaveInt(DeckDownloadState.SelectingDeckIndex, m_SelectDeckIndex);
    }

    /// <summary>
    /// Saves the deck index on every exit, so the next visit reopens the same page.
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
        SaveDeck();
		if (!m_IsBattle) SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
		else SoundManager.StopBGM(false);
    }

    /// <summary>
    /// Returns to the co-op main menu with the boss Id, so m_Data must already be loaded.
    /// </summary>
    protected override void OnBack()
    {
        base.OnBack();
        ScreenManager.TouchGuardEnabled = true;
        Dictionary<string, object> enterScene = new Dictionary<string, object>();
        enterScene["id"] = m_Data.Id;
        ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(ScreenId.MenuCoopMain, enterScene, true); });
    }
}
