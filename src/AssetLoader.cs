/*
 * Manages cached voice assets: it checks through AssetDownloader whether a request's items need
 * downloading, hands a request to the download scene, and deletes voice files after the user
 * confirms. Deletion runs DeleteVoiceRoutine, then a confirm popup, then DeleteVoiceFiles when the
 * popup is destroyed, then one ClearServerCache per matched file. Each clear removes matching keys
 * from the downloader's entry map and reports back to a shared countdown. The static downloader
 * field is shared state: DeleteVoiceFiles must set it before ClearServerCache runs, and it is
 * reset to null once the countdown finishes or nothing was found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class AssetLoader
{
    public const string VoiceRootPath = "sound/voice/";

    private static string DeletePopupTitle
    {
        get
        {
            return TextCatalog.GetText(TextCategory.Menu, "voice_delete_popup_title", string.Empty);
        }
    }

    private static string DeleteAskText
    {
        get
        {
            return TextCatalog.GetText(TextCategory.Menu, "voice_delete_ask", string.Empty);
        }
    }

    private static string DeleteCompleteText
    {
        get
        {
            return TextCatalog.GetText(TextCategory.Menu, "voice_delete_complete", string.Empty);
        }
    }

    private static string NotFoundText
    {
        get
        {
            return TextCatalog.GetText(TextCategory.Menu, "voice_not_found", string.Empty);
        }
    }

    /// <summary>
    /// Reports false at once, without loading anything, for a null request or empty Items.
    /// Otherwise it loads the list first and reports true only if FilterPathChanged returns a
    /// non-empty list.
    /// </summary>
    public static void EnsureVoiceAvailable(MenuState request, System.Action<bool> callback)
    {
        if (request == null || ArrayUtility.IsNullOrEmpty<object>(request.Items))
        {
            callback(false);
            return;
        }
        AssetDownloader loader = new AssetDownloader();
        loader.LoadDllList(delegate
        {
            List<object> list = loader.FilterPathChanged(request.Items);
            callback(!ArrayUtility.IsNullOrEmpty<object>(list));
        });
    }

    /// <summary>
    /// Packs the request, the follow-up scene, the pass-through data and the dlType value into the
    /// parameter dictionary that the Download scene receives.
    /// </summary>
    public static void OpenDownloadScene(MenuState request, SceneName nextScene, Dictionary<string, object> passHash)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("downloadList", request);
        dictionary.Add("nextScene", nextScene);
        dictionary.Add("passHash", passHash);
        dictionary.Add("dlType", 5);
        UnitySceneManager.LoadScene(SceneName.Download, dictionary, true);
    }

    /// <summary>
    /// A coroutine that finishes only once the popup is gone and any deletion has reported back.
    /// The completion popup appears only when DeleteVoiceFiles passed true.
    /// </summary>
    public static IEnumerator DeleteVoiceRoutine(string voiceId, string voiceLabel, System.Action onComplete, params string[] fileNames)
    {
        bool isWaiting = true;
        bool deleted = false;
        bool confirmed = false;
        PopupManager.ShowTwoSelect(DeletePopupTitle, string.Format(DeleteAskText, new object[]
        {
            voiceId
        }), delegate (bool isYes, System.Action close)
        {
            confirmed = isYes;
            close();
        }).Destroyed += delegate (PopupBase popup)
        {
            // The touch guard goes on before deletion starts and is turned off after the wait
            // ends, whether the user confirmed or not.
            ScreenManager.TouchGuardEnabled = true;
            if (confirmed)
            {
                DeleteVoiceFiles(voiceId, voiceLabel, delegate (bool result)
                {
                    deleted = result;
                    isWaiting = false;
                }, fileNames);
            }
            else
            {
                isWaiting = false;
            }
        };
        // WaitWhile checks isWaiting every frame, so the coroutine resumes on the first frame
        // after a callback clears it.
        yield return new WaitWhile(() => isWaiting);
        ScreenManager.TouchGuardEnabled = false;
        if (deleted)
        {
            PopupManager.ShowPopupCommonConfirmMessage(DeletePopupTitle, string.Format(DeleteCompleteText, new object[]
            {
                voiceId
            }), null, true);
        }
        yield break;
    }

    private static void DeleteVoiceFiles(string voiceId, string voiceLabel, System.Action<bool> onComplete, params string[] fileNames)
    {
        // An empty fileNames array leaves flag false, so the not-found path runs.
        // One count for the loop itself, released after it, so a clear that reports back before
        // the next file is counted cannot complete early.
        int num = 1;
        System.Action btnSelectYesCallback = delegate
        {
            // Counts down once per completed cache clear; onComplete(true) fires only after every
            // file that started a clear has reported back. Example: three matching file names give
            // num = 4, so the three callbacks and the release after the loop bring num to 0.
            num--;
            if (num <= 0)
            {
                downloader = null;
                onComplete(true);
            }
        };
        downloader = new AssetDownloader();
        bool flag = false;
        foreach (string text in fileNames)
        {
            string path = GetVoicePath(text);
            // A directory holding at least one .acb, .acf or .awb file is removed as a directory.
            // Any other existing path falls to the DeleteFile branch.
            if (TransferHelper.DirectoryExists(path) && HasVoiceFiles(path))
            {
                num++;
                // The clear is started before the local delete, and its callback can arrive later,
                // after the loop has finished.
                ClearServerCache(text, btnSelectYesCallback);
                TransferHelper.DeleteDirectory(path);
                flag = true;
            }
            else if (TransferHelper.PathExists(path))
            {
                num++;
                ClearServerCache(text, btnSelectYesCallback);
                TransferHelper.DeleteFile(path);
                flag = true;
            }
        }
        if (!flag)
        {
            // The not-found text is appended directly to the label with no separator.
            PopupManager.ShowPopupCommonConfirmMessage(DeletePopupTitle, voiceLabel + NotFoundText, null, true);
            downloader = null;
            onComplete(false);
        }
        else
        {
            btnSelectYesCallback();
        }
    }

    private static void ClearServerCache(string keySuffix, System.Action onDone)
    {
        // Uses the shared downloader field, so it depends on DeleteVoiceFiles having assigned it
        // first.
        downloader.LoadDllList(delegate
        {
            Dictionary<string, object> dictionary = downloader.GetEntryMap();
            // The keys are copied first because removing entries from a Dictionary while
            // enumerating its Keys throws.
            string[] array = new string[dictionary.Keys.Count];
            dictionary.Keys.CopyTo(array, 0);
            foreach (string key in array)
            {
                // This is a substring match, so the suffix "ab" also removes a key such as
                // "sound/voice/abc/x".
                if (key.Contains(VoiceRootPath + keySuffix))
                {
                    dictionary.Remove(key);
                }
            }
            downloader.SetEntryMap(dictionary);
            // onDone is passed as an argument and is also called from the response handler.
            downloader.SendNewlineRequest(null, onDone, delegate (object response)
            {
                onDone();
            });
        });
    }

    private static string GetVoicePath(string keySuffix)
    {
        // For the suffix "v01" this gives the cache path followed by "sound/voice/v01".
        return GameHelper.GetCachePath() + "sound/voice/" + keySuffix;
    }

    private static bool HasVoiceFiles(string directoryPath)
    {
        // Returns at the first listed file whose extension is exactly .acb, .acf or .awb. The
        // comparison is case-sensitive, so ".ACB" does not count.
        ArrayList alOutputPath = new ArrayList();
        TransferHelper.ListFileNames(directoryPath, "*", ref alOutputPath, true);
        for (int i = 0; i < alOutputPath.Count; i++)
        {
            string extension = Path.GetExtension(alOutputPath[i].ToString());
            if (extension == ".acb" || extension == ".acf" || extension == ".awb")
            {
                return true;
            }
        }
        return false;
    }

    private static AssetDownloader downloader = null;
}
