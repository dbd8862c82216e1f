/*
 * Owns at most one web view under this singleton: creates it from a Resources prefab, routes its
 * messages and tears it down. Each create or open method stores the caller's message handler. Only
 * while webview is null does it instantiate a prefab under this transform and start it with
 * TestCamera, two corners, a finish callback and a URL. URL loaders add user and session values to
 * a query table, build a query through Server helpers and hand it to the view. Update polls
 * WebMediator each frame and routes messages to ApplicationLayerManager, then to the handler.
 * Delete signals the handler with null and destroys the view.
 */
using System;
using System.Collections;
using UnityEngine;
using Elnotec;

/// <summary>
/// Two instance fields carry the state that matters. webview holds the single live view or null,
/// and _mediatorMessageHandler holds the callback for the current view. Nearly every method below
/// reads or writes one of them, and most of the view-facing methods require webview to be non-null.
/// </summary>
public class WebviewManager : SingletonMonoBehaviour<WebviewManager>
{
    #region Fields

    public static bool webViewOpen = false;

    // webviewはアプリ上に１つだけ生成する想定
    public UtilWebViewBase webview;

    /// <summary>
    /// Replaced by every create, open, show or load-popup call, even when an existing view is kept
    /// and nothing new is built. It is invoked for each polled or pushed message and once with null
    /// from Delete. Only Awake sets it back to null.
    /// </summary>
    System.Action<WebMediatorMessage> _mediatorMessageHandler = null;

    #endregion

    #region BuiltIn

    /// <summary>
    /// Handed to every view initializer as its first argument, whatever is assigned to it in the
    /// inspector at the time the view is built. Changing it later does not affect a view that
    /// already exists.
    /// </summary>
    public Camera TestCamera;

    /// <summary>
    /// The handler is stored before the null check. Calling this while a view exists therefore
    /// swaps in onMessage but leaves the old view, its corners and its URL untouched. On the create
    /// path the prefab is loaded by path with its component type, instantiated, parented here and
    /// reset to local origin and unit scale through ArrayUtility. It is then initialized before
    /// being stored, so webview turns non-null only after setup has run.
    /// </summary>
    public void CreateBuiltIn(Vector3 leftTopPos, Vector3 rightBottomPos, string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load("MenuPrefabs/WebviewBuiltIn", typeof(UtilWebViewBuiltIn)) as  UtilWebViewBuiltIn;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewBuiltIn;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.Initialize(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Default rectangle centred on the local origin. Corners (-320, 390) and (320, -390) give a
    /// box 640 wide and 780 tall, since 320 - (-320) = 640 and 390 - (-390) = 780.
    /// </summary>
    public void CreateBuiltIn(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(-320, 390);
        Vector3 rightBottomPos = new Vector3(320, -390);
        string strUrl = url;
        CreateBuiltIn(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }


    /// <summary>
    /// Acts only when the view's runtime type is exactly UtilWebViewBuiltIn. Because GetType is
    /// compared by equality, a popup view or a subclass falls through and nothing happens. webview
    /// must be non-null, or GetType throws. This calls the view's own Delete and leaves this
    /// manager's webview field and handler set; the manager's Delete does the teardown.
    /// </summary>
    public void CloseBuiltIn()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Delete();
        }
    }

    /// <summary>
    /// Uses the same exact-type guard and non-null requirement as CloseBuiltIn, and every
    /// BuiltInView method through FinishBuiltInView repeats them. Each forwards to a single view
    /// method.
    /// </summary>
    public void BackBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Quit();
        }
    }

    /// <summary>
    /// Has the same body as BackBuiltInView: both end in the view's Quit, so the two names behave
    /// identically.
    /// </summary>
    public void GoBackBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Quit();
        }
    }

    /// <summary>
    /// Same guard; the call it makes on the view is Proceed, not a pause method of that name.
    /// </summary>
    public void PauseBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Proceed();
        }
    }

    /// <summary>
    /// RefreshBuiltInOverlay below makes the same Confirm call, so both names have one effect.
    /// </summary>
    public void RefreshBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Confirm();
        }
    }

    public void RefreshBuiltInOverlay()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Confirm();
        }
    }

    /// <summary>
    /// Same guard; forwards to the view's Done.
    /// </summary>
    public void ClearBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Done();
        }
    }

    /// <summary>
    /// Same guard; the view method reached is Continue, not a reload of that name.
    /// </summary>
    public void ReloadBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Continue();
        }
    }

    /// <summary>
    /// Same guard; ends in the view's Accept.
    /// </summary>
    public void ForwardBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Accept();
        }
    }

    /// <summary>
    /// Same guard; ends in the view's Dismiss.
    /// </summary>
    public void HideBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Dismiss();
        }
    }

    /// <summary>
    /// ShowBuiltInOverlay below also ends in Complete, so the two are interchangeable.
    /// </summary>
    public void ShowBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Complete();
        }
    }

    public void ShowBuiltInOverlay()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Complete();
        }
    }

    /// <summary>
    /// Same guard; reaches the view's Approve. The view stays referenced here, and only Delete
    /// clears the field.
    /// </summary>
    public void DisposeBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Approve();
        }
    }

    /// <summary>
    /// Same guard; ends in the view's Finish.
    /// </summary>
    public void FinishBuiltInView()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn) )
        {
            (webview as UtilWebViewBuiltIn).Finish();
        }
    }

    #endregion
    #region Core

    /// <summary>
    /// A null table becomes a new one; a passed table is changed in place, so the caller sees the
    /// added keys. userID and ulh are filled only when absent, so caller values win. For example,
    /// passing a table with only userID set adds just ulh from GameDataHub.SessionStatus. The url
    /// is mapped through Api.GetWebviewURL and combined with the table by Server.WebParameterAdd.
    /// The view gets the raw url first and the built string second. Requires a live view.
    /// </summary>
    public void LoadUrl(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("userID")) queryParams["userID"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("ulh")) queryParams["ulh"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetWebviewURL(url);
        string query = Server.WebParameterAdd(wvUrl, queryParams);
        webview.LoadUrl(url, query);
    }

    /// <summary>
    /// Works like CreateBuiltIn, except popupmode is the Resources path of a UtilWebViewPopup
    /// prefab, so the caller chooses which popup is loaded. A null-path lookup is not guarded here.
    /// The same handler-replacement and keep-existing-view rules apply.
    /// </summary>
    public void CreatePopup(Vector3 leftTopPos, Vector3 rightBottomPos, string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load(popupmode, typeof(UtilWebViewPopup)) as UtilWebViewPopup;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewPopup;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.Initialize(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Default popup corners are (-530, 300) and (530, -315). That gives a box 1060 wide and 615
    /// tall, reaching 300 above the origin and 315 below it.
    /// </summary>
    public void CreatePopup(string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(-530, 300);
        Vector3 rightBottomPos = new Vector3(530, -315);
        string strUrl = url;
        CreatePopup(leftTopPos, rightBottomPos, strUrl, popupmode, onMessage, onFinish);
    }


    /// <summary>
    /// Calls the handler with null first, so a listener hears of the close while the view still
    /// exists. The handler stays stored: a second Delete sends null again unless a create call
    /// replaced it. GameObject.Destroy takes effect at frame end, but webview is nulled at once, so
    /// Update stops polling immediately and the next create call builds a new view. With no view,
    /// only the handler call runs.
    /// </summary>
    public void Delete()
    {
        if (_mediatorMessageHandler != null)
            _mediatorMessageHandler(null);
        if (webview != null)
        {
            GameObject.Destroy(webview.gameObject);
            webview = null;
        }
    }

    /// <summary>
    /// This method and the nine after it through CloseWebview only call Delete. They share its null
    /// signal to the handler and its teardown.
    /// </summary>
    public void DestroyWebview()
    {
        Delete();
    }

    public void DisposeWebview()
    {
        Delete();
    }

    public void ReleaseWebview()
    {
        Delete();
    }

    public void TerminateWebview()
    {
        Delete();
    }

    public void EndWebview()
    {
        Delete();
    }

    public void StopWebview()
    {
        Delete();
    }

    public void ClearWebview()
    {
        Delete();
    }

    public void DismissWebview()
    {
        Delete();
    }

    public void KillWebview()
    {
        Delete();
    }

    public void CloseWebview()
    {
        Delete();
    }

    /// <summary>
    /// Polls only while a view exists and takes at most one message per frame from
    /// WebMediator.PollMessage. A null result is skipped without routing.
    /// </summary>
    private void Update()
    {
        if (webview == null)
            return;
        WebMediatorMessage msg = WebMediator.PollMessage();
        if (msg != null)
            PassMessage(msg);
    }

    /// <summary>
    /// Routes the message to ApplicationLayerManager first and then to the stored handler. If
    /// ApplicationLayerManager throws, the handler is not reached for that message. Any exception
    /// from either is caught and answered with WebMediator.Hide(true), so it does not escape Update
    /// or the string entry points.
    /// </summary>
    private void PassMessage(WebMediatorMessage templateMessage)
    {
        try
        {
            ApplicationLayerManager.WebMediatorTransMessage(templateMessage);
            if (_mediatorMessageHandler != null)
                _mediatorMessageHandler(templateMessage);
        }
        catch
        {
            WebMediator.Hide(true);
        }
    }

    /// <summary>
    /// Routes messages the same way as PassMessage. On failure it calls WebMediator.Hide(false)
    /// instead of Hide(true).
    /// </summary>
    private void PassMessageSilently(WebMediatorMessage templateMessage)
    {
        try
        {
            ApplicationLayerManager.WebMediatorTransMessage(templateMessage);
            if (_mediatorMessageHandler != null)
                _mediatorMessageHandler(templateMessage);
        }
        catch
        {
            WebMediator.Hide(false);
        }
    }

    /// <summary>
    /// Wraps the raw string in a WebMediatorMessage and sends it down the PassMessage path with its
    /// Hide(true) failure branch. Unlike Update, it does not first check that a view exists.
    /// </summary>
    public void SendMessageWKWeb(string templateMessageString)
    {
    	PassMessage(new WebMediatorMessage(templateMessageString));
    }

    /// <summary>
    /// This method and the next two are identical. Each wraps the string and routes it through
    /// PassMessageSilently, so a failure takes the Hide(false) branch.
    /// </summary>
    public void DispatchWebMessage(string templateMessageString)
    {
        PassMessageSilently(new WebMediatorMessage(templateMessageString));
    }

    public void ReceiveWebMessage(string templateMessageString)
    {
        PassMessageSilently(new WebMediatorMessage(templateMessageString));
    }

    public void ProcessWebMessage(string templateMessageString)
    {
        PassMessageSilently(new WebMediatorMessage(templateMessageString));
    }

    /// <summary>
    /// Chooses a base address from GameDataHub.CurrentBuildType, with one fixed value for each of
    /// the six listed environments. Any other build type yields string.Empty. The switch runs on
    /// every read, so a change of build type shows up at the next access.
    /// </summary>
    public static string CdnBaseUrl
    {
        get
        {
            switch (GameDataHub.CurrentBuildType)
            {
            case BuildEnvironment.Develop: return "https://dev-cdn.example";
                case BuildEnvironment.Dev_Stg: return "https://dev2-cdn.example";
                case BuildEnvironment.Dev_Stg2: return "https://devstable-cdn.example";
                case BuildEnvironment.InReview: return "https://appreview-cdn.example";
                case BuildEnvironment.Release: return "https://cdn.example";
                case BuildEnvironment.Staging: return "https://stg-cdn.example";
            default: return string.Empty;
            }
        }
    }

    /// <summary>
    /// Reads HasInstance before and after base.Awake. Only when this call turns it from false to
    /// true are webview and the handler reset to null, which drops any view reference set in the
    /// inspector. If an instance already existed, the fields are left alone. This method hides the
    /// base Awake, so base.Awake is called explicitly; leaving that call out would skip the base
    /// class's Awake logic.
    /// </summary>
    private void Awake()
    {
        var isInstantiated = SingletonMonoBehaviour<WebviewManager>.HasInstance;

        base.Awake();

        if (isInstantiated == false && SingletonMonoBehaviour<WebviewManager>.HasInstance)
        {
            this.webview = null;
            _mediatorMessageHandler = null;
        }
    }

    #endregion
    #region Concrete: Popups

    /// <summary>
    /// Follows the same create-once pattern as CreateBuiltIn, but loads a named built-in prefab and
    /// starts it through Withdraw instead of Initialize. The argument order is the same: camera,
    /// corners, finish callback, URL.
    /// </summary>
    public void OpenTroopSelectMenu(Vector3 leftTopPos, Vector3 rightBottomPos, string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load("battlemenu_troopselect_non_card", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewBuiltIn;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.Withdraw(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Supplies fixed corners only. OpenTypeView decides whether a view is built and always
    /// replaces the handler.
    /// </summary>
    public void OpenTypeLayout(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1951, 1826);
        Vector3 rightBottomPos = new Vector3(809, 1608);
        string strUrl = url;
        OpenTypeView(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }

    /// <summary>
    /// Same as OpenTypeLayout, with a different fixed pair of corners.
    /// </summary>
    public void OpenTypeLayoutSmall(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1255, 773);
        Vector3 rightBottomPos = new Vector3(1920, 431);
        string strUrl = url;
        OpenTypeView(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }

    /// <summary>
    /// Same as OpenTypeLayout, with another fixed pair of corners.
    /// </summary>
    public void OpenTypeLayoutMid(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1375, 498);
        Vector3 rightBottomPos = new Vector3(1652, 233);
        string strUrl = url;
        OpenTypeView(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }

    /// <summary>
    /// Loads the built-in prefab at path "type" and starts it through Occlude. As elsewhere, an
    /// existing view is kept and only the handler changes.
    /// </summary>
    public void OpenTypeView(Vector3 leftTopPos, Vector3 rightBottomPos, string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load("type", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewBuiltIn;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.Occlude(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Fixed corners for the back menu; creation and handler rules live in OpenBackMenuView.
    /// </summary>
    public void OpenBackMenu(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1714, 440);
        Vector3 rightBottomPos = new Vector3(276, 550);
        string strUrl = url;
        OpenBackMenuView(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }

    /// <summary>
    /// Same as OpenBackMenu with a different pair of corners.
    /// </summary>
    public void OpenBackMenuLarge(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1113, 1956);
        Vector3 rightBottomPos = new Vector3(1247, 1546);
        string strUrl = url;
        OpenBackMenuView(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }

    /// <summary>
    /// Loads the back_menu built-in prefab and starts it through Display, with the same argument
    /// order as Initialize.
    /// </summary>
    public void OpenBackMenuView(Vector3 leftTopPos, Vector3 rightBottomPos, string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load("back_menu", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewBuiltIn;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.Display(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Fixed corners for the file dialog view; OpenFileDialogView does the rest.
    /// </summary>
    public void OpenFileDialogLayout(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1029, 870);
        Vector3 rightBottomPos = new Vector3(481, 1588);
        string strUrl = url;
        OpenFileDialogView(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }

    /// <summary>
    /// Same as OpenFileDialogLayout with a different pair of corners.
    /// </summary>
    public void OpenFileDialogLayoutAlt(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1882, 216);
        Vector3 rightBottomPos = new Vector3(275, 1142);
        string strUrl = url;
        OpenFileDialogView(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }

    /// <summary>
    /// Reuses the MenuPrefabs/WebviewBuiltIn prefab that CreateBuiltIn loads, but starts it through
    /// Conceal rather than Initialize. The view built is the same type, so the BuiltInView methods
    /// act on it.
    /// </summary>
    public void OpenFileDialogView(Vector3 leftTopPos, Vector3 rightBottomPos, string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load("MenuPrefabs/WebviewBuiltIn", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewBuiltIn;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.Conceal(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Fixed corners for OpenBattleCharaView.
    /// </summary>
    public void OpenBattleCharaLayout(string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(276, 416);
        Vector3 rightBottomPos = new Vector3(1674, 1935);
        string strUrl = url;
        OpenBattleCharaView(leftTopPos, rightBottomPos, strUrl, onMessage, onFinish);
    }

    /// <summary>
    /// Loads the battle_chara built-in prefab and starts it through Shade. It is otherwise the same
    /// create-once pattern.
    /// </summary>
    public void OpenBattleCharaView(Vector3 leftTopPos, Vector3 rightBottomPos, string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load("battle_chara", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewBuiltIn;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.Shade(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Unlike the other views here, no wrapper in this class supplies fixed corners, so callers
    /// pass them. Loads the id prefab and starts it through the view's Hide.
    /// </summary>
    public void OpenIdView(Vector3 leftTopPos, Vector3 rightBottomPos, string url, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load("id", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewBuiltIn;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.Hide(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Popup counterpart with a caller-chosen prefab path. It starts the popup through
    /// OpenUserItemListPopup. Popups fail the exact-type guard, so the BuiltInView methods ignore
    /// them.
    /// </summary>
    public void OpenPopupByPath(Vector3 leftTopPos, Vector3 rightBottomPos, string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load(popupmode, typeof(UtilWebViewPopup)) as UtilWebViewPopup;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewPopup;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.OpenUserItemListPopup(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Fixed corners, with the popup path still chosen by the caller, passed to ShowPopupByPath.
    /// </summary>
    public void ShowPopupLayoutLarge(string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(761, 1775);
        Vector3 rightBottomPos = new Vector3(1691, 594);
        string strUrl = url;
        ShowPopupByPath(leftTopPos, rightBottomPos, strUrl, popupmode, onMessage, onFinish);
    }

    /// <summary>
    /// Loads the popup prefab from popupmode and starts it through OpenAccessTokenPopup. Its body
    /// matches ShowPopupFromPath below.
    /// </summary>
    public void ShowPopupByPath(Vector3 leftTopPos, Vector3 rightBottomPos, string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load(popupmode, typeof(UtilWebViewPopup)) as UtilWebViewPopup;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewPopup;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.OpenAccessTokenPopup(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Fixed corners passed to ShowPopupFromPath with the caller's popup path.
    /// </summary>
    public void ShowPopupLayout(string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1798, 729);
        Vector3 rightBottomPos = new Vector3(842, 1336);
        string strUrl = url;
        ShowPopupFromPath(leftTopPos, rightBottomPos, strUrl, popupmode, onMessage, onFinish);
    }

    /// <summary>
    /// Same as ShowPopupLayout with a different pair of corners.
    /// </summary>
    public void ShowPopupLayoutAlt(string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1227, 1313);
        Vector3 rightBottomPos = new Vector3(1679, 1682);
        string strUrl = url;
        ShowPopupFromPath(leftTopPos, rightBottomPos, strUrl, popupmode, onMessage, onFinish);
    }

    /// <summary>
    /// Performs the same steps as ShowPopupByPath, including the OpenAccessTokenPopup start, so the
    /// two differ only in name and in which wrappers call them.
    /// </summary>
    public void ShowPopupFromPath(Vector3 leftTopPos, Vector3 rightBottomPos, string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load(popupmode, typeof(UtilWebViewPopup)) as UtilWebViewPopup;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewPopup;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.OpenAccessTokenPopup(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    /// <summary>
    /// Fixed corners passed to LoadPopupAtPath with the caller's popup path.
    /// </summary>
    public void LoadPopupLayout(string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        Vector3 leftTopPos = new Vector3(1993, 1994);
        Vector3 rightBottomPos = new Vector3(800, 549);
        string strUrl = url;
        LoadPopupAtPath(leftTopPos, rightBottomPos, strUrl, popupmode, onMessage, onFinish);
    }

    /// <summary>
    /// Popup create-once pattern that starts the view through OpenZeroCodePopup.
    /// </summary>
    public void LoadPopupAtPath(Vector3 leftTopPos, Vector3 rightBottomPos, string url, string popupmode, Action<WebMediatorMessage> onMessage = null, Action onFinish = null)
    {
        _mediatorMessageHandler = onMessage;

        if (webview == null)
        {
            var prefab = Resources.Load(popupmode, typeof(UtilWebViewPopup)) as UtilWebViewPopup;
            var wv = GameObject.Instantiate(prefab) as UtilWebViewPopup;
            wv.transform.SetParent(this.transform);
            ArrayUtility.SetLocalPosition(wv.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(wv.transform, Vector3.one);
            wv.OpenZeroCodePopup(TestCamera, leftTopPos, rightBottomPos, onFinish, url);
            webview = wv;
        }
        else
        {
        }
    }

    #endregion
    #region General: Frontend

    /// <summary>
    /// Passes url as both arguments and adds no user or session values, so the page receives
    /// exactly the given string. LoadRawUrl below does the same.
    /// </summary>
    public void DirectLoadUrl(string url, Hashtable queryParams = null)
    {
        webview.LoadUrl(url, url);
    }

    public void LoadRawUrl(string url, Hashtable queryParams = null)
    {
        webview.LoadUrl(url, url);
    }

    /// <summary>
    /// ShowUrl, ShowUrlOnly and ReloadUrl all call OpenTransparentPage with url twice, so they
    /// behave alike.
    /// </summary>
    public void ShowUrl(string url, Hashtable queryParams = null)
    {
        webview.OpenTransparentPage(url, url);
    }

    public void ShowUrlOnly(string url, Hashtable queryParams = null)
    {
        webview.OpenTransparentPage(url, url);
    }

    public void ReloadUrl(string url, Hashtable queryParams = null)
    {
        webview.OpenTransparentPage(url, url);
    }

    /// <summary>
    /// Same shape as ShowUrl but opens through OpenClearPage.
    /// </summary>
    public void ReloadPlainUrl(string url, Hashtable queryParams = null)
    {
        webview.OpenClearPage(url, url);
    }

    /// <summary>
    /// ShowRawPage and OpenRawUrl both use OpenClearView with url twice.
    /// </summary>
    public void ShowRawPage(string url, Hashtable queryParams = null)
    {
        webview.OpenClearView(url, url);
    }

    public void OpenRawUrl(string url, Hashtable queryParams = null)
    {
        webview.OpenClearView(url, url);
    }

    /// <summary>
    /// Uses OpenUrlClear with url twice and no added parameters.
    /// </summary>
    public void ReloadPlainPage(string url, Hashtable queryParams = null)
    {
        webview.OpenUrlClear(url, url);
    }

    /// <summary>
    /// ShowCnfUrl, ReloadCnfUrl and OpenCnfUrl all call OpenTransparentView with url twice.
    /// </summary>
    public void ShowCnfUrl(string url, Hashtable queryParams = null)
    {
        webview.OpenTransparentView(url, url);
    }

    public void ReloadCnfUrl(string url, Hashtable queryParams = null)
    {
        webview.OpenTransparentView(url, url);
    }

    public void OpenCnfUrl(string url, Hashtable queryParams = null)
    {
        webview.OpenTransparentView(url, url);
    }

    /// <summary>
    /// Follows LoadUrl's fill-then-build pattern with its own keys: each value is written only when
    /// its checked key is missing from the table. The query is built from the raw url by
    /// Server.BuildRedirectUrl, without Api mapping, and opened through OpenUrlClear.
    /// </summary>
    public void LoadSignedPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("0")) queryParams["lock_flg"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("raidBossData")) queryParams["//d"] = GameDataHub.SessionStatus;

        string query = Server.BuildRedirectUrl(url, queryParams);
        webview.OpenUrlClear(url, query);
    }

    /// <summary>
    /// Maps through Api.GetWebviewURL, builds with Server.BuildItemListPath and opens through
    /// OpenUrlTransparent. The raw url is still the first argument.
    /// </summary>
    public void LoadApiPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("eventstory_time_format")) queryParams["op.usm"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("cad_base_type_2")) queryParams["id"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetWebviewURL(url);
        string query = Server.BuildItemListPath(wvUrl, queryParams);
        webview.OpenUrlTransparent(url, query);
    }

    /// <summary>
    /// Uses no Api mapping: Server.BuildCardStoryUrl works on the raw url, then OpenUrlClear opens
    /// it.
    /// </summary>
    public void LoadEffectPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("effect")) queryParams["personal_status_value"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("mainstory_story_num_format")) queryParams["evilution"] = GameDataHub.SessionStatus;

        string query = Server.BuildCardStoryUrl(url, queryParams);
        webview.OpenUrlClear(url, query);
    }

    /// <summary>
    /// Same mapping and builder as LoadApiPage, but hands off through the view's LoadUrl.
    /// </summary>
    public void LoadApiUrlWithParams(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("万")) queryParams["userID"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("image_path")) queryParams["effect"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetWebviewURL(url);
        string query = Server.BuildItemListPath(wvUrl, queryParams);
        webview.LoadUrl(url, query);
    }

    /// <summary>
    /// Maps through Api.GetTipsUrl instead of GetWebviewURL, builds with Server.BuildHashedPath and
    /// opens through OpenUrlClear.
    /// </summary>
    public void LoadCbkPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("user_nickname")) queryParams["。"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("pvp/result")) queryParams["personal_bonus_value"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetTipsUrl(url);
        string query = Server.BuildHashedPath(wvUrl, queryParams);
        webview.OpenUrlClear(url, query);
    }

    /// <summary>
    /// Uses GetWebviewURL with BuildHashedPath and opens through OpenClearView.
    /// </summary>
    public void LoadCustomPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("back")) queryParams["chara_illustrator"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("00000")) queryParams["unitedit"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetWebviewURL(url);
        string query = Server.BuildHashedPath(wvUrl, queryParams);
        webview.OpenClearView(url, query);
    }

    /// <summary>
    /// Uses the same mapping and builder as LoadUrl but opens through OpenTransparentPage, and
    /// writes under its own keys.
    /// </summary>
    public void ShowWebParamsUrl(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("point")) queryParams["mainstory_unlock_title"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("mstCardID")) queryParams["mission_daily_menu_title"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetWebviewURL(url);
        string query = Server.WebParameterAdd(wvUrl, queryParams);
        webview.OpenTransparentPage(url, query);
    }

    /// <summary>
    /// Uses GetTipsUrl with BuildCardStoryUrl and opens through OpenClearView.
    /// </summary>
    public void LoadCbkCustomPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("last_evolution_card_id")) queryParams["skinshipPoint2"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("PopupSkinShipBreakAwayList")) queryParams["- 戦刻石が不足しています。\nショップに移動して戦刻石を購入しますか？"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetTipsUrl(url);
        string query = Server.BuildCardStoryUrl(wvUrl, queryParams);
        webview.OpenClearView(url, query);
    }

    /// <summary>
    /// Builds from the raw url with WebParameterAdd and opens through OpenClearView.
    /// </summary>
    public void LoadParamPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("MenuBattleSelect")) queryParams["skinship/process"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey(">")) queryParams["/"] = GameDataHub.SessionStatus;

        string query = Server.WebParameterAdd(url, queryParams);
        webview.OpenClearView(url, query);
    }

    /// <summary>
    /// Uses GetTipsUrl with BuildRedirectUrl and opens through OpenTransparentPage.
    /// </summary>
    public void LoadCbkSignedUrl(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("def")) queryParams["00"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("type")) queryParams["y"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetTipsUrl(url);
        string query = Server.BuildRedirectUrl(wvUrl, queryParams);
        webview.OpenTransparentPage(url, query);
    }

    /// <summary>
    /// Uses BuildRedirectUrl on the raw url, with no Api mapping, and opens through
    /// OpenTransparentPage.
    /// </summary>
    public void ShowSignedUrl(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("story/selectEvent")) queryParams["beforeMaxBp"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("evolutionFlg")) queryParams["gacha_discharge_popup_bottom_explain"] = GameDataHub.SessionStatus;

        string query = Server.BuildRedirectUrl(url, queryParams);
        webview.OpenTransparentPage(url, query);
    }

    /// <summary>
    /// Uses GetWebviewURL with BuildHashedPath and opens through OpenTransparentUrl.
    /// </summary>
    public void LoadApiDataPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("questID")) queryParams["time"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("type")) queryParams["back"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetWebviewURL(url);
        string query = Server.BuildHashedPath(wvUrl, queryParams);
        webview.OpenTransparentUrl(url, query);
    }

    /// <summary>
    /// Builds from the raw url with Server.BuildNormalPath and opens through OpenTransparentPage.
    /// </summary>
    public void LoadNewFlagPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("new_flg")) queryParams["chara_form"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("menu_prebox_list_subtitle")) queryParams["エリアマスタは読み込まれていない"] = GameDataHub.SessionStatus;

        string query = Server.BuildNormalPath(url, queryParams);
        webview.OpenTransparentPage(url, query);
    }

    /// <summary>
    /// Builds from the raw url with WebParameterAdd and opens through OpenClearPage.
    /// </summary>
    public void LoadTargetUserPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("evo_raid_spr")) queryParams["targetUserID"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey(" Object")) queryParams["album/addAlbum"] = GameDataHub.SessionStatus;

        string query = Server.WebParameterAdd(url, queryParams);
        webview.OpenClearPage(url, query);
    }

    /// <summary>
    /// Builds from the raw url with BuildItemListPath and loads through the view's LoadUrl.
    /// </summary>
    public void LoadUrlWithHelpParams(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("s")) queryParams["mstCardId"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("helpUserID")) queryParams["userID"] = GameDataHub.SessionStatus;

        string query = Server.BuildItemListPath(url, queryParams);
        webview.LoadUrl(url, query);
    }

    /// <summary>
    /// Builds from the raw url with WebParameterAdd and opens through OpenUrlClear.
    /// </summary>
    public void LoadCardParamPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("chara")) queryParams["card_lv"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("followResultType")) queryParams["[{0}]{1}"] = GameDataHub.SessionStatus;

        string query = Server.WebParameterAdd(url, queryParams);
        webview.OpenUrlClear(url, query);
    }

    /// <summary>
    /// Builds from the raw url with BuildCardStoryUrl and opens through OpenUrlClear.
    /// </summary>
    public void LoadUnionPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("start_datetime")) queryParams["_レイドボス戦"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("mstUnionID")) queryParams["menu_prebox_list_subtitle"] = GameDataHub.SessionStatus;

        string query = Server.BuildCardStoryUrl(url, queryParams);
        webview.OpenUrlClear(url, query);
    }

    /// <summary>
    /// Builds from the raw url with BuildNormalPath and opens through OpenTransparentView.
    /// </summary>
    public void LoadGetWindowPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("chara")) queryParams["getWindow"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("userID")) queryParams["nextRewardNecessaryPoint"] = GameDataHub.SessionStatus;

        string query = Server.BuildNormalPath(url, queryParams);
        webview.OpenTransparentView(url, query);
    }

    /// <summary>
    /// Uses GetTipsUrl with BuildItemListPath and loads through the view's LoadUrl.
    /// </summary>
    public void LoadGachaListPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("get_item_list")) queryParams["gachaList"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("masterVersion")) queryParams["user_id"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetTipsUrl(url);
        string query = Server.BuildItemListPath(wvUrl, queryParams);
        webview.LoadUrl(url, query);
    }

    /// <summary>
    /// Uses GetTipsUrl with BuildRedirectUrl and opens through OpenTransparentUrl.
    /// </summary>
    public void LoadWeekCdsPage(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("week_cds")) queryParams["mstCardId"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("mst_chara_id")) queryParams["enemy_name"] = GameDataHub.SessionStatus;

        string wvUrl = Api.GetTipsUrl(url);
        string query = Server.BuildRedirectUrl(wvUrl, queryParams);
        webview.OpenTransparentUrl(url, query);
    }

    #endregion
    #region General: Debug

    /// <summary>
    /// Uses the same keys and builder as LoadUrl but skips Api.GetWebviewURL, so the query is built
    /// on the url exactly as given.
    /// </summary>
    public void DebugPageDirectLoadUrl(string url, Hashtable queryParams = null)
    {
        if (queryParams == null) queryParams = new Hashtable();
        if (!queryParams.ContainsKey("userID")) queryParams["userID"] = GameDataHub.UserId;
        if (!queryParams.ContainsKey("ulh")) queryParams["ulh"] = GameDataHub.SessionStatus;

        string query = Server.WebParameterAdd(url, queryParams);
        webview.LoadUrl(url, query);
    }

    #endregion
    #region Web callbacks

    /// <summary>
    /// Every method from here to the end forwards its string to one view method. None checks for a
    /// live view, so each throws if webview is null.
    /// </summary>
    public void UpdateTitle(string value)
    {
        webview.UpdateTitle(value);
    }

    /// <summary>
    /// The view receives the value in OnNavigationBlocked; the public name does not match the view
    /// method it reaches.
    /// </summary>
    public void RunWebScript(string value)
    {
        webview.OnNavigationBlocked(value);
    }

    /// <summary>
    /// Reaches the view's OnKeyboardHidden.
    /// </summary>
    public void PostWebMessage(string value)
    {
        webview.OnKeyboardHidden(value);
    }

    /// <summary>
    /// RaiseWebEvent and FireWebEvent both end in OnDataReceived.
    /// </summary>
    public void RaiseWebEvent(string value)
    {
        webview.OnDataReceived(value);
    }

    public void FireWebEvent(string value)
    {
        webview.OnDataReceived(value);
    }

    /// <summary>
    /// Reaches the view's OnResourceError.
    /// </summary>
    public void ExecuteWebCommand(string value)
    {
        webview.OnResourceError(value);
    }

    /// <summary>
    /// Reaches the view's OnPageReady.
    /// </summary>
    public void SendWebPayload(string value)
    {
        webview.OnPageReady(value);
    }

    /// <summary>
    /// Reaches the view's OnPageFinished.
    /// </summary>
    public void InvokeWebAction(string value)
    {
        webview.OnPageFinished(value);
    }

    /// <summary>
    /// Reaches the view's OnLoadProgress.
    /// </summary>
    public void CallWebFunction(string value)
    {
        webview.OnLoadProgress(value);
    }

    /// <summary>
    /// Reaches the view's OnUrlChanged.
    /// </summary>
    public void SetWebValue(string value)
    {
        webview.OnUrlChanged(value);
    }

    /// <summary>
    /// Reaches the view's OnSslError.
    /// </summary>
    public void SubmitWebText(string value)
    {
        webview.OnSslError(value);
    }

    /// <summary>
    /// Reaches the view's OnFocusChanged.
    /// </summary>
    public void PushWebData(string value)
    {
        webview.OnFocusChanged(value);
    }

    /// <summary>
    /// Reaches the view's OnPopupOpened.
    /// </summary>
    public void ExecuteWebScript(string value)
    {
        webview.OnPopupOpened(value);
    }

    #endregion
}
