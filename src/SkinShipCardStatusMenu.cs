/*
 * A menu that shows one card either as a status page or as a personal map page, toggled by a
 * button, with the card's stand image and union crest. Init picks the card from its dictionary
 * argument or from static results that SetSkinShipResultData or SetEvolutionResultData stored
 * before the menu was loaded. After a skinship story it locks the back key, shows the map page,
 * and once the fade-in ends it animates the map from the stored before-card to the new card. The
 * evolution button asks for confirmation, posts a request, and on a reply stores the result and
 * loads the story scene. OnBack returns to card selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;

public partial class SkinShipCardStatusMenu : BaseMenu
{
	/// <summary>
	/// 人間ダイアグラムオブジェクト
	/// </summary>
	[SerializeField] SkinShipPersonalMapInfo m_PersonalMapInfo;

	/// <summary>
	/// カードのステータスオブジェクト
	/// </summary>
	[SerializeField] SkinShipCardStatusInfo m_CardStatusInfo;

	/// <summary>
	/// カードのステータスオブジェクト
	/// </summary>
	[SerializeField] SkinShipCardStatusName m_CardStatusName;

	/// <summary>
	/// タップガードオブジェクト
	/// </summary>
	[SerializeField] GameObject m_TapGuard;

	/// <summary>
	/// 変更ボタンのテキストラベル
	/// </summary>
	[SerializeField] Text m_ChangeBtnNameLbl;

	/// <summary>
	/// スタンド立ち絵
	/// </summary>
	[SerializeField] Image m_CardStandImg;

	/// <summary>
	/// カードのエンブレムオブジェクト
	/// </summary>
	[SerializeField] Image m_UnionMarkImg;

	/// <summary>
	/// 共通UIのアトラス
	/// </summary>
	[SerializeField] UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// スキンシップボタンオブジェクト
	/// </summary>
	[SerializeField] GameObject m_SkinshipButton;

	/// <summary>
	/// 進化ボタンオブジェクト
	/// </summary>
	[SerializeField] GameObject m_EvolutionBtn;

	/// <summary>
	/// ドックの進化バフアニメーター
	/// </summary>
	[SerializeField] Animator m_PersonalMapAwakeAnim;

	/// <summary>
	/// ドックの進化演出アニメーター
	/// </summary>
	[SerializeField] GameObject m_PersonalMapAnimObj;

	[SerializeField] GameObject m_EvolutionBtnNameLbl;

	/// <summary>
	/// 進化ボタンのエフェクトオブジェクト
	/// </summary>
	[SerializeField] GameObject m_EvolutionBtnEffect;

	/// <summary>
	/// 進化ボタンのサウンドコントローラー
	/// </summary>
	[SerializeField] UtilSoundRoop m_EvolutionBtnSoundRoop;

	/// <summary>
	/// 進化ボタンのエフェクトサウンドコントローラー
	/// </summary>
	[SerializeField] UtilSoundRoop m_EvolutionBtnEffectSoundRoop;

	/// <summary>
	/// スキンシップ結果
	/// </summary>
	static SkinshipResult2 s_SkinShipResultData = null;

	/// <summary>
	/// スキンシップ進化結果
	/// </summary>
	static CardDataRecord s_SkinShipEvolutionResultData = null;

	/// <summary>
	/// スキンシップ前のカード情報
	/// </summary>
	static UnitCard s_BeforeUserCardParamData = null;

	/// <summary>
	/// 今のカードパラメータ
	/// </summary>
	UnitCard m_UserCardParamData = null;

	/// <summary>
	/// カード詳細からカードリストを経由してきているか
	/// </summary>
	bool m_isTransitionCardList = false;

	/// <summary>
	/// Set by SetSkinShipResultData. While true, Init locks the back key, opens on the personal
	/// page and takes the card from s_SkinShipResultData. It is cleared inside the fade-in
	/// callback, so it lasts only one initialization.
	/// </summary>
	static bool s_isSkinShipStory = false;

	/// <summary>
	/// Set to true by StartEvolutionStory through SetEvolutionResultData. On the next Init it makes
	/// the card come from the evolution record and the fade-in white, and it is cleared when that
	/// fade-in finishes.
	/// </summary>
	static bool s_isEvolutionResult = false;

	/// <summary>
	/// ユニオンマークの名前のベース文字列
	/// </summary>
	const string UNION_MARK_IMG_BASE_NAME = "com_symbol_{0}";

	/// <summary>
	/// カードのスタンド立ち絵リソースキー
	/// </summary>
	ulong m_CardStandTextureResourceKey = 0;

	/// <summary>
	/// マップアニメーションをスキップしたかどうか
	/// </summary>
	bool m_IsMapUpdateSkiped = false;

	/// <summary>
	/// 人間ダイアグラム変化アニメーション終了時間
	/// </summary>
	const float PERSONAL_MAP_ANIM_FINISH_TIME = 3.5f;

	/// <summary>
	/// 人間ダイアグラムカテゴリーマップに対応するパラメータの値 
	/// </summary>
	const int PERSONAL_CATEGORY_MAP_VALUE = 100;

	/// <summary>
	/// 進化ボタン演出中かどうか
	/// </summary>
	bool m_isAnimEvolved;

	/// <summary>
	/// サウンドループ開始時間
	/// </summary>
	const float ROOP_SOUND_START_TIME = 2.5f;

	/// <summary>
	/// サウンドループ間隔時間
	/// </summary>
	const float ROOP_SOUND_INTERVAL_TIME = 4f;

	/// <summary>
	/// 数値のフォーマット
	/// </summary>
	const string THREE_DIGIT_FORMAT = "000";

	/// <summary>
	/// フェードイン時間
	/// </summary>
	const float FADEIN_TIME = 0.5f;

	static readonly int PERSONAL_MAP_ANIM_HASH = Animator.StringToHash("Base Layer.PersonalMAP");
	/// <summary>
	/// Used as the stand image's local position for rarity 7 cards, 70 units lower than the
	/// default.
	/// </summary>
	static readonly Vector3 CARD_STAND_S_SCALE = new Vector3(-408f, -70f, 0);
	/// <summary>
	/// Default local position for the stand image on all other rarities.
	/// </summary>
	static readonly Vector3 CARD_STAND_SCALE = new Vector3(-408f, 0f, 0);

	/// <summary>
	/// 現在の表示状態
	/// </summary>
	CardStatusPage m_DispState = CardStatusPage.STATUS;

	#region from NotificationManager
	/// <summary>
	/// Entry point called with the menu's parameter dictionary; the rest of the setup runs over
	/// frames in InitCoroutine.
	/// </summary>
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);

		CommonUIInit();

		TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.SkinshipAwaking);

		//スキンシップシナリオ終了後の演出中は戻れない
		if (s_isSkinShipStory)
		{
			// Stays locked until the map update decides there is nothing to animate, or until a
			// story popup is closed.
			InputManager.BackKeyEventLock(true);
		}

		StartCoroutine(InitCoroutine(hash));
	}

	/// <summary>
	/// 共通UIの初期化
	/// </summary>
	private void CommonUIInit()
	{
		CommonUI.ShowTitle(CommonUI.ContentTab.Relation, TextCatalog.GetText(TextKeys.NavigateRelation, string.Empty));
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutE);
	}
	#endregion

	private IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		// Any "type" key counts, whatever its value; OnBack uses this flag to add
		// "skinshipStatus".
		m_isTransitionCardList = hash.ContainsKey("type");

		// One of these three sources has to supply a card, because the lines below dereference
		// m_UserCardParamData without a check. The dictionary wins over both static flags.
		if (hash.ContainsKey("userCardParamData"))
		{
			//カード詳細から
			m_UserCardParamData = (UnitCard)hash["userCardParamData"];
		}
		else if (s_isSkinShipStory)
		{
			//スキンシップ後
			m_UserCardParamData = s_SkinShipResultData.CardAsset;
		}
		else if (s_isEvolutionResult)
		{
			//進化結果
			m_UserCardParamData = s_SkinShipEvolutionResultData.Asset;
		}

		// Runs before the map animation object is activated below, because the STATUS branch
		// deactivates it. Calling it again afterwards would leave the object hidden.
		ChangeState(s_isSkinShipStory ? CardStatusPage.PERSONAL : CardStatusPage.STATUS);

		m_CardStatusInfo.Init(m_UserCardParamData);
		m_CardStatusName.Init(m_UserCardParamData);

		// Left active on both starting pages; only a later switch to STATUS through ChangeState
		// turns it off.
		m_PersonalMapAnimObj.SetActive(true);

		//master.mst_cardの取得
		CardData mstCard = MasterDataTable<CardData>.GetRecord(m_UserCardParamData.MstCardId.ToString());
		if (mstCard != null)
		{
			// Waits for the stand sprite to load before positioning it. The callback also records
			// the resource key that OnDestroy releases.
			yield return StartCoroutine(
					SpriteLoader.LoadCardStand(
						m_UserCardParamData.MstCardId,
						(key, texHash, tx) => {
							SpriteExtensions.SetSprite(m_CardStandImg, tx, false);
							m_CardStandTextureResourceKey = key;
						})
					);

			// Example: CardRare 7 gives (-408, -70, 0); any other value gives (-408, 0, 0).
			m_CardStandImg.transform.localPosition = (mstCard.CardRare == 7 ? CARD_STAND_S_SCALE : CARD_STAND_SCALE);
		}

		//ユニオンマーク初期化
		if (mstCard != null)
		{
			InitSetCrest(mstCard);
		}

		//人間ダイアグラム初期化
		InitSetPersonalMap();

		//初期表示終了時のフェードイン
		InitEndFadeIn();

		yield break;
	}

	/// <summary>
	/// ユニオンマーク初期化
	/// </summary>
	/// <param name="mstCard">カード情報</param>
	private void InitSetCrest(CardData mstCard)
	{
		CharaRecord mstCrest = MasterDataTable<CharaRecord>.GetRecord(mstCard.CharaId.ToString());
		if (mstCrest != null)
		{
			// UnionId is padded to three digits, so UnionId 5 looks up the sprite "com_symbol_005"
			// in the common atlas. No crest is set when the chara record is missing.
			SpriteExtensions.SetSprite(m_UnionMarkImg, m_CommonUIAtlas, string.Format(UNION_MARK_IMG_BASE_NAME, mstCrest.UnionId.ToString(THREE_DIGIT_FORMAT)), true);
		}
	}

	/// <summary>
	/// Initializes the map and gives it OnEvolution and CategoryWindowDispCallback as callbacks.
	/// After a skinship the map is given both the new card and the card as it was before.
	/// </summary>
	private void InitSetPersonalMap()
	{
		//人間ダイアグラムの初期化
		if (s_isSkinShipStory)
		{
			//スキンシップ後
			m_PersonalMapInfo.InitUpdate(
				m_UserCardParamData,
				s_BeforeUserCardParamData,
				OnEvolution,
				CategoryWindowDispCallback);

			//進化可能だが、進化ボタンを演出するために、育成レベルは最大レベル以下
			if (s_SkinShipResultData.EvolutionFlag == 0)
			{
				// The button is set up here only when EvolutionFlag is 0; otherwise the button
				// state from ChangeState is left as it is.
				EvolutionBtnSet(m_UserCardParamData);
			}
		}
		else
		{
			//スキンシップ後以外
			m_PersonalMapInfo.Init(
				m_UserCardParamData,
				OnEvolution,
				CategoryWindowDispCallback);

			EvolutionBtnSet(m_UserCardParamData);
		}
	}

	private void InitEndFadeIn()
	{
		//初期化終了
		if (s_isEvolutionResult)
		{
			// The evolution-result path fades in white with FADEIN_TIME and only re-enables touch
			// and clears its flag. It runs no map update or tutorial checks.
			ScreenManager.FadeIn(FADEIN_TIME, Color.white, () =>
					{
						ScreenManager.TouchGuardEnabled = false;
						s_isEvolutionResult = false;
					});
		}
		else
		{
			ScreenManager.FadeIn(() =>
					{
						ScreenManager.TouchGuardEnabled = false;
						//スキンシップ中のフラグを消す
						if (s_isSkinShipStory)
						{
							s_isSkinShipStory = false;

							//更新チェック
							bool isChange = false;
							// The map is animated if any category value in the before-card is
							// below 100. For example, [100, 100, 80] stops at index 2 with
							// isChange true. If all values are 100 or more, or the list is empty,
							// the back key is simply unlocked.
							for (int idx = 0; idx < s_BeforeUserCardParamData.PersonalValueList.Count; idx++)
							{
								if (s_BeforeUserCardParamData.PersonalValueList[idx] < PERSONAL_CATEGORY_MAP_VALUE)
								{
									isChange = true;
									break;
								}
							}
							if(isChange)
							{
								// Reset before each update so that the tap guard's skip callback
								// can stop this new update once.
								m_IsMapUpdateSkiped = false;
								CommonUI.ShowTapGuard(PersonalMapUpdateSkip);
								// When the map update coroutine completes it starts
								// EvolutionAnimSequence as a new coroutine on this menu.
								StartCoroutine(m_PersonalMapInfo.MapUpdateCoroutine(m_UserCardParamData, () => StartCoroutine(EvolutionAnimSequence())));
							}
							else
							{
								InputManager.BackKeyEventLock(false);
							}
						}
						else if (m_UserCardParamData.EvolutionState == 1)
						{
							//スキンシップ進化可能
							TutorialManager.SeccondTutorialRun(
								TutorialManager.EventCondition.SkinshipAwaking,
								null);
						}
						else
						{
							InputManager.BackKeyEventLock(false);
						}

						//進化チュートリアル
						if (TutorialManager.IsTutorialIncomplete &&
								TutorialManager.IsFirstProgress(TutorialManager.TutorialProgress.SkinshipCardMap))
						{
							// The skinship button object is handed to the tutorial step.
							TutorialManager.TutorialProcessRun(new object[] { m_SkinshipButton });
						}
					});

		}
	}

	/// <summary>
	/// Shows the evolution button and starts its looping sound only when EvolutionState is 1. The
	/// sound first plays after 2.5 s and then every 4 s. Any other state hides the button and
	/// disables the loop.
	/// </summary>
	private void EvolutionBtnSet(UnitCard cardParam)
	{
		//進化ボタンのアクティブ化
		if (cardParam.EvolutionState == 1)
		{
			//進化可能
			m_EvolutionBtn.SetActive(true);

			//進化サウンドオブジェクトの初期化
			m_EvolutionBtnSoundRoop.Init(ROOP_SOUND_START_TIME, ROOP_SOUND_INTERVAL_TIME, true);
		}
		else
		{
			//進化不可
			m_EvolutionBtn.SetActive(false);

			//進化サウンドオブジェクトの初期化
			m_EvolutionBtnSoundRoop.Init(false);
		}
	}

	/// <summary>
	/// Stored in statics so the values survive loading this menu; call it before the load that
	/// should show the skinship result.
	/// </summary>
	public static void SetSkinShipResultData(bool isSkinShipStory, UnitCard beforeUserCardParamData, SkinshipResult2 skinshipResultData)
	{
		s_isSkinShipStory = isSkinShipStory;
		s_BeforeUserCardParamData = beforeUserCardParamData;
		s_SkinShipResultData = skinshipResultData;
	}

	/// <summary>
	/// Also called by StartEvolutionStory itself, so the next Init of this menu takes the evolution
	/// record's Asset as its card.
	/// </summary>
	public static void SetEvolutionResultData(bool isEvolutionResult, CardDataRecord evolutionResultData)
	{
		s_isEvolutionResult = isEvolutionResult;
		s_SkinShipEvolutionResultData = evolutionResultData;
	}

	/// <summary>
	/// マップ更新をスキップする
	/// </summary>
	private void PersonalMapUpdateSkip()
	{
		// The tap guard can fire more than once, but MapUpdateStop is called only on the first tap
		// of each update.
		if (m_IsMapUpdateSkiped)
		{
			return;
		}
		m_IsMapUpdateSkiped = true;
		m_PersonalMapInfo.MapUpdateStop();
	}

	/// <summary>
	/// シナリオ再生
	/// </summary>
	private void ShowPopupCardStoryReleaseList()
	{
		// With no newly unlocked stories, no popup is shown and the back key is unlocked at once.
		if (s_SkinShipResultData.StoryNames.Count == 0)
		{
			InputManager.BackKeyEventLock(false);
			return;
		}

		// Names are joined with TextKeys.PrefixBar between them and not after the last one. For
		// example, ["A", "B"] becomes "A" + PrefixBar + "B".
		string STORY_TITLE = string.Empty;
		StringBuilder messageBuilder = new StringBuilder();

		for (int idx = 0; idx < s_SkinShipResultData.StoryNames.Count; idx++)
		{
			if (idx != 0)
			{
				messageBuilder.Append(TextKeys.PrefixBar + s_SkinShipResultData.StoryNames[idx]);
			}
			else
			{
				messageBuilder.Append(s_SkinShipResultData.StoryNames[idx]);
			}
		}

		STORY_TITLE = messageBuilder.ToString();

		// Confirming stores the card and this screen as "back_menu", fades out to story selection
		// and unlocks the back key. Cancelling only unlocks the back key.
		PopupManager.ShowPopupSkinShipReleaseStoryList(TextCatalog.GetText(TextKeys.SkinshipListTitle, string.Empty),
				STORY_TITLE, () =>
				{
					Dictionary<string, object> nextHash = new Dictionary<string, object>();
					nextHash.Add("selected_card_param", m_UserCardParamData);
					nextHash.Add("back_menu", ScreenId.SkinShipCardStatus);

					ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, nextHash, false); });

					InputManager.BackKeyEventLock(false);
				}, () =>
				{
					InputManager.BackKeyEventLock(false);
				});
	}

	/// <summary>
	/// アニメーション再生中に変更する文字列を変更する
	/// </summary>
	/// <returns></returns>
	private IEnumerator PersonalMapAnimAwakeLblSet()
	{
		// Four iterations of one second each, so the label changes about 4 s after the coroutine
		// starts.
		for (int idx = 0; idx <= 3; idx++)
		{
			yield return new WaitForSeconds(1.0f);
		}

		//スキンシップ後と進化演出で進化後のテキストラベルを収める
		m_ChangeBtnNameLbl.text = TextCatalog.GetText("commonButtonSecondEvolution", string.Empty);
	}

	/// <summary>
	/// Returns false, showing nothing, when the bonus ID list is null or empty, or when any bonus
	/// or status master record is missing. It returns true once the popup has been requested.
	/// </summary>
	private bool OnStatusUpPopup()
	{
		//nullチェック
		if (s_SkinShipResultData.PersonalBonusIds == null)
		{
			return false;
		}

		//空チェック
		if (s_SkinShipResultData.PersonalBonusIds.Count == 0)
		{
			return false;
		}

		List<uint> growthList = s_SkinShipResultData.PersonalBonusIds;
		string growthMessageLine = string.Empty;

		for (int idx = 0; idx < growthList.Count; idx++)
		{
			//growthのidを元にmst_skill_growthを取得
			PersonalBonus mstSkillGrowthData = MasterDataTable<PersonalBonus>.GetRecord(growthList[idx].ToString());
			if (mstSkillGrowthData == null)
			{
				return false;
			}

			//取得り出来たらmst_skill_growthからskill_idを取得
			//mst_skill_growthのskill_idを元にmst_skillを取得
			uint mstSkillID = mstSkillGrowthData.StatusId;
			// Each bonus record points through StatusId to a status record, whose Name is what the
			// popup lists.
			PersonalStatus mstSkillData = MasterDataTable<PersonalStatus>.GetRecord(mstSkillID.ToString());
			if (mstSkillData == null)
			{
				return false;
			}

			//文言を作る
			if (idx == growthList.Count - 1)
			{
				//最後の一個
				growthMessageLine += mstSkillData.Name;
			}
			else
			{
				// Every name except the last is followed by PrefixBar, so three names give two
				// separators.
				growthMessageLine += mstSkillData.Name + TextKeys.PrefixBar;
			}
		}

		PopupManager.ShowSkinShipParamUpResult(TextCatalog.GetText(TextKeys.SkinShipResultTitle, string.Empty),
				growthMessageLine, () =>
				{
					// On close, an unfinished tutorial takes priority. Otherwise an evolvable card
					// first offers the SkinshipAwaking tutorial with the story list as its
					// continuation.
					if (TutorialManager.IsTutorialIncomplete)
					{
						//新規ステータスアップチュートリアル終了後、スキル
						TutorialManager.TutorialProcessRun();
					}
					else if (m_UserCardParamData.EvolutionState == 1)
					{
						//進化可能、スキンシップ有効
						if (!TutorialManager.SeccondTutorialRun(
							TutorialManager.EventCondition.SkinshipAwaking,
							() =>
							{
								//スキンシップを有効
								ShowPopupCardStoryReleaseList();
							}))
						{
							// Reached when SeccondTutorialRun returns false, so the story list is
							// shown directly instead of from the tutorial callback.
							ShowPopupCardStoryReleaseList();
						}
					}
					else
					{
						//スキンシップシナリオ再生済みか
						ShowPopupCardStoryReleaseList();
					}
				});

		return true;

	}

	/// <summary>
	/// スキンシップボタンを押したとき
	/// </summary>
	public void OnSkinShip()
	{
		SoundManager.PlaySE(2u, false);

		Dictionary<string, object> nextHash = new Dictionary<string, object>();
		// The next screen receives the current card under the same key that InitCoroutine reads.
		nextHash.Add("userCardParamData", m_UserCardParamData);

		// Touch stays blocked through the fade-out until the next menu loads.
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, nextHash, false); });
	}

	/// <summary>
	/// 確認チュートリアルポップアップから進化を選んだので進化
	/// </summary>
	private void OnEvolution()
	{
		CardData cardMst = MasterDataTable<CardData>.GetRecord(this.m_UserCardParamData.MstCardId.ToString());

		// Nothing happens when the card's master record is missing.
		if ( cardMst != null )
		{
			PopupManager.ShowEvolutionConfirmation(TextCatalog.GetText(TextKeys.SkinShipTutorialTitle, string.Empty),
					string.Format(TextCatalog.GetText(TextKeys.EvolutionConfirmationMessage, string.Empty), cardMst.GetDisplayName()), () =>
						{
							Hashtable param = new Hashtable();
							param[ "userID" ]     = GameDataHub.UserId;
							param[ "userCardID" ] = this.m_UserCardParamData.UserCardId;
							param[ "mstCardID" ]  = this.m_UserCardParamData.MstCardId;
							// The user ID, user card ID and master card ID go to
							// "skinship/evolution", and the response object is passed to
							// EvolutionSuccess.
							Api.Request(
								"skinship/evolution",
								param,
								(result) =>
								{
									EvolutionSuccess(result);
								},
								null,
								true );
						} );
		}
	}

	/// <summary>
	/// Called by the map when its category window is shown or hidden.
	/// </summary>
	private void CategoryWindowDispCallback(bool isDisp)
	{
		// While m_isAnimEvolved is true, the window only toggles the button effect and its sound.
		// Otherwise the evolution button is visible only when the window is shown and
		// EvolutionState is 1.
		if (m_isAnimEvolved)
		{
			m_EvolutionBtnEffect.SetActive(isDisp);

			//進化サウンドオブジェクトの初期化
			m_EvolutionBtnEffectSoundRoop.Init(ROOP_SOUND_START_TIME, ROOP_SOUND_INTERVAL_TIME, isDisp);
		}
		else
		{
			//表示の可否に応じてボタンの有効をきめる
			if (isDisp && m_UserCardParamData.EvolutionState == 1)
			{
				m_EvolutionBtn.SetActive(true);

				m_EvolutionBtnSoundRoop.Init(ROOP_SOUND_START_TIME, ROOP_SOUND_INTERVAL_TIME, true);
			}
			else
			{
				//無効
				m_EvolutionBtn.SetActive(false);
				//進化サウンドオブジェクトの無効化
				m_EvolutionBtnSoundRoop.Init(false);
			}
		}
	}

	#region Evolution

	private void EvolutionSuccess(object result)
	{
		//成功したら必要な情報がREST通信から来ています
		if ( result != null )
		{
			// A null response does nothing, so the screen stays as it is with touch still enabled.
			s_SkinShipEvolutionResultData = new CardDataRecord(result);

			if (s_SkinShipEvolutionResultData != null)
			{
				// Touch is blocked before fading out and is re-enabled by the fade-in callback of
				// a later InitCoroutine.
				ScreenManager.TouchGuardEnabled = true;
				ScreenManager.FadeOut(() => { StartEvolutionStory(); });
			}
		}
	}

	/// <summary>
	/// Passes the story script, the AWAKENING category and SkinShipEvolutionResult as "back_menu"
	/// to the story scene. The result screen receives the new card asset before the load.
	/// </summary>
	private void StartEvolutionStory()
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("story_name", s_SkinShipEvolutionResultData.ScriptPath);
		data.Add("type", StoryScene.StoryCategory.AWAKENING);
		data.Add("back_menu", ScreenId.SkinShipEvolutionResult);

		SkinShipEvolutionResult.SetSkinShipEvolutionResultData(s_SkinShipEvolutionResultData.Asset);
		SetEvolutionResultData(true, s_SkinShipEvolutionResultData);
		UnitySceneManager.LoadScene(SceneName.Story, data, true);
	}
	#endregion

	#region ChangeState
	/// <summary>
	/// 表示切替ボタンを押したとき
	/// </summary>
	public void OnChange()
	{
		// Played before toggling the page.
		SoundManager.PlaySE(8u, false);
		ChangeState();
	}

	/// <summary>
	/// 表示状態切替
	/// </summary>
	/// <param name="state"></param>
	private void ChangeState(CardStatusPage state = 0)
	{
		// OnChange passes no argument, which gives the enum's zero value. When that equals NONE
		// the page flips between STATUS and PERSONAL; an explicit page, as from InitCoroutine, is
		// set directly.
		if (state == CardStatusPage.NONE)
		{
			//ボタンから
			m_DispState = (m_DispState == CardStatusPage.STATUS ? CardStatusPage.PERSONAL: CardStatusPage.STATUS);
		}
		else
		{
			//シナリオから
			m_DispState = state;
		}
		switch (m_DispState)
		{
			//ステータス表時
			case CardStatusPage.STATUS:
				m_ChangeBtnNameLbl.text = TextCatalog.GetText(TextKeys.ButtonStatus, string.Empty);
				m_CardStatusInfo.gameObject.SetActive(true);
				// Each page activates its own object and deactivates the other's.
				m_PersonalMapInfo.gameObject.SetActive(false);

				//変則ステート経由でUniTapが以外のステートから進化演出を行うと次の動作に移らないので一工夫
				m_isAnimEvolved = false;
				//変則ステート経由でユニタップが変則ステートから進化するための統一挙動処理
				m_PersonalMapAnimObj.SetActive(false);

				EvolutionBtnSet(m_UserCardParamData);

				m_PersonalMapInfo.MapCategoryWindowClose();

				break;

			//人間ダイアグラム表示時
			case CardStatusPage.PERSONAL:
				// The PERSONAL branch does not change the evolution button, so it keeps whatever
				// state the map or EvolutionBtnSet last gave it.
				m_ChangeBtnNameLbl.text = TextCatalog.GetText(TextKeys.ButtonPersonal, string.Empty);
				m_PersonalMapInfo.gameObject.SetActive(true);
				m_CardStatusInfo.gameObject.SetActive(false);
				break;

			default:
				break;
		}
	}
	#endregion

	#region from BaseMenu
	/// <summary>
	/// 戻るボタンを押したフック
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();

		Dictionary<string, object> nextHash = new Dictionary<string, object>();

		//カード詳細から来たとき
		if (m_isTransitionCardList)
		{
			// Added only when InitCoroutine found a "type" key; the "type" entry below is always
			// sent.
			nextHash.Add("skinshipStatus", 1);
		}

		nextHash.Add("type", CardSelectBase.CardSelectKind.SkinShip);

		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(ScreenId.CardSelectBase, nextHash, false); });
	}
	#endregion

	#region MonoBehaviour Method
	/// <summary>
	/// カードのスタンド立ち絵解放処理
	/// </summary>
	void OnDestroy()
	{
		//カードのスタンド立ち絵の解放処理
		if (m_CardStandTextureResourceKey != 0)
		{
			// A key of 0 means no stand texture was loaded, so there is nothing to release.
			SpriteLoader.ReleaseResource2(m_CardStandTextureResourceKey);
		}
	}
	#endregion
}
