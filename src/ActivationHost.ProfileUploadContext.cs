/*
 * Two helper classes nested in ActivationHost. Each holds a reference to the host and a callback
 * that takes a bool. The Signal methods report a fixed flag to that callback: the Activated
 * methods send true and the Deactivated methods send false. The FromArgs variants accept a
 * FileHelper.FileError, but the flag they send does not depend on it. The Write methods read two
 * values from Owner and pass them to Write16 on the given writer, always in the same fixed order.
 */
using UnityEngine;

public partial class ActivationHost
{
	private sealed partial class ProfileUploadContext
	{
		/// <summary>
		/// Receives true from the Activated methods and false from the Deactivated methods. It may
		/// stay null: every Signal method in this class checks for null first, so an unset callback
		/// means the signal is dropped instead of throwing.
		/// </summary>
		internal System.Action<bool> StateChanged;

		/// <summary>
		/// The host whose values the Write methods read. Nothing here checks it for null, so it
		/// must be assigned before any Write method runs, or the first Owner access throws a
		/// NullReferenceException. The Signal methods never touch it, so they work without it.
		/// </summary>
		internal ActivationHost Owner;

		/// <summary>
		/// Sends false. It matches SignalDeactivated2 through SignalDeactivated15, which also take
		/// no argument, so a caller can use any of them and get the same result.
		/// </summary>
		internal void SignalDeactivated()
		{
			// An unset callback is allowed. Without this check, signalling before StateChanged is
			// assigned would throw a NullReferenceException.
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		/// <summary>
		/// Writes the host description first and the Notes property second. Both come from Owner at
		/// call time, so the output reflects whatever the host holds when the writer is handed in,
		/// not when this context was created.
		/// </summary>
		internal void WriteKeyAndValue(FileHelper.IFileWriter writer)
		{
			// Written first. Swapping these two lines changes the order in which the writer
			// receives the values.
			writer.Write16(Owner.GetDescription());
			writer.Write16(Owner.Notes);
		}

		/// <summary>
		/// Writes the Locale property, then the result of GetCountry(). WriteNameAndTotal2 through
		/// WriteNameAndTotal6 perform the same two writes in the same order.
		/// </summary>
		internal void WriteNameAndTotal(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetCountry());
		}

		/// <summary>
		/// Sends true for any error value it is given. The same holds for every
		/// SignalActivatedFromArgs variant in this class.
		/// </summary>
		internal void SignalActivatedFromArgs(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivated()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		/// <summary>
		/// Sends false for any error value. This is the same outcome as the parameterless
		/// SignalDeactivated methods, differing only in signature.
		/// </summary>
		internal void SignalDeactivatedFromArgs(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivated2()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivated3()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivated4()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		/// <summary>
		/// Locale is read through the property here and Notes through the property as well.
		/// WriteNameAndValue2 through WriteNameAndValue5 repeat these exact writes.
		/// </summary>
		internal void WriteNameAndValue(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.Notes);
		}

		internal void SignalDeactivated2()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivatedFromArgs2(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivated5()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void WriteNameAndValue2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.Notes);
		}

		internal void SignalActivatedFromArgs3(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivatedFromArgs4(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivated6()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalDeactivatedFromArgs2(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivated3()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivated7()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		/// <summary>
		/// Reads the locale through the GetLocale() method rather than the Locale property used by
		/// the Name variants, then writes the Notes property. WriteCountAndValue2 through
		/// WriteCountAndValue6 match it.
		/// </summary>
		internal void WriteCountAndValue(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.Notes);
		}

		internal void SignalDeactivatedFromArgs3(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivatedFromArgs4(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivated4()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void WriteNameAndValue3(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.Notes);
		}

		/// <summary>
		/// Same first value as WriteKeyAndValue, but the second comes from GetNotes() instead of
		/// the Notes property. Keep this in mind if those two ever differ on the host.
		/// </summary>
		internal void WriteKeyAndLabel(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetDescription());
			writer.Write16(Owner.GetNotes());
		}

		/// <summary>
		/// Starts with GetLocaleName() rather than Locale or GetLocale(), then writes GetNotes().
		/// WriteTitleAndLabel2 does the same.
		/// </summary>
		internal void WriteTitleAndLabel(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocaleName());
			writer.Write16(Owner.GetNotes());
		}

		internal void SignalDeactivated5()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivatedFromArgs5(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		/// <summary>
		/// Pairs the Locale property with GetNotes(). WriteNameAndLabel2, WriteNameAndLabel3 and
		/// WriteNameAndLabel4 perform identical writes.
		/// </summary>
		internal void WriteNameAndLabel(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetNotes());
		}

		/// <summary>
		/// Writes GetLocaleName() and then GetCountry(). WriteTitleAndTotal2 and
		/// WriteTitleAndTotal3 repeat it.
		/// </summary>
		internal void WriteTitleAndTotal(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocaleName());
			writer.Write16(Owner.GetCountry());
		}

		internal void SignalDeactivated6()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivatedFromArgs6(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivated8()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		/// <summary>
		/// Writes GetLocaleName() followed by the Notes property. WriteTitleAndValue2 is identical.
		/// </summary>
		internal void WriteTitleAndValue(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocaleName());
			writer.Write16(Owner.Notes);
		}

		internal void SignalActivatedFromArgs5(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalDeactivatedFromArgs7(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivatedFromArgs8(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivatedFromArgs9(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivated9()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivatedFromArgs6(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void WriteNameAndValue4(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.Notes);
		}

		internal void WriteNameAndLabel2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetNotes());
		}

		internal void SignalDeactivated7()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivated10()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalDeactivatedFromArgs10(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivatedFromArgs11(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivatedFromArgs7(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivatedFromArgs8(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivatedFromArgs9(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalDeactivatedFromArgs12(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivatedFromArgs10(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void WriteTitleAndTotal2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocaleName());
			writer.Write16(Owner.GetCountry());
		}

		internal void SignalActivated11()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		/// <summary>
		/// Uses GetLocale() with GetCountry(). It is the method-based counterpart of
		/// WriteNameAndTotal, which uses the Locale property. WriteCountAndTotal2 matches it.
		/// </summary>
		internal void WriteCountAndTotal(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.GetCountry());
		}

		internal void WriteTitleAndTotal3(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocaleName());
			writer.Write16(Owner.GetCountry());
		}

		internal void SignalDeactivated8()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void WriteNameAndLabel3(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetNotes());
		}

		/// <summary>
		/// Leaves StateChanged and Owner at null. The creator assigns them afterwards, and Owner
		/// must be set before any Write method is used.
		/// </summary>
		public ProfileUploadContext()
		{
		}

		internal void WriteCountAndValue2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.Notes);
		}

		internal void SignalDeactivated9()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivated12()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void WriteCountAndValue3(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.Notes);
		}

		internal void WriteNameAndTotal2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetCountry());
		}

		internal void SignalDeactivatedFromArgs13(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivated10()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void WriteCountAndValue4(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.Notes);
		}

		internal void SignalDeactivated11()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivatedFromArgs14(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivated12()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivated13()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalDeactivatedFromArgs15(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void WriteCountAndValue5(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.Notes);
		}

		internal void SignalDeactivated13()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivatedFromArgs11(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void WriteNameAndTotal3(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetCountry());
		}

		/// <summary>
		/// Both values come from methods: GetLocale() first, then GetNotes(). WriteCountAndLabel2
		/// writes the same pair.
		/// </summary>
		internal void WriteCountAndLabel(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.GetNotes());
		}

		internal void WriteCountAndLabel2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.GetNotes());
		}

		internal void SignalActivated14()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivatedFromArgs12(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalDeactivatedFromArgs16(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void WriteCountAndValue6(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.Notes);
		}

		internal void SignalDeactivatedFromArgs17(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void WriteNameAndTotal4(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetCountry());
		}

		internal void WriteNameAndTotal5(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetCountry());
		}

		internal void SignalDeactivated14()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivatedFromArgs18(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalDeactivated15()
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void SignalActivated15()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivatedFromArgs13(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalDeactivatedFromArgs19(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		internal void WriteNameAndLabel4(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetNotes());
		}

		internal void SignalActivated16()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalActivatedFromArgs14(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		/// <summary>
		/// Same two writes as WriteKeyAndValue: GetDescription(), then the Notes property.
		/// </summary>
		internal void WriteKeyAndValue2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetDescription());
			writer.Write16(Owner.Notes);
		}

		internal void SignalActivatedFromArgs15(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void WriteTitleAndValue2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocaleName());
			writer.Write16(Owner.Notes);
		}

		internal void WriteNameAndValue5(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.Notes);
		}

		internal void SignalActivated17()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void WriteCountAndTotal2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocale());
			writer.Write16(Owner.GetCountry());
		}

		internal void WriteNameAndTotal6(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Locale);
			writer.Write16(Owner.GetCountry());
		}

		internal void SignalActivated18()
		{
			if (StateChanged != null)
			{
				StateChanged(true);
			}
		}

		internal void SignalDeactivatedFromArgs20(FileHelper.FileError error)
		{
			if (StateChanged != null)
			{
				StateChanged(false);
			}
		}

		/// <summary>
		/// Repeats WriteTitleAndLabel: GetLocaleName() first, GetNotes() second.
		/// </summary>
		internal void WriteTitleAndLabel2(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetLocaleName());
			writer.Write16(Owner.GetNotes());
		}
	}

	private sealed partial class ActivationBinder
	{
		/// <summary>
		/// This class's counterpart of StateChanged. It may be null, and each Signal method here
		/// checks it before invoking, so nothing is reported until it is assigned.
		/// </summary>
		internal System.Action<bool> Callback;

		/// <summary>
		/// Source of the values for the three Write methods in this class. Like the other Owner
		/// field, it is used without a null check.
		/// </summary>
		internal ActivationHost Owner;

		/// <summary>
		/// Sends true whatever FileError is passed. All ActivationBinder FromArgs methods follow
		/// their names in the same way: Activated sends true and Deactivated sends false.
		/// </summary>
		internal void SignalActivatedFromArgs(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalDeactivatedFromArgs(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void SignalDeactivated()
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void SignalActivatedFromArgs2(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalActivated()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalActivatedFromArgs3(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalDeactivatedFromArgs2(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void SignalActivatedFromArgs4(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalActivated2()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		/// <summary>
		/// Writes the result of ReadCodecName() and then the Format property. Format is also the
		/// second value in WriteLabelAndValue.
		/// </summary>
		internal void WriteCodeAndValue(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.ReadCodecName());
			writer.Write16(Owner.Format);
		}

		internal void SignalActivated3()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalActivated4()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalActivatedFromArgs5(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalActivatedFromArgs6(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		/// <summary>
		/// Writes the Email property followed by Format. The email is read through the property
		/// here, whereas WriteIdAndSignature calls GetEmail().
		/// </summary>
		internal void WriteLabelAndValue(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.Email);
			writer.Write16(Owner.Format);
		}

		internal void SignalActivatedFromArgs7(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		internal void SignalDeactivatedFromArgs3(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}

		internal void SignalActivated5()
		{
			if (Callback != null)
			{
				Callback(true);
			}
		}

		/// <summary>
		/// Writes GetEmail() first and GetSessionId() second. Both are fetched from Owner at the
		/// moment of the call.
		/// </summary>
		internal void WriteIdAndSignature(FileHelper.IFileWriter writer)
		{
			writer.Write16(Owner.GetEmail());
			writer.Write16(Owner.GetSessionId());
		}

		/// <summary>
		/// Sends false. Like the other Deactivated variants, it does nothing when Callback is
		/// unset.
		/// </summary>
		internal void SignalDeactivatedFromArgs4(FileHelper.FileError error)
		{
			if (Callback != null)
			{
				Callback(false);
			}
		}
	}
}
