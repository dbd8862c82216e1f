/*
 * Drives the main menu screen: Init starts a coroutine that may first report a finished bite-mark
 * story, then calls either tutorial/main or main/alwaysProcess depending on tutorial state. Either
 * response goes to MainMenuCoroutine, which picks one outcome: play an event announcement, show
 * the login bonus, run a bite-mark story, or build the menu (badges, banners, commander,
 * background, header, back key, news) and fade in. Two button groups report a child index that is
 * cast to MainButton or InfoButton and dispatched to handlers, most of which play a sound effect
 * and fade out to another menu. The loaded background's resource key is kept so OnExit can release
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : BaseMenu
{
    /// <summary>
    /// Banner heights picked by SetBannerLayout: the small one when the cheer banner row is shown,
    /// the large one when the bottom banners get the whole area.
    /// </summary>
    private const int SMALL_BANNER_HEIGHT = 148;
    private const int LARGE_BANNER_HEIGHT = 248;

	/// <summary>
	/// Sound effect ids for SoundManager.PlaySE; SE_OK2 is used by the option and coin-plus
	/// handlers, SE_OK1 by the other click handlers.
	/// </summary>
	private const uint SE_OK1 = 2;
	private const uint SE_OK2 = 3;

    /// <summary>
    /// Values must match child order in m_MainMenuGroup, because OnClickMainMenu casts the clicked
    /// index to this enum and FadeInEnd looks up a child with (int)MainButton.SkinShip.
    /// </summary>
    enum MainButton : int
    {
		Story,		// 0
		Gacha,		// 1
		SkinShip,	// 2
		Battle,		// 3
    };

    /// <summary>
    /// Values must match child order in m_InfoButtonGroup; OnClickInfoButton casts the index, and
    /// FadeInEnd looks up the Option child by its value.
    /// </summary>
    enum InfoButton : int
    {
		Edit,		// 0
		Option,		// 1
		Present,	// 2
		Mission,	// 3
		News,		// 4
		Correlation,// 5
    };

	[SerializeField]
	[Header("--メインメニューボタングループ")]
	MenuButtonGroup m_MainMenuGroup;	// プレイヤー情報エリアボタングループ

	[Header("--インフォボタングループ")]
	[SerializeField]
	MenuButtonGroup m_InfoButtonGroup;

	[SerializeField]
	[Header("--表示するリーダー武将のセット")]
	private MainMenuCommanderSet m_CommanderSet;

	[SerializeField]
	[Header("--バナーのページ")]
	PagingGrid m_BannerPage;

	[Header("--バナーRectTransform")]
	[SerializeField]
	private RectTransform m_BannerTrans;

	[SerializeField]
	[Header("--応援バナーRectTransform")]
	private RectTransform m_CheerBannerTrans;

	[SerializeField]
	[Header("--メインメニューボタンのエフェクト生成コンポーネント")]
	private InstantiatePrefab[] m_MainButtonEffects;	// メインメニューボタンのエフェクト

	[SerializeField]
	[Header("--ミッションボタン切り替え用")]
	private SwitchObject m_MissionButttonSwitch;

	[SerializeField]
	[Header("--ミッションボタンバッジオブジェ")]
	private GameObject m_MissionBadge;

	[SerializeField]
	[Header("--ミッションボタンバッジ数")]
	private Text m_MissionBadgeNum;

	[SerializeField]
	private GameObject[] m_ButtonObj;		// バッジをつけるボタンオブジェ

	[SerializeField]
	[Header("--プレゼント未受取アイコン")]
	private GameObject m_PresentBadge;	// プレゼント未受取アイコン

	[Header("--お知らせアイコン")]
	[SerializeField]
	private GameObject m_NewsIcon;

	[SerializeField]
	[Header("--拠点ヘッダー")]
	private MainMenuHeader m_MainMenuHeader;

	[Header("--上段バナーリスト")]
	[SerializeField]
	MenuBannerList m_TopBannerList;

	[SerializeField]
	[Header("--下段バナーリスト")]
	MenuBannerList m_BottomBannerList;

	[Header("--背景")]
	[SerializeField]
	private Image m_BackGroundImg;

	[SerializeField]
	[Header("--下段バナーレイアウト")]
	private GridLayoutGroup m_BottomBannerGridLayout;

	[SerializeField]
	[Header("--物語アイコン")]
	GameObject m_StoryBadge;

	[Header("--交流アイコン")]
	[SerializeField]
	GameObject m_SkinShipBadge;

	/// <summary>
	/// Set by the background load callback in MainMenuCoroutine and handed to
	/// SpriteLoader.ReleaseResource2 in OnExit.
	/// </summary>
	ulong m_MainMenuBackgroundResourceKey = 0;

	/// <summary>
	/// Auto scroll stays off until MainMenuCoroutine has filled the bottom banner list and turns it
	/// back on.
	/// </summary>
	private void Start()
	{
		m_MainMenuGroup.onClickEvent += OnClickMainMenu;
		m_InfoButtonGroup.onClickEvent += OnClickInfoButton;

		m_BottomBannerList.GetPagingGrid.m_AutoScroll = false;
	}

	/// <summary>
	/// The check uses ContainsKey, not the value, so the null value BiteMarkScenario stores under
	/// "biteMarkFinish" is enough to trigger the report. Both branches finish before the menu is
	/// built.
	/// </summary>
	private IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		// 物語クリアシーン出力予定であればAPIを送る
		if (hash.ContainsKey("biteMarkFinish"))
		{
			yield return ReqBiteMarkFinish();
		}

		// tutorial/mainを行う
		if (TutorialManager.IsTutorialIncomplete)
		{
			yield return ReqTutorialAPI();
		}
		else
		{
			yield return ReqMainMenuAPI();
		}
	}

	/// <summary>
	/// The returned WaitWhile holds the caller until either callback clears finish. The failure
	/// callback clears it too, so a failed request still lets InitCoroutine go on.
	/// </summary>
	private CustomYieldInstruction ReqBiteMarkFinish()
	{
		bool finish = true;
		Hashtable param = new Hashtable();

		param["userID"] = GameDataHub.UserId;

		Api.Request("bitemark/userUpdate", param,
			result =>
			{
				OnSuccessBiteMarkFinished(result);

				finish = false;
			},
			() =>
			{
				// 通信失敗
				finish = false;
				return null;
			});

		return new WaitWhile(() => finish);
	}
	void OnSuccessBiteMarkFinished(object result)
	{
	}

	// tutorial/main
	private CustomYieldInstruction ReqTutorialAPI()
	{
		bool finish = true;
		Hashtable param = new Hashtable();
		param["userID"] = GameDataHub.UserId;

		Api.Request("tutorial/main", param,
			result => 
			{
				OnSuccessMainMenuAPI(result);

				finish = false;
			},
			() =>
			{
				// 通信失敗
				finish = false;
				return null;
			});

		return new WaitWhile(() => finish);
	}
	private CustomYieldInstruction ReqMainMenuAPI()
	{
		bool finish = true;
		Hashtable param = new Hashtable();
		param["userID"] = GameDataHub.UserId;
		Api.Request( "main/alwaysProcess", param,
			result =>
			{
				OnSuccessMainMenuAPI(result);

				finish = false;
			},
			() =>
			{
				// 通信失敗
				finish = false;
				return null;
			});

        return new WaitWhile(() => finish);
	}
	/// <summary>
	/// The setup runs as its own coroutine, so the WaitWhile in InitCoroutine ends when this
	/// callback returns, not when the menu has finished building.
	/// </summary>
	void OnSuccessMainMenuAPI(object result)
	{
		StartCoroutine(MainMenuCoroutine(result));
	}

	/// <summary>
	/// Outcomes in priority order: movie data, then login bonus, then a non-empty bite-mark script,
	/// then the normal menu. Only the last branch fades the screen in. The others fade out and load
	/// another screen.
	/// </summary>
	IEnumerator MainMenuCoroutine(object result)
	{
		EventScreenData resultData = new EventScreenData(result);

		// イベントアナウンス
		if (resultData.MovieData != null)
		{
			Dictionary<string, object> hash = new Dictionary<string, object>
			{
				{ "eventMovieData", resultData.MovieData }
			};

			ScreenManager.FadeOut(0F, Color.black, () =>
			{
				UnitySceneManager.LoadMenu(ScreenId.MenuEventAnnounce, hash, true);
			});			
		}
		else
		{
			if (resultData != null)
			{
				if (resultData.IsLoginBonus == true)
				{
					float delay = 0;
					Color color = Color.black;
					System.Action onComplete = () => 
					{
						UnitySceneManager.LoadMenu(ScreenId.LoginBonus, null, false);
					};

					ScreenManager.FadeOut(delay, color, onComplete);
				}
				else
				{
					if (string.IsNullOrEmpty(resultData.BiteMarkScript) == false)
					{
						BiteMarkScenario(resultData.BiteMarkScript);
					}
					else
					{
						// ミッションボタン切り替え
						MissionButtonSet(resultData.MissionData.MissionType, resultData.MissionData.ReceivableCount);

						// プレゼント未読アイテムがある場合は表示切り替え
						m_PresentBadge.SetActive(resultData.IsPresent);

						// バナーを分ける処理
						List<MasterRecord> pagingBanners = new List<MasterRecord>();
						List<MasterRecord> notPagingBanners = new List<MasterRecord>();
						// BannerType 1 goes to the paging bottom list and any other type to the
						// top list. For example, types 1, 2, 1 give two bottom banners and one top
						// banner.
						for (int i = 0; i < resultData.BannerList.Count; i++)
						{
							if (resultData.BannerList[i].BannerType == 1)
							{
								pagingBanners.Add(resultData.BannerList[i]);
							}
							else
							{
								notPagingBanners.Add(resultData.BannerList[i]);
							}
						}

						// 下段バナーをセット
						if (pagingBanners.Count != 0)
						{
							m_BottomBannerList.Init(pagingBanners, (cheerCode) => {
								OnClickBanner();
							});
						}
						// Auto scroll is enabled even when the bottom list got no new banners.
						m_BottomBannerList.GetPagingGrid.m_AutoScroll = true;
						// Any non-paging banner turns on the cheer row and shrinks the bottom
						// banner to the small height.
						SetBannerLayout(notPagingBanners.Count != 0);

						// 上段バナーをセット
						if (notPagingBanners.Count != 0)
						{
							m_TopBannerList.InitNotPage(notPagingBanners, (cheerCode) => {
								OnClickCheerBanner();
							});
						}

						// ボイスはバナー初期化、メインメニュー初回時の挨拶後
						yield return m_CommanderSet.Init(resultData, null);

						//　背景更新
						yield return StartCoroutine(SpriteLoader.LoadMainMenuBackground(resultData.BackgroundName, (key, handle, sprite) =>
						{
							// The key is kept so the sprite can be released in OnExit.
							SpriteExtensions.SetSprite(m_BackGroundImg, sprite, false);
							m_MainMenuBackgroundResourceKey = key;

						}));

						// 拠点/プレイヤー/チームのヘッダーの更新
						m_MainMenuHeader.HeaderItemUpdate();
						m_MainMenuHeader.OnUpdateUserData();
						m_MainMenuHeader.OnUpdateStoneCount();

						// 交流アイコン
						m_SkinShipBadge.SetActive(GameDataHub.RankIndex > 0 ||
												  GameDataHub.FrameId > 0 ||
												  GameDataHub.Slot > 0 ||
												  GameDataHub.LastItemValue > 0);

						// 物語アイコン
						m_StoryBadge.SetActive(GameDataHub.Tier > 0);

						SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
						
						CommonUI.Hide();
						// バックキー追加
						if (TutorialManager.IsTutorialIncomplete == false)
						{
							// The exit-popup back-key handler is added only once the tutorial is
							// complete.
							InputManager.BackKeyEventPush(() => 
							{
								GameDataHub.ShowExitPopup2();
							});
						}

						// お知らせ表示
						if (GameDataHub.IsDebugMode == false && !TutorialManager.IsTutorialIncomplete)
						{
							// Setting the flag to true makes the next pass through this check take
							// the else branch unless something resets it. The news popup opens
							// automatically, and the commander reacts only after the popup closes,
							// through the OpenNews(true) callback.
							GameDataHub.IsDebugMode = true;
							m_NewsIcon.SetActive(false);
							OpenNews(true);
						}
						else
						{
							// アイコンの表示切替
							m_NewsIcon.SetActive(resultData.IsInfoShown);

							// With no automatic news popup, the commander reaction runs right
							// away.
							m_CommanderSet.OnClickChara();
						}

						// 表示
						ScreenManager.FadeIn(FadeInEnd);
					}
				}
			}
		}
	}

	/// <summary>
	/// During the tutorial, the current step picks which button to highlight. Steps not listed pass
	/// a null target to TutorialProcessRun. Outside the tutorial, only the back-key lock is
	/// released.
	/// </summary>
	void FadeInEnd()
	{
		if(TutorialManager.IsTutorialIncomplete == true)
		{
			GameObject targetObj = null;
			switch (SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStep)
			{
			case TutorialManager.TutorialProgress.SkinshipMenuStartDesc:
				// スキンシップチュートリアル
				targetObj = m_MainMenuGroup.GetContent((int)MainButton.SkinShip).gameObject;
				break;
			case TutorialManager.TutorialProgress.CreditDesc:
				// クレジットチュートリアル
				targetObj = m_InfoButtonGroup.GetContent((int)InfoButton.Option).gameObject;
				break;
			default:
				break;
			}

			TutorialManager.TutorialProcessRun(targetObj);
		}
		else
		{
			// バックキーのロックを解除
			InputManager.BackKeyEventLock(false);
		}
	}

	// ミッションボタンセット
	private void MissionButtonSet(int missionType, int receivableCount)
	{
		// The count is clamped before use, so 150 shows "99" and a negative count hides the badge.
		// Mission type 2 (daily) turns the switch off, which OnClickMission reads to pick the
		// daily screen.
		receivableCount = Mathf.Clamp(receivableCount, 0, 99);

		// デイリーはtypeが2
		m_MissionButttonSwitch.IsOn = missionType != 2;

		m_MissionBadge.SetActive(receivableCount != 0);
		m_MissionBadgeNum.text = receivableCount.ToString();
	}

	/// <summary>
	/// Loads the Story scene for the event script. back_data carries the "biteMarkFinish" key that
	/// InitCoroutine checks with ContainsKey when it gets the back data.
	/// </summary>
	private void BiteMarkScenario(string script)
	{
		// 画面遷移先用Hashtable
		var sceneHash = new Dictionary<string, object>();
		sceneHash.Add("story_name", script);
		sceneHash.Add("type", StoryScene.StoryCategory.EVENT);
		sceneHash.Add("back_menu", ScreenId.MainMenu);
		var backDataHash = new Dictionary<string, object>();
		backDataHash.Add("biteMarkFinish", null);
		sceneHash.Add("back_data", backDataHash);

		ScreenManager.FadeOut(0, Color.black, () =>
		{
			UnitySceneManager.LoadScene(SceneName.Story, sceneHash, true);
		});
	}

	/// <summary>
	/// The banner cell matches the banner rect: with the cheer row on, the height is 148 and the
	/// cell is (current width, 148); with it off, both use 248.
	/// </summary>
	private void SetBannerLayout(bool isEnableCheerBanner)
	{
		// 応援バナーの表示を切替
		m_CheerBannerTrans.gameObject.SetActive(isEnableCheerBanner);

		// サイズ設定
		int height = isEnableCheerBanner ? SMALL_BANNER_HEIGHT : LARGE_BANNER_HEIGHT;
		m_BannerTrans.sizeDelta = new Vector2(m_BannerTrans.sizeDelta.x, height);

		// レイアウトを調整
		m_BottomBannerGridLayout.cellSize = new Vector2(m_BannerTrans.sizeDelta.x, height);
	}

	// メインメニューボタン
	void OnClickMainMenu(int index)
	{
		// なでなで・バレンタイン
		m_CommanderSet.StopVoice();

		// The voice stops before dispatch, even for an index that matches no case. Such an index
		// then does nothing else.
		switch ((MainButton)index)
		{
		case MainButton.Story:
			OnClickStory();
			break;
		case MainButton.Gacha:
			OnClickGacha();
			break;
		case MainButton.SkinShip:
			OnClickSkinShip();
			break;
		case MainButton.Battle:
			OnClickBattle();
			break;
		}
	}

	void OnClickStory()
	{
		SoundManager.PlaySE(SE_OK1, false);

		ScreenManager.FadeOut(
			() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, null, false);
			});
	}

	void OnClickGacha()
	{
		SoundManager.PlaySE(SE_OK1, false);

		ScreenManager.FadeOut(
			() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.GachaMenu, null, false);
            });
	}

	void OnClickSkinShip()
	{
		SoundManager.PlaySE(SE_OK1, false);

		var hash = new Dictionary<string, object>();
		hash.Add("type", CardSelectBase.CardSelectKind.SkinShip);

		ScreenManager.FadeOut(
			() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.CardSelectBase, hash, false);
			});
	}

	void OnClickBattle()
	{
		SoundManager.PlaySE(SE_OK1, false);

		ScreenManager.FadeOut(
			() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.MenuBattleSelect, null, false);
			});
	}

	// インフォボタン
	void OnClickInfoButton(int index)
	{
		// Indices outside the InfoButton values match no case and are ignored.
		switch ((InfoButton)index)
		{
		case InfoButton.Edit:
			OnClickEdit();
			break;
		case InfoButton.Option:
			OnClickOption();
			break;
		case InfoButton.Present:
			OnClickPresent();
			break;
		case InfoButton.Mission:
			OnClickMission();
			break;
		case InfoButton.News:
			OnClickNews();
			break;
		case InfoButton.Correlation:
			OnClickCorrelation();
			break;
		}
	}

	void OnClickEdit()
	{
		SoundManager.PlaySE(SE_OK1, false);

		ScreenManager.FadeOut(
			() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.UnitEdit, null, false);

            });
	}

	void OnClickShop()
	{
		SoundManager.PlaySE(SE_OK1, false);

		ShopManager.OpenShop();
	}

	void OnClickOption()
	{
		SoundManager.PlaySE(SE_OK2, false);

		// When the option popup calls back, the present badge is turned on.
		PopupManager.ShowPopupOption(SetPresentIconDisp);
	}

	void OnClickPresent()
	{
		SoundManager.PlaySE(SE_OK1, false);

		ScreenManager.FadeOut(
			() =>
			{ 
				UnitySceneManager.LoadMenu(ScreenId.PresentBox, null, false);

            });
	}

	void OnClickMission()
	{
		SoundManager.PlaySE(SE_OK1, false);

		// The switch state comes from MissionButtonSet: on opens the beginner missions, off (daily
		// type) opens the daily missions.
		if (m_MissionButttonSwitch.IsOn)
		{
			ScreenManager.FadeOut(
				() =>
				{
					UnitySceneManager.LoadMenu(ScreenId.MissionBeginner, null, false);
				});
		}
		else
		{
			ScreenManager.FadeOut(
				() =>
				{ 
					UnitySceneManager.LoadMenu(ScreenId.MissionDaily, null, false);
				});
		}
	}

	void OnClickCorrelation()
	{
		SoundManager.PlaySE(SE_OK1, false);

		var hash = new Dictionary<string, object>();
		hash.Add("back", ScreenId.MainMenu);

		ScreenManager.FadeOut(
			() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.MenuStoryCorrelation, hash, false);			
			});
	}

	/// <summary>
	/// The base Init runs first, then the API sequence starts asynchronously, so Init returns
	/// before the menu is built.
	/// </summary>
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		StartCoroutine(InitCoroutine(hash));
	}

	private IEnumerator GetBiteMarkFaild()
	{
		yield return null;
	}

	/// <summary>
	///  バナー   クリック時
	/// </summary>
	public void OnClickBanner()
	{
		SoundManager.PlaySE(SE_OK1, false);
	}

	/// <summary>
	///  応援バナー   クリック時
	/// </summary>
	public void OnClickCheerBanner()
	{
		SoundManager.PlaySE(SE_OK1, false);
	}

	/// <summary>
	///  体力プラス   クリック時
	/// </summary>
	public void OnClickBPPlus()
	{
		SoundManager.PlaySE(SE_OK1, false);
		PopupManager.ShowPopupRecovery(AppStrings.CurrencyKind.BP, null);
	}

	/// <summary>
	///  コインプラス   クリック時
	/// </summary>
	public void OnClickCoinPlus()
	{
		SoundManager.PlaySE(SE_OK2, false);
	}

	/// <summary>
	/// 石プラス   クリック時
	/// </summary>
	public void OnClickStonePlus()
	{
		SoundManager.PlaySE(SE_OK1, false);

		ShopManager.OpenShop();
	}

	/// <summary>
	/// お知らせ   クリック時
	/// </summary>
	public void OnClickNews()
	{
		SoundManager.PlaySE(SE_OK1, false);
		
		OpenNews();
	}

	/// <summary>
	/// The close callback that makes the commander react is passed only for the automatic
	/// first-time popup. Manual opens through OnClickNews pass null.
	/// </summary>
	void OpenNews(bool isFirst = false)
	{
		System.Action callback = () =>
		{
			m_CommanderSet.OnClickChara();
		};

		PopupManager.ShowPopupNews(isFirst ? callback : null);
	}

	void BackGroundResourceRelease()
	{
		SpriteLoader.ReleaseResource2(m_MainMenuBackgroundResourceKey);
	}

	/// <summary>
	/// Stops any commander voice and releases the background sprite loaded by MainMenuCoroutine.
	/// </summary>
	public override void OnExit()
	{
		// ボイス停止
		m_CommanderSet.StopVoice();

		BackGroundResourceRelease();
	}

	/// <summary>
	/// Only ever shows the present badge. It is hidden again only by MainMenuCoroutine when
	/// IsPresent is false.
	/// </summary>
	public void SetPresentIconDisp()
	{
		m_PresentBadge.SetActive(true);
	}
}
