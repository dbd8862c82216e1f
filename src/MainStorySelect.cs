/*
 * A menu screen for choosing main-story entries, grouped into army pages. Init starts a coroutine
 * that loads the story list and the one shared page item, places that item under the chosen page
 * root and then fades in. Flicks go through ShiftPage and icon taps go through MovePage; both end
 * in OnArmyShift, which moves the shared page item, refreshes the icons, records m_PrevPageIndex
 * and switches the BGM. Picking a story either runs the unlock flow or requests the story start,
 * then fades out and loads the story scene. The static s_LastArmyID keeps the last army across
 * visits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainStorySelect : BaseMenu
{
    [SerializeField]
    [Header("--軍ページ")]
    private PagingGrid m_ArmyPage;

    [SerializeField]
    [Header("--軍ページグリッドの親")]
    private Transform m_ArmyPageGridRoot;

    [SerializeField]
    [Header("--軍ページ項目")]
    private ArmyPageItem m_PageItem;

    [SerializeField]
    [Header("--軍アイコンのグループ")]
    private MenuButtonGroup m_ArmyIconGroup;

    /// <summary>
    /// One Transform per child of m_ArmyPageGridRoot, indexed by zero-based page. PageInit builds
    /// it on first use.
    /// </summary>
    private Transform[] m_PageRoots;

    /// <summary>
    /// Zero-based page last handled. MovePage and OnArmyShift compare against it to skip repeats,
    /// so PageInit must set it before any shift.
    /// </summary>
    private int m_PrevPageIndex;

    private UtilImageOnOff[] m_ArmyIcons;

    private StorySelectItem m_SelectStory;

    /// <summary>
    /// One-based army number that outlives this screen. For example, page index 2 is stored as 3,
    /// and PageInit later gets 3 - 1 = 2.
    /// </summary>
    private static int s_LastArmyID = 1;


    /************************************
        更新系
     * ***********************************/

    private void Start()
    {
        // Icon taps arrive as a zero-based index in OnClickArmyIcon.
        m_ArmyIconGroup.onClickEvent += OnClickArmyIcon;
    }

    private void OnDestroy()
    {
        // Drops the story list cache that InitCoroutine filled.
        StoryListRequester.DeleteCache();
    }

    private void Update()
    {
        // Flicks are ignored during the tutorial. A left flick moves forward one page and a right
        // flick moves back one.
        if (GameDataHub.IsFlickInputReady() && !TutorialManager.IsTutorialIncomplete)
        {
            switch (InputManager.GetFlickDir(0))
            {
                case SwipeGestureDetector.SwipeDirection.Left:
                    ShiftPage(1);
                    break;
                case SwipeGestureDetector.SwipeDirection.Right:
                    ShiftPage(-1);
                    break;
                default:
                    Debug.LogError("not applicable");
                    break;
            }
        }
    }

    /************************************
        イベント関係
     * ***********************************/

    private void OnClickStory(StorySelectItem storyItem)
    {
        SoundManager.PlaySE(2u, false);

        if (storyItem.isUnlocked)
        {
            StartStory(storyItem);
        }
        else
        {
            if (TutorialManager.IsTutorialIncomplete)
            {
                // Before the unlock runs, the tutorial is handed the first story item of the page.
                TutorialManager.TutorialProcessRun(m_PageItem.chapterGroup.storyGroup.Items[ 0 ].gameObject);
            }

            // When the unlock finishes, the tutorial path marks the story data open and advances
            // the tutorial. On every path, the item plays its unlock with UpdatePage as its
            // callback.
            this.StartCoroutine(StoryUnlockFlow.UnlockStoryRoutine(storyItem.mainStory.MenuStoryId, storyItem.storyData.PrimaryId, () =>
            {
                if (TutorialManager.IsTutorialIncomplete)
                {
                    storyItem.storyData.MarkLockOpen();
                    TutorialManager.TutorialProcessRun();
                }
                storyItem.Unlock(m_PageItem.UpdatePage);
            }));
        }
    }

    private void StartStory(StorySelectItem storyItem)
    {
        // Stored one-based so that returning from the story reopens this page.
        s_LastArmyID = m_ArmyPage.CurrentPage + 1;

        // Kept because MoveADV reads the chapter and story ids from it after the response arrives.
        m_SelectStory = storyItem;
        ReqStartStory(storyItem.mainStory.MenuStoryId, storyItem.storyData.PrimaryId, OnSuccessStartStory);
    }

    /// <summary>
    /// The touch guard blocks input while the request is in flight, and both callbacks clear it. On
    /// failure onSuccess is not called, so the screen stays put. StartStory ignores the returned
    /// WaitWhile, so the flow continues in the callback.
    /// </summary>
    private static CustomYieldInstruction ReqStartStory(uint mstUnionID, uint mstMainStoryID, System.Action<object> onSuccess)
    {
        var isLoading = true;
        ScreenManager.TouchGuardEnabled = true;

        var hash = new Hashtable();
        hash["userID"] = GameDataHub.UserId;
        hash["mstUnionID"] = mstUnionID;
        hash["mstMainStoryID"] = mstMainStoryID;
        hash["masterVersion"] = GameDataHub.MaxSlots;

        Api.Request("story/selectMain", hash, result =>
        {
            isLoading = false;
            ScreenManager.TouchGuardEnabled = false;
            onSuccess(result);
        },
        () =>
        {
            isLoading = false;
            ScreenManager.TouchGuardEnabled = false;
            return null;
        });

        return new WaitWhile(() => isLoading);
    }

    private void OnSuccessStartStory(object result)
    {
        // The response provides the script name, the first-clear rewards and the voice download
        // data.
        var JSON = new ObjectReader(result);

        var scriptName = JSON.GetValue<string>("scriptName");

        var rewards = JSON.GetObjectList<RewardPresentData>("rewardDataList", null);

        var voiceList = new MenuState(JSON.GetValue<object>("voiceDownloadData"));

        // The scene change waits until the fade-out completes.
        ScreenManager.FadeOut(() =>
        {
            MoveADV(scriptName, rewards, voiceList);
        });
    }

    private void MoveADV(string scriptName, List<RewardPresentData> rewards, MenuState voiceList)
    {
        SoundManager.StopBGM(false);

        var hash = new Dictionary<string, object>();
        hash.Add("story_name", scriptName);
        hash.Add("type", StoryScene.StoryCategory.MAIN);
        // The story scene is told to come back to this menu.
        hash.Add("back_menu", ScreenId.MainStorySelect);
        hash.Add("first_rewards", rewards);
        hash.Add("story_id", m_SelectStory.chapterItem.chapterData.ChapterId);
        hash.Add("id", m_SelectStory.mainStory.MenuStoryId);

        // On success the story is opened through the download scene with voiceList; otherwise the
        // story scene is loaded directly.
        AssetLoader.EnsureVoiceAvailable(voiceList, (isLoadSuccess) =>
        {
            if (isLoadSuccess)
            {
                AssetLoader.OpenDownloadScene(voiceList, SceneName.Story, hash);
            }
            else
            {
                // 失敗したとしても進む
                UnitySceneManager.LoadScene(SceneName.Story, hash, true);
            }
        });
    }

    private void OnClickArmyIcon(int index)
    {
        // Taps are dropped while the page scroll animates or when the tapped icon is already the
        // current page.
        if (m_PageItem.isScrollEffecting == true)
        {
            return;
        }

        if (m_ArmyPage.CurrentPage == index)
        {
            return;
        }

        SoundManager.PlaySE(1u, false);

        // ページを移動
        MovePage(index);
    }

    private void MovePage(int index)
    {
        // With 4 cells, an index of 7 becomes 3 and -1 becomes 0.
        index = Mathf.Clamp(index, 0, m_ArmyPage.CellCount - 1);

        if (m_PrevPageIndex == index)
        {
            return;
        }

        m_ArmyPage.MovePage(index);

        this.OnArmyShift();
    }

    public void ShiftPage(int direction)
    {
        m_ArmyPage.ShiftPage(direction);

        // The sound plays only if the grid's page actually changed. If it did not change,
        // OnArmyShift also returns early.
        if (m_PrevPageIndex != m_ArmyPage.CurrentPage)
        {
            SoundManager.PlaySE(4u, false);
        }

        this.OnArmyShift();
    }

    private void OnArmyShift()
    {
        var currentArmy = m_ArmyPage.CurrentPage;

        // Updated even when the page did not change.
        s_LastArmyID = currentArmy + 1;

        //変化が無い時何もしない
        if (m_PrevPageIndex == currentArmy)
        {
            return;
        }

        // The single page item scrolls into the new page's root.
        m_PageItem.ScrollPage(currentArmy, m_PageRoots[currentArmy]);

        this.UpdateArmyIcons();

        // Set only after the scroll and icon refresh, so an unchanged page skips all of them.
        m_PrevPageIndex = currentArmy;

        PlayArmyBGM(currentArmy);
    }

    private void UpdateArmyIcons()
    {
        // Only the current page's icon is turned on. The second loop disables just the current
        // page's button so it cannot be tapped again.
        for (var i = 0; i < m_ArmyIcons.Length; i++)
        {
            m_ArmyIcons[i].ImageSet(i == m_ArmyPage.CurrentPage);
        }

        for (var i = 0; i < m_ArmyIconGroup.contentsCount; i++)
        {
            m_ArmyIconGroup.GetContent(i).button.enabled = (i != m_ArmyPage.CurrentPage);
        }
    }

    /************************************
        BaseMenu
     * ***********************************/

    protected override void OnBack()
    {
        base.OnBack();

        // Returns to the ArmySelect menu after the fade-out.
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(ScreenId.ArmySelect, null, false);
        });
    }

    /************************************
        Init
     * ***********************************/

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        // CommonUIの設定
        CommonUI.ShowTitle(CommonUI.ContentTab.Story, TextCatalog.GetText(TextCategory.Menu, "mainstory_menu_title", string.Empty));
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutC);
        CommonUI.ShowHome();

        // The rest of the setup runs asynchronously.
        StartCoroutine(InitCoroutine(hash));
    }

    private IEnumerator InitCoroutine(Dictionary<string, object> hash)
    {
        // A "select_army_id" in the hash overrides the remembered army.
        var initArmyID = ParamReader.ReadOrDefault<int>(hash, "select_army_id", s_LastArmyID);

        // The story list must be ready before the page item loads.
        yield return StoryListRequester.GetCacheOrRunAPI(0, null, null);

        // 事前にページをロード
        yield return m_PageItem.Load();

        // Icons are looked up only once and reused on later inits.
        if (m_ArmyIcons == null)
        {
            m_ArmyIcons = m_ArmyIconGroup.GetComponentsInChildren<UtilImageOnOff>();
        }

        // Converts the one-based army id to a zero-based page index.
        PageInit(initArmyID - 1);

        UpdateArmyIcons();

        // Waits half a second, then fades in.
        yield return new WaitForSeconds(0.5f);

        ScreenManager.FadeIn(() =>
        {
            // Once visible, the tutorial is pointed at the first story of the shown page.
            if (TutorialManager.IsTutorialIncomplete)
            {
                object[] data = { m_PageItem.chapterGroup.storyGroup.Items[0].gameObject };
                TutorialManager.TutorialProcessRun(data);
            }
        });
    }

    // ページの初期化
    private void PageInit(int armyIndex)
    {
        // The page roots are cached on the first call, one per grid child.
        if (m_PageRoots == null)
        {
            m_PageRoots = new Transform[m_ArmyPageGridRoot.childCount];

            for (var i = 0; i < m_ArmyPageGridRoot.childCount; i++)
            {
                m_PageRoots[i] = m_ArmyPageGridRoot.GetChild(i);
            }
        }

        var index = armyIndex;

        m_ArmyPage.SetPage(index);

        // worldPositionStays is false, so the item keeps its local layout under the new root.
        m_PageItem.transform.SetParent(m_PageRoots[index].transform, false);

        m_PageItem.Init(index, OnClickStory);

        m_PrevPageIndex = index;

        PlayArmyBGM(armyIndex);
    }

    private void PlayArmyBGM(int index)
    {
        // The track is chosen by offsetting the base scene id by the zero-based army index.
        SoundManager.PlayBGM(AppStrings.SceneId.ADVOda + index);
    }
}
