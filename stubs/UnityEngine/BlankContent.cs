// Stand-in for the Unity engine: what a scene or prefab file would have held. A component's
// serialized fields (public or [SerializeField]) that are null get blank content when the
// component is created, to a small depth: a blank child object of the field's type for engine or
// own components and GameObjects, a blank asset for sprites, textures and the like, empty arrays,
// lists and strings, and new instances of [Serializable] classes, as Unity's deserializer leaves
// them. Instantiate copies the serialized fields and points references into the copied hierarchy
// at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class BlankContent
	{
		/// <summary>How deep blank children get blank children of their own.</summary>
		private const int MaxDepth = 4;
		private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
		private static readonly Dictionary<Type, FieldInfo[]> runtime = new Dictionary<Type, FieldInfo[]>();
		private static readonly Dictionary<Component, int> depthOf = new Dictionary<Component, int>(ReferenceEqualityComparer.Instance);

		/// <summary>A blank prefab: an asset GameObject (its scripts run only in its copies).</summary>
		internal static GameObject Prefab(string name)
		{
			return new GameObject(name, true, true);
		}

		private static bool IsOwn(Type t) { return t.Assembly != typeof(Object).Assembly; }

		private static FieldInfo[] SerializedFields(Type type)
		{
			lock (serialized)
			{
				if (serialized.TryGetValue(type, out FieldInfo[] found)) return found;
				var list = new List<FieldInfo>();
				var nonSerialized = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(object) && IsOwn(t); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(Fields))
					{
						if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.Name.Contains("<")) continue;
						bool isSerialized = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), true);
						(isSerialized ? list : nonSerialized).Add(f);
					}
				}
				serialized[type] = list.ToArray();
				runtime[type] = nonSerialized.ToArray();
				return serialized[type];
			}
		}

		private static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
				&& IsOwn(t) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		/// <summary>Gives a new component's null serialized fields their blank content.</summary>
		internal static void Fill(Component c, int depth)
		{
			if (!IsOwn(c.GetType()) || c is Transform) return;
			if (depthOf.TryGetValue(c.gameObject.transform, out int parentDepth)) depth = parentDepth;
			FillObject(c, c.GetType(), c.gameObject, depth);
		}

		private static void FillObject(object target, Type type, GameObject owner, int depth)
		{
			foreach (FieldInfo f in SerializedFields(type))
			{
				if (f.GetValue(target) != null) continue;
				Type fieldType = f.FieldType;
				for (Type t = type; t != null && IsOwn(t); t = t.BaseType)
					if (EngineHost.FieldClasses.TryGetValue(t.Name + "." + f.Name, out string cls)) { fieldType = Resources.BehaviourNamed(cls) ?? fieldType; break; }
				object value = Blank(fieldType, f.Name, owner, depth);
				if (value is Component holder && EngineHost.ChildObjects.TryGetValue(type.Name + "." + f.Name, out var children))
					for (int i = 0; i < children.count; i++)
					{
						var child = new GameObject(children.cls + i, true, owner.isAsset);
						child.transform.SetParentRaw(holder.transform);
						if (!owner.isAsset) child.SetSceneRecursive(owner.scene);
						Type childType = Resources.BehaviourNamed(children.cls);
						if (childType != null) child.AddComponent(childType);
					}
				if (value is Animator animator && EngineHost.AnimatorStates.TryGetValue(type.Name + "." + f.Name, out string state)) animator.StartIn(state);
				if (value != null) f.SetValue(target, value);
			}
		}

		private static object Blank(Type type, string name, GameObject owner, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			if (typeof(UnityEventBase).IsAssignableFrom(type) && !type.IsAbstract && !type.IsGenericTypeDefinition) return Activator.CreateInstance(type);
			if (type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Component) && !type.ContainsGenericParameters))
			{
				if (depth >= MaxDepth) return null;
				var child = new GameObject(name, true, owner.isAsset);
				depthOf[child.transform] = depth + 1;
				child.transform.SetParentRaw(owner.transform);
				if (!owner.isAsset) child.SetSceneRecursive(owner.scene);
				if (type == typeof(GameObject)) return child;
				if (typeof(Transform).IsAssignableFrom(type)) return child.transform;
				return child.AddComponent(type);
			}
			if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Component).IsAssignableFrom(type))
			{
				if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
				var asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				return asset;
			}
			if (type == typeof(AnimationCurve)) return new AnimationCurve();
			if (IsSerializableClass(type) && depth < MaxDepth)
			{
				object value = Activator.CreateInstance(type);
				FillObject(value, type, owner, depth + 1);
				return value;
			}
			return null;
		}

		/// <summary>After a copy: the copy's runtime (unserialized) fields start as a new object's would,
		/// its serialized references into the copied hierarchy point at the copies, and events and
		/// serializable objects are its own.</summary>
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			Type type = c.GetType();
			if (!IsOwn(type)) { ResetEvents(c, type, map); return; }
			FieldInfo[] fields = SerializedFields(type);
			FieldInfo[] fresh;
			lock (serialized) fresh = runtime[type];
			object blank = null;
			try { blank = Activator.CreateInstance(type, true); } catch (Exception) { }
			if (blank != null) foreach (FieldInfo f in fresh) f.SetValue(c, f.GetValue(blank));
			foreach (FieldInfo f in fields) f.SetValue(c, Copy(f.GetValue(c), map, 0));
			ResetEvents(c, type.BaseType, map);
		}

		private static void ResetEvents(object target, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (IsOwn(t)) continue;
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsStatic || f.IsLiteral) continue;
					object v = f.GetValue(target);
					if (v is UnityEventBase) f.SetValue(target, Activator.CreateInstance(v.GetType()));
					else if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(target, mapped);
				}
			}
		}

		private static object Copy(object value, Dictionary<Object, Object> map, int depth)
		{
			switch (value)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case UnityEventBase e: return Activator.CreateInstance(e.GetType());
				case Array a:
				{
					var copy = (Array)a.Clone();
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(copy.GetValue(i), map, depth), i);
					return copy;
				}
				case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
				{
					var copy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list) copy.Add(Copy(item, map, depth));
					return copy;
				}
			}
			Type type = value.GetType();
			if (IsSerializableClass(type) && depth < 4)
			{
				object copy = Activator.CreateInstance(type);
				foreach (FieldInfo f in SerializedFields(type)) f.SetValue(copy, Copy(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}
	}
}
