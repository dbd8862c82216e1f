/*
 * Runs the experience and reward page of a battle result. Initialize reads the level and
 * experience numbers from the response, builds the wave reward list, the effects and the optional
 * area reward popup. UpdateResult is called every frame and counts the gained experience into the
 * gauge, levelling up each time the gauge fills. OnTapAction moves a phase machine from GetEXP or
 * GetReward through LevelUp and GetAreaReward to End, and GoNextResult then releases the loaded
 * sprites and calls the next-tap callback. Throughout, m_NowExp is experience inside the current
 * level, m_MaxExp is that level's span and m_GetExp is what is still to be added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class BattleResultReward : BattleResultBase
{
	/// <summary>
	/// Phases of the page; GetReward is only chosen in Initialize, when the user starts at the
	/// maximum level.
	/// </summary>
	enum ResultPhase
	{
		GetEXP,// 経験値取得
		LevelUp,// レベルアップ
		GetReward,//報酬取得
		GetAreaReward,//周回報酬取得
		End,// 終了
	}
    
	/// <summary>
    /// ユーザー情報のウィンドウ
    /// </summary>
	[SerializeField] GameObject m_UserInfoWindow;

    /// <summary>
    /// 報酬のウィンドウ
    /// </summary>
	[SerializeField] GameObject m_RewardWindow;

    /// <summary>
    /// ユーザーレベル
    /// </summary>
	[SerializeField] Text m_UserLvText;

    /// <summary>
    /// 獲得経験値
    /// </summary>
	[SerializeField] Text m_GetExpText;

    /// <summary>
    /// 現在の経験値
    /// </summary>
	[SerializeField] Text m_UserNowExpText;
	/// <summary>
    /// 次のレベルまでの経験値
    /// </summary>
	[SerializeField] Text m_UserNextExpText;
	
    /// <summary>
    /// 経験値ゲージ
    /// </summary>
	[SerializeField] TestGauge m_ExpGauge;

	/// <summary>
    /// レベルアップ表示
    /// </summary>
	[SerializeField] BattleResultLevelUp m_ResultLvUp;
	[Header("エフェクトのプレハブ")]
	/// <summary>
    /// レベルアップのエフェクト
    /// </summary>
	[SerializeField] GameObject m_UserlevelEffPref;
	/// <summary>
    /// ランクアップのエフェクト
    /// </summary>
	[SerializeField] GameObject m_RankupEffPref;
	/// <summary>
    /// ムーンランクアップのエフェクト
    /// </summary>
	[SerializeField] GameObject m_RankupMoonEffPref;
	[Header("エフェクトを配置する親オブジェクト")]
	/// <summary>
    /// レベルアップエフェクトを配置する親
    /// </summary>
	[SerializeField] Transform m_LvTrans;
	/// <summary>
    /// ランクアップエフェクトを配置する親
    /// </summary>
	[SerializeField] Transform m_RankUpTrans;
	/// <summary>
    /// ムーンランクアップエフェクトを配置する親
    /// </summary>
	[SerializeField] Transform m_RankUpMoonTrans;

	/// <summary>
    /// タップ画像
    /// </summary>
	public RectTransform RctTapImage { get; set; }

	/// <summary>
    /// 獲得報酬を表示する親オブジェクト
    /// </summary>
	[SerializeField] Transform m_RewardListParent;

	/// <summary>
    /// 獲得報酬を表示するオブジェクトのリスト
    /// </summary>
	List<RewardItem> m_RewardItemList;

	/// <summary>
	/// Instantiated only when the response carries area rewards.
	/// </summary>
	[SerializeField] BattleResultAreaReward m_StageRewardPref;
	[SerializeField] BattleResultAreaRewardPopup m_StageRewardPopupPref;

	/// <summary>
	/// Its listening is switched off when there are no wave rewards to scroll through.
	/// </summary>
	[SerializeField] UtilScrollRectSe m_ScrollSe;
	/// <summary>
	/// Filled by index from TXT_KEYS in Initialize, so it may hold at most as many entries as
	/// TXT_KEYS.
	/// </summary>
	[SerializeField] Text[] m_Texts;
	const string TXT_KEY_CAMMAFORMAT = "result_reward_cammaformat";
	static readonly string[] TXT_KEYS	= {"result_reward_title_user","result_reward_getexp","common_symbol_slash","result_reward_title_reward"};
	const int CONST_UP_LEVEL = 1;
	/// <summary>
	/// Y position of the tap image restored after the level-up panel closes; TAP_IMAGE_POSY_LVUP is
	/// used while the panel is shown.
	/// </summary>
	const float TAP_IMAGE_POSY_DEF = -258f;
	const float TAP_IMAGE_POSY_LVUP = -273f;
	/// <summary>
	/// Keys of the sprites loaded for the reward items, released in GoNextResult.
	/// </summary>
	List<ulong> resourceKeyList;

	#region メンバー変数
	/// <summary>
    /// 現在の経験値
    /// </summary>
	uint m_NowExp;

    /// <summary>
    /// 次のレベルまでの経験値
    /// </summary>
	uint m_MaxExp;

    /// <summary>
    /// 獲得経験値
    /// </summary>
	uint m_GetExp;

    /// <summary>
    /// ユーザーレベル
    /// </summary>
	uint m_UserLv;

    /// <summary>
    /// ユーザーの最大レベル
    /// </summary>
	uint m_MaxLv;

    /// <summary>
    /// リザルトの種類
    /// </summary>
	ResultPhase m_ResultType;

    /// <summary>
    /// レベルアップしたかどうか
    /// </summary>
	bool m_LevelupFlag;
	#endregion

	/// <summary>
    /// レベルアップエフェクト
    /// </summary>
	protected GameObject m_UserlevelEff;
	/// <summary>
    /// ランクアップエフェクト
    /// </summary>
	protected GameObject m_RankupEff;
	/// <summary>
    /// ムーンランクアップエフェクト
    /// </summary>
	protected GameObject m_RankupMoonEff;



	BattleResultAreaReward m_StageRewardObj;
	BattleResultAreaRewardPopup m_StageRewardPopup;

	/// <summary>
	/// Experience added per second, so the count lasts about s_READONLY_UP_EXP_TIME seconds
	/// whatever the amount; for example, 300 experience over 1.5 seconds gives 200 per second, or 3
	/// per frame at 60 frames per second.
	/// </summary>
	float m_fTimeAddExp;
	BattleResultManager m_BtlResultMgr;

	string m_CammaFormat;

	#region パブリックメソッド等
	public override void Initialize(EventDataResponse battleResult, Action nextTapCallback, BattleResultManager btlResultMgr)
	{
		base.Initialize(battleResult, nextTapCallback,btlResultMgr);
		m_BtlResultMgr = btlResultMgr;
		LevelUpResponse result= battleResult.UserInfo;
		//報酬リスト
		var waveRewards			= battleResult.WaveRewards;
		//周回報酬
		var areaRewards			= battleResult.AreaRewards;

		m_UserLv = result.BeforeLevel;
		m_GetExp = result.Exp;

		//データ初期化
		m_MaxLv = result.UserMaxLevel;

		// Already at the maximum level: the counting phase is skipped and both values are set to
		// the last level's span, so the gauge is drawn full; for example, totals of 10000 and 9000
		// give 1000 of 1000.
		if (m_UserLv == m_MaxLv)
		{
			m_ResultType = ResultPhase.GetReward;

			//最大レベルの時は次の最大レベルに必要な経験値を出しておく
			m_MaxExp =	m_NowExp = GetLevelTotalExp(m_MaxLv) - GetLevelTotalExp((m_MaxLv-1));
		}
		else
		{
			m_ResultType = ResultPhase.GetEXP;
			// Example: level 5 needs a total of 500 and level 6 a total of 800; with BeforeExp 650
			// the span is 300 and the gauge starts at 150.
			var prevLvTotalExp			= GetLevelTotalExp(m_UserLv);
			var nextLvTotalExp			= GetLevelTotalExp(m_UserLv + 1);
			//次のLvまで必要な経験値
			m_MaxExp	= nextLvTotalExp - prevLvTotalExp;
			//現在のレベル内での経験値
			m_NowExp	= result.BeforeExp - prevLvTotalExp;
			m_fTimeAddExp = (float)m_GetExp / BattleConfig.s_READONLY_UP_EXP_TIME;

			if ( m_NowExp <= 0 )
			{
				m_NowExp = 0;
			}
			else
			{
				// Sound 59 keeps going until StopSEGroup(59) is called at the end of the count, on
				// a tap or in GoNextResult.
				SoundManager.PlaySE(59u, true);
			}
		}
		m_CammaFormat	= TextCatalog.GetText( TXT_KEY_CAMMAFORMAT, string.Empty );
		m_UserLvText.text = m_UserLv.ToString();
		m_GetExpText.text = "+" +  string.Format(m_CammaFormat,m_GetExp);

		// Must come after m_CammaFormat is read, because UpdateExpText formats with it.
		UpdateExpText();

		m_ExpGauge.Init(m_NowExp, m_MaxExp);

        m_LevelupFlag = false;

		// The level-up panel is only filled when the level changed; it is shown later by
		// ResultLevelUpPopup.
		if ( result.AfterLevel != result.BeforeLevel )
		{
			m_ResultLvUp.Init( result.AfterLevel, result.BeforeMaxBp, result.AfterMaxBp, result.BeforeMaxFollow, result.AfterMaxFollow, result.LevelUpRewardCount );
		}
		//周回報酬リストを初期化
		m_RewardItemList = new List<RewardItem>();
		resourceKeyList	= new List<ulong>();
		if (waveRewards != null)
		{
			for (int i = 0; i < waveRewards.Count; i++)
			{
				//ウェーブごとのクリア報酬リスト生成
				var rewardItem = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateRewardItem(m_RewardListParent, Vector3.zero);
				//報酬リスト
				SetRewardData(rewardItem, waveRewards[i]);
				//周回報酬リストに追加
				m_RewardItemList.Add( rewardItem );
			}
			//撃破数報酬が 0 件ならば報酬 SE OFF
			if ( waveRewards.Count == 0 )
			{
				m_ScrollSe.IsListening	= false;
			}
		}
		else
		{
			m_ScrollSe.IsListening	= false;
		}

		#region エフェクト
		// The level effect stays hidden until UpdateResult actually crosses a level; the rank
		// effects keep the state of their prefabs.
		if ( m_UserlevelEffPref != null )
		{
			m_UserlevelEff = GameObject.Instantiate(m_UserlevelEffPref) as GameObject;
			UtilBattle.AttachObject( m_UserlevelEff, m_LvTrans );
            m_UserlevelEff.SetActive(false);
		}

		if ( m_RankupEffPref != null )
		{
			m_RankupEff = GameObject.Instantiate(m_RankupEffPref) as GameObject;
			UtilBattle.AttachObject( m_RankupEff, m_RankUpTrans );
		}

		if ( m_RankupMoonEffPref != null )
		{
			m_RankupMoonEff = GameObject.Instantiate(m_RankupMoonEffPref) as GameObject;
			UtilBattle.AttachObject( m_RankupMoonEff, m_RankUpMoonTrans );
		}
		#endregion

		m_StageRewardObj = null;

		// A non-null m_StageRewardObj is what the phase logic checks to decide whether an area
		// reward step comes before End.
		if ( areaRewards != null )
		{
			m_StageRewardObj	= GameObject.Instantiate( m_StageRewardPref );
			UtilBattle.AttachObject( m_StageRewardObj.gameObject, this.transform );
			m_StageRewardObj.Hide();

			m_StageRewardPopup	= GameObject.Instantiate( m_StageRewardPopupPref );
			// The popup is given OnTap, so taps inside it also drive OnTapAction.
			m_StageRewardPopup.Init( areaRewards, OnTap );
			UtilBattle.AttachObject( m_StageRewardPopup.gameObject, m_StageRewardObj.ObjParent );
		}

		// テキスト表示&改行補正( AutoFit 対策 )
		int tLen = m_Texts.Length;
		for( int i = 0 ; i < tLen ; ++i )
		{
			m_Texts[i].text	= TextCatalog.GetText( TXT_KEYS[i], string.Empty );
		}
	}

	/// <summary>
	/// 報酬リストに表示するデータを入れる
	/// </summary>
	void SetRewardData( RewardItem item, RewardPresentData waveRewards )
	{
		// The item is filled only when the sprite load calls back, and only then is its key stored
		// for release.
		GameDataHub.LoadResourceSprite((AppStrings.ItemCategory)waveRewards.RewardType, waveRewards.RewardValue, (resourceName, resourceKey, sprite) =>
		{
			item.Init(sprite, waveRewards.RewardCount, (AppStrings.ItemCategory)waveRewards.RewardType, waveRewards.RewardValue);
			resourceKeyList.Add(resourceKey);
		});
	}

	/// <summary>
    /// リザルト 毎フレーム処理
    /// </summary>
	public override void UpdateResult()
	{
		base.UpdateResult();
		switch (m_ResultType)
		{
			case ResultPhase.GetEXP:
			// The cast truncates, so at high frame rates or small gains the step can be 0, and it
			// is raised to 1 to make sure the count always ends.
			uint addExp	= (uint)(m_fTimeAddExp * UnityEngine.Time.deltaTime);
				if( addExp == 0 )
				{	// 最低 1 は進める
					addExp	= 1;
				}
				// Clamps the last step so that the unsigned m_GetExp can't wrap below zero.
				if (m_GetExp >= addExp)
				{
					m_NowExp += addExp;
					m_GetExp -= addExp;
				}
				else
				{
					m_NowExp += m_GetExp;
					m_GetExp = 0;
				}

				// At most one level is gained per frame; the surplus is carried over by
				// UpdateNextLevel, and further levels follow on later frames.
				if (m_NowExp >= m_MaxExp && m_UserLv < m_MaxLv)
				{
					//レベルアップした時のみエフェクト発生
					m_LevelupFlag = true;
                    
					//レベルアップエフェクト
					if (m_UserlevelEff != null) m_UserlevelEff.SetActive(true);
					SoundManager.PlaySE(60u, false);

					LevelUp();
				}
				else if (m_GetExp <= 0)
				{
					SoundManager.StopSEGroup(59u, false);

					// Level-ups during the count open the level-up panel once the count ends.
					if (m_LevelupFlag)
					{
						m_ResultType = ResultPhase.LevelUp;
						ResultLevelUpPopup();
					}
					else
					{
						// 周回報酬があるので終了にはしない
						if( m_StageRewardObj == null )
						{
							m_ResultType = ResultPhase.End;
						}
					}
				}
				UpdateExpGuage();
				break;

			default:
				break;
		}
	}

	#region プライベートメソッド等
	/// <summary>
    /// レベルアップの処理
    /// </summary>
	void LevelUp()
	{
		//レベルを１あげる
		m_UserLv++;
		UpdateUserLv();

		/// 次のレベル
		UpdateNextLevel();

		m_ExpGauge.Init(m_NowExp, m_MaxExp);
	}

	/// <summary>
    /// レベルアップした時の処理
    /// </summary>
	void UpdateNextLevel()
	{
		// Must run before m_MaxExp is recomputed, because it subtracts the old span; for example,
		// 320 of 300 leaves 20 in the new level.
		m_NowExp -= m_MaxExp;

		// Reaching the maximum discards any remaining gain, stops the count and leaves the gauge
		// full.
		if (m_UserLv == m_MaxLv)
		{
			m_GetExp = 0;
			m_fTimeAddExp	= 0.0f;
			//最大レベルの時は次の最大レベルに必要な経験値を出しておく
			m_MaxExp =	m_NowExp = GetLevelTotalExp(m_MaxLv) - GetLevelTotalExp((m_MaxLv - 1));
		}
		else
		{
			uint prevLvTotalExp = GetLevelTotalExp(m_UserLv);
			uint nextLvTotalExp = GetLevelTotalExp(m_UserLv + 1);

			m_MaxExp = nextLvTotalExp - prevLvTotalExp;
		}

		// For each level gained, unless IsStatusMissing, the difference between ActiveCount and
		// Energy is passed to CommonUI.AddBP and Energy is then set to ActiveCount.
		if ( !GameDataHub.IsStatusMissing )
		{
			CommonUI.AddBP( GameDataHub.ActiveCount - GameDataHub.Energy, 0.5f );
			GameDataHub.Energy = GameDataHub.ActiveCount;
		}
	}

	/// <summary>
    /// 経験値ゲージを更新
    /// </summary>
	void UpdateExpGuage()
	{
		m_ExpGauge.SetValue(m_NowExp);
		UpdateExpText();
	}

	/// <summary>
    /// プレイヤーのレベルを更新
    /// </summary>
	void UpdateUserLv()
	{
		m_UserLvText.text = m_UserLv.ToString();
	}
	#endregion

	/// <summary>
    /// タップ時の処理
    /// </summary>
	protected override void OnTapAction()
	{
		switch (m_ResultType)
		{
			case ResultPhase.GetEXP:
				//獲得経験値を一気に反映
				m_ResultType = ResultPhase.End;
				// Once the maximum level has been reached during the count, this tap only sets
				// End, and the next tap leaves the page.
				if (m_UserLv != m_MaxLv)
				{
				SoundManager.StopSEGroup(59u, false);
				m_NowExp += m_GetExp;
					m_GetExp = 0;


					// Applies every remaining level at once; the break is needed because at the
					// maximum UpdateNextLevel sets m_NowExp equal to m_MaxExp, which would keep
					// the loop running forever.
					while (m_NowExp >= m_MaxExp)
					{
                        m_ResultType = ResultPhase.LevelUp;
						LevelUp();

						if (m_UserLv == m_MaxLv)
							break;
					}

					// Also covers levels already gained frame by frame before the tap.
					if (m_LevelupFlag)
					{
						m_ResultType = ResultPhase.LevelUp;
					}

					if (m_ResultType == ResultPhase.LevelUp)
					{
						ResultLevelUpPopup();
					}
					else if( m_StageRewardObj != null )
					{
						DispStageReward();
					}

					UpdateExpGuage();
				}
			break;

			// Closes the level-up panel and restores the tap image, then shows the area reward if
			// there is one, otherwise leaves the page.
			case ResultPhase.LevelUp:
				RctTapImage.localPosition	= new Vector3( RctTapImage.localPosition.x, TAP_IMAGE_POSY_DEF, RctTapImage.localPosition.z );
				m_ResultLvUp.hide();
                if( m_StageRewardObj != null )
                {
					DispStageReward();
				}
                else
                {
                	m_ResultType = ResultPhase.End;
                	GoNextResult();
                }
			break;

			case ResultPhase.GetReward:
                if( m_StageRewardObj != null )
                {
					DispStageReward();
				}
				else
				{
					m_ResultType = ResultPhase.End;
					GoNextResult();
				}
			break;

			// The area reward was open with the tap button off; this hides it, turns the button
			// back on and finishes.
			case ResultPhase.GetAreaReward:
				HideStageReward();
				m_ResultType = ResultPhase.End;
				GoNextResult();
			break;

			case ResultPhase.End:
				GoNextResult();
			break;
		}
	}

	/// <summary>
    /// 次のリザルトへ
    /// </summary>
	void GoNextResult()
	{
		// Releases every sprite key gathered by SetRewardData before handing control to the next
		// result.
		SoundManager.StopSEGroup(59u, false);
		for( int i = 0 ; i < resourceKeyList.Count ; ++i )
		{
			SpriteLoader.ReleaseResource2( resourceKeyList[i] );
		}
		m_NextTapCallback();
	}

	/// <summary>
    /// 次のレベルまでに必要な累計値を出す
    /// </summary>
    uint GetLevelTotalExp(uint nextLevel)
    {
		// Linear search of the level master; an unknown level returns 0.
		List<UserLevel> levelData = MasterDataTable<UserLevel>.GetRecordList();

		UserLevel ret = levelData.Find(level => level.UserLevelNumber == nextLevel);

		if (ret != null)
		{
			return ret.TotalExperience;
		}
		return 0;
    }

	/// <summary>
    /// リザルトのレベルアップポップアップを表示
    /// </summary>
	void ResultLevelUpPopup()
	{
		// Hides both windows so that only the level-up panel and the lowered tap image are
		// visible.
		m_UserInfoWindow.SetActive(false);
		m_RewardWindow.SetActive(false);
		RctTapImage.localPosition	= new Vector3( RctTapImage.localPosition.x, TAP_IMAGE_POSY_LVUP, RctTapImage.localPosition.z );
		m_ResultLvUp.disp();
        SoundManager.PlaySE(60u, false);
	}

	/// <summary>
    /// 周回報酬を表示
    /// </summary>
	void DispStageReward()
	{
		// The phase is set first, so the next OnTapAction closes the reward; with the tap button
		// disabled, that tap comes through the popup's OnTap.
		m_ResultType	= ResultPhase.GetAreaReward;
		m_StageRewardObj.Disp();
		//行動をさせないようにするメソッドを呼び出し(FLOW)
		if( m_BtlResultMgr != null )
		{
			//タップメッセージを非表示にする
			m_BtlResultMgr.SetTapButtonTextActive( false );
			//タップを不可能にする
			m_BtlResultMgr.SetTapButtonActive( false );
		}
	}

	/// <summary>
    /// 周回報酬を非表示にする
    /// </summary>
	void HideStageReward()
	{
		m_StageRewardObj.Hide();
		//行動ができるようにするメソッドを呼び出し(FLOW)
		if( m_BtlResultMgr != null )
		{
			//タップメッセージを表示する
			m_BtlResultMgr.SetTapButtonTextActive( true );
			//タップを可能にする
			m_BtlResultMgr.SetTapButtonActive( true );
		}
	}

	/// <summary>
    /// 経験値テキストの表示を更新する
    /// </summary>
	void UpdateExpText()
	{
		// At the maximum level there is no next threshold, so "-" is shown in its place.
		if(m_UserLv == m_MaxLv)
		{
			m_UserNowExpText.text = string.Format(m_CammaFormat,m_NowExp);
			m_UserNextExpText.text = "-";
		}
		else
		{
			m_UserNowExpText.text = string.Format(m_CammaFormat,m_NowExp);
			m_UserNextExpText.text = string.Format(m_CammaFormat,m_MaxExp);
		}
	}
	#endregion
}
