/*
 * Shows one page of an army correlation screen: the army's name, description and tinted crest, a
 * row of that army's character icons and, for the chosen character, a portrait, name, description,
 * favorite state and related-character icons. Init must run first to supply the raw event list,
 * the union master list and a lookup from character id to correlation data. DispUpdate then fills
 * the page for an index that must be valid in both lists. Icon objects are kept in two lists and
 * reused across pages, with unused ones hidden. Taps on the two icon groups come in through events
 * hooked up in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
///
/// 親要素
/// </summary>
public class MenuStoryCorrelationItem : MonoBehaviour
{

	#region variable
	#region Inspector variable
	
	[HeaderAttribute("--軍名"), SerializeField]
	private Text				m_ArmyName		= null;		// 武将の軍名
	[HeaderAttribute("--軍説明"), SerializeField]
	private Text				m_ArmyDesc		= null;		// 武将の軍説明
	[HeaderAttribute("--立ち絵"), SerializeField]
	private Image				m_CharaImage	= null;		// 武将の立ち絵
	[HeaderAttribute("--家紋"), SerializeField]
	private Image				m_CrestImage	= null;		// 自軍の家紋
	[HeaderAttribute("--お気に入りボタン画像"), SerializeField]
	private Image				m_FavoImage		= null;		// お気に入りボタンの画像
	[HeaderAttribute("--お気に入りボタン"), SerializeField]
	private Button				m_ButtonFavo	= null;		// お気に入りボタン
	[HeaderAttribute("--キャラアイコン"), SerializeField]
	private CharaIcon			m_CharaIcon		= null;		// 自軍戦艦アイコンオブジェクト
	[HeaderAttribute("--自軍アイコン親"), SerializeField]
	private MenuButtonGroup		m_CharaIconPare = null;		// 自軍戦艦アイコン格納親
	[HeaderAttribute("--------------------")]
	[HeaderAttribute("--武将名"), SerializeField]
	private Text				m_CharaName		= null;		// 武将の武将名
	[HeaderAttribute("--武将説明"), SerializeField]
	private Text				m_CharaDesc		= null;		// 武将の武将説明
	[HeaderAttribute("--関連武将アイコン親"), SerializeField]
	private MenuButtonGroup		m_RelationIconPare = null;	// 関連戦艦アイコン格納親
	[HeaderAttribute("--プロフィールRoot"), SerializeField]
	private GameObject			m_ProfileRoot	= null;		// プロフィールのルート
	[HeaderAttribute("--関連武将Root"), SerializeField]
	private GameObject			m_RelationRoot	= null;		// 関連武将のルート
	[HeaderAttribute("--プロフィールボタン"), SerializeField]
	private Image				m_ButtonProfileImage = null;// プロフィールボタンの画像
	[HeaderAttribute("--関連武将ボタン"), SerializeField]
	private Image				m_ButtonRelatioImage = null;// 関連武将ボタンの画像
	[HeaderAttribute("--プロフィールボタンコンポーネント"), SerializeField]
	private Button				m_ButtnProfile	= null;		// プロフィールボタンのコンポーネント
	[HeaderAttribute("--関連武将ボタンコンポーネント"), SerializeField]
	private Button				m_ButtonRelation = null;	// 関連武将ボタンのコンポーネント
	[HeaderAttribute("--共通アトラス"), SerializeField]
	private UnityUIAtlas		m_CommonUIAtlas = null;		// キャラアイコン・軍アイコン用アトラス
	#endregion
	#region public 変数
	#endregion

	#region private 変数
	/// <summary>
	/// Filled with ResultExp padded to three digits, so a value of 7 gives "com_symbol_007".
	/// </summary>
	private static readonly string CREST_FORMAT = "com_symbol_{0}";
	/// <summary>
	/// The crest takes the union's main color but this alpha, so it is drawn faintly.
	/// </summary>
	private static readonly float CREST_ALPHA = 0.1f;
	private static readonly string BUTTON_FORMAT = "com_btn_tab_{0}";
	/// <summary>
	/// A TextCatalog key. DispUpdate passes the union name without its last character as {0} and
	/// that last character alone as {1}.
	/// </summary>
	private static readonly string UNION_FORMAT = "correlation_union_format"; // {0}={1} 家名の軍名をフォーマット化する

	/// <summary>
	/// Indexed by page in step with m_UnionMasterList.
	/// </summary>
	private List<EventResponse> m_DataList = null; // 軍、武将の生データ
	private List<CharaIcon> m_CorreIconList = new List<CharaIcon>(); // 関連する武将のアイコン
	private List<CharaIcon> m_UnionIconList = new List<CharaIcon>(); // ギルド所属武将のアイコン
	private List<UnionData> m_UnionMasterList = new List<UnionData>(); // ギルドのマスタデータ
	/// <summary>
	/// Set by ChangeChara. FavoChanged, OnClickFavo and OnClickRelationChara read it, so a
	/// character must be chosen before they run.
	/// </summary>
	private MenuStoryCorrelation.CharaCorrelationData m_NowCharaData = null;
	private int m_PageIndex = 0; // 軍の何番目のデータか
	/// <summary>
	/// Set by Init and called with both army character ids and related helper ids.
	/// </summary>
	private System.Func<uint,MenuStoryCorrelation.CharaCorrelationData> m_GetCharaData = null; // キャラデータが保存されている参照渡し

	#endregion
	#endregion

	#region Unity標準関数
	/// <summary>
	/// Both groups raise their click event with an int that the handlers use as an index into
	/// m_UnionIconList or into Correlations.
	/// </summary>
	void Start()
	{
		m_RelationIconPare.onClickEvent += OnClickRelationChara;		// イベントの呼び出しを受けるように変更
		m_CharaIconPare.onClickEvent	+= OnClickMyChara;				// イベントの呼び出しを受けるように変更
	}
	#endregion
	
	#region public関数
	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(List<EventResponse> _data, List<UnionData> _unionList, System.Func<uint,MenuStoryCorrelation.CharaCorrelationData> _getData)
	{
		m_DataList = _data;
		m_UnionMasterList = _unionList;
		m_GetCharaData = _getData;
	}

	/// <summary>
	/// 更新
	/// </summary>
	public void DispUpdate(int _pageIndex)
	{
		// With no union master data the page is left as it was, and m_PageIndex is not updated.
		if (ArrayUtility.IsNullOrEmpty<UnionData>(m_UnionMasterList))
			return;

		m_PageIndex = _pageIndex;
		// 軍単位の更新
		m_ArmyName.text		= string.Format(TextCatalog.GetText(UNION_FORMAT, string.Empty), 
			m_UnionMasterList[m_PageIndex].Name.Substring(0, m_UnionMasterList[m_PageIndex].Name.Length - 1),
			m_UnionMasterList[m_PageIndex].Name.Substring(m_UnionMasterList[m_PageIndex].Name.Length - 1, 1));
		m_ArmyDesc.text		= m_UnionMasterList[m_PageIndex].Description;
		m_CrestImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(CREST_FORMAT, m_DataList[m_PageIndex].ResultExp.ToString("000")));
		m_CrestImage.color	= new Color(m_UnionMasterList[m_PageIndex].MainColor.r, m_UnionMasterList[m_PageIndex].MainColor.g, m_UnionMasterList[m_PageIndex].MainColor.b, CREST_ALPHA);
		// Each page refresh opens the related-character tab, without playing a sound.
		OnClickRelation(false);
		// 自軍
		UnionCharaIconCreate();
		// 初期化
		int num = 0;
		// Index 0 picks the army's first character, so every page needs at least one.
		// OnClickMyCharaInit highlights that icon and runs ChangeChara a second time.
		ChangeChara(num);
		OnClickMyCharaInit(num);
	}

	/// <summary>
	/// 自軍のアイコン作成
	/// </summary>
	private void UnionCharaIconCreate()
	{
		// Icons already in the list are reused by position, and new ones are created only past its
		// end. Each icon is passed a fixed status of 3.
		for (int i = 0; i < m_DataList[m_PageIndex].Characters.Count; i++)
		{
			CharaIcon c = null;
			if (i < m_UnionIconList.Count)
			{
				c = m_UnionIconList[i];
			}
			else
			{
				c = Instantiate(m_CharaIcon) as CharaIcon;
				GameHelper.AttachAndReset(m_CharaIconPare.gameObject, c.gameObject);
				m_UnionIconList.Add(c);
			}
			c.Init(i, m_GetCharaData(m_DataList[m_PageIndex].Characters[i].CharacterId).IconSprite, m_UnionMasterList[m_PageIndex], 3);
			c.gameObject.SetActive(true);
		}
		// Hides group contents past this army's count. For example, showing 5 characters after 7
		// hides indices 5 and 6.
		for (int i = m_DataList[m_PageIndex].Characters.Count; i < m_CharaIconPare.contentsCount; i++)
		{
			m_CharaIconPare.GetContent(i).gameObject.SetActive(false);
		}
		m_CharaIconPare.ResetChildReference();
	}

	/// <summary>
	/// 武将情報の更新
	/// </summary>
	void ChangeChara(int _index)
	{
		// 選択された武将のデータ更新
		m_NowCharaData = m_GetCharaData(m_DataList[m_PageIndex].Characters[_index].CharacterId);
		// 武将の詳細情報更新
		m_CharaImage.sprite = m_NowCharaData.StandSprite;
		m_CharaName.text	= m_NowCharaData.Master.CharaName;
		m_CharaDesc.text	= m_NowCharaData.Master.CharaDescription;
		FavoChanged();
		// 関連艦
		for (int i = 0; i < m_NowCharaData.Correlations.Count; i++)
		{
			CharaIcon c = null;
			if (m_CorreIconList.Count > i)
			{
				c = m_CorreIconList[i];
				c.gameObject.SetActive(true);
			}
			else
			{
				c = Instantiate(m_CharaIcon) as CharaIcon;
				GameHelper.AttachAndReset(m_RelationIconPare.gameObject,	c.gameObject);
				m_CorreIconList.Add(c);
			}
			MenuStoryCorrelation.CharaCorrelationData charaData = m_GetCharaData(m_NowCharaData.Correlations[i].HelperId);
			// UnionId is treated as 1-based, so union id 1 uses m_UnionMasterList[0]. The related
			// icon also receives that correlation's Status.
			c.Init(i, charaData.IconSprite, m_UnionMasterList[(int)charaData.Master.UnionId - 1], m_NowCharaData.Correlations[i].Status);
		}
		m_RelationIconPare.ResetChildReference();
		// Reused icons beyond the current correlation count stay in the list but are hidden.
		for (int i = m_NowCharaData.Correlations.Count; i < m_CorreIconList.Count; i++)
		{
			m_CorreIconList[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 表示しなくても良いオブジェクトの機能を無効にする
	/// </summary>
	public void FavoChanged()
	{
		// The favorite mark shows only for the character stored in GameDataHub.Region, and the
		// button is disabled in that case, so exactly one of the two is active.
		m_FavoImage.enabled		= (m_NowCharaData.Master.CharaId == GameDataHub.Region);
		m_ButtonFavo.enabled	= !(m_NowCharaData.Master.CharaId == GameDataHub.Region);
	}
	/// <summary>
	/// お気に入りにするボタンを選択した
	/// </summary>
	public void OnClickFavo()
	{
		// If the character is already the favorite, nothing happens: no sound and no request.
		if (m_FavoImage.enabled)
			return;

		SoundManager.PlaySE(1u, false);
		Hashtable request = new Hashtable();
		request["mstCharaID"] = m_NowCharaData.Master.CharaId;
		Api.Request("correlation/favoriteChara", request,
			(res) =>
			{
				// Local favorite state changes only in the success callback, after the server
				// accepts the request.
				GameDataHub.Region = m_NowCharaData.Master.CharaId;
				FavoChanged();
			}, null);
	}

	/// <summary>
	/// ギルド武将を初回タップしたとき
	/// </summary>
	/// <param name="_num"></param>
	public void OnClickMyCharaInit(int _num)
	{
		for (int i = 0; i < m_UnionIconList.Count; i++)
			m_UnionIconList[i].SetSellect(i == _num);
		ChangeChara(_num);
	}
	/// <summary>
	/// ギルド艦を選択した
	/// </summary>
	public void OnClickMyChara(int _num)
	{
		SoundManager.PlaySE(1u, false);
		for (int i = 0; i < m_UnionIconList.Count; i++)
			m_UnionIconList[i].SetSellect(i == _num);
		ChangeChara(_num);
	}
	/// <summary>
	/// 関連武将を選択した
	/// </summary>
	/// <param name="_num"></param>
	public void OnClickRelationChara(int _num)
	{
		SoundManager.PlaySE(1u, false);
		// Status 2 is changed to 3 in the local data before the request is sent, whatever the
		// result. The icon shows the new status the next time ChangeChara re-initializes it.
		if (m_NowCharaData.Correlations[_num].Status == 2)
		{// 未読だったら
			m_NowCharaData.Correlations[_num].Status = 3;
		}
		Hashtable request = new Hashtable();
		// The correlation's OwnerId is sent as the correlation id.
		request["mstCorrelationID"] = m_NowCharaData.Correlations[_num].OwnerId;
		Api.Request("correlation/readCorrelation", request,
			(res) =>
			{
				CorrelationDialog param = new CorrelationDialog(res);
				// When the popup's callback runs, the screen fades out and the main story select
				// menu loads, with the popup's union id passed under "select_army_id".
				PopupManager.ShowPopupCorreiationRead(param, () =>
				{
					Dictionary<string, object> _data = new Dictionary<string, object>();
					_data.Add("select_army_id", param.UnionId);
					ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, _data, true); });
				});
			}, null);
	}

	/// <summary>
	/// プロフィールを選択した
	/// </summary>
	public void OnClickProfile()
	{
		SoundManager.PlaySE(1u, false);
		// Selects the "on" and "off" sprites for the two tabs. The active tab's button is disabled
		// so it cannot be pressed again, and only its root is shown.
		m_ButtonProfileImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "on"));
		m_ButtonRelatioImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "off"));
		m_ButtnProfile.enabled = false;
		m_ButtonRelation.enabled = true;
		m_ProfileRoot.SetActive(true);
		m_RelationRoot.SetActive(false);
	}
	/// <summary>
	/// 関連武将を選択した
	/// </summary>
	public void OnClickRelation(bool isSound = true)
	{
		// DispUpdate passes false so that a page refresh makes no sound, while a button tap uses
		// the default true.
		if (isSound)
		{
			SoundManager.PlaySE(1u, false);
		}
		m_ButtonProfileImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "off"));
		m_ButtonRelatioImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "on"));
		m_ButtnProfile.enabled		= true;
		m_ButtonRelation.enabled	= false;
		m_ProfileRoot.SetActive(false);
		m_RelationRoot.SetActive(true);
	}
	#endregion

}
