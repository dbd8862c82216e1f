/*
 * Serializes one purchase record into a writer supplied by the caller, as a fixed sequence of
 * eleven values: the instance's Key first, then the fields of its Google purchase from package
 * name through the original JSON. Every method here writes the same values in the same order,
 * reading Key and Purchase from the enclosing instance and sharing no other state. The caller owns
 * the writer, and must set Key and Purchase before any call. Purchase must hold a GooglePurchase.
 * Whatever reads a record back has to consume the values in exactly this order.
 */
using UnityEngine;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseWriter
	{
		/// <summary>
		/// Emits one record for this instance into writer and returns nothing. The writer is
		/// neither stored nor closed here, so flushing and disposal stay with the caller.
		/// </summary>
		internal void WritePurchase1(FileHelper.IFileWriter writer)
		{
			// Key goes out before Purchase is cast, so it leads the record and is already written
			// if the cast below does not produce a GooglePurchase.
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase2(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			// The as cast gives null rather than throwing when Purchase holds another type. That
			// null then throws on the packageName read below, leaving only the key in the writer.
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase3(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			// orderId is the first of three fields where null is replaced by string.Empty before
			// writing. A null orderId and an empty one therefore produce identical output and read
			// back the same.
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase4(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			// Same null-to-empty substitution as orderId: a payload of "abc" is written unchanged,
			// while a null payload is written as "", so a reader cannot tell whether one was ever
			// set.
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		/// <summary>
		/// Produces the same field sequence as WritePurchase1, so one reader layout serves records
		/// from either. Changing the order in one method alone would make its records unreadable by
		/// that reader.
		/// </summary>
		internal void WritePurchase5(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase6(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			// purchaseTime is passed straight to Write18 with no conversion or null guard. It is
			// the seventh value in the record, after the key and five strings.
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase7(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			// purchaseState goes through an explicit int cast, so the writer receives its numeric
			// value. A reader must cast that number back to restore the original type.
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase8(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			// packageName, productId, purchaseToken, signature and originalJson are written as
			// they are. They get no null guard, unlike orderId, developerPayload and type.
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase9(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			// The token follows the state. From here on the remaining three values are all strings
			// passed to Write16, ending with the full original JSON.
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase10(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			// originalJson is the last value written, so the record ends here. A field added after
			// it extends the layout at its tail, and the reader must be extended to match.
			writer.Write16(googlePurchase.originalJson);
		}

		/// <summary>
		/// Reads Key and Purchase from the instance and assigns to neither. Calling it twice with
		/// two writers hands both writers the same eleven values.
		/// </summary>
		internal void WritePurchase11(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase12(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			// type gets the null-to-empty guard too. With type null and orderId "x", the record's
			// third and sixth values are "x" and "".
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase13(FileHelper.IFileWriter writer)
		{
			// Key is the only value written through Write14. A reader must match that call here
			// rather than the one used for the string fields that follow.
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase14(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			// Purchase is cast once into a local, and every later field read goes through that
			// local, so all ten purchase values come from the same object.
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase15(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			// orderId comes third, between packageName and productId. The conditional reads the
			// property twice, once for the null test and once for the value it writes.
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase16(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			// productId is written with no null guard, unlike the orderId before it and the
			// developerPayload after it.
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		/// <summary>
		/// writer must be non-null: all eleven calls use it directly without a check, so the first
		/// call, for the key, is where a null writer would throw.
		/// </summary>
		internal void WritePurchase17(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase18(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			// The time value sits between the five leading strings and the state. At this point a
			// reader must switch from its string read to the counterpart of Write18.
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase19(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			// The state is the eighth value, written through Write19. It is the only argument in
			// the method that is cast before being passed.
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase20(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			// signature comes right after purchaseToken and before originalJson. Like both of
			// them, it is written without substituting an empty string for null.
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		/// <summary>
		/// Takes only the writer and returns void, so its whole effect is the eleven values it
		/// passes to that writer, in the fixed order shared with the methods above.
		/// </summary>
		internal void WritePurchase21(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase22(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			// For orderId "o-1" the conditional yields "o-1". For null it yields string.Empty, so
			// Write16 never receives null for this field.
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase23(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			// The payload guard mirrors the ones on orderId and type. Removing it would let a null
			// developerPayload pass straight through to Write16.
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		internal void WritePurchase24(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			// packageName is the first field read through the cast local and the second value in
			// the record, right after the key.
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		/// <summary>
		/// Ends, like the other methods, with purchaseToken, signature and originalJson in that
		/// order, after the time and state values.
		/// </summary>
		internal void WritePurchase25(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			writer.Write16(googlePurchase.originalJson);
		}

		/// <summary>
		/// Its record has the same layout as the one WritePurchase1 writes: eleven values from the
		/// key through the original JSON, with null replaced by empty for orderId, developerPayload
		/// and type.
		/// </summary>
		internal void WritePurchase26(FileHelper.IFileWriter writer)
		{
			writer.Write14(this.Key);
			Prime31.GooglePurchase googlePurchase = this.Purchase as Prime31.GooglePurchase;
			writer.Write16(googlePurchase.packageName);
			writer.Write16((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write16(googlePurchase.productId);
			writer.Write16((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write16((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write18(googlePurchase.purchaseTime);
			writer.Write19((int)googlePurchase.purchaseState);
			writer.Write16(googlePurchase.purchaseToken);
			writer.Write16(googlePurchase.signature);
			// Nothing follows originalJson, so the record closes with this call and control
			// returns to the caller with the writer still open.
			writer.Write16(googlePurchase.originalJson);
		}
	}
}
