public partial class ActivationHost
{
	private sealed partial class ExportState
	{
		/// <summary>
		/// Passes true to the export callback when one is attached; the error argument is never
		/// inspected, so any error value still reports success.
		/// </summary>
		internal void SignalSuccess(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}
	}

	private sealed partial class ImportState
	{
		/// <summary>
		/// Every Report method below sends its outcome here: true for success-style reports, false
		/// for failure-style ones. When it is null each report does nothing, so the outcome is
		/// dropped rather than queued or raised.
		/// </summary>
		internal System.Action<bool> Callback;

		/// <summary>
		/// Supplies every value the Write*Record methods serialize; they dereference it without a
		/// null check, so it must be assigned before any record is written or a
		/// NullReferenceException results.
		/// </summary>
		internal ActivationHost Owner;

		/// <summary>
		/// Failure-style reports (failure, error, cancel, abort, rejection, timeout, close,
		/// dispose, pause, stop) pass false to Callback. Success, completion, acknowledgement,
		/// start and resume reports pass true. This method and ReportFailureAlt behave identically.
		/// </summary>
		internal void ReportFailure()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void ReportFailureAlt()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Emits twelve values in a fixed order: one Write19 value, seven Write15 values, two
		/// Write16 values, then two more Write15 values ending with Mode. Every record method here
		/// keeps that slot layout and differs only in which Owner members fill the slots, so a
		/// reader must consume fields in exactly this order. If a getter throws partway, the
		/// earlier fields are already written.
		/// </summary>
		internal void WriteFullRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.Parallelism);
			writer.Write15(Owner.GetXp());
			writer.Write15(Owner.ReadWidth());
			writer.Write15(Owner.GetHeight());
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetTimeout());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.GetShields());
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.Region);
			writer.Write15(Owner.GetRankCode());
			// Mode is cast to uint so it goes through the same Write15 call as the numeric fields;
			// changing Mode's underlying values changes what lands in this last slot.
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The error argument is unused; the callback receives true.
		/// </summary>
		internal void ReportSuccessWithArgs(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void ReportSuccess()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		/// <summary>
		/// Same twelve-slot layout as WriteFullRecord, but the second slot takes GetBitrate and the
		/// third Score, where the full record writes GetXp and ReadWidth.
		/// </summary>
		internal void WriteCompactRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.ReadParallelism());
			writer.Write15(Owner.GetBitrate());
			writer.Write15(Owner.Score);
			writer.Write15(Owner.ReadHeight());
			writer.Write15(Owner.GetEnergy());
			writer.Write15(Owner.GetTimeout());
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.GetShields());
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.GetRegionCode());
			writer.Write15(Owner.GetRank());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// Starts from GetLevel instead of a parallelism value, and fills the sixth and seventh
		/// Write15 slots with GetTimeout and Hints.
		/// </summary>
		internal void WriteHeaderRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetLevel());
			writer.Write15(Owner.Bitrate);
			writer.Write15(Owner.Score);
			writer.Write15(Owner.GetHeight());
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetTimeout());
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.Shields);
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.GetRegion());
			writer.Write15(Owner.GetRankPosition());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The sixth slot carries GetGems instead of a timeout, and the first Write16 slot takes
		/// the Label property rather than the display name.
		/// </summary>
		internal void WriteSummaryRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.Parallelism);
			writer.Write15(Owner.ReadBitrate());
			writer.Write15(Owner.Score);
			writer.Write15(Owner.GetHeight());
			writer.Write15(Owner.GetEnergy());
			writer.Write15(Owner.GetGems());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.Shields);
			writer.Write16(Owner.Label);
			writer.Write16(Owner.GetRegionCode());
			writer.Write15(Owner.GetRankCode());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The error argument is unused; reports success.
		/// </summary>
		internal void ReportSuccessEvent(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void ReportCompletion()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void ReportAcknowledged()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		/// <summary>
		/// The eighth slot takes ReadDelay instead of shields, and the eleventh writes Channels
		/// rather than a rank value.
		/// </summary>
		internal void WriteExtendedRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetLevel());
			writer.Write15(Owner.ReadBitrate());
			writer.Write15(Owner.Score);
			writer.Write15(Owner.ReadHeight());
			writer.Write15(Owner.GetEnergy());
			writer.Write15(Owner.ReadTimeout());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.ReadDelay());
			writer.Write16(Owner.Label);
			writer.Write16(Owner.GetRegionCode());
			writer.Write15(Owner.Channels);
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The error argument is unused; reports failure.
		/// </summary>
		internal void ReportFailureEvent(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// The timeout slot here comes from FetchTimeout and the third slot from GetScoreValue.
		/// </summary>
		internal void WriteAlternateRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.ReadParallelism());
			writer.Write15(Owner.GetBitrate());
			writer.Write15(Owner.GetScoreValue());
			writer.Write15(Owner.GetHeight());
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.FetchTimeout());
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.Shields);
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.Region);
			writer.Write15(Owner.GetRank());
			writer.Write15((uint)Owner.Mode);
		}

		internal void ReportStarted()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		/// <summary>
		/// The fourth slot writes Stars where most records put a height, and the eleventh uses
		/// GetRankLevel.
		/// </summary>
		internal void WriteTrailerRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetParallelism());
			writer.Write15(Owner.ReadBitrate());
			writer.Write15(Owner.GetScore());
			writer.Write15(Owner.Stars);
			writer.Write15(Owner.GetEnergy());
			writer.Write15(Owner.GetTimeout());
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.ReadDelay());
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.Region);
			writer.Write15(Owner.GetRankLevel());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The error argument is unused; reports failure.
		/// </summary>
		internal void ReportErrorEvent(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// The second Write16 slot carries GetOutputPath instead of a region value, and the third
		/// slot takes ReadWidth.
		/// </summary>
		internal void WriteMinimalRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetLevel());
			writer.Write15(Owner.GetBitrate());
			writer.Write15(Owner.ReadWidth());
			writer.Write15(Owner.Stars);
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetTimeout());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.ReadDelay());
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.GetOutputPath());
			writer.Write15(Owner.GetRankBadge());
			writer.Write15((uint)Owner.Mode);
		}

		internal void ReportCancelled()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void ReportAborted()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// The error argument is unused; reports failure like the parameterless failure reports.
		/// </summary>
		internal void ReportRejectedEvent(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void ReportTimeout()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// The sixth slot is GetGemCount, the first Write16 is GetLabel and the eleventh slot
		/// GetRankTier.
		/// </summary>
		internal void WriteBasicRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.Parallelism);
			writer.Write15(Owner.GetXp());
			writer.Write15(Owner.ReadWidth());
			writer.Write15(Owner.GetHeight());
			writer.Write15(Owner.GetEnergy());
			writer.Write15(Owner.GetGemCount());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.GetShields());
			writer.Write16(Owner.GetLabel());
			writer.Write16(Owner.GetRegionCode());
			writer.Write15(Owner.GetRankTier());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The fourth slot writes Stars and the eleventh GetRankBadge, with the other slots from
		/// the usual bitrate, score and timeout sources.
		/// </summary>
		internal void WriteLegacyRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.ReadParallelism());
			writer.Write15(Owner.Bitrate);
			writer.Write15(Owner.GetScore());
			writer.Write15(Owner.Stars);
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetTimeout());
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.GetShields());
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.GetRegionCode());
			writer.Write15(Owner.GetRankBadge());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The sixth slot reads the Gems property, the seventh Hints and the eighth ReadDelay.
		/// </summary>
		internal void WriteVersionedRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.Parallelism);
			writer.Write15(Owner.ReadBitrate());
			writer.Write15(Owner.Score);
			writer.Write15(Owner.GetHeight());
			writer.Write15(Owner.GetEnergy());
			writer.Write15(Owner.Gems);
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.ReadDelay());
			writer.Write16(Owner.Label);
			writer.Write16(Owner.Region);
			writer.Write15(Owner.GetRankPosition());
			writer.Write15((uint)Owner.Mode);
		}

		internal void ReportClosed()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void ReportDisposed()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// The second Write16 slot is GetOutputPath and the eleventh GetRankCode.
		/// </summary>
		internal void WriteDetailedRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetParallelism());
			writer.Write15(Owner.ReadBitrate());
			writer.Write15(Owner.Score);
			writer.Write15(Owner.Stars);
			writer.Write15(Owner.GetEnergy());
			writer.Write15(Owner.Gems);
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.GetShields());
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.GetOutputPath());
			writer.Write15(Owner.GetRankCode());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The eleventh slot is Channels and the first Write16 slot GetLabel.
		/// </summary>
		internal void WriteReducedRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetParallelism());
			writer.Write15(Owner.Bitrate);
			writer.Write15(Owner.Score);
			writer.Write15(Owner.GetHeight());
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetTimeout());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.Shields);
			writer.Write16(Owner.GetLabel());
			writer.Write16(Owner.Region);
			writer.Write15(Owner.Channels);
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The sixth slot is GetGemCount and the eighth ReadDelay.
		/// </summary>
		internal void WriteCountedRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.ReadParallelism());
			writer.Write15(Owner.ReadBitrate());
			writer.Write15(Owner.GetScore());
			writer.Write15(Owner.ReadHeight());
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetGemCount());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.ReadDelay());
			writer.Write16(Owner.GetDisplayName());
			writer.Write16(Owner.GetRegionCode());
			writer.Write15(Owner.GetRank());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The first Write16 slot takes GetNickname instead of the display name.
		/// </summary>
		internal void WriteIndexedRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetLevel());
			writer.Write15(Owner.GetBitrate());
			writer.Write15(Owner.GetScoreValue());
			writer.Write15(Owner.ReadHeight());
			writer.Write15(Owner.GetEnergy());
			writer.Write15(Owner.GetTimeout());
			writer.Write15(Owner.GetOffset());
			writer.Write15(Owner.GetShields());
			writer.Write16(Owner.GetNickname());
			writer.Write16(Owner.GetRegionCode());
			writer.Write15(Owner.GetRank());
			writer.Write15((uint)Owner.Mode);
		}

		internal void ReportPaused()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Reads only Owner properties, no getter methods, so it writes whatever those properties
		/// hold at the moment of the call.
		/// </summary>
		internal void WriteOrderedRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.Parallelism);
			writer.Write15(Owner.Bitrate);
			writer.Write15(Owner.Score);
			writer.Write15(Owner.Stars);
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.Gems);
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.Shields);
			writer.Write16(Owner.Label);
			writer.Write16(Owner.Region);
			writer.Write15(Owner.Channels);
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The second slot is GetXp and the first Write16 slot GetNickname.
		/// </summary>
		internal void WriteTaggedRecord(FileHelper.IFileWriter writer)
		{
			writer.Write19(Owner.GetLevel());
			writer.Write15(Owner.GetXp());
			writer.Write15(Owner.Score);
			writer.Write15(Owner.Stars);
			writer.Write15(Owner.Energy);
			writer.Write15(Owner.GetGemCount());
			writer.Write15(Owner.Hints);
			writer.Write15(Owner.Shields);
			writer.Write16(Owner.GetNickname());
			writer.Write16(Owner.GetRegionCode());
			writer.Write15(Owner.GetRank());
			writer.Write15((uint)Owner.Mode);
		}

		/// <summary>
		/// The error argument is unused; reports failure.
		/// </summary>
		internal void ReportStopEvent(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void ReportStopped()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Reports true, the counterpart of ReportPaused, which reports false.
		/// </summary>
		internal void ReportResumed()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}
	}
}
