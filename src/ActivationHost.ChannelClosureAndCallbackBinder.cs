/*
 * Three nested helpers carry an ActivationHost reference and a completion delegate, so that
 * reader-driven and callback-driven steps can write results back into the host and report an
 * outcome. The Apply methods pull values from an IFileReader in a fixed order and push each one
 * onto the owner through a property or setter. The Signal and Raise methods invoke the stored
 * Action<bool> with a fixed true or false, and do nothing when no delegate is set. The
 * ForwardHandler methods pass the stored delegate on to one of the owner's next operations, which
 * chains steps. Owner is dereferenced without a check, so it must be assigned before any Apply or
 * ForwardHandler call.
 */
using System;

public partial class ActivationHost
{
	private sealed partial class CallbackRelay
	{
		/// <summary>
		/// Consumes twelve values in this order: one Int32, seven UInt32, two strings, then two
		/// more UInt32. The order must match how the data was written, because each read advances
		/// the reader. Adding or dropping one read shifts every later value onto the wrong target;
		/// for example, Label would receive what the writer meant as OutputPath.
		/// </summary>
		internal void ApplyFullSnapshot(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.SetBitrate(reader.ReadUInt32());
			Owner.SetScore(reader.ReadUInt32());
			Owner.Stars = reader.ReadUInt32();
			Owner.AssignDepth(reader.ReadUInt32());
			Owner.SetTimeout(reader.ReadUInt32());
			Owner.Hints = reader.ReadUInt32();
			Owner.SetDelay(reader.ReadUInt32());
			Owner.SetLabel(reader.ReadString());
			Owner.AssignOutputPath(reader.ReadString());
			Owner.SetRankValue(reader.ReadUInt32());
			// The raw UInt32 is cast straight to SyncState with no range check. C# allows any
			// underlying value here, so a number that matches no named member still becomes the
			// mode.
			Owner.SetMode((SyncState)reader.ReadUInt32());
		}

		/// <summary>
		/// Reports failure to the listener; the null check means a relay with no listener simply
		/// returns.
		/// </summary>
		internal void RaiseCompletedFalseA()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Reads the same twelve-value layout as ApplyFullSnapshot, so the reader ends at the same
		/// position. It routes the fourth value to height rather than stars, the sixth to Gems
		/// rather than the timeout, and the eleventh to the rank position.
		/// </summary>
		internal void ApplyPartialSnapshot(FileHelper.IFileReader reader)
		{
			Owner.SetLevel(reader.ReadInt32());
			Owner.Bitrate = reader.ReadUInt32();
			Owner.SetScore(reader.ReadUInt32());
			Owner.AssignHeight(reader.ReadUInt32());
			Owner.SetDepth(reader.ReadUInt32());
			Owner.Gems = reader.ReadUInt32();
			Owner.Hints = reader.ReadUInt32();
			Owner.SetDelay(reader.ReadUInt32());
			Owner.Label = reader.ReadString();
			Owner.SetOutputPath(reader.ReadString());
			Owner.SetRankPosition(reader.ReadUInt32());
			Owner.Mode = (SyncState)reader.ReadUInt32();
		}

		/// <summary>
		/// Same failure report as RaiseCompletedFalseA.
		/// </summary>
		internal void RaiseCompletedFalseB()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Same failure report as RaiseCompletedFalseA.
		/// </summary>
		internal void RaiseCompletedFalseC()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}
	}

	/// <summary>
	/// Binds a completion delegate and an owner host for one operation. Each Signal method invokes
	/// the delegate with a constant result, and each Apply method copies a four-value record into
	/// the owner.
	/// </summary>
	private sealed class ChannelClosure
	{
		/// <summary>
		/// May be left null; every Signal method checks it before invoking, so an unset delegate
		/// silently drops the result.
		/// </summary>
		internal Action<bool> Completed;

		/// <summary>
		/// Used without a null check by the Apply methods, so it must be set before any of them
		/// runs.
		/// </summary>
		internal ActivationHost Owner;

		/// <summary>
		/// Reads a string, a UInt32 and two strings, and stores them as user id, coins, avatar and
		/// guild. ApplyHeaderB, ApplyStatusA, ApplyDetailsA and every ApplyBody method in
		/// CallbackBinder read this same record shape. They differ only in which owner member
		/// receives each value.
		/// </summary>
		internal void ApplyHeaderA(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		/// <summary>
		/// Same record shape as ApplyHeaderA, but the leading string goes to the source path
		/// instead of the user id.
		/// </summary>
		internal void ApplyHeaderB(FileHelper.IFileReader reader)
		{
			Owner.AssignSourcePath(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.Avatar = reader.ReadString();
			Owner.SetGuild(reader.ReadString());
		}

		/// <summary>
		/// Reports success; the result is a constant and does not depend on any state.
		/// </summary>
		internal void SignalReadyTrueA()
		{
			if (Completed != null)
			{
				Completed(true);
			}
		}

		/// <summary>
		/// Reports false to the listener when one is set.
		/// </summary>
		internal void SignalReadyFalseA(FileHelper.FileError error)
		{
			if (Completed != null)
			{
				Completed(false);
			}
		}

		internal void SignalReadyFalseB(FileHelper.FileError error)
		{
			if (Completed != null)
			{
				Completed(false);
			}
		}

		/// <summary>
		/// Uses plain property assignments for all four fields, whereas the other readers go
		/// through owner setter methods.
		/// </summary>
		internal void ApplyStatusA(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.Coins = reader.ReadUInt32();
			Owner.Avatar = reader.ReadString();
			Owner.Guild = reader.ReadString();
		}

		internal void SignalReadyTrueB()
		{
			if (Completed != null)
			{
				Completed(true);
			}
		}

		/// <summary>
		/// Reports true to the listener when one is set.
		/// </summary>
		internal void SignalReadyTrueC(FileHelper.FileError error)
		{
			if (Completed != null)
			{
				Completed(true);
			}
		}

		internal void SignalReadyFalseC()
		{
			if (Completed != null)
			{
				Completed(false);
			}
		}

		internal void SignalReadyTrueD(FileHelper.FileError error)
		{
			if (Completed != null)
			{
				Completed(true);
			}
		}

		internal void SignalReadyTrueE()
		{
			if (Completed != null)
			{
				Completed(true);
			}
		}

		internal void SignalReadyFalseD()
		{
			if (Completed != null)
			{
				Completed(false);
			}
		}

		/// <summary>
		/// Coins go through SetCoinBalance; the other three values are assigned directly.
		/// </summary>
		internal void ApplyDetailsA(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.Avatar = reader.ReadString();
			Owner.Guild = reader.ReadString();
		}

		internal void SignalReadyTrueF()
		{
			if (Completed != null)
			{
				Completed(true);
			}
		}

		/// <summary>
		/// Reports false to the listener when one is set.
		/// </summary>
		internal void SignalReadyFalseE(FileHelper.FileError error)
		{
			if (Completed != null)
			{
				Completed(false);
			}
		}
	}

	private sealed partial class CallbackBinder
	{
		/// <summary>
		/// Completion delegate that may be null. The Signal methods skip it when it is null, and
		/// the ForwardHandler methods choose which owner operation to start depending on whether it
		/// is set.
		/// </summary>
		internal Action<bool> Callback;

		/// <summary>
		/// Must be assigned before any Apply or ForwardHandler call, since neither kind checks it.
		/// </summary>
		internal ActivationHost Owner;

		internal void SignalFalseA(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Reads the shared four-value record (string, UInt32, string, string) into user id, coin
		/// balance, avatar URL and guild name.
		/// </summary>
		internal void ApplyBodyA(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.SetAvatarUrl(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		internal void SignalFalseB(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// When a listener exists, it is handed to BeginIndexLoad so that the load reports to the
		/// same caller. With no listener, BeginIndexCheck starts instead with a null callback.
		/// </summary>
		internal void ForwardHandlerA()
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

		/// <summary>
		/// Same record layout; the avatar string goes through SetAvatarPath.
		/// </summary>
		internal void ApplyBodyB(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.Coins = reader.ReadUInt32();
			Owner.SetAvatarPath(reader.ReadString());
			Owner.Guild = reader.ReadString();
		}

		internal void SignalFalseC(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// The leading string becomes the source path rather than the user id.
		/// </summary>
		internal void ApplyBodyC(FileHelper.IFileReader reader)
		{
			Owner.SetSourcePath(reader.ReadString());
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatar(reader.ReadString());
			Owner.SetGuild(reader.ReadString());
		}

		internal void SignalTrueA(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalTrueB(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalFalseD(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// With a listener, BeginIndexSync receives it; without one, BeginIndexLoad runs with null.
		/// </summary>
		internal void ForwardHandlerB()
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

		/// <summary>
		/// With a listener, BeginIndexCheck receives it; without one, UploadLevels runs with null.
		/// </summary>
		internal void ForwardHandlerC()
		{
			if (Callback != null)
			{
				Owner.BeginIndexCheck(Callback);
			}
			else
			{
				Owner.UploadLevels(null);
			}
		}

		/// <summary>
		/// Both branches call BeginIndexLoad. In the else branch Callback is null, so passing null
		/// equals passing Callback, and the method behaves like a single BeginIndexLoad(Callback)
		/// call.
		/// </summary>
		internal void ForwardHandlerD()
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

		internal void SignalTrueC(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void ApplyBodyD(FileHelper.IFileReader reader)
		{
			Owner.SetSourcePath(reader.ReadString());
			Owner.SetCoins(reader.ReadUInt32());
			Owner.Avatar = reader.ReadString();
			Owner.SetGuild(reader.ReadString());
		}

		internal void ApplyBodyE(FileHelper.IFileReader reader)
		{
			Owner.SetSourcePath(reader.ReadString());
			// Coins go through ApplyCoins, which is used only here among the readers.
			Owner.ApplyCoins(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.SetGuild(reader.ReadString());
		}

		internal void SignalFalseE(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// With a listener, BeginIndexCheck receives it; without one, BeginIndexSync runs with
		/// null.
		/// </summary>
		internal void ForwardHandlerE()
		{
			if (Callback != null)
			{
				Owner.BeginIndexCheck(Callback);
			}
			else
			{
				Owner.BeginIndexSync(null);
			}
		}

		internal void SignalFalseF(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void ApplyBodyF(FileHelper.IFileReader reader)
		{
			Owner.AssignSourcePath(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.Guild = reader.ReadString();
		}

		internal void ApplyBodyG(FileHelper.IFileReader reader)
		{
			Owner.SetUserId(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.Avatar = reader.ReadString();
			Owner.Guild = reader.ReadString();
		}

		/// <summary>
		/// Both branches call UploadLevels with the current Callback value, null included, so the
		/// result is the same as one unconditional call.
		/// </summary>
		internal void ForwardHandlerF()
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

		internal void ApplyBodyH(FileHelper.IFileReader reader)
		{
			Owner.AssignSourcePath(reader.ReadString());
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatarUrl(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		internal void SignalTrueD(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void ApplyBodyI(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.Coins = reader.ReadUInt32();
			Owner.Avatar = reader.ReadString();
			Owner.Guild = reader.ReadString();
		}

		/// <summary>
		/// With a listener, BeginIndexCheck receives it; without one, BeginIndexLoad runs with
		/// null.
		/// </summary>
		internal void ForwardHandlerG()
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

		internal void ApplyBodyJ(FileHelper.IFileReader reader)
		{
			Owner.SetSourcePath(reader.ReadString());
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.Guild = reader.ReadString();
		}

		internal void SignalFalseG(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void ApplyBodyK(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatar(reader.ReadString());
			Owner.SetGuild(reader.ReadString());
		}

		internal void ApplyBodyL(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatarUrl(reader.ReadString());
			Owner.SetGuild(reader.ReadString());
		}

		internal void ApplyBodyM(FileHelper.IFileReader reader)
		{
			Owner.SetUserId(reader.ReadString());
			// Coins go through SetCoinsFromServer, used only here; the other three values use
			// setter methods.
			Owner.SetCoinsFromServer(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		internal void ApplyBodyN(FileHelper.IFileReader reader)
		{
			Owner.SetUserId(reader.ReadString());
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatarUrl(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		/// <summary>
		/// Equivalent to an unconditional BeginIndexLoad(Callback), because the else branch runs
		/// only when Callback is null.
		/// </summary>
		internal void ForwardHandlerH()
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

		internal void SignalFalseH(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void ApplyBodyO(FileHelper.IFileReader reader)
		{
			Owner.AssignSourcePath(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		internal void SignalTrueE(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void ApplyBodyP(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoins(reader.ReadUInt32());
			Owner.Avatar = reader.ReadString();
			Owner.SetGuildName(reader.ReadString());
		}

		/// <summary>
		/// With a listener, UploadLevels receives it; without one, BeginIndexLoad runs with null.
		/// </summary>
		internal void ForwardHandlerI()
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

		/// <summary>
		/// With a listener, UploadLevels receives it; without one, BeginIndexCheck runs with null.
		/// </summary>
		internal void ForwardHandlerJ()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.BeginIndexCheck(null);
			}
		}

		internal void ApplyBodyQ(FileHelper.IFileReader reader)
		{
			Owner.SetUserId(reader.ReadString());
			Owner.Coins = reader.ReadUInt32();
			Owner.Avatar = reader.ReadString();
			Owner.SetGuild(reader.ReadString());
		}

		internal void ApplyBodyR(FileHelper.IFileReader reader)
		{
			Owner.AssignSourcePath(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.Avatar = reader.ReadString();
			Owner.Guild = reader.ReadString();
		}

		/// <summary>
		/// With a listener, UploadLevels receives it; without one, BeginIndexSync runs with null.
		/// </summary>
		internal void ForwardHandlerK()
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

		internal void SignalFalseI(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Every field goes through a setter method, and the leading string becomes the source
		/// path.
		/// </summary>
		internal void ApplyBodyS(FileHelper.IFileReader reader)
		{
			Owner.AssignSourcePath(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		internal void SignalTrueF(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalFalseJ(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void SignalTrueG(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalFalseK(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Reads the same four-value layout; the source path, coins, avatar URL and guild name all
		/// go through setters.
		/// </summary>
		internal void ApplyBodyT(FileHelper.IFileReader reader)
		{
			Owner.SetSourcePath(reader.ReadString());
			Owner.SetCoins(reader.ReadUInt32());
			Owner.SetAvatarUrl(reader.ReadString());
			Owner.SetGuildName(reader.ReadString());
		}

		internal void SignalTrueH(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalFalseL(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		/// <summary>
		/// Coins are assigned directly; the other three values use setter methods.
		/// </summary>
		internal void ApplyBodyU(FileHelper.IFileReader reader)
		{
			Owner.SetUserId(reader.ReadString());
			Owner.Coins = reader.ReadUInt32();
			Owner.SetAvatarUrl(reader.ReadString());
			Owner.SetGuild(reader.ReadString());
		}

		internal void ApplyBodyV(FileHelper.IFileReader reader)
		{
			Owner.AssignSourcePath(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.SetGuild(reader.ReadString());
		}

		internal void SignalTrueI(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		/// <summary>
		/// With a listener, UploadLevels receives it; without one, BeginIndexCheck runs with null.
		/// </summary>
		internal void ForwardHandlerL()
		{
			if (Callback != null)
			{
				Owner.UploadLevels(Callback);
			}
			else
			{
				Owner.BeginIndexCheck(null);
			}
		}

		internal void ApplyBodyW(FileHelper.IFileReader reader)
		{
			Owner.UserId = reader.ReadString();
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.Avatar = reader.ReadString();
			Owner.SetGuildName(reader.ReadString());
		}

		/// <summary>
		/// Reads the last record variant, which sends the avatar string to SetAvatarPath and
		/// assigns Guild directly.
		/// </summary>
		internal void ApplyBodyX(FileHelper.IFileReader reader)
		{
			Owner.SetUserId(reader.ReadString());
			Owner.SetCoinBalance(reader.ReadUInt32());
			Owner.SetAvatarPath(reader.ReadString());
			Owner.Guild = reader.ReadString();
		}
	}
}
