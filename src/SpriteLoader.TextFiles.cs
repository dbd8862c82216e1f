/*
 * Resolves a resource's path and checksum, then, if the file exists, starts a WWW load on a shared
 * coroutine runner and yields that coroutine to the caller. MoveNext is a state machine: state 0
 * starts the load, and state 1 resumes and releases the asset hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public static partial class SpriteLoader {
  private sealed partial class ResourceLoadIterator : IEnumerator, IDisposable, IEnumerator<object> {
    public bool MoveNext() {
      int current = State;
      // Any path that assigns no new state ends the iterator on the next call.
      State = -1;
      switch (current) {
        case 0:
          callbackScope = new LoadCallbackScope();
          callbackScope.Owner = this;
          callbackScope.Callback = Callback;
          ResolvedPath = SourcePath;
          Checksum = string.Empty;
          SpriteLoader.ResolvePath(SourcePath, ref ResolvedPath, ref Checksum);
          callbackScope.Result = null;
          if (ResourceManager.IsFileExists(ResolvedPath, AssetHash, Checksum)) {
            CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, AssetHash, Checksum, new Action<AssetHandle>(callbackScope.RaiseCompletedStep30)));
            // With SkipWait set, State stays -1, so the next call returns false through default
            // and skips ReleaseResource2.
            if (!SkipWait) {
              State = 1;
            }
            return true;
          }

          // Nothing to load: report an empty result.
          if (callbackScope.Callback != null) {
            callbackScope.Callback(null, null);
          }
          break;
        case 1:
          break;
        default:
          return false;
      }

      // Reached after a missing file or on resuming in state 1.
      SpriteLoader.ReleaseResource2(AssetHash);
      State = -1;
      return false;
    }

    public void Dispose() {
      SkipWait = true;
      State = -1;
    }

    object IEnumerator.Current {
      get {
        // An enclosing coroutine waits on this handle until the load finishes.
        return CoroutineHandle;
      }
    }
  }
}
