/*
 * Holds two coroutines of the Api singleton: one shows an alert once no other popup is open, waits
 * for it to close and then clears offline mode; the other fades the screen out if needed and loads
 * the Download scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api>
{
    /// <summary>
    /// アラートを表示するコルーチンです.
    /// </summary>
    private IEnumerator CreateAlertRoutine(string title, string message, Action<int> onResult, string confirmLabel, string cancelLabel)
    {
        // Polls once per frame until no other popup alert is open.
        while (PopupAlert.HasOpenPopups)
        {
            yield return null;
        }
        // Button order is confirm then cancel; null or empty labels are skipped.
        List<string> buttonLabels = new List<string>();
        if (!string.IsNullOrEmpty(confirmLabel))
        {
            buttonLabels.Add(confirmLabel);
        }
        if (!string.IsNullOrEmpty(cancelLabel))
        {
            buttonLabels.Add(cancelLabel);
        }
        PopupAlert alert = PopupManager.ShowPopupAlert(title, message, index =>
        {
            if (onResult != null)
            {
                onResult(index);
            }
        }, buttonLabels.ToArray());
        PopupManager.SetFrontHierarchy(alert);
        yield return alert.WaitClose();
        // Reached only after the alert closes, so offline mode stays set while it is shown.
        IsOfflineMode = false;
    }

    /// <summary>
    /// Downloadへ移動するコルーチンです.
    /// </summary>
    private IEnumerator LoadDownloadSceneCoroutine()
    {
        // Fades out only when the screen is not already fully faded out.
        if (ScreenManager.CurrentFadeState != ScreenManager.FadeState.FinishFadeOut)
        {
            yield return ScreenManager.FadeOut(null);
        }
        UnitySceneManager.LoadScene(SceneName.Download, null, true);
    }
}
