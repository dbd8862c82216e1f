/*
 * Lists the player's cards for one of three screens (unit editing, card story, skin-ship) and
 * sends the chosen card to the next screen. Init reads the mode and the return screen once.
 * CreateCardList builds the rows, and OnInitCardGridItem sets each row's masks from the mode and
 * the current selection. A run button that is switched on and off serves as the select-mode flag.
 * In select mode, taps gather several cards, and OnRunLeave or OnRunAlbum sends them out and then
 * removes them from the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// カード選択系画面のベース。
/// </summary>
public partial class CardSelectBase : CharaSelectBase {

	/// <summary>
	/// カード一覧
	/// </summary>
	[SerializeField, Header("--カード一覧プレハブ")]
	private CardList m_CardListPrefab;

	/// <summary>
	/// カード一覧の置き場
	/// </summary>
	[SerializeField, Header("--カード一覧の親オブジェ")]
	private Transform m_CardListRoot;

	/// <summary>
	/// ボタン
	/// </summary>
	[SerializeField, Header("--メニューボタン管理")]
	private MenuButtonGroup m_ButtonGroup;

	/// <summary>
	/// 実行ボタン
	/// </summary>
	[SerializeField, Header("--実行ボタン")]
	private Button m_RunButton;

	/// <summary>
	/// 実行するとき、表示するカードがない時のオブジェクト
	/// </summary>
	[SerializeField, Header("--表示するカードがない時の表示")]
	private GameObject m_NoneShowObj = null;

	/// <summary>
	/// 現在のカード保持数
	/// </summary>
	[SerializeField, Header("--カード枚数")]
	private Text m_NowCardNum;

	/// <summary>
	/// 脱退の時のプレハブのスイッチ
	/// </summary>
	[SerializeField, Header("--脱退選択スイッチオブジェクト")]
	private SwitchObject m_LeaveSwitchObject;

	/// <summary>
	/// アルバム登録時のプレハブのスイッチ
	/// </summary>
	[SerializeField, Header("--アルバム登録スイッチオブジェクト")]
	private SwitchObject m_AddAlbumSwitchObject;

	/// <summary>
	/// リプレイスするときのカードID
	/// </summary>
	private uint m_ReplaceID = 0;

	/// <summary>
	/// カードリスト
	/// </summary>
	private CardList m_CardList;

	/// <summary>
	/// 編集中のカード
	/// </summary>
	private List<UnitCard> m_EditingCards;

	/// <summary>
	/// 編集中のすべてのカード(所持上限超えの選択用。キャラ選択にだけかかわるから、この画面だけで変数持っている)
	/// </summary>
	private List<uint> m_EditingCardsAll = null;

	/// <summary>
	/// 選択したカードのパラメータ
	/// </summary>
	private List<UnitCard> m_SelectCardParams = new List<UnitCard>();

	/// <summary>
	/// セレクトモードの時のボタン移譲先
	/// </summary>
	private Action m_OnClickRun;
	/// <summary>
	/// Handlers indexed by the button number that m_ButtonGroup reports; Start fills them in the
	/// order sort, sort order, filter, switch display, run, leave, album, so the group's button
	/// indices must follow that order.
	/// </summary>
	private Action[] m_ButtonFuncs;

	/// <summary>
	/// 解放できるスキン衣装一覧
	/// </summary>
	private List<uint> m_BreakAwayIdList = new List<uint>();

	/// <summary>
	/// Screen mode and return screen, read from the Init hash only on the first Init or when
	/// "unitEdit" is present; later Inits keep the earlier values.
	/// </summary>
	private CardSelectKind m_Type;
	private ScreenId m_BackMenu;

	//表示上限
	private const int CARD_LIST_MAX_COUNT = 200;
	//【フレーム制御】初回の生成数を抑える。
	private const int CARD_LIST_CREATE_INIT_COUNT = 8;
	//カード一覧横スクロール値の保持
	private float m_HorizontalScrollValue = 0;

	/// <summary>
	/// Set by GetSelectCard: selected card names joined by a separator, and the sum of their
	/// SelfSaleCount values.
	/// </summary>
	private string m_SelectAddCardNames;
	private int m_SelectTotalPrice;

	//選択モードかどうか。
	private bool isSelectMode {
		// Select mode has no flag of its own: it is the run button's activeInHierarchy, so it also
		// reads false while any parent of the button is inactive.
		get {
			return m_RunButton.gameObject.activeInHierarchy;
		}
		set {
			m_RunButton.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// m_IsInit turns true after the first full parameter read in Init.
	/// </summary>
	private bool m_IsInit = false;
	private bool m_FilterInit = true;
	//フィルターしたときの検索用に残しておく
	private List<uint> m_SelectMstCardIds = new List<uint>();

	/// <summary>
	/// Wires m_ButtonGroup so that a click with index n calls m_ButtonFuncs[n]; an index outside 0
	/// to 6 would throw.
	/// </summary>
	private void Start() {
		//処理の流れ的にここで必要。
		m_ButtonFuncs = new Action[] {
			OnClickSort ,
			OnClickSortOrder ,
			OnClickFilter ,
			OnClickSwitchDisp ,
			OnClickRun ,
			OnClickLeave ,
			OnClickAlbum ,
		};

		//選択肢押したら呼ばれる
		m_ButtonGroup.onClickEvent += (n) => { m_ButtonFuncs[n](); };
	}

	public override void Init(Dictionary<string, object> hash) {
		base.Init(hash);

		// While true, Filtering skips its own rebuild; Filtering2Routine clears it.
		m_FilterInit = true;

		if (m_CardList != null && m_CardList.GetItemListCreator.GetScrollRectEx() != null) {
			m_CardList.GetItemListCreator.GetScrollRectEx().DragReset();
		}

		if (m_CardList != null) {
			m_CardList.GetScrollRectSe.IsListening = false;
		}

		//デフォルトスイッチオブジェクトオフ
		m_LeaveSwitchObject.IsOn = false;
		m_AddAlbumSwitchObject.IsOn = false;

		// A repeat Init without "unitEdit" only rebuilds the list and keeps the earlier mode,
		// return screen, replace ID and editing cards.
		if (m_IsInit && !hash.ContainsKey("unitEdit")) {
			//２回目以降は非同期で。
			StartCoroutine(Filtering2Routine());
		}
		else {
			m_BackMenu = ParamReader.ReadOrDefault<ScreenId>(hash, "back", ScreenId.MainMenu);
			m_Type = ParamReader.ReadOrDefault<CardSelectKind>(hash, "type", CardSelectKind.UnitEdit);

			// A replace ID of 0 means no card is being replaced: ShiftReplaceCard finds nothing to
			// move, and OnInitCardGridItem shows no remove mask.
			m_ReplaceID = ParamReader.ReadOrDefault<uint>(hash, "replace_card_id", 0);
			m_EditingCards = ParamReader.ReadOrDefault<List<UnitCard>>(hash, "editing_card_List", null);

			if (m_Type == CardSelectKind.SkinShip) {
				//脱退可能カードリスト
				StartCoroutine(BreakAwayListCheckAsync());
				//脱退のコンテンツ開いた瞬間に出るので、チュートリアルはこのタイミングで固定。
				TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.SkinshipSeparation);
			}

			m_IsInit = true;

			StartCoroutine(Filtering2Routine());
		}

		// Shows a title for each of the three known modes; any other value leaves the title alone.
		switch (m_Type) {
		case CardSelectKind.SkinShip:
			CommonUI.ShowTitle(CommonUI.ContentTab.Relation, TextCatalog.GetText(TextKeys.GDHLDHGNMJI,string.Empty));
                break;
		case CardSelectKind.CardStory:
			CommonUI.ShowTitle(CommonUI.ContentTab.Story, TextCatalog.GetText(TextKeys.LLKOBEIGAHD, string.Empty));
                break;
		case CardSelectKind.UnitEdit:
			CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextKeys.LONNPBGPHAK, string.Empty));
                break;
		default:
                break;
        }

		CommonUI.SetButtonLayout(m_Type == CardSelectKind.SkinShip
				? CommonUI.ButtonLayout.LayoutE
				: CommonUI.ButtonLayout.LayoutA
				);

		CommonUI.HideFooter();
		CommonUI.ShowHome();
	}
	
	/// <summary>
	/// スキン脱退できるカードがあるかどうか
	/// </summary>
	IEnumerator CheckBreakAwayList() {
		// Sends the request right away, and the coroutine ends at once; the list is filled later
		// in the response callback, not before the coroutine finishes.
		Hashtable hash = new Hashtable();
		hash["chara_scale"] = GameDataHub.UserId;
		Api.SendRequestWithScreenLock("nws_icon_important",
			hash,
			(r) => {
				ObjectReader apiRequestResult = new ObjectReader(r);
				// The list is reset only when the response has "waveID", so a response without
				// that key keeps the old IDs. Each non-null entry is parsed with uint.Parse, which
				// throws on text that is not a number.
				if (apiRequestResult.HasKey("waveID")) {
					//脱退可能カードリスト作成
					m_BreakAwayIdList = new List<uint>();

					var cardBreakAwayList = apiRequestResult.GetValue<List<object>>("[{0}]");
					if(cardBreakAwayList != null) {
						for (int i = 0 ; i < cardBreakAwayList.Count ; i++) {
							if (cardBreakAwayList[i] != null) {
								m_BreakAwayIdList.Add(uint.Parse(cardBreakAwayList[i].ToString()));
							}
						}
					}
				}
			},
			() => BreakAwayListCheckFaild(),
			false
		);
		yield break;
	}

	/// <summary>
	/// スキン脱退可能チェックリクエスト失敗
	/// </summary>
	IEnumerator BreakAwayListCheckFaild() {
		yield return null;
	}

	/// <summary>
	/// 脱退可能カードmstId一覧を作成する。
	/// </summary>
	void PopupBreakAwayList() {
		// Does nothing when the list is empty. Otherwise it shows one popup that names every ID
		// with a master record, and the popup's callback empties m_BreakAwayIdList.
		if (m_BreakAwayIdList != null && m_BreakAwayIdList.Count > 0) {
			StringBuilder cardName = new StringBuilder();

			//カード名を構築
			for(int i = 0 ; i < m_BreakAwayIdList.Count ; i++) {
				var cardData = MasterDataTable<CardData>.GetRecord(m_BreakAwayIdList[i].ToString());
				if(cardData != null) {
					if(i != 0) {
						cardName.Append(TextKeys.KHNIBGJAIIM + cardData.GetDisplayName());
					} else {
						cardName.Append(cardData.GetDisplayName());
					}
				}
			}

			PopupManager.ShowSkinShipBreakAwayList(TextCatalog.GetText(TextKeys.MEMENMFNABB,string.Empty), cardName.ToString(), () => { m_BreakAwayIdList.Clear(); });
		}
	}

	/// <summary>
	/// 戻る
	/// </summary>
	protected override void OnBack() {
		base.OnBack();

		// Skin-ship returns with no hash and the flag set to true. Other modes pass
		// "cardSelectBase" = 1 with the flag set to false.
		if (m_Type == CardSelectKind.SkinShip) {

			ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(m_BackMenu, null, true));
		} else {
			//遷移先でカードセレクトベースの時のシーケンス
			var backHash = new Dictionary<string, object>();
			backHash.Add("cardSelectBase", 1);

			ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(m_BackMenu, backHash, false));
		}
	}

	/// <summary>
	/// リプレイスするときのカードを前へ
	/// </summary>
	void ShiftReplaceCard(uint cardID) {
		// Moves the first card with a matching ID to the front and keeps the others in order, so
		// [A, B, C] with C's ID becomes [C, A, B]. If no card matches, the list stays the same.
		for (int i = 0; i < userCardList.Count; i++) {
			if(userCardList[i].MstCardId == cardID) {
				//前に持ってくる
				var card = userCardList[i];
				userCardList.RemoveAt(i);
				userCardList.Insert(0, card);
				break;
			}
		}
	}

	/// <summary>
	/// ストーリーがないカードを消す
	/// </summary>
	void RemoveNoStoryCard() {
		// Loops over a copy so that Remove on userCardList does not change the list being looped
		// over.
		var tmpList = new List<UnitCard>(userCardList);
		for(int i = 0 ; i < tmpList.Count ; i++) {
			if(tmpList[i].MaxStoryCount == 0) {
				userCardList.Remove(tmpList[i]);
			}
		}
	}

	/// <summary>
	/// カード一覧作成
	/// ※カード一覧を作る場合は、これを使う。
	/// </summary>
	protected override void CreateCardList(System.Action createEndCallback = null) {
		// The callback is not passed to base.CreateCardList; it goes to the DispChangeHandler
		// given to UserListCreate.
		isChangeSortOrder = false;
		base.CreateCardList();
		// 現在の枚数更新(カードが削除されるかもしれないので、ここで）
		m_NowCardNum.text = GameDataHub.CardList.Count + TextKeys.KLIANLNAOML + CARD_LIST_MAX_COUNT;

		//カードリストの中を追いだす
		switch (m_Type) {
		case CardSelectKind.UnitEdit:
			//ユニット編集モードから編集するときにカードを置き換えるので、その時置き換え対象のカードを前にあるようにする。
			ShiftReplaceCard(m_ReplaceID);
			break;
		case CardSelectKind.CardStory:
			//カードストーリー読みたいカードを選んだときに、ストーリーないカードは対象外にする。
			RemoveNoStoryCard();
			break;
		}

		//リストが0の時、無
		m_NoneShowObj.SetActive(userCardList.Count <= 0);

		//カード一覧作成
		var all = new List<Action<CardGridItem>>();

		// UserListCreate receives one tap handler and one long-press handler per card, so both
		// lists must have the same length as userCardList.
		for (int i = 0; i < (userCardList.Count); i++) {
			all.Add(OnSelectCard);
		}

		// The list object is made once from the prefab and reused on every rebuild.
		if (m_CardList == null) {
			m_CardList = Instantiate(m_CardListPrefab);
			m_CardList.transform.SetParent(m_CardListRoot, false);
			m_CardList.transform.localPosition = Vector3.zero;
		}

		// スクロールSEを流すかどうか
		m_CardList.GetScrollRectSe.IsListening = userCardList.Count > 0;

		// カードのロングタップ設定
		// チュートリアル中はロングタップで情報表示しない
		var lonAction = new List<Action<CardGridItem>>();
		// During an unfinished tutorial, each long-press handler is null, so holding a card opens
		// nothing.
		if( TutorialManager.IsTutorialIncomplete ) {
			for (int i = 0; i < userCardList.Count; i++) {
				lonAction.Add(null);
			}
		}
		else {
			for (int i = 0; i < userCardList.Count; i++) {
				lonAction.Add(OnLongClickSelectCard);
			}
		}

		// カードリスト作成処理
		m_CardList.UserListCreate(
			userCardList,
			all,
			OnInitCardGridItem,
			CARD_LIST_CREATE_INIT_COUNT,
			lonAction,
			new DispChangeHandler { OnComplete = createEndCallback, Owner = this }.RefreshCardListAndSortOrder);
	}

	/// <summary>
	/// カードを長押しして飛ばす。
	/// </summary>
	private void OnLongClickSelectCard(CardGridItem gridItem) {
		//キャラ情報一覧画面
		var hash = new Dictionary<string, object>();
		hash.Add("back_menu", 28);
		var cardParam = gridItem.callbackData as UnitCard;
		if(cardParam != null) {
			hash.Add("mstCardId", cardParam.MstCardId);
			hash.Add("targetUserId", GameDataHub.UserId);
		}

		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(ScreenId.CardStatus, hash, false); });
	}

	/// <summary>
	/// カードGridアイテム初期化時
	/// </summary>
	/// <param name="index"></param>
	/// <param name="gridItem"></param>
	private void OnInitCardGridItem(int index, CardGridItem gridItem) {
		// Skips indices beyond the current card list, which can shrink through filtering or
		// removal.
		if (userCardList.Count <= index) {
			return;
		}

		// 画面によって
		uint cardId = userCardList[index].MstCardId;
		var cardParam = gridItem.callbackData as UnitCard;
		switch(m_Type) { 
		case CardSelectKind.UnitEdit:
			//置き換え対象のカードにチェック
			gridItem.SetRemoveMaskEnbale(m_ReplaceID != 0 && m_ReplaceID == cardId);

			//ユニット編集中に編集できないカードに、編集中マスクを出す。
			//選択できるのは置き換え対象のカードだけ
			bool selectable = false;
			// The flag ends true, and the editing mask turns on, when this card is in
			// m_EditingCards with a nonzero ID that is not the replace target.
			for(int i = 0 ; i < m_EditingCards.Count ; i++) {
				if(m_EditingCards[i].MstCardId != 0 && m_EditingCards[i].MstCardId != m_ReplaceID && m_EditingCards[i].MstCardId == cardId) {
					selectable = true;
					break;
				}
			}

			gridItem.SetEditingMaskEnbale(selectable);
			gridItem.SetLock(userCardList[index].IsLocked);
			break;
		case CardSelectKind.CardStory:
			//何もなし。
			gridItem.SetEditingMaskEnbale(false);
			gridItem.SetLock(false);
			// Lock is cleared first, then shown only for a locked card in select mode.
			gridItem.SetLock(userCardList[index].IsLocked && isSelectMode);
			break;
        case CardSelectKind.SkinShip:
			//何もなし。
			gridItem.SetEditingMaskEnbale(false);
			gridItem.SetLock(false);

			//脱退マーク
			if (cardParam != null) {
				// State 2 shows the release icon; the same check is repeated further down for the
				// mode that is not select mode.
				gridItem.SetBreakAwayReleseIcon(cardParam.BreakawayState == 2);
			}
			gridItem.SetLock(userCardList[index].IsLocked && isSelectMode);
            break;
		}

		// 選択マスクは共通
		// 選択中の判定
		bool isSelecting = false;
		// A card counts as selected only in select mode and when its ID matches one in
		// m_SelectCardParams.
		for (int i = 0; i < m_SelectCardParams.Count; i++) {
			if (isSelectMode && m_SelectCardParams[i].MstCardId == cardId) {
				isSelecting = true;
				break;
			}
		}

		gridItem.SetSelectingMaskEnbale(isSelecting);

		//選択モードの場合、選択できないカードはグレーアウト。
		if (isSelectMode) {
			//編集できないカードかどうか 編集中のアイテムを探す
			bool isEditCard = false;

			// In select mode, this editing mask replaces the one set by the mode: it is on when
			// the card's ID is in m_EditingCardsAll.
			for (int i = 0; i < m_EditingCardsAll.Count; i++) {
				if (userCardList[index].MstCardId == m_EditingCardsAll[i]) {
					isEditCard = true;
					break;
				}
			}

			//脱退時、脱退済みカード符号が残る
			if (m_Type == CardSelectKind.SkinShip && isEditCard && cardParam != null && cardParam.BreakawayState == 2) {
				gridItem.SetBreakAwayReleseIcon(false);
			}

			gridItem.SetEditingMaskEnbale(isEditCard);

			//選択できるかどうか
			gridItem.SetSeEnable(!gridItem.isEditing && !gridItem.isLocking);
		}
		else if (m_Type == CardSelectKind.SkinShip) {

			//派遣中判定
			if (cardParam != null) {
				// State 1 disables the card's select sound; any other state enables it.
				if (cardParam.BreakawayState == 1) {
					//派遣中
					gridItem.SetSeEnable(false);
				}
				else {
					//派遣中ではない
					gridItem.SetSeEnable(true);
				}

				//脱退マーク
				gridItem.SetBreakAwayReleseIcon(cardParam.BreakawayState == 2);
			}
			else {
				gridItem.SetSeEnable(true);
			}
		}
		else {
			gridItem.SetSeEnable(true);
		}
	}

	/// <summary>
	/// カードを選択した
	/// </summary>
	/// <param name="item"></param>
	private void OnSelectCard(CardGridItem item) {
		var cardParam = item.callbackData as UnitCard;

		//選択モードかどうか
		if (isSelectMode) {
			// Editing or locked cards ignore taps. Otherwise a tap toggles the mask, and the card
			// is added or removed to match. The run button can be used only while at least one
			// card is selected.
			if (!item.isEditing && !item.isLocking) {
				item.SetSelectingMaskEnbale(!item.isSelecting);
				if (item.isSelecting) {
					m_SelectCardParams.Add(cardParam);
				}
				else {
					m_SelectCardParams.Remove(cardParam);
				}

				//カードパラメータリストが0より多いかどうか。
				m_RunButton.interactable = m_SelectCardParams.Count > 0;
			}
		}
		else {
			//遷移先でストーリーベースの時のシーケンス
			var backHash = new Dictionary<string, object>();

			// Outside select mode, a tap leaves the screen: unit edit returns the card to the
			// return screen, and story opens the story select screen with the card.
			switch(m_Type) {
			case CardSelectKind.UnitEdit:
				//clickedになったデータを送る
				backHash.Add("cardSelectBase", 1);
				backHash.Add("selected_card", cardParam);

				ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(m_BackMenu, backHash, false); });
				break;
			case CardSelectKind.CardStory:
				backHash.Add("selected_card_param", cardParam);
				ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, backHash, false); });
				break;
			case CardSelectKind.SkinShip:
				// The tutorial is moved forward before the state check, so a tap on a state 1 card
				// still moves it forward.
				if (TutorialManager.IsTutorialIncomplete) {
					//チュートリアル進行
					TutorialManager.TutorialProcessRun();
				}
				switch (cardParam.BreakawayState) {
				case 1:
					//派遣中。選択不可。
					return;
				case 2:
					//脱退リリース可能
					BreakAwayRelease(cardParam);
					return;
				default:
					//派遣中でも脱退中でもない
					backHash.Add("userCardParamData", cardParam);

					ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, backHash, false); });
					break;
				}
				break;
			}
		}
	}

	/// <summary>
	/// 脱退リリースしますか
	/// </summary>
	void BreakAwayRelease(UnitCard cardParam) {
		// With no master record, the card name in the confirm text is empty.
		var data = MasterDataTable<CardData>.GetRecord(cardParam.MstCardId.ToString());
		string dataStr = string.Empty;

		if(data != null) {
			dataStr = data.GetDisplayName();
		}
		string str = string.Format(TextCatalog.GetText(TextKeys.NKBICAOAGDC,string.Empty), dataStr);

		//脱退リリースしますか
		//スキン脱退APIリクエストを送り、ムービーを再生する、
		var request = new ApiCallbackHandler();
		// Puts the card and this screen on the handler; its RequestReleaseBreakaway method runs
		// when the confirm popup calls it.
		request.Context = cardParam;
		request.Owner = this;
		PopupManager.ShowSkinShipBreakAwayConfirm(TextCatalog.GetText(TextKeys.AJPADLINMNH,string.Empty), str, request.RequestReleaseBreakaway);
	}

	/// <summary>
	/// 脱退のAPIが成功
	/// </summary>
	/// <param name="result"></param>
	void BreakAwayReleaseRequestSuccess(object result) {
		// The story scene receives its data through the static StoryScene.Hash, set before the
		// load. The return data names this screen, with "type" set to SkinShip, the same key Init
		// reads.
		if (result != null) {
			var apiRequestResult = new ObjectReader(result);
			if (apiRequestResult != null) {
				var backHash = new Dictionary<string, object>();
				backHash.Add("story_name", apiRequestResult.GetValue<string>("scriptName"));
				backHash.Add("type", StoryScene.StoryCategory.AWAY);
				backHash.Add("back_menu", ScreenId.CardSelectBase);

				//スキン・コスチューム一覧対応。
				var backData = new Dictionary<string, object>();
				backData.Add("type", CardSelectKind.SkinShip);

				backHash.Add("back_data", backData);

				StoryScene.Hash = backHash;
				ScreenManager.FadeOut(() => { Debug.Log("SkinShipBreakAwayMovie"); UnitySceneManager.LoadScene(SceneName.Story, null, true); });
			}
		}
	}

	/// <summary>
	/// 脱退が失敗した。
	/// </summary>
	IEnumerator BreakAwayReleaseRequestFailed() {
		yield break;
	}

	#region フィルタリング処理

	/// <summary>
	/// フィルター
	/// </summary>
	private void OnClickFilter() {
		SoundManager.PlaySE(2u, false);
		// The filter popup receives the IDs of every owned card, and its result goes to Filtering.
		PopupManager.ShowPopupCardFilter(GameDataHub.CardList.Select((c) => c.MstCardId).ToList<uint>(), Filtering);
	}

	/// <summary>
	/// フィルタリング
	/// </summary>
	private void Filtering(List<uint> filterList) {
		// Rebuilds the list in filterList order from GameDataHub.CardList. First throws if an ID
		// is not owned, and a repeated ID adds the card twice. The result is then sorted.
		userCardList.Clear();

		for (int i = 0; i < filterList.Count; i++) {
			userCardList.Add(GameDataHub.CardList.First((c) => c.MstCardId == filterList[i]));
		}

		userCardList = PopupCardSort.Sort(userCardList);

		//フィルター初期化時は、リスト作成処理は後にやるので、ここでやらない。
		if (!m_FilterInit) {
			SortOrderListUpdate(userCardList);
			CreateCardList();
		}
	}

	#endregion

	/// <summary>
	/// 表示切替
	/// </summary>
	private void OnClickSwitchDisp() {
		// Passes true to the list's display switch.
		m_CardList.OnDispAddChange(true);
	}

	/// <summary>
	/// 実行ボタン
	/// </summary>
	private void OnClickRun() {
		SoundManager.PlaySE(2u, false);
		if (m_OnClickRun != null) {
			m_OnClickRun();
		}
	}

	/// <summary>
	/// 脱退ボタン
	/// </summary>
	private void OnClickLeave() {
		SoundManager.PlaySE(2u, false);
		// OnSwitchSelectMode toggles the mode, so a second press of either button leaves select
		// mode. State 0 lights the leave switch, and state 1 lights the album switch.
		OnSwitchSelectMode(0);
		m_OnClickRun = OnRunLeave;
	}

	/// <summary>
	/// アルバム登録
	/// </summary>
	private void OnClickAlbum() {
		SoundManager.PlaySE(2u, false);
		OnSwitchSelectMode(1);
		m_OnClickRun = OnRunAlbum;
	}

	/// <summary>
	/// 選択モードに入る。セレクトモードの判定により、メニューの移譲先を変える。
	/// </summary>
	private void OnSwitchSelectMode(int selectState) {
		// Each switch clears the selection and disables the run button, then redraws the visible
		// rows through OnInitCardGridItem.
		m_SelectCardParams.Clear();
		m_RunButton.interactable = false;
		isSelectMode = !isSelectMode;

		//スイッチオブジェクトON
		m_LeaveSwitchObject.IsOn = (selectState == 0 && isSelectMode);
		m_AddAlbumSwitchObject.IsOn = (selectState == 1 && isSelectMode);

		//リスト更新
		m_CardList.UpdataDispItem(OnInitCardGridItem);
	}

	/// <summary>
	/// 脱退選択場合の処理
	/// </summary>
	private void OnRunLeave() {
		//選ばれたカードを取得
		GetSelectCard();
		// GetSelectCard has to run first, because it fills the names, total and IDs passed here.
		// On success, the chosen cards leave the list.
		StartCoroutine(CharaLeave.LeaveMemberCoroutine(m_SelectAddCardNames, m_SelectTotalPrice, m_SelectMstCardIds, (success) => {
			if (success) {
				//カード削除
				RemoveSelectingCard();
			}
		}));
	}

	/// <summary>
	/// アルバム登録場合の処理。
	/// </summary>
	private void OnRunAlbum() {
		GetSelectCard();

		// Album registration sends the names and IDs but no price.
		StartCoroutine(AddAlbum.AddAlbumCoroutine(m_SelectAddCardNames, m_SelectMstCardIds, (success) => {
			if(success) {
				//カード削除
				RemoveSelectingCard();
			}
		}));
	}

	/// <summary>
	/// 選択したカードを取得してリストに格納。
	/// </summary>
	private void GetSelectCard() {
		// Example: two cards with SelfSaleCount 100 and 50 give a total of 150, with the names
		// joined as first, separator, second. A card without a master record still adds its ID but
		// adds no name and no price.
		m_SelectMstCardIds.Clear();
		m_SelectTotalPrice = 0;
		m_SelectAddCardNames = string.Empty;
		var cardListStr = new StringBuilder();

		//ダイアログに表示する用
		for (int i = 0; i < m_SelectCardParams.Count; i++) {
			//選択したカード名を全部つなげる。
			m_SelectMstCardIds.Add(m_SelectCardParams[i].MstCardId);

			var data = MasterDataTable<CardData>.GetRecord(m_SelectCardParams[i].MstCardId.ToString());

			if (data != null) {
				if (i != 0) {
					cardListStr.Append(TextKeys.KHNIBGJAIIM + data.GetDisplayName());
				}
				else {
					cardListStr.Append(data.GetDisplayName());
				}

				//合計値算出。
				m_SelectTotalPrice += data.SelfSaleCount;
			}
		}

		m_SelectAddCardNames = cardListStr.ToString();
	}

	/// <summary>
	/// 選択中のカードを削除する。
	/// </summary>
	private void RemoveSelectingCard() {
		// Collects the selected IDs, then removes every list entry with any of those IDs,
		// duplicates included. It then rebuilds the list and clears the selection while select
		// mode stays on.
		var length = m_SelectCardParams.Count;

		var handles = new uint[length];

		//ハンドル取得
		for (int i = 0; i < length; i++) {
			handles[i] = m_SelectCardParams[i].MstCardId;
		}

		//一覧から削除
		userCardList.RemoveAll((c) => handles.Contains(c.MstCardId));

		//カードリスト再作成
		CreateCardList();

		//選択不可。
		m_RunButton.interactable = false;

		//一覧を空にする。
		m_SelectCardParams.Clear();
	}

	/// <summary>
	/// Saves the list's horizontal scroll position when the screen is left.
	/// </summary>
	public override void OnExit() {
		base.OnExit();
		// This requires m_CardList to exist, meaning Filtering2Routine has run at least once.
		m_HorizontalScrollValue = m_CardList.GetItemListCreator.GetScrollRectEx().horizontalNormalizedPosition;
	}
}
