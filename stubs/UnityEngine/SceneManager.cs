// Stand-in for the Unity engine: scenes. Scene files are not written: loading a scene creates one
// root GameObject, named as the scene, holding the classes that the host's table
// (EngineHost.SceneTable, filled by stubs/Player) gives for that scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal int handle;
		internal static readonly Scene DontDestroyOnLoadScene = new Scene { handle = -1 };
		private static readonly Dictionary<int, (string name, int index)> info = new Dictionary<int, (string, int)> { { -1, ("DontDestroyOnLoad", -1) } };
		private static int nextHandle;

		internal static Scene Create(string name, int index)
		{
			var s = new Scene { handle = ++nextHandle };
			info[s.handle] = (name, index);
			return s;
		}

		public string name { get { return info.TryGetValue(handle, out var i) ? i.name : null; } }
		public int buildIndex { get { return info.TryGetValue(handle, out var i) ? i.index : -1; } }
		public bool IsValid() { return handle != 0; }
		public GameObject[] GetRootGameObjects()
		{
			int h = handle;
			return EngineHost.LiveObjects().Where(g => g.transform.parent == null && g.scene.handle == h).ToArray();
		}
		public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
		public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
		public override bool Equals(object o) { return o is Scene s && s.handle == handle; }
		public override int GetHashCode() { return handle; }
	}

	public static class SceneManager
	{
		internal static readonly List<Scene> loaded = new List<Scene>();
		private static Scene active;
		internal static float loadTime;
		private static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;
		public static event UnityAction<Scene, Scene> activeSceneChanged;

		public static int sceneCountInBuildSettings { get { return EngineHost.SceneTable.Count; } }
		public static Scene GetActiveScene() { return active; }
		/// <summary>
		/// Matches only the exact scene name among loaded scenes; Unity's GetSceneByName also
		/// accepts a scene path or the last part of the build-settings name.
		/// </summary>
		public static Scene GetSceneByName(string name) { return loaded.FirstOrDefault(s => s.name == name); }

		private static string NameOf(int index)
		{
			return index >= 0 && index < EngineHost.SceneTable.Count ? EngineHost.SceneTable[index].name : null;
		}

		public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameOf(sceneBuildIndex), mode); }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (!Known(sceneName)) return;
			pending.Add((sceneName, mode, null));
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(NameOf(sceneBuildIndex), mode); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!Known(sceneName)) return null;
			var op = new AsyncOperation();
			bool finished = false;
			op.doneWhen = () => finished;
			op.onActivate = () => { finished = true; op.Complete(); };
			pending.Add((sceneName, mode, op));
			return op;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
		/// <summary>
		/// The scene is unloaded at once, inside this call, and the returned operation is already
		/// complete; in Unity the unload runs over later frames and the operation finishes then.
		/// </summary>
		public static AsyncOperation UnloadSceneAsync(Scene scene)
		{
			if (!scene.IsValid() || !loaded.Contains(scene)) return null;
			Unload(scene);
			var op = new AsyncOperation();
			op.Complete();
			return op;
		}

		private static bool Known(string sceneName)
		{
			if (sceneName != null && EngineHost.SceneTable.Any(s => s.name == sceneName)) return true;
			Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
			return false;
		}

		private static void Unload(Scene scene)
		{
			foreach (GameObject root in scene.GetRootGameObjects()) root.DestroyNow();
			loaded.Remove(scene);
			if (active == scene) active = loaded.LastOrDefault();
			sceneUnloaded?.Invoke(scene);
		}

		internal static void ProcessPending()
		{
			while (pending.Count > 0)
			{
				var p = pending[0];
				// An async load's progress jumps straight to 0.9 on the first pass, where Unity's
				// climbs over the load; each later pass then waits for allowSceneActivation as
				// Unity does.
				if (p.op != null && p.op.progress < 0.9f) { p.op.progress = 0.9f; return; }
				if (p.op != null && !p.op.allowSceneActivation) return;
				pending.RemoveAt(0);
				Load(p.name, p.mode);
				p.op?.onActivate();
			}
		}

		private static void Load(string sceneName, LoadSceneMode mode)
		{
			int index = -1;
			for (int i = 0; i < EngineHost.SceneTable.Count; i++) if (EngineHost.SceneTable[i].name == sceneName) { index = i; break; }
			if (mode == LoadSceneMode.Single) foreach (Scene s in loaded.ToArray()) Unload(s);
			Scene scene = Scene.Create(sceneName, index);
			loaded.Add(scene);
			Scene old = active;
			if (mode == LoadSceneMode.Single || !old.IsValid()) active = scene;
			loadTime = Time.time;
			Console.WriteLine("[scene] " + sceneName);
			var root = new GameObject(sceneName, false, false);
			root.SetSceneRecursive(scene);
			foreach (Type t in EngineHost.SceneTable[index].classes) root.AddComponent(t);
			if (active != old) activeSceneChanged?.Invoke(old, active);
			sceneLoaded?.Invoke(scene, mode);
		}

		internal static void Reset()
		{
			pending.Clear();
			loaded.Clear();
			active = default(Scene);
			loadTime = 0f;
		}

		/// <summary>The host's first scene (what Unity opens at launch): build index 0.</summary>
		public static void LoadFirstScene()
		{
			Load(NameOf(0), LoadSceneMode.Single);
		}
	}
}
