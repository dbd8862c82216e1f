/// <summary>
/// Adapts a System.IO.StreamWriter to FileHelper.IFileWriter by forwarding each typed write, format
/// write and close to one writer built over the given stream. Text passes through the writer's
/// buffer and encoding, while Write25 sends raw bytes straight to the underlying stream.
/// </summary>
public class StreamTextWriter : FileHelper.IFileWriter {
    /// <summary>
    /// Assigned only in the constructor and never replaced, so it stays closed once Close2 has run.
    /// </summary>
    private System.IO.StreamWriter writer;

    public void WriteFormat(string format, object arg0) {
        this.writer.Write(format, arg0);
    }

    public void WriteFormat(string format, object arg0, object arg1) {
        this.writer.Write(format, arg0, arg1);
    }

    /// <summary>
    /// The array fills placeholders in order, so {0} takes args[0].
    /// </summary>
    public void WriteFormat(string format, object[] args) {
        this.writer.Write(format, args);
    }

    public void Write25(byte[] buffer) {
        // Buffered text must reach the stream first; otherwise these bytes would land ahead of
        // text written earlier.
        this.writer.Flush();
        this.writer.BaseStream.Write(buffer, 0, buffer.Length);
    }

    public void Write20(float value) {
        this.writer.Write(value);
    }

    /// <summary>
    /// Writes buffer[index] through buffer[index + count - 1].
    /// </summary>
    public void WriteRange(char[] buffer, int index, int count) {
        this.writer.Write(buffer, index, count);
    }

    public void Write14(ulong value) {
        this.writer.Write(value);
    }

    public void Write21(double value) {
        this.writer.Write(value);
    }

    public void Write24(char value) {
        this.writer.Write(value);
    }

    public void Write18(long value) {
        this.writer.Write(value);
    }

    public void Write22(decimal value) {
        this.writer.Write(value);
    }

    public void Write19(int value) {
        this.writer.Write(value);
    }

    public void WriteFormat(string format, object arg0, object arg1, object arg2) {
        this.writer.Write(format, arg0, arg1, arg2);
    }

    public void Write23(char[] buffer) {
        this.writer.Write(buffer);
    }

    public void Write16(string value) {
        this.writer.Write(value);
    }

    public void Write15(uint value) {
        this.writer.Write(value);
    }

    /// <summary>
    /// Closing the StreamWriter also closes the stream passed to the constructor.
    /// </summary>
    public void Close2() {
        this.writer.Close();
    }

    public StreamTextWriter(System.IO.Stream stream) {
        // This constructor encodes text as UTF-8 without a byte order mark.
        this.writer = new System.IO.StreamWriter(stream);
    }

    public void Write26(bool value) {
        this.writer.Write(value);
    }

    public void Write17(object value) {
        this.writer.Write(value);
    }
}
