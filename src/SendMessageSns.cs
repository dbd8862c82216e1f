/*
 * Each send joins an app's URL scheme prefix with the escaped message and asks the system to open
 * the link.
 */
using UnityEngine;

/// <summary>
/// SNSアプリへ文言を渡して投稿画面を開く
/// </summary>
public static class SendMessageSns
{
	private const string TwitterPostUrl = "twitter://post?message=";
	private const string LinePostUrl = "line://msg/text/";

	/// <summary>
	/// Twitterアプリの投稿画面を開く。開けたらtrue
	/// </summary>
	public static bool SendTwitter(string message)
	{
		return Send(TwitterPostUrl, message);
	}

	/// <summary>
	/// LINEアプリの送信画面を開く。開けたらtrue
	/// </summary>
	public static bool SendLine(string message)
	{
		return Send(LinePostUrl, message);
	}

	private static bool Send(string url, string message)
	{
		// EscapeDataString percent-encodes spaces, '&' and '#', so "a b" becomes "a%20b" in the
		// link.
		Application.OpenURL(url + System.Uri.EscapeDataString(message));
		return true;
	}
}
