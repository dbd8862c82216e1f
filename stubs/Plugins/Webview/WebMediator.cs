// Stand-in for the Unity webview plugin (WebMediator, the bridge to a native web view, and
// WebMediatorMessage). Nothing is shown and no page is fetched: a page "opens" and "loads" at once
// (the URL goes to Debug.Log). Messages from a page, which src polls with WebMediator.PollMessage,
// come only from a test's call to WebMediator.TestEnqueueMessage or the host's `page` line.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WebMediator : MonoBehaviour
{
    private static WebMediator instance;
    private static readonly Queue<string> messages = new Queue<string>();
    private static string url;

    public static WebMediator Instance
    {
        get { return instance; }
    }

    /// <summary>Creates the one WebMediator object (kept across scenes) if there is none yet.</summary>
    public static void Install()
    {
        if (instance != null)
            return;
        GameObject master = new GameObject("WebMediator");
        DontDestroyOnLoad(master);
        instance = master.AddComponent<WebMediator>();
    }

    public static void SetClearCache()
    {
    }

    public static void SetMargin(int left, int top, int right, int bottom)
    {
    }

    public static void LoadUrl(string url)
    {
        WebMediator.url = url;
        Debug.Log("[WebMediator stand-in] page loaded: " + url);
    }

    public static void MakeTransparentWebViewBackground()
    {
    }

    public static void Show()
    {
    }

    public static void Hide(bool hide)
    {
    }

    /// <summary>The next message a page sent, or null when there is none.</summary>
    public static WebMediatorMessage PollMessage()
    {
        string raw;
        lock (messages)
        {
            if (messages.Count == 0)
                return null;
            raw = messages.Dequeue();
        }
        return new WebMediatorMessage(raw);
    }

    /// <summary>
    /// For tests and the host only: queues a message as a page would send it ("path?key=value&amp;..."),
    /// for the next PollMessage. Nothing in the game calls this.
    /// </summary>
    public static void TestEnqueueMessage(string rawMessage)
    {
        lock (messages)
            messages.Enqueue(rawMessage);
    }

    private void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }
}

/// <summary>A message from a page: its path and its arguments (URL-unescaped values).</summary>
public class WebMediatorMessage
{
    public string path;
    public Hashtable args;

    public WebMediatorMessage(string rawMessage)
    {
        string[] split = (rawMessage ?? string.Empty).Split('?');
        path = split[0];
        args = new Hashtable();
        if (split.Length > 1)
        {
            foreach (string pair in split[1].Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                args[key] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
        }
    }
}
