/*
 * Loads an event-announcement sprite from under "event/announce/" as a coroutine, falling back to
 * the fixed EventAnnounce_text sprite when the first load leaves the holder's LoadedSprite null.
 * Step 0 starts LoadSprite with a callback routed through the holder, step 1 checks the holder and
 * may start the fallback load, and Current yields whichever coroutine handle was started last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;


public static partial class SpriteLoader
{
    private sealed partial class AssetLoadEnumerator8 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong AssetHash;

        internal string AssetName;

        internal Action<ulong, AssetHandle, Sprite> OnLoaded;

        internal object CoroutineHandle;

        internal bool IsDisposed;

        internal int State;

        private AssetCallbackHolder Holder;

        [DebuggerHidden]
        public AssetLoadEnumerator8()
        {
        }

        public bool MoveNext()
        {
            int num = this.State;
            // Marking the state finished before dispatch means an exception or a re-entrant call
            // ends the sequence instead of repeating a step.
            this.State = -1;
            switch (num)
            {
                case 0:
                    this.Holder = new AssetLoadEnumerator8.AssetCallbackHolder();
                    this.Holder.Owner = this;
                    this.Holder.OnLoaded = this.OnLoaded;
                    this.AssetHash = 0UL;
                    this.AssetHash = AssetHandle.PackKey(6u, 16u, 1u, 6u, 3u);
                    this.AssetName = "event/announce/" + this.AssetName;
                    // Cleared so that the null check in step 1 reflects only the load started
                    // here.
                    this.Holder.LoadedSprite = null;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetName, this.AssetHash, new Action<ulong, AssetHandle, Sprite>(this.Holder.RelayLoadedSprite40)));
                    // If disposed meanwhile, State stays -1 and the next MoveNext returns false,
                    // skipping the fallback.
                    if (!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1:
                    // A null sprite after the first load triggers the fallback asset with its own
                    // key.
                    if (this.Holder.LoadedSprite == null)
                    {
                        this.AssetName = "event/announce/EventAnnounce_text";
                        this.AssetHash = AssetHandle.PackKey(6u, 16u, 2u, 6u, 3u);
                        // The fallback passes the caller's callback directly, bypassing the
                        // holder's relay.
                        this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetName, this.AssetHash, this.Holder.OnLoaded));
                        if (!this.IsDisposed)
                        {
                            this.State = 2;
                        }
                        return true;
                    }
                    break;
                case 2:
                    break;
                default:
                    return false;
            }
            this.State = -1;
            return false;
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CoroutineHandle;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CoroutineHandle;
            }
        }

        [DebuggerHidden]
        public void Reset()
        {
            // The sequence cannot be restarted; create a new enumerator instead.
            throw new NotSupportedException();
        }
    }

}
