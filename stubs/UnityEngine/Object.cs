// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour) and the message calls that the engine makes on components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1 }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		private static int nextId;
		private readonly int instanceId = ++nextId;
		private string objectName;
		internal bool destroyed;

		public string name { get { return objectName ?? ""; } set { objectName = value; } }
		public HideFlags hideFlags { get; set; }

		private static bool IsNull(Object o) { return o is null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && IsNull(this)); }
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Makes a copy of the object: a GameObject with its hierarchy and components, or the
		/// GameObject of a component (returning the copy's matching component), or a plain asset.</summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
		/// <summary>
		/// worldPositionStays is ignored in this stub; in Unity, when it is true, the copy keeps
		/// the original's world position and rotation under the new parent instead of its local
		/// ones.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Instantiate(original, position, rotation, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			T copy = (T)Clone(original, parent);
			Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}
		public static Object Instantiate(Object original) { return Clone(original, null); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent); }

		private static Object Clone(Object original, Transform parent)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return GameObject.CloneHierarchy(go, parent);
			if (original is Component c)
			{
				GameObject copy = GameObject.CloneHierarchy(c.gameObject, parent, c, out Component match);
				return match;
			}
			Object asset = (Object)original.MemberwiseClone();
			typeof(Object).GetField("instanceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(asset, ++nextId);
			asset.name = original.name + "(Clone)";
			return asset;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineHost.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		/// <summary>
		/// allowDestroyingAssets is ignored here, so an asset is destroyed like a scene object;
		/// Unity refuses to destroy an asset unless it is true and logs an error.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj)) return;
			obj.DestroyNow();
		}
		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			go.transform.root.gameObject.SetSceneRecursive(Scene.DontDestroyOnLoadScene);
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in EngineHost.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		internal Scene ownerScene;
		/// <summary>An asset (a loaded prefab) lives outside every scene: its scripts don't run.</summary>
		internal bool isAsset;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components) : this(name, false, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool rect, bool asset)
		{
			this.name = name;
			isAsset = asset;
			ownerScene = asset ? default(Scene) : SceneManager.GetActiveScene();
			Transform t = rect ? new RectTransform() : new Transform();
			t.Attach(this);
			components.Add(t);
			if (!asset) EngineHost.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag in this stub, whereas Unity's tag setter throws for a
		/// tag that is not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string t) { return tag == t; }
		public Scene scene { get { return ownerScene; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
				return true;
			}
		}
		internal bool Live { get { return !destroyed && !isAsset && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool wasLive = Live;
			active = value;
			bool nowLive = Live;
			if (wasLive != nowLive) transform.HierarchyActiveChanged(nowLive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) && !(transform is RectTransform)) return transform.MakeRect();
			if (typeof(Transform).IsAssignableFrom(type)) return transform;
			// As Unity does, the components that the class requires are added first.
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type required in new[] { r.m_Type0, r.m_Type1 })
					if (required != null && GetComponent(required) == null) AddComponent(required);
			var c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			BlankContent.Fill(c, 0);
			if (Live) EngineHost.Activate(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var list = new List<Component>();
			Collect(this, type, includeInactive, list);
			return list.ToArray();
		}
		private static void Collect(GameObject go, Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !go.activeSelf) return;
			list.AddRange(go.GetComponents(type));
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, type, includeInactive, list);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null && !c.Equals(null)) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb) received |= Messages.Call(mb, methodName, value, true);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		/// <summary>
		/// The options argument never leads to an error here, because each level sends with
		/// DontRequireReceiver; Unity logs an error under RequireReceiver when no object in the
		/// hierarchy receives the message.
		/// </summary>
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, parameter, options);
		}


		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			bool live = Live;
			foreach (Component c in components.ToArray()) c.DestroyComponent(live);
			transform.SetParentRaw(null);
			destroyed = true;
			EngineHost.Unregister(this);
		}

		internal static GameObject CloneHierarchy(GameObject original, Transform parent)
		{
			return CloneHierarchy(original, parent, null, out Component unused);
		}

		/// <summary>Copies a hierarchy: each component is copied field by field, and references into the
		/// copied hierarchy are pointed at their copies, as Unity's Instantiate does.</summary>
		internal static GameObject CloneHierarchy(GameObject original, Transform parent, Component find, out Component match)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, map, true);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values.ToArray())
				if (o is Component c && !(c is Transform)) BlankContent.Remap(c, map);
			match = find != null && map.TryGetValue(find, out Object m) ? (Component)m : null;
			if (parent != null) copy.transform.SetParentRaw(parent);
						copy.SetSceneRecursive(parent != null ? parent.gameObject.scene : SceneManager.GetActiveScene());
			if (copy.Live) copy.transform.HierarchyActiveChanged(true);
			return copy;
		}

		internal void SetSceneRecursive(Scene s)
		{
			ownerScene = s;
			foreach (Transform child in transform.children) child.gameObject.SetSceneRecursive(s);
		}

		private static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, bool root)
		{
			var dst = new GameObject(src.name, src.transform is RectTransform, false);
			dst.active = src.active;
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.hideFlags = src.hideFlags;
			map[src] = dst;
			dst.transform.CopyFrom(src.transform);
			map[src.transform] = dst.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = c.CopyInto(dst);
				dst.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cg = CopyTree(child.gameObject, map, false);
				cg.transform.SetParentRaw(dst.transform);
			}
			return dst;
		}

		/// <summary>
		/// Only a MeshRenderer is added in this stub, while Unity's primitives also get a
		/// MeshFilter holding the mesh and a matching collider.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var go = new GameObject(type.ToString());
			go.AddComponent<MeshRenderer>();
			return go;
		}
	}

	public enum PrimitiveType { Cube }

	public class Component : Object
	{
		private GameObject owner;
		internal void Attach(GameObject go) { owner = go; }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner?.transform; } }
		public bool CompareTag(string t) { return owner.CompareTag(t); }
		public new string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		internal virtual Component CopyInto(GameObject dst)
		{
			var c = (Component)MemberwiseClone();
			c.ResetEngineState();
			c.owner = dst;
			return c;
		}
		internal virtual void ResetEngineState()
		{
			typeof(Object).GetField("instanceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, EngineHost.NewId());
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			// Destroying a Transform destroys its whole GameObject in this stub, whereas Unity
			// refuses and logs that destroying the transform component is not permitted.
			if (this is Transform) { owner.DestroyNow(); return; }
			DestroyComponent(owner != null && owner.Live);
			owner?.components.Remove(this);
		}
		internal virtual void DestroyComponent(bool live) { destroyed = true; }
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && gameObject != null && gameObject.Live) EngineHost.EnabledChanged(mb, value);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.Live; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledCalled;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override void ResetEngineState()
		{
			base.ResetEngineState();
			awoken = started = enabledCalled = false;
			coroutines = new List<Coroutine>();
		}

		public bool useGUILayout { get; set; }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (gameObject == null || !gameObject.Live)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive! at "
					+ string.Join(" < ", new System.Diagnostics.StackTrace(1, true).GetFrames().Take(3).Select(f => f.GetMethod()?.DeclaringType?.Name + "." + f.GetMethod()?.Name)));
				return null;
			}
			return EngineHost.StartCoroutine(this, routine);
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
			Coroutine c = StartCoroutine(routine);
			if (c != null) c.methodName = methodName;
			return c;
		}
		public void StopCoroutine(IEnumerator routine) { if (routine != null) foreach (Coroutine c in coroutines.ToArray()) if (c.root == routine) c.Stop(); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in coroutines.ToArray()) if (c.methodName == methodName) c.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }

		internal override void DestroyComponent(bool live)
		{
			if (live && enabled && enabledCalled) { enabledCalled = false; Messages.Call(this, "OnDisable"); }
			StopAllCoroutines();
			if (awoken) Messages.Call(this, "OnDestroy");
			destroyed = true;
		}
	}

	/// <summary>Finds and calls the message methods (Awake, Start, Update, OnDestroy…) that the engine
	/// calls by name, private ones and those of base classes included.</summary>
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		public static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			lock (cache)
			{
				if (cache.TryGetValue(key, out MethodInfo found)) return found;
				MethodInfo m = null;
				for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount && !x.ContainsGenericParameters);
				}
				cache[key] = m;
				return m;
			}
		}

		/// <summary>Calls the method; an IEnumerator it returns runs as a coroutine. An exception is
		/// logged and the engine goes on, as Unity does.</summary>
		public static bool Call(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = withArg ? (Find(mb.GetType(), name, 1) ?? Find(mb.GetType(), name, 0)) : Find(mb.GetType(), name, 0);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine && mb.gameObject != null && mb.gameObject.Live) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return true;
		}
	}
}
