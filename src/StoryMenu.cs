using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// ADVの下部に配置するメニューコンポーネント
/// </summary>
public class StoryMenu : MonoBehaviour
{
    /// <summary>
    /// メニューのアニメーション用(開閉)
    /// </summary>
    private static readonly float WINDOW_MOTION_TIME = 0.3f;
    #region コールバック
    /// <summary>
    /// メニューを開閉したときに発生
    /// </summary>
    [SerializeField]
    UnityEvent m_MenuTouchCall;
    /// <summary>
    /// スピードUP中に発生するコールバック
    /// </summary>
    [SerializeField]
    UnityEvent m_SpeedUpCall;
    /// <summary>
    /// メッセージ非表示時
    /// </summary>
    [SerializeField]
    UnityEvent m_MessageHideCall;
    /// <summary>
    /// スキップ
    /// </summary>
    [SerializeField]
    UnityEvent m_SkipCall;
    /// <summary>
    /// ログ
    /// </summary>
    [SerializeField]
    UnityEvent m_LogCall;
    /// <summary>
    /// ログ非表示
    /// </summary>
    [SerializeField]
    UnityEvent m_LogCloseCall;
    #endregion

    /// <summary>
    /// メニューボタンを入れる
    /// </summary>
    [SerializeField]
    GameObject m_MenuButton;
    /// <summary>
    /// 停止用のボタンオブジェクトを入れておく
    /// </summary>
    [SerializeField]
    GameObject m_StopObj;
    /// <summary>
    /// メニューのアニメーションを行うオブジェクト
    /// </summary>
    [SerializeField]
    GameObject m_MenuObj;
    /// <summary>
    /// メニュー非表示時のメッセージウィンドウを入れる
    /// </summary>
    [SerializeField]
    Transform m_MenuTransform;
    /// <summary>
    /// 震えさせるオブジェクトを入れる
    /// </summary>
    [SerializeField]
    UtilObjectMove m_Move;
    Vector3 m_LocalPosition;
    /// <summary>
    /// メニュー開閉
    /// </summary>
    bool m_isOpen;
    /// <summary>
    /// Aut中
    /// </summary>
    bool m_isAut;
    /// <summary>
    /// スピードアップ中
    /// </summary>
    bool m_isSpeed;
    /// <summary>
    /// 全画面表示
    /// </summary>
    bool m_isFull;
    /// <summary>
    /// メニューが開いているかどうか
    /// </summary>
    public bool IsOpen { get { return m_isOpen; } }
    /// <summary>
    /// オートかどうか
    /// </summary>
    public bool IsAut { get { return m_isAut; } set { m_isAut = value; } }
    /// <summary>
    /// スピードアップ中かどうか
    /// </summary>
    public bool IsSpeedUp { get { return m_isSpeed; } set { m_isSpeed = value; } }
    /// <summary>
    /// 全画面表示になっているかどうか
    /// </summary>
    public bool IsFull { get { return m_isFull; } }

    private void Start()
    {
        IsSpeedUp = false;
        IsAut = false;
        m_isFull = false;
        m_isOpen = false;
        // The rest position is saved once here so each shake can return to it.
        m_LocalPosition = m_Move.transform.localPosition;
    }
    /// <summary>
    /// メニュー開閉
    /// </summary>
    public void OnTouch()
    {
        //メニューを開けた時に足す戻るボタンのイベントを追加して、ロックを解除する
        //閉じたときにそのイベントを削除して、ロックをかける
        if (m_isOpen)
        {
            // Closing by a second tap undoes the push and unlock made on the opening branch below,
            // keeping the back-key stack balanced.
            InputManager.BackKeyEventPop();
            InputManager.BackKeyEventLock(true);
        }
        else
        {
            // Pushing OnTouch lets the back key close the menu again through this same method.
            InputManager.BackKeyEventPush(OnTouch);
            InputManager.BackKeyEventLock(false);
        }
        //開閉状態を反転
        m_isOpen = !m_isOpen;
        //メニュー開閉
        MenuActive(m_isOpen);
        //開閉時の処理
        m_MenuTouchCall.Invoke();
        // Sound 5 plays on opening and 6 on closing, chosen after the state has been flipped.
        SoundManager.PlaySE(m_isOpen ? 5u : 6u, false);
        //開いているときオートやスピードアップを戻す
        if (m_isOpen)
        {
			// Opening the menu always stops auto and fast-forward and hides the stop button, so
			// the menu is never open while text advances by itself.
			IsAut = false;
			IsSpeedUp = false;
			m_StopObj.SetActive(false);
		}
    }
    /// <summary>
    /// スピードアップ
    /// </summary>
    public void OnTouchSpeedUp()
    {
        SoundManager.PlaySE(2u, false);
        //メニューにある倍速ボタンを押した時
        IsSpeedUp = !m_isSpeed;
        // Fast-forward runs on top of auto, so auto is forced on here while speed-up toggles.
        IsAut = true;
        m_StopObj.SetActive(true);
        m_SpeedUpCall.Invoke();
        //アプリをスリープしない
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        //メニューを閉じる
        CloseMenu();
    }
    /// <summary>
    /// オート機能
    /// </summary>
    public void OnTouchAut()
    {
        SoundManager.PlaySE(2u, false);
        //メニューにあるオート機能
        IsAut = !m_isAut;
        m_StopObj.SetActive(true);
        //アプリをスリープしない
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        //メニューを閉じる
        CloseMenu();
    }
    /// <summary>
    /// 全画面表示(メッセージを非表示にする)
    /// </summary>
    public void OnTouchMessageHide()
    {
        SoundManager.PlaySE(2u, false);

        MessageHide();
    }
    /// <summary>
    /// 全画面表示の開閉
    /// </summary>
    public void MessageHide(bool isAnim = true)
    {
        m_isFull = !m_isFull;
        // The close animation plays only when entering the full view; on leaving it the menu
        // closes at once. This object is deactivated only after the close finishes, so the
        // coroutine driving the animation is not stopped halfway.
        CloseMenu(m_isFull && isAnim, () =>
        {
            gameObject.SetActive(!m_isFull);
        });
        // The full view and the automatic modes exclude each other, so both are cleared on every
        // toggle.
        IsAut = false;
        IsSpeedUp = false;
        m_MessageHideCall.Invoke();
        m_MenuButton.SetActive(!m_isFull);
    }
    /// <summary>
    /// 選択肢直前まで飛ぶ
    /// </summary>
    public void OnTouchSkip()
    {
        SoundManager.PlaySE(2u, false);
        //メニューを閉じてから
        MenuActive(false, () =>
        {
            //スキップしてもよろしいですか？
            PopupManager.ShowMultiSelect(TextCatalog.GetText(TextKeys.Popup_000030, string.Empty), TextCatalog.GetText(TextKeys.Popup_000031, string.Empty), (index, action) =>
            {
                // Index 1 is the second button, the confirm label; any other choice just closes
                // the menu.
                if (index == 1)
                {
                    m_SkipCall.Invoke();
                }
                CloseMenu(false);
                action();
            }, new[] 
            {
                TextCatalog.GetText(TextKeys.Popup_000013, string.Empty), TextCatalog.GetText(TextKeys.Menu_000009, string.Empty) 
            });
        });
    }
    /// <summary>
    /// ボイスつきのログを見る
    /// </summary>
    public void OnTouchLog()
    {
        SoundManager.PlaySE(2u, false);
        //メニューを閉じてから
        MenuActive(false, () => 
        {
            m_MenuButton.SetActive(false);
            m_LogCall.Invoke();

            // The back key is routed to closing the log while it is shown.
            InputManager.BackKeyEventPush(OnTouchLogClose);
            InputManager.BackKeyEventLock(false);
        });
    }
    /// <summary>
    /// ログを閉じる
    /// </summary>
    public void OnTouchLogClose()
    {
        SoundManager.PlaySE(3u, false);

        // The log's own entry comes off first, so CloseMenu pops the entry pushed when the menu opened.
        InputManager.BackKeyEventPop(OnTouchLogClose);
        CloseMenu(false);
        m_MenuButton.SetActive(true);
        m_LogCloseCall.Invoke();
    }
    /// <summary>
    /// ゲーム設定を変更する
    /// </summary>
    public void OnTouchOption()
    {
        SoundManager.PlaySE(2u, false);
        MenuActive(false, () =>
        {
            PopupManager.ShowPopupGameOption(() => 
            { 
                CloseMenu(false);
            });
        });
    }
    /// <summary>
    /// メニューを開ける
    /// </summary>
    private void OpenMenu()
    {
        MenuActive(true);
        m_isOpen = true;
    }
    /// <summary>
    /// メニューを閉じる
    /// </summary>
    /// <param name="isCloseAnim">メニューを閉じるアニメーションを再生するかどうか</param>
    /// <param name="callback">アニメーションが再生後呼ばれる</param>
    private void CloseMenu(bool isCloseAnim = true, System.Action callback = null)
    {
        // This pops the entry pushed when the menu opened; every path that closes the menu goes
        // through here, so the push in OnTouch and this pop must stay paired.
        InputManager.BackKeyEventPop();
        InputManager.BackKeyEventLock(true);

        System.Action action = () =>
        {
            m_isOpen = false;
            m_MenuTouchCall.Invoke();
            //メニューを閉じたときオート機能が有効なら全画面表示に戻すまで処理する
            if (m_isAut || m_isSpeed || m_isFull)
            {
                //メニューを閉じる際は手動スキップ判定はしないのでロックをオフにする
                InputManager.BackKeyEventPush(OnTouchTextEnd);
                InputManager.BackKeyEventLock(false);
            }
            if (callback != null)
                callback();
        };
        // Without animation the window is hidden immediately and the action runs in the same
        // frame.
        if (isCloseAnim)
        {
            //メニューを表示するアニメーションを停止後コールバックを呼ぶ
            MenuActive(false, action);
        }
        else
        {
            //メニューを閉じて
            m_MenuObj.SetActive(false);
            //コール
            action();
        }
    }
    /// <summary>
    /// 停止ボタンを押したとき
    /// </summary>
	public void OnStopTouch()
	{
        SoundManager.PlaySE(2u, false);
		OnTouchTextEnd();
	}
	/// <summary>
	/// 使ってない
	/// </summary>
	/// <param name="_x"></param>
	/// <param name="_y"></param>
	/// <param name="_time"></param>
	public void Shake(float _x,float _y,float _time)
	{
		// An inactive object cannot run the shake, so the call is skipped; the stored start
		// position is restored afterwards so repeated shakes do not drift.
		if (m_Move.gameObject.activeSelf) 
		{
			m_Move.ShakeObj (_x, _y, _time,()=>
			{
				m_Move.transform.localPosition = m_LocalPosition;
			});
		}
	}
	/// <summary>
	/// メニューボタンを表示、非表示
	/// 使うことがあったらSMENUADVに
	/// </summary>
	/// <param name="_isActive"></param>
	public void MenuButtonSetActiev(bool _isActive)
	{
		m_MenuButton.SetActive(_isActive);
	}
    /// <summary>
    /// ハンドリング(無効にするのもそうだけど、オート中やスピード中にからメニューを開いた時に戻るボタンを押した時などの対応)
    /// </summary>
	public void OnTouchTextEnd()
	{
		// Any running movement is stopped before leaving a mode so the object returns to rest.
		m_Move.StopMove ();
		//全画面表示になっていたら解除する
		if (m_isFull) 
		{
            SoundManager.PlaySE(1u, false);
			// Leaving the full view reverses MessageHide without animation. CloseMenu pops the
			// OnTouchTextEnd entry pushed when the menu closed; the second pop takes off only a
			// further OnTouchTextEnd entry, never another handler.
			m_isFull = !m_isFull;
			CloseMenu(false);
			IsAut = false;
			IsSpeedUp = false;
			m_MessageHideCall.Invoke();
			gameObject.SetActive (!m_isFull);
			m_MenuButton.SetActive (!m_isFull);
			InputManager.BackKeyEventPop(OnTouchTextEnd);
			InputManager.BackKeyEventLock(true);
		}
		//アートかスピードアップ中なら解除する
		if (m_isSpeed||m_isAut) 
		{
			IsSpeedUp = false;
			IsAut = false;
			m_StopObj.SetActive (false);
			m_SpeedUpCall.Invoke();
			// The screen may sleep again only after auto and fast-forward have both ended.
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			CloseMenu(false);
		}
	}
    /// <summary>
    /// メニューを開閉
    /// </summary>
    private void MenuActive(bool _isOpen,System.Action _end = null)
    {
        StartCoroutine(MoveCoroutine(_isOpen, _end));
    }
    /// <summary>
    /// メニューを開閉する
    /// </summary>
    private IEnumerator MoveCoroutine(bool _isOpen, System.Action _endCallback = null)
    {
        if (_isOpen)
        {
            m_MenuObj.SetActive(true);
            ScreenManager.TouchGuardEnabled = true;
            // The tween drives the Y scale from 0 up to 1 over 0.3 seconds with the width kept at
            // 1, so the window unfolds vertically; the touch guard blocks input until it finishes
            // so a second tap cannot start an overlapping coroutine.
            yield return StartCoroutine(TweenHelper.LerpFloat(WINDOW_MOTION_TIME, TweenHelper.EaseType.Exponential,(float value) => { m_MenuTransform.localScale = new Vector3(1, value, m_MenuTransform.localScale.z); }, null));
            m_MenuObj.SetActive(true);
            ScreenManager.TouchGuardEnabled = false;
            if (_endCallback != null)
                _endCallback();
        }
        else
        {
            m_MenuObj.SetActive(true);
            ScreenManager.TouchGuardEnabled = true;
            // Closing uses 1 - value, so the Y scale runs from 1 down to 0; the object is switched
            // on first so the shrink is visible even if the window was hidden.
            yield return StartCoroutine(TweenHelper.LerpFloat(WINDOW_MOTION_TIME, TweenHelper.EaseType.Linear, (float value) => { m_MenuTransform.localScale = new Vector3(1, 1 - value, m_MenuTransform.localScale.z); }, null));
            m_MenuObj.SetActive(false);
            ScreenManager.TouchGuardEnabled = false;
            if (_endCallback != null)
                _endCallback();
        }
    }
}
