// Stand-in for the Unity engine: nothing is drawn or played. The components that draw, play or hold
// drawing state (canvas, renderers, camera, particles, legacy animation, audio source) hold their
// state, and the time-based ones (particles, audio) report playing for their length.
using System.Linq;

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
	}

	public class CanvasGroup : Behaviour
	{
		private float groupAlpha = 1f;
		public float alpha { get { return groupAlpha; } set { groupAlpha = Mathf.Clamp01(value); } }
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	public class CanvasRenderer : Component
	{
	}

	public class Renderer : Component
	{
		private Material instanceMaterial;
		public bool enabled { get; set; } = true;
		/// <summary>The renderer's own material (a blank one until set).</summary>
		public Material material
		{
			get { return instanceMaterial ?? (instanceMaterial = new Material { name = "Default-Material (Instance)" }); }
			set { instanceMaterial = value; }
		}
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Camera : Behaviour
	{
		/// <summary>Half the view height in world units (an orthographic camera of Unity's default size).</summary>
		private const float OrthographicSize = 5f;

		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }

		private float PixelsPerUnit { get { return Screen.height / (2f * OrthographicSize); } }

		/// <summary>Orthographic projection: the camera's position is the screen centre.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x * PixelsPerUnit, Screen.height / 2f + d.y * PixelsPerUnit, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) / PixelsPerUnit, c.y + (position.y - Screen.height / 2f) / PixelsPerUnit, c.z + position.z);
		}
	}

	/// <summary>A particle system emits nothing; after Play it counts as alive for its duration.</summary>
	public class ParticleSystem : Component
	{
		private float duration = 1f;
		private float speed = 1f;
		private float startedAt;
		private bool playing;

		public struct MainModule
		{
			private readonly ParticleSystem system;
			internal MainModule(ParticleSystem system) { this.system = system; }
			public float duration { get { return system.duration; } }
			public float simulationSpeed { get { return system.speed; } set { system.speed = value; } }
		}

		public MainModule main { get { return new MainModule(this); } }

		/// <summary>Plays this system and the systems below it, as Unity does by default.</summary>
		public void Play()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
			{
				p.playing = true;
				p.startedAt = Time.time;
			}
		}

		/// <summary>True while this system or one below it is within its duration since Play.</summary>
		public bool IsAlive()
		{
			return GetComponentsInChildren<ParticleSystem>().Any(p => p.playing && (Time.time - p.startedAt) * p.speed < p.duration);
		}
	}

	/// <summary>Legacy animation: nothing starts one here, so it never plays.</summary>
	public class Animation : Behaviour
	{
		public bool isPlaying { get { return false; } }
	}

	/// <summary>Plays nothing: a clip counts as playing for its length (blank clips have none),
	/// a looping one until stopped.</summary>
	public class AudioSource : Behaviour
	{
		private bool playing;
		private float startedAt;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; }
		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); } }

		public void Play() { playing = true; startedAt = Time.time; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	/// <summary>One vertex of a UI mesh.</summary>
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
		public Vector2 uv0;
	}
}
