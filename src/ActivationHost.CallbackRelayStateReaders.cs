public partial class ActivationHost
{
	private sealed partial class CallbackRelay
	{
		/// <summary>
		/// Handler that every Raise method calls with a fixed true or false. If it is null, those
		/// methods return without doing anything.
		/// </summary>
		internal System.Action<bool> Callback;

		/// <summary>
		/// Host that every Read method writes into. It must be set before any Read method runs, or
		/// the first member access on it throws NullReferenceException.
		/// </summary>
		internal ActivationHost Owner;

		/// <summary>
		/// Reads one record of twelve values: a signed 32-bit integer, seven unsigned 32-bit
		/// integers, two strings, then two more unsigned integers. Each value goes to Owner as soon
		/// as it is read, so the order of these lines must match the order the values were stored,
		/// or every later value lands in the wrong member.
		/// </summary>
		internal void ReadPositionState(FileHelper.IFileReader reader)
		{
			// The first value is the only signed one in the record. Here it goes to SetLevel,
			// where other readers send it to Parallelism.
			Owner.SetLevel(reader.ReadInt32());
			Owner.SetXp(reader.ReadUInt32());
			Owner.AssignWidth(reader.ReadUInt32());
			Owner.AssignHeight(reader.ReadUInt32());
			Owner.SetDepth(reader.ReadUInt32());
			Owner.SetTimeout(reader.ReadUInt32());
			// Hints is assigned as a property, while most neighbouring values go through setter
			// methods. Either way the value is taken exactly as read.
			Owner.Hints = reader.ReadUInt32();
			Owner.SetDelay(reader.ReadUInt32());
			Owner.Label = reader.ReadString();
			Owner.AssignOutputPath(reader.ReadString());
			Owner.SetRankPosition(reader.ReadUInt32());
			// The cast does not check that the number is a defined SyncState member. For example,
			// a stored 99 becomes (SyncState)99 without any error.
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Same twelve-value layout as ReadPositionState, but the values go to other Owner members.
		/// For example, the second value goes to the Bitrate property instead of SetXp.
		/// </summary>
		internal void ReadVelocityState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.Bitrate = reader.ReadUInt32();
			Owner.SetScore(reader.ReadUInt32());
			Owner.SetStars(reader.ReadUInt32());
			Owner.AssignDepth(reader.ReadUInt32());
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.AssignOffset(reader.ReadUInt32());
			Owner.SetDelay(reader.ReadUInt32());
			Owner.Label = reader.ReadString();
			Owner.StoreOutputPath(reader.ReadString());
			Owner.SetRank(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// The error argument is never read. The callback gets true whatever the error holds.
		/// </summary>
		internal void RaiseReadyTrue(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Same layout again, but the leading signed value goes to Parallelism instead of SetLevel,
		/// and the first string goes through SetLabel instead of the Label property.
		/// </summary>
		internal void ReadTargetState(FileHelper.IFileReader reader)
		{
			Owner.Parallelism = reader.ReadInt32();
			Owner.SetBitrate(reader.ReadUInt32());
			Owner.SetScoreFromServer(reader.ReadUInt32());
			Owner.AssignHeight(reader.ReadUInt32());
			Owner.Energy = reader.ReadUInt32();
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.Hints = reader.ReadUInt32();
			Owner.SetDelay(reader.ReadUInt32());
			Owner.SetLabel(reader.ReadString());
			Owner.Region = reader.ReadString();
			Owner.SetRankValue(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// The error argument is ignored here too. This reports false, the opposite of
		/// RaiseReadyTrue.
		/// </summary>
		internal void RaiseReadyFalse(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Does the same as RaiseReadyTrue: it ignores the error and passes true.
		/// </summary>
		internal void RaiseActiveTrue(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		internal void RaiseEnabledTrue(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Eighth value goes to SetShieldCount. The last two strings go to Label and then Region,
		/// so swapping these two lines would swap the stored texts.
		/// </summary>
		internal void ReadHealthState(FileHelper.IFileReader reader)
		{
			Owner.Parallelism = reader.ReadInt32();
			Owner.SetXp(reader.ReadUInt32());
			Owner.SetWidth(reader.ReadUInt32());
			Owner.SetStars(reader.ReadUInt32());
			Owner.Energy = reader.ReadUInt32();
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.SetOffset(reader.ReadUInt32());
			Owner.SetShieldCount(reader.ReadUInt32());
			Owner.Label = reader.ReadString();
			Owner.Region = reader.ReadString();
			Owner.SetRankValue(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Takes no error parameter, unlike the other Raise methods that report false. The callback
		/// gets false.
		/// </summary>
		internal void RaiseClosedFalse()
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Uses the Gems, Channels and AssignDelay members in slots where other readers use
		/// SetTimeout, SetRank and SetDelay. The field count and types stay the same.
		/// </summary>
		internal void ReadLayoutState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.Bitrate = reader.ReadUInt32();
			Owner.SetScore(reader.ReadUInt32());
			Owner.Stars = reader.ReadUInt32();
			Owner.AssignDepth(reader.ReadUInt32());
			Owner.Gems = reader.ReadUInt32();
			Owner.SetOffset(reader.ReadUInt32());
			Owner.AssignDelay(reader.ReadUInt32());
			Owner.Label = reader.ReadString();
			Owner.AssignOutputPath(reader.ReadString());
			Owner.Channels = reader.ReadUInt32();
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Passes true with no arguments needed, unlike the error-taking variants.
		/// </summary>
		internal void RaiseOpenedTrue()
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Last value goes through SetMode instead of being assigned to the Mode property. The
		/// second string goes to AssignOutputName.
		/// </summary>
		internal void ReadTimerState(FileHelper.IFileReader reader)
		{
			Owner.Parallelism = reader.ReadInt32();
			Owner.SetBitrate(reader.ReadUInt32());
			Owner.SetScoreFromServer(reader.ReadUInt32());
			Owner.Stars = reader.ReadUInt32();
			Owner.AssignDepth(reader.ReadUInt32());
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.Hints = reader.ReadUInt32();
			Owner.SetDelay(reader.ReadUInt32());
			Owner.SetLabel(reader.ReadString());
			Owner.AssignOutputName(reader.ReadString());
			Owner.Channels = reader.ReadUInt32();
			Owner.SetMode((SyncState)reader.ReadUInt32());
		}

		/// <summary>
		/// Error argument unused; the callback gets true.
		/// </summary>
		internal void RaiseLoadedTrue(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Parameterless variant that passes true.
		/// </summary>
		internal void RaiseStartedTrue()
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Every slot here except the first and seventh uses a different member from
		/// ReadTargetState. The record shape is still one signed integer, seven unsigned integers,
		/// two strings and two unsigned integers.
		/// </summary>
		internal void ReadScoreState(FileHelper.IFileReader reader)
		{
			Owner.Parallelism = reader.ReadInt32();
			Owner.SetBitrate(reader.ReadUInt32());
			Owner.SetWidth(reader.ReadUInt32());
			Owner.AssignHeight(reader.ReadUInt32());
			Owner.Energy = reader.ReadUInt32();
			Owner.Gems = reader.ReadUInt32();
			Owner.SetOffset(reader.ReadUInt32());
			Owner.Shields = reader.ReadUInt32();
			Owner.SetLabel(reader.ReadString());
			Owner.AssignOutputPath(reader.ReadString());
			Owner.SetChannels(reader.ReadUInt32());
			Owner.SetMode((SyncState)reader.ReadUInt32());
		}

		/// <summary>
		/// Third value goes to SetWidthValue and the second string goes to SetRegion. The Mode slot
		/// is assigned directly.
		/// </summary>
		internal void ReadInventoryState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.SetXp(reader.ReadUInt32());
			Owner.SetWidthValue(reader.ReadUInt32());
			Owner.SetHeight(reader.ReadUInt32());
			Owner.AssignDepth(reader.ReadUInt32());
			Owner.Gems = reader.ReadUInt32();
			Owner.AssignOffset(reader.ReadUInt32());
			Owner.AssignDelay(reader.ReadUInt32());
			Owner.SetLabel(reader.ReadString());
			Owner.SetRegion(reader.ReadString());
			Owner.Channels = reader.ReadUInt32();
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// The error argument is ignored and the callback gets false.
		/// </summary>
		internal void RaiseLockedFalse(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Parameterless variant that passes false.
		/// </summary>
		internal void RaiseStoppedFalse()
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Same behaviour as RaiseStoppedFalse.
		/// </summary>
		internal void RaisePausedFalse()
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Score is assigned directly from the third value here, where most readers call SetScore
		/// or SetScoreFromServer.
		/// </summary>
		internal void ReadBatteryState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.SetBitrate(reader.ReadUInt32());
			Owner.Score = reader.ReadUInt32();
			Owner.Stars = reader.ReadUInt32();
			Owner.Energy = reader.ReadUInt32();
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.AssignOffset(reader.ReadUInt32());
			Owner.SetShields(reader.ReadUInt32());
			Owner.Label = reader.ReadString();
			Owner.SetRegion(reader.ReadString());
			Owner.SetRankPosition(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Error argument unused; the callback gets false.
		/// </summary>
		internal void RaiseVisibleFalse(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Parameterless variant that passes false.
		/// </summary>
		internal void RaiseHiddenFalse()
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Leading signed value goes to Parallelism, and the final value goes through SetMode.
		/// </summary>
		internal void ReadCursorState(FileHelper.IFileReader reader)
		{
			Owner.Parallelism = reader.ReadInt32();
			Owner.SetXp(reader.ReadUInt32());
			Owner.Score = reader.ReadUInt32();
			Owner.AssignHeight(reader.ReadUInt32());
			Owner.Energy = reader.ReadUInt32();
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.AssignOffset(reader.ReadUInt32());
			Owner.SetDelay(reader.ReadUInt32());
			Owner.SetLabel(reader.ReadString());
			Owner.AssignOutputPath(reader.ReadString());
			Owner.SetRankPosition(reader.ReadUInt32());
			Owner.SetMode((SyncState)reader.ReadUInt32());
		}

		/// <summary>
		/// Passes false and takes no arguments.
		/// </summary>
		internal void RaiseMutedFalse()
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Error argument unused; the callback gets true.
		/// </summary>
		internal void RaiseSelectedTrue(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Second string goes to the Region property and the eleventh value goes to SetRank.
		/// </summary>
		internal void ReadRouteState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.SetXp(reader.ReadUInt32());
			Owner.SetScoreFromServer(reader.ReadUInt32());
			Owner.AssignHeight(reader.ReadUInt32());
			Owner.Energy = reader.ReadUInt32();
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.AssignOffset(reader.ReadUInt32());
			Owner.SetDelay(reader.ReadUInt32());
			Owner.Label = reader.ReadString();
			Owner.Region = reader.ReadString();
			Owner.SetRank(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Parameterless variant that passes false.
		/// </summary>
		internal void RaiseDisabledFalse()
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Second string goes to SetOutputPath and the eleventh value goes to SetChannels.
		/// </summary>
		internal void ReadFilterState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.SetXp(reader.ReadUInt32());
			Owner.SetWidthValue(reader.ReadUInt32());
			Owner.SetStars(reader.ReadUInt32());
			Owner.Energy = reader.ReadUInt32();
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.Hints = reader.ReadUInt32();
			Owner.SetDelay(reader.ReadUInt32());
			Owner.SetLabel(reader.ReadString());
			Owner.SetOutputPath(reader.ReadString());
			Owner.SetChannels(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Parameterless variant that passes true.
		/// </summary>
		internal void RaiseConnectedTrue()
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Fifth value goes to SetDepth and the second string goes to AssignOutputName. The Mode
		/// slot is assigned directly.
		/// </summary>
		internal void ReadQueueState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.Bitrate = reader.ReadUInt32();
			Owner.SetScoreFromServer(reader.ReadUInt32());
			Owner.SetStars(reader.ReadUInt32());
			Owner.SetDepth(reader.ReadUInt32());
			Owner.Gems = reader.ReadUInt32();
			Owner.SetOffset(reader.ReadUInt32());
			Owner.SetShieldCount(reader.ReadUInt32());
			Owner.SetLabel(reader.ReadString());
			Owner.AssignOutputName(reader.ReadString());
			Owner.SetRank(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Parameterless variant that passes true.
		/// </summary>
		internal void RaiseSavedTrue()
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// Eighth value is assigned to Shields directly and the final value goes through SetMode.
		/// </summary>
		internal void ReadSessionState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.Bitrate = reader.ReadUInt32();
			Owner.SetScoreFromServer(reader.ReadUInt32());
			Owner.AssignHeight(reader.ReadUInt32());
			Owner.SetDepth(reader.ReadUInt32());
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.SetOffset(reader.ReadUInt32());
			Owner.Shields = reader.ReadUInt32();
			Owner.Label = reader.ReadString();
			Owner.SetOutputPath(reader.ReadString());
			Owner.Channels = reader.ReadUInt32();
			Owner.SetMode((SyncState)reader.ReadUInt32());
		}

		/// <summary>
		/// Parameterless variant that passes true.
		/// </summary>
		internal void RaiseFocusedTrue()
		{
			if (Callback != null)
			{
				Callback(obj: true);
			}
		}

		/// <summary>
		/// The seventh and eighth values go to Hints and SetShieldCount, so a record read here
		/// fills no offset or delay member.
		/// </summary>
		internal void ReadBufferState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.SetXp(reader.ReadUInt32());
			Owner.Score = reader.ReadUInt32();
			Owner.SetHeight(reader.ReadUInt32());
			Owner.Energy = reader.ReadUInt32();
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.Hints = reader.ReadUInt32();
			Owner.SetShieldCount(reader.ReadUInt32());
			Owner.Label = reader.ReadString();
			Owner.SetOutputPath(reader.ReadString());
			Owner.Channels = reader.ReadUInt32();
			Owner.SetMode((SyncState)reader.ReadUInt32());
		}

		/// <summary>
		/// Leading signed value goes to Parallelism and the eleventh value goes to SetRankPosition.
		/// </summary>
		internal void ReadMeterState(FileHelper.IFileReader reader)
		{
			Owner.Parallelism = reader.ReadInt32();
			Owner.SetXp(reader.ReadUInt32());
			Owner.SetScoreFromServer(reader.ReadUInt32());
			Owner.SetStars(reader.ReadUInt32());
			Owner.Energy = reader.ReadUInt32();
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.Hints = reader.ReadUInt32();
			Owner.SetShieldCount(reader.ReadUInt32());
			Owner.SetLabel(reader.ReadString());
			Owner.AssignOutputPath(reader.ReadString());
			Owner.SetRankPosition(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Error argument unused; the callback gets false.
		/// </summary>
		internal void RaiseDroppedFalse(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(obj: false);
			}
		}

		/// <summary>
		/// Eleventh value goes to AssignChannels. As in every reader above, the final unsigned
		/// value is cast to SyncState without a range check.
		/// </summary>
		internal void ReadProfileState(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.SetXp(reader.ReadUInt32());
			Owner.SetScoreFromServer(reader.ReadUInt32());
			Owner.AssignHeight(reader.ReadUInt32());
			Owner.AssignDepth(reader.ReadUInt32());
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.AssignOffset(reader.ReadUInt32());
			Owner.Shields = reader.ReadUInt32();
			Owner.SetLabel(reader.ReadString());
			Owner.SetRegion(reader.ReadString());
			Owner.AssignChannels(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}
	}
}
