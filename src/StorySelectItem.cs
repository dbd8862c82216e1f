/*
 * Builds and drives one story entry inside a chapter list. Init binds it to its parent chapter
 * item and index, and all story data is then read live from that chapter. Init also picks the
 * button from the lock switch's objects by lock state, wires the click callback and refreshes the
 * display. Unlock runs a coroutine that plays the key effect and sounds while touches are blocked,
 * then moves the click listener to the first switch object. Start must run before Unlock or
 * OnDisable, since both use the animator it creates.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ストーリーセレクト項目
/// </summary>
public class StorySelectItem : MonoBehaviour
{
    [SerializeField]
    Image m_BaseImage;
    [SerializeField]
    Text m_StoryNum;
    [SerializeField]
    SwitchMultiObject m_LockSwitch;
    [SerializeField]
    Animator m_KeyPrefab;
    /// <summary>
    /// The button that currently carries the OnClick listener; UnlockCoroutine replaces it.
    /// </summary>
    Button m_Button;
    /// <summary>
    /// Created from m_KeyPrefab in Start and kept hidden until an unlock plays.
    /// </summary>
    Animator m_KeyAnime;
    Action<StorySelectItem> m_OnClick;

    //解除されているかどうかのプロパティ
    public bool isUnlocked
    {
        get { return storyData.LockState == StoryMenuInfo.StoryLockType.Open; }
    }

    //ロック状態かどうかのプロパティ
    public bool isLocking
    {
        get { return !isUnlocked; }
    }

    //親チャプターであるチャプターアイテム
    public ChapterSelectItem chapterItem
    {
        get;
        private set;
    }

    //現在のストーリーの指定個所
    public int storyIndex
    {
        get;
        private set;
    }

    //ストーリープロジェクター
    public StoryMenuInfo mainStory
    {
        get { return chapterItem.mainStory; }
    }

    //現在のチャプターデータ
    public StoryMenuInfo.ChapterInfo chapterData
    {
        get { return chapterItem.chapterData; }
    }

    //現在のストーリーデータ
    public StoryMenuInfo.StoryProgress storyData
    {
        // Looked up through the parent chapter on every access, so lock-state changes show up at
        // once; Init must run first.
        get { return chapterItem.chapterData.Stories[storyIndex]; }
    }

    #region Unity Events
    //!begin unity events
    void Start()
    {
        m_KeyAnime = Instantiate(m_KeyPrefab) as Animator;
        m_KeyAnime.transform.SetParent(transform, false);
        m_KeyAnime.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Hides the key effect so an interrupted unlock is not left visible when the item is
        // enabled again.
        m_KeyAnime.gameObject.SetActive(false);
    }
    //!end unity events
    #endregion

    void OnClick()
    {
        if(null != m_OnClick)
        {
            m_OnClick(this);
        }
    }

    //ストーリーを解除する
    IEnumerator UnlockCoroutine(Action _onFinish)
    {
        m_KeyAnime.gameObject.SetActive(true);//キーのアニメーションを再生
        m_KeyAnime.Play("ef_story_unlock_01");

        //音再生
        SoundManager.PlaySE(1007u, false);
        //スクリーン日用をロック
        ScreenManager.TouchGuardEnabled = true;

        yield return new WaitForSeconds(1.1f);

        //ボタン画像を差し替える
        m_LockSwitch.Switch(0);
        // The listener comes off the old button first, so only the new button calls OnClick.
        m_Button.onClick.RemoveListener(OnClick);
        m_Button = m_LockSwitch.GetSwitchObjects()[0].GetComponent<Button>();
        if (null != m_Button)
        {
            // Removing before adding leaves a single listener, even when this is the same button.
            m_Button.onClick.RemoveListener(OnClick);
            m_Button.onClick.AddListener(OnClick);
        }

        SoundManager.PlaySE(1008u, false);

        // Only index 4 waits one more frame and then on the key animator's layer 0, so touches
        // stay blocked longer there.
        if (storyIndex == 4)
        {
            yield return null;
            yield return new AnimatorStateWait(m_KeyAnime, 0);
        }

        //スクリーンロック解除
        ScreenManager.TouchGuardEnabled = false;

        if (null != _onFinish)
        {
            _onFinish();
        }

        if (TutorialManager.IsTutorialIncomplete)
        {
            TutorialManager.TutorialProcessRun();
        }
    }

    public void Init(ChapterSelectItem _chapterItem, int _index, Action<StorySelectItem> _onClick)
    {
        chapterItem = _chapterItem;
        m_OnClick = _onClick;
        storyIndex = _index;

        // The lock state as an integer, minus one, picks the switch object; a state value of 1
        // selects index 0. NotOpen disables the button instead of wiring it.
        m_Button = m_LockSwitch.GetSwitchObjects()[(int)storyData.LockState - 1].GetComponent<Button>();
        if(null != m_Button)
        {

            if(storyData.LockState == StoryMenuInfo.StoryLockType.NotOpen)
            {
                m_Button.enabled = false;
            }
            else
            {
                m_Button.onClick.RemoveListener(OnClick);
                m_Button.onClick.AddListener(OnClick);
            }
            
        }

        UpdateState();
    }

    /// <summary>
    /// Returns the started coroutine, so callers can yield until the unlock finishes.
    /// </summary>
    public YieldInstruction Unlock(Action _onFinish = null)
    {
        return StartCoroutine(UnlockCoroutine(_onFinish));
    }

    public void UpdateState()
    {
        bool isOpen = storyData.LockState != StoryMenuInfo.StoryLockType.NotOpen;

        m_LockSwitch.Switch((int)storyData.LockState - 1);//クソみたいな差が出てるだ・・・
        m_StoryNum.enabled = isOpen;

        // Shows a one-based number: index 0 is passed to the catalog format as 1.
        m_StoryNum.text = string.Format(TextCatalog.GetText(TextCategory.Menu, "mainstory_story_num_format", string.Empty), storyIndex + 1);
    }
}
