/*
 * Wraps one loaded Unity asset together with a 64-bit key whose packed bit fields (tag, half,
 * word, type code, id) describe it. The bundle constructor reads the type code from the key to
 * choose which asset to take out of an AssetBundle, and it stores the result in a small object
 * array that LoadRawAsset and the bundle accessors read back by slot. Each ReleaseHandle method
 * first asks ResourceManager.Release about this handle. Only when that returns true does it run a
 * release routine, which again picks by type code whether to unload a bundle or destroy a texture
 * or sprite. Those routines return early when the virtual counts report nothing to free, so a
 * subclass can steer them by overriding the counts.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using UnityEngine;

public class AssetHandle
{
	/// <summary>
	/// Bit positions of the key's fields, matching the shifts used by PackKey and by the
	/// ExtractBits calls in ReadIdField, ReadTypeCode, ReadValueField, ReadHalfField and
	/// ReadTagField.
	/// </summary>
	public const int IdBitOffset = 0;

	public const int TypeBitOffset = 4;

	public const int WordBitOffset = 8;

	public const int HalfBitOffset = 40;

	public const int ByteBitOffset = 56;

	/// <summary>
	/// Written only by the constructor through the private setters, so the key and name stay fixed
	/// for the handle's life.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ulong key;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string assetName;

	/// <summary>
	/// The loaded asset in slot 0 (the text, the sprite, the texture or the bundle itself, by the
	/// type code) and the sprite's texture in slot 1.
	/// </summary>
	private object[] assets;

	/// <summary>
	/// The folder that ResourceManager loads from; a load with its own folder sets it for the
	/// time of the load.
	/// </summary>
	public static string BaseDirectory
	{
		get;
		private set;
	} = string.Empty;

	public static void SetBaseDirectory(string dirPath)
	{
		BaseDirectory = dirPath;
	}

	public string AssetName
	{
		get
		{
			return assetName;
		}
		private set
		{
			assetName = value;
		}
	}

	public ulong Key
	{
		get
		{
			return key;
		}
		private set
		{
			key = value;
		}
	}

	public ulong ReadKeyRaw()
	{
		return key;
	}

	public ulong ReadKeyCopy()
	{
		return key;
	}

	public string GetAssetNameRaw()
	{
		return assetName;
	}

	/// <summary>
	/// In this class GetRefCount returns 0, so this is true unless a subclass overrides the count.
	/// </summary>
	public bool IsUnreferenced()
	{
		return GetRefCount() == 0;
	}

	public bool HasNoReferences()
	{
		return GetRefCount() == 0;
	}

	public bool HasNoSecondaryReferences()
	{
		return GetSecondaryCount() == 0;
	}

	public bool HasStatusOne()
	{
		return GetStatusCode() == 1;
	}

	/// <summary>
	/// Four bits wide, so 0 to 15; the constructor and all five release routines cast it to
	/// LoadedAssetKind and switch on it.
	/// </summary>
	public uint ReadTypeCode()
	{
		return ExtractBits(Key, 4);
	}

	public uint ReadHalfField()
	{
		return ExtractBits(Key, 40);
	}

	public uint ReadTagField()
	{
		return ExtractBits(Key, 56);
	}

	public uint ReadValueField()
	{
		return ExtractBits(Key, 8);
	}

	public uint ReadOffsetOneField()
	{
		return ExtractBits(Key, 1);
	}

	public uint ReadIdField()
	{
		return ExtractBits(Key, 0);
	}

	public uint ReadHighField()
	{
		return ExtractMaskedBits(ReadKeyRaw(), -41);
	}

	public uint ReadMisalignedField()
	{
		return ExtractBits(Key, -121);
	}

	public uint ReadUpperField()
	{
		return ExtractWideBits(ReadKeyRaw(), 76);
	}

	public uint ReadLowWord()
	{
		return ExtractWideBits(ReadKeyCopy(), -9);
	}

	public uint ReadTopField()
	{
		return ExtractMaskedBits(ReadKeyRaw(), 118);
	}

	public uint ReadMidField()
	{
		return ExtractMaskedBits(ReadKeyRaw(), 82);
	}

	/// <summary>
	/// The as-cast gives null when the slot holds something other than a bundle, e.g. a text handle
	/// whose slot 0 is a string.
	/// </summary>
	public AssetBundle LoadBundleFromRaw(int index = 0)
	{
		return LoadRawAsset(index) as AssetBundle;
	}

	public AssetBundle LoadBundle(int index = 0)
	{
		return LoadRawAsset(index) as AssetBundle;
	}

	public AssetBundle LoadBundleFromAlt(int index = 0)
	{
		return LoadRawAssetAlt(index) as AssetBundle;
	}

	public static ulong PackHeader(uint tag, uint half, uint word, uint type, uint id)
	{
		return ((ulong)tag << 21) | ((ulong)half << 32) | ((ulong)word << 1) | (type << 2) | (id << 1);
	}

	/// <summary>
	/// Places tag in bits 56-63, half in 40-55, word in 8-39, type in 4-7 and id in 0-3. Each value
	/// must fit its width or it spills into the field above; a type of 16 would land in bit 8, the
	/// word's lowest bit. Example: PackKey(1, 2, 3, 4, 5) gives 0x0100020000000345.
	/// </summary>
	public static ulong PackKey(uint tag, uint half, uint word, uint type, uint id)
	{
		return ((ulong)tag << 56) | ((ulong)half << 40) | ((ulong)word << 8) | (type << 4) | (id << 0);
	}

	/// <summary>
	/// Shifts the field down and masks it to a width picked by the shift: 32 bits at 8, 16 at 40, 8
	/// at 56, and otherwise 4 bits, which covers the type at 4 and the id at 0. For key
	/// 0x0100020000000345, shift 40 gives 2 and shift 4 gives 4.
	/// </summary>
	public static uint ExtractBits(ulong value, int shift)
	{
		uint num = 15u;
		switch (shift)
		{
		case 8:
			num = uint.MaxValue;
			break;
		case 40:
			num = 65535u;
			break;
		case 56:
			num = 255u;
			break;
		}
		return (uint)((value >> shift) & num);
	}

	public static uint ExtractWideBits(ulong value, int shift)
	{
		uint num = 4294967289u;
		switch (shift)
		{
		case 2:
			num = uint.MaxValue;
			break;
		case 6:
			num = 4294967168u;
			break;
		case -118:
			num = 4294967174u;
			break;
		}
		return (uint)((value >> (shift & 3)) & num);
	}

	public static uint ExtractMaskedBits(ulong value, int shift)
	{
		uint num = 68u;
		switch (shift)
		{
		case 7:
			num = uint.MaxValue;
			break;
		case 73:
			num = 4294967236u;
			break;
		case -93:
			num = 4294967133u;
			break;
		}
		return (uint)((value >> (shift & -125)) & num);
	}

	/// <summary>
	/// Leaves assets null, so every slot of a handle built this way reads as null.
	/// </summary>
	public AssetHandle(ulong key, string name)
	{
		Key = key;
		AssetName = name;
	}

	/// <summary>
	/// Takes the asset of the kind the key's type code names out of a loaded bundle. A downloaded
	/// text file is stored encrypted (DownloadItem decrypts only sound and movie), so its bytes
	/// are decrypted here.
	/// </summary>
	public AssetHandle(AssetBundle bundle, string name, ulong key, bool isResourcesFolder) : this(key, name)
	{
		// Strips the folders and extension, so "ui/icons/star.png" asks the bundle for "star".
		string fileName = Path.GetFileNameWithoutExtension(name);
		switch ((LoadedAssetKind)(int)ReadTypeCode())
		{
		case LoadedAssetKind.Txt:
		{
			// The bundle must hold a TextAsset of that name; otherwise LoadAsset gives null and
			// reading .bytes throws.
			byte[] bytes = bundle.LoadAsset<TextAsset>(fileName).bytes;
			if (!isResourcesFolder)
			{
				// Text from the Resources folder is read as it is, without decryption.
				bytes = GameHelper.DecryptBytes(bytes);
			}
			assets = new object[] { Encoding.UTF8.GetString(bytes) };
			break;
		}
		case LoadedAssetKind.Sprite:
		{
			Sprite sprite = bundle.LoadAsset<Sprite>(fileName);
			// The guard keeps a missing sprite from throwing; both slots are then null.
			assets = new object[] { sprite, sprite != null ? sprite.texture : null };
			break;
		}
		case LoadedAssetKind.Texture2D:
			assets = new object[] { bundle.LoadAsset<Texture2D>(fileName) };
			break;
		// Any other type code, such as AssetBundle, keeps the bundle itself in slot 0 for the
		// LoadBundle accessors.
		default:
			assets = new object[] { bundle };
			break;
		}
	}

	protected virtual void ReleaseAssetsShallow()
	{
		// With the base GetRefCount of 0 this returns at once; the switch runs only where a
		// subclass reports a nonzero count.
		if (IsUnreferenced())
		{
			return;
		}
		switch ((LoadedAssetKind)(int)ReadTypeCode())
		{
		case LoadedAssetKind.AssetBundle:
		{
			AssetBundle assetBundle = LoadRawAsset(0) as AssetBundle;
			if (assetBundle != null)
			{
				// Unload(false) frees the bundle's own data but leaves objects already loaded from
				// it alive.
				assetBundle.Unload(false);
				assetBundle = null;
			}
			break;
		}
		case LoadedAssetKind.Texture2D:
		{
			Texture2D texture = LoadRawAssetAlt(1) as Texture2D;
			// The cast to UnityEngine.Object uses Unity's truth test, which is false for both null
			// and an already destroyed object, so a second release destroys nothing.
			if ((bool)(Object)texture)
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		}
		case LoadedAssetKind.Sprite:
		{
			Sprite sprite = LoadRawAssetAlt(0) as Sprite;
			if ((bool)(Object)sprite)
			{
				Object.Destroy(sprite);
				sprite = null;
			}
			break;
		}
		// These kinds, and any code with no case such as text, are left untouched.
		case LoadedAssetKind.AudioClip:
		case LoadedAssetKind.Resources_LoadAll:
			break;
		}
	}

	protected virtual void ReleaseAssetsPending()
	{
		// Same test as IsUnreferenced under another name; both read GetRefCount.
		if (HasNoReferences())
		{
			return;
		}
		switch ((LoadedAssetKind)(int)ReadTypeCode())
		{
		case LoadedAssetKind.AssetBundle:
		{
			AssetBundle assetBundle = LoadRawAssetAlt(0) as AssetBundle;
			if (assetBundle != null)
			{
				assetBundle.Unload(false);
				assetBundle = null;
			}
			break;
		}
		case LoadedAssetKind.Texture2D:
		{
			Texture2D texture = LoadRawAssetAlt(1) as Texture2D;
			if ((bool)(Object)texture)
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		}
		case LoadedAssetKind.Sprite:
		{
			Sprite sprite = LoadRawAsset(0) as Sprite;
			if ((bool)(Object)sprite)
			{
				Object.Destroy(sprite);
				sprite = null;
			}
			break;
		}
		case LoadedAssetKind.AudioClip:
		case LoadedAssetKind.Resources_LoadAll:
			break;
		}
	}

	protected virtual void ReleaseAssetsFull()
	{
		if (IsUnreferenced())
		{
			return;
		}
		switch ((LoadedAssetKind)(int)ReadTypeCode())
		{
		case LoadedAssetKind.AssetBundle:
		{
			AssetBundle assetBundle = LoadRawAssetAlt(0) as AssetBundle;
			if (assetBundle != null)
			{
				// Unload(true) also destroys the objects that were loaded from the bundle, so
				// anything taken out of it earlier becomes unusable.
				assetBundle.Unload(true);
				assetBundle = null;
			}
			break;
		}
		case LoadedAssetKind.Texture2D:
		{
			Texture2D texture = LoadRawAssetAlt(0) as Texture2D;
			if ((bool)(Object)texture)
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		}
		case LoadedAssetKind.Sprite:
		{
			Sprite sprite = LoadRawAssetAlt(0) as Sprite;
			if ((bool)(Object)sprite)
			{
				Object.Destroy(sprite);
				sprite = null;
			}
			break;
		}
		case LoadedAssetKind.AudioClip:
		case LoadedAssetKind.Resources_LoadAll:
			break;
		}
	}

	protected virtual void ReleaseAssetsImmediate()
	{
		if (HasNoReferences())
		{
			return;
		}
		switch ((LoadedAssetKind)(int)ReadTypeCode())
		{
		case LoadedAssetKind.AssetBundle:
		{
			AssetBundle assetBundle = LoadRawAsset(0) as AssetBundle;
			if (assetBundle != null)
			{
				assetBundle.Unload(true);
				assetBundle = null;
			}
			break;
		}
		case LoadedAssetKind.Texture2D:
		{
			Texture2D texture = LoadRawAssetAlt(1) as Texture2D;
			if ((bool)(Object)texture)
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		}
		case LoadedAssetKind.Sprite:
		{
			Sprite sprite = LoadRawAssetAlt(1) as Sprite;
			if ((bool)(Object)sprite)
			{
				Object.Destroy(sprite);
				sprite = null;
			}
			break;
		}
		case LoadedAssetKind.AudioClip:
		case LoadedAssetKind.Resources_LoadAll:
			break;
		}
	}

	protected virtual void ReleaseAssetsDeferred()
	{
		// Guarded by GetSecondaryCount rather than GetRefCount; the base class returns 1 there, so
		// unlike the other routines this one reaches its switch without an override.
		if (HasNoSecondaryReferences())
		{
			return;
		}
		switch ((LoadedAssetKind)(int)ReadTypeCode())
		{
		case LoadedAssetKind.AssetBundle:
		{
			AssetBundle assetBundle = LoadRawAsset(1) as AssetBundle;
			if (assetBundle != null)
			{
				assetBundle.Unload(true);
				assetBundle = null;
			}
			break;
		}
		case LoadedAssetKind.Texture2D:
		{
			Texture2D texture = LoadRawAsset(1) as Texture2D;
			if ((bool)(Object)texture)
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		}
		case LoadedAssetKind.Sprite:
		{
			Sprite sprite = LoadRawAssetAlt(1) as Sprite;
			if ((bool)(Object)sprite)
			{
				Object.Destroy(sprite);
				sprite = null;
			}
			break;
		}
		case LoadedAssetKind.AudioClip:
		case LoadedAssetKind.Resources_LoadAll:
			break;
		}
	}

	/// <summary>
	/// The Full, Immediate and Shallow variants pass true to ResourceManager.Release; ReleaseHandle
	/// and ReleaseHandleDeferred pass false. In every variant nothing is freed when Release returns
	/// false.
	/// </summary>
	public void ReleaseHandleFull()
	{
		if (ResourceManager.Release(this, true))
		{
			ReleaseAssetsFull();
		}
	}

	public void ReleaseHandleImmediate()
	{
		if (ResourceManager.Release(this, true))
		{
			ReleaseAssetsImmediate();
		}
	}

	public void ReleaseHandle()
	{
		// Runs the same routine as ReleaseHandleFull but passes false to ResourceManager.Release.
		if (ResourceManager.Release(this, false))
		{
			ReleaseAssetsFull();
		}
	}

	public void ReleaseHandleDeferred()
	{
		if (ResourceManager.Release(this, false))
		{
			ReleaseAssetsDeferred();
		}
	}

	public void ReleaseHandleShallow()
	{
		if (ResourceManager.Release(this, true))
		{
			ReleaseAssetsShallow();
		}
	}

	/// <summary>
	/// Base values are 0 references, 1 secondary, status 0 and 0 flags; they decide which release
	/// routines get past their guards.
	/// </summary>
	public virtual int GetRefCount()
	{
		return 0;
	}

	public virtual int GetSecondaryCount()
	{
		return 1;
	}

	public virtual int GetStatusCode()
	{
		return 0;
	}

	public virtual int GetFlagCount()
	{
		return 0;
	}

	/// <summary>
	/// Null for a slot that holds nothing, and for a handle made from a key and a name alone.
	/// </summary>
	public virtual object LoadRawAsset(int index = 0)
	{
		// Out-of-range and negative indexes give null rather than throwing, so index 1 on a text
		// handle, which fills only slot 0, returns null.
		if (assets == null || index < 0 || index >= assets.Length)
		{
			return null;
		}
		return assets[index];
	}

	/// <summary>
	/// Gives the same result as LoadRawAsset here; because both are virtual, a subclass can
	/// override them apart.
	/// </summary>
	public virtual object LoadRawAssetAlt(int index = 0)
	{
		return LoadRawAsset(index);
	}
}
