/*
 * Gives ActivationHost's nested CallbackRelay two kinds of handler: loaders that copy one
 * fixed-shape record from a FileHelper.IFileReader into Owner, and outcome handlers that reduce a
 * file operation to a single bool passed to Callback. Every loader reads, in this order, one
 * signed 32-bit integer, seven unsigned 32-bit integers, two strings, one more unsigned integer
 * and a final unsigned integer cast to SyncState. The loaders differ only in which Owner members
 * receive each value. All handlers share Callback and skip it when it is null. Values are taken
 * strictly in call order, so the reader must sit at the start of a record when a loader begins.
 */
using UnityEngine;

public partial class ActivationHost
{
    private sealed partial class CallbackRelay
    {
        /// <summary>
        /// Reports failure to Callback. The FileError argument plays no part in the result, so
        /// every error kind produces false.
        /// </summary>
        internal void OnFailureNoticeA(FileHelper.FileError error)
        {
            // Callback may be unset. Invoking a null delegate would throw NullReferenceException,
            // so this guard turns a missing callback into a silent no-op.
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Behaves exactly like OnFailureNoticeA: any error delivered here reaches Callback as
        /// false.
        /// </summary>
        internal void OnFailureNoticeB(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Another failure entry point with the same null guard and the same false result.
        /// </summary>
        internal void OnFailureNoticeC(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Reads twelve values into Owner. The order of the reads is the record layout: moving or
        /// removing one line shifts every later value into the wrong member, and the two string
        /// reads would then land on integer data. If any read or assignment throws, the remaining
        /// lines do not run and Owner is left partly updated.
        /// </summary>
        internal void LoadFullAccountRecord(FileHelper.IFileReader reader)
        {
            // The only signed field in the record. It is read with ReadInt32, while every other
            // numeric field uses ReadUInt32.
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.Bitrate = reader.ReadUInt32();
            this.Owner.AssignWidth(reader.ReadUInt32());
            this.Owner.SetHeight(reader.ReadUInt32());
            this.Owner.Energy = reader.ReadUInt32();
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.AssignOffset(reader.ReadUInt32());
            this.Owner.SetDelay(reader.ReadUInt32());
            // Both strings sit between the seventh and eighth numeric values. Label takes the
            // first and SetOutputPath the second.
            this.Owner.Label = reader.ReadString();
            this.Owner.SetOutputPath(reader.ReadString());
            this.Owner.SetRankValue(reader.ReadUInt32());
            // The last value is read as an unsigned integer and then cast. If SyncState is an
            // enum, the cast does not check membership, so a stored 7 becomes (SyncState)7 even
            // when no member has that value.
            this.Owner.SetMode(((SyncState) reader.ReadUInt32()));
        }

        /// <summary>
        /// Reports success without taking any argument, unlike the notice handlers that receive a
        /// FileError.
        /// </summary>
        internal void RaiseSuccessA()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Passes true to Callback whatever FileError value arrives.
        /// </summary>
        internal void OnSuccessNoticeA(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Uses the same slot order as LoadFullAccountRecord, but slot two goes to SetXp instead of
        /// Bitrate, and slot eight goes to Shields instead of SetDelay. Which member receives a
        /// slot depends only on which loader runs.
        /// </summary>
        internal void LoadAccountWithLimits(FileHelper.IFileReader reader)
        {
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.SetXp(reader.ReadUInt32());
            this.Owner.SetWidthValue(reader.ReadUInt32());
            this.Owner.SetHeight(reader.ReadUInt32());
            this.Owner.Energy = reader.ReadUInt32();
            this.Owner.SetTimeout(reader.ReadUInt32());
            this.Owner.SetOffset(reader.ReadUInt32());
            this.Owner.Shields = reader.ReadUInt32();
            this.Owner.Label = reader.ReadString();
            this.Owner.SetRegion(reader.ReadString());
            this.Owner.AssignChannels(reader.ReadUInt32());
            // Mode is assigned directly here, while some loaders pass the same twelfth value
            // through SetMode.
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Parameterless failure signal that sends false when Callback is set.
        /// </summary>
        internal void RaiseFailureA()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Slot three goes to the Score property here. Other loaders route the same slot through
        /// SetScore, SetScoreFromServer or one of the width setters.
        /// </summary>
        internal void LoadAccountWithBalance(FileHelper.IFileReader reader)
        {
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.SetBitrate(reader.ReadUInt32());
            this.Owner.Score = reader.ReadUInt32();
            this.Owner.AssignHeight(reader.ReadUInt32());
            this.Owner.AssignDepth(reader.ReadUInt32());
            this.Owner.SetTimeout(reader.ReadUInt32());
            this.Owner.AssignOffset(reader.ReadUInt32());
            this.Owner.SetDelay(reader.ReadUInt32());
            this.Owner.SetLabel(reader.ReadString());
            this.Owner.SetOutputPath(reader.ReadString());
            this.Owner.SetChannels(reader.ReadUInt32());
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Failure notice that disregards the error detail and reports false.
        /// </summary>
        internal void OnFailureNoticeD(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Slots six to eight go to Gems, Hints and Shields here, and the eleventh slot goes to
        /// SetRank.
        /// </summary>
        internal void LoadAccountWithContacts(FileHelper.IFileReader reader)
        {
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.SetXp(reader.ReadUInt32());
            this.Owner.SetWidth(reader.ReadUInt32());
            this.Owner.AssignHeight(reader.ReadUInt32());
            this.Owner.SetDepth(reader.ReadUInt32());
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.Hints = reader.ReadUInt32();
            this.Owner.Shields = reader.ReadUInt32();
            this.Owner.SetLabel(reader.ReadString());
            this.Owner.SetRegion(reader.ReadString());
            this.Owner.SetRank(reader.ReadUInt32());
            this.Owner.SetMode(((SyncState) reader.ReadUInt32()));
        }

        /// <summary>
        /// Slot three is passed to SetScoreFromServer, and the two strings go to SetLabel and
        /// AssignOutputPath.
        /// </summary>
        internal void LoadAccountWithHistory(FileHelper.IFileReader reader)
        {
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.SetXp(reader.ReadUInt32());
            this.Owner.SetScoreFromServer(reader.ReadUInt32());
            this.Owner.SetHeight(reader.ReadUInt32());
            this.Owner.AssignDepth(reader.ReadUInt32());
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.SetOffset(reader.ReadUInt32());
            this.Owner.SetDelay(reader.ReadUInt32());
            this.Owner.SetLabel(reader.ReadString());
            this.Owner.AssignOutputPath(reader.ReadString());
            this.Owner.SetRank(reader.ReadUInt32());
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Sends false. No error value is involved in this path.
        /// </summary>
        internal void RaiseFailureB()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// The first read goes through SetLevel. Compare LoadCompactAccountRecord, where the same
        /// first slot is stored in Parallelism.
        /// </summary>
        internal void LoadAccountWithAddress(FileHelper.IFileReader reader)
        {
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.Bitrate = reader.ReadUInt32();
            this.Owner.AssignWidth(reader.ReadUInt32());
            this.Owner.AssignHeight(reader.ReadUInt32());
            this.Owner.Energy = reader.ReadUInt32();
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.SetOffset(reader.ReadUInt32());
            this.Owner.Shields = reader.ReadUInt32();
            this.Owner.SetLabel(reader.ReadString());
            this.Owner.StoreOutputPath(reader.ReadString());
            this.Owner.SetRank(reader.ReadUInt32());
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Begins the group of loaders that assign the leading signed value to Parallelism instead
        /// of passing it to SetLevel.
        /// </summary>
        internal void LoadCompactAccountRecord(FileHelper.IFileReader reader)
        {
            this.Owner.Parallelism = reader.ReadInt32();
            this.Owner.Bitrate = reader.ReadUInt32();
            this.Owner.AssignWidth(reader.ReadUInt32());
            this.Owner.Stars = reader.ReadUInt32();
            this.Owner.SetDepth(reader.ReadUInt32());
            this.Owner.SetTimeout(reader.ReadUInt32());
            this.Owner.Hints = reader.ReadUInt32();
            this.Owner.SetShields(reader.ReadUInt32());
            this.Owner.SetLabel(reader.ReadString());
            // Here the second string is passed to AssignOutputName rather than to an output-path
            // setter.
            this.Owner.AssignOutputName(reader.ReadString());
            this.Owner.Channels = reader.ReadUInt32();
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Failure notice: Callback receives false regardless of the error passed in.
        /// </summary>
        internal void OnFailureNoticeE(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Same outcome as the other failure notices. When Callback is null, nothing happens.
        /// </summary>
        internal void OnFailureNoticeF(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Puts slot three through SetScore and slot eleven through AssignChannels. The remaining
        /// slots follow the shared layout.
        /// </summary>
        internal void LoadAccountWithPermissions(FileHelper.IFileReader reader)
        {
            this.Owner.Parallelism = reader.ReadInt32();
            this.Owner.SetBitrate(reader.ReadUInt32());
            this.Owner.SetScore(reader.ReadUInt32());
            this.Owner.SetHeight(reader.ReadUInt32());
            this.Owner.Energy = reader.ReadUInt32();
            this.Owner.SetTimeout(reader.ReadUInt32());
            this.Owner.AssignOffset(reader.ReadUInt32());
            this.Owner.Shields = reader.ReadUInt32();
            this.Owner.SetLabel(reader.ReadString());
            this.Owner.AssignOutputName(reader.ReadString());
            this.Owner.AssignChannels(reader.ReadUInt32());
            this.Owner.SetMode(((SyncState) reader.ReadUInt32()));
        }

        /// <summary>
        /// Slot eight goes to SetShieldCount. Other loaders use the Shields property or SetShields
        /// for that position.
        /// </summary>
        internal void LoadAccountWithPreferences(FileHelper.IFileReader reader)
        {
            this.Owner.Parallelism = reader.ReadInt32();
            this.Owner.Bitrate = reader.ReadUInt32();
            this.Owner.SetWidthValue(reader.ReadUInt32());
            this.Owner.Stars = reader.ReadUInt32();
            this.Owner.SetDepth(reader.ReadUInt32());
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.SetOffset(reader.ReadUInt32());
            this.Owner.SetShieldCount(reader.ReadUInt32());
            this.Owner.SetLabel(reader.ReadString());
            this.Owner.AssignOutputName(reader.ReadString());
            this.Owner.AssignChannels(reader.ReadUInt32());
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Failure notice with the usual null guard and false result.
        /// </summary>
        internal void OnFailureNoticeG(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Success path even though it receives a FileError parameter: Callback gets true.
        /// </summary>
        internal void OnSuccessNoticeB(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Parameterless success signal. It reports true when Callback is set.
        /// </summary>
        internal void RaiseSuccessB()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Reports false to Callback and does not examine the error.
        /// </summary>
        internal void OnFailureNoticeH(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Reports true to Callback whatever error value it is given.
        /// </summary>
        internal void OnSuccessNoticeC(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Failure notice: sends false when Callback is set.
        /// </summary>
        internal void OnFailureNoticeI(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Every numeric slot goes through a setter method, while both strings are assigned
        /// straight to the Label and Region properties.
        /// </summary>
        internal void LoadAccountWithSettings(FileHelper.IFileReader reader)
        {
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.SetXp(reader.ReadUInt32());
            this.Owner.SetScoreFromServer(reader.ReadUInt32());
            this.Owner.SetHeight(reader.ReadUInt32());
            this.Owner.SetDepth(reader.ReadUInt32());
            this.Owner.SetTimeout(reader.ReadUInt32());
            this.Owner.SetOffset(reader.ReadUInt32());
            this.Owner.SetDelay(reader.ReadUInt32());
            this.Owner.Label = reader.ReadString();
            this.Owner.Region = reader.ReadString();
            this.Owner.SetRankValue(reader.ReadUInt32());
            this.Owner.SetMode(((SyncState) reader.ReadUInt32()));
        }

        /// <summary>
        /// Assigns every slot directly to an Owner property, with no setter calls. The read order
        /// still follows the shared layout, so the twelve assignments must stay in this sequence.
        /// </summary>
        internal void LoadExtendedAccountRecord(FileHelper.IFileReader reader)
        {
            this.Owner.Parallelism = reader.ReadInt32();
            this.Owner.Bitrate = reader.ReadUInt32();
            this.Owner.Score = reader.ReadUInt32();
            this.Owner.Stars = reader.ReadUInt32();
            this.Owner.Energy = reader.ReadUInt32();
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.Hints = reader.ReadUInt32();
            this.Owner.Shields = reader.ReadUInt32();
            this.Owner.Label = reader.ReadString();
            this.Owner.Region = reader.ReadString();
            this.Owner.Channels = reader.ReadUInt32();
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Mixes property assignments and setter calls. Slot eight goes to SetDelay and slot eleven
        /// to AssignChannels.
        /// </summary>
        internal void LoadAccountWithLimitsAndDates(FileHelper.IFileReader reader)
        {
            this.Owner.Parallelism = reader.ReadInt32();
            this.Owner.Bitrate = reader.ReadUInt32();
            this.Owner.Score = reader.ReadUInt32();
            this.Owner.SetHeight(reader.ReadUInt32());
            this.Owner.Energy = reader.ReadUInt32();
            this.Owner.SetTimeout(reader.ReadUInt32());
            this.Owner.SetOffset(reader.ReadUInt32());
            this.Owner.SetDelay(reader.ReadUInt32());
            this.Owner.SetLabel(reader.ReadString());
            this.Owner.SetRegion(reader.ReadString());
            this.Owner.AssignChannels(reader.ReadUInt32());
            this.Owner.SetMode(((SyncState) reader.ReadUInt32()));
        }

        /// <summary>
        /// Parameterless success signal, guarded against a null Callback.
        /// </summary>
        internal void RaiseSuccessC()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Slot four reaches SetStars here, while several other loaders assign the Stars property
        /// for the same position.
        /// </summary>
        internal void LoadAccountWithBilling(FileHelper.IFileReader reader)
        {
            this.Owner.Parallelism = reader.ReadInt32();
            this.Owner.Bitrate = reader.ReadUInt32();
            this.Owner.SetScoreFromServer(reader.ReadUInt32());
            this.Owner.SetStars(reader.ReadUInt32());
            this.Owner.Energy = reader.ReadUInt32();
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.Hints = reader.ReadUInt32();
            this.Owner.SetDelay(reader.ReadUInt32());
            this.Owner.Label = reader.ReadString();
            this.Owner.AssignOutputPath(reader.ReadString());
            this.Owner.Channels = reader.ReadUInt32();
            this.Owner.SetMode(((SyncState) reader.ReadUInt32()));
        }

        /// <summary>
        /// Sends true when Callback is set. It takes no argument.
        /// </summary>
        internal void RaiseSuccessD()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Failure notice. The error is not consulted, and the result is always false.
        /// </summary>
        internal void OnFailureNoticeJ(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// The final two numeric slots go to SetRankValue and SetMode, and the second string goes
        /// to StoreOutputPath.
        /// </summary>
        internal void LoadAccountWithAudit(FileHelper.IFileReader reader)
        {
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.SetBitrate(reader.ReadUInt32());
            this.Owner.Score = reader.ReadUInt32();
            this.Owner.AssignHeight(reader.ReadUInt32());
            this.Owner.Energy = reader.ReadUInt32();
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.Hints = reader.ReadUInt32();
            this.Owner.SetShieldCount(reader.ReadUInt32());
            this.Owner.Label = reader.ReadString();
            this.Owner.StoreOutputPath(reader.ReadString());
            this.Owner.SetRankValue(reader.ReadUInt32());
            this.Owner.SetMode(((SyncState) reader.ReadUInt32()));
        }

        /// <summary>
        /// Parameterless failure signal that sends false.
        /// </summary>
        internal void RaiseFailureC()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Parameterless success signal that sends true.
        /// </summary>
        internal void RaiseSuccessE()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Sends false when Callback is set and does nothing otherwise.
        /// </summary>
        internal void RaiseFailureD()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Sends true when Callback is set and does nothing otherwise.
        /// </summary>
        internal void RaiseSuccessF()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Treated as success whatever FileError arrives: Callback receives true.
        /// </summary>
        internal void OnSuccessNoticeD(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Parameterless failure signal with the same null guard as the rest.
        /// </summary>
        internal void RaiseFailureE()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// Parameterless success signal with the same null guard as the rest.
        /// </summary>
        internal void RaiseSuccessG()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Slot eleven is passed to SetRankPosition, alongside the SetRank and SetRankValue setters
        /// that other loaders use for that slot.
        /// </summary>
        internal void LoadAccountWithGroups(FileHelper.IFileReader reader)
        {
            this.Owner.SetLevel(reader.ReadInt32());
            this.Owner.SetBitrate(reader.ReadUInt32());
            this.Owner.SetScoreFromServer(reader.ReadUInt32());
            this.Owner.Stars = reader.ReadUInt32();
            this.Owner.SetDepth(reader.ReadUInt32());
            this.Owner.SetTimeout(reader.ReadUInt32());
            this.Owner.Hints = reader.ReadUInt32();
            this.Owner.SetDelay(reader.ReadUInt32());
            this.Owner.Label = reader.ReadString();
            this.Owner.SetOutputPath(reader.ReadString());
            this.Owner.SetRankPosition(reader.ReadUInt32());
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Success notice: true reaches Callback regardless of the error argument.
        /// </summary>
        internal void OnSuccessNoticeE(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Matches LoadAccountWithGroups in its last two numeric slots, but assigns the first value
        /// to Parallelism and slot two to SetXp.
        /// </summary>
        internal void LoadAccountWithRoles(FileHelper.IFileReader reader)
        {
            this.Owner.Parallelism = reader.ReadInt32();
            this.Owner.SetXp(reader.ReadUInt32());
            this.Owner.SetScore(reader.ReadUInt32());
            this.Owner.Stars = reader.ReadUInt32();
            this.Owner.AssignDepth(reader.ReadUInt32());
            this.Owner.Gems = reader.ReadUInt32();
            this.Owner.Hints = reader.ReadUInt32();
            this.Owner.SetShieldCount(reader.ReadUInt32());
            this.Owner.SetLabel(reader.ReadString());
            this.Owner.AssignOutputPath(reader.ReadString());
            this.Owner.SetRankPosition(reader.ReadUInt32());
            this.Owner.Mode = ((SyncState) reader.ReadUInt32());
        }

        /// <summary>
        /// Failure notice: like the others, it disregards the error and sends false when Callback
        /// is set.
        /// </summary>
        internal void OnFailureNoticeK(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }
    }
}
