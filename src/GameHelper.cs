using System;
using System.IO;
using System.Security.Cryptography;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared helpers: the save, cache and backup folders, bit flags, number text, transform
/// parenting, the platform code, and the request cipher and hash of the wire format.
/// </summary>
public static class GameHelper
{
	/// <summary>
	/// Separates a key from its value inside the request payload. A control character, so it
	/// cannot occur in a plain key or value.
	/// </summary>
	public const string TokenAlpha = "\u001f";

	/// <summary>
	/// Separates one key/value pair from the next inside the request payload.
	/// </summary>
	public const string TokenBeta = "\u001e";

	/// <summary>
	/// The code the server expects for an Android device. The build sells through the Google store,
	/// so it is the only platform this client runs on.
	/// </summary>
	private const int PLATFORM_CODE_ANDROID = 2;

	private const string DOCUMENTS_FOLDER = "Documents/";
	private const string BACKUP_FOLDER = "Backup/";
	private const string DLL_LIST_FOLDER = "dllist";

	// The fixed AES-256 key and IV shared by the client and the server for the request payload
	// and the encrypted downloads.
	private static readonly byte[] CipherKey = new byte[]
	{
		0x3a, 0x91, 0x5c, 0x07, 0xe4, 0x28, 0xb6, 0x6f, 0x11, 0xd3, 0x8e, 0x45, 0x9b, 0x02, 0x7c, 0xf0,
		0x64, 0xaf, 0x19, 0xc8, 0x53, 0x2e, 0xe7, 0x8a, 0x36, 0xbd, 0x70, 0x0c, 0x95, 0x4b, 0xd1, 0x27,
	};

	private static readonly byte[] CipherIV = new byte[]
	{
		0x8c, 0x13, 0x6e, 0xa5, 0x2f, 0xd9, 0x40, 0x77, 0xbb, 0x05, 0xe2, 0x58, 0x1d, 0xc4, 0x9a, 0x31,
	};

	//=========================================================
	// Folders.

	/// <summary>
	/// The folder of the save files, ending with '/'.
	/// </summary>
	public static string GetDocumentsPath()
	{
		return Application.persistentDataPath + "/" + DOCUMENTS_FOLDER;
	}

	public static string GetDocumentsFile(string fileName)
	{
		return GetDocumentsPath() + fileName;
	}

	public static void CreateDocumentsFolder()
	{
		Directory.CreateDirectory(GetDocumentsPath());
	}

	/// <summary>
	/// The folder of the downloaded files, ending with '/', so callers can append "master/..." to
	/// it.
	/// </summary>
	public static string GetCachePath()
	{
		return Application.temporaryCachePath + "/";
	}

	/// <summary>
	/// The cache file fileName inside the cache sub folder folderName.
	/// </summary>
	public static string GetCacheFile(string fileName, string folderName)
	{
		return Path.Combine(GetCachePath() + folderName, fileName);
	}

	/// <summary>
	/// Creates the cache sub folder folderName (with its parents) when it is missing.
	/// </summary>
	public static void CreateCacheFolder(string folderName)
	{
		Directory.CreateDirectory(GetCachePath() + folderName);
	}

	/// <summary>
	/// The folder of the download list file.
	/// </summary>
	public static string DllListCachePath
	{
		get
		{
			return GetCachePath() + DLL_LIST_FOLDER;
		}
	}

	/// <summary>
	/// The backup folder, apart from the save files, ending with '/'.
	/// </summary>
	private static string GetBackupPath()
	{
		return Application.persistentDataPath + "/" + BACKUP_FOLDER;
	}

	public static string GetBackupFile(string fileName)
	{
		return GetBackupPath() + fileName;
	}

	public static void CreateBackupFolder()
	{
		Directory.CreateDirectory(GetBackupPath());
	}

	/// <summary>
	/// The last part of a path or URL, with its extension: "master/card.json" gives "card.json".
	/// </summary>
	public static string GetFileName(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return path;
		}
		int index = path.LastIndexOfAny(new char[] { '/', '\\' });
		return path.Substring(index + 1);
	}

	//=========================================================
	// Flags.

	public static void SetFlag(ref uint flags, uint flag)
	{
		flags |= flag;
	}

	public static void ClearFlag(ref uint flags, uint flag)
	{
		flags &= ~flag;
	}

	/// <summary>
	/// True when any bit of flag is set.
	/// </summary>
	public static bool HasFlag(uint flags, uint flag)
	{
		return (flags & flag) != 0;
	}

	//=========================================================
	// Numbers.

	/// <summary>
	/// The number with a comma every three digits: 1234567 gives "1,234,567".
	/// </summary>
	public static string FormatWithThousands(long value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture);
	}

	public static string FormatWithThousands(ulong value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A number held as text (the server sends some counts and points as strings): "1234567"
	/// gives "1,234,567", "1.5" stays "1.5". Text that is not a number comes back as it is.
	/// </summary>
	public static string FormatWithThousands(string value)
	{
		decimal number;
		if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
		{
			return value;
		}
		return number.ToString("#,0.##########", CultureInfo.InvariantCulture);
	}

	public static bool ApproximatelyEqual(float a, float b, float tolerance)
	{
		return Math.Abs(a - b) <= tolerance;
	}

	//=========================================================
	// Transforms.

	/// <summary>
	/// Puts child under parent and resets its local position, rotation and scale.
	/// </summary>
	public static void AttachAndReset(Transform parent, Transform child)
	{
		child.SetParent(parent, false);
		ResetLocalTransform(child);
	}

	public static void AttachAndReset(GameObject parent, GameObject child)
	{
		AttachAndReset(parent.transform, child.transform);
	}

	public static void AttachAndReset(Transform parent, GameObject child)
	{
		AttachAndReset(parent, child.transform);
	}

	public static void AttachAndReset(GameObject parent, Transform child)
	{
		AttachAndReset(parent.transform, child);
	}

	public static void ResetLocalTransform(Transform target)
	{
		target.localPosition = Vector3.zero;
		target.localRotation = Quaternion.identity;
		target.localScale = Vector3.one;
	}

	//=========================================================
	// Device.

	/// <summary>
	/// The platform code sent as deviceCode / deviceCd.
	/// </summary>
	public static int GetPlatformCode()
	{
		return PLATFORM_CODE_ANDROID;
	}

	//=========================================================
	// Request cipher and hash.

	/// <summary>
	/// Encrypts the UTF-8 text with AES-CBC and returns it as Base64.
	/// </summary>
	public static string EncryptText(string text)
	{
		return Convert.ToBase64String(EncryptBytes(Encoding.UTF8.GetBytes(text)));
	}

	/// <summary>
	/// The inverse of EncryptText (used by the server stand-in to read the payload).
	/// </summary>
	public static string DecryptText(string text)
	{
		return Encoding.UTF8.GetString(DecryptBytes(Convert.FromBase64String(text)));
	}

	/// <summary>
	/// Encrypts bytes with the same cipher (used by the server stand-in for the encrypted
	/// downloads).
	/// </summary>
	public static byte[] EncryptBytes(byte[] bytes)
	{
		using (Aes aes = CreateCipher())
		{
			return aes.EncryptCbc(bytes, CipherIV, PaddingMode.PKCS7);
		}
	}

	/// <summary>
	/// Decrypts bytes encrypted by EncryptBytes, e.g. a downloaded file.
	/// </summary>
	public static byte[] DecryptBytes(byte[] bytes)
	{
		using (Aes aes = CreateCipher())
		{
			return aes.DecryptCbc(bytes, CipherIV, PaddingMode.PKCS7);
		}
	}

	/// <summary>
	/// The SHA-256 of the UTF-8 text, as lowercase hex.
	/// </summary>
	public static string HashString(string text)
	{
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(text));
		return Convert.ToHexString(hash).ToLowerInvariant();
	}

	private static Aes CreateCipher()
	{
		Aes aes = Aes.Create();
		aes.Key = CipherKey;
		return aes;
	}
}
