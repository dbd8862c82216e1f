/*
 * Base for popup windows, driven in the order Init, then Open, then one of the close methods. Init
 * hides the window and routes MenuButtonGroup clicks through ClickButton to OnButtonClicked. Open
 * pushes a back-key handler and runs OpenAnimation, which unfolds the root vertically and then
 * calls OpenEnd. Close, NotDestroyClose and OnForcedClose pop that handler and run CloseAnimation,
 * which folds the root, hides it, raises Closed and then destroys or resets the object.
 * IsAnimating, IsClosing and ScreenManager.TouchGuardEnabled block input during transitions, and
 * WaitClose lets a coroutine yield until IsVisible turns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ポップアップの基底クラス(表示周りの処理が実装されてる)
/// Init→Open→Closeと動く
/// WaitCloseで閉じ終わるまで待機できる
/// 閉じるときは、破棄またはInvisivleにする
/// </summary>
public abstract class PopupBase : MonoBehaviour
{
    // 定数:
    const float ANIM_TIME = 0.3f;
    /// <summary>
    /// Sound IDs passed to SoundManager.PlaySE in Open and in the two sounding close methods.
    /// </summary>
    const uint SE_POPUP_OPEN = 5;
    const uint SE_POPUP_CLOSE = 6;

		// Public変数:
		/// <summary>
		/// ポップアップが消えたときに通知
		/// </summary>
		public event Action<PopupBase> Closed = null;
    /// <summary>
    /// ポップアップが破棄される間に通知
    /// </summary>
    public event Action<PopupBase> Destroyed = null;
    // Protected変数:
    [Header("--親オブジェ")]
    [SerializeField] RectTransform m_Root = null;
    [Header("--キャンバスグループ")]
    [SerializeField] CanvasGroup m_CanvasGroup = null;
    [Header("--ボタン入力管理")]
    [SerializeField] MenuButtonGroup m_ButtonGroup = null;
    [Header("--ヘッダーのテキスト")]
    [SerializeField] Text m_Title = null;
    [Header("--タップガード")]
    [SerializeField] GameObject m_TapGuard = null;

    // Private変数:
    /// <summary>
    /// ガード用GameObject
    /// </summary>
    protected GameObject TapGuard
    {
        get { return m_TapGuard; }
    }
    /// <summary>
    /// ボタン管理
    /// </summary>
    protected MenuButtonGroup ButtonGroup
    {
        get { return m_ButtonGroup; }
    }
    /// <summary>
    /// ポップアップを表示中か
    /// </summary>
    public bool IsVisible { get; protected set; }
    /// <summary>
    /// ポップアップの開閉アニメーション中か
    /// </summary>
    protected bool IsAnimating { get; private set; }
    /// <summary>
    /// ポップアップのサイズ
    /// </summary>
    public Vector2 WindowSize
    {
        // WindowSize reads and writes the root's sizeDelta, so FitTextHeight and SetWindowSize
        // resize the window through it.
        get { return m_Root.sizeDelta; }
        protected set { m_Root.sizeDelta = value; }
    }

    /// <summary>
    /// 閉じる処理中か(2回閉じる処理が走らないようにする)
    /// </summary>
    protected bool IsClosing;
    /// <summary>
    /// これをTrueにしとくと背後のキー入力が有効になる
    /// </summary>
    protected bool SkipScreenLock;
    
    /// <summary>
    /// ボタンが押されたとき
    /// </summary>
    /// <param name="click"></param>
    void ClickButton(int click)
    {
        // ボタン操作
        if (SkipScreenLock)
        {
            // カスタム可能なら普通に動作
            if (!IsAnimating)
            {
                // With SkipScreenLock set, the screen-wide touch guard is ignored, and clicks are
                // dropped only while this popup animates.
                OnButtonClicked(click);
            }
        }
        else
        {
            // アニメーション中で無く
            // 画面のタッチガード中でも無ければ
            if (!IsAnimating && !ScreenManager.TouchGuardEnabled)
            {
                // Clicks are also dropped while ScreenManager.TouchGuardEnabled is on, which
                // includes any PopupBase transition that did not skip the lock.
                OnButtonClicked(click);
            }
        }
    }

    /// <summary>
    /// Destroy時
    /// </summary>
    protected virtual void OnDestroy()
    {
            // 通知
           Destroyed?.Invoke(this);
    }

    /// <summary>
    /// 開くアニメーション
    /// </summary>
    protected virtual IEnumerator OpenAnimation()
    {
        // ポップアップを可視化
        Show();
        // ポップアップ後ろを触らせない
        if (!SkipScreenLock)
        {
            ScreenManager.TouchGuardEnabled = true;
        }

        // Set after Show, so ClickButton ignores clicks on the already visible window until the
        // tween finishes.
        IsAnimating = true;

        yield return StartCoroutine(TweenHelper.DoKeyframeFloat(ANIM_TIME, TweenHelper.EaseType.OutQuad,
            value =>
            {
                // Only the Y scale follows the tween; X stays 1 and Z is kept, so the window
                // unfolds vertically.
                m_Root.localScale = new Vector3(1, value, m_Root.localScale.z);
            },
            null));

        if (!SkipScreenLock)
        {
            // The guard is set to false, not restored to its earlier value.
            ScreenManager.TouchGuardEnabled = false;
        }        

        IsAnimating = false;
        // OpenEnd releases the back-key lock taken in Open; an override that skips the base call
        // leaves the back key locked.
        OpenEnd();
    }

    /// <summary>
    /// 閉じるアニメーション
    /// </summary>
    /// <param name="destroyOnClose">閉じた後に破棄する</param>
    protected virtual IEnumerator CloseAnimation(bool destroyOnClose = true)
    {
        // 閉じる処理中にする
        IsClosing = true;
        // ポップアップ後ろを触らせない
        if (!SkipScreenLock)
        {
            ScreenManager.TouchGuardEnabled = true;
        }

        IsAnimating = true;

        // The Y scale is 1 minus the tween value, so a value of 0.25 gives 0.75.
        yield return StartCoroutine(TweenHelper.DoKeyframeFloat(ANIM_TIME, TweenHelper.EaseType.InQuad,
            value =>
            {
                m_Root.localScale = new Vector3(1, 1 - value, m_Root.localScale.z);
            },
            null));

        if (!SkipScreenLock)
        {
            ScreenManager.TouchGuardEnabled = false;
        }

        // Hide clears IsVisible, which ends any WaitClose wait before the object is destroyed or
        // reset.
        Hide();
        // バックキーイベントのロックをはずす
        InputManager.BackKeyEventLock(false);

        // 通知
        Closed?.Invoke(this);

        IsAnimating = false;
        // Both flags are cleared only after the Closed handlers run, so a Close call made from a
        // handler returns early.
        IsClosing = false;

        if (destroyOnClose)
        {
            // Destroyed is raised later from OnDestroy.
            Destroy(gameObject);
        }
        else
        {
            if (m_TapGuard != null)
            {
                m_TapGuard.SetActive(false);
            }
            // The object stays alive at zero scale, so Destroyed is raised here by hand because
            // OnDestroy will not run.
            m_Root.localScale = Vector3.zero;

            // 通知
            Destroyed?.Invoke(this);
        }
    }

    /// <summary>
    /// ボタンが押されたときにコールされる(派生先で処理を実装する)
    /// </summary>
    protected virtual void OnButtonClicked(int index)
    {
    }

    /// <summary>
    /// テキストの大きさに合わせてウィンドウの高さを広げる
    /// 横幅に収まらない場合は左寄せにする
    /// </summary>
    protected void FitTextHeight(Text text)
    {
        // Example: a 400x300 window and a text sizeDelta of -40x-100 give an area of 360x200; a
        // preferred height of 260 gives over = 60 and a window height of 360.
        Vector2 area = WindowSize + text.rectTransform.sizeDelta;
        // The clamp keeps over at zero or more, so the window only grows.
        float over = Mathf.Clamp(text.preferredHeight - area.y, 0f, float.MaxValue);
        WindowSize = new Vector2(WindowSize.x, WindowSize.y + over);

        // Wrapped text that is wider than the area is aligned left; otherwise it is centred.
        if (text.preferredWidth > area.x)
        {
            text.alignment = TextAnchor.MiddleLeft;
        }
        else
        {
            text.alignment = TextAnchor.MiddleCenter;
        }
    }

    // Publicメソッド
    /// <summary>
    /// 初期化処理
    /// 各ポップアップで初期化処理を行うときは派生先でOverrideして
    /// PopupBaseの初期化処理を呼びだす
    /// </summary>
    public virtual void Init()
    {
        // デフォルトは背後が触れないようにしておく
        SkipScreenLock = false;
        // Only the alpha is zeroed; the root scale is not reset.
        Hide();

        if (m_ButtonGroup != null)
        {
            // Each call subscribes ClickButton once more.
            m_ButtonGroup.onClickEvent += ClickButton;
        }
    }

    /// <summary>
    /// UIを表示
    /// </summary>
    public void Show()
    {
        // Only the alpha changes; CanvasGroup interactable and raycast settings are not touched.
        m_CanvasGroup.alpha = 1;
        IsVisible = true;
    }

    /// <summary>
    /// UIを非表示
    /// </summary>
    public void Hide()
    {
        m_CanvasGroup.alpha = 0;
        IsVisible = false;
    }

    /// <summary>
    /// ポップアップを開く
    /// 開くときの処理
    /// </summary>
    public void Open(string title, Action backButton)
    {
        // バックキーイベント
        InputManager.BackKeyEventPush(backButton);
        // The back key stays locked until OpenEnd runs after the open animation.
        InputManager.BackKeyEventLock(true);

        // サウンド
        SoundManager.PlaySE(SE_POPUP_OPEN, false);

        if (m_Title != null)
        {
            // タイトルテキスト
            m_Title.text = title;
        }
        
        // ウィンドウを開く処理
        StartCoroutine(OpenAnimation());
    }

    /// <summary>
    /// ポップアップを開いた後
    /// 派生先でもCallすること
    /// </summary>
    public virtual void OpenEnd()
    {
        // バックキーイベントのロックをはずす
        InputManager.BackKeyEventLock(false);
    }

    /// <summary>
    /// ポップアップを閉じる
    /// 閉じるときの処理
    /// </summary>
    public void Close()
    {
        // 閉じる処理中は入力禁止
        if (IsClosing)
        {
            // IsClosing is true from the start of CloseAnimation until after Closed fires.
            return;
        }

        // バックキーイベント
        InputManager.BackKeyEventLock(true);
        // This pops the handler pushed in Open; CloseAnimation releases the lock taken just
        // before.
        InputManager.BackKeyEventPop();

        // サウンド
        SoundManager.PlaySE(SE_POPUP_CLOSE, false);

        // ウィンドウを閉じる処理
        StartCoroutine(CloseAnimation());
    }

    /// <summary>
    /// Destroy以外で、ポップアップを閉じる(設定画面用)
    /// </summary>
    public void NotDestroyClose()
    {
        // 閉じる処理中は入力禁止
        if (IsClosing)
        {
            return;
        }

        // バックキーイベント
        InputManager.BackKeyEventLock(true);
        // Same steps as Close, but CloseAnimation(false) keeps the object so it can be opened
        // again.
        InputManager.BackKeyEventPop();

        // サウンド
        SoundManager.PlaySE(SE_POPUP_CLOSE, false);

        // ウィンドウを閉じる処理
        StartCoroutine(CloseAnimation(false));
    }

    /// <summary>
    /// ウインドウが閉じ終わるまで待機
    /// </summary>
    public virtual CustomYieldInstruction WaitClose()
    {
        // WaitWhile checks IsVisible each frame, so the wait ends as soon as Hide runs, and at
        // once on a popup that was never opened.
        return new WaitWhile(() => IsVisible);
    }

    /// <summary>
    /// ポップアップのルート取得
    /// </summary>
    /// <returns></returns>
    protected RectTransform GetRoot()
    {
        return m_Root;
    }

    /// <summary>
    /// ポップアップのアニメーション時間
    /// </summary>
    protected float GetTransitionDuration()
    {
        // Both the open and the close tweens use this duration.
        return ANIM_TIME;
    }

    /// <summary>
    /// ポップアップのサイズを指定値にする
    /// </summary>
    public void SetWindowSize(Vector2 size)
    {
        // This writes the root's sizeDelta through WindowSize.
        WindowSize = size;
    }

    // 通知なしで強制的にポップアップを閉じる
    public void OnForcedClose()
    {
        // 閉じる処理中は入力禁止
        if (IsClosing)
        {
            return;
        }

        InputManager.BackKeyEventLock(true);
        InputManager.BackKeyEventPop();

        // The events are cleared before closing, so no Closed or Destroyed subscriber hears of
        // this close, and no close sound plays.
        Closed = null;
        Destroyed = null;

        // ウィンドウを閉じる処理
        StartCoroutine(CloseAnimation());
    }
}
