/// <summary>
/// Wraps a stream in a UTF-8 StreamReader for FileHelper.IFileReader; only ReadToEnd2 and Close3
/// use the reader, while every other read method returns a fixed value without consuming input.
/// </summary>
public class TextStreamReader : FileHelper.IFileReader {
	private System.IO.StreamReader reader;

	public byte[] ReadBytes(int count) {
		return null;
	}

	public float ReadSingle() {
		return 0.0f;
	}

	public byte[] ReadBytes() {
		return ReadBytes(0);
	}

	public int ReadInt32() {
		return 0;
	}

	public char ReadChar() {
		return '0';
	}

	public uint ReadUInt32() {
		return 0u;
	}

	public byte ReadByte() {
		return (byte) 0;
	}

	public string ReadString() {
		return string.Empty;
	}

	public sbyte ReadSByte() {
		return 0;
	}

	public long PeekInt64() {
		return 0L;
	}

	public TextStreamReader(System.IO.Stream stream) {
		// Closing this StreamReader in Close3 also closes the given stream.
		this.reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);
	}

	public ulong ReadUInt64() {
		return 0ul;
	}

	public bool ReadBoolean() {
		return false;
	}

	public short ReadInt16() {
		return (short) 0;
	}

	public decimal ReadDecimal() {
		return new decimal(0);
	}

	public char[] ReadChars(int count) {
		return null;
	}

	public ushort ReadUInt16() {
		return (ushort) 0;
	}

	public double ReadDouble() {
		return 0d;
	}

	public string ReadToEnd2() {
		// Call this before Close3, which sets reader to null.
		return reader.ReadToEnd();
	}

	public void Close3() {
		if (reader != null) {
			reader.Close();
			// Nulling the field makes a repeated Close3 do nothing.
			reader = null;
		}
	}

	public long ReadInt64() {
		return 0L;
	}
}
