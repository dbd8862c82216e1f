/*
 * Hands objects loaded through an AssetHandle to a stored callback, and runs an enumerator state
 * machine that resolves a path, checks that the file exists and starts its load as a coroutine.
 * Each AssetCallbackContext Deliver method reads the global ResourceManager.loadType. When it is
 * Before or the method's own mode, the method passes one raw handle slot straight to OnLoaded.
 * Otherwise it reads a slot as an AssetBundle and loads the asset named by AssetPath's file name.
 * In ResourceLoadIterator, state 0 builds a LoadCallbackScope, resolves the path and either starts
 * ResourceManager.LoadFormWWW or reports (null, null). Leaving state 1, or a missing file, calls
 * ReleaseResource2 with AssetHash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class BundleLoadIterator
	{
		private sealed partial class AssetCallbackContext
		{
			/// <summary>
			/// Called with AssetId and the delivered object; while this is null, every Deliver
			/// method returns without touching the handle, so no slot is loaded.
			/// </summary>
			internal Action<ulong, UnityEngine.Object> OnLoaded;

			/// <summary>
			/// Passed back unchanged as the first argument of OnLoaded, so a receiver that shares
			/// one callback across requests can tell which asset arrived.
			/// </summary>
			internal ulong AssetId;

			/// <summary>
			/// Only the file-name part is used, as the asset name inside the bundle; for example
			/// "ui/icons/coin.png" gives "coin.png", extension kept, and a path ending in a
			/// separator gives an empty name.
			/// </summary>
			internal string AssetPath;

			/// <summary>
			/// Matches on InternalData: in that mode or Before it delivers slot 1 of
			/// LoadRawAssetAlt directly, otherwise it opens slot 1 of LoadRawAsset as a bundle.
			/// </summary>
			internal void DeliverInternalObjectSlot1(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					// Before is accepted by every Deliver method alongside its own mode, so in
					// Before mode each of them takes the direct-object branch.
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.InternalData)
					{
						// The direct cast throws InvalidCastException if the slot holds something
						// that is not a UnityEngine.Object, and OnLoaded is then not called.
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(1));
					}
					else
					{
						// Bundle branch: the as cast yields null when the slot is not an
						// AssetBundle, and the following LoadAsset call then throws
						// NullReferenceException before OnLoaded runs.
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(1) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on InternalData and reads slot 0 of LoadRawAssetAlt on both branches, as a
			/// direct object or as a bundle.
			/// </summary>
			internal void DeliverInternalObjectSlot0(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.InternalData)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAssetAlt(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on DelegateDefined and uses LoadRawAsset slot 0 for both the direct object
			/// and the bundle.
			/// </summary>
			internal void DeliverObjectSlot0Type6(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.DelegateDefined)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on LargeOrEncrypt; the direct branch takes slot 1 of LoadRawAssetAlt while
			/// the bundle branch opens slot 0 of LoadRawAsset.
			/// </summary>
			internal void DeliverObjectSlot1Type4(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.LargeOrEncrypt)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on Encrypt and reads slot 1 of LoadRawAssetAlt on both branches.
			/// </summary>
			internal void DeliverObjectSlot1Type5(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.Encrypt)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAssetAlt(1) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on LargeOrEncryptDelegate; direct object from LoadRawAssetAlt slot 1, bundle
			/// from LoadRawAsset slot 0.
			/// </summary>
			internal void DeliverObjectSlot1Type7(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.LargeOrEncryptDelegate)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on LargeOrEncryptDelegate and reads slot 0 of LoadRawAssetAlt on both
			/// branches.
			/// </summary>
			internal void DeliverObjectSlot0Type7(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.LargeOrEncryptDelegate)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAssetAlt(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on DelegateDefined; direct object from LoadRawAsset slot 1, bundle from
			/// LoadRawAssetAlt slot 1.
			/// </summary>
			internal void DeliverAltSlot1Type6(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.DelegateDefined)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAssetAlt(1) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on Encrypt and reads slot 0 of LoadRawAsset on both branches.
			/// </summary>
			internal void DeliverAltSlot0Type5(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.Encrypt)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on InternalData; direct object from LoadRawAsset slot 0, bundle from
			/// LoadRawAssetAlt slot 0.
			/// </summary>
			internal void DeliverInternalAltSlot0(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.InternalData)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAssetAlt(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on LargeOrEncryptDelegate; direct object from LoadRawAsset slot 1, bundle
			/// from LoadRawAsset slot 0.
			/// </summary>
			internal void DeliverAltSlot1Type7(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.LargeOrEncryptDelegate)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on InternalData and reads slot 1 of LoadRawAsset on both branches.
			/// </summary>
			internal void DeliverInternalAltSlot1(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.InternalData)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(1) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on DelegateDefined; direct object from LoadRawAssetAlt slot 1, bundle from
			/// LoadRawAsset slot 0.
			/// </summary>
			internal void DeliverObjectSlot1Type6Alt(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.DelegateDefined)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on Resources; direct object from LoadRawAssetAlt slot 1, bundle from
			/// LoadRawAsset slot 0.
			/// </summary>
			internal void DeliverResourcesObjectSlot1(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.Resources)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(0) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on Resources; direct object from LoadRawAssetAlt slot 0, bundle from
			/// LoadRawAsset slot 1.
			/// </summary>
			internal void DeliverResourcesObjectSlot0(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.Resources)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(1) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on LargeOrEncryptDelegate; direct object from LoadRawAssetAlt slot 0, bundle
			/// from LoadRawAssetAlt slot 1.
			/// </summary>
			internal void DeliverType7Slot0Alt(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.LargeOrEncryptDelegate)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAssetAlt(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAssetAlt(1) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on DelegateDefined; direct object from LoadRawAsset slot 0, bundle from
			/// LoadRawAsset slot 1.
			/// </summary>
			internal void DeliverAltSlot0Type6(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.DelegateDefined)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(1) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on Downloaded; direct object from LoadRawAsset slot 0, bundle from
			/// LoadRawAssetAlt slot 1.
			/// </summary>
			internal void DeliverDownloadedSlot0(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(0));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAssetAlt(1) as AssetBundle).LoadAsset(name));
					}
				}
			}

			/// <summary>
			/// Matches on Downloaded and reads slot 1 of LoadRawAsset on both branches.
			/// </summary>
			internal void DeliverDownloadedSlot1(AssetHandle handle)
			{
				if (this.OnLoaded != null)
				{
					if (ResourceManager.loadType == ResourceManager.LoadType.Before || ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
					{
						this.OnLoaded(this.AssetId, (UnityEngine.Object)handle.LoadRawAsset(1));
					}
					else
					{
						string name = Path.GetFileName(this.AssetPath);
						this.OnLoaded(this.AssetId, (handle.LoadRawAsset(1) as AssetBundle).LoadAsset(name));
					}
				}
			}
		}
	}

	private sealed partial class ResourceLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Input path; each state-0 step copies it into ResolvedPath before resolution, so a rerun
		/// starts from it again.
		/// </summary>
		internal string SourcePath;

		/// <summary>
		/// Path after ResolvePath; it is the one given to both the existence check and LoadFormWWW.
		/// </summary>
		internal string ResolvedPath;

		/// <summary>
		/// Reset to empty at each start and passed with the path and hash to the existence check
		/// and the load.
		/// </summary>
		internal string Checksum;

		/// <summary>
		/// Identifies the asset for the existence check and the load, and is the key given to
		/// ReleaseResource2 when the steps end.
		/// </summary>
		internal ulong AssetHash;

		/// <summary>
		/// Copied into the callback scope at the start; when the file is missing it is invoked once
		/// with (null, null).
		/// </summary>
		internal Action<AssetHandle, string> Callback;

		/// <summary>
		/// Holds what StartCoroutine returned, and it is the value every Current-style accessor
		/// yields to the driver.
		/// </summary>
		internal object CoroutineHandle;

		/// <summary>
		/// Read only when the load starts: if true, State stays -1, so the next step lands in
		/// default and returns false without calling ReleaseResource2.
		/// </summary>
		internal bool SkipWait;

		/// <summary>
		/// 0 runs the start step and 1 runs the release step; -1 is written at the top of every
		/// step, so a step that throws leaves the iterator finished.
		/// </summary>
		internal int State;

		/// <summary>
		/// A new scope is made on each start step, so a completion from an earlier run writes to
		/// its own scope rather than this one.
		/// </summary>
		private SpriteLoader.ResourceLoadIterator.LoadCallbackScope callbackScope;

		/// <summary>
		/// Setting State to -1 makes any further step fall into default and return false, so
		/// ReleaseResource2 is not reached after this.
		/// </summary>
		public void Dispose60()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		/// <summary>
		/// Same value as Current: the handle of the load coroutine.
		/// </summary>
		private object YieldedValue01()
		{
			return this.CoroutineHandle;
		}

		private object YieldedValue02()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// Throws on every call, in the same way as Reset below.
		/// </summary>
		public void Unsupported01()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Clears SkipWait but also sets State to -1, so the next step still returns false at once.
		/// </summary>
		public void MarkActive01()
		{
			this.SkipWait = false;
			this.State = -1;
		}

		public bool MoveNext2()
		{
			// The uint cast maps -1 to 4294967295, so finished or running iterators fall into
			// default instead of matching a case.
			uint state = (uint)this.State;
			this.State = -1;
			switch (state)
			{
			case 0u:
				// Owner and Callback are set before the load starts, because the completion method
				// handed to LoadFormWWW runs through this scope.
				this.callbackScope = new SpriteLoader.ResourceLoadIterator.LoadCallbackScope();
				this.callbackScope.Owner = this;
				this.callbackScope.Callback = this.Callback;
				// ResolvedPath starts as the source path and Checksum starts empty.
				// ResolvePath then gets in-place values to overwrite or to leave unchanged.
				this.ResolvedPath = this.SourcePath;
				this.Checksum = string.Empty;
				SpriteLoader.ResolvePath(this.SourcePath, ref this.ResolvedPath, ref this.Checksum);
				// Result is cleared before the check, so a missing file leaves the scope with no
				// result.
				this.callbackScope.Result = null;
				if (ResourceManager.IsFileExists(this.ResolvedPath, this.AssetHash, this.Checksum))
				{
					// RaiseCompletedStep23 on the scope is the completion handler; other Advance
					// methods differ only in which Raise method they pass.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<AssetHandle>(this.callbackScope.RaiseCompletedStep23)));
					if (!this.SkipWait)
					{
						this.State = 1;
					}
					// Returning true here yields the load, so the next step reaches state 1 and
					// the release.
					return true;
				}
				// Missing file: the caller is told with (null, null), then control falls through
				// to the release below without yielding.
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
			// Reached in two cases: the step after the load was yielded (state 1), and directly
			// after the missing-file report. For example, a missing file gives the callback, the
			// release and false, all in a single step.
			SpriteLoader.ReleaseResource2(this.AssetHash);
			this.State = -1;
			return false;
		}

		private object YieldedValue03()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// Same steps as MoveNext2: it returns true after starting the load, so an enumerator
		/// driver will call it again and reach state 1 and the release.
		/// </summary>
		public bool AdvanceLoadStep01()
		{
			uint state = (uint)this.State;
			this.State = -1;
			switch (state)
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
					// Same start step as MoveNext2 except that RaiseCompletedStep44 is the
					// completion handler.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<AssetHandle>(this.callbackScope.RaiseCompletedStep44)));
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
		/// Same steps as MoveNext2 with RaiseCompletedStep16 as the completion handler; it returns
		/// true only when the load has just started.
		/// </summary>
		public bool AdvanceLoadStep02()
		{
			uint state = (uint)this.State;
			this.State = -1;
			switch (state)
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
					// RaiseCompletedStep16 is the only difference from the other start steps.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<AssetHandle>(this.callbackScope.RaiseCompletedStep16)));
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
		/// Throws on every call, in the same way as Reset.
		/// </summary>
		public void Unsupported02()
		{
			throw new NotSupportedException();
		}

		private object YieldedValue04()
		{
			return this.CoroutineHandle;
		}

		private object YieldedValue05()
		{
			return this.CoroutineHandle;
		}

		private object YieldedValue06()
		{
			return this.CoroutineHandle;
		}

		private object YieldedValue07()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// When the load starts, State is set to 1, so a further call runs the release. This
		/// method returns true on every path except an unknown state.
		/// </summary>
		public bool AdvanceLoadStep03()
		{
			// Same dispatch as MoveNext2; the difference comes after the release, which returns
			// true here.
			uint state = (uint)this.State;
			this.State = -1;
			switch (state)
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
					// RaiseCompletedStep24 is the completion handler for this variant.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<AssetHandle>(this.callbackScope.RaiseCompletedStep24)));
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
			// Trace: start returns true with State 1; the next call releases and returns true with
			// State -1; the call after that falls into default and returns false. A driver that
			// loops on true therefore makes one extra call.
			return true;
		}

		/// <summary>
		/// Returns true right after starting the load and after the release, but false for any
		/// unknown state.
		/// </summary>
		public bool AdvanceLoadStep04()
		{
			uint state = (uint)this.State;
			this.State = -1;
			switch (state)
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
					// RaiseCompletedStep39 is the completion handler for this variant.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<AssetHandle>(this.callbackScope.RaiseCompletedStep39)));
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
			// As in AdvanceLoadStep03, the release step returns true, so a driver makes one more
			// call, and that call returns false from default.
			return true;
		}

		public void Unsupported03()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Like MarkActive01: with State at -1 the next step returns false whatever SkipWait is.
		/// </summary>
		public void MarkActive02()
		{
			this.SkipWait = false;
			this.State = -1;
		}

		/// <summary>
		/// Same effect as Dispose60: SkipWait set and the state machine ended, so no release
		/// follows.
		/// </summary>
		public void MarkDisposed01()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		/// <summary>
		/// State never returns to 0 here, so rewinding is refused with NotSupportedException.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object YieldedValue08()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// Same effect as Dispose60.
		/// </summary>
		public void MarkDisposed02()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		/// <summary>
		/// Same effect as MarkActive01.
		/// </summary>
		public void MarkActive03()
		{
			this.SkipWait = false;
			this.State = -1;
		}

		private object YieldedValue09()
		{
			return this.CoroutineHandle;
		}

		private object YieldedValue10()
		{
			return this.CoroutineHandle;
		}

		public void Unsupported04()
		{
			throw new NotSupportedException();
		}

		public void Unsupported05()
		{
			throw new NotSupportedException();
		}

		private object YieldedValue11()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// Same effect as Dispose60.
		/// </summary>
		public void MarkDisposed03()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		/// <summary>
		/// Same effect as MarkActive01.
		/// </summary>
		public void MarkActive04()
		{
			this.SkipWait = false;
			this.State = -1;
		}

		private object YieldedValue12()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// Sets State to 1 after starting the load and returns true there, false on every other path.
		/// </summary>
		public bool AdvanceLoadStep05()
		{
			// Same dispatch and release as MoveNext2.
			uint state = (uint)this.State;
			this.State = -1;
			switch (state)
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
					// RaiseCompletedStep26 is the completion handler for this variant.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.AssetHash, this.Checksum, new Action<AssetHandle>(this.callbackScope.RaiseCompletedStep26)));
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
			// Runs on state 1 and on a missing file; either way this variant then returns false,
			// ending the enumeration.
			SpriteLoader.ReleaseResource2(this.AssetHash);
			this.State = -1;
			return false;
		}

		private object YieldedValue13()
		{
			return this.CoroutineHandle;
		}

		private object YieldedValue14()
		{
			return this.CoroutineHandle;
		}

		public void Unsupported06()
		{
			throw new NotSupportedException();
		}

		public void Unsupported07()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as Dispose60.
		/// </summary>
		public void MarkDisposed04()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		private object YieldedValue15()
		{
			return this.CoroutineHandle;
		}

		private object YieldedValue16()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// Yields the stored load coroutine handle, so a driver can wait on it before making the
		/// call that runs the state-1 release.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}

		/// <summary>
		/// Same effect as Dispose60.
		/// </summary>
		public void MarkDisposed05()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		private object YieldedValue17()
		{
			return this.CoroutineHandle;
		}

		private object YieldedValue18()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// Same value as Current: the handle of the load coroutine.
		/// </summary>
		private object YieldedValue19()
		{
			return this.CoroutineHandle;
		}
	}
}
