using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class InputManager : SingletonMonoBehaviour<InputManager>
{
	/// <summary>
	/// Number of touch slots tracked; every public touch query accepts only indices 0 to
	/// MAX_TRACE-1 and returns a neutral value (false, zero or None) for anything outside that.
	/// </summary>
	private const int MAX_TRACE = 4;
	
	private SwipeGestureDetector[] touchTrackers;		//!< タッチ情報
    BackKeyHandler backKeyHandler;

	private bool keyboardVisible;
	public  bool KeyboardVisible {
		get { return keyboardVisible; }
        private set { keyboardVisible = value; }
	}

	void Awake()
	{
		// HasInstance is read before base.Awake so that only the call which newly registers the
		// singleton marks it to survive scene loads; a duplicate created later skips
		// DontDestroyOnLoad.
		bool isInit = SingletonMonoBehaviour<InputManager>.HasInstance;
		base.Awake();
		
		if( isInit == false && SingletonMonoBehaviour<InputManager>.HasInstance == true ) {
			DontDestroyOnLoad(this);
		}
	}

	void Start()
	{
		// Trackers are built in Start, not Awake, so the static touch queries must not be called
		// before this object's first Start or they index a null array.
		touchTrackers = new SwipeGestureDetector[MAX_TRACE];
		
		for( int i = 0; i < MAX_TRACE; i++ ) {
			touchTrackers[i] = new SwipeGestureDetector(i);
		}

        backKeyHandler = new BackKeyHandler();
	}
	
	void Update()
    {
		// Every slot is advanced each frame even when nothing touches it, so tap, repeat and
		// double-tap timers keep counting with the real frame delta.
		for( int i = 0; i < MAX_TRACE; i++ ) {
			touchTrackers[i].UpdateGesture(Time.deltaTime);
		}
		
		// The back key is ignored while the on-screen keyboard is open, so Escape or Back closes
		// the keyboard without also firing the top back handler.
		if( !IsOpenKeyboard() ) {
			backKeyHandler.OnClick();
		}
	}



/**
 * @param touchIndex タッチインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @return タッチされたスクリーン座標を返す
 */
public static Vector2 GetTouchPos( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return Vector2.zero;
	}
	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].GetCurrentTouchPosition();
}

/// <summary>
/// タッチ情報の取得(IPhone4Sなどの高解像度対策)<br/>
/// </summary>
/// <param name="touchIndex">プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル</param>
/// <returns>タッチ位置（解像度によって原点を移動）</returns>
public static Vector2 GetTouchPos( int touchIndex, ScreenAnchor anchor )
{
	Vector2 offset;

	// 座標原点移動用
	switch( anchor ) {
	case ScreenAnchor.BottomLeft:
		offset = Vector2.zero;
		break;
	case ScreenAnchor.Bottom:
		// Integer division here, so an odd width drops the half pixel: width 1081 gives an offset
		// of -540, not -540.5.
		offset = new Vector2( -Screen.width/2, 0.0f );
		break;
	case ScreenAnchor.BottomRight:
		offset = new Vector2( -Screen.width, 0.0f );
		break;
	// Left anchors keep x at zero; CenterLeft and TopLeft still move the y origin.
	case ScreenAnchor.CenterLeft:
		offset = new Vector2( 0.0f, -Screen.height/2 );
		break;
	case ScreenAnchor.Center:
		offset = new Vector2( -Screen.width/2, -Screen.height/2 );
		break;
	case ScreenAnchor.CenterRight:
		offset = new Vector2( -Screen.width, -Screen.height/2 );
		break;
	case ScreenAnchor.TopLeft:
		offset = new Vector2( 0.0f, -Screen.height );
		break;
	case ScreenAnchor.Top:
		offset = new Vector2( -Screen.width/2, -Screen.height );
		break;
	case ScreenAnchor.TopRight:
		offset = new Vector2( -Screen.width, -Screen.height );
		break;
	default:
		offset = Vector2.zero;
		break;
	}

	// Result is the raw screen position minus the anchor point; with a 1080x1920 screen and
	// Center, a touch at (540, 960) returns (0, 0).
	return GetTouchPos(touchIndex) + offset;
}

/**
 * タッチ情報の取得<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @retval true タッチしている
 * @retval false タッチしていない
 */
public static bool IsTouch( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return false;
	}

	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].IsTriggered();
}

/**
 * タッチ情報の取得<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @retval true タッチの開始点
 * @retval false タッチの開始点でない
 */
public static bool IsTouchDown( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return false;
	}

	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].IsDownActive();
}

/**
 * タッチ情報の取得<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @retval true タッチの終了点
 * @retval false タッチの終了点でない
 */
public static bool IsTouchUp( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return false;
	}

	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].IsReleased();
}


/**
 * フリック情報の取得<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @retval true フリックした
 * @retval false フリックしていない
 */
public static bool IsFlick( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return false;
	}

	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].IsSwiping();
}

/**
 * フリック開始位置の範囲判定<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @param rangeStart 範囲の始点
 * @param rangeEnd 範囲の終点
 * @retval true 範囲内
 * @retval false 範囲外
 */
public static bool CheckFlickRange( int touchIndex, Vector2 rangeStart, Vector2 rangeEnd )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return false;
	}

	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].IsStartWithin(rangeStart, rangeEnd);
}

/**
 * フリック方向の取得<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @return フリックの方向の値を返す
 */
public static SwipeGestureDetector.SwipeDirection GetFlickDir( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return SwipeGestureDetector.SwipeDirection.None;
	}
	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].GetCurrentDirection();
}

/**
 * フリック移動量の取得<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @return フリックの移動量を返す
 */
public static Vector2 GetFlickDirVec( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return Vector2.zero;
	}

	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].GetSwipeDelta();
}

/**
 * リピート情報の取得<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @retval true リピートした
 * @retval false リピートしていない
 */
public static bool IsRepeat( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return false;
	}

	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].IsRepeating();
}

/**
 * ダブルタップ情報の取得<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @retval true ダブルタップした
 * @retval false ダブルタップしていない
 */
public static bool IsDoubleTap( int touchIndex )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return false;
	}

	return SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].IsDoubleTapped();
}


/**
 * リピート判定時間の設定<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @param time 時間
 */
public static void SetRepeatTime( int touchIndex, float time )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return;
	}
	SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].RepeatInterval = time;
}

/**
 * ダブルタップ判定時間の設定<br/>
 * @param touchIndex プレイヤーインデックス: [0 〜 4] 0:マウスタッチ, [1 〜 3] タッチパネル
 * @param time 時間
 */
public static void SetDoubleTapTime( int touchIndex, float time )
{
	if( touchIndex < 0 || touchIndex >= MAX_TRACE ) {
		return;
	}
	// The double-tap window is stored on the tracker as its release cooldown.
	SingletonMonoBehaviour<InputManager>.Instance.touchTrackers[touchIndex].ReleaseCooldown = time;
}

/**
 * 端末回転状態の取得
 * @return 端末回転状態
 */
public static DeviceOrientation CurrentOrientation
{
	get{ return Input.deviceOrientation; }
}

/**
 * マルチタッチ使用有無取得<br/>
 * @retval true 使用
 * @retval false 未使用
 */
public static bool MultiTouchEnabled
{
	get{ return Input.multiTouchEnabled; }
	set{ Input.multiTouchEnabled = value; }
}

/**
 * タッチ数の取得<br/>
 * @return タッチ数
 */
public static int TouchCount{ get{ return Input.touchCount; } }

/**
 * センサー補正の有無<br/>
 * @retval true 補正する
 * @retval false 補正しない
 */
public static bool CompensateSensors
{
	get{ return Input.compensateSensors; }
	set{ Input.compensateSensors = value; }
}

/**
 * 加速度イベントの取得<br/>
 * @return 加速度イベント一覧
 */
public static AccelerationEvent[] AccelerationEvents{ get{ return Input.accelerationEvents; } }

/**
 * 加速度イベント数の取得<br/>
 * @return 加速度イベント数
 */
public static int AccelerationEventCount{ get{ return Input.accelerationEventCount; } }

/**
 * 加速度の取得<br/>
 * @return 加速度
 */
public static Vector3 Acceleration{ get{ return Input.acceleration; } }

/**
 * 任意のボタンが押されているか判定<br/>
 * @retval true 押されたボタンあり
 * @retval false ボタンが押されていない<br/>
 */
public static bool AnyKeyHeld{ get{ return Input.anyKey; } }

/**
 * 任意のボタンが押されたか判定<br/>
 * @retval true 押されたボタンあり
 * @retval false ボタンが押されていない<br/>
 */
public static bool AnyKeyPressed{ get{ return Input.anyKeyDown; } }




#region 入力関係

/**
 * 入力された文字の取得<br/>
 * @return 入力された文字
 */
public static string InputText{ get{ return Input.inputString; } }

#region OpenKeyboard

public static bool IsOpenKeyboard()
{
	return SingletonMonoBehaviour<InputManager>.Instance.KeyboardVisible;
}


/**
 * キーボードDLG生成コルーチン<br/>
 * @param text 登録文字列
 * @param keyboardType キーボードタイプ
 * @param callback 確定コールバック
 */
public static IEnumerator OpenKeyboard( string text = "", KeyboardType keyboardType = KeyboardType.Default, System.Action<KeyboardResult> callback = null )
{
    InputManager.KeyboardResult c = new InputManager.KeyboardResult();
    c.Text = string.Empty;
	
	TouchScreenKeyboard keyboard = null;
	
	// 既に開いている時は即終了
	if(SingletonMonoBehaviour<InputManager>.Instance.KeyboardVisible == true) {
		c.Status = InputManager.KeyboardResult.KeyboardStatus.CloseError_CalledDouble;
	}
	else {
		SingletonMonoBehaviour<InputManager>.Instance.KeyboardVisible = true;
		
		if( callback != null ) {
			c.Status = InputManager.KeyboardResult.KeyboardStatus.Start;
			callback(c);
		}
		
		keyboard = TouchScreenKeyboard.Open( text, (TouchScreenKeyboardType)keyboardType );
		// If Open returns null, no Input or close status is set, so the final callback repeats the
		// Start status with empty text.
		if(keyboard != null) {
			bool interrupted = false;

			// 閉じるのを待つ
			while( keyboard.done == false ) {
				if( callback != null ) {
					c.Status = InputManager.KeyboardResult.KeyboardStatus.Input;
					callback(c);
				}
				yield return null;

				// 表示がアクティブではない時
				if( keyboard.done == false && keyboard.active == false ) {
					// 中断する
					c.Status = InputManager.KeyboardResult.KeyboardStatus.CloseInterruption;
					interrupted = true;
					break;
				}
			}

			if( interrupted == false ) {
				// キャンセル状態に応じて戻り値変更
				c.Status = keyboard.wasCanceled == false ? InputManager.KeyboardResult.KeyboardStatus.CloseOK : InputManager.KeyboardResult.KeyboardStatus.CloseCancel;	// 戻り値
				// Text is copied only on a normal close, whether confirmed or cancelled.
				c.Text = keyboard.text;
			}
		}
	}
	
	keyboard = null;
	
	if( callback != null ) {
		callback(c);
	}
	
	if( c.Status != InputManager.KeyboardResult.KeyboardStatus.CloseError_CalledDouble ) {
		SingletonMonoBehaviour<InputManager>.Instance.KeyboardVisible = false;
	}
}
#endregion

#endregion

// 自作機能
#region BackKeyEvent
/**
 * 戻るボタン機能<br/>
 */
public static void BackKeyEventPush(System.Action action)
{
	// Handlers act as a stack: only the most recently pushed one runs on the back key.
	SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.Push(action);
}

public static void BackKeyEventPop()
{
	SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.Pop();
}

public static void BackKeyEventPop(System.Action action)
{
	// Removes the top handler only if it is this exact delegate; otherwise nothing changes, even
	// when the delegate is deeper in the stack.
	SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.Pop(action);
}

/**
 * 戻るボタン機能<br/>
 */
public static void BackKeyEventLock(bool locked)
{
	SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.SetLocked(locked);
}

/**
 * 戻るボタン機能<br/>
 */
public static void BackKeyEventLock_WebViewPopup(bool locked)
{
	SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.SetPopupLocked(locked);
}
	
/**
 * 戻るボタン機能<br/>
 */
public static void BackKeyEventClear()
{
	SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.Clear();
}
#endregion
}
