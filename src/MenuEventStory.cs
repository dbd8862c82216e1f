/*
 * Fetches the event stories open for the event named in the init hash, shows the first entry's
 * synopsis and period, and shows a key visual for co-op events. It loads one banner sprite for
 * each distinct list image and then fills a scrolling list. Tapping an item asks the server to
 * select that story, then fades out and opens the story scene, going through a voice download
 * scene first when one is needed. The event ID, type and back flag read in Init are passed to the
 * story scene as back data, so coming back here can rebuild the same request. Every sprite key
 * that is loaded is collected so that OnExit can release it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

#region MenuEventStory
/////////////////////////////////////////////////////////
/// <summary>
/// MenuEventStory
/// </summary>
public class MenuEventStory : BaseMenu{
	private const string TXT_KEY_TITLE				= "eventstory_title";	//!< タイトル(未使用)
	private const string TXT_KEY_SYNOPSIS			= "eventstory_synopsis";//!< あらすじ (未使用)
	private const string TXT_KEY_ERROR_TITLE		= "eventstory_error_title";	//!< 通信エラータイトル
	private const string TXT_KEY_ERROR_STORY_NON	= "eventstory_error_story_non";	//!< 開放中のイベントストーリーがない場合
	private const string TXT_KEY_ERROR_EVENT_GET	= "eventstory_error_event_get";	//!< イベントストーリの取得に失敗した場合
	[Header("--無限ストーリー")]
	[SerializeField] private ItemListCreator m_List;				//!< イベントリスト 

	[SerializeField, Header("--リスト表示アイテム")]
	private RectTransform m_ListItem;				//< リスト表示アイテム

	[Header("--キービジュアルイメージ")]
	[SerializeField] private Image m_KeyImage;

	[SerializeField, Header("--あらすじ")]
	private Text m_DescText;
	[SerializeField, Header("--期間")]
	private Text m_PeriodText;

	[Header("--ボタン管理")]
	[SerializeField] private MenuButtonGroup m_ButtonGroup;		//!< ボタンマネージャ

	private List<EventStory2> m_EventData;	//!<	ストーリーリスト情報
	/// <summary>
	/// Filled by each sprite load callback in InitDisp, and OnExit releases every key in this list,
	/// so a sprite whose key is not added here is never released.
	/// </summary>
	private List<ulong> m_uKey;	//!<	ダウンロードしてくるときに登録するキー
	private uint m_EventType;						//!<	戻ってきたイベントの種類
	private uint m_EventID;							//!<	戻ってきたイベントＩＤ

	/// <summary>
	/// Keyed by list image name, so entries that share a banner load it only once. OnUpdateItem
	/// expects every entry's image to be present here.
	/// </summary>
	private Dictionary<string, Sprite> m_BannerImageDic;	//!< バナーイメージの記録


	private bool m_IsBackEventPage;				//!<	「出撃準備」画面からこの画面に戻ってきたかのフラグ

	/// <summary>
	///  開始
	/// </summary>
	void Start(){
	}

	//イベントストーリーブリーフィング
	/// <summary>
	/// 　初期化
	/// </summary>
	public override void Init( Dictionary<string, object> hash){


		base.Init (hash);

		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentTab.Story,"イベントストーリー");
		CommonUI.ShowHome();

		m_BannerImageDic = new Dictionary<string, Sprite> ();

		m_uKey = new List<ulong>();

		//戻ってきた時のデータ復帰用
		m_EventType = ParamReader.ReadOrDefault<uint>(hash, "event_type", 0);
		m_EventID = ParamReader.ReadOrDefault<uint>(hash, "mst_event_id", 0);
		m_IsBackEventPage = ParamReader.ReadOrDefault<bool>(hash, "back_eventpage", false);


		Hashtable query = new Hashtable ();
		// When the story scene returns here, the back data built in OnClickStory supplies these
		// same keys again.
		query["mstEventID"] = m_EventID;
		query["eventType"] = m_EventType;
		Api.Request ("story/eventStoryList", query, (object result) => {
			APISuccsess(result);
		},Failed);

	}

	/// <summary>
	/// 情報取得が成功した時の処理
	/// </summary>
	/// <param name="_result">result.</param>
	public void APISuccsess(object _result){
		ObjectReader reader = new ObjectReader (_result);

		m_EventData = reader.GetObjectList<EventStory2>( "eventList", null);

		//表示入っているのが一つもない場合
		if( m_EventData.Count <= 0 ){
			PopupManager.ShowMessage(
				TextCatalog.GetText( TXT_KEY_ERROR_TITLE, string.Empty ),
				TextCatalog.GetText( TXT_KEY_ERROR_STORY_NON, string.Empty),
				( System.Action end ) => { end(); UnitySceneManager.LoadMenu( ScreenId.MainMenu, null, false); },
				null
			);
			return;
		}

		// The screen fades in only after InitDisp has loaded every sprite and started the list.
		StartCoroutine (InitDisp (() => {
			ScreenManager.FadeIn ();			
		}));
	}

	/// <summary>
	/// 情報取得が失敗した時の処理
	/// </summary>
	IEnumerator Failed(){
		// Uses the same popup-then-main-menu exit as the empty-list case, with the message for a
		// failed fetch.
		PopupManager.ShowMessage(TextCatalog.GetText(TXT_KEY_ERROR_TITLE,string.Empty),TextCatalog.GetText(TXT_KEY_ERROR_EVENT_GET,string.Empty),( System.Action end ) => { end(); UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, false); },null);

		yield return null;
	}



	/// <summary>
	/// ストーリー表示情報読み込み
	/// </summary>
	private IEnumerator InitDisp( System.Action end = null ) {
		// The synopsis and period always come from the first entry, whichever item is tapped
		// later.
		EventStory2 data = m_EventData[0];
		m_DescText.text = data.EventDesc;		//あらすじの設定
		m_PeriodText.text = data.EventTime;		//期間

		// Only co-op events load a key visual, and other types leave m_KeyImage as it is.
		switch ( (AppStrings.MissionMode)m_EventType ) {
			case AppStrings.MissionMode.Coop:
				//キービジュアル
				yield return StartCoroutine( SpriteLoader.LoadBGSprite( data.BackgroundImage, ( key, bundle, sprite ) => {
					m_uKey.Add( key );

					m_KeyImage.sprite = sprite;
					m_KeyImage.SetNativeSize();
				}));
				break;
		}

		// Each load waits for the one before it, and images already in the dictionary are skipped.
		// Example: entries with images A, A, B load A and B only and add two keys.
		for (int i = 0; i < m_EventData.Count; i++) {
			if (m_BannerImageDic.ContainsKey (m_EventData [i].ListImage)) {
				continue;
			}
			yield return StartCoroutine (SpriteLoader.BJMEPCBGKEA (m_EventData [i].ListImage, ( key, bundle, sprite ) => {
				m_BannerImageDic.Add (m_EventData [i].ListImage, sprite);
				m_uKey.Add (key);
			}));
		}

		// リストを表示
		m_List.Init( m_EventData.Count, m_ListItem, OnUpdateItem, delegate() {
			m_ButtonGroup.onClickEvent += OnClickStory;
			m_ButtonGroup.ResetChildReference();
		}, true );
		if(end!=null) end();
	}


	/// <summary>
	/// リスト項目の更新
	/// </summary>
	void OnUpdateItem( int index, GameObject obj )
	{
		var script = obj.GetComponent<MenuEventStoryItem>();
		// Needs InitDisp to have already stored this entry's banner in the dictionary.
		script.Init(index, m_EventData[index],m_BannerImageDic[m_EventData[index].ListImage]);
	}

	/// <summary>
	/// ボタンクリック
	/// </summary>
	void OnClickStory( int _num ) {
		SoundManager.PlaySE( 2u, false );

		Hashtable query = new Hashtable ();
		//データ更新
		query["mstEventStoryID"] = m_EventData[_num].MstEventStoryId;
		query["masterVersion"] = GameDataHub.MaxSlots;
		Api.Request ("story/selectEvent", query, new System.Action<object>((object payload) => {
			ObjectReader reader = new ObjectReader (payload);
			string storyName = reader.GetValue<string>("scriptName");
			List<RewardPresentData> firstRewards = reader.GetObjectList<RewardPresentData>("rewardDataList", null);
			MenuState voiceData = new MenuState(reader.GetValue<object>("voiceDownloadData"));

			Dictionary<string, object> sceneHash = new Dictionary<string, object>();
			sceneHash.Add("story_name", storyName);
			sceneHash.Add("type", StoryScene.StoryCategory.EVENT);
			sceneHash.Add("back_menu", ScreenId.MenuEventStorySelect);
			sceneHash.Add("first_rewards", firstRewards);
			sceneHash.Add("story_id", m_EventData[_num].MstEventStoryId);
			sceneHash.Add("id", m_EventID);

			//戻ってきた時のデータ
			Dictionary<string, object> backData = new Dictionary<string, object>();
			// Stored under the keys Init reads, so returning from the story reopens this screen
			// for the same event.
			backData["mst_event_id"] = m_EventID;
			backData["event_type"] = m_EventType;
			backData["back_eventpage"] = m_IsBackEventPage;
			sceneHash["back_data"] = backData;

			// The voice check runs after the fade-out. If a download is needed, the download scene
			// gets the story scene name and hash so it can continue into the story.
			ScreenManager.FadeOut(() => {
				AssetLoader.EnsureVoiceAvailable(voiceData, (bool needDownload) => {
					if (needDownload) {
						AssetLoader.OpenDownloadScene(voiceData, SceneName.Story, sceneHash);
					} else {
						UnitySceneManager.LoadScene(SceneName.Story, sceneHash, true);
					}
				});
			});
		}),()=>{ return null;});
	}
	/// <summary>
	/// バック
	/// </summary>
	protected override void OnBack() {
		base.OnBack();

		//↓必須
		ScreenId nextMenu = ScreenId.MenuEventSelect;
		System.Collections.Generic.Dictionary<string,object> hash = new System.Collections.Generic.Dictionary<string, object>();

		if(m_IsBackEventPage){
			switch((AppStrings.MissionMode)m_EventType){
				case AppStrings.MissionMode.Coop:
					nextMenu = ScreenId.MenuCoopMain;
					hash["id"] = m_EventID;
					break;
				default:
					nextMenu = ScreenId.MenuEventSelect;
					break;
			}
		}

		ScreenManager.FadeOut(() => {
			UnitySceneManager.LoadMenu( nextMenu, hash, true );
		});
	}
	/// <summary>
	/// 終了処理
	/// </summary>
	public override void OnExit(){
		base.OnExit ();
		//画像の開放
		for (int i = 0; i < m_uKey.Count; i++) {
			SpriteLoader.ReleaseResource2 (m_uKey [i]);
		}
	}
}
#endregion // MenuEventStory
