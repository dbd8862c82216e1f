/*
 * Drains the pendingRequests queue one request at a time as a coroutine, sending each with either
 * the WWW or the UnityWebRequest path. Each attempt is watched frame by frame, and a transfer
 * whose progress stops moving for longer than retryDelay seconds is dropped and counted as a
 * failure. Failures call the request's NextStep coroutine, or a longer wait after every fifth
 * failure in a row. A request leaves the queue only after its retry loop breaks. Once the queue is
 * empty, the component unregisters itself and destroys its GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public partial class Server : MonoBehaviour
{
    /// <summary>
    /// The request argument is never read; the loop overwrites it with the queue head before use.
    /// </summary>
    private IEnumerator DownloadRoutine(RequestEntry request)
    {
        Api.IsOfflineMode = true;
        int failed = 0;
        while (0 < pendingRequests.Count)
        {
            // The failure count restarts for each queued request, so the five-failure wait applies
            // per request.
            failed = 0;
            // Peek, not Dequeue: the request stays queued during retries and is only removed once
            // its attempts end.
            request = pendingRequests.Peek();

            while (true)
            {
                Api.IsOfflineMode = true;
                if (!request.UseWebRequest)
                {
                    WWW www = null;
                    if (request.FormData.Count > 0)
                    {
                        WWWForm form = new WWWForm();
                        // The server gets the encrypted fields as "p" plus a hash in "h" over the
                        // raw values. That hash covers the values in FormData's enumeration order
                        // with cachedQuery appended, so changing either side's order breaks the
                        // check.
                        string payload = EncryptQueryParams(request.FormData);
                        form.AddField("p", payload);
                        string values = string.Empty;
                        foreach (DictionaryEntry field in request.FormData)
                        {
                            values += field.Value.ToString();
                        }
                        form.AddField("h", GameHelper.HashString(string.Concat(values, cachedQuery)));
                        www = new WWW(request.Url, form);
                    }
                    else
                    {
                        www = new WWW(request.Url);
                    }

                    // num and num2 hold the last seen download and upload progress, and num3 holds
                    // the seconds spent with both unchanged.
                    float num = 0;
                    float num2 = 0;
                    float num3 = 0;

                    while (!www.isDone)
                    {
                        // Stall detection. If retryDelay is 10 and progress sits at 0.4 for frames
                        // adding up to over 10 seconds, the request is disposed and treated as a
                        // failure. Any change in progress resets the timer.
                        if (num == www.progress && num2 == www.uploadProgress)
                        {
                            num3 += Time.deltaTime;
                            if (retryDelay < num3)
                            {
                                www.Dispose();
                                www = null;
                                break;
                            }
                        }
                        else
                        {
                            num3 = 0;
                            num = www.progress;
                            num2 = www.uploadProgress;
                            if (request.OnWwwProgress != null) { request.OnWwwProgress(www); }
                        }
                        yield return null;
                    }

                    // Default message used when the transfer was dropped for stalling rather than
                    // ending with a reported error.
                    string error = "Network error.";

                    if (www != null && !string.IsNullOrEmpty(www.error))
                    {
                        error = www.error;
                        www.Dispose();
                        www = null;
                    }

                    if (www == null)
                    {
                        failed++;
                        // The fifth failure in a row resets the count and runs
                        // CreateWaitEnumerator2 instead of NextStep. So NextStep sees failures one
                        // to four of each cycle of five.
                        if (5 <= failed)
                        {
                            failed = 0;
                            yield return StartCoroutine(CreateWaitEnumerator2());
                        }
                        else if (request.NextStep != null)
                        {
                            yield return StartCoroutine(request.NextStep(error));
                        }

                        // When IsOptional is true the retry loop repeats the same request.
                        // Otherwise completion is invoked and the loop ends, so the request is
                        // dequeued.
                        if (request.IsOptional) { continue; }
                        InvokeCompletionFourth(request);
                    }
                    else
                    {
                        // Completion runs before OnWwwComplete, and the WWW is disposed right
                        // after the callback, so callbacks must not keep it.
                        InvokeCompletionFourth(request);
                        if (request.OnWwwComplete != null) { request.OnWwwComplete(www); }
                        www.Dispose();
                        www = null;
                        Resources.UnloadUnusedAssets();
                    }
                }
                else
                {
                    // This path sends a plain GET and ignores FormData and OnWwwProgress.
                    UnityWebRequest unityWebRequest = UnityWebRequest.Get(request.Url);
                    unityWebRequest.Send();
                    float num = 0;
                    float num2 = 0;
                    float num3 = 0;
                    while (!unityWebRequest.isDone)
                    {
                        if (num == unityWebRequest.downloadProgress && num2 == unityWebRequest.uploadProgress)
                        {
                            num3 += Time.deltaTime;
                            if (retryDelay < num3)
                            {
                                unityWebRequest.Dispose();
                                unityWebRequest = null;
                                break;
                            }
                        }
                        else
                        {
                            num3 = 0;
                            num = unityWebRequest.downloadProgress;
                            num2 = unityWebRequest.uploadProgress;
                        }
                        yield return null;
                    }

                    string error = "Network error.";

                    if (unityWebRequest != null && !string.IsNullOrEmpty(unityWebRequest.error))
                    {
                        error = unityWebRequest.error;
                        unityWebRequest.Dispose();
                        unityWebRequest = null;
                    }

                    if (unityWebRequest == null)
                    {
                        failed++;
                        if (5 <= failed)
                        {
                            failed = 0;
                            yield return StartCoroutine(CreateWaitEnumerator2());
                        }
                        else if (request.NextStep != null)
                        {
                            yield return StartCoroutine(request.NextStep(error));
                        }

                        if (request.IsOptional) { continue; }
                        InvokeCompletionFourth(request);
                    }
                    else
                    {
                        InvokeCompletionFourth(request);
                        if (request.OnWebRequestComplete != null) { request.OnWebRequestComplete(unityWebRequest); }
                        unityWebRequest.Dispose();
                        unityWebRequest = null;
                        Resources.UnloadUnusedAssets();
                    }
                }
                // Reached after success or a non-optional failure, ending the retries for this
                // request.
                break;
            }
            pendingRequests.Dequeue();
        }

        // Clears instance if it refers to this component, otherwise drops this component from
        // activeInstances, before the GameObject is destroyed.
        if (this == instance) { instance = null; }
        else { activeInstances.Remove(this); }

        Destroy(gameObject);
    }
}
