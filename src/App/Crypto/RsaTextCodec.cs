/*
 * Turns fixed-size RSA blocks back into UTF-8 text. Each block is raised to a public exponent
 * modulo a modulus, and both values are read once from a byte table by the static constructor.
 * Every public method has the same shape: input exactly one block long is converted whole, while
 * other lengths are cut into 128-byte blocks whose texts are joined in order. The methods differ
 * only in whether the block loop starts at block 0 or 1, and in how many characters each branch
 * cuts from the ends when trim is true. BytesToText is the last step for every block.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace App.Crypto
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class RsaTextCodec
	{
		/// <summary>
		/// Runs once, before the first call to any decrypt method, so all of them can rely on the
		/// block length, exponent and modulus below being set.
		/// </summary>
		static RsaTextCodec()
		{
			RsaTextCodec.publicKey = new byte[]
			{
				6,
				2,
				0,
				0,
				0,
				164,
				0,
				0,
				82,
				83,
				65,
				49,
				0,
				4,
				0,
				0,
				17,
				0,
				0,
				0,
				49,
				17,
				201,
				170,
				195,
				192,
				44,
				83,
				188,
				216,
				8,
				53,
				124,
				146,
				141,
				252,
				118,
				97,
				255,
				75,
				108,
				46,
				147,
				54,
				124,
				24,
				91,
				74,
				114,
				62,
				85,
				195,
				179,
				226,
				4,
				10,
				177,
				227,
				38,
				61,
				40,
				150,
				71,
				72,
				46,
				106,
				195,
				56,
				72,
				60,
				11,
				156,
				58,
				245,
				225,
				92,
				53,
				161,
				70,
				66,
				91,
				57,
				180,
				150,
				255,
				123,
				146,
				205,
				148,
				209,
				184,
				191,
				165,
				1,
				31,
				210,
				57,
				100,
				216,
				218,
				96,
				226,
				167,
				101,
				33,
				64,
				121,
				61,
				132,
				153,
				106,
				9,
				175,
				215,
				35,
				59,
				166,
				61,
				215,
				215,
				149,
				179,
				241,
				185,
				46,
				142,
				150,
				88,
				188,
				61,
				3,
				168,
				64,
				233,
				143,
				165,
				157,
				199,
				234,
				223,
				68,
				202,
				94,
				152,
				198,
				156,
				186,
				186
			};
			// Each ciphertext block and the modulus copied below are this many bytes. Every method
			// splits its input on this size, and the integer division there drops any bytes past
			// the last whole block.
			RsaTextCodec.blockLengthField = 128;
			// Reads the public exponent from bytes 16 to 18, least significant first. For example,
			// bytes 3, 2, 1 would give 0x010203 = 66051. Byte 19 is not read.
			RsaTextCodec.exponentField = (int)(RsaTextCodec.publicKey[16] | RsaTextCodec.publicKey[17] << 8 | RsaTextCodec.publicKey[18] << 16);
			byte[] array = new byte[RsaTextCodec.blockLengthField];
			// Copies the 128 modulus bytes that start at offset 20, so the table must hold at
			// least 148 bytes or BlockCopy throws.
			Buffer.BlockCopy(RsaTextCodec.publicKey, 20, array, 0, RsaTextCodec.blockLengthField);
			// Reverses the copy so that the last modulus byte in the table becomes the most
			// significant byte of nField, since the BigInteger constructor reads its input most
			// significant byte first.
			Array.Reverse(array);
			RsaTextCodec.nField = new global::Mono.Math.BigInteger(array);
		}

		/// <summary>
		/// Decrypts data. When trim is true it drops the last 7 characters of a single-block result
		/// or the last 2 of a multi-block result. The multi-block loop starts at block 1, so block
		/// 0 is never decrypted. Null data throws at the Length check.
		/// </summary>
		public static string DecryptTextTrimSeven(byte[] data, bool trim)
		{
			// Only input of exactly one block is taken as one whole ciphertext. Any other length,
			// including shorter input, goes to the block loop.
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				// Computes data to the power of the exponent mod n, the RSA public-key operation,
				// and takes the result's bytes for text decoding.
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					// For "abcdefghi" this returns "ab". A decoded text shorter than 7 characters
					// makes the length negative, and Substring throws ArgumentOutOfRangeException.
					return result.Substring(0, result.Length - 7);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				// Runs data.Length / 128 - 1 times starting at block 1. For 384 bytes it decrypts
				// blocks 1 and 2 only, and input under 256 bytes appends nothing.
				for (int i = 1; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					// Uses a fresh buffer per block because the BigInteger is built from the whole
					// array and must see only this block's bytes.
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					// Each block is decoded to text on its own and appended in block order, so the
					// output is the concatenation of per-block strings.
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					// For 200 bytes of data the loop runs zero times and the text is empty, so the
					// length -2 makes Substring throw.
					return text.Substring(0, text.Length - 2);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Skips leading zero bytes, then decodes the rest as UTF-8. For bytes 0, 0, 0x68, 0x69 it
		/// returns "hi".
		/// </summary>
		private static string BytesToText(byte[] bytes)
		{
			int i;
			for (i = 0; i < bytes.Length; i++)
			{
				if (bytes[i] != 0)
				{
					break;
				}
			}
			// i reaches the end only when every byte was zero or there were no bytes; that case
			// returns the empty string directly.
			if (i != bytes.Length)
			{
				byte[] array = new byte[bytes.Length - i];
				Buffer.BlockCopy(bytes, i, array, 0, bytes.Length - i);
				return Encoding.UTF8.GetString(array);
			}
			return string.Empty;
		}

		/// <summary>
		/// When trim is true, a single-block result loses its first and last characters, so "[abc]"
		/// becomes "abc". A multi-block result loses its last 4. The block loop starts at block 1,
		/// skipping block 0.
		/// </summary>
		public static string DecryptTextTrimFour(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					// Substring(1, Length - 2) needs at least 2 characters; with fewer it throws.
					return result.Substring(1, result.Length - 2);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 1; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(0, text.Length - 4);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// When trim is true, a single-block result loses its first character and its last 5, since
		/// Substring(1, L - 6) keeps indexes 1 to L - 6. A multi-block result loses only its first
		/// character. The block loop starts at block 1.
		/// </summary>
		public static string DecryptTextTrimSix(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					// For a 10-character result this keeps indexes 1 to 4 and returns 4
					// characters. Under 6 characters it throws.
					return result.Substring(1, result.Length - 6);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 1; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					// Start 1 with length L - 1 ends exactly at the end of the string. An empty
					// concatenation gives length -1 and throws.
					return text.Substring(1, text.Length - 1);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the first character and the last 4 from a single-block result. A
		/// multi-block result is returned unchanged either way, as Substring(0, Length) spans the
		/// whole text. The block loop starts at block 0, so every whole block is decrypted.
		/// </summary>
		public static string DecryptTextTrimFive(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					// For "abcdefgh" (8 characters) this is Substring(1, 3), giving "bcd".
					return result.Substring(1, result.Length - 5);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(0, text.Length - 0);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the first and last character from a single-block result and the last 7 from
		/// a multi-block result. The block loop starts at block 1.
		/// </summary>
		public static string DecryptTextTrimSevenTail(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(1, result.Length - 2);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 1; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(0, text.Length - 7);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the last character of a single-block result and the first character of a
		/// multi-block result. The block loop starts at block 0.
		/// </summary>
		public static string DecryptTextTrimOne(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(0, result.Length - 1);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				// Starting at block 0 decrypts every whole block. 256 bytes gives blocks 0 and 1,
				// and 300 bytes gives the same two, ignoring the last 44.
				for (int i = 0; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(1, text.Length - 1);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the first character and the last 4 from a single-block result, and the last
		/// 6 from a multi-block result. The block loop starts at block 1.
		/// </summary>
		public static string DecryptTextTrimSixTail(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(1, result.Length - 5);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 1; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(0, text.Length - 6);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// A single-block result is returned whole whether or not trim is set, since Substring(0,
		/// Length) spans the text. Trim removes the first character and the last 7 from a
		/// multi-block result. The block loop starts at block 1.
		/// </summary>
		public static string DecryptTextTrimEight(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(0, result.Length - 0);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 1; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					// Needs at least 8 characters. With exactly 8 the length is 0 and the result
					// is empty; with fewer it throws.
					return text.Substring(1, text.Length - 8);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the last character of a single-block result and the last 8 of a multi-block
		/// result. The block loop starts at block 0.
		/// </summary>
		public static string DecryptTextTrimEightHead(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(0, result.Length - 1);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(0, text.Length - 8);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the last character of a single-block result. From a multi-block result it
		/// removes the first character and the last 3. The block loop starts at block 0.
		/// </summary>
		public static string DecryptTextTrimFourHead(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(0, result.Length - 1);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(1, text.Length - 4);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the last character of a single-block result. From a multi-block result it
		/// removes the first character and the last 6. The block loop starts at block 0.
		/// </summary>
		public static string DecryptTextTrimSevenHead(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(0, result.Length - 1);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(1, text.Length - 7);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the first and last character in both branches, so "xhellox" becomes
		/// "hello". The block loop starts at block 0.
		/// </summary>
		public static string DecryptTextTrimTwo(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(1, result.Length - 2);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(1, text.Length - 2);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the first character and the last 3 from a single-block result, and the last
		/// 6 from a multi-block result. The block loop starts at block 1.
		/// </summary>
		public static string DecryptTextTrimSixHead(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(1, result.Length - 4);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 1; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(0, text.Length - 6);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the last 3 characters of a single-block result and the last 8 of a
		/// multi-block result. The block loop starts at block 1.
		/// </summary>
		public static string DecryptTextTrimEightTail(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(0, result.Length - 3);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 1; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(0, text.Length - 8);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the last 3 characters of a single-block result and the last character of a
		/// multi-block result. The block loop starts at block 0.
		/// </summary>
		public static string DecryptTextTrimThree(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(0, result.Length - 3);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					return text.Substring(0, text.Length - 1);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Trim removes the first character and the last 3 from a single-block result. From a
		/// multi-block result it removes the first character and the last 5. The block loop starts
		/// at block 0.
		/// </summary>
		public static string DecryptTextTrimSixOffset(byte[] data, bool trim)
		{
			if (data.Length == RsaTextCodec.blockLengthField)
			{
				global::Mono.Math.BigInteger bigInteger = new global::Mono.Math.BigInteger(data);
				byte[] bytes = bigInteger.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
				string result = RsaTextCodec.BytesToText(bytes);
				if (trim)
				{
					return result.Substring(1, result.Length - 4);
				}
				return result;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < data.Length / RsaTextCodec.blockLengthField; i++)
				{
					byte[] array = new byte[RsaTextCodec.blockLengthField];
					Buffer.BlockCopy(data, i * RsaTextCodec.blockLengthField, array, 0, RsaTextCodec.blockLengthField);
					global::Mono.Math.BigInteger bigInteger2 = new global::Mono.Math.BigInteger(array);
					byte[] bytes2 = bigInteger2.ModPow(RsaTextCodec.exponentField, RsaTextCodec.nField).GetBytes();
					stringBuilder.Append(RsaTextCodec.BytesToText(bytes2));
				}
				if (trim)
				{
					string text = stringBuilder.ToString();
					// For a 20-character concatenation this is Substring(1, 14), keeping indexes 1
					// to 14.
					return text.Substring(1, text.Length - 6);
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Raw key table, parsed once by the static constructor. Only bytes 16 to 18 and the 128
		/// bytes from offset 20 are read.
		/// </summary>
		private static byte[] publicKey;

		/// <summary>
		/// Block size in bytes, set to 128. Every method uses it to split input, and the
		/// constructor uses it as the modulus length.
		/// </summary>
		private static int blockLengthField;

		/// <summary>
		/// Public exponent passed to ModPow for every block.
		/// </summary>
		private static int exponentField;

		/// <summary>
		/// Modulus for every ModPow call, built from the reversed key bytes.
		/// </summary>
		private static global::Mono.Math.BigInteger nField;
	}
}
