/*
 * Downloads a texture as a coroutine, optionally putting GetURL() in front of the URL. It repeats
 * the request until one finishes without an error, then passes the texture to the callback and
 * disposes the request.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// API呼び出し関数を作るところ
/// </summary>
public partial class Api : SingletonMonoBehaviour<Api> {
    /// <summary>
    /// テクスチャをロードする関数
    /// </summary>
    /// <param name="Url"></param>
    /// <param name="OnTextureLoaded"></param>
    /// <param name="UseUrlPrefix"></param>
    /// <returns></returns>
    public IEnumerator LoadTexture2D(string Url, Action<Texture2D> OnTextureLoaded, bool UseUrlPrefix) {
        if (UseUrlPrefix) {
            Url = GetURL() + Url;
        }
        WWW Request2 = null;
        // Each failed attempt disposes its request and starts a new one; the loop only ends
        // through yield break after a success.
        while (true) {
            Request2 = new WWW(Url);
            while (!Request2.isDone) {
                yield return null;
            }

            // エラーなら再ダウンロード
            if (!string.IsNullOrEmpty(Request2.error)) {
                Request2.Dispose();
                Request2 = null;
                continue;
            }

            OnTextureLoaded(Request2.texture);
            Request2.Dispose();
            Request2 = null;
            yield break;
        }
    }
}
