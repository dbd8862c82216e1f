/*
 * Shows the story list for one card. Init reads the incoming parameters, sets up the common header
 * and requests the card's story list. The response coroutine fills the list, the name, the
 * affection score and the crest, loads the card art and, for rarity 2, the sub-character icons,
 * then fades the screen in. Picking a story sends a second request and passes its script, rewards
 * and return data to the Story scene, downloading voice data first when needed. Sprite keys
 * gathered while loading, and the cloned icons, are released in OnExit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuCardStory : BaseMenu {
	private static readonly string CRESTFORMAT = "com_symbol_{0}";
	private static readonly string NICKNAMEFORMAT = "cardstory_nickname";
	private static readonly string NAMEFORMAT = "cardstory_name";
	private static readonly string TITLE = "cardstory_title";

	[SerializeField][Header("--親愛パーセントテキスト")]private Text m_PersonalText;
	[SerializeField][Header("親愛パーセントテキスト小数点")]private Text m_PersonalPointText;
	[SerializeField][Header("--キャラ名テキスト")]private Text m_CardName;
	[Header("--無限ストーリー")][SerializeField] private ItemListCreator m_List;
	[SerializeField][Header("--リスト表示アイテム")] private RectTransform m_ListItem;
	[SerializeField][Header("--カードイメージ")]private Image m_CardImage;		// カードの画像.
	[SerializeField][Header("--ミニキャラアイコン")]private Image m_MiniIconImage;	// ミニキャラアイコン

	[SerializeField][Header("--家紋")]private Image m_Crest;
	[SerializeField][Header("--共通アトラス")]private UnityUIAtlas m_CommonAtlas;


	[SerializeField][Header("--ボタン管理")]private MenuButtonGroup m_ButtonGroup;
	[SerializeField][Header("--交流オブジェ")]private GameObject m_SkinShipObj;

	/// <summary>
	/// Card image position is chosen in APISuccsses: rarity 2 cards use S_CHARA_POS, all others
	/// CHARA_POS.
	/// </summary>
	private static readonly Vector3 S_CHARA_POS = new Vector3(-460f, -70f, 0f);
	private static readonly Vector3 CHARA_POS = new Vector3(-408f, 0f, 0f);

	/// <summary>
	/// Cloned mini icons, indexed like SubCharaIds; slot 0 stays empty because index 0 reuses the
	/// scene's own m_MiniIconImage, so OnExit destroys only clones.
	/// </summary>
	private GameObject[] m_IconList;

	void Start(){
		// The group's child references are refreshed later by the callback passed to m_List.Init,
		// once the list finishes.
		m_ButtonGroup.onClickEvent += OnClickStory;
	}

	private CardInfo2 m_Data;
	private uint m_SelectCardID = 0;
	/// <summary>
	/// Keys of every sprite loaded by this screen, released together in OnExit.
	/// </summary>
	List<ulong> m_uKeyList = new List<ulong>();
    UnitCard m_CardParam = null;
    int m_BackCardStatusFlg = 0;
    private ScreenId m_BackMenu;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init (hash);
		CommonUI.SetButtonLayout (CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle (CommonUI.ContentTab.Story, TextCatalog.GetText(TITLE, string.Empty));
		CommonUI.ShowHome ();

		//カード選択から来た場合
		if (hash.ContainsKey ("selected_card_param")) {
            m_CardParam = (UnitCard)hash["selected_card_param"];
            m_SelectCardID = m_CardParam.MstCardId;
		} else if (hash.ContainsKey ("selected_card_id")) {
			m_SelectCardID = (uint)hash ["selected_card_id"];
		}

		//カードステータスから来た場合
		if (hash.ContainsKey ("back_cardStatusFlg")) {
			m_BackCardStatusFlg = (int)hash ["back_cardStatusFlg"];
		}
        // Defaults to the card selection screen when no back menu is supplied.
        m_BackMenu = ParamReader.ReadOrDefault<ScreenId>(hash, "back_menu", ScreenId.CardSelectBase);
		m_SkinShipObj.SetActive (m_CardParam != null);

		//API送信
		Hashtable postData = new Hashtable ();
		postData ["mstCardID"] = m_SelectCardID;
		// If neither key was given, m_SelectCardID stays 0 and that ID is looked up as is.
		CardData item = MasterDataTable<CardData>.GetRecord(m_SelectCardID.ToString ());
		postData ["cardNo"] = item.CardNo;

		// Only a success callback is given; the coroutine starts on success.
		Api.Request ("story/cardStoryList", postData,(obj)=>{
			StartCoroutine(APISuccsses(obj));
		}, null);
	}

	//レスポンス受取
	IEnumerator APISuccsses(object _result){
		m_Data = new CardInfo2(_result);
		// Item count equals the number of stories, and OnUpdateItem binds each row to the story at
		// the same index.
		m_List.Init (m_Data.CardStories.Count, m_ListItem, OnUpdateItem,()=> {
			//公開処理
			m_ButtonGroup.ResetChildReference();
		}, true);

		// Without a nickname only the name fills the name format; otherwise nickname and name both
		// fill the nickname format.
		m_CardName.text = string.IsNullOrEmpty(m_Data.Nickname) ? string.Format(TextCatalog.GetText(NAMEFORMAT, string.Empty), m_Data.Name) : string.Format(TextCatalog.GetText(NICKNAMEFORMAT, string.Empty), m_Data.Nickname,m_Data.Name);
		// Score is split into integer and fraction texts: 87.5 gives "87." here, and below the
		// fraction 0.5, rounded to two places and multiplied by ten, gives 5.
		m_PersonalText.text = Mathf.FloorToInt(m_Data.PersonalScore).ToString() + ".";
		//小数点
		m_PersonalPointText.text = (Math.Round((double)(m_Data.PersonalScore - (int)m_Data.PersonalScore), 2, MidpointRounding.AwayFromZero) * 10d) + TextKeys.KNDEFDGLJEE;

		bool IsS = m_Data.Rarity == 2;
		m_MiniIconImage.enabled = IsS;

		CharaRecord item = MasterDataTable<CharaRecord>.GetRecord (m_Data.CharaId.ToString ());
		// UnionId is padded to three digits, so 7 becomes com_symbol_007.
		m_Crest.sprite = m_CommonAtlas.GetSprite (string.Format (CRESTFORMAT, item.UnionId.ToString("000")) );

		// Waits for the card art to load before positioning it and loading the icons.
		yield return StartCoroutine (SpriteLoader.LoadCardSprite (m_Data.UserCardId, (key, handle, sprite) => {
			m_uKeyList.Add(key);
			m_CardImage.sprite = sprite;
		}));
		// キャラ画像
		m_CardImage.transform.localPosition = IsS ? S_CHARA_POS : CHARA_POS;

		if(IsS)
		{
			m_IconList = new GameObject[m_Data.SubCharaIds.Count];
			//アイコンを配置
			for (int i = 0; i < m_Data.SubCharaIds.Count; i++)
			{
				// A zero ID leaves its m_IconList slot null.
				if (m_Data.SubCharaIds [i] == 0) {
					//IDが指定されていなかったらスキップ
					continue;
				}
				Image icon = m_MiniIconImage;
				// The first icon reuses the template image; later ones are cloned under the same
				// parent and tracked so OnExit can destroy them.
				if (i > 0) {
					icon = GameObject.Instantiate (m_MiniIconImage);
					//アイコン複製
					GameHelper.AttachAndReset (m_MiniIconImage.transform.parent, icon.transform);
					m_IconList[i] = icon.gameObject;
				}
				icon.enabled = true;
				//アイコンロード
				yield return StartCoroutine (SpriteLoader.LoadIconSprite(m_Data.SubCharaIds [i], (key, handle, sprite) => {
					icon.sprite = sprite;
					m_uKeyList.Add(key);
				}));
			}
		}

		// Fades in only after every sprite has loaded.
		ScreenManager.FadeIn ();
	}

	void OnUpdateItem (int num, GameObject obj) {
		MenuCardStoryItem item = obj.GetComponent<MenuCardStoryItem> ();
		item.Init(num, m_Data.CardStories[num]);
	}

	void OnClickStory(int _num){
		SoundManager.PlaySE (2u);
		//秘蔵化API送信
		Hashtable postData = new Hashtable ();
		postData ["cardNo"] = m_Data.CardNo;
		postData ["mstCardStoryID"] = m_Data.CardStories [_num].CardStoryId;
		postData ["masterVersion"] = GameDataHub.MaxSlots;
		Api.Request ("story/selectCard", postData,(obj)=>{
			ObjectReader PaynowResult = new ObjectReader(obj);
			// Data for the next scene is built inside the fade-out callback.
			ScreenManager.FadeOut (()=> {
                SoundManager.StopBGM(false);
				//次画面の情報
				Dictionary<string,object> hash = new Dictionary<string, object>();
				hash.Add("story_name", PaynowResult.GetValue<string>("scriptName"));
				hash.Add("back_menu", ScreenId.MenuCardStorySelect);
				hash.Add("first_rewards", PaynowResult.GetObjectList<RewardPresentData>("rewardDataList", null));
				hash.Add("type", StoryScene.StoryCategory.CARD);
				hash.Add("story_id", m_Data.CardNo);
				// 戻り先に渡すデータ.
				Dictionary<string, object> backData = new Dictionary<string, object>();
				// 選択されていたカード.
				if(m_CardParam != null)
				{
                    backData.Add("selected_card_param", m_CardParam);
				}
				// 選択されていたカードID.
				if(m_SelectCardID != 0)
				{
					backData.Add("selected_card_id", m_SelectCardID);
				}
				hash.Add("back_data", backData);

				//ボイスの音声データ一覧をDLしてStoryへ行く。
				MenuState voiceData = new MenuState(PaynowResult.GetValue<object>("voiceDownloadData"));
				// If the callback reports true, the download scene opens with the story
				// parameters; otherwise Story loads directly.
				AssetLoader.EnsureVoiceAvailable (voiceData, (bEndDownload) => {
					if(bEndDownload)
					{
						//DL完了後
						AssetLoader.OpenDownloadScene(voiceData, SceneName.Story, hash);
					}
					else
					{
						//通常遷移
						UnitySceneManager.LoadScene(SceneName.Story, hash, true);
					}
				});
			});
		}, null);
	}

	/// <summary>
	/// 交流画面に行く
	/// </summary>
	public void OnClickSkinship(){
		SoundManager.PlaySE (2u);

		Dictionary<string, object> hash = new Dictionary<string, object>();
		// m_CardParam is null when the screen was opened with only an ID.
		hash.Add("userCardParamData", m_CardParam);
		ScreenManager.FadeOut (() => {
			UnitySceneManager.LoadMenu (ScreenId.SkinShipCardStatus, hash, true);
		});
	}

	/// <summary>
	/// 戻るが押された時
	/// </summary>
	protected override void OnBack (){
		base.OnBack ();

		Dictionary <string,object> hash = new Dictionary<string,object>();
		// Returns in card-story selection mode, passing on the card-status flag received in Init,
		// or 0 if none was given.
		hash.Add ("type", CardSelectBase.CardSelectKind.CardStory);
		hash.Add("back", ScreenId.StoryMenuSelect);
		hash.Add ("back_cardStatusFlg",m_BackCardStatusFlg);
		ScreenManager.FadeOut (()=> {
			UnitySceneManager.LoadMenu(m_BackMenu, hash, false);
		});
	}

	public override void OnExit(){
		base.OnExit ();

		// Frees each sprite key gathered during loading.
		foreach (var key in m_uKeyList) {
			SpriteLoader.ReleaseResource2(key);
		}

		if (m_IconList != null) {
			for (int i = 0; i < m_IconList.Length; i++) {
				GameObject.Destroy(m_IconList[i]);
			}
		}

		// Restores the button layout changed in Init.
		CommonUI.SetDefaultButtonLayout ();
	}
}
