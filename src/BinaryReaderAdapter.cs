/*
 * Wraps a BinaryReader over a caller-supplied stream to implement FileHelper.IFileReader, with
 * most members forwarding to the matching BinaryReader call. Several differently named members
 * make the same call. The stream is consumed in call order, so callers must request types in the
 * sequence they were written, for example by BinaryWriterAdapter.
 */
using System.IO;

	public class BinaryReaderAdapter : FileHelper.IFileReader {
		/// <summary>
		/// Shared by every read and both close methods; set to null on close, after which
		/// forwarding reads throw NullReferenceException.
		/// </summary>
		private BinaryReader reader;
		public byte ReadByte() {
			return reader.ReadByte();
		}
		public string ReadString2() {
			return reader.ReadString();
		}
		public long PeekInt64() {
			return 0;
		}
		public char ReadChar2() {
			return reader.ReadChar();
		}
		public byte[] ReadOneByteArray() {
			return ReadByteBlock(1);
		}
		public byte[] ReadBytes() {
			return ReadBytes(0);
		}
		public uint ReadUInt32() {
			return reader.ReadUInt32();
		}
		public double ReadDouble2() {
			return reader.ReadDouble();
		}
		public int ReadInt32() {
			return reader.ReadInt32();
		}
		/// <summary>
		/// The null check makes repeat calls, or a call after CloseReaderCopy, do nothing; the
		/// first call also closes the underlying stream.
		/// </summary>
		public void Close3() {
			if (reader != null) {
				reader.Close();
				reader = null;
			}
		}
		/// <summary>
		/// Reads a 7-bit encoded length prefix and then that many UTF-8 bytes, matching
		/// BinaryWriter.Write(string).
		/// </summary>
		public string ReadString() {
			return reader.ReadString();
		}
		public ushort ReadUInt16() {
			return reader.ReadUInt16();
		}
		public ulong ReadUInt64() {
			return reader.ReadUInt64();
		}
		public byte ReadByteAgain() {
			return reader.ReadByte();
		}
		public sbyte ReadSByte() {
			return reader.ReadSByte();
		}
		/// <summary>
		/// Near the end of the stream this returns fewer than count bytes instead of throwing, so
		/// callers should check the array length.
		/// </summary>
		public byte[] ReadByteBlock(int count) {
			return reader.ReadBytes(count);
		}
		public char ReadChar() {
			return reader.ReadChar();
		}
		public double ReadDouble() {
			return reader.ReadDouble();
		}
		public long ReadZeroInt64Again() {
			return 0;
		}
		public byte[] ReadBytes(int count) {
			return reader.ReadBytes(count);
		}
		public bool ReadBoolean() {
			return reader.ReadBoolean();
		}
		public byte ReadByteCopy() {
			return reader.ReadByte();
		}
		public long ReadInt64() {
			return reader.ReadInt64();
		}
		public long ReadInt64Copy() {
			return reader.ReadInt64();
		}
		/// <summary>
		/// Reads one length-prefixed string, not the rest of the stream.
		/// </summary>
		public string ReadToEnd2() {
			return ReadString();
		}
		public long ReadInt64Again() {
			return reader.ReadInt64();
		}
		public float ReadSingle() {
			return reader.ReadSingle();
		}
		public decimal ReadDecimal() {
			return reader.ReadDecimal();
		}
		public float ReadSingleCopy() {
			return reader.ReadSingle();
		}
		/// <summary>
		/// Uses BinaryReader's default UTF-8 encoding, so text must have been written the same way.
		/// </summary>
		public BinaryReaderAdapter(Stream stream) {
			reader = new BinaryReader(stream);
		}
		/// <summary>
		/// Decodes count characters; since UTF-8 characters take one to four bytes, the bytes
		/// consumed can exceed count.
		/// </summary>
		public char[] ReadChars(int count) {
			return reader.ReadChars(count);
		}
		public uint ReadUInt32Copy() {
			return reader.ReadUInt32();
		}
		public short ReadInt16() {
			return reader.ReadInt16();
		}
		public ushort ReadUInt16Copy() {
			return reader.ReadUInt16();
		}
		public byte[] ReadZeroBytes() {
			return ReadBytes(0);
		}
		public decimal ReadDecimalCopy() {
			return reader.ReadDecimal();
		}
		public decimal ReadDecimalSecond() {
			return reader.ReadDecimal();
		}
		public decimal ReadDecimalThird() {
			return reader.ReadDecimal();
		}
		public void CloseReaderCopy() {
			if (reader != null) {
				reader.Close();
				reader = null;
			}
		}
	}
