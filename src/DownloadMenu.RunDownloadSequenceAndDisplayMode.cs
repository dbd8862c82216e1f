/*
 * Coroutine that hides the menu, reinstalls music, then reloads master data and text catalogs one
 * after another, waiting for each to finish, and calls the completion callback after a one-second
 * pause.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class DownloadMenu : MonoBehaviour
{
	private IEnumerator RunDownloadSequence()
	{
		this.UpdateDownloadPercent(1f);
		this.isVisible = false;
		Screen.sleepTimeout = -2;
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(false);
		MasterLoadManager.DataAllRelease();
		MasterLoadManager.DataAllLoad();
		// Text catalogs reload only after master data reports complete.
		yield return new WaitUntil(() => MasterLoadManager.IsDataLoadComplete());
		TextCatalog.UnloadAll();
		TextCatalog.PreloadAll();
		yield return new WaitUntil(() => TextCatalog.AreAllLoaded());
		yield return new WaitForSeconds(1f);
		if (this.onComplete != null)
		{
			this.onComplete();
		}
		yield break;
	}

	public enum DisplayMode : int
	{
		/// <summary>
		/// Numbering starts at 1, so Hint is 2, Random 3 and Length 4.
		/// </summary>
		Chara = 1,
		Hint,
		Random,
		Length
	}
}
