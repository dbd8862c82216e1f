/*
 * Loads sprites and other Unity objects by resource key and hands each result to a caller-supplied
 * callback together with a numeric request id. SpriteCallbackRelay methods take a finished
 * AssetHandle, keep it in Resource, pull one asset out of it as a Sprite and pass it to OnLoaded.
 * ResourceLoadEnumerator steps through a small State machine: each StartLoad method first
 * snapshots Callback and RequestId into a fresh CallbackCapture, then joins a fixed prefix with
 * KeySuffix into ResourceKey and starts ResourceManager.LoadFormResources on
 * SpriteLoader.CoroutineRunner. The loaded handle returns through CallbackCapture, and State
 * together with CompletedSynchronously decides whether a later call finds more work.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader {
    
    private sealed partial class SpriteLoadIterator6 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        
        private sealed partial class SpriteCallbackRelay {
            
            /// <summary>
            /// Names in this class follow the call they make: a C means LoadRawAsset and an H means
            /// LoadRawAssetAlt, and the digit after it is the index argument. Here C1 calls
            /// LoadRawAsset(1).
            /// </summary>
            internal void RelaySpriteC1Step01(AssetHandle handle) {
                // The handle is stored before the asset is pulled, so Resource and the handle
                // passed to OnLoaded are the same object.
                this.Resource = handle;
                // The 'as' cast gives null when the asset is not a Sprite, so OnLoaded can receive
                // a null sprite instead of the method throwing.
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                // Casting to object makes this a plain reference check. With no subscriber nothing
                // is called, but Resource has still been replaced.
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            /// <summary>
            /// Same flow as the C variants, but the sprite comes from LoadRawAssetAlt with index 0.
            /// </summary>
            internal void RelaySpriteH0Step02(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH0Step03(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            /// <summary>
            /// LoadRawAssetAlt with index 1. OnLoaded still receives the handle itself as its
            /// second argument, so the receiver can read other assets from it.
            /// </summary>
            internal void RelaySpriteH1Step04(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            /// <summary>
            /// LoadRawAsset with index 0. RequestId is read when OnLoaded fires, not when the load
            /// began, so a change made in between shows up here.
            /// </summary>
            internal void RelaySpriteC0Step05(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC1Step06(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step07(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC1Step08(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC0Step09(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            /// <summary>
            /// Same as RelaySpriteC1Step01. Any of these methods may be bound as the completion
            /// delegate because each takes just one AssetHandle.
            /// </summary>
            internal void RelaySpriteC1Step10(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC0Step11(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC1Step12(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step13(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH0Step14(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC0Step15(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC1Step16(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC0Step17(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            /// <summary>
            /// LoadRawAssetAlt with index 0, as in RelaySpriteH0Step02.
            /// </summary>
            internal void RelaySpriteH0Step18(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step19(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC1Step20(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step21(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC1Step22(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step23(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            /// <summary>
            /// LoadRawAssetAlt with index 0. Each call overwrites Resource, so after several loads
            /// through one relay only the latest handle stays reachable here.
            /// </summary>
            internal void RelaySpriteH0Step24(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step25(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC1Step26(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step27(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC0Step28(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            /// <summary>
            /// LoadRawAsset with index 0, the same as RelaySpriteC0Step28 just above.
            /// </summary>
            internal void RelaySpriteC0Step29(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH0Step30(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC1Step31(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step32(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteH1Step33(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            internal void RelaySpriteC0Step34(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAsset(0) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
            
            /// <summary>
            /// LoadRawAssetAlt with index 1. This is the last relay, and all thirty-five differ
            /// only in which loader and index they use.
            /// </summary>
            internal void RelaySpriteH1Step35(AssetHandle handle) {
                this.Resource = handle;
                UnityEngine.Sprite sprite = this.Resource.LoadRawAssetAlt(1) as UnityEngine.Sprite;
                if ((object)this.OnLoaded != null) {
                    this.OnLoaded(this.RequestId, this.Resource, sprite);
                }
            }
        }
    }
    
    private sealed partial class ResourceLoadEnumerator {
        
        /// <summary>
        /// Holds a copy of the callback and id made when a load starts. Later changes to the
        /// enumerator's Callback or RequestId therefore do not reach a load already in flight.
        /// </summary>
        private sealed class CallbackCapture {
            
            /// <summary>
            /// May be null, and then the loaded asset is dropped without notice.
            /// </summary>
            internal System.Action<ulong, UnityEngine.Object> Callback;
            
            /// <summary>
            /// Copied from RequestId in PrepareCallbackHolder. StartResourceLoad also passes it to
            /// LoadFormResources, and it is returned to Callback as the first argument.
            /// </summary>
            internal ulong TargetId;
            
            /// <summary>
            /// Completion delegate for every StartLoad method. It always reads index 0 through
            /// LoadRawAssetAlt and reports it as a UnityEngine.Object rather than a Sprite.
            /// </summary>
            internal void HandleLoadedResource02(AssetHandle handle) {
                // Without a callback the handle is not opened at all, so LoadRawAssetAlt is not
                // called.
                if (this.Callback != null) {
                    this.Callback(this.TargetId, (UnityEngine.Object)handle.LoadRawAssetAlt(0));
                }
            }
        }
        
        /// <summary>
        /// Joined after each fixed prefix. A null suffix counts as an empty string in C#
        /// concatenation, so the key is then the prefix alone.
        /// </summary>
        internal string KeySuffix;
        
        /// <summary>
        /// Rewritten on every StartResourceLoad call and holds the key of the latest load started.
        /// </summary>
        internal string ResourceKey;
        
        /// <summary>
        /// Read only by PrepareCallbackHolder, so it must be set before a StartLoad call reaches
        /// case 0.
        /// </summary>
        internal ulong RequestId;
        
        internal System.Action<ulong, UnityEngine.Object> Callback;
        
        /// <summary>
        /// The Coroutine returned by StartCoroutine for the latest load. Every ReadCurrentValue
        /// getter returns it.
        /// </summary>
        internal object CurrentResult;
        
        /// <summary>
        /// When true, StartResourceLoad leaves State at -1 after starting the load. Set and cleared
        /// only by the SetFlag and ClearFlag methods.
        /// </summary>
        internal bool CompletedSynchronously;
        
        /// <summary>
        /// Starts at 0 after construction, so the first StartLoad call takes case 0. Any negative
        /// value, including -1, matches no case.
        /// </summary>
        internal int State;
        
        /// <summary>
        /// Replaced by each PrepareCallbackHolder call. A load already started keeps its own
        /// instance through the bound delegate.
        /// </summary>
        private SpriteLoader.ResourceLoadEnumerator.CallbackCapture CallbackHolder;
        
        /// <summary>
        /// All fifteen ReadCurrentValue getters return the same field, so they agree at any moment
        /// and change only when a new load starts.
        /// </summary>
        object ReadCurrentValue01 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue02 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue03 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue04 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue05 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue06 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue07 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue08 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue09 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        /// <summary>
        /// Returns null until a StartLoad method has run case 0.
        /// </summary>
        object ReadCurrentValue10 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue11 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue12 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue13 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue14 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        object ReadCurrentValue15 {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return this.CurrentResult;
            }
        }
        
        /// <summary>
        /// Does nothing, so every field keeps its default: State 0, both flags false, and the
        /// references null until a caller assigns KeySuffix, RequestId and Callback.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        public ResourceLoadEnumerator() {
        }
        
        /// <summary>
        /// Every ThrowNotSupported method throws at once and changes no state.
        /// </summary>
        public void ThrowNotSupported01() {
            throw new System.NotSupportedException();
        }
        
        public void ThrowNotSupported02() {
            throw new System.NotSupportedException();
        }
        
        public void ThrowNotSupported03() {
            throw new System.NotSupportedException();
        }
        
        public void ThrowNotSupported04() {
            throw new System.NotSupportedException();
        }
        
        public void ThrowNotSupported05() {
            throw new System.NotSupportedException();
        }
        
        public void ThrowNotSupported06() {
            throw new System.NotSupportedException();
        }
        
        public void ThrowNotSupported07() {
            throw new System.NotSupportedException();
        }
        
        public void ThrowNotSupported08() {
            throw new System.NotSupportedException();
        }
        
        /// <summary>
        /// Same as the other eight ThrowNotSupported methods.
        /// </summary>
        public void ThrowNotSupported09() {
            throw new System.NotSupportedException();
        }
        
        /// <summary>
        /// Sets State to -1, so no later StartLoad call matches a case. It also clears the flag, so
        /// the next load started may set State again.
        /// </summary>
        public void ClearFlagAndRewind01() {
            this.CompletedSynchronously = false;
            this.State = -1;
        }
        
        public void ClearFlagAndRewind02() {
            this.CompletedSynchronously = false;
            this.State = -1;
        }
        
        public void ClearFlagAndRewind03() {
            this.CompletedSynchronously = false;
            this.State = -1;
        }
        
        public void ClearFlagAndRewind04() {
            this.CompletedSynchronously = false;
            this.State = -1;
        }
        
        /// <summary>
        /// Sets the flag as well as State -1, so a load started afterwards still leaves State at -1
        /// and the enumerator stays finished.
        /// </summary>
        public void SetFlagAndRewind01() {
            this.CompletedSynchronously = true;
            this.State = -1;
        }
        
        public void SetFlagAndRewind02() {
            this.CompletedSynchronously = true;
            this.State = -1;
        }
        
        public void SetFlagAndRewind03() {
            this.CompletedSynchronously = true;
            this.State = -1;
        }
        
        /// <summary>
        /// Same effect as the other three SetFlagAndRewind methods.
        /// </summary>
        public void SetFlagAndRewind04() {
            this.CompletedSynchronously = true;
            this.State = -1;
        }
        
        /// <summary>
        /// Must run before StartResourceLoad, which reads CallbackHolder.TargetId. On a null holder
        /// that read would throw NullReferenceException.
        /// </summary>
        private void PrepareCallbackHolder() {
            this.CallbackHolder = new SpriteLoader.ResourceLoadEnumerator.CallbackCapture();
            this.CallbackHolder.Callback = this.Callback;
            this.CallbackHolder.TargetId = this.RequestId;
        }
        
        /// <summary>
        /// nextState is written only when CompletedSynchronously is false. Otherwise State keeps
        /// the -1 the caller set before the switch.
        /// </summary>
        private void StartResourceLoad(string prefix, System.Action<AssetHandle> onLoaded, int nextState) {
            // Example: prefix "result" with KeySuffix "_07" gives ResourceKey "result_07".
            this.ResourceKey = prefix + this.KeySuffix;
            // Only starts the coroutine. The asset arrives later through onLoaded, so
            // CurrentResult is the running Coroutine, not the asset.
            this.CurrentResult = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormResources(this.ResourceKey, this.CallbackHolder.TargetId, onLoaded));
            if (!this.CompletedSynchronously) {
                this.State = nextState;
            }
        }
        
        /// <summary>
        /// Every StartLoad method has the same shape and differs only in the prefix, the nextState
        /// passed on and the values it returns.
        /// </summary>
        public bool StartLoadMissionInfo() {
            // State -1 becomes 4294967295 as uint, so it matches no case and falls to the final
            // return.
            uint step = (uint)this.State;
            // State is reset before any work is done. If PrepareCallbackHolder or StartCoroutine
            // throws, the enumerator is left at -1.
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                // nextState 0 here means a later call, with the flag clear, takes case 0 again and
                // starts a second load with a new holder.
                this.StartResourceLoad("result_mission_info", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 0);
                return false;
            // State is already -1 from the reset above, so this assignment changes nothing.
            case 1:
                this.State = -1;
                break;
            }
            // Reached for State 1 and for any value outside 0 and 1.
            return true;
        }
        
        /// <summary>
        /// Returns false on every path.
        /// </summary>
        public bool StartLoadBattleComeBack() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                // Passes nextState 1, so with the flag clear the next call reaches case 1 and
                // starts no new load.
                this.StartResourceLoad("battleComeBackID", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 1);
                return false;
            case 1:
                this.State = -1;
                break;
            }
            return false;
        }
        
        /// <summary>
        /// Returns false on every path. Passes nextState 0, so a later call with the flag clear
        /// loads again.
        /// </summary>
        public bool StartLoadPurchaseFailed() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                // The prefix includes a colon and a trailing space, and KeySuffix follows directly
                // after them.
                this.StartResourceLoad("consumePurchaseFailedEvent: ", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 0);
                return false;
            case 1:
                this.State = -1;
                break;
            }
            return false;
        }
        
        /// <summary>
        /// Returns false on every path. Passes nextState 0, like StartLoadPurchaseFailed.
        /// </summary>
        public bool StartLoadFriendFollow() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                this.StartResourceLoad("friend_follow_success", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 0);
                return false;
            case 1:
                this.State = -1;
                break;
            }
            return false;
        }
        
        /// <summary>
        /// Returns true on every path, so the caller cannot use the result to tell a started load
        /// from a finished one.
        /// </summary>
        public bool StartLoadEnemyCount() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                this.StartResourceLoad("appear_enemy_count", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 1);
                return true;
            case 1:
                this.State = -1;
                break;
            }
            return true;
        }
        
        /// <summary>
        /// Returns true only when it starts a load in case 0, and false otherwise.
        /// </summary>
        public bool StartLoadStartDateTime() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                this.StartResourceLoad("start_datetime", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 0);
                return true;
            case 1:
                this.State = -1;
                break;
            }
            return false;
        }
        
        /// <summary>
        /// Returns false when it starts a load and true afterwards, the opposite of
        /// StartLoadStartDateTime.
        /// </summary>
        public bool StartLoadYearLabel() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                // A single-character prefix. The key becomes that character followed by KeySuffix.
                this.StartResourceLoad("年", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 1);
                return false;
            case 1:
                this.State = -1;
                break;
            }
            return true;
        }
        
        /// <summary>
        /// Returns true on every path. Passes nextState 1, so a second call with the flag clear
        /// only reaches case 1.
        /// </summary>
        public bool StartLoadTutorialProgressError() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                this.StartResourceLoad("不正なチュートリアル進行度:", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 1);
                return true;
            case 1:
                this.State = -1;
                break;
            }
            return true;
        }
        
        /// <summary>
        /// Returns false on every path. Passes nextState 1, as StartLoadBattleComeBack does.
        /// </summary>
        public bool StartLoadLoginBonusName() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                this.StartResourceLoad("loginBonusName", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 1);
                return false;
            case 1:
                this.State = -1;
                break;
            }
            return false;
        }
        
        /// <summary>
        /// Returns true on every path. Passes nextState 1, so with the flag clear it starts one
        /// load and then finishes.
        /// </summary>
        public bool StartLoadResult() {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step) {
            case 0:
                this.PrepareCallbackHolder();
                // With prefix "result", an empty KeySuffix gives the bare key "result".
                this.StartResourceLoad("result", new System.Action<AssetHandle>(this.CallbackHolder.HandleLoadedResource02), 1);
                return true;
            case 1:
                this.State = -1;
                break;
            }
            return true;
        }
    }
}
