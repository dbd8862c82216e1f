/*
 * Wraps one BinaryWriter over a caller-supplied stream to implement FileHelper.IFileWriter, with
 * most members forwarding a value or buffer to the matching BinaryWriter.Write overload. Many
 * differently named members call the same overload, so the bytes produced depend on the argument
 * type rather than the method chosen. Numbers are written little-endian in fixed widths, strings
 * get a length prefix, and byte and char arrays get none. Every close method shares the writer
 * field: the first one closes the writer and its stream, later ones do nothing, and writes that
 * reach the writer afterwards throw NullReferenceException. BinaryReaderAdapter reads this layout
 * back when it is called in the same order.
 */
using System.IO;

	public class BinaryWriterAdapter : FileHelper.IFileWriter {
		/// <summary>
		/// Created once in the constructor and cleared by whichever close method runs first.
		/// </summary>
		private BinaryWriter writer;
		/// <summary>
		/// Writes eight bytes in IEEE 754 little-endian form; ReadDouble reads them back.
		/// </summary>
		public void WriteDouble(double value) {
			writer.Write(value);
		}
		/// <summary>
		/// Close flushes pending bytes and closes the stream; nulling the field makes this and the
		/// other close methods safe to repeat.
		/// </summary>
		public void CloseWriter() {
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}
		public void WriteFormat2(string format, object arg0) {
		}
		/// <summary>
		/// Eight bytes, little-endian; the value 1 is written as 01 followed by seven 00 bytes.
		/// </summary>
		public void Write14(ulong value) {
			writer.Write(value);
		}
		public void WriteDoubleValue(double value) {
			writer.Write(value);
		}
		/// <summary>
		/// Eight bytes; pairs with ReadInt64 on the reader side.
		/// </summary>
		public void WriteInt64(long value) {
			writer.Write(value);
		}
		/// <summary>
		/// Four bytes, unlike the eight used by the double overloads, so reader and writer must
		/// agree on the type.
		/// </summary>
		public void WriteSingle(float value) {
			writer.Write(value);
		}
		/// <summary>
		/// Writes a 7-bit encoded byte-length prefix, then the UTF-8 bytes: "abc" becomes 03 61 62
		/// 63, four bytes, while a 200-byte string needs a two-byte prefix (C8 01). A null value
		/// throws ArgumentNullException.
		/// </summary>
		public void WriteString(string value) {
			writer.Write(value);
		}
		/// <summary>
		/// Four bytes; the value 258 is written as 02 01 00 00.
		/// </summary>
		public void WriteUInt32(uint value) {
			writer.Write(value);
		}
		/// <summary>
		/// One byte, 1 for true and 0 for false.
		/// </summary>
		public void WriteBoolean(bool value) {
			writer.Write(value);
		}
		public void WriteDoubleCopy(double value) {
			writer.Write(value);
		}
		public void Write17(object value) {
		}
		public void WriteFormatArgs3(string format, object arg0, object arg1, object arg2) {
		}
		/// <summary>
		/// A single char is UTF-8 encoded, so it takes one to three bytes, and a lone surrogate
		/// char throws ArgumentException.
		/// </summary>
		public void Write24(char value) {
			writer.Write(value);
		}
		/// <summary>
		/// Writes count chars starting at index, encoded without a length prefix; an index and
		/// count that run past the buffer throw, and the reader needs the char count to read them
		/// back.
		/// </summary>
		public void WriteChars(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void WriteSingleValue(float value) {
			writer.Write(value);
		}
		public void WriteUInt32Value(uint value) {
			writer.Write(value);
		}
		public void WriteFormatArgs2(string format, object arg0, object arg1) {
		}
		public void WriteCharsRange(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void WriteCharsPart(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void WriteObject(object value) {
		}
		public void Write26(bool value) {
			writer.Write(value);
		}
		public void WriteSingleCopy(float value) {
			writer.Write(value);
		}
		public void WriteFormatArray(string format, object[] args) {
		}
		public void WriteFormatPair(string format, object arg0, object arg1) {
		}
		public void WriteUInt64(ulong value) {
			writer.Write(value);
		}
		public void WriteObjectValue(object value) {
		}
		/// <summary>
		/// The BinaryWriter uses UTF-8 and takes ownership of the stream, since closing it also
		/// closes the stream.
		/// </summary>
		public BinaryWriterAdapter(Stream stream) {
			writer = new BinaryWriter(stream);
		}
		public void WriteFormatArgs3Copy(string format, object arg0, object arg1, object arg2) {
		}
		public void WriteUInt64Copy(ulong value) {
			writer.Write(value);
		}
		public void WriteFormat(string format, object arg0, object arg1, object arg2) {
		}
		public void WriteUInt64Again(ulong value) {
			writer.Write(value);
		}
		public void WriteInt64Copy(long value) {
			writer.Write(value);
		}
		public void WriteSingleAgain(float value) {
			writer.Write(value);
		}
		public void WriteUInt32Again(uint value) {
			writer.Write(value);
		}
		public void WriteStringCopy(string value) {
			writer.Write(value);
		}
		public void WriteCharsAgain(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void WriteCharValue(char value) {
			writer.Write(value);
		}
		/// <summary>
		/// Sixteen bytes, the decimal's four 32-bit parts; ReadDecimal restores the exact value and
		/// scale.
		/// </summary>
		public void WriteDecimal(decimal value) {
			writer.Write(value);
		}
		public void WriteCharCopy(char value) {
			writer.Write(value);
		}
		public void WriteDecimalCopy(decimal value) {
			writer.Write(value);
		}
		public void WriteFormatArgs3Three(string format, object arg0, object arg1, object arg2) {
		}
		public void WriteSingleThird(float value) {
			writer.Write(value);
		}
		public void WriteCharsThird(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void CloseWriterCopy() {
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}
		public void WriteStringAgain(string value) {
			writer.Write(value);
		}
		public void WriteStringThird(string value) {
			writer.Write(value);
		}
		public void Write16(string value) {
			writer.Write(value);
		}
		public void WriteObjectAgain(object value) {
		}
		public void CloseWriterThird() {
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}
		public void WriteSingleFourth(float value) {
			writer.Write(value);
		}
		public void WriteObjectThird(object value) {
		}
		public void WriteInt64Again(long value) {
			writer.Write(value);
		}
		/// <summary>
		/// Raw bytes with no length prefix; the reader must already know the count to use
		/// ReadBytes(count).
		/// </summary>
		public void Write25(byte[] buffer) {
			writer.Write(buffer);
		}
		public void WriteCharsFourth(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void CloseWriterFourth() {
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}
		public void WriteCharAgain(char value) {
			writer.Write(value);
		}
		public void WriteUInt64Third(ulong value) {
			writer.Write(value);
		}
		public void WriteUInt64Fourth(ulong value) {
			writer.Write(value);
		}
		public void WriteFormat(string format, object arg0) {
		}
		public void WriteCharsFifth(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void WriteBytes(byte[] buffer) {
			writer.Write(buffer);
		}
		/// <summary>
		/// Encodes the whole array with no length prefix; a null array throws
		/// ArgumentNullException.
		/// </summary>
		public void Write23(char[] buffer) {
			writer.Write(buffer);
		}
		public void WriteCharThird(char value) {
			writer.Write(value);
		}
		public void WriteDoubleThird(double value) {
			writer.Write(value);
		}
		public void CloseWriterFifth() {
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}
		/// <summary>
		/// Four bytes little-endian; -1 is written as FF FF FF FF.
		/// </summary>
		public void WriteInt32(int value) {
			writer.Write(value);
		}
		public void WriteSingleFifth(float value) {
			writer.Write(value);
		}
		public void WriteStringFourth(string value) {
			writer.Write(value);
		}
		public void WriteStringFifth(string value) {
			writer.Write(value);
		}
		public void CloseWriterSixth() {
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}
		public void WriteDecimalThird(decimal value) {
			writer.Write(value);
		}
		public void WriteCharsSixth(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void WriteUInt32Third(uint value) {
			writer.Write(value);
		}
		public void WriteInt32Copy(int value) {
			writer.Write(value);
		}
		public void WriteDoubleFourth(double value) {
			writer.Write(value);
		}
		/// <summary>
		/// Same as Write23, the whole array encoded as UTF-8 with no count stored.
		/// </summary>
		public void WriteCharArray(char[] buffer) {
			writer.Write(buffer);
		}
		public void WriteCharArrayCopy(char[] buffer) {
			writer.Write(buffer);
		}
		public void WriteFormatArgs3Four(string format, object arg0, object arg1, object arg2) {
		}
		public void WriteStringSixth(string value) {
			writer.Write(value);
		}
		public void WriteFormatOneCopy(string format, object arg0) {
		}
		public void WriteInt32Again(int value) {
			writer.Write(value);
		}
		public void WriteFormatArrayCopy(string format, object[] args) {
		}
		public void WriteFormatPairCopy(string format, object arg0, object arg1) {
		}
		public void WriteFormat(string format, object[] args) {
		}
		public void WriteInt32Third(int value) {
			writer.Write(value);
		}
		public void WriteCharsSeventh(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void WriteBytesCopy(byte[] buffer) {
			writer.Write(buffer);
		}
		public void WriteUInt64Fifth(ulong value) {
			writer.Write(value);
		}
		public void WriteDecimalFourth(decimal value) {
			writer.Write(value);
		}
		public void Write20(float value) {
			writer.Write(value);
		}
		public void WriteFormat(string format, object arg0, object arg1) {
		}
		public void WriteRange(char[] buffer, int index, int count) {
			writer.Write(buffer, index, count);
		}
		public void WriteDoubleFifth(double value) {
			writer.Write(value);
		}
		public void WriteFormatTwo(string format, object arg0) {
		}
		public void WriteInt32Fourth(int value) {
			writer.Write(value);
		}
		public void WriteFormatPairThree(string format, object arg0, object arg1) {
		}
		public void WriteSingleSixth(float value) {
			writer.Write(value);
		}
		public void WriteDoubleSixth(double value) {
			writer.Write(value);
		}
		public void WriteStringSeventh(string value) {
			writer.Write(value);
		}
		/// <summary>
		/// Same sixteen-byte layout as WriteDecimal.
		/// </summary>
		public void Write22(decimal value) {
			writer.Write(value);
		}
		public void Write19(int value) {
			writer.Write(value);
		}
		/// <summary>
		/// Shares the null check with the other close methods, so only the first of them to run has
		/// an effect.
		/// </summary>
		public void Close2() {
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}
		public void WriteDoubleSeventh(double value) {
			writer.Write(value);
		}
		public void WriteFormatArrayThree(string format, object[] args) {
		}
		public void WriteSingleSeventh(float value) {
			writer.Write(value);
		}
		public void WriteInt32Fifth(int value) {
			writer.Write(value);
		}
		public void WriteUInt32Fourth(uint value) {
			writer.Write(value);
		}
		public void WriteFormatPairFour(string format, object arg0, object arg1) {
		}
		public void WriteUInt32Fifth(uint value) {
			writer.Write(value);
		}
		public void WriteFormatOneThree(string format, object arg0) {
		}
		public void WriteFormatOneFour(string format, object arg0) {
		}
		public void WriteFormatArrayFour(string format, object[] args) {
		}
		public void WriteBooleanCopy(bool value) {
			writer.Write(value);
		}
		/// <summary>
		/// Eight-byte double, identical output to WriteDouble.
		/// </summary>
		public void Write21(double value) {
			writer.Write(value);
		}
		public void WriteBytesThird(byte[] buffer) {
			writer.Write(buffer);
		}
		public void WriteCharArrayThird(char[] buffer) {
			writer.Write(buffer);
		}
		public void Write15(uint value) {
			writer.Write(value);
		}
		/// <summary>
		/// Eight-byte long, identical output to WriteInt64.
		/// </summary>
		public void Write18(long value) {
			writer.Write(value);
		}
		public void WriteObjectFourth(object value) {
		}
		public void WriteFormatArgs3Five(string format, object arg0, object arg1, object arg2) {
		}
		public void WriteCharArrayFourth(char[] buffer) {
			writer.Write(buffer);
		}
		public void WriteUInt32Sixth(uint value) {
			writer.Write(value);
		}
		public void WriteUInt32Seventh(uint value) {
			writer.Write(value);
		}
		public void WriteBooleanThird(bool value) {
			writer.Write(value);
		}
		public void WriteSingleEighth(float value) {
			writer.Write(value);
		}
		public void WriteFormatPairFive(string format, object arg0, object arg1) {
		}
		public void WriteInt32Sixth(int value) {
			writer.Write(value);
		}
		public void WriteBytesFourth(byte[] buffer) {
			writer.Write(buffer);
		}
		public void WriteBooleanFourth(bool value) {
			writer.Write(value);
		}
		public void WriteBooleanFifth(bool value) {
			writer.Write(value);
		}
		/// <summary>
		/// After this or any other close method runs, writes that reach the writer throw
		/// NullReferenceException.
		/// </summary>
		public void CloseWriterEighth() {
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}
		public void WriteDoubleEighth(double value) {
			writer.Write(value);
		}
		public void WriteCharFourth(char value) {
			writer.Write(value);
		}
		public void WriteFormatArrayFive(string format, object[] args) {
		}
		public void WriteUInt32Eighth(uint value) {
			writer.Write(value);
		}
		public void WriteDecimalFifth(decimal value) {
			writer.Write(value);
		}
		public void WriteBytesFifth(byte[] buffer) {
			writer.Write(buffer);
		}
		public void WriteStringEighth(string value) {
			writer.Write(value);
		}
		public void WriteInt32Seventh(int value) {
			writer.Write(value);
		}
		public void WriteUInt32Ninth(uint value) {
			writer.Write(value);
		}
		public void WriteObjectFifth(object value) {
		}
		public void WriteCharFifth(char value) {
			writer.Write(value);
		}
		public void WriteFormatPairSix(string format, object arg0, object arg1) {
		}
		/// <summary>
		/// Raw bytes with no length prefix, like WriteBytes; an empty array writes nothing.
		/// </summary>
		public void WriteBytesSixth(byte[] buffer) {
			writer.Write(buffer);
		}
	}
