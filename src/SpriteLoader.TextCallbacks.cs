/*
 * Runs asset loads one step at a time. On the first call, from state 0, each MoveNext-style method
 * builds a fresh callback holder and resolves SourcePath into a path and a suffix. If
 * ResourceManager finds the file, it starts ResourceManager.LoadFormWWW through
 * SpriteLoader.CoroutineRunner with one completion method bound; if not, it reports nulls at once.
 * When the load ends, the bound method stores the handle and passes it on to the caller's
 * callback. The Current properties and the handle getters return the StartCoroutine result, so a
 * caller that yields the iterator waits on that load. Each step call sets State to -1 before
 * branching, and only a started load with SkipWait false moves it to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader
{
	private sealed partial class ResourceLoadIterator : global::System.Collections.IEnumerator, global::System.IDisposable, global::System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Holds what a completion method needs when the load ends: the caller's callback and, once
		/// the load completes, the loaded handle. Each state-0 call makes a new instance, so every
		/// started load delivers to its own scope.
		/// </summary>
		private sealed class LoadCallbackScope
		{
			/// <summary>
			/// Cleared to null before the existence check and set only by whichever
			/// RaiseCompletedStep method the load invokes. The callback receives this field, not
			/// the raw parameter.
			/// </summary>
			internal global::AssetHandle Result;

			/// <summary>
			/// Copied from the iterator's Callback during setup. When it is null, a completion
			/// method only stores the handle, and a missing file reports nothing.
			/// </summary>
			internal global::System.Action<global::AssetHandle, string> Callback;

			/// <summary>
			/// Set during setup to the iterator that created this scope.
			/// </summary>
			internal SpriteLoader.ResourceLoadIterator Owner;

			/// <summary>
			/// Every RaiseCompletedStep method follows the same order: store the handle in Result,
			/// then, if a callback exists, call it with Result and the string cast of one raw read
			/// from that handle. They differ only in whether they call LoadRawAsset or
			/// LoadRawAssetAlt, and whether they pass 0 or 1. This one reads LoadRawAssetAlt(0).
			/// </summary>
			internal void RaiseCompletedStep01(global::AssetHandle handle)
			{
				// Stored before the callback runs, so the callback and any later reader of Result
				// see the same handle.
				this.Result = handle;
				if (this.Callback != null)
				{
					// This is a direct cast, so the raw read must yield a string or null; any
					// other object raises InvalidCastException inside the completion.
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			/// <summary>
			/// Same pattern as above, reading LoadRawAssetAlt(1).
			/// </summary>
			internal void RaiseCompletedStep02(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			/// <summary>
			/// Same pattern, reading LoadRawAsset(1).
			/// </summary>
			internal void RaiseCompletedStep03(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			internal void RaiseCompletedStep04(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			/// <summary>
			/// Same pattern, reading LoadRawAsset(0).
			/// </summary>
			internal void RaiseCompletedStep05(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep06(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep07(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep08(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep09(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			internal void RaiseCompletedStep10(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep11(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			internal void RaiseCompletedStep12(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep13(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep14(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			internal void RaiseCompletedStep15(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep16(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep17(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			internal void RaiseCompletedStep18(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			/// <summary>
			/// Bound by MoveNextStatus, so that method's callback gets the string from
			/// LoadRawAssetAlt(1).
			/// </summary>
			internal void RaiseCompletedStep19(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep20(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep21(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep22(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep23(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			internal void RaiseCompletedStep24(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep25(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			internal void RaiseCompletedStep26(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			internal void RaiseCompletedStep27(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			/// <summary>
			/// Bound by MoveNextTextOnly; reads LoadRawAssetAlt(0).
			/// </summary>
			internal void RaiseCompletedStep28(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			/// <summary>
			/// Bound by MoveNextBytes; reads LoadRawAsset(1).
			/// </summary>
			internal void RaiseCompletedStep29(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			/// <summary>
			/// Bound by MoveNextResult; reads LoadRawAssetAlt(0).
			/// </summary>
			internal void RaiseCompletedStep30(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			internal void RaiseCompletedStep31(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep32(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep33(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep34(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep35(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			internal void RaiseCompletedStep36(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep37(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep38(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep39(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			/// <summary>
			/// Bound by MoveNext70; reads LoadRawAssetAlt(0), the same read as
			/// RaiseCompletedStep28.
			/// </summary>
			internal void RaiseCompletedStep40(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(0));
				}
			}

			internal void RaiseCompletedStep41(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAssetAlt(1));
				}
			}

			internal void RaiseCompletedStep42(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}

			internal void RaiseCompletedStep43(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(1));
				}
			}

			internal void RaiseCompletedStep44(global::AssetHandle handle)
			{
				this.Result = handle;
				if (this.Callback != null)
				{
					this.Callback(this.Result, (string)this.Result.LoadRawAsset(0));
				}
			}
		}

		/// <summary>
		/// Returns true only on the call that starts a load; the missing-file path, the state-1
		/// call and any other state return false. Example: on the first call the file exists and
		/// SkipWait is false, so State becomes 1 and the method returns true. The caller waits on
		/// CoroutineHandle. The second call takes case 1, releases AssetHash and returns false.
		/// With SkipWait true, State stays -1 instead, and the second call returns false through
		/// default without releasing.
		/// </summary>
		public bool MoveNextResult()
		{
			// The unsigned cast turns -1 into a large value, so finished iterators and any unknown
			// state all land in default.
			uint currentState = (uint)this.State;
			// Set before setup runs, so if setup throws, the next call finds -1 and does not
			// repeat it.
			this.State = -1;
			switch (currentState)
			{
			case 0u:
				this.callbackScope = new SpriteLoader.ResourceLoadIterator.LoadCallbackScope();
				this.callbackScope.Owner = this;
				this.callbackScope.Callback = this.Callback;
				this.ResolvedPath = this.SourcePath;
				this.Checksum = string.Empty;
				// ResolvePath overwrites both defaults, turning one asset name into the storage
				// path and suffix used by every later lookup and load.
				SpriteLoader.ResolvePath(this.SourcePath, ref this.ResolvedPath, ref this.Checksum);
				// Only the bound completion method sets Result again.
				this.callbackScope.Result = null;
				// If this check fails, no load starts: the callback gets (null, null) and control
				// falls through to the release below.
				if (ResourceManager.IsFileExists(this.ResolvedPath, this.AssetHash, this.Checksum))
				{
					// CoroutineHandle keeps the StartCoroutine result, which the handle getters
					// return to the caller.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<global::AssetHandle>(this.callbackScope.RaiseCompletedStep30)));
					// With SkipWait set, State stays -1, so the next call skips case 1 and its
					// release.
					if (!this.SkipWait)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.callbackScope.Callback != null)
				{
					this.callbackScope.Callback(null, null);
				}
				break;
			// Resume after the caller has waited; it does no work beyond the shared release below.
			case 1u:
				break;
			default:
				return false;
			}
			// Shared end of the missing-file path and the state-1 resume. It releases by the same
			// AssetHash used for the check and the load.
			SpriteLoader.ReleaseResource2(this.AssetHash);
			// Leaves State at -1, so any further call goes to default and does not release a
			// second time.
			this.State = -1;
			return false;
		}

		/// <summary>
		/// Same setup and flow as MoveNextResult, but it binds RaiseCompletedStep40 and inverts
		/// every result. It returns false after starting the load, and true on the missing-file
		/// path, on resume and in any other state. A loop that continues while this returns true
		/// therefore stops once the load starts.
		/// </summary>
		public bool MoveNext70()
		{
			uint currentState = (uint)this.State;
			this.State = -1;
			switch (currentState)
			{
			case 0u:
				this.callbackScope = new SpriteLoader.ResourceLoadIterator.LoadCallbackScope();
				this.callbackScope.Owner = this;
				this.callbackScope.Callback = this.Callback;
				this.ResolvedPath = this.SourcePath;
				this.Checksum = string.Empty;
				SpriteLoader.ResolvePath(this.SourcePath, ref this.ResolvedPath, ref this.Checksum);
				this.callbackScope.Result = null;
				if (ResourceManager.IsFileExists(this.ResolvedPath, this.AssetHash, this.Checksum))
				{
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<global::AssetHandle>(this.callbackScope.RaiseCompletedStep40)));
					if (!this.SkipWait)
					{
						this.State = 1;
					}
					// The only false result this method gives.
					return false;
				}
				if (this.callbackScope.Callback != null)
				{
					this.callbackScope.Callback(null, null);
				}
				break;
			case 1u:
				break;
			default:
				// Any state other than 0 or 1 reports true here, the opposite of MoveNextResult.
				return true;
			}
			SpriteLoader.ReleaseResource2(this.AssetHash);
			this.State = -1;
			return true;
		}

		/// <summary>
		/// Same sequence, binding RaiseCompletedStep29. It returns true after starting the load and
		/// false on every other path.
		/// </summary>
		public bool MoveNextBytes()
		{
			uint currentState = (uint)this.State;
			this.State = -1;
			switch (currentState)
			{
			case 0u:
				this.callbackScope = new SpriteLoader.ResourceLoadIterator.LoadCallbackScope();
				this.callbackScope.Owner = this;
				this.callbackScope.Callback = this.Callback;
				this.ResolvedPath = this.SourcePath;
				this.Checksum = string.Empty;
				SpriteLoader.ResolvePath(this.SourcePath, ref this.ResolvedPath, ref this.Checksum);
				this.callbackScope.Result = null;
				if (ResourceManager.IsFileExists(this.ResolvedPath, this.AssetHash, this.Checksum))
				{
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<global::AssetHandle>(this.callbackScope.RaiseCompletedStep29)));
					if (!this.SkipWait)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.callbackScope.Callback != null)
				{
					this.callbackScope.Callback(null, null);
				}
				break;
			case 1u:
				break;
			default:
				return false;
			}
			// As in the other step methods, AssetHash is released only on the missing-file path
			// and on the state-1 resume.
			SpriteLoader.ReleaseResource2(this.AssetHash);
			this.State = -1;
			return false;
		}

		/// <summary>
		/// Inverted results like MoveNext70, binding RaiseCompletedStep28. Both bound methods read
		/// LoadRawAssetAlt(0), so this method and MoveNext70 deliver the same values to the
		/// callback.
		/// </summary>
		public bool MoveNextTextOnly()
		{
			uint currentState = (uint)this.State;
			this.State = -1;
			switch (currentState)
			{
			case 0u:
				this.callbackScope = new SpriteLoader.ResourceLoadIterator.LoadCallbackScope();
				this.callbackScope.Owner = this;
				this.callbackScope.Callback = this.Callback;
				this.ResolvedPath = this.SourcePath;
				this.Checksum = string.Empty;
				SpriteLoader.ResolvePath(this.SourcePath, ref this.ResolvedPath, ref this.Checksum);
				this.callbackScope.Result = null;
				if (ResourceManager.IsFileExists(this.ResolvedPath, this.AssetHash, this.Checksum))
				{
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<global::AssetHandle>(this.callbackScope.RaiseCompletedStep28)));
					if (!this.SkipWait)
					{
						this.State = 1;
					}
					// False after starting the load, as in MoveNext70; every other path returns
					// true.
					return false;
				}
				if (this.callbackScope.Callback != null)
				{
					this.callbackScope.Callback(null, null);
				}
				break;
			case 1u:
				break;
			default:
				return true;
			}
			SpriteLoader.ReleaseResource2(this.AssetHash);
			this.State = -1;
			return true;
		}

		/// <summary>
		/// Results like MoveNextResult, true only after starting the load. It binds
		/// RaiseCompletedStep19, so the callback gets the string from LoadRawAssetAlt(1), where
		/// MoveNextResult passes LoadRawAssetAlt(0).
		/// </summary>
		public bool MoveNextStatus()
		{
			uint currentState = (uint)this.State;
			this.State = -1;
			switch (currentState)
			{
			case 0u:
				this.callbackScope = new SpriteLoader.ResourceLoadIterator.LoadCallbackScope();
				this.callbackScope.Owner = this;
				this.callbackScope.Callback = this.Callback;
				this.ResolvedPath = this.SourcePath;
				this.Checksum = string.Empty;
				SpriteLoader.ResolvePath(this.SourcePath, ref this.ResolvedPath, ref this.Checksum);
				this.callbackScope.Result = null;
				if (ResourceManager.IsFileExists(this.ResolvedPath, this.AssetHash, this.Checksum))
				{
					// The only line where this method differs from MoveNextResult is the bound
					// completion method.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<global::AssetHandle>(this.callbackScope.RaiseCompletedStep19)));
					if (!this.SkipWait)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.callbackScope.Callback != null)
				{
					this.callbackScope.Callback(null, null);
				}
				break;
			case 1u:
				break;
			default:
				return false;
			}
			SpriteLoader.ReleaseResource2(this.AssetHash);
			this.State = -1;
			return false;
		}

		/// <summary>
		/// Reset68, CloneUnsupported, RewindUnsupported, Dispose2 and SeekUnsupported all throw
		/// NotSupportedException. The iterator cannot be rewound or copied, so each load needs a
		/// new iterator starting at state 0.
		/// </summary>
		public void Reset68()
		{
			throw new global::System.NotSupportedException();
		}

		public void CloneUnsupported()
		{
			throw new global::System.NotSupportedException();
		}

		public void RewindUnsupported()
		{
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Throws like the others, so calling it as cleanup after a load raises
		/// NotSupportedException.
		/// </summary>
		public void Dispose2()
		{
			throw new global::System.NotSupportedException();
		}

		public void SeekUnsupported()
		{
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Also sets State to -1, so the next step call goes to default. MoveNextResult,
		/// MoveNextBytes and MoveNextStatus then return false; MoveNext70 and MoveNextTextOnly
		/// return true. None of them calls ReleaseResource2 on that path.
		/// </summary>
		public void SkipWaiting()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		/// <summary>
		/// Same effect as SkipWaiting.
		/// </summary>
		public void CancelWaiting()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		/// <summary>
		/// This getter and the four below return the same CoroutineHandle value; none of them reads
		/// State.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetLoadHandle()
		{
			return this.CoroutineHandle;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetWaitHandle()
		{
			return this.CoroutineHandle;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetYieldHandle()
		{
			return this.CoroutineHandle;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetPendingHandle()
		{
			return this.CoroutineHandle;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentHandle()
		{
			return this.CoroutineHandle;
		}
	}

	private sealed partial class SpriteLoadIterator6 : global::System.Collections.IEnumerator, global::System.IDisposable, global::System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Read by ResolvePath and also used as the starting value of ResolvedPath.
		/// </summary>
		internal string SourcePath;

		/// <summary>
		/// Set to SourcePath and then passed by ref to ResolvePath. The value it holds afterwards
		/// is what IsFileExists and LoadFormWWW receive.
		/// </summary>
		internal string ResolvedPath;

		/// <summary>
		/// Starts as an empty string, is passed by ref to ResolvePath, and becomes the third
		/// argument to both the existence check and the load.
		/// </summary>
		internal string ResolvedSuffix;

		/// <summary>
		/// Copied into CallbackState.RequestId during setup; the check and the load use that copy.
		/// </summary>
		internal ulong AssetHash;

		/// <summary>
		/// Handed to the relay for completion. It is also called directly with (0, null, null) when
		/// the file is missing.
		/// </summary>
		internal Action<ulong, global::AssetHandle, global::UnityEngine.Sprite> OnLoaded;

		/// <summary>
		/// Holds the StartCoroutine result; both Current properties return it, so a caller that
		/// yields this iterator waits on the load.
		/// </summary>
		internal object CoroutineHandle;

		/// <summary>
		/// Read only during state-0 setup. When true, a started load leaves State at -1 instead of
		/// 1.
		/// </summary>
		internal bool SkipWait;

		/// <summary>
		/// 0 runs setup; any other value makes MoveNext71 return true immediately.
		/// </summary>
		internal int State;

		/// <summary>
		/// Replaced with a new relay on each setup.
		/// </summary>
		private SpriteLoader.SpriteLoadIterator6.SpriteCallbackRelay CallbackState;

		/// <summary>
		/// Returns the same value as the non-generic Current below.
		/// </summary>
		object global::System.Collections.Generic.IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}

		object global::System.Collections.IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}

		/// <summary>
		/// Returns false only on the call that starts a load, and true on every other path,
		/// including a missing file and any later call. Unlike the ResourceLoadIterator step
		/// methods, it never calls ReleaseResource2. Example: State is 0, the file exists and
		/// SkipWait is false, so a load starts, State becomes 1 and it returns false. The next call
		/// sees 1, which is not 0, and returns true.
		/// </summary>
		public bool MoveNext71()
		{
			uint currentState = (uint)this.State;
			this.State = -1;
			if (currentState != 0u)
			{
				return true;
			}
			this.CallbackState = new SpriteLoader.SpriteLoadIterator6.SpriteCallbackRelay();
			this.CallbackState.Parent = this;
			this.CallbackState.OnLoaded = this.OnLoaded;
			// The hash travels to the existence check, the load and the relay through this copy.
			this.CallbackState.RequestId = this.AssetHash;
			this.ResolvedPath = this.SourcePath;
			this.ResolvedSuffix = string.Empty;
			SpriteLoader.ResolvePath(this.SourcePath, ref this.ResolvedPath, ref this.ResolvedSuffix);
			// Cleared here so that only the relay's completion sets it.
			this.CallbackState.Resource = null;
			if (ResourceManager.IsFileExists(this.ResolvedPath, this.CallbackState.RequestId, this.ResolvedSuffix))
			{
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.CallbackState.RequestId, this.ResolvedSuffix, new Action<global::AssetHandle>(this.CallbackState.RelaySpriteC1Step12)));
				if (!this.SkipWait)
				{
					// Sets State to 1, so a later call neither repeats the setup nor starts
					// another load.
					this.State = 1;
				}
				return false;
			}
			if (this.CallbackState.OnLoaded != null)
			{
				// A missing file is reported with id 0 rather than AssetHash, so a listener keyed
				// on the hash receives 0.
				this.CallbackState.OnLoaded(0uL, null, null);
			}
			return true;
		}

		/// <summary>
		/// The iterator cannot be restarted through Reset.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// ReopenWaitFlag, ClearWaitFlag and RewindWaitFlag clear SkipWait; SetWaitFlag and
		/// SetSkipFlag set it. All five also set State to -1, so after any of them MoveNext71
		/// returns true without starting a load. The flag matters only if State becomes 0 again.
		/// </summary>
		public void ReopenWaitFlag()
		{
			this.SkipWait = false;
			this.State = -1;
		}

		public void ClearWaitFlag()
		{
			this.SkipWait = false;
			this.State = -1;
		}

		/// <summary>
		/// Sets SkipWait to true, the same as SetSkipFlag.
		/// </summary>
		public void SetWaitFlag()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		public void SetSkipFlag()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		public void RewindWaitFlag()
		{
			this.SkipWait = false;
			this.State = -1;
		}

		/// <summary>
		/// This getter and the four below return the same CoroutineHandle value as both Current
		/// properties.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetResultHandle()
		{
			return this.CoroutineHandle;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetLoadHandle()
		{
			return this.CoroutineHandle;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetSpriteHandle()
		{
			return this.CoroutineHandle;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetYieldHandle()
		{
			return this.CoroutineHandle;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private object GetWaitHandle()
		{
			return this.CoroutineHandle;
		}
	}
}
