/*
 * Downloads a list of entries with a cap on how many run at once, then loads and hands finished
 * downloads to a data handler one at a time from Update. DownloadStart seeds all state and must
 * run before Update does useful work. Each frame, Update restarts failed items first, then starts
 * new entries while free storage stays at or above a floor. It then loads one downloaded item and
 * passes loaded items to the handler. Once every entry has finished, the completion callback fires
 * and the component destroys itself.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DownloadOperator : MonoBehaviour
{
	private string baseUrl;

	private int downloadId;

	private int activeCount;

	private int totalCount;

	private int nextIndex;

	private List<object> pendingEntries;

	private int completedCount;

	private List<DownloadItem> retryItems;

	private bool isProcessing;

	private List<DownloadItem> downloadedItems;

	private List<DownloadItem> loadedItems;

	private CompletionCallback onComplete;

	private ProgressCallback onProgress;

	private DataResponseHandler dataHandler;

	private bool useItemProgress;

	private float currentProgress;

	private float peakProgress;

	private bool isStorageLow;

	private float progressRate;

	private int maxConcurrent = 5;

	/// <summary>
	/// Free-storage floor in MB, checked before each start and each load.
	/// </summary>
	private static readonly int MinStorageMB = 300;

	public void DownloadStart(string url, int id, CompletionCallback completeCallback, ProgressCallback progressCallback, DataResponseHandler responseHandler, List<object> entries, bool itemProgress = false, int concurrent = 5)
	{
		maxConcurrent = concurrent;
		baseUrl = url;
		downloadId = id;
		onComplete = completeCallback;
		onProgress = progressCallback;
		dataHandler = responseHandler;
		// The caller's list is kept by reference and emptied from the front as downloads start.
		pendingEntries = entries;
		totalCount = pendingEntries.Count;
		completedCount = 0;
		currentProgress = 0f;
		peakProgress = currentProgress;
		useItemProgress = itemProgress;
		retryItems = new List<DownloadItem>();
		isProcessing = false;
		downloadedItems = new List<DownloadItem>();
		loadedItems = new List<DownloadItem>();
		isStorageLow = false;
		if (onProgress != null)
		{
			onProgress(peakProgress);
		}
	}

	private void ProcessLoadedItem(DownloadItem item)
	{
		if (dataHandler != null)
		{
			// The handler receives the item's options, a success callback that counts the item
			// done, and a retry callback that re-runs the handler on the data it passes back.
			dataHandler(item.Options, OnItemFinished, RetryDataResponse);
		}
		else
		{
			OnItemFinished();
		}
		item.ClearPayload();
		item = null;
	}

	private void OnItemFailed(DownloadItem item)
	{
		retryItems.Add(item);
		activeCount--;
	}

	private void StartPendingDownloads()
	{
		// Returning here also postpones the completion check until a slot frees up.
		if (activeCount >= maxConcurrent)
		{
			return;
		}
		// With an empty entry list, totalCount is 0, so the first Update reports 1 and finishes.
		if (completedCount >= totalCount)
		{
			if (onProgress != null)
			{
				onProgress(1f);
			}
			Finish(true);
			return;
		}
		if (pendingEntries.Count <= 0 && retryItems.Count <= 0)
		{
			return;
		}
		// Retries fill free slots before new entries. For example, with a cap of 5, two active and
		// one retry, this loop restarts one item and the next loop starts two new entries.
		for (int i = activeCount; i < maxConcurrent; i++)
		{
			if (retryItems.Count <= 0)
			{
				break;
			}
			CheckStorage();
			if (isStorageLow)
			{
				break;
			}
			DownloadItem retryItem = retryItems[0];
			RestartItem(retryItem);
			retryItems.RemoveAt(0);
			activeCount++;
		}
		for (int i = activeCount; i < maxConcurrent; i++)
		{
			if (pendingEntries.Count <= 0)
			{
				break;
			}
			CheckStorage();
			if (isStorageLow)
			{
				break;
			}
			// New items get sequential indexes, and restarts reuse their old index.
			DownloadItem newItem = new DownloadItem(nextIndex, baseUrl, (Dictionary<string, object>)pendingEntries[0], OnItemDownloaded, useItemProgress ? new Action<float>(OnItemProgress) : null, OnItemFailed);
			newItem.StartDownloadById();
			pendingEntries.RemoveAt(0);
			nextIndex++;
			activeCount++;
		}
	}

	private void RestartItem(DownloadItem item)
	{
		// Removes the failed attempt's accumulated progress so the restart does not count it
		// twice.
		currentProgress -= item.Progress;
		DownloadItem restarted = new DownloadItem(item.Index, item.BaseUrl, item.Options, OnItemDownloaded, useItemProgress ? new Action<float>(OnItemProgress) : null, OnItemFailed);
		restarted.StartDownloadById();
	}

	private void OnItemLoaded(DownloadItem item)
	{
		// The save reports on its writer thread, while Update reads this list on the main thread.
		lock (loadedItems)
		{
			loadedItems.Add(item);
		}
	}

	private void Finish(bool success)
	{
		onComplete(success, downloadId);
		UnityEngine.Object.Destroy(this);
	}

	private void OnItemProgress(float delta)
	{
		currentProgress += delta;
		// The peak only rises, so the reported progress does not move back when a restart
		// subtracts.
		if (peakProgress <= currentProgress)
		{
			peakProgress = currentProgress;
		}
		UpdateProgress();
	}

	private void OnItemLoadFailed(DownloadItem item)
	{
		// Clearing the flag lets Update load the next downloaded item, while this one waits in the
		// retry queue.
		isProcessing = false;
		retryItems.Add(item);
		activeCount--;
	}

	private void ShowStorageAlert()
	{
		// Update calls this every frame while storage is low, and only the retry button's storage
		// recheck clears the flag and lets downloads resume.
		if (PopupManager.OpenPopupCount <= 0 && DownloadMenu.IsShowing())
		{
			PopupManager.ShowMessage(TextCatalog.GetText("common_alert", "注意"), TextCatalog.GetText("dl_alart_storage", "空き容量が足りません。\n\nダウンロードを続けるには空き容量を増やしてから\nリトライをタップしてください。"), delegate(Action close)
			{
				close();
				CheckStorage();
			}, TextCatalog.GetText("error_connect_retry_title", "リトライ"));
		}
	}

	private void UpdateProgress()
	{
		if (onProgress != null)
		{
			progressRate = 0f;
			// With 10 items, per-item mode reports a peak of 2.5 as 0.25; otherwise 3 completed
			// items report 0.3.
			if (useItemProgress && totalCount != 0)
			{
				progressRate = peakProgress / totalCount;
			}
			else if (totalCount != 0)
			{
				progressRate = (float)completedCount / (float)totalCount;
			}
			onProgress(progressRate);
		}
	}

	private void OnItemFinished()
	{
		activeCount--;
		isProcessing = false;
		completedCount++;
		UpdateProgress();
		// Runs a blocking full collection, waiting on finalizers, after every finished item.
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();
	}

	private void OnItemDownloaded(DownloadItem item)
	{
		downloadedItems.Add(item);
	}

	private void CheckStorage()
	{
		isStorageLow = ResourceManager.AvailableStorageMB < MinStorageMB;
	}

	private void RetryDataResponse(object data)
	{
		dataHandler((Dictionary<string, object>)data, OnItemFinished, RetryDataResponse);
	}

	private void Update()
	{
		if (isStorageLow)
		{
			ShowStorageAlert();
			return;
		}
		StartPendingDownloads();
		// The isProcessing flag keeps loading to one item at a time until OnItemFinished or
		// OnItemLoadFailed clears it.
		if (!isProcessing && downloadedItems != null && downloadedItems.Count > 0)
		{
			CheckStorage();
			if (isStorageLow)
			{
				return;
			}
			isProcessing = true;
			downloadedItems[0].StartDownload(OnItemLoaded, OnItemLoadFailed);
			downloadedItems[0] = null;
			downloadedItems.RemoveAt(0);
		}
		if (isProcessing && loadedItems != null && loadedItems.Count > 0)
		{
			// The same lock as OnItemLoaded, since the writer thread can add while this removes.
			lock (loadedItems)
			{
				ProcessLoadedItem(loadedItems[0]);
				loadedItems[0] = null;
				loadedItems.RemoveAt(0);
			}
		}
	}

	public delegate void CompletionCallback(bool success, int downloadId);

	public delegate void ProgressCallback(float progress);

	public delegate void DataResponseHandler(Dictionary<string, object> data, Action onSuccess, Action<object> onRetry);
}
