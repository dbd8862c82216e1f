/*
 * Detects a long press on a UI element. Pointer down sets the pressed flag and loads a countdown
 * from m_IntervalAction. Update then lowers the countdown every frame, and once it falls below
 * zero while the element is still pressed it fires m_OnLongPress and LongPressed. Moving the
 * pointer more than 20 units from where the drag began, or ending a drag, cancels the press and
 * reloads the countdown.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// メニュー作成時や、デバッグウィンドウ表示切り替え時などに使用。
/// </summary>
public class UtilLongPress : MonoBehaviour , IPointerDownHandler , IPointerUpHandler , IBeginDragHandler , IEndDragHandler , IDragHandler {
	//----------.Params & Variables.宣言部----------//
	#region .Params & Variables.
	/// <summary>ロングプレス時にイベントへ渡す引数（メニュー番号など）</summary>
	private int _iMenuNo;
	/// <summary>0未満になったらロングプレス成立（判定カウンタ）</summary>
	private float _fIntervalCnt;
	/// <summary>使用可否</summary>
	public bool interactabale = true;
	
	public UnityEvent m_OnPointerDown = new UnityEvent();
	public UnityEvent m_OnPointerUp = new UnityEvent();
	public UnityEvent m_OnLongPress = new UnityEvent();
	public UnityEvent m_OnLongPressing = new UnityEvent();
	
	/// <summary>ロングプレスと判定するまでの時間（秒）</summary>
	public float m_IntervalAction = 0.2f;
	/// <summary>連続してボタンを押していると誤作動するので、それを防ぐのに使用。
	/// 指を動かしながらボタンを押すと影響する。</summary>
	public bool m_DragCheckFlag = true;
		/// <summary>押下中フラグ</summary>
	private bool _bIsMove;
	/// <summary>ドラッグ開始位置の記録用</summary>
	private Vector2 _vTrrgPos; 
	/// <summary>ドラッグと判定する距離のしきい値</summary>
	private const float que = 20.0f;

	#endregion


	/// <summary>押下中フラグ</summary>
	public bool IsPressed {
		get { return _bIsMove; }
		private set { _bIsMove = value; } }
	/// <summary>ロングプレス時に渡す引数のセット</summary>
	public int CallbackArgument { set { _iMenuNo = value; } }
	/// <summary>ロングプレス時のイベント</summary>
	public event Action<int> LongPressed;


	//☆☆☆【只押し】☆☆☆
	/// <summary>ボタンを押した時（只押し）</summary>
	public void OnPointerDown(PointerEventData eventData) {
		if(!interactabale) { return;}
		IsPressed = true;
		if(m_OnPointerDown != null) { m_OnPointerDown.Invoke(); }
		// The countdown keeps falling in Update even while nothing is pressed, so without this
		// reload a stale negative value would fire the long press on the next frame.
		_fIntervalCnt = m_IntervalAction;	//カウンタ
	}
	
	/// <summary>ボタンを離した時（只押し）</summary>
	public void OnPointerUp(PointerEventData eventData) {
		if(!interactabale) { return;}
		if(m_OnPointerUp != null) { m_OnPointerUp.Invoke(); }
		// If the long press already fired, Update has already cleared this flag, so clearing it
		// here changes nothing.
		IsPressed = false;
	}



	//☆☆☆【ロングプレス】☆☆☆
	/// <summary>ドラッグにて画面外に出た時（イベント発生には明確な定義無し。OnEndDragと、OnPointerDown、Upの間。）</summary>
	public void OnEndDrag(PointerEventData eventData) {
		// Unlike the pointer handlers, the drag handlers ignore interactabale.
		IsPressed = false;
		_fIntervalCnt = m_IntervalAction;
	}
	
	/// <summary>ボタンから指をドラッグした場合、ロングプレス検出を無効化する。</summary>
	public void OnDrag(PointerEventData eventData) {
		if(!m_DragCheckFlag) { return; }
		float distance = Vector2.Distance(_vTrrgPos, eventData.position);
		// The distance is measured from the position saved in OnBeginDrag. A 25-unit move cancels
		// the press and a 15-unit move does not.
		if (distance > que) { 
			IsPressed = false;
			_fIntervalCnt = m_IntervalAction; 
		}
	}
	
	void Update() {
		if(!interactabale) { return; }
		
		// The comparison below is strict, so the countdown must go below zero, not just reach it.
		_fIntervalCnt -= GameTime.DeltaTime;
		
		if (IsPressed && _fIntervalCnt < 0) {
			// Clearing the flag before invoking makes the long press fire once per press and stops
			// m_OnLongPressing.
			IsPressed = false;
			if(m_OnLongPress != null) { m_OnLongPress.Invoke(); }
			if (LongPressed != null) { LongPressed (_iMenuNo); }
		} else 
		if (IsPressed) {
			// This fires on every frame while the element is held, until the countdown runs out.
			if(m_OnLongPressing != null) { m_OnLongPressing.Invoke(); }
		}
	}
	
			
	/// <summary>ドラッグ開始の際に current の座標を保存</summary>
	public void OnBeginDrag(PointerEventData eventData) {
		_vTrrgPos = eventData.position;
	}		
}
