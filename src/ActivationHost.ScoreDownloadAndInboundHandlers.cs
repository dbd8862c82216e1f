public partial class ActivationHost
{
	/// <summary>
	/// Cancels every local notification this session has left pending.
	/// </summary>
	public void ClearLocalNotification()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}

	/// <summary>
	/// Holds the callback and owning host for one read of the data-connect file. Each Apply method
	/// reads the two strings that the ActivationBinder writers emit, email then format.
	/// </summary>
	private sealed class ScoreDownloadContext
	{
		internal System.Action<bool> StateChanged;

		internal ActivationHost Owner;

		internal void ApplySeventhPair(FileHelper.IFileReader reader)
		{
			Owner.Email = reader.ReadString();
			Owner.Format = reader.ReadString();
		}

		internal void ApplyEighthPair(FileHelper.IFileReader reader)
		{
			Owner.Email = reader.ReadString();
			Owner.Format = reader.ReadString();
		}

		internal void ApplyEighteenthPair(FileHelper.IFileReader reader)
		{
			Owner.Email = reader.ReadString();
			Owner.Format = reader.ReadString();
		}

		internal void RaiseDeactivatedFromArgs(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void RaiseDeactivatedFromArgsFourth(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void RaiseDeactivatedFromArgsSeventh(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void RaiseActivatedSecond()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void RaiseActivatedEleventh()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void RaiseActivatedTwelfth()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}
	}

	/// <summary>
	/// Holds the callback and owning host for one read of the token file: the locale (id token)
	/// then the notes (access token), in the order the ProfileUploadContext writers emit them.
	/// </summary>
	private sealed class InboundHandlers
	{
		internal System.Action<bool> StateChanged;

		internal ActivationHost Owner;

		internal void ApplyPairMN(FileHelper.IFileReader reader)
		{
			Owner.Locale = reader.ReadString();
			Owner.Notes = reader.ReadString();
		}

		internal void RaiseDeactivatedFromArgs(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void RaiseActivatedSecond()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}
	}
}
