#define USE_ANDROID

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class UtilWebViewBuiltIn : UtilWebViewBase
{
    void Start()
    {
        WebMediator.Show();
    }
    public void Confirm()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        OpenAndRevealC();
    }
    public override void OnPermissionRequested(string title)
    {
    }
    
    public override void OnRedirect(string url)
    {
    }
    
    public override void OnFocusGained(string title)
    {
    }
    
    public override void OnDownloadStarted2(string title)
    {
    }
    public void Back()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideF();
    }
    public override void OnTouchEnded(string url)
    {
    }
    
    public override void OnAlertShown(string url)
    {
    }
    
    public override void OnFileChooser(string url)
    {
    }
    
    public void Occlude(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public override void OnConsoleMessage(string url)
    {
    }
    
    public override void OnCertificateError(string title)
    {
    }
    
    public override void OnProgressChanged(string url)
    {
    }
    
    public override void OnLoadFailed2(string url)
    {
    }
    
    public override void OnPromptShown(string url)
    {
    }
    
    public void Accept()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideD();
    }
    public void Unveil(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Leave()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideD();
    }
    public void Complete()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        OpenAndRevealD();
    }
    public override void OnCacheCleared(string title)
    {
    }
    
    public override void OnKeyPressed(string url)
    {
    }
    
    public void Continue()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        OpenAndRevealC();
    }
    public override void OnResourceLoaded(string url)
    {
    }
    
    public void Reveal(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public override void OnUrlChanged(string title)
    {
    }
    
    public override void OnResourceError(string url)
    {
    }
    
    public override void OnScriptMessage(string url)
    {
    }
    
    public void Cover(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Quit()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideF();
    }
    public override void OnCookieSet(string url)
    {
    }
    
    public void Reject()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideF();
    }
    public override void OnHistoryChanged2(string title)
    {
    }
    
    public void Submit()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideD();
    }
    public void Done()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        OpenAndRevealD();
    }
    public override void OnFocusLost(string url)
    {
    }
    
    public void Obscure(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Exit()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideD();
    }
    public void Veil(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Raise(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Skip()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        OpenAndRevealC();
    }
    public void Delete()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideF();
    }
    public void Mask(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Proceed()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideD();
    }
    public override void OnPageStarted2(string url)
    {
    }
    public void Summon(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Bring(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Spawn(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Expose(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Popup(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Recede(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Withdraw(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public override void UpdateTitle(string title)
    {
    }
    
    public void Cancel()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideD();
    }
    public override void OnPageFinished2(string url)
    {
    }
    
    public void Initialize(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Blank(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public override void OnConfirmShown(string title)
    {
    }
    
    public void Hide(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public override void OnCookieUpdated(string url)
    {
    }
    
    public void Present(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Display(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Conceal(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public override void OnNavigationBlocked2(string url)
    {
    }
    
    public void Dismiss()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideD();
    }
    public void Shade(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Launch(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = true;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Finish()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        CloseAndHideF();
    }
    public void Retract(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public void Approve()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        OpenAndRevealD();
    }
    public void Return()
    {
        if( PendingAction != null ) {
            PendingAction();
        }
        
        OpenAndRevealC();
    }
    public void Unmount(UnityEngine.Camera vUICamera, Vector3 leftTop, Vector3 rightBottom, Action hitCallback, string openURL)
    {
        PendingAction = hitCallback;
        uiCamera = vUICamera;
        
        WebviewManager.webViewOpen = false;
        
        #if USE_ANDROID
        topLeft.localPosition = new Vector3(leftTop.x, leftTop.y);
        bottomRight.localPosition = new Vector3(rightBottom.x, rightBottom.y);
        #endif
    }
    public override void OnSessionExpired(string url)
    {
    }
}
