/*
 * Shows one general's experience gain on the battle result screen by filling an experience gauge
 * toward each next level. Initialize must run first. It reads the level, level cap and gained
 * experience from the loader, works out the gauge range from cumulative totals in the card master
 * table, and hides the level-up labels. After that, UpdateResult is called each frame to drain the
 * gained experience into the gauge at a fixed rate, or DispLastData applies all of it at once.
 * Both call UpdateNextLevel whenever the gauge fills; it raises the level, shows the level-up
 * labels and sets the gauge range for the new level.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BattleResultBushoItem : MonoBehaviour {

	/// <summary>
	/// Format key that takes the count of levels gained so far (m_AddLv).
	/// </summary>
	private const string TXT_KEY_PLUS_LV = "result_busho_plus_lv";

	private const string TXT_KEY_CAMMAFORMAT = "result_reward_cammaformat";

	/// <summary>
	/// Format key that takes the gauge's current value and its maximum; "-" replaces the maximum
	/// once the level cap is reached.
	/// </summary>
	private const string TXT_ID_EXP_FORMAT = "result_busho_exp_format";

    /// <summary>
    /// ネクストレベル100超えのプラスレベル文字の位置(現在Lv側)X
    /// </summary>
    private const float NOWLV_100OVER_POS_ARROW_X = -68f;

    /// <summary>
    /// ネクストレベル100超えのアフターレベル文字の位置
    /// </summary>
    private const float NOWLV_100OVER_POS_AFTERLV_X = 23f;

    /// <summary>
    /// ネクストレベル100超えのプラスレベル文字の位置
    /// </summary>
    private const float NOWLV_100OVER_POS_PLUSLV_X = 133f;

    /// <summary>
    /// アフターレベルが100超えの次レベルの位置変更後のアフターレベル位置
    /// </summary>
    private const float AFTERLV_100OVER_POS_AFTERLV_X = 6f;

    /// <summary>
    /// アフターレベルが100超えの次レベルの位置変更後プラスレベル位置
    /// </summary>
    private const float AFTERLV_100OVER_POS_PLUSLV_X = 114f;



	/// <summary>
	/// どの情報を表示するのかのテキスト群
	/// </summary>
	private static readonly string[] TXT_KEYS = new string[]
	{
		"status_lvl2",
		"status_exp",
	};

	[SerializeField]
	private Text m_BushoNameText;

	[SerializeField]
	private Text m_BeforeLvText;

	/// <summary>
	/// The arrow, after-level and plus-level labels start hidden and appear at the first level-up.
	/// If the starting level is 100 or more, they are moved to the NOWLV_100OVER X positions. If
	/// level 100 is reached during the fill, the after-level and plus-level labels move to the
	/// AFTERLV_100OVER positions.
	/// </summary>
	[SerializeField]
	private Image m_ArrowImage;

	[SerializeField]
	private Text m_AfterLvText;

	[SerializeField]
	private Text m_PlusLvText;

	[SerializeField]
	private Text m_GetExpText;

	[SerializeField]
	private Text m_ExpGaugeText;

	/// <summary>
	/// Initialize copies this gauge into m_ActiveExpGauge. Later updates call Init(current, max)
	/// when a level's range is set and SetValue(current) as experience flows in.
	/// </summary>
	[SerializeField]
	private TestGauge m_ExpGauge;

	/// <summary>
	/// カードカードの表示処理
	/// </summary>
	[SerializeField]
	private BattleCardThum CardItemPref;

	[SerializeField]
	private Transform CardParent;

	/// <summary>
	/// 得た経験値
	/// </summary>
	private uint m_GetExp;

	/// <summary>
	/// 経験値ゲージ現在値
	/// </summary>
	private uint m_NowExp;

	/// <summary>
	/// 経験値ゲージ最大値
	/// </summary>
	private uint m_MaxExp;

	/// <summary>
	/// 残っている経験値ゲージ
	/// </summary>
	private TestGauge m_ActiveExpGauge;

	/// <summary>
	/// 武将レベルアップエフェクト
	/// </summary>
	protected GameObject m_BusholevelEff;

	/// <summary>
	/// 武将現在レベル
	/// </summary>
	private uint m_NowLv;

	/// <summary>
	/// 増減したレベル
	/// </summary>
	private uint m_AddLv;

	/// <summary>
	/// 上限レベル
	/// </summary>
	private uint m_MaxLv;

	/// <summary>
	/// カードレアリティ
	/// </summary>
	private int m_CardRare;

	/// <summary>
	/// カードの表示情報
	/// </summary>
	private BattleCardThum CardItem;

	/// <summary>
	/// １秒あたりに加算される経験値
	/// </summary>
	private float m_fTimeAddExp;

	/// <summary>
	/// Filled by index from TXT_KEYS, so this array needs at least as many entries as that array
	/// has (two).
	/// </summary>
	[HeaderAttribute("--外部テキスト")]
	[SerializeField]
	private Text[] m_Texts;

	/// <summary>
	/// Initialize creates the level-up effect under this parent only when the loader's AfterLevel
	/// is above the starting level, and leaves it inactive. Each level-up then switches it on, so
	/// the level-up paths expect it to exist.
	/// </summary>
	[SerializeField]
	[HeaderAttribute("エフェクトを配置する親オブジェクト")]
	private Transform m_ExpGuageTrans;

	/// <summary>
	/// 生成(所持武将が最大レベルの場合)
	/// </summary>
	/// <param name="info">情報</param>
	public void Initialize(string name, uint mstCardId, int cardRare, int cardType, ScreenParamLoader info, Sprite thumSpr)
	{
		// Each gauge covers one level. Its maximum is the next level's cumulative total minus the
		// current level's total, and its start value is info.Status minus the current level's
		// total. For example, totals of 1000 and 1500 with Status 1200 give a 0..500 gauge
		// starting at 200. Gained experience divided by s_READONLY_UP_EXP_TIME gives the
		// per-second fill rate; at the cap the rate is 0 and the gauge starts full.
		m_GetExp = info.Experience;
		//現在レベル
		m_NowLv = info.BeforeLevel;
		//増減ｶｳﾝﾄ
		m_AddLv = 0;
		//最大レベル
		m_MaxLv = info.MaxLevel;
		//レアリティ
		m_CardRare = cardRare;
		//武将が最大レベルかどうか
		if (m_NowLv == m_MaxLv)
		{
            //現在レベルと最大レベルが同じ(表示)
            m_NowExp = m_MaxExp = GetLevelTotalExp(m_NowLv) - GetLevelTotalExp(m_NowLv - 1);
			//1秒当たりに加算される経験値(初期化)
			m_fTimeAddExp = 0;
			//経験値２テキスト設定（最大値）
			m_ExpGaugeText.text = string.Format(TextCatalog.GetText(TXT_ID_EXP_FORMAT, string.Empty), m_NowExp, "-");
		}
		else
		{
			//レベルが実際に上がる経験値
			uint levelLowValue = GetLevelTotalExp(m_NowLv);

			//レベルが上がりきった時値
			uint levelUpValue = GetLevelTotalExp(m_NowLv + 1);

			//ゲージの最大値だし
            m_MaxExp = levelUpValue - levelLowValue;
			//経験値 - レベルアップしていないレベルの最大値 = ゲージ現在値
            m_NowExp = info.Status - levelLowValue;
			//1秒当たりに加算される経験値
			m_fTimeAddExp = (float)m_GetExp / BattleConfig.s_READONLY_UP_EXP_TIME;
		}
		//経験値１テキスト設定
		m_GetExpText.text = "+" +  string.Format(TextCatalog.GetText(TXT_KEY_CAMMAFORMAT, string.Empty), m_GetExp);
		//武将名
		m_BushoNameText.text = name;
		//元レベル
		m_BeforeLvText.text = m_NowLv.ToString();
		//経験値ゲージ設定
		m_ActiveExpGauge = m_ExpGauge;
		//アローオフ
		m_ArrowImage.gameObject.SetActive(false);
		//ｱﾌﾀｰﾚﾍﾞﾙ
		m_AfterLvText.gameObject.SetActive(false);
		//プラスレベルオフ
		m_PlusLvText.gameObject.SetActive(false);

        //ネクストレベルが100超えの場合
        if (100 <= m_NowLv)
        {
            //プラスレベルアイコンのX軸位置を少し左にずらす。
            m_ArrowImage.transform.localPosition = new Vector3(NOWLV_100OVER_POS_ARROW_X,
                m_ArrowImage.transform.localPosition.y, m_ArrowImage.transform.localPosition.z);
            //アフターレベルのX軸位置を少し右にずらす
            m_AfterLvText.transform.localPosition = new Vector3(NOWLV_100OVER_POS_AFTERLV_X,
                m_AfterLvText.transform.localPosition.y, m_AfterLvText.transform.localPosition.z);
            //プラスレベルのX軸位置を少し右にずらす
            m_PlusLvText.transform.localPosition = new Vector3(NOWLV_100OVER_POS_PLUSLV_X,
                m_PlusLvText.transform.localPosition.y, m_PlusLvText.transform.localPosition.z);
        }

        //次のレベルが武将の最大レベルじゃない場合
        if(m_NowLv < info.AfterLevel)
        {
            //レベルアップエフェクト生成
            m_BusholevelEff = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateBushoLevelUpEff(m_ExpGuageTrans, Vector3.zero);
            //アクティブを切る
            m_BusholevelEff.SetActive(false);
        }

        //カード表示情報
        CardItem = Instantiate(CardItemPref) as BattleCardThum;
        // The thumbnail is instantiated and attached under CardParent before Init fills it with
        // the sprite, card type and master card id.
        GameHelper.AttachAndReset(CardParent, CardItem.transform);
        //カード情報表示
        CardItem.Init(
            thumSpr,
            false,
            cardType,
            mstCardId,
            0u,
            0,
            null,
            1,
            0,
            null);

		//経験値ゲージ最大値設定
		m_ActiveExpGauge.Init(m_NowExp, m_MaxExp);

		for (int i = 0, z = TXT_KEYS.Length; i < z; i++)
		{
			m_Texts [i].text = TextCatalog.GetText(TXT_KEYS [i], string.Empty);
		}

	}

	/// <summary>
	/// 結果更新
	/// </summary>
	/// <returns><c>true</c>, if result was updated, <c>false</c> otherwise.</returns>
	public bool UpdateResult()
	{
		// At the cap nothing is animated and the caller is told the update has finished.
		if (m_NowLv == m_MaxLv)
		{
			//アップデートしない
			return false;
		}

		// The step is the per-second rate times the frame time, truncated. For example, 150 per
		// second at 0.016 s gives 2.4, which becomes 2. The step is then capped at the experience
		// still left, so m_GetExp never goes below zero.
		uint dt_m_NowExp = (uint)(m_fTimeAddExp * Time.deltaTime);

		// A rate that is small or a frame that is short can truncate to 0; a floor of 1 keeps the
		// gauge moving.
		if (dt_m_NowExp == 0)
		{
			dt_m_NowExp = 1;
		}

		//獲得経験値があるなら
		if (m_GetExp >= dt_m_NowExp)
		{
			//現在値を加算
			m_NowExp += dt_m_NowExp;
			//獲得経験値指定の値を差し引く
			m_GetExp -= dt_m_NowExp;
		}
		else
		{
			//獲得経験値を加算
			m_NowExp += m_GetExp;
			//獲得経験値0
			m_GetExp = 0;
		}

		//経験値ゲージ更新
		UpdateExpGuage();

		//最大値以上の場合
		if (m_NowExp >= m_MaxExp)
		{
            // The gauge has filled: play sound effect 61, show the effect and carry the overflow
            // into the next level. This path returns true even if the gained experience ran out in
            // this frame, so a later call ends the fill.
            SoundManager.PlaySE(61u, false);
            //レベルアップエフェクト
            m_BusholevelEff.SetActive(true);

			//次レベル更新
			UpdateNextLevel();
			//経験値ゲージ更新(次レベルが最大値に達した場合のための更新）
			UpdateExpGuage();
		}
		else if (m_GetExp <= 0)
		{
			//ゲージ描画更新
			UpdateExpGuage();

			//アップデート終了
			return false;
		}

		// True means experience is still filling and the method should be called again next frame.
		return true;
	}

	/// <summary>
	/// 経験値結果更新
	/// </summary>
	public void DispLastData()
	{
		//現在値に獲得経験値を全部加算
		m_NowExp += m_GetExp;
		//獲得経験値は空。
		m_GetExp = 0;

		// Each pass uses up one level's span and stops at the cap. For example, with spans of 100
		// then 150 and 280 experience, two passes leave 30 toward the third level's span.
		while (m_NowExp >= m_MaxExp && m_NowLv != m_MaxLv)
		{
			//レベルアップエフェクト
			m_BusholevelEff.SetActive(true);
			//次レベル更新
			UpdateNextLevel();
		}
		//上限レベルの場合はゲージ最大値に留める
		if (m_NowLv == m_MaxLv)
		{
			// On reaching the cap, UpdateNextLevel already sets the gauge to the last span. This
			// line also covers a general who started at the cap, whose added experience is dropped
			// here.
			m_NowExp = m_MaxExp;
		}
		//経験値ゲージ更新
		UpdateExpGuage();

	}

	/// <summary>
	/// 次のレベルに更新された時の処理
	/// </summary>
	private void UpdateNextLevel()
	{
		//次レベルになる場合残りのゲージを表示
		m_NowExp = m_NowExp - m_MaxExp;
		//ナフターレベル更新
		m_AfterLvText.text = ++m_NowLv + "";

		//プラステキスト更新
		m_PlusLvText.text = string.Format(TextCatalog.GetText(TXT_KEY_PLUS_LV, string.Empty), ++m_AddLv);

        //ネクストレベルが100を超えた時の
        if (m_NowLv == 100)
        {
            //アフターレベルをX軸少し右へ
            m_AfterLvText.transform.localPosition = new Vector3(AFTERLV_100OVER_POS_AFTERLV_X, m_AfterLvText.transform.localPosition.y, m_AfterLvText.transform.localPosition.z);
            //プラスレベルをX軸少し右へ
            m_PlusLvText.transform.localPosition = new Vector3(AFTERLV_100OVER_POS_PLUSLV_X, m_PlusLvText.transform.localPosition.y, m_PlusLvText.transform.localPosition.z);
        }


		//アローオン
		m_ArrowImage.gameObject.SetActive(true);
		//ｱﾌﾀｰﾚﾍﾞﾙON
		m_AfterLvText.gameObject.SetActive(true);
		//プラスレベルON
		m_PlusLvText.gameObject.SetActive(true);

		//現在レベルが上限レベルと等しい場合
		if (m_NowLv == m_MaxLv)
		{
            //上限のレベルアップに必要な経験値を取得
            m_NowExp = m_MaxExp = GetLevelTotalExp(m_MaxLv) - GetLevelTotalExp(m_NowLv - 1);
		}
		else
		{
			//レベルが実際に上がる経験値
			uint levelLowValue = GetLevelTotalExp(m_NowLv);

			//レベルが上がりきった時値
			uint levelUpValue = GetLevelTotalExp(m_NowLv + 1);

			//次レベルまでの経験値 = ゲージ最大値
            m_MaxExp = levelUpValue - levelLowValue;
		}

        //レベルアップが出来るようになる時暫定のゲージ最大値
        m_ActiveExpGauge.Init(m_NowExp, m_MaxExp);
	}

	/// <summary>
	/// 経験値ゲージ描画更新
	/// </summary>
	private void UpdateExpGuage()
	{
		//経験値ゲージ描画更新
		m_ActiveExpGauge.SetValue(m_NowExp);

		//最大の場合
		if (m_NowLv == m_MaxLv)
		{
			//経験値２テキスト
			m_ExpGaugeText.text = string.Format(TextCatalog.GetText(TXT_ID_EXP_FORMAT, string.Empty), m_NowExp, "-");
		}
		else
		{
			//経験値２テキスト
			m_ExpGaugeText.text = string.Format(TextCatalog.GetText(TXT_ID_EXP_FORMAT, string.Empty), m_NowExp, m_MaxExp);
		}

	}

	/// <summary>
	/// ネクストレベルまでに必要になる経験値の合計を返す
	/// </summary>
	/// <returns>必要な経験値合計</returns>
	/// <param name="nextLevel">Level.</param>
	private uint GetLevelTotalExp(uint nextLevel)
	{
		// Searches the whole card master list for the record that matches this card's rarity and
		// the given level, and returns its cumulative TotalExp. Gauge spans are differences
		// between two of these totals.
		List<CardData2> records = MasterDataTable<CardData2>.GetRecordList();

		CardData2 data = records.Find(record =>
		{
			if ((int)record.Rarity != m_CardRare)
				return false;

			if (record.Level != nextLevel)
				return false;

			return true;
		});

		if (data != null)
		{
			return data.TotalExp;
		}

		// When no record matches, the result is 0, so a level missing from the table counts as
		// needing no experience.
		return 0;
	}
}
