/*
 * Wraps a stream in a Triple DES CryptoStream that encrypts on write or decrypts on read; both
 * directions derive the key and IV through MakeKey and build the cipher through CreateAlgorithm,
 * so the two directions always agree on settings.
 */
using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// FileHelper の暗号化ストリーム生成.
/// Triple DES (CBC, PKCS7) の鍵と IV を keyIndex ごとに作るので、同じ keyIndex で書いたファイルは
/// 同じ keyIndex でしか読めない.
/// </summary>
public class TripleDesStreamFactory : FileHelper.ICipherProvider
{
	/// <summary>
	/// 24 bytes is a three-key Triple DES key; 8 bytes matches the cipher's block size.
	/// </summary>
	private const int KEY_SIZE = 24;
	private const int IV_SIZE = 8;

	private static readonly byte[] BaseKey = new byte[]
	{
		0x7d, 0x36, 0xce, 0xF9, 0x1b, 0x07, 0xa7, 0x12, 0x97, 0x55, 0xFE, 0xbf, 0x1d, 0x5C, 0xd5, 0x21,
		0xA8, 0x30, 0xa5, 0x10, 0x72, 0x97, 0x2E, 0x03,
	};

	public CryptoStream CreateEncryptStream(Stream stream, int keyIndex)
	{
		byte[] key;
		byte[] iv;
		MakeKey(keyIndex, out key, out iv);
		SymmetricAlgorithm algorithm = CreateAlgorithm();
		// The last padded block is written only when this stream is flushed or disposed.
		return new CryptoStream(stream, algorithm.CreateEncryptor(key, iv), CryptoStreamMode.Write);
	}

	public CryptoStream CreateDecryptStream(Stream stream, int keyIndex)
	{
		byte[] key;
		byte[] iv;
		MakeKey(keyIndex, out key, out iv);
		SymmetricAlgorithm algorithm = CreateAlgorithm();
		return new CryptoStream(stream, algorithm.CreateDecryptor(key, iv), CryptoStreamMode.Read);
	}

	public SymmetricAlgorithm CreateAlgorithm()
	{
		TripleDES algorithm = TripleDES.Create();
		algorithm.Mode = CipherMode.CBC;
		algorithm.Padding = PaddingMode.PKCS7;
		return algorithm;
	}

	/// <summary>
	/// SHA-256(BaseKey + keyIndex) の先頭 24 バイトが鍵、続く 8 バイトが IV.
	/// </summary>
	private static void MakeKey(int keyIndex, out byte[] key, out byte[] iv)
	{
		byte[] seed = new byte[BaseKey.Length + 4];
		Buffer.BlockCopy(BaseKey, 0, seed, 0, BaseKey.Length);
		// GetBytes uses the machine's byte order, so on little-endian hosts keyIndex 1 appends 01
		// 00 00 00.
		Buffer.BlockCopy(BitConverter.GetBytes(keyIndex), 0, seed, BaseKey.Length, 4);
		byte[] hash;
		using (SHA256 sha = SHA256.Create())
		{
			hash = sha.ComputeHash(seed);
		}
		key = new byte[KEY_SIZE];
		iv = new byte[IV_SIZE];
		Buffer.BlockCopy(hash, 0, key, 0, KEY_SIZE);
		// 24 + 8 uses all 32 bytes of the SHA-256 hash.
		Buffer.BlockCopy(hash, KEY_SIZE, iv, 0, IV_SIZE);
	}
}
