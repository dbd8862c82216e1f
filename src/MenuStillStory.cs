/*
 * Shows the player's story stills as a paged grid of six banners per page, with a filter and a way
 * to replay the story behind a still. Init sets up the title bar, creates the six banner slots and
 * requests the still list from the server. The filtered list then drives UpdateStillItem. It loads
 * the sprites for the current page, fills or hides each slot, releases the previous page's sprites
 * and refreshes the arrows and page counters. m_uKeyList holds the keys of the sprites currently
 * shown, so they can be released on the next page change or on exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class MenuStillStory : BaseMenu
{
	//バナーを表示してるボタンのプレハブ
	[SerializeField, Header("--バナーボタン")]
	private MenuStillStoryItem m_Item;
	//ページのテキスト
	[SerializeField, Header("--今のページテキスト")]
	private Text m_NowPagetext;
	[SerializeField, Header("--最大ページテキスト")]
	private Text m_MaxPageText;
	//ページ移動の矢印オブジェクト
	[SerializeField, Header("--前へ矢印")]
	private Image m_BackArrow;
	[SerializeField, Header("--次へ矢印")]
	private Image m_NextArrow;

	[SerializeField, Header("--条件がない時の表示")]
	private GameObject m_NoneShowObj;

	private const string TXT_KEY_TITLE="stillstory_title";
	private const string TXT_KEY_BTN="common_filter";
	private const string TXT_KEY_SLASH="common_symbol_slash";
	private const string TXT_KEY_NON="stillstory_non_text";

	[SerializeField]
	private Text m_TxtFilterButton;
	[SerializeField]
	private Text m_TxtSlash;
	[SerializeField]
	private Text m_TxtNon;

	/// <summary>
	/// Full list as received from the server. m_ShowStillList is the filtered and ordered view, and
	/// all paging and banner indices refer to that view.
	/// </summary>
	private List<StillData> m_StillList;
	private List<StillData> m_ShowStillList;
	private List<MenuStillStoryItem> m_StillItemList;
	
	//今のページ
	private int m_NowPageIdx;
	
	//今ページのデータキー
	private List<UInt64> m_uKeyList;
	/// <summary>
	/// Filled in slot order by LoadImage, so m_ImageList[i] is read back as the sprite for slot i
	/// of the current page.
	/// </summary>
	private List<Sprite> m_ImageList;

	//最大六つ表示
	private readonly int MAX_SHOW_CNT=6;

	private void Start()
	{

		m_TxtFilterButton.text = TextCatalog.GetText(TXT_KEY_BTN, string.Empty);
		m_TxtSlash.text = TextCatalog.GetText(TXT_KEY_SLASH, string.Empty);
		m_TxtNon.text = TextCatalog.GetText(TXT_KEY_NON, string.Empty);
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentTab.Story,TextCatalog.GetText(TXT_KEY_TITLE,string.Empty));
		CommonUI.ShowHome();
		//スキップされてきた時
		m_NowPageIdx = ParamReader.ReadOrDefault<int>(hash, "page", 0);
		m_StillList = new List<StillData>();
		m_StillItemList = new List<MenuStillStoryItem>();
		m_ShowStillList = new List<StillData>();
		m_uKeyList = new List<ulong>();
		m_ImageList = new List<Sprite>();
		//前画像の作成
		CreateStillObjects();
		APIReqest();
	}

	private void APIReqest()
	{
		//通信キー
		Api.Request("story/stillList", null, result =>
			{
				//リクエスト成功時
				var requestList = result as List<object>;
				for (int i = 0; i < requestList.Count; i++)
				{
					m_StillList.Add(new StillData(requestList[i]));
				}

				//このままだと登録順で表示されるので、
				//保存しておいたフィルタでいじる
				m_ShowStillList = PopupStillFilter.RunFilter(m_StillList);


				OnUpdate(() =>
					{
						ScreenManager.FadeIn();
					});
			}, null);
	}

	//表示する image の作成
	private void CreateStillObjects()
	{
		//５つ＋１
		for (int i = 0; i < MAX_SHOW_CNT; i++)
		{
			// Slot 0 is the serialized item itself. The other five are clones placed under the
			// same parent.
			MenuStillStoryItem tmpType = m_Item;
			if (i != 0)
			{
				tmpType = Instantiate(m_Item);
				GameHelper.AttachAndReset(m_Item.transform.parent, tmpType.transform);
			}
			m_StillItemList.Add(tmpType);
		}

	}


	//今のページに合わせた画像に変更する
	//引数は終わったときのコールバック
	private void OnUpdate(Action endcall = null)
	{
		//画像の入れ替え、終わったらオブジェクトの表示を更新する
		StartCoroutine(UpdateStillItem(endcall));
	}
	
	private IEnumerator UpdateStillItem(Action endcall)
	{

		ScreenManager.LoadingScreen.AddCount();
		ScreenManager.TouchGuardEnabled = true;

		// The old keys are copied before clearing, and those sprites are released only after the
		// new page has been loaded and assigned.
		var oldList = new List<UInt64>(m_uKeyList);
		m_uKeyList.Clear();
		m_ImageList.Clear();

		//ページに表示されてるべき画像個数回ループ
		for(int i = 0; i < MAX_SHOW_CNT; i++)
		{
			// Maps a slot to its list index. For example, page 1 and slot 2 give 2 + 6 * 1 = 8,
			// the ninth entry.
			int nowItemNum = i + MAX_SHOW_CNT * m_NowPageIdx;
			if(m_ShowStillList.Count > nowItemNum)
			{
				//ロードできたら登録していく
				yield return StartCoroutine(LoadImage(m_ShowStillList[nowItemNum].FileName));
			}
		}

		//画像を表示
		for(int i = 0; i < MAX_SHOW_CNT; i++)
		{
			int nowItemNum = i + MAX_SHOW_CNT * m_NowPageIdx;
			if (m_ShowStillList.Count > nowItemNum)
			{
				// The list index, not the slot index, is handed to the item, and OnClickBook later
				// receives it back.
				m_StillItemList[i].Init(nowItemNum, m_ShowStillList[nowItemNum], m_ImageList[i], OnClickBook);
			}
			else
			{
				// With 9 entries on page 1, slots 0 to 2 show entries 6 to 8 and slots 3 to 5 are
				// hidden.
				m_StillItemList[i].Hide();
			}
		}

		ScreenManager.LoadingScreen.SubCount();
		//解放
		ResourceUnload(oldList);

		//オブジェクトの表示を更新する
		UpdateShowObj();

		ScreenManager.TouchGuardEnabled = false;
		if (endcall != null)
			endcall();
			
	}


	//ファイルの名前から読み込み
	private IEnumerator LoadImage(string _stillName)
	{
		yield return StartCoroutine(SpriteLoader.LoadStillSprite(_stillName,
			(key, obj, tex) =>
			{
				m_uKeyList.Add(key);
				m_ImageList.Add(tex);
			}));
	}

	//オブジェクトの表示を更新する
	//	ページの矢印の表示
	private void UpdateShowObj()
	{
		//矢印の更新
		m_BackArrow.enabled = m_NowPageIdx > 0;
		// With 9 entries, page 0 gives 9 > 6, so the arrow shows; page 1 gives 9 > 12, so it is
		// hidden.
		m_NextArrow.enabled = m_ShowStillList.Count > (m_NowPageIdx + 1) * MAX_SHOW_CNT;

		//計算用のリストからページ数を割り出している
		//「9 ÷ 6 = 1...3」（３あまる）
		//「0 ÷ 6 = 0...0」
		m_MaxPageText.text = (m_ShowStillList.Count / MAX_SHOW_CNT + (m_ShowStillList.Count % MAX_SHOW_CNT  > 0 ? 1 : 0)).ToString();
		
		//現在のページを更新する
		m_NowPagetext.text = m_MaxPageText.text == "0" ? "0" : (m_NowPageIdx + 1).ToString();

		//ここで表示非表示を決める
		m_NoneShowObj.SetActive(m_ShowStillList.Count <= 0);
	}
	
	//アンロードする
	//	MenuPictureBookMainと一緒
	private void ResourceUnload(List<UInt64> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			SpriteLoader.ReleaseResource2(list[i]);
		}
		SingletonMonoBehaviour<ResourceManager>.Instance.DidReceiveMemoryWarning(string.Empty);
	}
	
	//作ったボタンからの呼び出される奴
	public void OnClickArrow(int _num)
	{
		SoundManager.PlaySE(SoundManager.SE.BUTTON);//ボタンの効果音

		// _num is the step passed by the arrow button. The index is not clamped here;
		// UpdateShowObj hides the arrow images at the first and last page.
		m_NowPageIdx += _num;

		//入れ替え
		OnUpdate();
	}

	public void OnClickFilter()
	{
		SoundManager.PlaySE(SoundManager.SE.BUTTON);//ボタンの効果音
		PopupManager.ShowPopupStillFilter(m_StillList, OnUpdateFilter);
	}

	private void OnUpdateFilter(List<StillData> _list)
	{
		// Paging restarts at the first page because the new list may have fewer pages than the
		// current index.
		m_NowPageIdx = 0;
		m_ShowStillList = _list;
		OnUpdate();
	}

	//バナーを押された時
	//m_numはバナーのIndex
	private void OnClickBook(int _num)
	{
		// _num indexes m_ShowStillList, so it stays valid only while the list is unchanged.
		StillData tmpData = m_ShowStillList[_num];

		Dictionary<string, object> nextHash = new Dictionary<string, object>();

		//ストーリーのカテゴリ名
		nextHash.Add("story_name", tmpData.ScriptName);

		//戻るメニュー
		nextHash.Add("back_menu", ScreenId.MenuStillStory);
		Dictionary<string, object> tmpHash = new Dictionary<string, object>();
		// Stored so that Init of this menu can restore the page on return.
		tmpHash.Add("page", m_NowPageIdx);
		//戻ってきた時に何ページ目から見ていたのかを
		//おけるように入力させておく
		nextHash.Add("back_data", tmpHash);

		//ストーリーかどうか
		if (tmpData.StillType == StillData.StillKind.Story)
		{
			nextHash.Add("type", StoryScene.StoryCategory.MAIN);
			nextHash.Add("id", tmpData.UnionId);
			nextHash.Add("story_id", tmpData.VoiceId);

			Hashtable reqData = new Hashtable();
			reqData["mstMainStoryID"] = tmpData.MainStoryId;
			reqData["mstUnionID"] = tmpData.UnionId;
			reqData["masterVersion"] = GameDataHub.MaxSlots;
			// Main-story stills first ask the server for voice download data. If a download is
			// needed, the download scene opens and carries nextHash; otherwise the story scene
			// loads directly.
			Api.Request("story/selectMain", reqData, json =>
			{
				ObjectReader reader = new ObjectReader(json);
				MenuState menuState = new MenuState(reader.GetValue<object>("voiceDownloadData"));
				ScreenManager.FadeOut(() => AssetLoader.EnsureVoiceAvailable(menuState, isDownload =>
				{
					if (isDownload)
					{
						AssetLoader.OpenDownloadScene(menuState, SceneName.Story, nextHash);
					}
					else
					{
						UnitySceneManager.LoadScene(SceneName.Story, nextHash, true);
					}
				}));
			}, () => null);
		}
		else
		{
			//ストーリー再生について
			int num = ((tmpData.StillType == StillData.StillKind.Awakeing) ? 5 : 7);
			nextHash.Add("type", (StoryScene.StoryCategory)(num));
			ScreenManager.FadeOut(() =>
			{
				SoundManager.StopBGM(false);
				UnitySceneManager.LoadScene(SceneName.Story, nextHash, true);
			});
		}
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect);
		});
	}

	public override void OnExit()
	{
		base.OnExit();

		//終わるときにアンロード
		ResourceUnload(m_uKeyList);
	}
}
