/*
 * Coroutine setting up the download screen: it waits for tips master data, picks a tip category
 * and a random page, resets progress, then calls onFinish after half a second.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class DownloadMenu : MonoBehaviour
{
	public IEnumerator DownloadRoutine(Action complete, MenuState source, DisplayMode category = DisplayMode.Random, Action onFinish = null)
	{
		onComplete = complete;
		pendingSource = source;
		if (!MasterDataTable<TipsMaster>.IsLoaded())
		{
			MasterDataTable<TipsMaster>.LoadAsync(MasterLoadManager.MasterCategory.eDlTxt, "mst_dl_txt", false, null);
		}
		// Waits whether the table was already loaded or is still loading from the call above.
		yield return new WaitUntil(MasterDataTable<TipsMaster>.IsLoaded);
		downloader = new AssetDownloader();
		m_DLGauge.Amount = 1f;
		CommonUI.Hide();
		// Integer Range excludes its maximum, so Random yields mode 1 or 2.
		menuType = category == DisplayMode.Random ? (DisplayMode)UnityEngine.Random.Range(1, 3) : category;
		currentEntries = TipsMaster.FindActiveByKind((int)menuType, true);
		yield return StartCoroutine(HideAfterRoutine());
		BuildPagePoolCompact();
		SetPage(UnityEngine.Random.Range(0, currentEntries.Count));
		m_TipsPage.OnPageChanged += ResetScrollAndSound;
		UpdateDownloadPercent(0f);
		ResetAutoScroll();
		yield return new WaitForSeconds(0.5f);
		onFinish?.Invoke();
	}
}
