// Stand-in for the Unity engine: Resources. A prefab or asset that is asked for is a blank
// placeholder of the asked type (a prefab is a GameObject holding the component whose class the
// path's last part names, when one exists); text and bytes come from real files under
// data/Resources where they exist.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
		private static Dictionary<string, Type> behaviourTypes;

		internal static void Reset() { loaded.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			var key = (path, systemTypeInstance);
			if (loaded.TryGetValue(key, out Object found) && found) return found;
			Object asset = Placeholder(path, systemTypeInstance, ReadFile(path));
			if (asset != null) loaded[key] = asset;
			return asset;
		}
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			var r = new ResourceRequest { asset = Load(path, type) };
			r.Complete();
			return r;
		}
		public static AsyncOperation UnloadUnusedAssets()
		{
			var op = new AsyncOperation();
			op.Complete();
			return op;
		}

		private static byte[] ReadFile(string path)
		{
			string baseName = Path.Combine(Application.dataPath, "Resources", path);
			foreach (string ext in new[] { "", ".txt", ".json", ".bytes", ".csv", ".xml" })
			{
				if (File.Exists(baseName + ext)) return File.ReadAllBytes(baseName + ext);
			}
			return null;
		}

		/// <summary>The blank asset of the asked type: text gets the file's bytes (none without a file).</summary>
		internal static Object Placeholder(string path, Type type, byte[] bytes)
		{
			string name = Path.GetFileName(path.TrimEnd('/'));
			if (type == typeof(TextAsset)) return bytes == null ? null : new TextAsset(bytes) { name = name };
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract || type == typeof(Component)) type = BehaviourNamed(name) ?? typeof(Transform);
				GameObject prefab = BlankContent.Prefab(name);
				return prefab.GetComponent(type) ?? prefab.AddComponent(type);
			}
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				GameObject prefab = BlankContent.Prefab(name);
				Type behaviour = BehaviourNamed(name);
				if (behaviour != null) prefab.AddComponent(behaviour);
				BlankContent.AlsoHold(prefab, name);
				return prefab;
			}
			if (!type.IsAbstract && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				var asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				if (asset is AssetBundle bundle) bundle.bytes = bytes;
				return asset;
			}
			return null;
		}

		/// <summary>The game's component class of that name (a class-named prefab holds it).</summary>
		internal static Type BehaviourNamed(string name)
		{
			if (behaviourTypes == null)
			{
				var map = new Dictionary<string, Type>();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (a == typeof(Resources).Assembly || a.IsDynamic) continue;
					Type[] types;
					try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
					foreach (Type t in types)
						if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && !map.ContainsKey(t.Name)) map[t.Name] = t;
				}
				behaviourTypes = map;
			}
			if (name != null && EngineHost.PrefabClasses.TryGetValue(name, out string className)) name = className;
			return name != null && behaviourTypes.TryGetValue(name, out Type found) ? found : null;
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
