/*
 * Loads a file under the "download/" resource path through a coroutine that the caller waits on,
 * then passes the callback the same ID and the first raw asset.
 */
using UnityEngine;
using System.Collections;

/*
 * コンテンツリソースの読み込み
 */

public static partial class SpriteLoader
{
	static IEnumerator DownloadCacheFile(string fileName, ulong managedID, System.Action<ulong, Object> onLoad = null)
	{
		var registerFileName = "download/" + fileName;
		yield return CoroutineRunner.StartCoroutine(ResourceManager.LoadFormResources(registerFileName, managedID, obj =>
		{
			// Without a callback the load still runs, but its result is dropped.
			if (onLoad != null)
			{
				onLoad(managedID, (Object)obj.LoadRawAssetAlt(0));
			}
		}));
	}
}
