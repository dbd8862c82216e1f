/// <summary>
/// Guesses which text encoding a string's content is in by turning it into bytes and running
/// ordered checks over them, returning the first result that decides. The string is written through
/// a BinaryWriter, whose default encoder is UTF-8, so the checks see the UTF-8 form of the text
/// rather than any earlier bytes. Control bytes decide between UTF-16 and null, and a byte set with
/// no escape or high bytes means ASCII. Known escape sequences mean code page 50220. Otherwise
/// three independent counters score how many bytes fit the multibyte patterns for code pages 51932
/// and 932 and for UTF-8, and only a strict winner is returned.
/// </summary>
public static class EncodingDetector
{
    public static System.Text.Encoding Detect(string text)
    {
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
        {
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream))
            {
                // A null text throws here at ToCharArray; an empty string yields zero bytes, skips
                // every loop and falls through to the ASCII result.
                writer.Write(text.ToCharArray());
                // Flush pushes the encoded chars into the stream before ToArray copies them out.
                writer.Flush();
                byte[] bytes = stream.ToArray();
                int length = bytes.Length;
                byte b1, b2, b3, b4;
                bool isBinary = false;
                for (int i = 0; i < length; i++)
                {
                    b1 = bytes[i];
                    // Bytes 0x00 through 0x06, 0x7F and 0xFF are treated as non-text, and one of
                    // them is enough to rule out every later check.
                    if (b1 <= 0x06
                        || b1 == 0x7F
                        || b1 == 0xFF)
                    {
                        isBinary = true;
                        // A zero byte followed by one at or below 0x7F, as in 41 00 42 where index
                        // 1 qualifies, is read as part of a little-endian UTF-16 unit and returns
                        // at once; a zero as the very last byte has no follower and only marks the
                        // data binary.
                        if (b1 == 0x00
                            && i < length - 1
                            && bytes[i + 1] <= 0x7F)
                        {
                            return System.Text.Encoding.Unicode;
                        }
                    }
                }
                if (isBinary)
                {
                    // Non-text bytes were seen but no zero-then-ASCII pair was found, so no
                    // encoding is claimed.
                    return null;
                }

                bool isAscii = true;
                for (int i = 0; i < length; i++)
                {
                    b1 = bytes[i];

                    // ESC is excluded from ASCII so that escape-based text reaches the sequence
                    // scan below.
                    if (b1 == 0x1b || 0x80 <= b1)
                    {
                        isAscii = false;
                        break;
                    }
                }
                if (isAscii)
                {
                    return System.Text.Encoding.ASCII;
                }
                // The bound length - 2 keeps i + 2 in range, and longer sequences check their own
                // bounds before reading further; an ESC that starts no listed sequence is ignored
                // and scoring proceeds.
                for (int i = 0; i < length - 2; i++)
                {
                    b1 = bytes[i];
                    b2 = bytes[i + 1];
                    b3 = bytes[i + 2];
                    if (b1 == 0x1b)
                    {
                        if (b2 == 0x24 && b3 == 0x40)
                        {
                            // GetEncoding can throw NotSupportedException where the runtime has no
                            // such code page registered.
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                        else if (b2 == 0x24 && b3 == 0x42)
                        {
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                        else if (b2 == 0x28)
                        {
                            if (b3 == 0x42 || b3 == 0x4a)
                            {
                                return System.Text.Encoding.GetEncoding(50220);
                            }
                        }
                        if (b2 == 0x28 && b3 == 0x49)
                        {
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                        else if (i < length - 3)
                        {
                            // b4 is read only once i + 3 is known to be valid; the six-byte form
                            // also needs i + 5, which is checked first in its condition so the
                            // indexer never runs out of range.
                            b4 = bytes[i + 3];

                            if (b2 == 0x24 && b3 == 0x28 && b4 == 0x44)
                            {
                                return System.Text.Encoding.GetEncoding(50220);
                            }
                            else if (i < length - 5 &&
                                b2 == 0x26 && b3 == 0x40 && b4 == 0x1b &&
                                bytes[i + 4] == 0x24 && bytes[i + 5] == 0x42)
                            {
                                return System.Text.Encoding.GetEncoding(50220);
                            }
                        }
                    }
                }
                // Each counter adds the bytes that fit its pattern; the three loops run separately
                // over the same bytes, so one byte can score for several counters.
                int sjis = 0, euc = 0, utf8 = 0;
                for (int i = 0; i < length - 1; i++)
                {
                    b1 = bytes[i];
                    b2 = bytes[i + 1];
                    if ((0x81 <= b1 && b1 <= 0x9F)
                            || (0xE0 <= b1 && b1 <= 0xFC))
                    {
                        // A lead byte whose follower is out of range scores nothing and the scan
                        // moves one byte on, so that follower is then tried as a lead.
                        if ((0x40 <= b2 && b2 <= 0x7E)
                            || (0x80 <= b2 && b2 <= 0xFC))
                        {
                            sjis += 2;
                            i++;
                        }
                    }
                }
                for (int i = 0; i < length - 1; i++)
                {
                    b1 = bytes[i];
                    b2 = bytes[i + 1];
                    // Example: é becomes C3 A9, both in A1 to FE, so euc gains 2 here, and the
                    // UTF-8 loop also gains 2 for the same pair.
                    if ((0xA1 <= b1 && b1 <= 0xFE
                        && 0xA1 <= b2 && b2 <= 0xFE)
                        || (b1 == 0x8E && 0xA1 <= b2 && b2 <= 0xDF))
                    {
                        euc += 2;
                        i++;
                    }
                    else if (i < length - 2)
                    {
                        // Only when both two-byte forms fail is a third byte read, reusing b4, for
                        // the 0x8F-led three-byte form.
                        b4 = bytes[i + 2];
                        if (b1 == 0x8F
                            && 0xA1 <= b2 && b2 <= 0xFE
                            && 0xA1 <= b4 && b4 <= 0xFE)
                        {
                            euc += 3;
                            i += 2;
                        }
                    }
                }
                for (int i = 0; i < length - 1; i++)
                {
                    b1 = bytes[i];
                    b2 = bytes[i + 1];
                    // Only two- and three-byte lead patterns are scored, so four-byte sequences
                    // add nothing.
                    if ((0xC0 <= b1 && b1 <= 0xDF)
                        && (0x80 <= b2 && b2 <= 0xBF))
                    {
                        utf8 += 2;
                        i++;
                    }
                    else if (i < length - 2)
                    {
                        b4 = bytes[i + 2];
                        if ((0xE0 <= b1 && b1 <= 0xEF)
                            && (0x80 <= b2 && b2 <= 0xBF)
                            && (0x80 <= b4 && b4 <= 0xBF))
                        {
                            utf8 += 3;
                            i += 2;
                        }
                    }
                }
                // Debug.WriteLine is conditional on DEBUG, so release builds omit this trace.
                System.Diagnostics.Debug.WriteLine(
string.Format(
    "sjis = {0}, euc = {1}, utf8 = {2}",
    sjis, euc, utf8)
);
                // A winner must beat both others strictly; with é the counts are sjis 0, euc 2 and
                // utf8 2, no branch holds, and null is returned.
                if (euc > sjis && euc > utf8)
                {
                    return System.Text.Encoding.GetEncoding(51932);
                }
                else if (sjis > euc && sjis > utf8)
                {
                    return System.Text.Encoding.GetEncoding(932);
                }
                else if (utf8 > euc && utf8 > sjis)
                {
                    return System.Text.Encoding.UTF8;
                }
                return null;
            }
        }
    }
}
