// Stand-in for the Unity engine: asset types. Nothing is drawn or played: a texture, sprite,
// material or clip is a blank placeholder; text assets hold their real bytes.
using System;
using System.Text;

namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, Default = -1 }
	public enum SpriteMeshType { FullRect, Tight }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

	public class Texture : Object
	{
		public virtual int width { get; set; } = 2;
		public virtual int height { get; set; } = 2;
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		private byte[] data;
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public bool LoadImage(byte[] bytes) { data = bytes; return bytes != null; }
		public byte[] EncodeToPNG() { return data ?? new byte[0]; }
		public void Apply() { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public Color GetPixel(int x, int y) { return new Color(0, 0, 0, 0); }
		public void SetPixel(int x, int y, Color color) { }
		public static Texture2D whiteTexture { get { return new Texture2D(); } }
		public static Texture2D blackTexture { get { return new Texture2D(); } }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture() { }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
		public bool Create() { return true; }
		public void Release() { }
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; } = new Texture2D();
		public Rect rect { get; private set; } = new Rect(0, 0, 2, 2);
		public Rect textureRect { get { return rect; } }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
		}
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = Create(texture, rect, pivot);
			s.pixelsPerUnit = pixelsPerUnit;
			return s;
		}
	}

	public class TextAsset : Object
	{
		private readonly byte[] content;
		public TextAsset() : this(new byte[0]) { }
		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
		internal TextAsset(byte[] bytes) { content = bytes ?? new byte[0]; }
		public byte[] bytes { get { return content; } }
		public string text
		{
			get
			{
				int skip = content.Length >= 3 && content[0] == 0xEF && content[1] == 0xBB && content[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(content, skip, content.Length - skip);
			}
		}
		public override string ToString() { return text; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name) { return Animator.StringToHash(name); }
	}

	public class Material : Object
	{
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; } = new Texture2D();
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
		public void SetFloat(string name, float value) { }
		public void SetFloat(int nameID, float value) { }
		public float GetFloat(string name) { return 0f; }
		public void SetColor(string name, Color value) { }
		public void SetColor(int nameID, Color value) { }
		public Color GetColor(string name) { return color; }
		public void SetTexture(string name, Texture value) { }
		/// <summary>The texture of a named property: "_MainTex" is mainTexture.</summary>
		public Texture GetTexture(string name) { return name == "_MainTex" ? mainTexture : null; }
		private readonly System.Collections.Generic.Dictionary<string, Vector2> textureScales = new System.Collections.Generic.Dictionary<string, Vector2>();
		private readonly System.Collections.Generic.Dictionary<string, Vector2> textureOffsets = new System.Collections.Generic.Dictionary<string, Vector2>();
		public void SetTextureScale(string name, Vector2 value) { textureScales[name] = value; }
		public void SetTextureOffset(string name, Vector2 value) { textureOffsets[name] = value; }
		public void SetInt(string name, int value) { }
		public bool SetPass(int pass) { return true; }
		public bool HasProperty(string name) { return false; }
	}

	public class Font : Object { }
	public class Mesh : Object { }
	public class RuntimeAnimatorController : Object { }

	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class AssetBundle : Object
	{
		internal byte[] bytes;
		public Object mainAsset { get { return LoadAsset(name); } }
		public Object LoadAsset(string name) { return LoadAsset(name, bytes != null ? typeof(TextAsset) : typeof(GameObject)); }
		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public Object LoadAsset(string name, Type type) { return Resources.Placeholder(name, type, bytes ?? new byte[0]); }
		public Object[] LoadAllAssets() { return new[] { mainAsset }; }
		public void Unload(bool unloadAllLoadedObjects) { }
		public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle { bytes = binary }; }
		public static AssetBundle LoadFromFile(string path) { return System.IO.File.Exists(path) ? new AssetBundle { bytes = System.IO.File.ReadAllBytes(path), name = System.IO.Path.GetFileName(path) } : null; }
	}
}
