using System;

public partial class ActivationHost
{
    private sealed partial class ActivationBinder
    {
        /// <summary>
        /// Reports deactivation by passing false to Callback. The FileError argument is never read,
        /// so every error value gives the same result.
        /// </summary>
        internal void OnDeactivatedFirst(FileHelper.FileError error)
        {
            // With no Callback assigned, the method returns without doing anything rather than
            // throwing, so it is harmless to call before a subscriber is set.
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Behaves exactly like OnDeactivatedFirst: the error is ignored and false goes to Callback
        /// if one is set.
        /// </summary>
        internal void OnDeactivatedSecond(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Writes two values from Owner through Write16: first the result of GetCodec(), then the
        /// Format member. Both are read at call time, so the output reflects Owner's current state.
        /// If Owner or writer is null, a NullReferenceException is thrown before either value is
        /// written.
        /// </summary>
        internal void WriteKeyAndName(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetCodec());
            writer.Write16(Owner.Format);
        }
        /// <summary>
        /// This is the parameterless counterpart of the error-taking deactivation handlers. It has
        /// the same effect: false goes to Callback when one is assigned.
        /// </summary>
        internal void DeactivateSilently()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Writes Email first, then GetFormat(). WriteIdAndName uses the Format member for the
        /// second value instead, so the two can differ if GetFormat() and Format do not agree.
        /// </summary>
        internal void WriteIdAndTitle(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.GetFormat());
        }
        /// <summary>
        /// Signals activation: Callback receives true, or nothing happens when Callback is null.
        /// </summary>
        internal void ActivateNow()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes Email, then GetSession(). WriteIdAndLabelTwo, WriteIdAndLabelThree and
        /// WriteIdAndLabelFour have the same body, so for the same Owner state all four produce
        /// identical output.
        /// </summary>
        internal void WriteIdAndLabel(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.GetSession());
        }
        /// <summary>
        /// Writes the GetCodec() result followed by GetSessionId(). WriteKeyAndValueAlt writes
        /// exactly the same pair.
        /// </summary>
        internal void WriteKeyAndValue(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetCodec());
            writer.Write16(Owner.GetSessionId());
        }
        /// <summary>
        /// Although it takes a FileError, this method does not inspect it and always passes true.
        /// Any handling that depends on the error has to happen before or instead of this call.
        /// </summary>
        internal void ActivateFromArgs(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Passes false to Callback. It differs from the error-taking deactivation methods only in
        /// its signature.
        /// </summary>
        internal void DeactivateNow()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Writes ReadCodecName() first, then the Format member. WriteCodeAndNameAlt has an
        /// identical body.
        /// </summary>
        internal void WriteCodeAndName(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.ReadCodecName());
            writer.Write16(Owner.Format);
        }
        /// <summary>
        /// Same outcome as DeactivateNow: false goes to the callback when one is set.
        /// </summary>
        internal void DeactivateAgain()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Takes the first value from ReadCodec() rather than GetCodec() or ReadCodecName(), then
        /// writes GetFormat().
        /// </summary>
        internal void WriteTagAndTitle(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.ReadCodec());
            writer.Write16(Owner.GetFormat());
        }
        /// <summary>
        /// Writes Email, then the Format member. WriteIdAndNameAlt and WriteIdAndNameTwo write the
        /// same two values in the same order.
        /// </summary>
        internal void WriteIdAndName(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.Format);
        }
        /// <summary>
        /// The error argument is unused, and the outcome is always false.
        /// </summary>
        internal void DeactivateFromArgs(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void WriteIdAndLabelTwo(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.GetSession());
        }
        /// <summary>
        /// Writes Email, then GetSessionId(). This is the only Email-first writer here that pairs
        /// it with the session id.
        /// </summary>
        internal void WriteIdAndValueAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.GetSessionId());
        }
        internal void ActivateAgain()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void WriteCodeAndNameAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.ReadCodecName());
            writer.Write16(Owner.Format);
        }
        /// <summary>
        /// Reads the first value through GetEmail() instead of the Email member, then writes
        /// GetSessionId().
        /// </summary>
        internal void WriteSlotAndValue(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetEmail());
            writer.Write16(Owner.GetSessionId());
        }
        /// <summary>
        /// Passes true; it is interchangeable with ActivateNow and the other parameterless
        /// activation methods.
        /// </summary>
        internal void ActivateLater()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void DeactivateLater()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void WriteIdAndLabelThree(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.GetSession());
        }
        internal void WriteKeyAndValueAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetCodec());
            writer.Write16(Owner.GetSessionId());
        }
        internal void DeactivateOnArgs(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void WriteIdAndLabelFour(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.GetSession());
        }
        /// <summary>
        /// Passes true regardless of the error it receives.
        /// </summary>
        internal void ActivateOnArgs(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes ReadCodecName(), then GetSessionId().
        /// </summary>
        internal void WriteCodeAndValue2(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.ReadCodecName());
            writer.Write16(Owner.GetSessionId());
        }
        internal void WriteKeyAndNameAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetCodec());
            writer.Write16(Owner.Format);
        }
        internal void WriteIdAndNameAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.Format);
        }
        internal void DeactivateOnArgsAlt(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void ActivateOnce()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes ReadCodecName(), then GetFormat().
        /// </summary>
        internal void WriteCodeAndTitle(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.ReadCodecName());
            writer.Write16(Owner.GetFormat());
        }
        internal void DeactivateOnArgsTwo(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void WriteIdAndNameTwo(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.Format);
        }
        internal void DeactivateOnce()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Writes ReadCodec(), then GetSession().
        /// </summary>
        internal void WriteTagAndLabel(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.ReadCodec());
            writer.Write16(Owner.GetSession());
        }
        internal void WriteIdAndTitleAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.Email);
            writer.Write16(Owner.GetFormat());
        }
        internal void ActivateOnArgsAlt(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void ActivateTwice()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes GetEmail(), then GetFormat(). Both values come from method calls rather than
        /// members.
        /// </summary>
        internal void WriteSlotAndTitle(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetEmail());
            writer.Write16(Owner.GetFormat());
        }
        internal void DeactivateTwice()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void ActivateThrice()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void DeactivateThrice()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Passes true and ignores the FileError, as do the other ActivateOnArgs variants.
        /// </summary>
        internal void ActivateOnArgsThree(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void ActivateFourth()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void DeactivateFourth()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Passes false and ignores the FileError, as do the other DeactivateOnArgs variants.
        /// </summary>
        internal void DeactivateOnArgsThree(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void ActivateFifth()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes ReadCodec(), then the Format member.
        /// </summary>
        internal void WriteTagAndName(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.ReadCodec());
            writer.Write16(Owner.Format);
        }
        internal void ActivateOnArgsFour(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void DeactivateOnArgsFour(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void ActivateOnArgsFive(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void DeactivateFifth()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Passes false when a callback is present. A callback invoked twice through any mix of
        /// these methods simply receives each value in turn, because nothing here records state.
        /// </summary>
        internal void DeactivateSixth()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
    }

    private sealed partial class ExportState
    {
        /// <summary>
        /// Receives true from every Activate method and false from every Deactivate method in this
        /// class. Left null, all of those methods become no-ops.
        /// </summary>
        internal System.Action<bool> Callback;
        /// <summary>
        /// Every Write*Record method reads all of its fields from this host. It must be non-null
        /// before any of them runs, or the first Owner access throws.
        /// </summary>
        internal ActivationHost Owner;

        /// <summary>
        /// Passes true to Callback, or does nothing when none is assigned.
        /// </summary>
        internal void ActivateNow()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// The FileError is not examined; the callback always receives true.
        /// </summary>
        internal void ActivateFromArgs(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes a four-field record: GetUserId() via Write16, GetCoinCount() via Write15, then
        /// Avatar and Guild via Write16. Every record writer in this class keeps that shape, with
        /// the second field always going through Write15 and the others through Write16, so
        /// changing the order or the writer method changes the layout of every record.
        /// </summary>
        internal void WriteFullRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.GetCoinCount());
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.Guild);
        }
        internal void DeactivateNow()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Same shape as WriteFullRecord, but the coin value comes from the Coins member and the
        /// last field from GetGuild().
        /// </summary>
        internal void WriteRecordWithAcmh(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.GetGuild());
        }
        internal void DeactivateAgain()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Passes false whatever the error is.
        /// </summary>
        internal void DeactivateFromArgs(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void DeactivateOnArgs(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Reads all four values from members (UserId, Coins, Avatar, Guild) rather than getters.
        /// WriteHoanRecordAlt writes exactly the same fields.
        /// </summary>
        internal void WriteHoanRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.UserId);
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.Guild);
        }
        /// <summary>
        /// Puts GetComment() in the third slot where most records use Avatar, and ends with
        /// GetGuildName(). Coins come from GetCoins() here.
        /// </summary>
        internal void WriteKbpoRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.GetCoins());
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.GetGuildName());
        }
        internal void ActivateAgain()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void ActivateOnce()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void ActivateTwice()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Activation variant that ignores its error argument and reports true.
        /// </summary>
        internal void ActivateOnArgs(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes UserId, Coins, GetComment() and GetGuildTag(). WriteHoanOalfRecordAlt is
        /// identical, so either produces the same bytes for the same Owner state.
        /// </summary>
        internal void WriteHoanOalfRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.UserId);
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.GetGuildTag());
        }
        /// <summary>
        /// Identical in body to WriteRecordWithAcmh.
        /// </summary>
        internal void WriteRecordWithAcmhAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.GetGuild());
        }
        internal void ActivateOnArgsAlt(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void ActivateThrice()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Mixes members and getters: UserId, GetCoins(), Avatar, and GetAuthor() as the fourth
        /// field.
        /// </summary>
        internal void WriteKbpoAjmeRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.UserId);
            writer.Write15(Owner.GetCoins());
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.GetAuthor());
        }
        internal void ActivateOnArgsTwo(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void WriteHoanRecordAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.UserId);
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.Guild);
        }
        internal void ActivateOnArgsThree(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes GetUserId(), Coins, GetComment(), then GetAuthor(). No avatar or guild value
        /// appears in this record.
        /// </summary>
        internal void WriteGehigAjmeRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.GetAuthor());
        }
        /// <summary>
        /// Writes GetUserId(), Coins, GetComment() and the Guild member. WriteFullRecordTwo has the
        /// same body, but WriteFullRecord differs by writing Avatar third and taking coins from
        /// GetCoinCount().
        /// </summary>
        internal void WriteFullRecordAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.Guild);
        }
        /// <summary>
        /// Uses GetCoinCount() for the Write15 field and pairs GetComment() with GetAuthor().
        /// </summary>
        internal void WriteJlidAjmeRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.GetCoinCount());
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.GetAuthor());
        }
        /// <summary>
        /// Writes GetComment() third and GetGuild() fourth.
        /// </summary>
        internal void WriteGehigAcmhRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.GetGuild());
        }
        internal void ActivateFourth()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Takes UserId and Coins from members, then GetComment() and GetAuthor().
        /// </summary>
        internal void WriteHoanAjmeRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.UserId);
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.GetAuthor());
        }
        /// <summary>
        /// Writes Avatar third and GetGuildTag() fourth.
        /// </summary>
        internal void WriteGehigOalfRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.GetGuildTag());
        }
        /// <summary>
        /// Passes false and ignores the FileError.
        /// </summary>
        internal void DeactivateOnArgsTwo(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Writes GetCoinCount() with Avatar and GetGuildTag().
        /// </summary>
        internal void WriteJlidOalfRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.GetCoinCount());
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.GetGuildTag());
        }
        internal void ActivateOnArgsFour(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void WriteHoanOalfRecordAlt(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.UserId);
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.GetGuildTag());
        }
        internal void ActivateFifth()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        /// <summary>
        /// Writes GetCoinCount() with Avatar, and takes the last field from GetGuildName().
        /// </summary>
        internal void WriteJlidKccjRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.GetCoinCount());
            writer.Write16(Owner.Avatar);
            writer.Write16(Owner.GetGuildName());
        }
        internal void ActivateSixth()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void DeactivateFifth()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Passes true regardless of the error.
        /// </summary>
        internal void ActivateOnArgsFive(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void ActivateSeventh()
        {
            if (Callback != null)
            {
                Callback(true);
            }
        }
        internal void DeactivateSixth()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void DeactivateSeventh()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// Pairs the UserId member with GetCoinCount(), then writes GetComment() and the Guild
        /// member.
        /// </summary>
        internal void WriteHoanJlidRecord(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.UserId);
            writer.Write15(Owner.GetCoinCount());
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.Guild);
        }
        /// <summary>
        /// Writes the same four values as WriteFullRecordAlt.
        /// </summary>
        internal void WriteFullRecordTwo(FileHelper.IFileWriter writer)
        {
            writer.Write16(Owner.GetUserId());
            writer.Write15(Owner.Coins);
            writer.Write16(Owner.GetComment());
            writer.Write16(Owner.Guild);
        }
        internal void DeactivateEighth()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        internal void DeactivateNinth()
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
        /// <summary>
        /// The last of the error-taking deactivation handlers; it reports false and ignores the
        /// FileError.
        /// </summary>
        internal void DeactivateOnArgsThree(FileHelper.FileError error)
        {
            if (Callback != null)
            {
                Callback(false);
            }
        }
    }
}
