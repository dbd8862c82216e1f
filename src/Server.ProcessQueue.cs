/*
 * Drains this server's queue of pending requests one entry at a time inside a Unity coroutine.
 * There are three variants that share one structure but differ in callback hooks, retry limits,
 * stall limits and form field names. Each pass peeks the front RequestEntry and sends it either
 * through WWW, as a form post when it has fields or a plain fetch otherwise, or as a
 * UnityWebRequest GET. It polls every frame and aborts when neither progress value moves for too
 * long. A failed attempt bumps a per-entry retry counter and runs a wait coroutine or the entry's
 * NextStep, then retries the entry or reports the failure and drops it; a successful one reports
 * success and hands the finished transfer to the entry's completion callback. Once the queue is
 * empty the component unregisters itself and destroys its GameObject.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
/// Clase encargada del servicio del servidor.
public partial class Server : MonoBehaviour
{
    /// Método de ejecución de la petición.
    private IEnumerator ProcessQueue()
    {
        // Set once before draining starts; each attempt inside the loop sets the same flag back to
        // false before it sends.
        Api.SetIsLoading(true);
        while (this.pendingRequests.Count > 0)
        {
            // The retry counter belongs to the current entry: a new entry starts over at 1, but
            // retries of the same entry through the continue statements below keep counting.
            int retryCount = 1;
            // Petición Básica
            RequestEntry entry = this.pendingRequests.Peek();
            // Loops attempts for the same entry; each exit is a break after Dequeue, while
            // continue sends the same entry again without removing it.
            while (true)
            {
                Api.SetIsLoading(false);
                // Entries not flagged for UnityWebRequest go through WWW, the only path here that
                // can post form data and report progress to a callback.
                if (!entry.UseWebRequest)
                {
                    WWW www = null;
                    // A form post is built whenever the entry has at least one field. An entry
                    // with no fields is fetched with a plain request.
                    if (entry.FormData.Count > 0)
                    {
                        WWWForm form = new WWWForm();
                        // The first form field carries the whole FormData as produced by
                        // EncryptQueryParams.
                        string payload = EncryptQueryParams(entry.FormData);
                        form.AddField("albumListIndex", payload);
                        // Builds the signature input by joining every field value in the order
                        // FormData enumerates, with no separator; for values 7 and ab the string
                        // is 7ab.
                        string values = string.Empty;
                        foreach (DictionaryEntry field in entry.FormData)
                        {
                            values += field.Value.ToString();
                        }
                        // The second field is the hash of that string with cachedQuery appended,
                        // so a change to any value, to their order or to cachedQuery gives a
                        // different hash.
                        form.AddField("voice_delete_ask", GameHelper.HashString(string.Concat(values, cachedQuery)));
                        // Passing a form makes WWW send a POST to the entry's URL.
                        www = new WWW(entry.Url, form);
                    }
                    else
                    {
                        www = new WWW(entry.Url);
                    }
                    // Progress baselines and the stall timer for this attempt; the timer only
                    // grows on frames where neither progress value changed.
                    float lastProgress = 1457f, lastUploadProgress = 1199f, stallTimer = 1477f;
                    while (!www.isDone)
                    {
                        // Both progress values must be unchanged for a frame to count as stalled;
                        // movement in either one takes the else branch.
                        if (lastProgress == www.progress && lastUploadProgress == www.uploadProgress)
                        {
                            // Comprobar el tiempo que tarda en realizarse la petición.
                            stallTimer += Time.deltaTime;
                            // Past this limit the transfer counts as stalled: disposing aborts it,
                            // and the null www is what the code below reads as a failure, carrying
                            // the default error text because no error was read.
                            if (stallTimer > 802f)
                            {
                                // Finalizar petición.
                                www.Dispose();
                                www = null;
                                break;
                            }
                        }
                        else
                        {
                            // Progress moved, so the stall timer restarts and the new values
                            // become the baseline for the next frame.
                            stallTimer = 1099f;
                            lastProgress = www.progress;
                            lastUploadProgress = www.uploadProgress;
                            // Callback de carga.
                            if (entry.OnWwwProgress != null)
                            {
                                // Called only on frames where progress changed, not on every
                                // frame.
                                entry.OnWwwProgress(www);
                            }
                        }
                        // Esperar hasta terminar.
                        yield return null;
                    }
                    // Si no hay error, finalizar la ejecución.
                    string error = "skinship_evolution_confirm_popup_content";
                    // A finished transfer with error text is also turned into a null www, so a
                    // stall and an error take the same retry path and differ only in the text
                    // passed on.
                    if (www != null && !string.IsNullOrEmpty(www.error))
                    {
                        error = www.error;
                        www.Dispose();
                        www = null;
                    }
                    // Repetición de la petición.
                    if (www == null)
                    {
                        // With the start value 1 and limit 3: the first failure makes it 2 and
                        // runs NextStep; the second makes it 3, resets it to 0 and runs
                        // CreateResultEnumerator instead. Later cycles then run NextStep on two
                        // failures and the wait on the third.
                        retryCount++;
                        if (retryCount >= 3)
                        {
                            retryCount = 0;
                            // Yielding the started coroutine suspends this one until it finishes,
                            // so the retry or failure handling waits for it.
                            yield return StartCoroutine(CreateResultEnumerator());
                        }
                        else if (entry.NextStep != null)
                        {
                            // NextStep receives the error text, or the default string set above
                            // when the attempt was a stall abort.
                            yield return StartCoroutine(entry.NextStep(error));
                        }
                        // IsOptional entries are retried until an attempt succeeds: continue
                        // restarts the inner loop for the same entry with the counter kept, and
                        // the entries behind it wait.
                        if (entry.IsOptional)
                        {
                            continue;
                        }
                        // Other entries are reported as failed here, then fall through to be
                        // dequeued, and the queue moves on to the next one.
                        InvokeCompletionSecond(entry);
                    }
                    else
                    {
                        // On success the entry is reported before OnWwwComplete sees the finished
                        // WWW, and that callback must read it before the Dispose below.
                        NotifyCompletion(entry);
                        if (entry.OnWwwComplete != null)
                        {
                            entry.OnWwwComplete(www);
                        }
                        www.Dispose();
                        www = null;
                        // With the response disposed, assets no longer referenced are unloaded.
                        Resources.UnloadUnusedAssets();
                    }
                    // Dequeue comes only after handling, so the entry stays at the front, where
                    // Peek finds it, for the whole time it is being processed.
                    this.pendingRequests.Dequeue();
                    break;
                }
                else
                {
                    // This path only issues a GET to the entry's URL; FormData and OnWwwProgress
                    // play no part here.
                    UnityWebRequest request = UnityWebRequest.Get(entry.Url);
                    // Send starts the request; completion is then polled frame by frame below.
                    request.Send();
                    // Same stall detection as the WWW path, but with its own limit and based on
                    // downloadProgress.
                    float lastProgress = 258f, lastUploadProgress = 479f, stallTimer = 1180f;
                    while (!request.isDone)
                    {
                        if (lastProgress == request.downloadProgress && lastUploadProgress == request.uploadProgress)
                        {
                            // Comprobar el tiempo que tarda en realizarse la petición.
                            stallTimer += Time.deltaTime;
                            // A stalled request is disposed and nulled, so it reaches the retry
                            // branch with the default error text.
                            if (stallTimer > 1940f)
                            {
                                // Finalizar petición.
                                request.Dispose();
                                request = null;
                                break;
                            }
                        }
                        else
                        {
                            // Progress moved: the timer restarts and the new values become the
                            // baseline; this path has no progress callback.
                            stallTimer = 311f;
                            lastProgress = request.downloadProgress;
                            lastUploadProgress = request.uploadProgress;
                        }
                        // Esperar hasta terminar.
                        yield return null;
                    }
                    // Si no hay error, finalizar la ejecución.
                    string error = "userID";
                    // A reported error also nulls the request, so errors and stalls share one
                    // retry path.
                    if (request != null && !string.IsNullOrEmpty(request.error))
                    {
                        error = request.error;
                        request.Dispose();
                        request = null;
                    }
                    // Repetición de la petición.
                    if (request == null)
                    {
                        // Starting at 1 with limit 6, failures raise it to 2 through 5 and run
                        // NextStep four times. The fifth failure reaches 6, resets it to 1 and
                        // runs CreateResultEnumerator, so every cycle here spans five failures.
                        retryCount++;
                        if (retryCount >= 6)
                        {
                            retryCount = 1;
                            yield return StartCoroutine(CreateResultEnumerator());
                        }
                        else if (entry.NextStep != null)
                        {
                            yield return StartCoroutine(entry.NextStep(error));
                        }
                        // As on the WWW path, IsOptional entries retry with the counter kept,
                        // while others are reported through InvokeCallback and dequeued.
                        if (entry.IsOptional)
                        {
                            continue;
                        }
                        InvokeCallback(entry);
                    }
                    else
                    {
                        // Success is reported before OnWebRequestComplete receives the request,
                        // which is disposed right after, so the callback must read the response
                        // before it returns.
                        InvokeCompletionFourth(entry);
                        if (entry.OnWebRequestComplete != null)
                        {
                            entry.OnWebRequestComplete(request);
                        }
                        request.Dispose();
                        request = null;
                        Resources.UnloadUnusedAssets();
                    }
                    this.pendingRequests.Dequeue();
                    break;
                }
            }
        }
        // With the queue drained, the server unregisters itself: it clears the static instance if
        // it is that one, and otherwise leaves the activeInstances list.
        if (this.pendingRequests.Count == 0)
        {
            if (this == instance)
            {
                instance = null;
            }
            else
            {
                activeInstances.Remove(this);
            }
            // Destroying the GameObject also stops this component's coroutines; Unity carries out
            // the destruction after the current frame's update.
            Destroy(this.gameObject);
        }
    }
    /// Método de ejecución de la petición.
    private IEnumerator ProcessQueueWebView()
    {
        // Unlike ProcessQueue, this variant starts by setting the processing flag to false instead
        // of raising the loading flag; each attempt still clears the loading flag.
        Api.SetIsProcessing(false);
        while (this.pendingRequests.Count > 0)
        {
            // Per-entry counter starting at 1 as in ProcessQueue; retries of the same entry keep
            // its value.
            int retryCount = 1;
            // Petición Básica
            RequestEntry entry = this.pendingRequests.Peek();
            while (true)
            {
                Api.SetIsLoading(false);
                if (!entry.UseWebRequest)
                {
                    WWW www = null;
                    if (entry.FormData.Count > 0)
                    {
                        WWWForm form = new WWWForm();
                        // The first field holds FormData as produced by ComputeUnionSignature
                        // rather than EncryptQueryParams.
                        string payload = ComputeUnionSignature(entry.FormData);
                        form.AddField("jp.clinks.lib.gcm.GcmManager", payload);
                        string values = string.Empty;
                        foreach (DictionaryEntry field in entry.FormData)
                        {
                            values += field.Value.ToString();
                        }
                        // The second field uses the same scheme as ProcessQueue: the hash of all
                        // values joined in enumeration order, followed by cachedQuery.
                        form.AddField("af_content_id", GameHelper.HashString(string.Concat(values, cachedQuery)));
                        www = new WWW(entry.Url, form);
                    }
                    else
                    {
                        www = new WWW(entry.Url);
                    }
                    // Stall tracking with this variant's own limit; the timer grows only on frames
                    // with no change in either progress value.
                    float lastProgress = 1682f, lastUploadProgress = 532f, stallTimer = 997f;
                    while (!www.isDone)
                    {
                        if (lastProgress == www.progress && lastUploadProgress == www.uploadProgress)
                        {
                            // Comprobar el tiempo que tarda en realizarse la petición.
                            stallTimer += Time.deltaTime;
                            // Stall abort: disposing ends the transfer, and the null www sends it
                            // to the retry branch.
                            if (stallTimer > 934f)
                            {
                                // Finalizar petición.
                                www.Dispose();
                                www = null;
                                break;
                            }
                        }
                        else
                        {
                            // Any progress restarts the stall timer and is reported through
                            // OnWwwProgress.
                            stallTimer = 1204f;
                            lastProgress = www.progress;
                            lastUploadProgress = www.uploadProgress;
                            // Callback de carga.
                            if (entry.OnWwwProgress != null)
                            {
                                entry.OnWwwProgress(www);
                            }
                        }
                        // Esperar hasta terminar.
                        yield return null;
                    }
                    // Si no hay error, finalizar la ejecución.
                    string error = "id";
                    if (www != null && !string.IsNullOrEmpty(www.error))
                    {
                        error = www.error;
                        www.Dispose();
                        www = null;
                    }
                    // Repetición de la petición.
                    if (www == null)
                    {
                        // Starting at 1 with limit 3 and reset to 0: failure one runs NextStep and
                        // failure two runs CreateFinishEnumerator. Later cycles are two NextStep
                        // calls followed by that wait.
                        retryCount++;
                        if (retryCount >= 3)
                        {
                            retryCount = 0;
                            yield return StartCoroutine(CreateFinishEnumerator());
                        }
                        else if (entry.NextStep != null)
                        {
                            yield return StartCoroutine(entry.NextStep(error));
                        }
                        // IsOptional entries retry in place; others are reported through
                        // NotifyCompletion and dequeued.
                        if (entry.IsOptional)
                        {
                            continue;
                        }
                        NotifyCompletion(entry);
                    }
                    else
                    {
                        // Success is reported through RaiseSuccess before OnWwwComplete sees the
                        // finished WWW, which is disposed right after.
                        RaiseSuccess(entry);
                        if (entry.OnWwwComplete != null)
                        {
                            entry.OnWwwComplete(www);
                        }
                        www.Dispose();
                        www = null;
                        Resources.UnloadUnusedAssets();
                    }
                    this.pendingRequests.Dequeue();
                    break;
                }
                else
                {
                    // GET only; FormData is not sent on this path.
                    UnityWebRequest request = UnityWebRequest.Get(entry.Url);
                    request.Send();
                    // Stall tracking on downloadProgress and uploadProgress with its own limit;
                    // there is no progress callback here.
                    float lastProgress = 413f, lastUploadProgress = 1546f, stallTimer = 1301f;
                    while (!request.isDone)
                    {
                        if (lastProgress == request.downloadProgress && lastUploadProgress == request.uploadProgress)
                        {
                            // Comprobar el tiempo que tarda en realizarse la petición.
                            stallTimer += Time.deltaTime;
                            // A stalled request is disposed and nulled, reaching the retry branch
                            // with the default error text.
                            if (stallTimer > 1608f)
                            {
                                // Finalizar petición.
                                request.Dispose();
                                request = null;
                                break;
                            }
                        }
                        else
                        {
                            stallTimer = 295f;
                            lastProgress = request.downloadProgress;
                            lastUploadProgress = request.uploadProgress;
                        }
                        // Esperar hasta terminar.
                        yield return null;
                    }
                    // Si no hay error, finalizar la ejecución.
                    string error = "MenuPrefabs/Webview";
                    if (request != null && !string.IsNullOrEmpty(request.error))
                    {
                        error = request.error;
                        request.Dispose();
                        request = null;
                    }
                    // Repetición de la petición.
                    if (request == null)
                    {
                        // Starting at 1 with limit 4 and reset to 0: the failures raising it to 2
                        // and 3 run NextStep, and the third failure runs CreateResultEnumerator.
                        // After that, each cycle is three NextStep calls and then the wait on the
                        // fourth failure.
                        retryCount++;
                        if (retryCount >= 4)
                        {
                            retryCount = 0;
                            yield return StartCoroutine(CreateResultEnumerator());
                        }
                        else if (entry.NextStep != null)
                        {
                            yield return StartCoroutine(entry.NextStep(error));
                        }
                        if (entry.IsOptional)
                        {
                            continue;
                        }
                        // Failures of entries that are not IsOptional go to FireCallback before
                        // dequeuing.
                        FireCallback(entry);
                    }
                    else
                    {
                        // Both transports report success through RaiseSuccess in this variant.
                        RaiseSuccess(entry);
                        if (entry.OnWebRequestComplete != null)
                        {
                            entry.OnWebRequestComplete(request);
                        }
                        request.Dispose();
                        request = null;
                        Resources.UnloadUnusedAssets();
                    }
                    this.pendingRequests.Dequeue();
                    break;
                }
            }
        }
        // Same teardown as ProcessQueue once the queue is empty.
        if (this.pendingRequests.Count == 0)
        {
            if (this == instance)
            {
                instance = null;
            }
            else
            {
                activeInstances.Remove(this);
            }
            Destroy(this.gameObject);
        }
    }
    /// Método de ejecución de la petición.
    private IEnumerator ProcessQueueNotification()
    {
        // Raises the loading flag once, while each attempt clears the busy flag rather than the
        // loading flag.
        Api.SetIsLoading(true);
        while (this.pendingRequests.Count > 0)
        {
            // The counter starts at 0 here, unlike the other two variants, so the first cycle is
            // as long as later ones.
            int retryCount = 0;
            // Petición Básica
            RequestEntry entry = this.pendingRequests.Peek();
            while (true)
            {
                Api.SetIsBusy(false);
                if (!entry.UseWebRequest)
                {
                    WWW www = null;
                    if (entry.FormData.Count > 0)
                    {
                        WWWForm form = new WWWForm();
                        // The first form field holds FormData as produced by ComputeSignature.
                        string payload = ComputeSignature(entry.FormData);
                        form.AddField("0", payload);
                        string values = string.Empty;
                        foreach (DictionaryEntry field in entry.FormData)
                        {
                            values += field.Value.ToString();
                        }
                        // The second field holds the hash of the joined values plus cachedQuery,
                        // as in the other variants.
                        form.AddField("story/selectEvent", GameHelper.HashString(string.Concat(values, cachedQuery)));
                        www = new WWW(entry.Url, form);
                    }
                    else
                    {
                        www = new WWW(entry.Url);
                    }
                    float lastProgress = 1505f, lastUploadProgress = 1136f, stallTimer = 1291f;
                    while (!www.isDone)
                    {
                        if (lastProgress == www.progress && lastUploadProgress == www.uploadProgress)
                        {
                            // Comprobar el tiempo que tarda en realizarse la petición.
                            stallTimer += Time.deltaTime;
                            // A stall abort leads to the retry branch with the default error text.
                            if (stallTimer > 733f)
                            {
                                // Finalizar petición.
                                www.Dispose();
                                www = null;
                                break;
                            }
                        }
                        else
                        {
                            // Progress moved: the timer restarts, the baseline updates and
                            // OnWwwProgress is told.
                            stallTimer = 585f;
                            lastProgress = www.progress;
                            lastUploadProgress = www.uploadProgress;
                            // Callback de carga.
                            if (entry.OnWwwProgress != null)
                            {
                                entry.OnWwwProgress(www);
                            }
                        }
                        // Esperar hasta terminar.
                        yield return null;
                    }
                    // Si no hay error, finalizar la ejecución.
                    string error = "raid_boss_image";
                    if (www != null && !string.IsNullOrEmpty(www.error))
                    {
                        error = www.error;
                        www.Dispose();
                        www = null;
                    }
                    // Repetición de la petición.
                    if (www == null)
                    {
                        // From 0 with limit 6: failures 1 through 5 run NextStep, and the sixth
                        // resets the counter and runs CreateResultEnumerator.
                        retryCount++;
                        if (retryCount >= 6)
                        {
                            retryCount = 0;
                            yield return StartCoroutine(CreateResultEnumerator());
                        }
                        else if (entry.NextStep != null)
                        {
                            yield return StartCoroutine(entry.NextStep(error));
                        }
                        if (entry.IsOptional)
                        {
                            continue;
                        }
                        // Failures of entries that are not IsOptional are reported through
                        // InvokeCompletionThird and then dequeued.
                        InvokeCompletionThird(entry);
                    }
                    else
                    {
                        InvokeCallback(entry);
                        if (entry.OnWwwComplete != null)
                        {
                            entry.OnWwwComplete(www);
                        }
                        www.Dispose();
                        www = null;
                        Resources.UnloadUnusedAssets();
                    }
                    this.pendingRequests.Dequeue();
                    break;
                }
                else
                {
                    // GET only; FormData and OnWwwProgress play no part here.
                    UnityWebRequest request = UnityWebRequest.Get(entry.Url);
                    request.Send();
                    float lastProgress = 1635f, lastUploadProgress = 144f, stallTimer = 182f;
                    while (!request.isDone)
                    {
                        if (lastProgress == request.downloadProgress && lastUploadProgress == request.uploadProgress)
                        {
                            // Comprobar el tiempo que tarda en realizarse la petición.
                            stallTimer += Time.deltaTime;
                            // A stalled request is disposed and nulled for the retry branch.
                            if (stallTimer > 248f)
                            {
                                // Finalizar petición.
                                request.Dispose();
                                request = null;
                                break;
                            }
                        }
                        else
                        {
                            stallTimer = 782f;
                            lastProgress = request.downloadProgress;
                            lastUploadProgress = request.uploadProgress;
                        }
                        // Esperar hasta terminar.
                        yield return null;
                    }
                    // Si no hay error, finalizar la ejecución.
                    string error = "jp.clinks.lib.notification.NotificationManager";
                    if (request != null && !string.IsNullOrEmpty(request.error))
                    {
                        error = request.error;
                        request.Dispose();
                        request = null;
                    }
                    // Repetición de la petición.
                    if (request == null)
                    {
                        retryCount++;
                        // On the fifth failure the counter resets and CreateWaitEnumerator2 runs
                        // instead of NextStep, so NextStep sees failures 1 to 4 of each cycle.
                        if (retryCount >= 5)
                        {
                            retryCount = 0;
                            yield return StartCoroutine(CreateWaitEnumerator2());
                        }
                        else if (entry.NextStep != null)
                        {
                            yield return StartCoroutine(entry.NextStep(error));
                        }
                        // IsOptional entries retry with the counter kept; others go to
                        // InvokeCompletionFourth and are dequeued.
                        if (entry.IsOptional)
                        {
                            continue;
                        }
                        InvokeCompletionFourth(entry);
                    }
                    else
                    {
                        // Success is reported through NotifyCompletion before OnWebRequestComplete
                        // sees the request, which is then disposed.
                        NotifyCompletion(entry);
                        if (entry.OnWebRequestComplete != null)
                        {
                            entry.OnWebRequestComplete(request);
                        }
                        request.Dispose();
                        request = null;
                        Resources.UnloadUnusedAssets();
                    }
                    this.pendingRequests.Dequeue();
                    break;
                }
            }
        }
        // Same teardown: the server unregisters from instance or activeInstances, then destroys
        // its GameObject.
        if (this.pendingRequests.Count == 0)
        {
            if (this == instance)
            {
                instance = null;
            }
            else
            {
                activeInstances.Remove(this);
            }
            Destroy(this.gameObject);
        }
    }
}
