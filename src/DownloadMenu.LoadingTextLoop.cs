/*
 * Coroutine cycles a loading label through zero to three trailing dots, adding one each second.
 */
using System.Collections;
using UnityEngine;

public partial class DownloadMenu : MonoBehaviour
{
	private IEnumerator LoadingTextLoop()
	{
		// Never exits by itself, so it runs until the coroutine is stopped.
		while (true)
		{
			m_LoadingText.text = "データダウンロード中";
			for (int i = 0; i < 3; i++)
			{
				m_LoadingText.text += ".";
				yield return new WaitForSeconds(1f);
			}
		}
	}
}
