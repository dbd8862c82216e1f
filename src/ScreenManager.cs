/*
 * Drives a full-screen fade image through coroutines, and keeps a static fade state, a touch guard
 * and a loading counter in step with each fade. Static entry points reach the scene instance
 * through Access and read or write its serialized UI parts, and every timed fade runs UpdateFade
 * on that instance. A fade-out that starts from None or FadeIn adds one loading count when it
 * ends, except in the Story scene. The fade-in that follows from FadeOut or FinishFadeOut
 * subtracts one, so repeated fades in the same direction leave the count alone. DispFadeBoad sets
 * the state and the image at once, with no tween, touch guard or count change.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

// ################################################################# //
/// <summary>
/// 画面管理クラス.
/// ！責務追加するな！
/// </summary>
// ################################################################# //
public class ScreenManager : CommonBehaviour<ScreenManager> {


    // ################################################################# //
    // 定数定義
    // ################################################################# ///


    /// <summary>
    /// フェード時間の初期値
    /// </summary>
    public const float DEFAULT_FADE_TIME = 0.5f;


    /// <summary>
    /// 画面解像度
    /// 
    /// </summary>
    public const int SCREEN_WIDTH = 1334;
    public const int SCREEN_HEIGHT = 750;


    // ################################################################# //
    // メンバーフィールド
    // ################################################################# ///


    [SerializeField]
        private Image m_FadeImage;

    [SerializeField]
        private Image m_TouchGuard = null;


    [SerializeField]
        private Image m_TutorialTapGuard;


    [SerializeField]
        private UIUVTilingScroll m_BGScroll = null;
    [SerializeField]
        private Loading m_Loading;

    private RectTransform _CanvasRect = null;


    /// <summary>
    /// 画面遷移状態.
    /// </summary>
    public enum FadeState {
        None = 0,
        FadeIn,
        FinishFadeOut,
        FadeOut,
    }
    /// <summary>
    /// Static, so every caller shares one state and it is readable without an instance; only
    /// UpdateFade and DispFadeBoad change it.
    /// </summary>
    private static FadeState _State;


    /// <summary>
    /// ロード
    /// </summary>
    public static Loading LoadingScreen {
        get {
            Loading loading = null;
            // Stays null if Access does not run the delegate.
            Access(delegate (ScreenManager screenManager) { loading = screenManager.m_Loading; });
            return loading;
        }
    }


    /// <summary>
    /// フェードかどうか.
    /// </summary>
    public static bool IsFadeout() {
        var isFadeout = false;
        // True after a finished fade-out, because the image stays shown; false after a finished
        // fade-in.
        Access(delegate (ScreenManager screenManager) { isFadeout = screenManager.m_FadeImage.enabled; });
        return isFadeout;
    }


    /// <summary>
    /// インスタンスがあるかどうか.
    /// </summary>
    public static bool IsFade() {
        // Only checks that an instance exists, not whether a fade is running.
        return IsHaveInstance();
    }


    /// <summary>
    /// タッチガード.
    /// </summary>
    public static bool TouchGuardEnabled {
        get {
            var isAllTouch = false;
            Access(delegate (ScreenManager screenManager) { isAllTouch = screenManager.m_TouchGuard.enabled; });
            return isAllTouch;
        }
        set {
            Access(delegate (ScreenManager screenManager) { screenManager.m_TouchGuard.enabled = value; });
        }
    }


    /// <summary>
    /// タッチガード_チュートリアル.
    /// </summary>
    public static bool TutorialTapGuardEnabled {
        get {
            var isAllTouchTutorial = false;
            Access(delegate (ScreenManager screenManager) { isAllTouchTutorial = screenManager.m_TutorialTapGuard.enabled; });
            return isAllTouchTutorial;
        }
        set {
            Access(delegate (ScreenManager screenManager) { screenManager.m_TutorialTapGuard.enabled = value; });
        }
    }


    /// <summary>
    /// 画面遷移状態.
    /// </summary>
    public static FadeState CurrentFadeState {
        get { return _State; }
        private set { _State = value; }
    }


    /// <summary>
    /// 画面のフェードイン.
    /// </summary>
    /// <param name="addTime">フェード時間(s).</param>
    /// <param name="fadeColor">色(初期値：black).</param>
    /// <returns>Coroutine対応用yield.</returns>
    /// <param name="onFinish">FadeInが完了してからの処理.</param>
    public static YieldInstruction FadeIn(float addTime, Color fadeColor, Action onFinish = null) {
        YieldInstruction retObj = null;
        Access(delegate (ScreenManager screenManager) {
            screenManager.m_FadeImage.color = fadeColor;
            // The color is set before the coroutine starts, and UpdateFade changes only its alpha,
            // so the RGB of fadeColor is kept. The returned Coroutine can be yielded to wait for
            // the fade and onFinish.
            retObj = screenManager.StartCoroutine(screenManager.UpdateFade(true, addTime, onFinish));
        });
        return retObj;
    }

  
    /// <summary>
    /// 画面のフェードイン.
    /// </summary>
    /// <param name="onFinish">完了時の処理をActionで送る</param>
    /// <returns>Coroutine対応用yield.</returns>
    public static YieldInstruction FadeIn(Action onFinish = null) {
        return FadeIn(DEFAULT_FADE_TIME, Color.black, onFinish);
    }


    /// <summary>
    /// 画面のフェードアウト.
    /// </summary>
    /// <param name="addTime">フェード時間(s).</param>
    /// <param name="fadeColor">色(初期値：black).</param>
    /// <returns>Coroutine対応用yield.</returns>
    /// <param name="onFinish">フェードアウト終了後の処理</param>
	public static YieldInstruction FadeOut(float addTime, Color fadeColor, Action onFinish = null)
    {
        YieldInstruction retObj = null;
        Access (delegate(ScreenManager screenManager) {
            screenManager.m_FadeImage.color = fadeColor;
            retObj = screenManager.StartCoroutine(screenManager.UpdateFade(false, addTime, onFinish));
        });        
        return retObj;
    }

    /// <summary>
    /// フェード
    /// </summary>
    /// <param name="bFadeIn">フェードインかどうか</param>
    /// <param name="fTime">かかる時間</param>
    /// <param name="onFinish">完了時の処理</param>
    private IEnumerator UpdateFade(bool bFadeIn, float fTime, Action onFinish) {

        // Input is blocked for the whole fade; at the end it is released only after a fade-in.
        TouchGuardEnabled = true;

        var stateSetFadeIn = false;

        // The flag marks a change of direction: a fade-in starting from FadeOut or FinishFadeOut,
        // or a fade-out starting from None or FadeIn. Fading in again while already None or FadeIn
        // leaves it false.
        if (bFadeIn && CurrentFadeState != FadeState.FadeIn && CurrentFadeState != FadeState.None)
        {
            stateSetFadeIn = true;
        }

        if (bFadeIn == false && CurrentFadeState != FadeState.FadeOut && CurrentFadeState != FadeState.FinishFadeOut)
        {
            stateSetFadeIn = true;
        }

        // Set before the first yield, so a second call in the same frame sees the new direction
        // and does not count again.
        CurrentFadeState = bFadeIn ? FadeState.FadeIn : FadeState.FadeOut;

        if (bFadeIn && stateSetFadeIn)
        {
            // Undoes the count added by the earlier fade-out.
            LoadingSubCount();
        }

        // Waits one frame before the image is enabled.
        yield return null;

        m_FadeImage.enabled = true;

        yield return StartCoroutine(TweenHelper.IAENOHHLJEI(fTime, delegate (float fCurTime) {
            var color = m_FadeImage.color;
            // With fCurTime at 0.25, a fade-in gives alpha 0.75 and a fade-out gives 0.25.
            color.a = bFadeIn ? 1.0f - fCurTime : fCurTime;
            m_FadeImage.color = color;
        }, null));

        // After a fade-in the image is hidden; after a fade-out it stays shown and covers the
        // screen.
        m_FadeImage.enabled = !bFadeIn;

        TouchGuardEnabled = !bFadeIn;

        // Only a fade-out that changed direction adds a count, and not in the Story scene; the
        // matching fade-in subtracts without this scene check.
        if (bFadeIn == false && stateSetFadeIn && IsIsEnableLoading())
        {
            LoadingAddCount();
        }

        // Set only after the tween, so CurrentFadeState reads FadeIn or FadeOut for as long as a
        // fade runs.
        CurrentFadeState = bFadeIn ? FadeState.None : FadeState.FinishFadeOut;


        // onFinish runs last, after the state, guard and counts are updated.
        if (onFinish != null) onFinish();
    }

	public static bool IsIsEnableLoading(){
		// False when the current scene is Story, so fade-outs there add no loading count.
		return !UnitySceneManager.CheckSceneNo(SceneName.Story);
    }

    /// <summary>
    /// 画面のフェードアウト.
    /// </summary>
    /// <param name="onFinish">フェードアウト終了後の処理</param>
	public static YieldInstruction FadeOut(Action onFinish = null)
    {
        return FadeOut(DEFAULT_FADE_TIME, Color.black, onFinish);
    }


    /// <summary>
    /// 画面のフェードイン（フラグ）.
    /// </summary>
    /// <param name="b">true:フェードイン</param>
    public static void DispFadeBoad(bool b) {
        DispFadeBoad(b, Color.black);
    }

    /// <summary>
    /// 画面のフェードイン（フラグ）.
    /// </summary>
    /// <param name="b">true:フェードイン</param>
    /// <param name="fadeColor">フェード色.</param>
    public static void DispFadeBoad(bool b, Color fadeColor)
    {
        // Uses the same states a finished tween leaves, so the next timed fade-in from a shown
        // board counts as a change of direction and calls LoadingSubCount.
        CurrentFadeState = b ? FadeState.FinishFadeOut : FadeState.None;
        Access(delegate(ScreenManager screenManager) {
            screenManager.m_FadeImage.color = fadeColor;
            screenManager.m_FadeImage.enabled = b;
         });
    }

    /// <summary>
    /// 背景スクロールの表示切り替え.
    /// </summary>
    /// <param name="b">true:表示</param>
    public static void ScrollEnable(bool b) {
        // Toggles the whole scroll GameObject, not only its component.
        Access(delegate (ScreenManager screenManager) { screenManager.m_BGScroll.gameObject.SetActive(b); });
    }

    /// <summary>
    /// ローディング
    /// </summary>
    public static void LoadingAddCount() {
        // Goes through LoadingScreen, so it relies on Access returning a non-null Loading.
        LoadingScreen.AddCount();
    }


    /// <summary>
    /// ローディング
    /// </summary>
    public static void LoadingSubCount() {
        LoadingScreen.SubCount();
    }

    public void OnTouchTutorialTouchGurad() {
        // Forwards the tap only when a TutorialManager instance exists; otherwise the tap is
        // ignored.
        if (SingletonMonoBehaviour<TutorialManager>.HasInstance) SingletonMonoBehaviour<TutorialManager>.Instance.OnTouchTouchGuard();
    }
}
