/*
 * Keeps a native web view, driven through static WebMediator calls, aligned with a UI frame. Awake
 * installs the mediator and clears its cache; enabling or starting shows the view, and disabling
 * or destroying hides it. Initialize stores the close callback, the camera and the inset corner
 * markers. Every frame, Update projects those markers to screen space, turns them into margins and
 * spins the loading icon. The close paths run the callback before hiding the view.
 */
using System;
using UnityEngine;

public class UtilWebView : MonoBehaviour
{
	[SerializeField]
	private Camera uiCamera;

	[SerializeField]
	private Transform topLeft;

	[SerializeField]
	private Transform bottomRight;

	[SerializeField]
	private Transform closeButton;

	[SerializeField]
	private Transform loading;

	[SerializeField]
	private GameObject tweenParent;

	private Action onClose;

	private float spinAngle;

   void Awake()

    {
        WebMediator.Install();
        WebMediator.SetClearCache();
    }

	public void SetPopupTitle(string title)
	{
	}

	public void Initialize(Camera camera, Vector3 topLeftPosition, Vector3 bottomRightPosition, Action closeCallback, string title)
	{
		onClose = closeCallback;
		uiCamera = camera;
		// Insets the frame by 15 units at the sides and 65 at the top. For example, a top-left
		// corner at (100, 500) becomes (115, 435).
		topLeft.position = new Vector3(topLeftPosition.x + 15f, topLeftPosition.y - 65f);
		bottomRight.position = new Vector3(bottomRightPosition.x - 15f, bottomRightPosition.y + 15f);
		bottomRightPosition =  new Vector3(bottomRightPosition.x, bottomRightPosition.y);
		closeButton.position = new Vector3(0,bottomRightPosition.y);
	}

	public void UpdateTitle(string title)
	{
	}

	void OnEnable()

	{
		WebMediator.Show();
	}

	void OnDisable()

	{
		WebMediator.Hide(true);
	}

	public void Delete()
	{
		if (onClose != null)
		{
			onClose();
		}
		OnDestroy();
	}

	void Update()

	{
		if (WebMediator.Instance == null)
		{
			return;
		}
		// spinAngle cycles from 0 to 1 once per second, which gives one full clockwise turn each
		// second.
		spinAngle = Mathf.Repeat(spinAngle + Time.deltaTime, 1f);
		loading.localRotation = Quaternion.Euler(0f, 0f, -360f * (spinAngle / 1f));
		Vector3 a = uiCamera.WorldToScreenPoint(topLeft.position);
		Vector3 b = uiCamera.WorldToScreenPoint(bottomRight.position);
		// Margins are left, top, right and bottom in pixels. Screen y grows upward, so the top
		// margin is measured down from Screen.height and the bottom margin is b.y itself.
		WebMediator.SetMargin((int)a.x, Screen.height - (int)a.y, Screen.width - (int)b.x, (int)b.y);
	}

	void OnDestroy()

	{
		WebMediator.Hide(true);
	}

	public void LoadUrl(string url)
	{
		WebMediator.LoadUrl(url);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public void LoadUrlTransparent(string url)
	{
		WebMediator.LoadUrl(url);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public void OpenUrlBackdrop(string url)
	{
		WebMediator.LoadUrl(url);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public void OpenUrlOverlay(string url)
	{
		WebMediator.LoadUrl(url);
		WebMediator.MakeTransparentWebViewBackground();
	}

	public void OpenUrlPanel(string url)
	{
		WebMediator.LoadUrl(url);
		WebMediator.MakeTransparentWebViewBackground();
	}

	private void Start()

	{
		WebMediator.Show();
		tweenParent.transform.localScale = new Vector3(0,0,1);
	}

	public void CloseWebViewWithHide()
	{
		if (onClose != null)
		{
			onClose();
		}
		HideWebView();
	}

	private void HideWebView()

	{
		WebMediator.Hide(true);
	}

	public void CloseWebView()

	{
		if (onClose != null)
		{
			onClose();
		}
		OnDestroy();
	}

}
