/*
 * Shows a positioned web-view popup with a title, and ties its closing to the back key and to a
 * caller-supplied callback. Initialize and each Open… method store the callback in PendingAction
 * and record the UI camera. They also set the shared static WebviewManager.webViewOpen flag,
 * offset the two corner anchors from the given positions, write the title, and push one handler
 * onto the InputManager back-key stack. Each On… handler logs a string, pops that entry, sets the
 * web-view back-key lock and calls a helper. The helper runs PendingAction, then a base-class
 * routine, then WebviewManager.Instance.Delete(). The overridden base web events are all empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UtilWebViewPopup : UtilWebViewBase
{
	/// <summary>
	/// Assigned through the Unity inspector and written by every opener. If it is unassigned, the
	/// title step throws after the callback, camera, static flag and anchors have already been
	/// changed, and before the back-key push.
	/// </summary>
	[SerializeField]
	private Text m_TitleLbl;

	/// <summary>
	/// Offsets the corners to (x+262, y-1770) and (x-490, y+1905). For example, both inputs at (0,
	/// 0) give a top-left of (262, -1770) and a bottom-right of (-490, 1905). Unlike
	/// OpenRaidLosePopup, it uses these offsets and a false lock.
	/// </summary>
	public void OpenRaidLosePopupUnlocked(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		// The two-argument Vector3 constructor sets z to 0, so any z in the incoming positions is
		// dropped in every opener. localPosition is relative to each anchor's parent transform.
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 262f, topLeftPos.y - 1770f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 490f, bottomRightPos.y + 1905f);
		this.m_TitleLbl.text = title;
		// The handler pushed here pops this entry itself. Calling two openers without a handler in
		// between pushes two entries and overwrites PendingAction, so only the second callback
		// survives.
		InputManager.BackKeyEventPush(new Action(this.OnRaidLoseConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	/// <summary>
	/// Back-key handler for OpenMOffGreenPopup. Ends in FinishCallbackClose, which takes the
	/// CloseAndHideD path.
	/// </summary>
	public void OnMOffGreenConfirmed()
	{
		Debug.logger.Log("com_btn_m_off_green");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.FinishCallbackClose();
	}

	/// <summary>
	/// Back-key handler for OpenTermsPopup. Unlike that opener, it passes false to the lock, then
	/// takes the ConfirmAndHide (OpenAndRevealC) path.
	/// </summary>
	public void OnTermsAccepted()
	{
		Debug.logger.Log("/webview/tos/shikin.html");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.ConfirmAndHide();
	}

	/// <summary>
	/// Runs the same three steps as CompleteAndDismissFallback and CompleteAndDismiss, all ending
	/// in OpenAndRevealB.
	/// </summary>
	public void CallbackAndDismissB()
	{
		// An opener given a null callback stores null, and then only the two closing steps run.
		// PendingAction is never cleared here, so a second call invokes the same callback again.
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		// The callback runs first. If it throws, neither the base routine nor
		// WebviewManager.Instance.Delete() is reached.
		this.OpenAndRevealB();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Its name ends in C and it calls OpenAndRevealC, so it matches ConfirmAndHide step for step.
	/// </summary>
	public void CallbackAndCloseC()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealC();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Back-key handler for OpenUserItemListPopup. Its helper, DismissWithCallbackB, ends in
	/// OpenAndRevealD despite the B in its name.
	/// </summary>
	public void OnUserItemListConfirmed()
	{
		Debug.logger.Log("userItemList");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.DismissWithCallbackB();
	}

	/// <summary>
	/// Registered by both OpenZeroCodePopup and OpenZeroCodePopupWebView, so both close through
	/// CallbackAndHideWebView and CloseAndHideD.
	/// </summary>
	public void OnZeroCodeConfirmed()
	{
		Debug.logger.Log("0000");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.CallbackAndHideWebView();
	}

	/// <summary>
	/// Back-key handler for OpenAccessTokenPopup. It passes true to the lock, matching what that
	/// opener passed.
	/// </summary>
	public void OnAccessTokenConfirmed()
	{
		Debug.logger.Log("accessToken");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.CloseAndNotifyWebView();
	}

	/// <summary>
	/// Back-key handler pushed by Initialize. Initialize passed false to the lock, but this passes
	/// true, and then closes through Delete and CloseAndHideF.
	/// </summary>
	public void OnClose()
	{
		Debug.logger.Log("OnClose");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.Delete();
	}

	/// <summary>
	/// Follows the same steps as OnClose except that it passes false to the lock.
	/// </summary>
	public void OnTripleZeroClicked()
	{
		Debug.logger.Log("000");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.Delete();
	}

	/// <summary>
	/// Shares its exact sequence with CancelAndHide, CallbackAndHideWebView and
	/// FinishCallbackClose: callback, CloseAndHideD, manager delete.
	/// </summary>
	public void CloseAndNotifyWebView()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.CloseAndHideD();
		WebviewManager.Instance.Delete();
	}

	public void CancelAndHide()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.CloseAndHideD();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Reaches CloseAndNotifyWebView like OnAccessTokenConfirmed, but passes false to the lock
	/// instead of true.
	/// </summary>
	public void OnDownClicked()
	{
		Debug.logger.Log("Down");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.CloseAndNotifyWebView();
	}

	public void CallbackAndHideWebView()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.CloseAndHideD();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Shared by OpenRaidLosePopup and OpenRaidLosePopupUnlocked. It passes false to the lock
	/// whatever the opener set, then ends in OpenAndRevealD.
	/// </summary>
	public void OnRaidLoseConfirmed()
	{
		Debug.logger.Log("battle_raidlose_title");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.DismissWithCallbackC();
	}

	/// <summary>
	/// Reaches CompleteAndHideWebView, the OpenAndRevealC path, with the lock set to false.
	/// </summary>
	public void OnSymbolClicked()
	{
		Debug.logger.Log("com_symbol_{0}");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.CompleteAndHideWebView();
	}

	/// <summary>
	/// Reached from OnUserCardConfirmed, which is the back-key handler of both user-card openers.
	/// </summary>
	public void ConfirmAndDismiss()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealC();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Closes through CallbackAndDismissAlt, which ends in OpenAndRevealD.
	/// </summary>
	public void OnCommonNoClicked()
	{
		Debug.logger.Log("common_no");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.CallbackAndDismissAlt();
	}

	/// <summary>
	/// Identical in its steps to Delete, CallbackAndAbortWebView and CallbackAndDeleteWebView:
	/// callback, CloseAndHideF, manager delete.
	/// </summary>
	public void AbortAndClose()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.CloseAndHideF();
		WebviewManager.Instance.Delete();
	}

	public void FinishAndDismiss()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealD();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Passes true to the lock. Its helper, CallbackAndCloseD, ends in OpenAndRevealC rather than a
	/// D routine.
	/// </summary>
	public void OnSkinshipCardStoryClicked()
	{
		Debug.logger.Log("skinship_cardstory_btn");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.CallbackAndCloseD();
	}

	/// <summary>
	/// Despite the D in its name, this calls OpenAndRevealC, the same as ConfirmAndHide.
	/// </summary>
	public void CallbackAndCloseD()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealC();
		WebviewManager.Instance.Delete();
	}

	public void CompleteAndHideWebView()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealC();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Back-key handler for OpenUserCardIdPopup. Closes through CompleteAndDismissFallback and
	/// OpenAndRevealB.
	/// </summary>
	public void OnUserCardIdConfirmed()
	{
		Debug.logger.Log("userCardID");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.CompleteAndDismissFallback();
	}

	public void ConfirmAndHide()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealC();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// An empty override means the base implementation is not run, and the title argument is
	/// ignored.
	/// </summary>
	public override void HandleWebEvent9(string title)
	{
	}

	public void DismissAndNotify()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealD();
		WebviewManager.Instance.Delete();
	}

	public void OnAtkSeNoClicked()
	{
		Debug.logger.Log("atkSeNo");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.CallbackAndCloseD();
	}

	public void DismissWithCallbackC()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealD();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Offsets the corners to (x+1670, y-643) and (x-579, y+1758). For example, topLeftPos (100,
	/// 200) becomes (1770, -443). The lock is set to true here.
	/// </summary>
	public void OpenSimpleButtonPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 1670f, topLeftPos.y - 643f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 579f, bottomRightPos.y + 1758f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnSimpleButtonConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(true);
	}

	public void OnSkinshipTutorialClicked()
	{
		Debug.logger.Log("tutorial/skinshipProcess");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.CompleteAndHideWebView();
	}

	public override void HandleWebEvent4(string title)
	{
	}

	/// <summary>
	/// Differs from OpenZeroCodePopupWebView only in its offsets and in leaving webViewOpen false.
	/// </summary>
	public void OpenZeroCodePopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 1917f, topLeftPos.y - 1383f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 1099f, bottomRightPos.y + 1499f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnZeroCodeConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	/// <summary>
	/// Same three steps as ConfirmAndHide, ending in OpenAndRevealC.
	/// </summary>
	public void CallbackAndCancelHide()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealC();
		WebviewManager.Instance.Delete();
	}

	public void CompleteAndDismissFallback()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealB();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Page-start events leave the popup unchanged. Together with the empty UpdateTitle, this means
	/// the title label changes only inside an opener.
	/// </summary>
	public override void OnPageStarted(string title)
	{
	}

	public void OnTextClicked()
	{
		Debug.logger.Log("text/");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.CallbackAndHideWebView();
	}

	public override void HandleWebEvent16(string title)
	{
	}

	/// <summary>
	/// Reached from OnSeClicked. Ends in OpenAndRevealD, like CallbackAndDismissAlt.
	/// </summary>
	public void CallbackAndAbortAlt()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealD();
		WebviewManager.Instance.Delete();
	}

	public void CompleteAndDismiss()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealB();
		WebviewManager.Instance.Delete();
	}

	public void CallbackAndAbortWebView()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.CloseAndHideF();
		WebviewManager.Instance.Delete();
	}

	public void CallbackAndDismissAlt()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealD();
		WebviewManager.Instance.Delete();
	}

	public void DismissWithCallbackB()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.OpenAndRevealD();
		WebviewManager.Instance.Delete();
	}

	public void OnAllArmyClicked()
	{
		Debug.logger.Log("common_all_army");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.CallbackAndDeleteWebView();
	}

	/// <summary>
	/// Closes through FinishAndDismiss, which ends in OpenAndRevealD.
	/// </summary>
	public void OnFormatClicked()
	{
		Debug.logger.Log("{0}");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.FinishAndDismiss();
	}

	/// <summary>
	/// Back-key handler for OpenFirstOptionPopup. That opener passed false to the lock, but this
	/// passes true.
	/// </summary>
	public void OnFirstOptionConfirmed()
	{
		Debug.logger.Log("1011001");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.ConfirmAndHide();
	}

	public void CallbackAndDeleteWebView()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.CloseAndHideF();
		WebviewManager.Instance.Delete();
	}

	public void FinishCallbackClose()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.CloseAndHideD();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Unity calls Start once, before the component's first Update. An opener invoked in the same
	/// frame as instantiation therefore runs before WebMediator.Show().
	/// </summary>
	private void Start()
	{
		WebMediator.Show();
	}

	public void OnDebugCommandClicked()
	{
		Debug.logger.Log("DebugCommand");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.ConfirmAndHide();
	}

	public override void HandleWebEvent1(string title)
	{
	}

	/// <summary>
	/// Registers OnUserCardConfirmed, as OpenUserCardPopup does, but leaves webViewOpen false and
	/// passes false to the lock.
	/// </summary>
	public void OpenUserCardPopupUnlocked(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 1749f, topLeftPos.y - 35f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 1719f, bottomRightPos.y + 1855f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnUserCardConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	/// <summary>
	/// Empty, so title updates coming through the base class do not reach m_TitleLbl.
	/// </summary>
	public override void UpdateTitle(string title)
	{
	}

	/// <summary>
	/// Offsets the corners to (x+647, y-432) and (x-1895, y+773). For example, (0, 0) inputs give
	/// (647, -432) and (-1895, 773).
	/// </summary>
	public void OpenFirstOptionPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 647f, topLeftPos.y - 432f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 1895f, bottomRightPos.y + 773f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnFirstOptionConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	/// <summary>
	/// Back-key handler for OpenSimpleButtonPopup. Closes through CompleteAndDismissFallback, the
	/// OpenAndRevealB path.
	/// </summary>
	public void OnSimpleButtonConfirmed()
	{
		Debug.logger.Log("com_btn_s_simple_{0}");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.CompleteAndDismissFallback();
	}

	/// <summary>
	/// Corner offsets: (x+791, y-1636) and (x-555, y+149). Registers OnMOffGreenConfirmed with a
	/// false lock.
	/// </summary>
	public void OpenMOffGreenPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 791f, topLeftPos.y - 1636f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 555f, bottomRightPos.y + 149f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnMOffGreenConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	public void OnUnitEditConfirmed()
	{
		Debug.logger.Log("unitedit_menu_title");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.CallbackAndHideWebView();
	}

	/// <summary>
	/// Passes true to the lock, while its handler, OnUserItemListConfirmed, later passes false.
	/// </summary>
	public void OpenUserItemListPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 1913f, topLeftPos.y - 1660f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 1521f, bottomRightPos.y + 1149f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnUserItemListConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(true);
	}

	/// <summary>
	/// Registers OnAccessTokenConfirmed and passes true to the lock, as that handler does too.
	/// </summary>
	public void OpenAccessTokenPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 1370f, topLeftPos.y - 369f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 1492f, bottomRightPos.y + 881f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnAccessTokenConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(true);
	}

	public void OnSeClicked()
	{
		Debug.logger.Log("se_");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(false);
		this.CallbackAndAbortAlt();
	}

	public void OnUserCardConfirmed()
	{
		Debug.logger.Log("user_card_id");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.ConfirmAndDismiss();
	}

	/// <summary>
	/// Follows the handler pattern although no opener here pushes it. A caller must have pushed a
	/// back-key entry first, since this pops one before closing through CompleteAndDismiss.
	/// </summary>
	public void ContinueAndClose()
	{
		Debug.logger.Log("- コンティニュー");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.CompleteAndDismiss();
	}

	/// <summary>
	/// One of four setups that set webViewOpen to true. The others are Initialize,
	/// OpenUserCardPopup and OpenZeroCodePopupWebView.
	/// </summary>
	public void OpenTermsPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = true;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 531f, topLeftPos.y - 634f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 1887f, bottomRightPos.y + 1428f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnTermsAccepted));
		InputManager.BackKeyEventLock_WebViewPopup(true);
	}

	/// <summary>
	/// Sets webViewOpen to true and the lock to false. Otherwise it matches
	/// OpenUserCardPopupUnlocked except for its offsets.
	/// </summary>
	public void OpenUserCardPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = true;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 140f, topLeftPos.y - 1382f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 1055f, bottomRightPos.y + 645f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnUserCardConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	public override void HandleWebEvent2(string title)
	{
	}

	/// <summary>
	/// Corner offsets: (x+1644, y-856) and (x-178, y+881). The lock is set to true here, unlike the
	/// Unlocked variant.
	/// </summary>
	public void OpenRaidLosePopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 1644f, topLeftPos.y - 856f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 178f, bottomRightPos.y + 881f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnRaidLoseConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(true);
	}

	public override void HandleWebEvent3(string title)
	{
	}

	/// <summary>
	/// Uses the smallest insets of all the setups. For example, topLeftPos (100, 500) gives (115,
	/// 460) and bottomRightPos (900, -300) gives (885, -285). Registers OnClose as the back-key
	/// handler.
	/// </summary>
	public void Initialize(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = true;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 15f, topLeftPos.y - 40f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 15f, bottomRightPos.y + 15f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnClose));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	public override void HandleWebEvent5(string title)
	{
	}

	public override void HandleWebEvent6(string title)
	{
	}

	/// <summary>
	/// Reached from OnClose and OnTripleZeroClicked, and runs the same steps as AbortAndClose.
	/// </summary>
	public void Delete()
	{
		if (this.PendingAction != null)
		{
			this.PendingAction();
		}
		this.CloseAndHideF();
		WebviewManager.Instance.Delete();
	}

	/// <summary>
	/// Corner offsets: (x+856, y-696) and (x-21, y+119). Registers OnUserCardIdConfirmed with a
	/// false lock.
	/// </summary>
	public void OpenUserCardIdPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 856f, topLeftPos.y - 696f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 21f, bottomRightPos.y + 119f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnUserCardIdConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	/// <summary>
	/// Registers OnUnitEditConfirmed with a true lock. OpenUnitEditPopupUnlocked registers the same
	/// handler with false.
	/// </summary>
	public void OpenUnitEditPopup(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 845f, topLeftPos.y - 1215f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 671f, bottomRightPos.y + 1619f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnUnitEditConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(true);
	}

	/// <summary>
	/// Passes true to the lock and closes through CompleteAndDismissFallback, the OpenAndRevealB
	/// path.
	/// </summary>
	public void OnGachaConsumeClicked()
	{
		Debug.logger.Log("gacha_consume_confirm_popup_use_item");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		this.CompleteAndDismissFallback();
	}

	public override void HandleWebEvent8(string title)
	{
	}

	public override void HandleWebEvent10(string title)
	{
	}

	public override void HandleWebEvent11(string title)
	{
	}

	public override void HandleWebEvent12(string title)
	{
	}

	public override void HandleWebEvent13(string title)
	{
	}

	public override void OnFocusChanged(string title)
	{
	}

	/// <summary>
	/// Shares OnZeroCodeConfirmed with OpenZeroCodePopup, but sets webViewOpen to true.
	/// </summary>
	public void OpenZeroCodePopupWebView(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = true;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 249f, topLeftPos.y - 1971f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 1592f, bottomRightPos.y + 1376f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnZeroCodeConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	public override void HandleWebEvent15(string title)
	{
	}

	public override void HandleWebEvent17(string title)
	{
	}

	public override void HandleWebEvent18(string title)
	{
	}

	/// <summary>
	/// Corner offsets: (x+510, y-1822) and (x-80, y+1045). The back key still reaches
	/// OnUnitEditConfirmed, which passes true to the lock.
	/// </summary>
	public void OpenUnitEditPopupUnlocked(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action callback, string title)
	{
		this.PendingAction = callback;
		this.uiCamera = camera;
		WebviewManager.webViewOpen = false;
		base.topLeft.localPosition = new Vector3(topLeftPos.x + 510f, topLeftPos.y - 1822f);
		base.bottomRight.localPosition = new Vector3(bottomRightPos.x - 80f, bottomRightPos.y + 1045f);
		this.m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(new Action(this.OnUnitEditConfirmed));
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	public override void HandleWebEvent19(string title)
	{
	}

	/// <summary>
	/// Like the other empty event overrides, this ignores its argument and does not run the base
	/// implementation.
	/// </summary>
	public override void HandleWebEvent20(string title)
	{
	}
}
