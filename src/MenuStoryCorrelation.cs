/*
 * Shows one paged screen per army entry returned by the server, listing that army's characters and
 * their support relations. Init sends the correlation request, and its callback runs ApiSuccess.
 * ApiSuccess builds one header icon per entry, waits for InitLoat to fill the character dictionary
 * and sprites, then builds the display-item pool and shows the first army. Header clicks, flicks
 * and ShiftPage all change m_UnionIndex, shift the PagingGrid and call OnArmyShift to refill and
 * reselect. Sprite keys gathered while loading are released when the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuStoryCorrelation : BaseMenu
{
    //-------------------------------------------------
    // 変数
    //-------------------------------------------------
    /// <summary>文字列テーブルキー</summary>
    private static readonly string TXT_KEY_TITLE = "correlation_title";

    /// <summary>メニューのアイテム</summary>
    [SerializeField, Header("--軍表示アイテム")]
    private MenuStoryCorrelationItem m_Item;
    /// <summary>アイテムの親</summary>
    [SerializeField, Header("--軍アイテムの親")]
    private GameObject m_ItemPare;
    /// <summary>軍アイコン</summary>
    [SerializeField, Header("--軍アイコン")]
    private ArmyIcon m_Icon;
    /// <summary>軍のヘッダーのグループ</summary>
    [SerializeField, Header("--軍のヘッダーのグループ")]
    private MenuButtonGroup m_HederArmyGroup;
    /// <summary>軍ページ</summary>
    [SerializeField, Header("--軍ページ")]
    private PagingGrid m_ArmyPage = null;
    /// <summary>現在表示中のキャラデータ</summary>
    private CharaCorrelationData m_NowCharaData;
    /// <summary>戻りメニュー</summary>
    private ScreenId m_BackMenu;
    /// <summary>ティップスのアイテムデータ</summary>
    private ComponentPool<MenuStoryCorrelationItem> m_TipsItems = null;
    /// <summary>キャラデータ辞書</summary>
    private Dictionary<uint, CharaCorrelationData> m_CharaDataDic = new Dictionary<uint, CharaCorrelationData>();
    /// <summary>ユニオンマスターリスト</summary>
    private List<UnionData> m_UnionMasterList = new List<UnionData>();
    /// <summary>キーリスト</summary>
    private List<ulong> m_uKeyList = new List<ulong>();
    /// <summary>現在のユニオンのインデックス</summary>
    private int m_UnionIndex = 0;
    /// <summary>前回のページインデックス</summary>
    private int m_PrevPageIndex = -1;
    /// <summary>データ</summary>
    private List<EventResponse> m_Data = new List<EventResponse>();
    /// <summary>軍アイコンリスト</summary>
    private readonly List<ArmyIcon> m_ArmyIcomList = new List<ArmyIcon>();
    /// <summary>キャラデータ</summary>
    public class CharaCorrelationData
    {
        public CharaRecord Master;
        public Sprite IconSprite;
        public Sprite StandSprite;
        /// <summary>
        /// Holds the response's own Supports list for this character, so it is shared with m_Data
        /// rather than copied here.
        /// </summary>
        public List<SupportSlot> Correlations;
    }

    //-------------------------------------------------
    // Unity
    //-------------------------------------------------
    private void OnDestroy()
    {
        // Releases only keys recorded by the load callbacks, so sprites whose load never succeeded
        // are not released.
        for (int i = 0; i < m_uKeyList.Count; ++i)
        {
            SpriteLoader.ReleaseResource2(m_uKeyList[i]);
        }
    }
    private void Start()
    {
        // ボタンレイアウト
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        // タイトル
        CommonUI.ShowTitle(CommonUI.ContentTab.Relation, TextCatalog.GetText(TXT_KEY_TITLE, string.Empty));
        // ホームボタンを表示
        CommonUI.ShowHome();
    }
    //-------------------------------------------------
    // virtual
    //-------------------------------------------------
    /// <summary>初期化</summary>
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        // 戻り先パラメータ
        m_BackMenu = ParamReader.ReadOrDefault<ScreenId>(hash, "back", ScreenId.MainStorySelect);
        TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.StoryCorrelation);
        // 起動時にAPIを投げる
        Api.Request("correlation/correlationList", null, result =>
        {
            StartCoroutine(ApiSuccess(result));
        }, null);
    }

    private IEnumerator ApiSuccess(object result)
    {
        ObjectReader hashtable = new ObjectReader(result);
        // Replaces the empty list, so m_Data.Count is the number of armies used for icons, paging
        // and wrap-around from here on.
        m_Data = hashtable.GetObjectList<EventResponse>("correlation", null);
        // 画面下部に表示するアーミーアイコンの数
        for (int i = 0; i < m_Data.Count; i++)
        {
            ArmyIcon icon = Instantiate(m_Icon);
            // ボタングループを紐づける
            GameHelper.AttachAndReset(m_HederArmyGroup.gameObject, icon.gameObject);
            // The icon's index i is the same index as m_UnionIndex, which UpdateArmyIcons compares
            // to pick the highlighted icon.
            icon.Init(i, m_Data[i].ResultExp);
            m_ArmyIcomList.Add(icon);
        }
        // ボタングループのコールバック
        m_HederArmyGroup.onClickEvent += OnClickHeaderArmy;
        // 子要素の取得
        m_HederArmyGroup.ResetChildReference();
        // 初期化
        yield return StartCoroutine(InitLoat());
        // ティップスシステムを初期化
        m_TipsItems = new ComponentPool<MenuStoryCorrelationItem>(m_Item, 2, m_ItemPare.transform, false);
        // 1軍を表示
        MovePage(0);
        yield return null;
        // フェードイン後にチュートリアル
        ScreenManager.FadeIn(() => TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.StoryCorrelation, null));
    }
    /// <summary>キャラデータを取得</summary>
    private CharaCorrelationData GetCharaData(uint _charaId)
    {
        // The indexer throws KeyNotFoundException for an id not loaded by InitLoat.
        return m_CharaDataDic[_charaId];
    }
    /// <summary>初期化</summary>
    private IEnumerator InitLoat()
    {
        // 軍ごとにループしてキャラをダウンロード
        for (int i = 0; i < m_Data.Count; i++)
        {
            // ユニオンマスターを追加
            m_UnionMasterList.Add(MasterDataTable<UnionData>.GetRecord((i + 1).ToString()));
            // メンバー
            foreach (var member in m_Data[i].Characters)
            {
                var master = MasterDataTable<CharaRecord>.GetRecord(member.CharacterId.ToString());
                var chData = new CharaCorrelationData();
                chData.Master = master;
                chData.Correlations = member.Supports;

                // Add throws if the same character id appears in two armies or twice in one.
                m_CharaDataDic.Add(member.CharacterId, chData);
                // Each character's icon and then stand sprite load in turn, so loading time grows
                // with the total member count.
                yield return StartCoroutine(LoadCharaIcon(member.CharacterId));
                yield return StartCoroutine(LoadCharaStand(member.CharacterId));
            }
        }
    }
    /// <summary>キャラ立ち絵を読み込み</summary>
    private IEnumerator LoadCharaStand(uint charaID, System.Action<Sprite> callback = null)
    {
        // A cached sprite is handed to the callback right away, with no second load and no second
        // key recorded.
        if (null != m_CharaDataDic[charaID].StandSprite)
        {
            if (null != callback)
            {
                callback(m_CharaDataDic[charaID].StandSprite);
            }
            yield break;
        }
        System.Action<ulong, AssetHandle, Sprite> okCallback = (key, type, data) =>
        {
            m_CharaDataDic[charaID].StandSprite = data;
            // Recording the key here lets OnDestroy release this resource.
            m_uKeyList.Add(key);
            if (null != callback)
            {
                callback(data);
            }
        };
        yield return StartCoroutine(SpriteLoader.LoadCharaStand(charaID, okCallback));
    }
    /// <summary>キャラアイコン画像を読み込み</summary>
    private IEnumerator LoadCharaIcon(uint charaID, System.Action<Sprite> callback = null)
    {
        if (null != m_CharaDataDic[charaID].IconSprite)
        {
            if (null != callback)
            {
                callback(m_CharaDataDic[charaID].IconSprite);
            }
            yield break;
        }
        System.Action<ulong, AssetHandle, Sprite> okCallback = (key, type, data) =>
        {
            m_CharaDataDic[charaID].IconSprite = data;
            if (null != callback)
            {
                callback(data);
            }
            m_uKeyList.Add(key);
        };
        // Yielding the enumerator directly makes Unity run it as a nested coroutine, so the caller
        // still waits for the icon.
        yield return SpriteLoader.LoadIconSprite(charaID, okCallback);
    }
    //-------------------------------------------------
    // 更新
    //-------------------------------------------------
    private void Update()
    {
        if (IsEnableFlick())
        {
            // 左右にフリックに応じて画面スワイプによる遷移
            switch (InputManager.GetFlickDir(0))
            {
                case SwipeGestureDetector.SwipeDirection.Left:
                    {
                        // A left flick moves to the next army and a right flick to the previous
                        // one; both wrap through ShiftPage.
                        ShiftPage(1);
                    }
                    break;
                case SwipeGestureDetector.SwipeDirection.Right:
                    {
                        ShiftPage(-1);
                    }
                    break;
            }
        }
    }
    /// <summary>フリック可能か</summary>
    private bool IsEnableFlick()
    {
        // Flicks are ignored while a touch guard or any popup is open, or while the grid is still
        // animating.
        return SingletonMonoBehaviour<InputManager>.HasInstance && InputManager.IsFlick(0) && !ScreenManager.TouchGuardEnabled && 0 == PopupManager.OpenPopupCount && !m_ArmyPage.IsMoving;
    }
    //-------------------------------------------------
    // 機能
    //-------------------------------------------------
    /// <summary>ヘッダーの軍でボタンが押された</summary>
    private void OnClickHeaderArmy(int index)
    {
        if (m_ArmyPage.IsMoving)
        {
            return;
        }
        // Clicking the army already shown does nothing: no sound and no shift.
        if (m_UnionIndex == index)
        {
            return;
        }
        SoundManager.PlaySE(1u, false);
        MovePage(index);
    }
    /// <summary>指定のページに移動する</summary>
    private void MovePage(int index)
    {
        var direction = 0;
        // Picks a one-step direction that treats the list as a ring. With 4 armies, going from 0
        // to 3 gives -1 and from 3 to 0 gives 1. Going from 1 to 3 gives 1 and from 3 to 1 gives
        // -1. The grid moves one step whatever the distance, and SetItem shows m_UnionIndex.
        if (m_UnionIndex == 0 && index == m_Data.Count - 1)
        {
            direction = -1;
        }
        else if (m_UnionIndex == m_Data.Count - 1 && index == 0)
        {
            direction = 1;
        }
        else if (m_UnionIndex > index)
        {
            direction = -1;
        }
        else
        {
            direction = 1;
        }
        m_UnionIndex = index;
        ///画面シフト
        m_ArmyPage.ShiftPage(direction);
        OnArmyShift();
    }
    /// <summary>ページが移動した直後</summary>
    private void OnArmyShift()
    {
        // The pool item is chosen by the grid's page, while its content comes from m_UnionIndex in
        // SetItem.
        int index = m_ArmyPage.CurrentPage;
        // If the grid page did not change, the item is not refilled and the icon highlight is not
        // updated.
        if (m_PrevPageIndex == index)
        {
            return;
        }
        SetItem(m_TipsItems[index]);
        // インデックス更新
        m_PrevPageIndex = index;
        UpdateArmyIcons();
    }
    /// <summary>アイテムをセット</summary>
    private void SetItem(MenuStoryCorrelationItem _item)
    {
        // Every refill passes the full data, union list and lookup, then DispUpdate picks the army
        // to show.
        _item.Init(m_Data, m_UnionMasterList, GetCharaData);
        _item.DispUpdate(m_UnionIndex);
    }
    /// <summary>軍アイコンを更新</summary>
    private void UpdateArmyIcons()
    {
        for (int i = 0; i < m_ArmyIcomList.Count; i++)
        {
            m_ArmyIcomList[i].SetSellect(m_UnionIndex == i);
        }
    }
    /// <summary>指定の方向に軍を進める</summary>
    public void ShiftPage(int direction)
    {
        if (m_ArmyPage.IsMoving)
        {
            return;
        }
        SoundManager.PlaySE(4u, false);
        // Mathf.Repeat wraps the index. With 4 armies, 3 + 1 gives 0 and 0 - 1 gives 3.
        m_UnionIndex = (int)Mathf.Repeat(m_UnionIndex + direction, m_Data.Count);

        m_ArmyPage.ShiftPage(direction);

        OnArmyShift();
    }

    /// <summary>戻る</summary>
    protected override void OnBack()
    {
        base.OnBack();

        // The scene change waits until the fade-out completes.
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(m_BackMenu, null, true);
        });
    }
    /// <summary>終了通知</summary>
    public override void OnExit()
    {
        // The memory-warning call runs before base.OnExit. The footer is then shown again and the
        // home button hidden, undoing Start's ShowHome.
        SingletonMonoBehaviour<ResourceManager>.Instance.DidReceiveMemoryWarning(string.Empty);
        base.OnExit();
        CommonUI.ShowFooter();
        CommonUI.HideHome();
    }
}
