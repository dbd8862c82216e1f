/*
 * Shows a server-supplied popup as an alert when errorId is nonzero, then acts on the tapped
 * button. A button that has a URL hands applicationLayer to ApplicationLayerManager; otherwise the
 * caller's follow-up routine is started. The right button name is passed first and is handled as
 * index 0, the left as index 1. Either way, onComplete is the last step.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api> {
    /// <summary>
    /// サーバーから受け取ったポップアップを表示する
    /// </summary>
    /// <param name="serverDatas">サーバーからのデータ</param>
    /// <param name="functionAfter">ボタンにURLが無い時の処理</param>
    /// <param name="errorId">エラーID</param>
    /// <param name="onComplete">完了時の処理</param>
    public IEnumerator GameStart(object serverDatas, Func<IEnumerator> functionAfter, ulong errorId, Action onComplete) {
        var popupData = new ObjectReader(serverDatas);

        // サーバーから受け取ったポップアップデータ
        var popup = new ObjectReader(popupData.GetValue<object>("popupData"));
        var message = popup.GetValue<string>("message");
        var leftBtnUrl = popup.GetValue<string>("leftBtnUrl");
        var leftBtnName = popup.GetValue<string>("leftBtnName");
        var rightBtnUrl = popup.GetValue<string>("rightBtnUrl");
        var rightBtnName = popup.GetValue<string>("rightBtnName");
        var applicationLayer = popup.GetValue<string>("applicationLayer");

        //タイトルの有無の判定
        string title = String.Empty;
        // A title key that holds an empty string falls back to AlertTitle, the same as a missing
        // key.
        if (popup.HasKey("title")) {
            title = !string.IsNullOrEmpty(popup.GetValue<string>("title"))
                ? popup.GetValue<string>("title")
                : AlertTitle;
        }
        else {
            title = AlertTitle;
        }

        // The button callback captures ret; tapping a button that has a URL clears it, so
        // onComplete is skipped.
        var ret = true;
        if (errorId != 0) {
            yield return StartCoroutine(CreateAlertRoutine(title, message, delegate(int index) {
                if (index == 0) {
                    if (!ArrayUtility.IsNullOrEmpty<char>(rightBtnUrl)) {
                        ret = false;
                        ApplicationLayerManager.CatchTransMessageSB(applicationLayer, null);
                    }
                    else if (functionAfter != null) { StartAfter(functionAfter); }

                    // Only for these two error IDs does tapping index 0 also load the Title scene,
                    // after the URL or follow-up handling above.
                    if (errorId == 11001 || errorId == 11002)
                        UnitySceneManager.LoadScene(SceneName.Title, null, false);

                    // Every index, including unknown ones, turns the touch guard off.
                    ScreenManager.TouchGuardEnabled = false;
                }
                else if (index == 1) {
                    if (!ArrayUtility.IsNullOrEmpty<char>(leftBtnUrl)) {
                        ret = false;
                        ApplicationLayerManager.CatchTransMessageSB(applicationLayer, null);
                    }
                    else if (functionAfter != null) { StartAfter(functionAfter); }

                    ScreenManager.TouchGuardEnabled = false;
                }
                else
                    ScreenManager.TouchGuardEnabled = false;
            }, rightBtnName, leftBtnName));
        }

        // When errorId is 0, no alert is shown and ret stays true, so onComplete runs at once.
        if (ret == true && onComplete != null) { onComplete.Invoke(); }
    }

    /// <summary>
    /// Runs the caller's follow-up: the routine it returns (none for a plain callback) is started.
    /// </summary>
    private void StartAfter(Func<IEnumerator> functionAfter) {
        // A null routine from functionAfter means nothing is started.
        IEnumerator after = functionAfter.Invoke();
        if (after != null) { StartCoroutine(after); }
    }
}
