/*
 * A popup that pages through images loaded from a list of URLs, changing page by flick or by
 * ShiftPage. Init stores the URLs and starts LoadImages, which loads each sprite in turn, keeps
 * its sprite and serial, shows page 0 and only then opens the popup. OpenEnd works out the
 * screen-space flick rectangle and sets the open flag that the flick check in Update needs.
 * OnDestroy releases each loaded serial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PopupEventRule : PopupBase
{
    [SerializeField] Image m_Image;

    [SerializeField] RectTransform m_FlickPossibleRangeTrans;

    [SerializeField] GameObject m_LeftArrow;

    [SerializeField] GameObject m_RightArrow;

    [SerializeField] PagingGrid m_PagingGrid;


    bool m_IsOpen = false;

    // 定義域
    Vector2 m_MinRange;
    Vector2 m_MaxRange;

    List<string> m_Urls = null;

    List<Sprite> m_Objects = null;

    List<ulong> m_Serials = null;

    int m_CurPage = 0;

    ComponentPool<Image> m_DestroyImages;


    /// <summary>
    /// A flick counts only once opening has ended, with no touch or tutorial guard on and at most
    /// one popup open; when a range rect is set, the flick must also fall inside the screen
    /// rectangle computed in OpenEnd.
    /// </summary>
    bool CanFlick() {

        if (SingletonMonoBehaviour<InputManager>.HasInstance) {
            if (m_FlickPossibleRangeTrans != null) {
                return InputManager.CheckFlickRange(0, m_MinRange, m_MaxRange)
                    && !ScreenManager.TouchGuardEnabled
                    && !ScreenManager.TutorialTapGuardEnabled
                    && (PopupManager.OpenPopupCount <= 1)
                    && m_IsOpen;
            } else {
                return InputManager.IsFlick(0)
                    && !ScreenManager.TouchGuardEnabled
                    && !ScreenManager.TutorialTapGuardEnabled
                    && (PopupManager.OpenPopupCount <= 1)
                    && m_IsOpen;
            }
        }

        return false;
    }

    void Update() {
        if (CanFlick()) {
            switch(InputManager.GetFlickDir(0)) {
                // A left swipe moves to the next page and a right swipe to the previous one.
                case SwipeGestureDetector.SwipeDirection.Left:
                    ShiftPage(1);
                    break;
                case SwipeGestureDetector.SwipeDirection.Right:
                    ShiftPage(-1);
                    break;
                default:
                    break;
            }
        }
    }

    public void ShiftPage(int offset)
    {
        int i = m_CurPage + offset;
        // A target page out of range is ignored, e.g. with 3 URLs on page 2, offset 1 gives 3 and
        // returns.
        if (i < 0 || i >= m_Urls.Count)
            return;

        // Skipped while the grid is animating, so m_CurPage and the grid move together.
        if (m_PagingGrid.IsMoving)
            return;

        SoundManager.PlaySE(4, false);

        m_CurPage = i;
        m_PagingGrid.ShiftPage(offset);
        RefreshPage();
    }

    void RefreshPage()
    {
        // Assumes one sprite was added per URL, so page indexes match m_Objects.
        m_DestroyImages[m_PagingGrid.GetSiblingIndex()].sprite = m_Objects[m_CurPage];
        m_DestroyImages[m_PagingGrid.GetSiblingIndex()].enabled = true;
        // Each arrow shows only when a page exists on that side.
        m_LeftArrow.SetActive(m_CurPage > 0);
        m_RightArrow.SetActive(m_CurPage < m_Urls.Count - 1);
    }

    public override void OpenEnd()
    {
        base.OpenEnd();
        if (m_FlickPossibleRangeTrans != null) {
            // Corners are the local position plus or minus half the size, e.g. position (0,0) and
            // size (400,200) give (-200,-100) and (200,100).
            Vector3 min = new Vector3(m_FlickPossibleRangeTrans.localPosition.x - m_FlickPossibleRangeTrans.sizeDelta.x / 2f, m_FlickPossibleRangeTrans.localPosition.y - m_FlickPossibleRangeTrans.sizeDelta.y / 2f, 0f);
            Vector3 max = new Vector3(m_FlickPossibleRangeTrans.localPosition.x + m_FlickPossibleRangeTrans.sizeDelta.x / 2f, m_FlickPossibleRangeTrans.localPosition.y + m_FlickPossibleRangeTrans.sizeDelta.y / 2f, 0f);
            m_MinRange = SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint(m_FlickPossibleRangeTrans.TransformPoint(min));
            m_MaxRange = SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint(m_FlickPossibleRangeTrans.TransformPoint(max));
        }
        // Set last, so no flick is taken before opening ends.
        m_IsOpen = true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Null when loading never started, so there is nothing to release.
        if (m_Serials != null)
        {
            for (int i = 0; i < m_Serials.Count; i++)
            {
                SpriteLoader.ReleaseResource2(m_Serials[i]);
            }
        }
    }

    IEnumerator LoadImages()
    {
        m_Objects = new List<Sprite>();
        m_Serials = new List<ulong>();
        m_DestroyImages = new ComponentPool<Image>(m_Image, 2, m_PagingGrid.transform, false);
        m_PagingGrid.SetPage(0);
        for (int n = 0; n < m_Urls.Count; ++n) {
            // Each load is awaited before the next starts, so sprites and serials are appended in
            // URL order.
            yield return StartCoroutine(SpriteLoader.POLADLAAGFI(m_Urls[n], (serial, handle, sprite) =>
            {
                m_Objects.Add(sprite);
                m_Serials.Add(serial);
            }));
        }

        // 初期表示
        m_CurPage = 0;
        RefreshPage();
        // Opening only after every load has run means the popup never shows a partial set.
        this.Open(string.Empty, this.Close);
    }

    #region インターフェース

    public void Init(List<string> urls)
    {
        // A null list closes the popup without loading anything.
        if (urls == null) {
            this.Close();
            return;
        }
        m_Urls = urls;
        StartCoroutine(LoadImages());
    }

    #endregion
}
