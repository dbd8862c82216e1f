// Stand-in for the Unity engine: asset types. Nothing is drawn or played: a texture, sprite,
// material or clip is a blank placeholder; text assets hold their real bytes.
using System;
using System.Text;

namespace UnityEngine
{
	public enum RenderTextureFormat { Default = 7 }

	public class Texture : Object
	{
		public virtual int width { get; set; } = 2;
		public virtual int height { get; set; } = 2;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Any non-null bytes give true and the texture stays 2 by 2. Unity decodes PNG or JPG
		/// data, resizes the texture to match, and returns false for data it cannot read.
		/// </summary>
		public bool LoadImage(byte[] bytes) { return bytes != null; }
		public static Texture2D whiteTexture { get { return new Texture2D(); } }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture() { }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; } = new Texture2D();
		public Rect rect { get; private set; } = new Rect(0, 0, 2, 2);
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
		}
	}

	public class TextAsset : Object
	{
		private readonly byte[] content;
		public TextAsset() : this(new byte[0]) { }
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
		/// <summary>
		/// Always gives a new shader, even for a name that does not exist; Unity gives null then.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; } = new Texture2D();
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public void SetColor(string name, Color value) { }
		public Color GetColor(string name) { return color; }
		/// <summary>The texture of a named property: "_MainTex" is mainTexture.</summary>
		public Texture GetTexture(string name) { return name == "_MainTex" ? mainTexture : null; }
		public void SetTextureScale(string name, Vector2 value) { }
		public void SetTextureOffset(string name, Vector2 value) { }
		public bool SetPass(int pass) { return true; }
		public bool HasProperty(string name) { return false; }
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		/// <summary>
		/// Always 0 here; Unity gives the clip's length in seconds.
		/// </summary>
		public float length { get { return 0f; } }
	}

	public class AssetBundle : Object
	{
		internal byte[] bytes;
		public Object LoadAsset(string name) { return LoadAsset(name, bytes != null ? typeof(TextAsset) : typeof(GameObject)); }
		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public Object LoadAsset(string name, Type type) { return Resources.Placeholder(name, type, bytes ?? new byte[0]); }
		public void Unload(bool unloadAllLoadedObjects) { }
		public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle { bytes = binary }; }
	}
}
