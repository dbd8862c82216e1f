public partial class ActivationHost
{
	private sealed partial class ImportState
	{
		/// <summary>
		/// Writes twelve Owner values in a fixed sequence: one Write19 value, seven Write15 values,
		/// two Write16 values, then two more Write15 values. The sequence alone defines the layout
		/// the writer produces, so reordering, adding or dropping a call changes what any reader of
		/// that output must expect.
		/// </summary>
		internal void WriteFullState(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetParallelism());
			writer.Write15(Owner.ReadBitrate());
			writer.Write15(Owner.GetScore());
			writer.Write15(Owner.ReadHeight());
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetGems());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.GetShields());
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.GetRegion());
			writer.Write15(Owner.GetRankCode());
			// Mode passes through an explicit uint cast so that it goes out through the same
			// Write15 call as the values before it; it is always the last slot written.
			writer.Write15(
				(uint)Owner.Mode);
		}

		/// <summary>
		/// Calls Callback with false when a listener is set; with Callback null the call does
		/// nothing, so a failure report never throws for want of a listener.
		/// </summary>
		internal void ReportSaveFailed(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(
					false
				);
			}
		}

		/// <summary>
		/// Follows the same null-checked pattern as ReportSaveFailed and also passes false, so a
		/// listener that sees only the flag cannot tell a failed load from a failed save.
		/// </summary>
		internal void ReportLoadFailed(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(
					false
				);
			}
		}

		/// <summary>
		/// Passes true to Callback if one is set; with no listener the save completion goes
		/// unreported.
		/// </summary>
		internal void ReportSaveDone()
		{
			if (Callback != null)
			{
				Callback(
					true
				);
			}
		}

		/// <summary>
		/// Passes true, the same value ReportSaveDone passes. By the flag alone, a listener
		/// can tell a finished load from a failed one.
		/// </summary>
		internal void ReportLoadDone()
		{
			if (Callback != null)
			{
				Callback(
					true
				);
			}
		}

		/// <summary>
		/// Makes the same sequence of writer calls as WriteFullState, so both produce the same
		/// twelve-slot layout. Only some sources differ. Slot one comes from GetLevel instead of
		/// GetParallelism. Slot seven comes from Hints instead of GetOffset. Slot eight comes from
		/// ReadDelay instead of GetShields. Slots nine and ten come from GetLabel and
		/// GetOutputPath.
		/// </summary>
		internal void WriteCompactState(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetLevel());
			writer.Write15(Owner.Bitrate);
			writer.Write15(Owner.GetScore());
			writer.Write15(Owner.GetHeight());
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetGemCount());
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.ReadDelay());
			writer.Write16(Owner.GetLabel());
			writer.Write16(Owner.GetOutputPath());
			writer.Write15(Owner.GetRankLevel());
			writer.Write15(
				(uint)Owner.Mode);
		}

		/// <summary>
		/// Passes false through the same null-checked Callback pattern as the other failure reports
		/// in this class.
		/// </summary>
		internal void ReportSyncFailed(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(
					false
				);
			}
		}
	}

	private sealed partial class LevelUploadContext
	{
		/// <summary>
		/// The single listener for every Report method below. Each method passes a fixed true or
		/// false and nothing else. While this is null, every Report call is a no-op.
		/// </summary>
		internal System.Action<bool> Changed;
		/// <summary>
		/// Read directly by every Write method without a null check, so it must be assigned before
		/// any frame is written. A null Owner makes the first member access throw
		/// NullReferenceException.
		/// </summary>
		internal ActivationHost Owner;

		/// <summary>
		/// Invokes Changed with true when a listener is attached.
		/// </summary>
		internal void ReportPlayback(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportPaused()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Sends false, unlike ReportPaused and ReportResumed, which send true, so a listener can
		/// tell stopping apart from those two.
		/// </summary>
		internal void ReportStopped()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportBuffering()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Writes four values in the order Write16, Write15, Write16, Write16. Every Write method
		/// in this class makes this same call sequence, so frames differ only in which Owner
		/// members fill the four slots. This one reads GetUserId, Coins, Avatar and Guild.
		/// </summary>
		internal void WriteTrackHeader(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.Coins);
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.Guild);
		}

		/// <summary>
		/// Reports false through Changed when a listener is set.
		/// </summary>
		internal void ReportSeeking(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportResumed()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Sends false, while ReportUnmuted sends true, so the flag alone separates the two.
		/// </summary>
		internal void ReportMuted()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportUnmuted()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Reads the UserId property rather than GetUserId, then GetCoinCount, Avatar and
		/// GetGuildName. That is the same slot sources as WriteRatingFrame.
		/// </summary>
		internal void WriteVolumeFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.GetCoinCount());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuildName());
		}

		internal void ReportRepeating()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Fills the last two slots from GetComment and GetAuthor instead of Avatar and a guild
		/// value. WriteTagFrame reads exactly the same four members.
		/// </summary>
		internal void WriteQueueFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoinCount());
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.GetAuthor());
		}

		/// <summary>
		/// Passes false, the opposite of ReportShuffleOn.
		/// </summary>
		internal void ReportShuffleOff(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportShuffleOn()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Reads GetUserId, Coins, Avatar and GetGuildTag. WriteMixFrame reads exactly the same
		/// four members.
		/// </summary>
		internal void WriteLyricsFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.Coins);
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuildTag());
		}

		internal void ReportLooping()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportCrossfading()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportFaded(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		/// <summary>
		/// Differs from WriteVolumeFrame only in its first slot, which comes from GetUserId instead
		/// of the UserId property.
		/// </summary>
		internal void WriteStationFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoinCount());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuildName());
		}

		internal void ReportDucked()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportRouted(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportUnrouted()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		/// <summary>
		/// Same slot sources as WriteQueueFrame, except that the second slot comes from GetCoins
		/// rather than GetCoinCount.
		/// </summary>
		internal void WritePlaylistFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.GetAuthor());
		}

		internal void ReportQueued()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportSkipped()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportRewound()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportForwarded(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportPitched(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportTempoSet(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportEqualized()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Reads UserId, GetCoins, Avatar and Guild. WriteSectionFrame differs only in its last
		/// slot, which comes from GetGuild.
		/// </summary>
		internal void WriteEqualizerFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.Guild);
		}

		/// <summary>
		/// Matches WriteEqualizerFrame except for its first slot, which comes from GetUserId.
		/// </summary>
		internal void WriteReverbFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.Guild);
		}

		/// <summary>
		/// Takes the fourth slot from GetAuthor while keeping Avatar in the third.
		/// </summary>
		internal void WriteDelayFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.GetCoinCount());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetAuthor());
		}

		/// <summary>
		/// Reads UserId, GetCoins, GetComment and GetGuildName. WriteSyncFrame differs only by
		/// calling GetUserId first.
		/// </summary>
		internal void WriteChorusFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.GetGuildName());
		}

		internal void ReportFlanged(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportPhased(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportDistorted()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportCompressed()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		/// <summary>
		/// Reads GetUserId, GetCoins, GetComment and Guild. WriteVisibilityFrame reads the same
		/// four members.
		/// </summary>
		internal void WriteLimiterFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.Guild);
		}

		internal void ReportGated(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportPanned()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		/// <summary>
		/// Reads GetUserId, Coins, Avatar and GetAuthor. Only its first and second slots differ
		/// from WriteDelayFrame.
		/// </summary>
		internal void WriteGainFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.Coins);
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetAuthor());
		}

		internal void ReportBalanced()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportNormalized(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Reads UserId, Coins, GetComment and GetAuthor. WriteLoopFrame differs only by calling
		/// GetUserId.
		/// </summary>
		internal void WriteFilterFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.Coins);
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.GetAuthor());
		}

		internal void WriteMixFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.Coins);
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuildTag());
		}

		internal void ReportSolo(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportUnsolo()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportMonitored(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportRecording()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Reads GetUserId, GetCoinCount, Avatar and GetGuildTag. WriteCueFrame differs only by
		/// reading the UserId property.
		/// </summary>
		internal void WriteBounceFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoinCount());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuildTag());
		}

		internal void ReportExporting()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportImported(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void WriteSyncFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.GetGuildName());
		}

		internal void ReportSynced(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportLatched()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportUnlatched(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportArmed(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		/// <summary>
		/// Reads GetUserId, GetCoins, Avatar and GetGuildName.
		/// </summary>
		internal void WriteTempoFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuildName());
		}

		internal void ReportMetered(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportClipped(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportPeaked()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportOverloaded(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportCleared()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportIdle()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Reads only properties: UserId, Coins, Avatar and Guild. WriteRegionFrame reads exactly
		/// the same four.
		/// </summary>
		internal void WriteMarkerFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.Coins);
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.Guild);
		}

		internal void ReportTagged()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportScanned()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void WriteCueFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.GetCoinCount());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuildTag());
		}

		internal void ReportCued()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void WriteLoopFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.Coins);
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.GetAuthor());
		}

		internal void WriteRegionFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.Coins);
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.Guild);
		}

		/// <summary>
		/// Uses GetGuild for the last slot, unlike the Guild property used by WriteRegionFrame and
		/// WriteMarkerFrame.
		/// </summary>
		internal void WriteSectionFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuild());
		}

		internal void ReportBookmarked(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void WriteTagFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoinCount());
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.GetAuthor());
		}

		internal void ReportUntagged(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportRated(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		internal void ReportFavored()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Reads UserId, GetCoinCount, Avatar and GetGuildName, the same as WriteVolumeFrame.
		/// </summary>
		internal void WriteRatingFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.UserId);
			writer.Write15(Owner.GetCoinCount());
			writer.Write16(Owner.Avatar);
			writer.Write16(Owner.GetGuildName());
		}

		/// <summary>
		/// Sends false, while ReportFavored sends true.
		/// </summary>
		internal void ReportUnfavored()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportHidden()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		internal void ReportVisible()
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}

		/// <summary>
		/// Reads GetUserId, GetCoins, GetComment and Guild, matching WriteLimiterFrame slot for
		/// slot.
		/// </summary>
		internal void WriteVisibilityFrame(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetUserId());
			writer.Write15(Owner.GetCoins());
			writer.Write16(Owner.GetComment());
			writer.Write16(Owner.Guild);
		}

		internal void ReportArchived(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Passes true, the opposite of ReportUnpinned.
		/// </summary>
		internal void ReportPinned()
		{
			if (Changed != null)
			{
				Changed(
					true
				);
			}
		}

		/// <summary>
		/// Invokes Changed with false when a listener is attached, and does nothing otherwise.
		/// </summary>
		internal void ReportUnpinned(FileHelper.FileError error)
		{
			if (Changed != null)
			{
				Changed(
					false
				);
			}
		}
	}
}
