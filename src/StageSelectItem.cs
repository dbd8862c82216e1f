/*
 * Drives one stage entry in a selection list. Init keeps the chapter index and quest, numbers the
 * button, loads the background sprite by coroutine, and sets the title from the Quest2 record
 * keyed by the quest Id. ResizeAnime tweens the layout's minimum height and stops any running
 * tween first. The sprite key from the load is released in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelectItem : MonoBehaviour
{
    private const float ANIM_TIME = 0.2f;

    [Header("--ステージの名称")]
    [SerializeField]
    private Text m_TitleNum;

    [Header("--ボタン管理コンポーネント")]
    [SerializeField]
    private MenuButtonContents m_MenuContent;

    [Header("--ボタン背景")]
    [SerializeField]
    private Image m_Back;

    private LayoutElement m_LayoutElement;

    private Coroutine m_AnimCoroutine;

    /// <summary>
    /// Set only by the sprite load callback, so it stays zero if OnDestroy runs first.
    /// </summary>
    private ulong m_uKey;

    //-- プロパティ --
    public int chapterIndex { get; private set; }
    public ResourceScreen m_dataQest { get; private set; }
    public bool isShowingStory { get; private set; }
    public MenuButtonContents content { get { return this.m_MenuContent; } }
    public RectTransform rectTransform { get; private set; }
    public float baseHeight { get; private set; }

    private void OnDestroy()
    {
        SpriteLoader.ReleaseResource2(this.m_uKey);
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(int _stageIndex, ResourceScreen quest)
    {
        // Components are fetched here, so ResizeAnime, which reads m_LayoutElement, needs Init to
        // have run first.
        this.rectTransform = this.GetComponent<RectTransform>();
        this.m_LayoutElement = this.GetComponent<LayoutElement>();

        this.chapterIndex = _stageIndex;
        this.m_dataQest = quest;

        this.content.buttonNum = _stageIndex;

        // BG背景
        base.StartCoroutine(SpriteLoader.LoadBGSprite(quest.Caption,
            (ulong ukey, AssetHandle obj, Sprite sp) =>
            {
                this.m_Back.sprite = sp;
                this.m_uKey = ukey;
            }
        ));

        // Read before any resize tween can change it.
        this.baseHeight = this.m_LayoutElement.minHeight;

        // ステージ名
        Quest2 stageData = MasterDataTable<Quest2>.GetRecord(quest.Id.ToString());
        this.m_TitleNum.text = stageData.QuestName;
    }

    /// <summary>
    /// ビューのリサイズ
    /// </summary>
    public YieldInstruction ResizeAnime(float height, TweenHelper.EaseType easing, bool enable)
    {
        if (this.m_AnimCoroutine != null)
        {
            this.StopCoroutine(this.m_AnimCoroutine);
        }

        // Starts from the current height, so a stopped tween resumes; for example, stopped at 120
        // on the way to 200, a new call lerps from 120 to the new target.
        float start = this.m_LayoutElement.minHeight;

        this.m_AnimCoroutine = this.StartCoroutine(TweenHelper.Animate(ANIM_TIME, easing,
            t => this.m_LayoutElement.minHeight = Mathf.Lerp(start, height, t), null
        ));

        return this.m_AnimCoroutine;
    }
}
