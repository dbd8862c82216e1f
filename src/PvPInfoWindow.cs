/*
 * Fills a player or enemy info panel from a DataRecord: user name, rank label and value, and a
 * total-power label with a formatted number. Label texts come from TextCatalog keys. Only the
 * frame sprite depends on which side the panel shows.
 */
using UnityEngine;
using UnityEngine.UI;

//------------------------------
// インフォメーションのウィンドウ
//------------------------------
public class PvPInfoWindow : MonoBehaviour
{
    #region 定数.
    private const string TEXT_KEY_RANK       = "status_rank";           // RANK.
    private const string TEXT_KEY_TOTALPOWER = "status_total_power";    // 総合力.

    private const string TEXT_KEY_CAMMA_FORMAT = "result_reward_cammaformat";

    private const string FrameName = "com_list_base"; // 自分のフレームアトラス名.
    #endregion

    #region パブリック変数
    [SerializeField]
    private UnityUIAtlas m_Atlas;
    [SerializeField]
    private Image        m_Frame; // フレーム.
    [SerializeField]
    private Text         m_TextUserName;    // ユーザーネーム.
    [SerializeField]
    private Text         m_TextRank;        // ランク.
    [SerializeField]
    private Text         m_TextRankPoint;   // ランクポイント.
    [SerializeField]
    private Text         m_TextTotalPower;  // 総合力.
    [SerializeField]
    private Text         m_TextTotalPowerPoint; // 総合力数値.
    #endregion

    /// <summary>
    /// 初期化.
    /// </summary>
    public void Init( DataRecord data, MenuPvPBattleConfirm.ConfirmKind playerEnemye)
    {
        // Only the Player kind swaps the frame. For any other kind the current sprite stays, so an
        // instance that was first set up as Player keeps the player frame if it is set up again
        // for the enemy.
        if (playerEnemye == MenuPvPBattleConfirm.ConfirmKind.Player )
        {
            // 自分するとき.
            m_Frame.sprite = m_Atlas.GetSprite(FrameName);
        }
        
        m_TextUserName.text     = data.UserName;    // ユーザー名
        m_TextRank.text         = TextCatalog.GetText(TEXT_KEY_RANK , string.Empty);    // 文字列設定.
        m_TextRankPoint.text    = data.Level.ToString();           // ランクポイント.
        m_TextTotalPower.text   = TextCatalog.GetText(TEXT_KEY_TOTALPOWER, string.Empty);   // 文字列設定.
        // The catalog text for this key is used as the format string, and the deck's total power
        // is its single argument.
        m_TextTotalPowerPoint.text = string.Format(TextCatalog.GetText(TEXT_KEY_CAMMA_FORMAT, string.Empty), data.Deck.TotalPower); // 総合力,
    }
}
