using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
	public static IEnumerator LoadMaster( uint resourceId, string resourceName, System.Action<ulong, AssetHandle, string> onLoaded ) {
		var handle = (ulong)0;
		handle = AssetHandle.PackKey( 41u, 30u, resourceId, 5u, 1u );
		// Keys already being requested are skipped with no load and no callback, so onLoaded never
		// fires for a duplicate request.
		if( ResourceManager.IsRequest( handle ) == false ) {
			resourceName = "master/" + resourceName;
			// The lambda captures handle so the caller receives the key.
			yield return CoroutineRunner.StartCoroutine( DCFOLKAHDLN( resourceName, handle, (asset, text) => onLoaded( handle, asset, text ) ) );
		} else yield break;
		
	}
}
