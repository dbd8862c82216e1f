/*
 * Plays a battle's result screens one after another in one overlay. Initialize instantiates a
 * hidden screen for each section of the result data that is not null. OnNext then walks the
 * ResultMode values in declared order: it hides the current screen, shows the next one that exists
 * and skips modes that have no screen. Per-frame updates and taps go to the screen held in
 * m_NowResult. Once the mode reaches End, the tap button is hidden and the end callback runs.
 */
using UnityEngine;

/// <summary>
/// バトルの結果演出管理
/// </summary>
public class BattleResultManager : MonoBehaviour
{
    /// <summary>
    /// Screens appear in this declared order, not in the order Initialize creates them, because
    /// OnNext increments the mode one step at a time. Idle must stay first and End last, since the
    /// sequence starts at Idle and stops at End.
    /// </summary>
    public enum ResultMode
    {
        Idle,
        Reward,
        Event,
        Misson,
        MilitaryCommander,
        Friend,

        End
    }

    // 生成位置
    [SerializeField]
    private Transform m_ResultObjParent;

    // 以下、Prefab
    [SerializeField]
    private BattleResultBase m_RewardPref;
    [SerializeField]
    private BattleResultBase m_MilitaryCommanderPref;
    [SerializeField]
    private BattleResultBase m_MissonPref;
    [SerializeField]
    private BattleResultBase m_FriendPref;

    [SerializeField]
    private BattleResultBase m_EventPref;

    // 以下、プレハブ展開された結果演出
    private BattleResultBase m_Reward;
    private BattleResultBase m_MilitaryCommander;
    private BattleResultBase m_Misson;
    private BattleResultBase m_Friend;

    private BattleResultBase m_Event;

    // タップボタンオブジェクト
    [SerializeField]
    private GameObject m_TapButton;
    [SerializeField]
    private GameObject m_TapButtonText;

    [SerializeField]
    private RectTransform m_TapImageRect;

    [SerializeField]
    private GameObject	m_BackGround;

    // バトルの結果データ
    private EventDataResponse m_BattleResult;

    private ResultMode  m_ResultMode = ResultMode.Idle;

    private BattleResultBase  m_NowResult = null;

    // 終了コールバック
    private System.Action m_EndCallback;
    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize ( EventDataResponse battleResult, System.Action endCallback )
    {
        // Everything is reset here so the mode is Idle before the OnNext call at the end of this
        // method.
        m_NowResult = null;
        m_BattleResult = battleResult;

        m_EndCallback = endCallback;

        m_ResultMode = ResultMode.Idle;

        // タップボタン表示
        m_TapButton.SetActive( true );

        // バックグラウンド表示
        m_BackGround.SetActive( true );

        // 報酬
        if ( battleResult.UserInfo != null )
        {
            // Each screen receives the whole result, OnNext as its advance callback, and this
            // manager.
            m_Reward = this.CreateResultObj ( m_RewardPref );
            m_Reward.Initialize( m_BattleResult, this.OnNext, this );
        }

        // 軍司令官
        if ( battleResult.CardDataList != null )
        {
            m_MilitaryCommander = this.CreateResultObj ( m_MilitaryCommanderPref );
            m_MilitaryCommander.Initialize ( m_BattleResult, this.OnNext, this );
        }

        // ミッション
        if ( battleResult.MissionInfo != null )
        {
            m_Misson = this.CreateResultObj ( m_MissonPref );
            m_Misson.Initialize ( m_BattleResult, this.OnNext, this );
        }

        // フレンド
        if ( battleResult.HelpUserData != null )
        {
            m_Friend = this.CreateResultObj ( m_FriendPref );
            m_Friend.Initialize ( m_BattleResult, this.OnNext, this );
        }

        if ( battleResult.EventData != null )
        {
            m_Event = this.CreateResultObj( m_EventPref );
            m_Event.Initialize( m_BattleResult, this.OnNext, this );
        }

        // Steps from Idle to the first mode that has a screen. For example, with only MissionInfo
        // set, Reward and Event yield null, so Misson is shown.
        this.OnNext ();
    }

    /// <summary>
    /// 結果演出オブジェクト生成
    /// </summary>
    private BattleResultBase CreateResultObj ( BattleResultBase pref )
    {
        BattleResultBase obj = Object.Instantiate ( pref ) as BattleResultBase;
        // SetParent keeps world position by default, so the local position and scale are reset
        // afterwards to put the screen at the parent's origin at unit scale.
        obj.transform.SetParent ( m_ResultObjParent );
        obj.transform.localPosition = new Vector3 ( 0, 0, 0 );
        obj.transform.localScale    = new Vector3 ( 1, 1, 1 );

        // Starts hidden; OnNext activates it only when its turn comes.
        obj.gameObject.SetActive ( false );

        return obj;
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void UpdateResult()
    {
        if( m_ResultMode == ResultMode.End ) return;
        m_NowResult.UpdateResult();
    }

    /// <summary>
    /// バトルモード変更
    /// </summary>
    private void ChangeBattleMode ( ResultMode resultMode )
    {
        m_ResultMode = resultMode;
    }

    /// <summary>
    /// タップ
    /// </summary>
    public void OnTap ()
    {
        // Taps made before any screen is current are ignored, and no sound is played for them.
        if ( null != m_NowResult )
        {
            SoundManager.PlaySE( 1u, false );
			m_NowResult.OnTap ();
        }
    }

    /// <summary>
    /// 次へ
    /// </summary>
    public void OnNext ()
    {
        m_ResultMode++;

        // 終了か
        if ( m_ResultMode == ResultMode.End )
		{
            if ( null != m_NowResult )
            {
                m_NowResult.gameObject.SetActive( false );
            }

            // タップボタン非表示
            m_TapButton.SetActive ( false );

            // Initialize must be given a non-null endCallback, because it is invoked directly
            // here.
            m_EndCallback();
            return;
		}

        // タップ非表示
        if(m_ResultMode == ResultMode.Friend)
        {
            // The tap button is hidden as soon as the Friend step is reached, whether or not a
            // friend screen is shown next.
            m_TapButton.SetActive( false );
        }

        // The previous screen is hidden before the next one is shown, so at most one screen is
        // active at a time.
        if( null != m_NowResult )
        {
            m_NowResult.gameObject.SetActive( false );
        }
        m_NowResult = GetResultClass(m_ResultMode);
        if(null != m_NowResult)
        {
            m_NowResult.gameObject.SetActive( true );
            m_NowResult.Disp();
        }
        else
        {
            // Recursing skips every mode without a screen. For example, from Misson with no later
            // sections it passes MilitaryCommander and Friend, then reaches End.
            OnNext();
        }
    }

    /// <summary>
    /// 該当クラス取得
    /// </summary>
    public BattleResultBase GetResultClass ( ResultMode resultMode )
    {
        // Although public, this method can change state: the Reward case assigns the tap image
        // rect, and the Friend case registers a back-key handler on each call.
        BattleResultBase resultBase = null;

        switch ( resultMode )
        {
            case ResultMode.Reward:
                if ( null != m_BattleResult.UserInfo )
				{
                    resultBase = m_Reward;

                    // タップ位置指定
                    ((BattleResultReward)resultBase).RctTapImage = m_TapImageRect;
				}
                break;

            case ResultMode.Event:
                if( null != m_BattleResult.EventData)
                {
                    resultBase = m_Event;
                }
                break;


            case ResultMode.MilitaryCommander:
                if ( null != m_BattleResult.CardDataList )
                {
                    resultBase = m_MilitaryCommander;
                }

                break;
            case ResultMode.Misson:

                if ( null != m_BattleResult.MissionInfo )
                {
                    resultBase = m_Misson;
                }

                break;
            case ResultMode.Friend:

                if ( null != m_BattleResult.HelpUserData )
                {
                    // When FriendType is 1 or 3, no Friend screen is returned, so OnNext moves on
                    // to End.
                    if(m_BattleResult.HelpUserData.FriendType != 1 &&
                       m_BattleResult.HelpUserData.FriendType != 3)
                    {
                        // 演出中は戻るボタン無効
                        InputManager.BackKeyEventPush( m_Friend.OnTap );
                        InputManager.BackKeyEventLock( false );

                        resultBase = m_Friend;
                    }
                }
                break;

        }

        return resultBase;
    }

    /// <summary>
    /// ボタンテキス表示非表示
    /// </summary>
    public void SetTapButtonTextActive ( bool flag )
    {
        m_TapButtonText.SetActive ( flag );
    }
   
    public void SetTapButtonActive( bool flag){
        m_TapButton.SetActive ( flag );        
    }
}
