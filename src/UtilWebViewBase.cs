using System;
using UnityEngine;

/// <summary>
/// Unity component that keeps a native web view, reached through the static WebMediator, placed and
/// shown over a UI area, and mirrors its open state in WebviewManager.webViewOpen. Each virtual
/// method taking a json string does nothing here, so subclasses override only the events they
/// handle.
/// </summary>
public class UtilWebViewBase : MonoBehaviour
{
	[SerializeField]
	protected Camera uiCamera;

	[SerializeField]
	protected Transform topLeft;

	[SerializeField]
	protected Transform bottomRight;

	[SerializeField]
	protected Transform loading;

	[SerializeField]
	protected GameObject tweenParent;

	protected Action PendingAction;

	/// <summary>
	/// Fraction of a spinner turn, kept in [0, 1) by Update.
	/// </summary>
	protected float SpinPhase;

	/// <summary>
	/// Holds the baseUrl of the latest load request, not the fullUrl sent to the mediator.
	/// </summary>
	public string loadUrl;

	public void OpenTransparentPage(string baseUrl, string fullUrl)
	{
		// The mediator gets fullUrl while only baseUrl is stored, so loadUrl can differ from the
		// page shown; the background is made transparent after the load call.
		loadUrl = baseUrl;
		WebMediator.LoadUrl(fullUrl);
		WebMediator.MakeTransparentWebViewBackground();
	}

	private void OnDestroy()
	{
		// Clears the shared flag before hiding so WebviewManager does not report a view belonging
		// to a destroyed component.
		WebviewManager.webViewOpen = false;
		WebMediator.Hide(true);
	}

	public virtual void OnPageStarted(string json)
	{
	}

	public void OpenTransparentView(string baseUrl, string fullUrl)
	{
		loadUrl = baseUrl;
		WebMediator.LoadUrl(fullUrl);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public void OpenClearPage(string baseUrl, string fullUrl)
	{
		loadUrl = baseUrl;
		WebMediator.LoadUrl(fullUrl);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnPageFinished(string json)
	{
	}

	/// <summary>
	/// Marks the view open and shows it; CloseWebview and the CloseAndHide methods undo both steps.
	/// </summary>
	protected void OpenAndRevealB()
	{
		WebviewManager.webViewOpen = true;
		WebMediator.Hide(false);
	}

	public virtual void OnLoadFailed(string json)
	{
	}

	public virtual void OnUrlChanged(string json)
	{
	}

	public virtual void OnJsMessage(string json)
	{
	}

	public virtual void OnNavigationBlocked(string json)
	{
	}

	protected void OpenAndRevealC()
	{
		WebviewManager.webViewOpen = true;
		WebMediator.Hide(false);
	}

	protected void OpenAndRevealD()
	{
		WebviewManager.webViewOpen = true;
		WebMediator.Hide(false);
	}

	public virtual void OnHistoryChanged(string json)
	{
	}

	/// <summary>
	/// Hides the view but leaves webViewOpen as it was, so re-enabling shows it again through
	/// OnEnable without changing the flag.
	/// </summary>
	private void OnDisable()
	{
		WebMediator.Hide(true);
	}

	protected void CloseWebview()
	{
		WebviewManager.webViewOpen = false;
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Awake runs before OnEnable, so Install and SetClearCache happen before the first Show.
	/// </summary>
	private void Awake()
	{
		WebMediator.Install();
		WebMediator.SetClearCache();
	}

	public virtual void OnCookieUpdated(string json)
	{
	}

	public virtual void OnResourceError(string json)
	{
	}

	public virtual void OnKeyboardHidden(string json)
	{
	}

	public virtual void OnFocusChanged(string json)
	{
	}

	public virtual void OnScriptResult(string json)
	{
	}

	public virtual void OnDataReceived(string json)
	{
	}

	/// <summary>
	/// Same sequence as the Open methods: store baseUrl, load fullUrl, then make the background
	/// transparent.
	/// </summary>
	public void LoadUrl(string baseUrl, string fullUrl)
	{
		loadUrl = baseUrl;
		WebMediator.LoadUrl(fullUrl);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnLoadProgress(string json)
	{
	}

	private void OnEnable()
	{
		WebMediator.Show();
	}

	public virtual void UpdateTitle(string json)
	{
	}

	public void OpenClearView(string baseUrl, string fullUrl)
	{
		loadUrl = baseUrl;
		WebMediator.LoadUrl(fullUrl);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public void OpenUrlClear(string baseUrl, string fullUrl)
	{
		loadUrl = baseUrl;
		WebMediator.LoadUrl(fullUrl);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnPageReady(string json)
	{
	}

	protected void CloseAndHideD()
	{
		WebviewManager.webViewOpen = false;
		WebMediator.Hide(true);
	}

	private void Update()
	{
		// Until the mediator instance exists, neither the spinner nor the margins are updated.
		if (WebMediator.Instance == null)
		{
			return;
		}
		// Mathf.Repeat wraps the phase, so 0.98 plus a 0.05 frame gives 0.03 and the speed does
		// not depend on frame rate.
		SpinPhase = Mathf.Repeat(SpinPhase + Time.deltaTime, 1f);
		// The negative angle turns the spinner clockwise about z; a phase of 0.25 gives -90
		// degrees.
		loading.localRotation = Quaternion.Euler(0f, 0f, -360f * SpinPhase);
		Vector3 topLeftScreen = uiCamera.WorldToScreenPoint(topLeft.position);
		Vector3 bottomRightScreen = uiCamera.WorldToScreenPoint(bottomRight.position);
		// Margins are left, top, right, bottom in pixels. Unity screen y grows upward, so the top
		// margin is Screen.height minus the top-left y while the bottom margin is the bottom-right
		// y itself. On 1920x1080, topLeft at (100, 980) and bottomRight at (1820, 100) give 100 on
		// every side. The int casts drop fractions.
		WebMediator.SetMargin((int)topLeftScreen.x, Screen.height - (int)topLeftScreen.y, Screen.width - (int)bottomRightScreen.x, (int)bottomRightScreen.y);
	}

	protected void CloseAndHideF()
	{
		WebviewManager.webViewOpen = false;
		WebMediator.Hide(true);
	}

	public virtual void OnDownloadStarted(string json)
	{
	}

	public void OpenUrlTransparent(string baseUrl, string fullUrl)
	{
		loadUrl = baseUrl;
		WebMediator.LoadUrl(fullUrl);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public void OpenTransparentUrl(string baseUrl, string fullUrl)
	{
		loadUrl = baseUrl;
		WebMediator.LoadUrl(fullUrl);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnSslError(string json)
	{
	}

	public virtual void OnPopupOpened(string json)
	{
	}

	public virtual void OnLoadError(string json)
	{
	}

	/// <summary>
	/// Numbered event hooks: empty by default, each receives the raw json payload.
	/// </summary>
	public virtual void HandleWebEvent1(string json)
	{
	}

	public virtual void HandleWebEvent2(string json)
	{
	}

	public virtual void HandleWebEvent3(string json)
	{
	}

	public virtual void HandleWebEvent4(string json)
	{
	}

	public virtual void HandleWebEvent5(string json)
	{
	}

	public virtual void HandleWebEvent6(string json)
	{
	}

	public virtual void HandleWebEvent8(string json)
	{
	}

	public virtual void HandleWebEvent9(string json)
	{
	}

	public virtual void HandleWebEvent10(string json)
	{
	}

	public virtual void HandleWebEvent11(string json)
	{
	}

	public virtual void HandleWebEvent12(string json)
	{
	}

	public virtual void HandleWebEvent13(string json)
	{
	}

	public virtual void HandleWebEvent15(string json)
	{
	}

	public virtual void HandleWebEvent16(string json)
	{
	}

	public virtual void HandleWebEvent17(string json)
	{
	}

	public virtual void HandleWebEvent18(string json)
	{
	}

	public virtual void HandleWebEvent19(string json)
	{
	}

	public virtual void HandleWebEvent20(string json)
	{
	}

	public virtual void OnAlertShown(string json)
	{
	}

	public virtual void OnCacheCleared(string json)
	{
	}

	public virtual void OnCertificateError(string json)
	{
	}

	public virtual void OnConfirmShown(string json)
	{
	}

	public virtual void OnConsoleMessage(string json)
	{
	}

	public virtual void OnCookieSet(string json)
	{
	}

	public virtual void OnDownloadStarted2(string json)
	{
	}

	public virtual void OnFileChooser(string json)
	{
	}

	public virtual void OnFocusGained(string json)
	{
	}

	public virtual void OnFocusLost(string json)
	{
	}

	public virtual void OnHistoryChanged2(string json)
	{
	}

	public virtual void OnKeyPressed(string json)
	{
	}

	public virtual void OnLoadFailed2(string json)
	{
	}

	public virtual void OnNavigationBlocked2(string json)
	{
	}

	public virtual void OnPageFinished2(string json)
	{
	}

	public virtual void OnPageStarted2(string json)
	{
	}

	public virtual void OnPermissionRequested(string json)
	{
	}

	public virtual void OnProgressChanged(string json)
	{
	}

	public virtual void OnPromptShown(string json)
	{
	}

	public virtual void OnRedirect(string json)
	{
	}

	public virtual void OnResourceLoaded(string json)
	{
	}

	public virtual void OnScriptMessage(string json)
	{
	}

	public virtual void OnSessionExpired(string json)
	{
	}

	/// <summary>
	/// Like every callback in this class, the base does nothing with json, so an event is ignored
	/// unless a subclass overrides it.
	/// </summary>
	public virtual void OnTouchEnded(string json)
	{
	}
}
