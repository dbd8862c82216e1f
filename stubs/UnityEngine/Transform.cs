// Stand-in for the Unity engine: the Transform and RectTransform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		private Vector3 localPos;
		private Quaternion localRot = Quaternion.identity;
		private Vector3 localScl = new Vector3(1f, 1f, 1f);

		internal Transform() { }

		internal virtual void CopyFrom(Transform src)
		{
			localPos = src.localPos;
			localRot = src.localRot;
			localScl = src.localScl;
		}

		internal Component MakeRect()
		{
			var rt = new RectTransform();
			rt.CopyFrom(this);
			rt.Attach(gameObject);
			gameObject.components[0] = rt;
			rt.parentTransform = parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = rt;
			foreach (Transform c in children) { c.parentTransform = rt; rt.children.Add(c); }
			destroyed = true;
			return rt;
		}

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == this) return;
			Vector3 world = position;
			bool wasLive = gameObject.Live;
			SetParentRaw(p);
			if (p != null && !gameObject.isAsset) gameObject.SetSceneRecursive(p.gameObject.scene);
			else if (p == null && gameObject.scene.handle == 0) gameObject.SetSceneRecursive(SceneManager.GetActiveScene());
			if (worldPositionStays) position = world;
			bool nowLive = gameObject.Live;
			if (wasLive != nowLive) HierarchyActiveChanged(nowLive);
		}
		internal void SetParentRaw(Transform p)
		{
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
		}

		/// <summary>
		/// A root transform always gives 0, and SetSiblingIndex on a root does nothing; in Unity
		/// root objects have their own order among the scene's roots, which these read and change.
		/// </summary>
		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null) return;
			List<Transform> list = parentTransform.children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScl;
				for (Transform t = parentTransform; t != null; t = t.parentTransform) s = Mul(s, t.localScl);
				return s;
			}
		}
		private static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		private static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : Div(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale); }
		}
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Mul(lossyScale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		/// <summary>Runs the engine's OnEnable/OnDisable (and Awake on first activation) for the
		/// behaviours of this object and its active children when its place in the live scene changes.</summary>
		internal void HierarchyActiveChanged(bool live)
		{
			GameObject go = gameObject;
			if (live) foreach (Component c in go.components.ToArray()) { if (!c.destroyed) EngineHost.Activate(c); }
			else foreach (Component c in go.components.ToArray()) { if (c is MonoBehaviour mb) EngineHost.Deactivate(mb); }
			// A child that is itself inactive stays out of the live scene either way.
			foreach (Transform child in children.ToArray()) if (child.gameObject.activeSelf) child.HierarchyActiveChanged(live);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100f, 100f);

		internal override void CopyFrom(Transform src)
		{
			base.CopyFrom(src);
			if (src is RectTransform r) { anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta; }
		}

		/// <summary>
		/// Taken straight from localPosition's x and y, whereas Unity measures anchoredPosition
		/// from the anchor reference point, so the two differ once the anchors or the parent's size
		/// shift that point.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }

		private Vector2 ParentSize { get { return parent is RectTransform p ? new Vector2(p.rect.width, p.rect.height) : Vector2.zero; } }

		public Rect rect
		{
			get
			{
				Vector2 ps = ParentSize;
				var size = new Vector2(ps.x * (anchorMax.x - anchorMin.x) + sizeDelta.x, ps.y * (anchorMax.y - anchorMin.y) + sizeDelta.y);
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
			}
		}


	}
}
