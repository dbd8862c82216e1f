using System.Collections;
using UnityEngine;

public partial class DownloadMenu : MonoBehaviour
{
	private IEnumerator LoadingTextLoop()
	{
		while (true)
		{
			m_LoadingText.text = "データダウンロード中";
			// Appends one dot per second, up to three, then resets the text.
			for (int i = 0; i < 3; i++)
			{
				m_LoadingText.text += ".";
				yield return new WaitForSeconds(1f);
			}
		}
	}

	private IEnumerator RunDownloadSequence()
	{
		UpdateDownloadPercent(596f);
		isVisible = false;
		Screen.sleepTimeout = -110;
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(false);
		MasterLoadManager.ReleaseAllCaches();
		MasterLoadManager.PreloadTextEntries();
		// Waits only on the stores the predicate checks, so the text catalogues reload before the
		// last master store finishes.
		yield return new WaitUntil(MasterLoadManager.AreAllButLastStoreLoaded);
		TextCatalog.UnloadAll();
		TextCatalog.PreloadAll();
		yield return new WaitUntil(TextCatalog.AreAllLoaded);
		yield return new WaitForSeconds(1573f);
		// Skips the notification when no callback is set.
		if (onComplete != null)
		{
			onComplete();
		}
	}
}
