public partial class ActivationHost
{
	/// <summary>
	/// Four speed levels in declaration order: HiFast is 0, Fast is 1, Normal is 2 and Low is 3.
	/// Default is an alias for Normal, not a fifth level, so Default == Normal and both hold 2.
	/// </summary>
	public enum SyncState
	{
		HiFast,
		Fast,
		Normal,
		Low,
		Default = Normal
	}

	private sealed partial class CallbackBinder
	{
		/// <summary>
		/// Both branches call UploadLevels, so the call always runs and receives the current
		/// Callback value, which may be null.
		/// </summary>
		internal void RebindCallback()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.UploadLevels(null);
			}
		}

		/// <summary>
		/// Reads four values in a fixed order: a string, a UInt32, a string and a string. This
		/// order must match how the data was written. If it differs, the values go to the wrong
		/// owner fields, or the reader fails on the wrong type.
		/// </summary>
		internal void LoadStateFromReader(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.Guild = reader.ReadString();
		}

		/// <summary>
		/// Uses the same four-value layout as LoadStateFromReader. Here the first string goes to
		/// SetSourcePath instead of UserId, and the count goes to SetCoins instead of
		/// SetCoinBalance.
		/// </summary>
		internal void LoadAltStateFromReader(FileHelper.IFileReader reader)
		{
			Owner.SetSourcePath(reader.ReadString());
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.Guild = reader.ReadString();
		}

		/// <summary>
		/// With a callback registered, the work goes to UploadLevels. Without one, a different
		/// operation starts, BeginIndexSync, with no callback.
		/// </summary>
		internal void RebindOrClearCallback()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.BeginIndexSync(null);
			}
		}

		/// <summary>
		/// Reports false to the registered callback. With no callback registered, the event is
		/// dropped and nothing happens.
		/// </summary>
		internal void RaiseDisabledOnEvent(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// A non-null callback starts BeginIndexLoad. A null callback falls back to
		/// BeginIndexCheck, with nothing to notify.
		/// </summary>
		internal void RebindOrDetachCallback()
		{
			if (Callback != null)
			{
				Owner.BeginIndexLoad(Callback);
			}
			else
			{
				Owner.BeginIndexCheck(null);
			}
		}

		internal void RebindOrClearAlternate()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.BeginIndexSync(null);
			}
		}

		/// <summary>
		/// The true counterpart of RaiseDisabledOnEvent. Nothing happens when Callback is null.
		/// </summary>
		internal void RaiseEnabledOnEvent(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Both branches start BeginIndexLoad, passing the callback when there is one and null
		/// otherwise.
		/// </summary>
		internal void DetachCallbackAlways()
		{
			if (Callback != null)
			{
				Owner.BeginIndexLoad(Callback);
			}
			else
			{
				Owner.BeginIndexLoad(null);
			}
		}

		internal void DetachOrClearCallback()
		{
			if (Callback != null)
			{
				Owner.BeginIndexLoad(Callback);
			}
			else
			{
				Owner.BeginIndexSync(null);
			}
		}

		/// <summary>
		/// Uses the same string, UInt32, string, string order as the other loaders, so it can read
		/// data written for any of them. The guild is applied through SetGuild rather than by
		/// assigning the property.
		/// </summary>
		internal void LoadStateWithHistory(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.SetGuild(reader.ReadString());
		}

		internal void RaiseEnabledOnChange(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		internal void DetachOrRebindCallback()
		{
			if (Callback != null)
			{
				Owner.BeginIndexLoad(Callback);
			}
			else
			{
				Owner.UploadLevels(null);
			}
		}

		internal void RaiseEnabledOnRefresh(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Same four-value order. Each value is applied through a setter method, not a property
		/// assignment.
		/// </summary>
		internal void LoadExtendedStateFromReader(FileHelper.IFileReader reader)
		{
			Owner.SetUserId(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.SetAvatarUrl(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		internal void DetachOrClearAlternate()
		{
			if (Callback != null)
			{
				Owner.BeginIndexLoad(Callback);
			}
			else
			{
				Owner.BeginIndexCheck(null);
			}
		}

		internal void RaiseDisabledOnRefresh(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		internal void RaiseDisabledOnChange(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Only this method and the two after it hand a live callback to BeginIndexSync. Here the
		/// null case goes to UploadLevels instead.
		/// </summary>
		internal void ReattachCallbackOrClear()
		{
			if (Callback != null)
			{
				Owner.BeginIndexSync(Callback);
			}
			else
			{
				Owner.UploadLevels(null);
			}
		}

		internal void ReattachOrDetachCallback()
		{
			if (Callback != null)
			{
				Owner.BeginIndexSync(Callback);
			}
			else
			{
				Owner.BeginIndexLoad(null);
			}
		}

		internal void ReattachOrDetachAlternate()
		{
			if (Callback != null)
			{
				Owner.BeginIndexSync(Callback);
			}
			else
			{
				Owner.BeginIndexLoad(null);
			}
		}

		internal void RebindOrDetachAlternate()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.BeginIndexLoad(null);
			}
		}

		internal void RaiseDisabledOnRelease(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// The only method in this class that passes a non-null callback to BeginIndexCheck. With
		/// no callback, it starts BeginIndexLoad instead.
		/// </summary>
		internal void PromoteCallbackOrDetach()
		{
			if (Callback != null)
			{
				Owner.BeginIndexCheck(Callback);
			}
			else
			{
				Owner.BeginIndexLoad(null);
			}
		}

		internal void RaiseEnabledOnRelease(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// The first string is treated as a source path, not a user id. The avatar string is
		/// assigned straight to the Avatar property.
		/// </summary>
		internal void LoadPriorityStateFromReader(FileHelper.IFileReader reader)
		{
			Owner.AssignSourcePath(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.Avatar = reader.ReadString();
			Owner.SetGuildName(reader.ReadString());
		}

		internal void RebindOrClearPrimary()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.BeginIndexSync(null);
			}
		}

		/// <summary>
		/// Same layout once more. The count goes to SetCoins, and the avatar goes to SetAvatar.
		/// </summary>
		internal void LoadRangeStateFromReader(FileHelper.IFileReader reader)
		{
			Owner.SetUserId(reader.ReadString());
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatar(reader.ReadString());
			Owner.SetGuild(reader.ReadString());
		}

		internal void RaiseEnabledOnSuspend(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		internal void DetachOrClearPrimary()
		{
			if (Callback != null)
			{
				Owner.BeginIndexLoad(Callback);
			}
			else
			{
				Owner.BeginIndexSync(null);
			}
		}

		internal void RebindOrClearFallback()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.BeginIndexSync(null);
			}
		}

		/// <summary>
		/// Like RebindCallback, both branches call UploadLevels with whatever Callback currently
		/// holds.
		/// </summary>
		internal void RebindOrClearBoth()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.UploadLevels(null);
			}
		}
	}
}
