/*
 * On start, opens a webview popup with no message handler, then loads a fixed URL.
 */
using UnityEngine;
using System;

public class TestWebview : MonoBehaviour
{
    void Start()
    {
        WebviewManager.Instance.CreatePopup("Title", AppStrings.WebviewPrefabPath, (Action<WebMediatorMessage>)null, () => { });
        WebviewManager.Instance.LoadUrl("https://www.google.co.jp/", null);
    }
}
