/*
 * Fills one raid ranking row from a RaidRankingEntry and loads its card thumbnail in the
 * background. Init sets the name, level and points. Ranks up to DISP_IMAGE_RANK show an atlas
 * sprite; any other rank shows text. The own row gets its own back and arrow colours. The
 * thumbnail is instantiated on the first non-null Init and then reused. ResourceInit starts only
 * when the row is active in the hierarchy, so an inactive row keeps its previous thumbnail. It
 * waits for the entry's icon and binds the thumbnail only if the displayed entry still has the
 * same card id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メニュー：ランキングアイテム
/// </summary>
public class MenuRankingItem : MonoBehaviour
{
	// 定数
	private static readonly string DISP_IMAGE_NAME = "com_icon_rank_{0}";		// ランク画像表示名
	private static readonly string POINT_FORMAT = "coop_point_28";				// ポイント文字列フォーマット
	private static readonly string RANK_FORMAT = "coop_rank_dot_format";		// ランク表示用文字フォーマット
	private static readonly string RANKING_FORMAT = "coop_ranking_title";		// ランキング表示用文字フォーマット
	private static readonly string BASE_MY_COLOR = "#f0e6ffff";					// 基本色(自分用)
	private static readonly string BASE_OTHER_COLOR = "#ffe5bfff";				// 基本色(他プレイヤー用)
	private static readonly string ARROW_MY_COLOR = "#ae78ffff";				// 矢印色(自分)
	private static readonly string DEFAULT_COLOR = "#ffffffff";					// デフォルト色
	/// <summary>
	/// Ranks at or below this value use a sprite. Rank 2 loads "com_icon_rank_2", while rank 4 is
	/// shown as text.
	/// </summary>
	private static readonly int DISP_IMAGE_RANK = 3;							// 画像に変更するランク

	[Header("--順位テキスト")]
	[SerializeField] private Text m_RankText = default;
	[Header("--順位イメージ")]
	[SerializeField] private Image m_RankImage = default;
	[Header("--名前")]
	[SerializeField] private Text m_NameText = default;
	[Header("--レベル")]
	[SerializeField] private Text m_LvText = default;
	[Header("--ポイント")]
	[SerializeField] private Text m_PointText = default;
	[Header("--カードサムネ")]
	[SerializeField] private BattleCardThum m_Card = default;
	[Header("--カードサムネ親")]
	[SerializeField] private GameObject m_CardPare = default;
	[Header("--ランク表示のバック")]
	[SerializeField] private Image m_RankBackImage = default;
	[Header("--やじるし")]
	[SerializeField] private Image m_Arrow = default;
	[Header("--素材絵のアトラス")]
	[SerializeField] private UnityUIAtlas m_Atlas = default;
	
	// 変数
	private BattleCardThum m_CardThum = null;	// カードサムネ管理クラス
	private RaidRankingEntry m_Data = null;			// データクラス

	public void Init(RaidRankingEntry data,bool isUser)
	{
		// Cancels a ResourceInit still waiting from an earlier Init, so a reused row stops
		// tracking the previous entry's icon.
		StopAllCoroutines();
		// 結果がnullだったら
		if (data == null) 
		{
			// 名前とレベル、ポイントをブランクに
			m_NameText.text = string.Empty;
			m_LvText.text = string.Empty;
			m_PointText.text = string.Empty;
			m_RankText.text = string.Empty;
			// The thumbnail exists only after Init has once received data, so it may still be null
			// here.
			if (m_CardThum != null)
				m_CardThum.gameObject.SetActive(false);
			return;
		}

		// データセット
		m_Data = data;
		m_NameText.text = m_Data.UserName;
		// The level is inserted into the text from the RANK_FORMAT catalog key.
		m_LvText.text = string.Format(TextCatalog.GetText(RANK_FORMAT, string.Empty), m_Data.UserLevel);
		// Points go through GameHelper.FormatWithThousands before being placed into the
		// POINT_FORMAT text.
		m_PointText.text = string.Format(TextCatalog.GetText(POINT_FORMAT, string.Empty), GameHelper.FormatWithThousands(m_Data.Point));

		// ナンバーを表示
		if (m_Data.Rank <= DISP_IMAGE_RANK)
		{
			m_RankText.gameObject.SetActive(false);
			m_RankImage.gameObject.SetActive(true);
			// The sprite name is built from the rank number, so the atlas needs one sprite per
			// rank up to DISP_IMAGE_RANK.
			m_RankImage.sprite = m_Atlas.GetSprite(string.Format(DISP_IMAGE_NAME, m_Data.Rank));
		}
		else
		{
			m_RankText.gameObject.SetActive(true);
			m_RankImage.gameObject.SetActive(false);
			// Ranks above DISP_IMAGE_RANK are formatted with the same helper as points and shown
			// in the RANKING_FORMAT text.
			m_RankText.text = string.Format(TextCatalog.GetText(RANKING_FORMAT, string.Empty), GameHelper.FormatWithThousands(m_Data.Rank));
		}
		// 自分かどうかで色分け
		Color color = Color.white;
		// The own row gets BASE_MY_COLOR behind its rank, and other players get BASE_OTHER_COLOR.
		ColorUtility.TryParseHtmlString( isUser ? BASE_MY_COLOR : BASE_OTHER_COLOR, out color);
		m_RankBackImage.color = color;
		// The arrow gets the accent colour only for the own row; other rows use white.
		ColorUtility.TryParseHtmlString( isUser ? ARROW_MY_COLOR : DEFAULT_COLOR, out color);
		m_Arrow.color = color;

		// カードサムネがnullだったら
		if (m_CardThum == null)
		{
			// 生成
			m_CardThum = Instantiate<BattleCardThum>(m_Card);
			// 親にセット
			GameHelper.AttachAndReset(m_CardPare, m_CardThum.gameObject);
		}
		// アクティブだったら
		if (gameObject.activeInHierarchy)
		{
			// コルーチンスタート
			StartCoroutine(ResourceInit(data));
		}
	}

	/// <summary>
	/// 素材イメージのコルーチン
	/// </summary>
	/// <param name="data">データ</param>
	private IEnumerator ResourceInit(RaidRankingEntry data)
	{
		// アイコンがまだなければ非表示
		if (data.Icon == null)
		{
			// This hides the old card while the new icon is still missing, so a stale thumbnail
			// never sits beside new data.
			m_CardThum.gameObject.SetActive(false);
		}

		// アイコンが読み込まれるまで
		yield return new WaitUntil(() => data.Icon != null);

		// 表示中のデータと一致していたら
		if (data.CardId == m_Data.CardId)
		{
			// 素材をセット
			m_CardThum.Init(data.Icon, false, GameDataHub.GetCardCost(data.CardId), data.CardId, data.UserId, 0, (a, b) =>
			{
				// The tap callback forwards its two arguments to a screen transition, along with
				// ScreenId.MenuRanking.
				GameDataHub.TransitionToScreen(a, b, ScreenId.MenuRanking, null, null);
			},2,0,null);
			// When the card ids differ, the thumbnail is left untouched, and it stays hidden if it
			// was hidden above.
			m_CardThum.gameObject.SetActive(true);
		}
	}
}
