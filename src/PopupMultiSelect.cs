/*
 * Shows a message popup with a variable number of buttons and passes the pressed button's index to
 * a caller's callback. Open uses the dedicated Yes/No buttons when given exactly two labels;
 * otherwise it clones the template button once per label into a grid. OpenYesNo fills the Yes/No
 * buttons with catalog texts. A static counter, raised in Awake and lowered in OnDestroy, counts
 * live instances. Scroll sound listening is off while content is set and turns on only when the
 * open animation ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//! ポップアップ(複数の選択肢があるポップアップのみ)
public class PopupMultiSelect : PopupBase {
	//====== 定数・定義 ============================================
	private const float kPopupTextAreaMessageLength = 50f;
	private const int kLowResolutionHeightLimit = 2;
	private const string kYesTextKey = "common_yes";	//!< Yesボタンの文言キー
	private const string kNoTextKey = "common_no";		//!< Noボタンの文言キー

	//====== プロパティ ============================================
	/// ポップアップが開いていればtrue, 閉じていればfalseを返す
	public static bool IsAnyPopupActive {
		// Based on the Awake/OnDestroy counter, so it reflects popups that exist and are not yet
		// destroyed, not whether they are visible.
		get { return openPopupCount > 0; }
	}
	//====== シリアライズ変数 ============================================
	[Header("--本文")] [SerializeField] private Text m_Text;

	//-- ボタンゾーン --
	[Header("--ボタングリッド")] [SerializeField] private GridLayoutGroup m_ButtonGrid;
	[Header("--ボタングリッドTrans")] [SerializeField] private RectTransform m_ButtonGridTrans;
	[Header("--複製元ボタン")] [SerializeField] private MenuButtonContents m_BaseButtonContent;
	[Header("--ボタンRect")] [SerializeField] private RectTransform m_BaseButtonRect;

	//-- 縦長はみ出し用ボタン --
	[Header("--Yesボタン")] [SerializeField] private RectTransform m_YesButton;
	[Header("--Noボタン")] [SerializeField] private RectTransform m_NoButton;

	//--スクロールバー--
	[Header("--スクロールバー")] [SerializeField] private Scrollbar m_ScrollBar;
	[Header("--スクロールバーSE")] [SerializeField] private UtilScrollRectSe m_ScrollSe;

	//====== クラス変数 ============================================
	private static int openPopupCount = 0;  //!< 開いているポップアップの数

	/// <summary>
	/// Receives the pressed index and an action that closes this popup, so the caller decides when
	/// closing happens.
	/// </summary>
	Action<int, Action> multiSelectResultCallback;		//!< コールバック

	//====== Unityイベント ============================================
	/*!
	Awake相当の処理を行う
	*/
	void Awake() {
		++openPopupCount;
	}

	//-------------------------------------------------
	/*!
	OnDestroy相当の処理を行う
	*/
	protected override void OnDestroy() {
		base.OnDestroy();

		//開いているポップアップの数を1つ減らす
		--openPopupCount;
	}

	//====== コルーチン  ============================================
	#region 開く演出
	//---------------------------------------------
	/*!
	1フレーム待ってから、ボタンが収まるようにポップアップ幅を広げて開く演出を行う
	*/
	protected override IEnumerator OpenAnimation() {
		IsVisible = true;
		// Waiting one frame means GetRequiredWidth reads the grid size after the frame in which
		// the buttons were placed.
		yield return null;

		//ボタンが収まらなければポップアップ幅を広げる
		float requiredWidth = GetRequiredWidth();
		// The window only grows, never shrinks: a 500-wide grid needs 600, so a 400-wide window
		// becomes 600 wide at the same height.
		if(requiredWidth > WindowSize.x) {
			WindowSize = new Vector2(requiredWidth, WindowSize.y);
		}

		yield return base.OpenAnimation();
	}
	#endregion

	//---------------------------------------------
	/*!
	開く演出の終了時
	*/
	public override void OpenEnd() {
		base.OpenEnd();
		m_ScrollSe.IsListening = true;
	}

	//---------------------------------------------
	//========= ボタンコールバック ==============
	/*!
	ボタンが押された時
	*/
	protected override void OnButtonClicked(int buttonNum) {
		base.OnButtonClicked(buttonNum);
		// Scroll sounds stop as soon as a choice is made.
		m_ScrollSe.IsListening = false;

		//コールバックがあるなら閉じる処理をしない
		if(multiSelectResultCallback != null) {
			// Closing is deferred to the callback, so the popup stays open until the callback
			// invokes the passed action.
			multiSelectResultCallback(buttonNum, () => Close());
		} else {
			Close();
		}
	}

	#region private
	//----------------------------------------------
	/*!
	@param titleText タイトルのテキスト
	@param message ポップアップに表示するテキスト
	@param callBack ボタンが押されたときに走るコールバック
	*/
	private void SetContentOpen(string titleText, string message, Action<int, System.Action> callBack) {
		// OnDefaultSelect is registered as the default action, which counts as pressing button 0.
		Open(titleText, OnDefaultSelect);
		multiSelectResultCallback = callBack;
		m_Text.text = message;
		m_ScrollBar.value = 1f;
	}

	//----------------------------------------------
	/*!
	既定では0番のボタンを押した扱いにする
	*/
	private void OnDefaultSelect() {
		OnButtonClicked(0);
	}

	//----------------------------------------------
	/*!
	ボタングリッドの幅に余白を足したポップアップの必要幅
	*/
	private float GetRequiredWidth() {
		// The grid width plus a fixed 100 margin, e.g. 500 becomes 600.
		return m_ButtonGridTrans.sizeDelta.x + 100f;
	}

	//----------------------------------------------
	/*!
	Yes/Noボタンを表示する
	@param buttonLabel [0]がNo, [1]がYesの文言
	*/
	private void SetYesNoButtons(params string[] buttonLabel) {
		// The template is hidden. No is reparented before Yes, so it sits earlier in the grid and
		// label [0] lands on No.
		m_BaseButtonContent.gameObject.SetActive(false);
		m_NoButton.gameObject.SetActive(true);
		m_NoButton.transform.SetParent(m_ButtonGridTrans, false);
		m_NoButton.GetComponent<MenuButtonContents>().buttonText = buttonLabel[0];
		m_YesButton.gameObject.SetActive(true);
		m_YesButton.transform.SetParent(m_ButtonGridTrans, false);
		m_YesButton.GetComponent<MenuButtonContents>().buttonText = buttonLabel[1];
		Vector2 cellSize = m_ButtonGrid.cellSize;
		// Grid cells take the Yes button's size, so both buttons share one cell size.
		cellSize.Set(m_YesButton.sizeDelta.x, m_YesButton.sizeDelta.y);
		m_ButtonGrid.cellSize = cellSize;
		ButtonGroup.ResetChildReference();
	}

	//----------------------------------------------
	/*!
	複製元ボタンを元に、文言の数だけボタンを並べる
	*/
	private void SetButtons(string[] buttonLabel) {
		for(int i = 0; i < buttonLabel.Length; i++) {
			// The first label reuses the template itself and later labels get clones. With an
			// empty array nothing is added and the template keeps its previous text.
			MenuButtonContents button = i == 0 ? m_BaseButtonContent : Instantiate<MenuButtonContents>(m_BaseButtonContent);
			button.transform.SetParent(m_ButtonGridTrans, false);
			button.buttonText = buttonLabel[i];
			button.buttonNum = i;
		}
		Vector2 cellSize = m_ButtonGrid.cellSize;
		// Cells are sized from the template's rect so every button gets the same size.
		cellSize.Set(m_BaseButtonRect.sizeDelta.x, m_BaseButtonRect.sizeDelta.y);
		m_ButtonGrid.cellSize = cellSize;
		m_ButtonGridTrans.gameObject.SetActive(true);
		ButtonGroup.ResetChildReference();
	}
	#endregion

	#region 汎用
	//---------------------------------------------
	/*!
	@param titleText タイトルのテキスト
	@param message 本文
	@param callBack ボタンが押された時に走るコールバック
	@param buttonLabel ボタンに刷り込む文言 (2つならYes/Noボタンで表示)
	*/
	public void Open(string titleText, string message, Action<int, Action> callBack, params string[] buttonLabel) {
		m_ScrollSe.IsListening = false;
		SetContentOpen(titleText, message, callBack);

		// Exactly two labels always use the Yes/No layout, with index 0 being No.
		if(buttonLabel.Length == 2) {
			SetYesNoButtons(buttonLabel);
			return;
		}
		// The Yes/No buttons are hidden so they do not appear alongside the cloned buttons.
		m_YesButton.gameObject.SetActive(false);
		m_NoButton.gameObject.SetActive(false);
		SetButtons(buttonLabel);
	}
	#endregion

	#region ◆YesNo系◆
	//---------------------------------------------
	public void OpenYesNo(string titleText, string message, Action<int, System.Action> callBack) {
		m_ScrollSe.IsListening = false;
		SetContentOpen(titleText, message, callBack);

		// No comes first to match SetYesNoButtons, which puts [0] on No and [1] on Yes.
		SetYesNoButtons(new string[]{
			TextCatalog.GetText(kNoTextKey, ""),
			TextCatalog.GetText(kYesTextKey, ""),
		});
	}
	#endregion
}
