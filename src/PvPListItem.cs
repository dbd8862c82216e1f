/*
 * Fills one opponent row of a PvP list from a BattleDataLoader: texts, a cloned card thumbnail for
 * the deck's first card, and a result badge. When BattleState is win or lose, the row is shown as
 * already fought: the badge is shown, its Button is disabled, texts and separator fade to half
 * alpha, the rank texts move left and the separator widens. Any other state hides the badge and
 * leaves the row clickable.
 */
using UnityEngine;
using UnityEngine.UI;


// -----------------------------
// PVPリストアイテムｂ
// -----------------------------
public  class PvPListItem : MonoBehaviour
{
    #region 列挙型.
    /// <summary>
    /// 勝ち負け表示リソース.
    /// </summary>
    private enum PvPResult
    { 
        /// <summary>
        /// These values are cast directly from BattleState and used as indexes into
        /// IssuLabelImageName, so the two must stay in the same order.
        /// </summary>
        eNon  = 0,
        eWin  = 1,  //リザルト：HUD　-　勝利
        eLose = 2,  //リザルト：HUD　-　敗北
    }
    #endregion

    #region 定数.
    /// <summary>
    /// Init reads only entries 1 and 2. State 0 never reaches the lookup, because that case hides
    /// the badge.
    /// </summary>
    private static readonly string[] IssuLabelImageName =
    {
        string.Empty,//eNon
        "pvp_icon_victory",//eWin
        "pvp_icon_lose",//eLose
    };

    private const string TEXT_KEY_TOTALPOWER = "status_total_power";    // 総合力.
    private const string TEXT_KEY_RANK = "status_rank";                 // ランク.

    private const string TEXT_KEY_TOTALPOWER_FORMAT = "result_reward_cammaformat";  // 総合力フォーマット

    private const float fAlredyAlpha = 0.5f;            // アルファ.
    /// <summary>
    /// This is added to the current x of both rank texts. If Init runs twice on the same fought
    /// row, they move twice, for example by -223.2 in total.
    /// </summary>
    private const float fAlredyImgSlidePosX = -111.6f;  // ずらし量.
    private const float fAlredySeparaterWitdth = 357.3f;// 仕切り線.
    #endregion


    #region インスペクタ変数
    [SerializeField,Header("--アトラス")]
    private UnityUIAtlas m_Atlas;  // アトラス.
	[Header("--アイコン")]
    [SerializeField]
    private BattleCardThum m_Card;
    [Header("--アイコントランス")]
    [SerializeField]
    private Transform m_CardParent;
	[Header("--ユーザー名")]
    [SerializeField]
    private Text m_TxtUserName;
	[SerializeField,Header("--Rank")]
    private Text m_TxtRank;
    [Header("--Rank数値")]
    [SerializeField]
    private Text m_TxtRankPoint;
    [Header("--総合力テキスト")]
    [SerializeField]
    private Text m_TxtTotal;
    [SerializeField,Header("--総合力数値")]
    private Text m_TxtTotalPoint;
	[Header("--勝ち負け")]
    [SerializeField]
    private Image m_ImgResult;      // 表示物.
	
    [SerializeField,Header("仕切り線")]
	private Image m_Ceparator;//仕切り線

    [SerializeField, Header("ボタン")]
    private MenuButtonContents m_Button;
	#endregion

    /// <summary>
    /// 初期化.
	/// PVP対戦相手情報を表示する.
    /// </summary>
	//PVP相手のデータ
    public void Init(BattleDataLoader _pvpEnemyData, Sprite _card, int num )
	{
        m_Button.buttonNum = num;   // ボタン外の判定のためのナンバー設定

        m_TxtTotal.text      = TextCatalog.GetText(TEXT_KEY_TOTALPOWER, string.Empty);    // 総合力テキスト設定.
        m_TxtUserName.text   = _pvpEnemyData.EnemyUserName;        // ユーザー名.
        m_TxtRank.text       = TextCatalog.GetText(TEXT_KEY_RANK, string.Empty);     // ランク.

        m_TxtRankPoint.text  = _pvpEnemyData.RecordLevel.ToString();     // ランクポイント.
        m_TxtTotalPoint.text = string.Format(TextCatalog.GetText(TEXT_KEY_TOTALPOWER_FORMAT, string.Empty), _pvpEnemyData.Deck.TotalPower ); // 総合力.

        // カード設定.
        BattleCardThum card = Instantiate(m_Card);  // 複製.
        GameHelper.AttachAndReset(m_CardParent, card.transform); // 親のカードスペースに設定.
        // Card id and cost both come from CardIds[0], so the deck needs at least one card id. The
        // remaining arguments are fixed.
        card.Init(_card, true, GameDataHub.GetCardCost(_pvpEnemyData.Deck.CardIds[0]), _pvpEnemyData.Deck.CardIds[0], 0u, 0, null, 1, 0, null); // カードTHUM初期化.


        switch ((PvPResult)( _pvpEnemyData.BattleState ) )
        {
            case PvPResult.eWin:  // 勝ち.
            case PvPResult.eLose: // 負け.
                // Only states 1 and 2 reach this line, and both index inside the three-entry
                // array.
                m_ImgResult.sprite = m_Atlas.GetSprite(IssuLabelImageName[(int)_pvpEnemyData.BattleState]); // 勝ち負けの画像設定.
                m_ImgResult.gameObject.SetActive(true); // アクティブ.
                // Only the Button component is disabled. The GameObject and m_Button stay active.
                base.gameObject.GetComponent<Button>().enabled = false;  // 押させない場合
               
                //アルファ値をセット
                m_TxtUserName.color = new Color(m_TxtUserName.color.r, m_TxtUserName.color.g, m_TxtUserName.color.b, fAlredyAlpha);
                // Each color keeps its RGB and sets alpha to exactly 0.5, so repeated calls do not
                // fade it further, unlike the position shift below.
                m_TxtRank.color = new Color(m_TxtRank.color.r, m_TxtRank.color.g, m_TxtRank.color.b, fAlredyAlpha);
                m_TxtRankPoint.color = new Color(m_TxtRankPoint.color.r, m_TxtRankPoint.color.g, m_TxtRankPoint.color.b, fAlredyAlpha);
                m_TxtTotal.color = new Color(m_TxtTotal.color.r, m_TxtTotal.color.g, m_TxtTotal.color.b, fAlredyAlpha);
                m_TxtTotalPoint.color = new Color(m_TxtTotalPoint.color.r, m_TxtTotalPoint.color.g, m_TxtTotalPoint.color.b, fAlredyAlpha);
                m_Ceparator.color = new Color(m_Ceparator.color.r, m_Ceparator.color.g, m_Ceparator.color.b, fAlredyAlpha);

                //位置をずらす
                m_TxtRank.transform.localPosition = new Vector3(m_TxtRank.transform.localPosition.x + fAlredyImgSlidePosX, m_TxtRank.transform.localPosition.y, m_TxtRank.transform.localPosition.z);
                // Both rank texts move by the same offset, for example x 200 becomes 88.4. The
                // user name and total-power texts stay where they are.
                m_TxtRankPoint.transform.localPosition = new Vector3(m_TxtRankPoint.transform.localPosition.x + fAlredyImgSlidePosX, m_TxtRankPoint.transform.localPosition.y, m_TxtRankPoint.transform.localPosition.z);
                //横も伸ばす
                RectTransform number = m_Ceparator.GetComponent<RectTransform>();
                // Width is set to an absolute value with the height kept, so repeating this has no
                // further effect.
                number.sizeDelta = new Vector2(fAlredySeparaterWitdth, number.sizeDelta.y);

                break;

            default:
                // Nothing here restores alpha, position, separator width or the Button, so a row
                // reused after a win or lose state keeps those changes.
                m_ImgResult.gameObject.SetActive(false);    // 勝ち負け無し.
                break;
        }
	}

}
