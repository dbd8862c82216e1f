/*
 * Shows the detail screen for one card: level, limit break, experience gauge, stats, skills,
 * personal map, illustrator, lock state and an evolution toggle. Init takes the card from one of
 * three sources: the incoming hash, a card/cardDetail request, or the card already held when the
 * story screen sends it back. InitSetCardStatusCoroutine then creates the card view, lock icon,
 * zoom cover, tap guard and side bar under CommonUI's front root and fills the labels. Tapping the
 * card moves through the zoom states NORMAL, ZOOM and ZOOM_DECO, held in m_ZoomCardState, while
 * m_IsAnim blocks overlapping steps. Leaving through back, the story screen or OnExit destroys the
 * front-root objects once, tracked by m_IsCardDelete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// カードステータス画面内容設定
/// </summary>
public class CardStatus : BaseMenu {

    /// <summary>
    /// カードの表示状態
    /// </summary>
    enum ZoomState {
        /// <summary>通常</summary>
        NORMAL,
        /// <summary>ズーム中の装飾非表示</summary>
        ZOOM_DECO,
        /// <summary>ズーム中</summary>
        ZOOM
    }

    /// <summary>カードの表示状態</summary>
	private ZoomState m_ZoomCardState;
    /// <summary>遷移前の画面</summary>
	private ScreenId m_BackMenu;
    /// <summary>
    /// True while the card is locked; only CardLockSet writes it. The zoom-in step and the zoom-out
    /// completion read it to decide whether to hide or restore the lock icon.
    /// </summary>
    private bool m_IsCardLock;
    /// <summary>
    /// Which form the card view shows: true for the evolved ID, false for the base ID.
    /// OnCardEvolvedChange flips it through EvolvedChangeBtnSet.
    /// </summary>
    private bool m_IsCardEvolution;
    /// <summary>
    /// Base and evolved master IDs that the evolution button switches between. Both stay 0 when the
    /// card has no evolution, and a 0 ID makes EvolvedChangeBtnSet skip reloading the card view.
    /// </summary>
    private uint m_BeforeEvolvedCardId;
    private uint m_AfterEvolvedCardId;

    /// <summary>マスターカードID</summary>
	private uint m_MstCardId;

    /// <summary>Level</summary>
	[SerializeField]
    Text m_LevelLbl;

    /// <summary>LimitBreak</summary>
	[SerializeField]
    Text m_LimitBreakLbl;
    /// <summary>最大LimitBreak値</summary>
    [SerializeField]
    Text m_LimitBreakMaxLbl;
    /// <summary>経験値ゲージ</summary>
    [SerializeField]
    TestGauge m_ExpGauge;
    /// <summary>経験値のテキスト</summary>
    [SerializeField]
    Text m_ExpGaugeValueLbl;

    /// <summary>HP</summary>
	[SerializeField]
    Text m_HpLbl;
    /// <summary>ATK</summary>
	[SerializeField]
    Text m_AtkLbl;
    /// <summary>Deffense</summary>
	[SerializeField]
    Text m_DeffenceLbl;
    /// <summary>Speed</summary>
	[SerializeField]
    Text m_SpeedLbl;

    /// <summary>スキル名</summary>
	[SerializeField]
    Text m_SkillNameLbl;
    /// <summary>スキル内容</summary>
	[SerializeField]
    Text m_SkillContentLbl;
    /// <summary>スペシャルスキル内容</summary>
	[SerializeField]
    Text m_SpecialSkillContentLbl;

	/// <summary>パーソナルマップのラベル</summary>
	[SerializeField]
    Text[] m_PersonalmapNameLbls;
    /// <summary>パーソナルマップ</summary>
	[SerializeField]
    DeformationalImage m_PersonalMap;
    /// <summary>パーソナルマップの数値</summary>
	[SerializeField]
    Text m_PersonalMapValLbl;

    /// <summary>カード情報プレハブ</summary>
	[SerializeField]
    GameObject m_PrefabCardInfo;

    /// <summary>カードロック背景</summary>
    [SerializeField]
    Image m_CardLockImg;

    /// <summary>進化変更テキスト</summary>
    [SerializeField]
    Text m_EvolutionChangeLbl;

    /// <summary>進化ボタン</summary>
    [SerializeField]
    GameObject m_EvolutionChangeBtn;

    /// <summary>カードロックアイコンのプレハブ</summary>
    [SerializeField]
    GameObject m_PrefabCardLockIcon;

    /// <summary>ズーム状態用タップガードプレハブ</summary>
    [SerializeField]
    GameObject m_PrefabCardZoomTapGuard;

    /// <summary>ズームのサイドバープレハブ</summary>
    [SerializeField]
    GameObject m_PrefabZoomSideBar;

	/// <summary>ズーム中のカバー</summary>
    [SerializeField]
    GameObject m_PrefabZoomCover;

    /// <summary>カード背景</summary>
    [SerializeField]
    GameObject m_CardBgBrown;

    /// <summary>カード背景</summary>
    [SerializeField]
    GameObject m_CardBgPink;

    /// <summary>アトラス：ストーリー</summary>
    [SerializeField]
    UnityUIAtlas m_StoryAtlas;

    /// <summary>
    /// IsOn is set from albumFlag == 1 at Init and cleared after a successful album release. Its
    /// visibility is decided at the end of InitSetCardStatusCoroutine.
    /// </summary>
    [SerializeField]
    SwitchObject m_LockOrRemoveSwitch;

    /// <summary>
    /// On only when the card parameter carries a nonzero master ID.
    /// </summary>
    [SerializeField]
    SwitchObject m_StatusDispSwitch;

    /// <summary>
    /// Shown only for a nonzero master ID whose master record has a rarity above 1.
    /// </summary>
    [SerializeField]
    GameObject m_CardStoryButton;

    /// <summary>絵柄イメージオブジェクト</summary>
    [SerializeField]
    GameObject m_IllustratorObj;
    /// <summary>絵柄のテキスト</summary>
    [SerializeField]
    Text m_IllustratorText;

    /// <summary>カード情報</summary>
	private CardInfo m_CardInfo;
    /// <summary>
    /// The objects from here down to m_CardZoomCover are instantiated under CommonUI's front root
    /// by InitSetCardStatusCoroutine and destroyed by CardInfoDelete.
    /// </summary>
    private GameObject m_CardLockIcon;
    /// <summary>
    /// Mover taken from the card view, used for the zoom-in and zoom-out animations.
    /// </summary>
    private UtilObjectMove m_CardObjectMove;
    private GameObject m_CardZoomTapGuard;
    /// <summary>ズームのサイドバープレハブ</summary>
	private GameObject m_CardZoomSideBar;
    private GameObject m_CardZoomCover;

    /// <summary>
    /// Owner given with a card/cardDetail request; it is compared with the current user to decide
    /// whether the lock/remove switch appears.
    /// </summary>
    private uint m_TargetUserId;

	/// <summary>カードロック画像</summary>
    private const string CARD_LOCK_IMG_FORMAT = "cai_icon_key";
    /// <summary>カードロック画像(ロック中)</summary>
    private const string CARD_LOCK_IMG_ON_FORMAT = "_lock";

    /// <summary>
    /// True when the opening hash has an albumFlag key at all, even with value 0. That alone keeps
    /// the lock/remove switch visible.
    /// </summary>
    private bool m_IsAlbam;
	/// <summary>
	/// Set while a zoom step runs. It is cleared in the animation completion callbacks, or at once
	/// for the ZOOM to ZOOM_DECO step, so taps during an animation are ignored.
	/// </summary>
	private bool m_IsAnim;

	/// <summary>
	/// Data received as backData and passed back unchanged to the previous screen in OnBack.
	/// </summary>
	private Dictionary<string, object> m_BackDataHash = null;
	/// <summary>
	/// False until CardLockSet has run, and false again while a lock request is pending; OnCardLock
	/// returns early while it is false.
	/// </summary>
	private bool m_isLockDone;
    /// <summary>
    /// Set by CardInfoDelete so that OnExit does not destroy the front-root objects again after a
    /// fade-out has already removed them.
    /// </summary>
    private bool m_IsCardDelete;
    /// <summary>
    /// Read from haveEvolutionFlg; it lets a card that is not evolved offer the switch to its
    /// EvolutionCardId.
    /// </summary>
    private bool m_HaveEvolutionFlg;

    /// <summary>
    /// Normal-state placement of the card view. It is also where zoom-in starts and where zoom-out
    /// ends.
    /// </summary>
    private static readonly Vector3 CARDINFO_OBJ_POS = new Vector3(-391.5f, 9.5f );
    private static readonly Vector3 CARDINFO_OBJ_SCALE = new Vector3(0.54f, 0.54f, 1f);
    /// <summary>
    /// Passed as the third argument of the zoom-in animation; the zoom-out call passes Vector3.zero
    /// in the same place.
    /// </summary>
    private static readonly Vector3 CARDINFO_OBJ_CHANGED_SCALE = new Vector3(0f, 0f, 90f);

    private static readonly Vector3 CARDINFO_LOCK_ICON_OBJ_POS = new Vector3(-198f, 263f);

    /// <summary>
    /// Rich-text format: level 30 of 50 renders as 30/&lt;size=24&gt;50&lt;/size&gt;, which draws
    /// the maximum at size 24.
    /// </summary>
    private const string LEVEL_FORMAT = "{0}/<size=24>{1}</size>";

    /// <summary>限界突破レベル</summary>
    private const string LIMIT_BREAK_FORMAT = "{0}/";

    /// <summary>経験値数値表示</summary>
    private const string EXP_FORMAT = "{0} / {1}";

    /// <summary>経験値数値記号表示</summary>
    private const string HYPHN_FORMAT = "-";

    /// <summary>パーソナルマップの数値</summary>
    private const string PERCENT_FORMAT = "{0}%";

    /// <summary>
    /// First argument of both ScaleRotateMoveObj calls, so zoom-in and zoom-out use the same value.
    /// </summary>
    private const float ROTATE_MOVE_SPEED = 0.2f;
    /// <summary>
    /// Card shown on this screen. It is kept on the instance so that the back_cardStatusFlg path of
    /// Init can rebuild the view from it.
    /// </summary>
    private UnitCard m_CardParam;

    /// <summary>
    /// Resets the zoom and deletion state, then builds the view from one of three sources. Every
    /// path that starts a build fades the screen in and releases the touch guard once the coroutine
    /// ends.
    /// </summary>
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        m_IsCardDelete = false;

        CommonUIInitialize();

        m_ZoomCardState = ZoomState.NORMAL;
        m_IsAnim = false;

        // The story screen path: OnMoveCardStory sends back_cardStatusFlg 1. The stored
        // m_CardParam is reused, and the back menu, backData and ID fields keep their earlier
        // values. If m_CardParam is null, nothing is built and no fade-in starts.
        if (hash.ContainsKey("back_cardStatusFlg") && (int)hash["back_cardStatusFlg"] == (int)1)
        {
            if( m_CardParam != null )
            {
                StartCoroutine( InitSetCardStatusCoroutine( m_CardParam, ()=>{
                    ScreenManager.FadeIn( ()=>{
                        ScreenManager.TouchGuardEnabled = false;
                    });
                } ) );
            }
        }
        else
        {
            m_BackMenu = (ScreenId)ParamReader.ReadOrDefault<int>(hash, "back_menu", 0);
            m_BackDataHash = new Dictionary<string, object>();
            if (hash.ContainsKey("backData"))
            {
                m_BackDataHash = (Dictionary<string, object>)hash["backData"];
            }

            m_MstCardId = ParamReader.ReadOrDefault<uint>(hash, "mstCardId", 0);
            // IsOn requires albumFlag == 1, while m_IsAlbam on the next line only needs the key to
            // exist.
            m_LockOrRemoveSwitch.IsOn = ParamReader.ReadOrDefault<int>(hash, "albumFlag", 0) == 1;
            m_IsAlbam = hash.ContainsKey("albumFlag");
            m_HaveEvolutionFlg = ParamReader.ReadOrDefault<bool>(hash, "haveEvolutionFlg", false);

            //初期化データがある
            if (hash.ContainsKey("cardParam")) {
                // A nonzero MstCardId on the passed card overrides the mstCardId read above.
                m_CardParam = (UnitCard)hash["cardParam"];
                if( m_CardParam.MstCardId != 0)
                {
                    m_MstCardId = m_CardParam.MstCardId;
                }
                StartCoroutine(InitSetCardStatusCoroutine(m_CardParam, () =>
                {
                    ScreenManager.FadeIn(() =>
                    {
                        ScreenManager.TouchGuardEnabled = false;
                    });
                }));
            }
            //通信させる
            else if (hash.ContainsKey("mstCardId") && hash.ContainsKey("targetUserId"))
            {
                // Fetching needs both keys, and their values must be boxed uint or the casts throw
                // InvalidCastException. With neither cardParam nor these keys, no view is built
                // and no fade-in starts.
                Hashtable ht = new Hashtable();
                ht["userID"] = GameDataHub.UserId;
                ht["targetUserID"] = (uint)hash["targetUserId"];
                ht["mstCardID"] = (uint)hash["mstCardId"];
                m_TargetUserId = (uint)hash["targetUserId"];

                Api.Request("card/cardDetail", ht, GetCardStatusSuccess, GetCardStatusFaild, true);
            }
        }
    }

    /// <summary>
    /// Builds a UnitCard from the response's cardData and then builds the view. A null result skips
    /// both.
    /// </summary>
    private void GetCardStatusSuccess(object result)
    {
        if( result != null )
        {
            ObjectReader param = new ObjectReader( result );
            if( param != null )
            {
                var cardData = param.GetValue<object>( "cardData" );

                m_CardParam = new UnitCard(cardData);
                if( m_CardParam != null )
                {
                    StartCoroutine(InitSetCardStatusCoroutine(m_CardParam, () =>
                    {
                        ScreenManager.FadeIn(() =>
                        {
                            ScreenManager.TouchGuardEnabled = false;
                        });
                    }));
                }
            }
        }
    }

    /// <summary>
    /// Failure handler for card/cardDetail. It only yields one frame, so nothing is built or faded
    /// in.
    /// </summary>
    IEnumerator GetCardStatusFaild()
    {
        yield return null;
    }

    /// <summary>
    /// Creates the front-root objects and fills every label from cardParam and the master record.
    /// It then sets up the evolution button and switch visibility, and calls endCallback last. With
    /// a null cardParam only the evolution, status and switch steps run.
    /// </summary>
    private IEnumerator InitSetCardStatusCoroutine(UnitCard cardParam, Action endCallback = null)
    {
        CardData cardData = null;
        if (m_MstCardId != 0)
        {
            // Looks up the master record by the decimal ID string. ID 0 skips the lookup, which
            // leaves cardData null and the skill, experience and illustrator parts empty.
            cardData = MasterDataTable<CardData>.GetRecord(m_MstCardId.ToString());
        }

        if (cardParam != null)
        {
            m_CardZoomSideBar = Instantiate(m_PrefabZoomSideBar);
            m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomSideBar.SetActive(false);
            //カード情報
            var cardInfoObj = Instantiate(m_PrefabCardInfo);
            if (cardInfoObj.GetComponent<CardInfo>())
            {
                m_CardInfo = cardInfoObj.GetComponent<CardInfo>();
            }
            m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
            m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
            m_CardObjectMove = m_CardInfo.GetUtilObjectMove;
            if (m_CardInfo != null)
            {
                // Waits for the card view to load the master card at the card's evolution state
                // before the click callback and the other objects are set up.
                yield return m_CardInfo.InitSetCoroutine(m_MstCardId, cardParam.EvolutionState);
            }
            // A tap on the card view starts zoom-in.
            m_CardInfo.SetClickCallback(( c ) => 
            {
                OnCardZoom();
            });

            m_CardLockIcon = Instantiate(m_PrefabCardLockIcon);
            m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
            m_CardLockIcon.transform.localScale = Vector3.one;

            m_CardZoomCover = Instantiate(m_PrefabZoomCover);
            m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomCover.SetActive(false);

            // The tap guard covers the screen during zoom, and its click drives OnZoomChangeState.
            // It starts inactive until OnCardZoom enables it.
            m_CardZoomTapGuard = Instantiate(m_PrefabCardZoomTapGuard);
            m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(OnZoomChangeState);
            m_CardZoomTapGuard.SetActive(false);

            //Level
            m_LevelLbl.text = string.Format(LEVEL_FORMAT, cardParam.Level, cardParam.MaxLevel);
            //限界突破
            m_LimitBreakLbl.text = string.Format(LIMIT_BREAK_FORMAT, cardParam.LimitBreakNum);
            // Current limit break and maximum go to separate labels; for example 2 of 5 shows as
            // "2/" and "5".
            m_LimitBreakMaxLbl.text = cardParam.MaxLimitBreakNum.ToString();

            //イラストレーター
            m_IllustratorText.text = cardData != null ? cardData.Illustrator : string.Empty;
            // The illustrator block is hidden when there is no master record or when its
            // Illustrator is empty.
            m_IllustratorObj.SetActive( cardData != null && string.IsNullOrEmpty( cardData.Illustrator ) == false );

            //ステータス
            m_HpLbl.text = cardParam.Hp.ToString();
            m_AtkLbl.text = cardParam.Attack.ToString();
            m_DeffenceLbl.text = cardParam.Defense.ToString();
            m_SpeedLbl.text = cardParam.Speed.ToString();

            //スキル
            if ( cardData != null)
            {
                m_SkillNameLbl.text = cardData.SkillName;

                //経験値ゲージと数値
                string expValString = string.Empty;
                // Experience threshold for the current level and rarity. The gauge shows progress
                // inside the current level, not total experience.
                uint currentExp = GameDataHub.FindValueByPair((uint)cardParam.Level, (uint)cardData.CardRare);
                uint nextLevelExp = 0;
                uint expVal = 0;
                uint expMax = 0;
                // At max level the span runs back to the previous level and the maximum shows as
                // "-". Example: the lookup gives 900 for level 49 and 1000 for level 50, and
                // experience is 1000; the gauge is 100 of 100 and the label reads 100 / -.
                if (cardParam.Level == cardParam.MaxLevel)
                {
                    nextLevelExp = GameDataHub.FindValueByPair((uint)(cardParam.Level - 1), (uint)cardData.CardRare);
                    expMax = currentExp - nextLevelExp;
                    expVal = (uint)cardParam.Experience - nextLevelExp;
                    expValString = string.Format(EXP_FORMAT, expVal.ToString("#,0"), HYPHN_FORMAT);
                }
                else
                {
                    // Below max level the span runs to the next level. Example: the lookup gives
                    // 1000 for level 5 and 1500 for level 6, and experience is 1200; expVal is
                    // 200, expMax is 500 and the label reads 200 / 500. The #,0 format adds
                    // thousands separators.
                    nextLevelExp = GameDataHub.FindValueByPair((uint)(cardParam.Level + 1), (uint)cardData.CardRare);
                    expMax = nextLevelExp - currentExp;
                    expVal = (uint)cardParam.Experience - currentExp;
                    expValString = string.Format(EXP_FORMAT, expVal.ToString("#,0"), expMax.ToString("#,0"));
                }
                m_ExpGauge.Init(expVal, expMax);
                m_ExpGaugeValueLbl.text = expValString;

            }

            m_SpecialSkillContentLbl.text = cardParam.SpecialSkillInfo;
            m_SpecialSkillContentLbl.gameObject.SetActive(( string.IsNullOrEmpty(cardParam.SpecialSkillInfo) == false ));
            m_SkillContentLbl.text = cardParam.SkillInfo;

            //パーソナルマップ
            List<string> personalMapNameList = new List<string>();
            personalMapNameList = GameDataHub.GetNamesByCategory(cardParam.MstCardId);
            // Names fill the label array by index, one label for each name returned for the card's
            // master ID.
            for (int i = 0; i < personalMapNameList.Count; i++)
            {
                m_PersonalmapNameLbls[i].text = personalMapNameList[i];
            }

            //数値がなければ可変しない
            if (!ArrayUtility.IsNullOrEmpty<int>(cardParam.PersonalValueList))
            {
                // Runs only when PersonalValueList has entries; otherwise the map keeps its
                // current vertices.
                List<Vector2> personalMapV2List = new List<Vector2>();
                personalMapV2List = GameDataHub.ToMapCoordinates(cardParam.PersonalValueList);
                m_PersonalMap.SetVertices(personalMapV2List);
            }

            // Floors the total to an integer for the percent label; for example 72.6 becomes 72%.
            int personalMapStatusVal = Mathf.FloorToInt(cardParam.PersonalValueTotal / 100f * 100f);
            m_PersonalMapValLbl.text = string.Format(PERCENT_FORMAT, personalMapStatusVal);

            // Applies the lock sprite and icon, and through m_isLockDone enables the lock button.
            CardLockSet(cardParam.IsLocked);
        }

        // EvolutionType 1 marks the shown ID as the evolved form. The base ID is its decimal
        // digits after the first two, so 1012345 gives 12345, and the view switches to the evolved
        // form.
        if (cardData != null && cardData.EvolutionType == 1)
        {
            m_AfterEvolvedCardId = m_MstCardId;
            m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(2));
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(true);
        }
        else if (cardData != null && m_HaveEvolutionFlg )
        {
            // A card that can evolve starts in its base form, with the target taken from
            // EvolutionCardId.
            m_AfterEvolvedCardId = cardData.EvolutionCardId;
            m_BeforeEvolvedCardId = m_MstCardId;
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(false);
        }
        else
        {
            m_EvolutionChangeBtn.SetActive(false);
        }

        // Only a card parameter with a nonzero master ID counts as the player's own displayed card
        // for the switch logic below.
        var isStatusDisp = cardParam != null && cardParam.MstCardId != 0u;
        // カードに表示した状態を設定
        m_StatusDispSwitch.IsOn = isStatusDisp;

        // ドロップカードであったら、絵柄表示ボタンは非表示にする
        m_CardStoryButton.SetActive(
            m_MstCardId != 0 &&
            cardData.CardRare > 1
        );


        // 自分のボタンなら
        if (isStatusDisp)
        {
            // アルバムから見ていたら
            if (m_IsAlbam)
            {
                m_LockOrRemoveSwitch.gameObject.SetActive(true);
            }
            // 自分で使用しているカードなら
            else
            {
                // m_TargetUserId is set only on the cardDetail path, so this compares the
                // requested owner with the current user.
                m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == GameDataHub.UserId);
            }
        }
        // 他人のカードだったら
        else
        {
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }


        // Called last so that the fade-in starts only after all objects and labels are ready.
        if (endCallback != null)
        {
            endCallback();
        }

    }

    /// <summary>
    /// カードズームボタン
    /// </summary>
    public void OnCardZoom()
    {
        // Zoom-in is ignored only while a step is animating outside NORMAL; from NORMAL it always
        // goes ahead.
        if (m_ZoomCardState != ZoomState.NORMAL && m_IsAnim)
        {
            return;
        }
        m_IsAnim = true;
        SoundManager.PlaySE(1);

        // The guard blocks other taps during zoom and sends the next taps to OnZoomChangeState.
        m_CardZoomTapGuard.SetActive(true);

        if (m_IsCardLock)
        {
            m_CardLockIcon.SetActive(false);
        }
        m_CardBgPink.SetActive(false);
        m_CardBgBrown.SetActive(false);

        Vector3 startVal = CARDINFO_OBJ_POS;
        Vector3 endVal = Vector3.zero;
        if (m_ZoomCardState == ZoomState.NORMAL)		//拡大
        {
            // Moves from the normal position to the origin. The completion callback enters ZOOM,
            // clears m_IsAnim and shows the side bar.
            m_CardObjectMove.ScaleRotateMoveObj(ROTATE_MOVE_SPEED, Vector3.one, CARDINFO_OBJ_CHANGED_SCALE, startVal, endVal, () =>
            {
                m_ZoomCardState = ZoomState.ZOOM;
                m_IsAnim = false;
                m_CardZoomSideBar.SetActive(true);
            });
        }
    }

    /// <summary>
    /// ズーム状態のモードを変更する
    /// 
    /// カードをタップして通常状態ではない時に呼ばれます。
    /// </summary>
    public void OnZoomChangeState()
    {
        // Each tap advances one step. ZOOM hides the decorations and shows the cover with no
        // animation; ZOOM_DECO restores the decorations and animates back to normal.
        if (m_IsAnim)
        {
            return;
        }
        m_IsAnim = true;

        Vector3 startVal = Vector3.zero;
        Vector3 endVal = CARDINFO_OBJ_POS;
        switch (m_ZoomCardState)
        {
            case ZoomState.ZOOM:
                m_CardInfo.SetDecoration(false);
                m_CardZoomCover.SetActive(true);
                m_ZoomCardState = ZoomState.ZOOM_DECO;
                m_IsAnim = false;
                break;
            case ZoomState.ZOOM_DECO:
                m_CardInfo.SetDecoration(true);
                m_CardZoomSideBar.SetActive(false);
                m_CardZoomCover.SetActive(false);
                // Reverses zoom-in, from the origin back to CARDINFO_OBJ_POS at the normal scale.
                // The tap guard, lock icon and backgrounds return only when the animation
                // completes.
                m_CardObjectMove.ScaleRotateMoveObj(ROTATE_MOVE_SPEED, CARDINFO_OBJ_SCALE, Vector3.zero, startVal, endVal, () =>
                {
                    m_CardZoomTapGuard.SetActive(false);
                    if (m_IsCardLock)
                    {
                        m_CardLockIcon.SetActive(true);
                    }
                    m_CardBgPink.SetActive(true);
                    m_CardBgBrown.SetActive(true);
                    m_ZoomCardState = ZoomState.NORMAL;
                    m_IsAnim = false;
                });
                break;
        }
    }

    /// <summary>
    /// カードロックボタン
    /// </summary>
    public void OnCardLock()
    {
        // Blocks repeated taps until the previous lock reply has gone through CardLockSet.
        if (!m_isLockDone) return;

        m_isLockDone = false;

        SoundManager.PlaySE(2);
        // The request carries only the user and card IDs. The state shown afterwards comes from
        // lock_flg in the reply.
        ApiCardLock(!m_IsCardLock);

    }

    /// <summary>
    /// 進化変更ボタン
    /// </summary>
    public void OnCardEvolvedChange()
    {
        SoundManager.PlaySE(8);

        // Switches the card view between the base and evolved IDs; no request is sent.
        EvolvedChangeBtnSet(!m_IsCardEvolution);
    }

    /// <summary>
    /// 削除ボタン
    /// </summary>
    public void OnRemoveAlbum()
    {
        SoundManager.PlaySE(2);

        // Asks for confirmation before releasing. close is called for both answers, and the
        // request is sent only for yes.
        PopupManager.ShowTwoSelect(
            TextCatalog.GetText(TextKeys.TXT_CARD_ALBUM_RELEASE_MESSAGE, string.Empty),
            TextCatalog.GetText(TextKeys.TXT_COMMON_EXECUTE, string.Empty),
            (yes, close) =>
            {
                if (yes) ReqRemoveAlbum();
                close();
            }
        );
    }

    private void ReqRemoveAlbum()
    {
        var ht = new Hashtable();
        ht["userID"] = GameDataHub.UserId;
        ht["mstCardID"] = m_MstCardId;

        // Touches stay blocked until the request finishes.
        ScreenManager.TouchGuardEnabled = true;
        // On success the album cache is cleared and the switch is turned off. The failure handler
        // only lifts the touch guard.
        Api.Request("album/releaseAlbum", ht, (R) =>
        {
            ScreenManager.TouchGuardEnabled = false;
            AlbumRequester.DeleteCache();
            m_LockOrRemoveSwitch.IsOn = false;
        }, ReqRemoveAlbumFaild);
    }

    private IEnumerator ReqRemoveAlbumFaild()
    {
        ScreenManager.TouchGuardEnabled = false;
        yield return null;
    }

    /// <summary>
    /// ストーリー画面へ移動
    /// </summary>
    public void OnMoveCardStory()
    {
        SoundManager.PlaySE(2);

        Dictionary<string, object> hash = new Dictionary<string, object>();
        // back_cardStatusFlg 1 is the value Init checks to rebuild from m_CardParam without
        // reading the other keys.
        hash.Add("selected_card_id", m_MstCardId);
        hash.Add("back_menu", ScreenId.CardStatus);
        hash.Add("back_cardStatusFlg", 1);

        // Front-root objects are destroyed after the fade-out and before the next menu loads, so
        // they are not left over it.
        ScreenManager.FadeOut(() => {
            CardInfoDelete();
            UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, hash, false);
        });

    }
    /// <summary>
    /// カードロック処理
    /// </summary>
    /// <param name="isLock">カードロック状態</param>
    private void ApiCardLock(bool isLock)
    {
        //ロックしているかどうか
        Hashtable ht = new Hashtable();
        ht["userID"] = GameDataHub.UserId;
        ht["mstCardID"] = m_MstCardId;
        Api.Request("card/cardLock", ht, ApiCardLockSuccess, ApiCardLockFaild, true);
    }

    /// <summary>
    /// カードロックの通信成功
    /// </summary>
    /// <param name="result">通信結果</param>
    private void ApiCardLockSuccess(object result)
    {
        if( result != null )
        {
            ObjectReader param = new ObjectReader( result );
            if( param != null )
            {
                // The reply's lock_flg decides the shown state: 1 locks, and any other value
                // unlocks.
                CardLockSet( param.GetValue<int>( "lock_flg" ) == 1 ? true : false );
            }
        }
    }

    /// <summary>
    /// カードロックの通信失敗
    /// </summary>
    /// <returns></returns>
    private IEnumerator ApiCardLockFaild()
    {
        yield return null;
    }

    /// <summary>
    /// カードロック状態の表示変更
    /// </summary>
    /// <param name="isLock"></param>
    private void CardLockSet(bool isLock)
    {
        // Before InitSetCardStatusCoroutine creates the icon this does nothing, so m_isLockDone
        // stays false.
        if (m_CardLockIcon == null)
        {
            return;
        }

        if (isLock)
        {
            // The locked sprite name is the base name plus _lock, which gives cai_icon_key_lock.
            SpriteExtensions.SetSprite( m_CardLockImg, m_StoryAtlas.GetSprite(CARD_LOCK_IMG_FORMAT + CARD_LOCK_IMG_ON_FORMAT), false );
        }
        else
        {
            SpriteExtensions.SetSprite( m_CardLockImg, m_StoryAtlas.GetSprite(CARD_LOCK_IMG_FORMAT), false );
        }
        m_CardLockIcon.SetActive(isLock);
        m_IsCardLock = isLock;
        // Re-enables OnCardLock.
        m_isLockDone = true;
    }

    /// <summary>
    /// Sets the button label and reloads the card view with the chosen ID and a stage value: 2 for
    /// evolved, 0 for base. It then records the shown form and re-enables the card view's button.
    /// </summary>
    private void EvolvedChangeBtnSet(bool isEvolved)
    {
        if (isEvolved)
        {
            m_EvolutionChangeLbl.text = TextCatalog.GetText(TextKeys.TXT_CARD_EVOLUTION_BACK, string.Empty);
            if (m_AfterEvolvedCardId != 0)
            {
                m_CardInfo.Init(m_AfterEvolvedCardId, 2);
            }
        }
        else
        {
            m_EvolutionChangeLbl.text = TextCatalog.GetText(TextKeys.TXT_CARD_EVOLUTION, string.Empty);
            if (m_BeforeEvolvedCardId != 0)
            {
                m_CardInfo.Init(m_BeforeEvolvedCardId, 0);
            }

        }
        m_IsCardEvolution = isEvolved;
        m_CardInfo.ButtonComponentSet(true);
    }

    /// <summary>
    /// Returns to the screen given by back_menu, passing cardStatus 1 and the saved backData.
    /// Touches stay blocked through the fade-out, and the front-root objects are destroyed before
    /// the load.
    /// </summary>
    protected override void OnBack()
    {		// 戻る
        base.OnBack();

        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash.Add("cardStatus", 1);

        if (m_BackDataHash != null)
        {
            hash.Add("backData", m_BackDataHash);
        }
				
        ScreenManager.TouchGuardEnabled = true;
        ScreenManager.FadeOut(() => {
            CardInfoDelete();
            UnitySceneManager.LoadMenu(m_BackMenu, hash, false);
        });
    }

    public void onStoneShop()
    {
    }

    /// <summary>
    /// These objects live under CommonUI's front root rather than under this menu, so they are
    /// destroyed here explicitly. Each null check allows a call before they exist.
    /// </summary>
    private void CardInfoDelete()
    {
        if (m_CardInfo != null)
        {
            DestroyImmediate(m_CardInfo.gameObject);
        }
        if (m_CardLockIcon != null)
        {
            DestroyImmediate(m_CardLockIcon);
        }
        if (m_CardZoomTapGuard != null)
        {
            DestroyImmediate(m_CardZoomTapGuard);
        }
        if (m_CardZoomSideBar != null)
        {
            DestroyImmediate(m_CardZoomSideBar);
        }
        if (m_CardZoomCover != null)
        {
            DestroyImmediate(m_CardZoomCover);
        }

        m_IsCardDelete = true;
    }

    /// <summary>
    /// 画面が抜けた時の処理
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();

        // カードがまだこの画面で使われていたら
        if (!m_IsCardDelete)
        {
            // カードを削除する
            CardInfoDelete();
        }

        // Restores the footer hidden by CommonUIInitialize.
        CommonUI.ShowFooter();
    }

    /// <summary>
    /// Sets the title, hides the footer and picks button layout A; OnExit shows the footer again.
    /// </summary>
    private void CommonUIInitialize()
    {
        // Title
        CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText( TextKeys.TXT_CARD_STATUS, string.Empty ));

        // Footer
        CommonUI.HideFooter();

        // Button
        CommonUI.SetButtonLayout (CommonUI.ButtonLayout.LayoutA);
    }
}
