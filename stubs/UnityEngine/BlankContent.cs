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

		/// <summary>Gives a new component's null serialized fields their blank content, and the plain
		/// values that the host's table sets.</summary>
		internal static void Fill(Component c, int depth)
		{
			if (!IsOwn(c.GetType()) || c is Transform) return;
			if (depthOf.TryGetValue(c.gameObject.transform, out int parentDepth)) depth = parentDepth;
			SetValues(c);
			FillObject(c, c.GetType(), c.gameObject, depth);
			WireCalls(c, c.GetType());
		}

		/// <summary>The plain serialized values (numbers, flags) that the scene or prefab sets.</summary>
		private static void SetValues(Component c)
		{
			foreach (FieldInfo f in SerializedFields(c.GetType()))
				for (Type t = c.GetType(); t != null && IsOwn(t); t = t.BaseType)
					if (EngineHost.FieldValues.TryGetValue(t.Name + "." + f.Name, out string text))
					{
						f.SetValue(c, f.FieldType.IsArray ? Values(f.FieldType.GetElementType(), text) : Value(f.FieldType, text));
						break;
					}
		}

		/// <summary>"Class.field.member" values: a property of a component that the field's object or its children hold (e.g. a slider's range,
		/// the switches of a group).</summary>
		private static void SetHeldValues(GameObject held, string field)
		{
			foreach (KeyValuePair<string, string> v in EngineHost.FieldValues)
				if (v.Key.StartsWith(field))
					foreach (Component c in held.GetComponentsInChildren<Component>(true))
						if (c.GetType().GetProperty(v.Key.Substring(field.Length)) is PropertyInfo p && p.CanWrite) p.SetValue(c, Value(p.PropertyType, v.Value));
		}

		private static object Value(Type type, string text)
		{
			return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>An array value: its elements separated by commas.</summary>
		private static Array Values(Type element, string text)
		{
			string[] parts = text.Split(',');
			Array array = Array.CreateInstance(element, parts.Length);
			for (int i = 0; i < parts.Length; i++) array.SetValue(Value(element, parts[i].Trim()), i);
			return array;
		}

		private static void FillObject(object target, Type type, GameObject owner, int depth)
		{
			foreach (FieldInfo f in SerializedFields(type))
			{
				// An array that the field's initializer sized holds deserialized elements, never nulls.
				if (f.GetValue(target) is Array sized && IsSerializableClass(f.FieldType.GetElementType() ?? typeof(object)))
					for (int i = 0; i < sized.Length; i++)
						if (sized.GetValue(i) == null) sized.SetValue(Blank(f.FieldType.GetElementType(), f.Name, owner, depth), i);
				// A serializable struct's own fields are deserialized too (its arrays and strings are never null).
				if (f.FieldType.IsValueType && IsOwn(f.FieldType) && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && depth < MaxDepth)
				{
					object boxed = f.GetValue(target);
					FillObject(boxed, f.FieldType, owner, depth + 1);
					f.SetValue(target, boxed);
					continue;
				}
				if (f.GetValue(target) != null || EngineHost.SameObjects.ContainsKey(type.Name + "." + f.Name)) continue;
				Type fieldType = f.FieldType;
				for (Type t = type; t != null && IsOwn(t); t = t.BaseType)
					if (EngineHost.FieldClasses.TryGetValue(t.Name + "." + f.Name, out string cls)) { fieldType = Resources.BehaviourNamed(cls) ?? fieldType; break; }
				// A reference to another prefab holds that prefab's asset, whole however deep this one is.
				if (EngineHost.PrefabFields.TryGetValue(type.Name + "." + f.Name, out string prefab))
				{
					var asset = (GameObject)Resources.Load(prefab, typeof(GameObject));
					f.SetValue(target, fieldType == typeof(GameObject) ? asset : asset.GetComponent(fieldType) ?? asset.AddComponent(fieldType));
					continue;
				}
				object value = Blank(fieldType, f.Name, owner, depth);
				bool isList = fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>);
				if ((fieldType.IsArray || isList) && EngineHost.ChildObjects.TryGetValue(type.Name + "." + f.Name, out var items))
				{
					Type element = isList ? fieldType.GetGenericArguments()[0] : fieldType.GetElementType();
					IList array = isList ? (IList)Activator.CreateInstance(fieldType) : Array.CreateInstance(element, items.count);
					for (int i = 0; i < items.count; i++)
					{
						object item = Blank(Resources.BehaviourNamed(items.cls) ?? element, items.cls + i, owner, depth);
						if (item is Component held) AlsoHold(held.gameObject, type.Name + "." + f.Name);
						else if (item is GameObject heldObject) AlsoHold(heldObject, type.Name + "." + f.Name);
						item = item is Component c && element == typeof(GameObject) ? c.gameObject : item;
						if (isList) array.Add(item); else array[i] = item;
					}
					value = array;
				}
				if (value is Component holder && EngineHost.ChildObjects.TryGetValue(type.Name + "." + f.Name, out var children))
					for (int i = 0; i < children.count; i++)
					{
						// "Class/Name": each child holds a child of that name.
						string[] path = children.cls.Split('/');
						GameObject child = Child(path[0] + i, holder.transform, owner);
						if (path.Length > 1) Child(path[1], child.transform, owner);
						Type childType = Resources.BehaviourNamed(path[0]);
						if (childType != null) child.AddComponent(childType);
						// "Class.#", field: each child holds its number in that field.
						if (childType != null && EngineHost.FieldValues.TryGetValue(path[0] + ".#", out string numbered)) childType.GetField(numbered, Fields).SetValue(child.GetComponent(childType), i);
					}
				GameObject ownedObject = value is Component owned ? owned.gameObject : value as GameObject;
				if (ownedObject != null) { AlsoHold(ownedObject, type.Name + "." + f.Name); SetHeldValues(ownedObject, type.Name + "." + f.Name + "."); }
				if (ownedObject != null && EngineHost.StartsInactive.Contains(type.Name + "." + f.Name)) ownedObject.SetActive(false);
				if (ownedObject != null && EngineHost.InFrame.Contains(type.Name + "." + f.Name)) ownedObject.transform.SetParentRaw(Child(f.Name + "Frame", owner.transform, owner).transform);
				if (ownedObject != null && EngineHost.Under.TryGetValue(type.Name + "." + f.Name, out string parentField) && SerializedFields(type).FirstOrDefault(o => o.Name == parentField)?.GetValue(target) is GameObject parent) ownedObject.transform.SetParentRaw(parent.transform);
				if (value is Animator animator && EngineHost.AnimatorStates.TryGetValue(type.Name + "." + f.Name, out string state)) animator.StartIn(state);
				if (value is Animator moving && EngineHost.AnimatorMoves.TryGetValue(type.Name + "." + f.Name, out var moves)) moving.moves = moves;
				if (value != null) f.SetValue(target, value);
			}
			foreach (FieldInfo f in SerializedFields(type))
			{
				if (f.GetValue(target) != null || !EngineHost.SameObjects.TryGetValue(type.Name + "." + f.Name, out string otherName)) continue;
				object other = target;
				foreach (string part in otherName.Split('.'))
					other = other is IList elements && int.TryParse(part, out int at) ? elements[at] : other == null ? null : SerializedFields(other.GetType()).FirstOrDefault(o => o.Name == part)?.GetValue(other);
				GameObject shared = other is Component oc ? oc.gameObject : other as GameObject;
				if (shared == null) continue;
				// An array's elements are the other object's children.
				if (f.FieldType.IsArray)
				{
					Array array = Array.CreateInstance(f.FieldType.GetElementType(), shared.transform.childCount);
					for (int i = 0; i < array.Length; i++) array.SetValue(shared.transform.GetChild(i).gameObject.GetComponent(f.FieldType.GetElementType()), i);
					f.SetValue(target, array);
				}
				else if (f.FieldType == typeof(GameObject)) f.SetValue(target, shared);
				else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(target, shared.GetComponent(f.FieldType) ?? shared.AddComponent(f.FieldType));
			}
			// "Class.field.field": a field of the component that one of this component's fields holds
			// (e.g. a template whose parent is outside it).
			foreach (KeyValuePair<string, string> same in EngineHost.SameObjects)
			{
				string[] key = same.Key.Split('.');
				if (key.Length != 3 || key[0] != type.Name) continue;
				object holder = SerializedFields(type).FirstOrDefault(o => o.Name == key[1])?.GetValue(target);
				FieldInfo f = holder == null ? null : SerializedFields(holder.GetType()).FirstOrDefault(o => o.Name == key[2]);
				object other = SerializedFields(type).FirstOrDefault(o => o.Name == same.Value)?.GetValue(target);
				GameObject shared = other is Component oc ? oc.gameObject : other as GameObject;
				if (f == null || shared == null) continue;
				if (f.FieldType == typeof(GameObject)) f.SetValue(holder, shared);
				else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(holder, shared.GetComponent(f.FieldType) ?? shared.AddComponent(f.FieldType));
			}
		}

		/// <summary>Gives the component's UnityEvents the calls that the host's table says the scene wires to them.</summary>
		private static void WireCalls(object target, Type type)
		{
			foreach (FieldInfo f in SerializedFields(type))
			{
				if (!(f.GetValue(target) is UnityEvent e) || !EngineHost.Calls.TryGetValue(type.Name + "." + f.Name, out string call)) continue;
				int dot = call.LastIndexOf('.');
				Type cls = Resources.BehaviourNamed(call.Substring(0, dot));
				MethodInfo m = cls?.GetMethod(call.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null) e.AddListener(() => { Object live = Object.FindObjectOfType(cls); if (live != null) m.Invoke(live, null); });
			}
		}

		/// <summary>Adds the other components that the host's table says the object holds; an image
		/// holds a blank sprite, as one placed in a prefab shows a picture.</summary>
		internal static void AlsoHold(GameObject ownedObject, string key)
		{
			if (!EngineHost.AlsoHolds.TryGetValue(key, out string[] others)) return;
			foreach (string other in others)
			{
				Type otherType = Resources.BehaviourNamed(other) ?? typeof(Object).Assembly.GetType(other);
				if (otherType == null || ownedObject.GetComponent(otherType) != null) continue;
				Component added = ownedObject.AddComponent(otherType);
				if (added is Animator animator && EngineHost.AnimatorStates.TryGetValue(key, out string state)) animator.StartIn(state);
				if (added is UI.Image image) image.sprite = new Sprite { name = ownedObject.name };
			}
		}

		/// <summary>A blank child object under parent, in the owner's scene (or an asset with it).</summary>
		private static GameObject Child(string name, Transform parent, GameObject owner)
		{
			var child = new GameObject(name, true, owner.isAsset);
			child.transform.SetParentRaw(parent);
			if (!owner.isAsset) child.SetSceneRecursive(owner.scene);
			return child;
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
				GameObject child = Child(name, owner.transform, owner);
				depthOf[child.transform] = depth + 1;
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
