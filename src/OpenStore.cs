/*
 * Hands the given store URL to Application.OpenURL to open.
 */
using UnityEngine;

/// <summary>
/// アプリのストアページを開く
/// </summary>
public static class OpenStore
{
	public static void Open(string url)
	{
		Application.OpenURL(url);
	}
}
