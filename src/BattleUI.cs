/*
 * Animates the player and enemy status panels of the battle screen and shows enemy info, the wave
 * count and a health gauge. Each animation method is meant to be called every frame: it adds
 * BattleManager.masterDeltaTime to a per-panel timer, then Move or Alpha passes the elapsed time
 * to UtilBattle.ChangeValue. When skipFlag is set, they jump straight to the end value instead.
 * All player moves share one timer and player fades another, and the enemy panel works the same
 * way, so InitMove resets the timers between animations. Panels move along x only, and enemy
 * positions mirror the player's.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleUI : MonoBehaviour {

    /// <summary>
    /// The x positions used: START_POS ±600 is the starting position, ORI_POS 0 is the centre, and
    /// IN_POS is the main position, 78 for the player and -78 for the enemy.
    /// </summary>
    private readonly float START_POS = 600.0f;
    private readonly float ORI_POS = 0.0f;

    private readonly float IN_POS = 78.0f;

    [SerializeField]
    private GameObject m_PlayerUI;

    [SerializeField]
    private GameObject m_EnemyUI;

    [SerializeField]
    private Text m_EnemyInfoText;

    [SerializeField]
    private Text m_WaveNoText;

    [SerializeField]
    private BattleHealGauge m_HealGauge;

    private float m_PlayerMoveTime;
    private float m_PlayerfadeTime;

    private float m_EnemyMoveTime;
    private float m_EnemyfadeTime;

    private RectTransform m_PlayerRect;
    private CanvasGroup m_PlayerCanvasGroup;

    private RectTransform m_EnemyRect;
    private CanvasGroup m_EnemyCanvasGroup;

    private int m_MaxWaveNo;
    /// <summary>
    /// Must run before the other methods, since it caches each panel's RectTransform and
    /// CanvasGroup. It places the player at x -600 and the enemy at 600, on opposite sides.
    /// </summary>
    public void Init(uint now, uint max)
    {
        m_PlayerRect = m_PlayerUI.GetComponent<RectTransform>();
        m_PlayerCanvasGroup = m_PlayerUI.GetComponent<CanvasGroup>();

        m_EnemyRect = m_EnemyUI.GetComponent<RectTransform>();
        m_EnemyCanvasGroup = m_EnemyUI.GetComponent<CanvasGroup>();

        // 初期化
        m_PlayerRect.anchoredPosition3D = new Vector3(-START_POS, 0, 0);
        m_EnemyRect.anchoredPosition3D = new Vector3(START_POS, 0, 0);

        m_HealGauge.Init(now, max);
    }

    /// <summary>
    /// 副題、現在のウェーブ数を表示
    /// 最大ウェーブ数が1未満の場合は副題のみを表示
    /// </summary>
    public void SetEenemyArmyInfo(string enemyInfoTxt, int nowWaveNo, int maxWaveNo)
    {
        m_EnemyInfoText.text = enemyInfoTxt;
        m_MaxWaveNo = maxWaveNo;
        SetNowWaveNo(nowWaveNo);
    }

    /// <summary>
    /// ウェーブ数内容変更
    /// </summary>
    public void SetNowWaveNo( int nowWaveNo )
    {
        // For example, a max of 3 and a current wave of 2 gives "2/3", while a max of 0 leaves the
        // wave text empty.
        if ( 1 <= m_MaxWaveNo )
        {
            m_WaveNoText.text = string.Format("{0}/{1}", nowWaveNo, m_MaxWaveNo);
        }
        else
        {
            m_WaveNoText.text = string.Empty;
        }
    }

    /// <summary>
    /// 体力表示設定
    /// </summary>
    public void SetHealPoint(uint now, uint max)
    {
        m_HealGauge.SetValue(now);
    }

    /// <summary>
    /// 移動初期化
    /// </summary>
	public void InitMove ()
	{
        // Call this before starting each new animation; otherwise the shared timer begins with the
        // time left over from the previous one.
        m_PlayerMoveTime = 0;
        m_PlayerfadeTime = 0;

        m_EnemyMoveTime = 0;
        m_EnemyfadeTime = 0;
	}

    /// <summary>
    /// 右から左へ移動
    /// </summary>
	public void MoveOutPlayerUI(System.Action endCallback, bool skipFlag)
	{
        m_PlayerMoveTime += BattleManager.masterDeltaTime;
        // Moves from the main position 78 back to the centre 0 over an end time of 0.3.
        Move(m_PlayerRect, m_PlayerMoveTime, 0.3f, IN_POS, ORI_POS, endCallback, skipFlag);
	}

    /// <summary>
    /// 左から右へ移動
    /// </summary>
	public void MoveInPlayerUI(System.Action endCallback, bool skipFlag)
	{
        m_PlayerMoveTime += BattleManager.masterDeltaTime;
        Move(m_PlayerRect, m_PlayerMoveTime, 0.3f, ORI_POS, IN_POS, endCallback, skipFlag);
	}

    /// <summary>
    /// フェードイン
    /// </summary>
    public void FadeInPlayer(System.Action endCallback, bool skipFlag)
    {
        // Returns early once the panel is fully opaque, so the elapsed time stops growing and
        // later calls only run endCallback.
        if (m_PlayerCanvasGroup.alpha == 1.0f) { if (endCallback != null) endCallback(); return; }

        m_PlayerfadeTime += BattleManager.masterDeltaTime;
        Alpha(m_PlayerCanvasGroup, m_PlayerfadeTime, 0.4f, 0.0f, 1.0f, endCallback, skipFlag);
    }

    /// <summary>
    /// 左からスライドイン
    /// </summary>
    public void SlideInPlayer(System.Action endCallback, bool skipFlag)
    {
        m_PlayerMoveTime += BattleManager.masterDeltaTime;
        // Travels the full distance from -600 to 78, which is why it gets the longer end time of
        // 0.5.
        Move(m_PlayerRect, m_PlayerMoveTime, 0.5f, -START_POS, IN_POS, endCallback, skipFlag);

    }

    /// <summary>
    /// メインの位置に設定
    /// </summary>
    public void SetInPositionPlayer()
    {
        Vector3 pos = m_PlayerRect.anchoredPosition3D;
        pos.x = IN_POS;
        m_PlayerRect.anchoredPosition3D = pos;
    }


    /// <summary>
    /// 左から右へ移動
    /// </summary>
    public void MoveOutEnemyUI(System.Action endCallback, bool skipFlag)
    {
        m_EnemyMoveTime += BattleManager.masterDeltaTime;
        // Mirrors the player's move out: from -78 to 0.
        Move(m_EnemyRect, m_EnemyMoveTime, 0.3f, -IN_POS, ORI_POS, endCallback, skipFlag);

    }

    /// <summary>
    /// 右から左へ移動
    /// </summary>
    public void MoveInEnemyUI(System.Action endCallback, bool skipFlag)
    {
        m_EnemyMoveTime += BattleManager.masterDeltaTime;
        Move(m_EnemyRect, m_EnemyMoveTime, 0.3f, ORI_POS, -IN_POS, endCallback, skipFlag);
    }

    /// <summary>
    /// フェードイン
    /// </summary>
    public void FadeInEnemy(System.Action endCallback, bool skipFlag, float endTime = 0.4f)
    {
        // The end time defaults to 0.4, matching FadeOutEnemy, but callers may set a different
        // fade length. This fade shares its timer with FadeOutEnemy.
        m_EnemyfadeTime += BattleManager.masterDeltaTime;
        Alpha(m_EnemyCanvasGroup, m_EnemyfadeTime, endTime, 0.0f, 1.0f, endCallback, skipFlag);
    }

    /// <summary>
    /// フェードアウト
    /// </summary>
    public void FadeOutEnemy(System.Action endCallback, bool skipFlag)
    {
        m_EnemyfadeTime += BattleManager.masterDeltaTime;
        Alpha(m_EnemyCanvasGroup, m_EnemyfadeTime, 0.4f, 1.0f, 0.0f, endCallback, skipFlag);
    }

    /// <summary>
    /// 退場用のスライドイン
    /// </summary>
    public void SlideInEnemy(System.Action endCallback, bool skipFlag)
    {
        m_EnemyMoveTime += BattleManager.masterDeltaTime;
        // Goes from 600 across the centre to the enemy's main position at -78.
        Move(m_EnemyRect, m_EnemyMoveTime, 0.5f, START_POS, -IN_POS, endCallback, skipFlag);
    }

    /// <summary>
    /// 開始位置から画面中央にスライド
    /// </summary>
    public void SlideInOriginEnemy(System.Action endCallback, bool skipFlag)
    {
        m_EnemyMoveTime += BattleManager.masterDeltaTime;
        Move(m_EnemyRect, m_EnemyMoveTime, 0.5f, START_POS, ORI_POS, endCallback, skipFlag);

    }

    /// <summary>
    /// メインの位置に設定
    /// </summary>
    public void SetInPositionEnemy()
    {
        Vector3 pos = m_EnemyRect.anchoredPosition3D;
        pos.x = -IN_POS;
        m_EnemyRect.anchoredPosition3D = pos;
    }

    /// <summary>
    /// UIをきれいに画面中央に集める
    /// </summary>
    public void SetMainPosition()
    {
        // Puts both panels at x 0, where MoveOutPlayerUI and MoveOutEnemyUI end.
        Vector3 posP = m_PlayerRect.anchoredPosition3D;
        posP.x = 0;
        m_PlayerRect.anchoredPosition3D = posP;

        Vector3 posE = m_EnemyRect.anchoredPosition3D;
        posE.x = 0;
        m_EnemyRect.anchoredPosition3D = posE;
    }

    /// <summary>
    /// 移動
    /// </summary>
    private void Move(RectTransform targetRect, float elapsedTime, float endTime,
        float StartPos, float endPos, System.Action endCallback, bool skipFlag)
    {
        if (skipFlag == false)
        {
            // The setter writes only x, keeping the y and z of the anchored position.
            UtilBattle.ChangeValue(elapsedTime, StartPos, endPos, endTime,
            (float x) =>
            {
                Vector3 pos = targetRect.anchoredPosition3D;
                pos.x = x;
                targetRect.anchoredPosition3D = pos;
            },
            endCallback);
        }
        else
        {
            // Writes the end value at once and calls endCallback in the same call, so a skipped
            // animation finishes on its first frame.
            Vector3 pos = targetRect.anchoredPosition3D;
            pos.x = endPos;
            targetRect.anchoredPosition3D = pos;
            if (endCallback != null) endCallback();
        }
	}

    /// <summary>
	/// アルファ移動
    /// </summary>
    private void Alpha(CanvasGroup targetCnvsGrp, float elapsedTime, float endTime,
        float StartAlpha, float endAlpha, System.Action endCallback, bool skipFlag)
    {
        if (skipFlag == false)
        {
            UtilBattle.ChangeValue(elapsedTime, StartAlpha, endAlpha, endTime,
                (float alpha) =>
                {
                    targetCnvsGrp.alpha = alpha;
                },
                endCallback);

        }
        else
        {
            // Skipping works as in Move: the final alpha is set immediately and endCallback runs
            // at once.
            targetCnvsGrp.alpha = endAlpha;
            if (endCallback != null) endCallback();
        }
    }
}
