// Stand-in for the Unity engine: the uGUI components that src uses. Nothing is drawn and no layout
// is computed: each component holds its state (texts, sprites, colours, values), and the value
// controls fire their events when their value changes.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>Base of the drawn UI elements. (Abstract in Unity; concrete here so that a blank
	/// object of this declared type can stand in for the element that a scene would hold.)</summary>
	public class Graphic : UIBehaviour
	{
		private Color m_Color = Color.white;
		private Material m_Material;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public bool raycastTarget { get; set; } = true;

		/// <summary>The element's RectTransform (a plain Transform is turned into one).</summary>
		public RectTransform rectTransform
		{
			get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
		}

		/// <summary>The element's material (a blank one until set).</summary>
		public virtual Material material
		{
			get { return m_Material ?? (m_Material = new Material { name = "Default UI Material" }); }
			set { m_Material = value; }
		}

		public virtual Texture mainTexture { get { return Texture2D.whiteTexture; } }

		// Nothing is drawn, so a changed element has no mesh to rebuild.
		public virtual void SetAllDirty() { }
		public virtual void SetVerticesDirty() { }

		/// <summary>Fills the element's mesh: a quad over its rect in its colour.</summary>
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			vh.Clear();
			Rect r = rectTransform.rect;
			var quad = new List<UIVertex>
			{
				new UIVertex { position = new Vector3(r.xMin, r.yMin), color = color, uv0 = new Vector2(0f, 0f) },
				new UIVertex { position = new Vector3(r.xMin, r.yMax), color = color, uv0 = new Vector2(0f, 1f) },
				new UIVertex { position = new Vector3(r.xMax, r.yMax), color = color, uv0 = new Vector2(1f, 1f) },
				new UIVertex { position = new Vector3(r.xMax, r.yMin), color = color, uv0 = new Vector2(1f, 0f) },
			};
			vh.AddUIVertexStream(quad, new List<int> { 0, 1, 2, 2, 3, 0 });
		}
	}

	public class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		private float m_FillAmount = 1f;

		public Sprite sprite { get; set; }
		public bool preserveAspect { get; set; }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
		public override Texture mainTexture { get { return sprite != null ? sprite.texture : base.mainTexture; } }

		/// <summary>Sizes the rect to the sprite's pixel size.</summary>
		public void SetNativeSize()
		{
			if (sprite == null) return;
			RectTransform rt = rectTransform;
			rt.anchorMax = rt.anchorMin;
			rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
		public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public override Texture mainTexture { get { return texture != null ? texture : base.mainTexture; } }
	}

	public class Text : MaskableGraphic
	{
		private string m_Text = "";

		/// <summary>The text; null is stored as "", as in Unity.</summary>
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public float lineSpacing { get; set; } = 1f;
		public TextAnchor alignment { get; set; }
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; } = 10;
		public int resizeTextMaxSize { get; set; } = 40;

		/// <summary>Width of the longest line, unwrapped (a full-width character is fontSize wide,
		/// an ASCII one half that).</summary>
		public float preferredWidth { get { return Measure(float.PositiveInfinity).x; } }

		/// <summary>Height of the lines, wrapped at the rect's width when the text wraps.</summary>
		public float preferredHeight
		{
			get
			{
				float width = horizontalOverflow == HorizontalWrapMode.Wrap ? rectTransform.rect.width : 0f;
				return Measure(width > 0f ? width : float.PositiveInfinity).y;
			}
		}

		private Vector2 Measure(float maxWidth)
		{
			if (m_Text.Length == 0) return Vector2.zero;
			float widest = 0f;
			int lines = 0;
			foreach (string line in m_Text.Split('\n'))
			{
				float w = 0f;
				foreach (char c in line)
				{
					float cw = c < 0x80 ? fontSize * 0.5f : fontSize;
					if (w > 0f && w + cw > maxWidth) { lines++; widest = Math.Max(widest, w); w = 0f; }
					w += cw;
				}
				lines++;
				widest = Math.Max(widest, w);
			}
			return new Vector2(widest, lines * fontSize * lineSpacing);
		}
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		private Graphic m_TargetGraphic;
		/// <summary>Unset, the graphic on the same object (as the editor sets it when the control is added).</summary>
		public Graphic targetGraphic { get { return m_TargetGraphic != null ? m_TargetGraphic : GetComponent<Graphic>(); } set { m_TargetGraphic = value; } }
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }

		/// <summary>A part that a control placed in a scene or prefab holds: a child object with that component.</summary>
		protected T Part<T>(string name) where T : Component
		{
			var child = new GameObject(name);
			child.transform.SetParent(transform, false);
			return child.AddComponent<T>();
		}

		/// <summary>Interactable, and no CanvasGroup above (or on) it forbids interaction.</summary>
		public virtual bool IsInteractable()
		{
			if (!interactable) return false;
			for (Transform t = transform; t != null; t = t.parent)
				foreach (CanvasGroup g in t.gameObject.GetComponents<CanvasGroup>())
					if (g.enabled && !g.interactable) return false;
			return true;
		}
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		private bool m_IsOn;

		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

		/// <summary>Fires onValueChanged when the value changes.</summary>
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class ToggleGroup : UIBehaviour
	{
	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		private float m_MinValue;
		private float m_MaxValue = 1f;
		private float m_Value;

		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		private RectTransform handle;

		/// <summary>The handle: a slider placed in a scene or prefab has one (a child with an image).</summary>
		public RectTransform handleRect
		{
			get
			{
				if (handle == null) handle = Part<Image>("Handle").rectTransform;
				return handle;
			}
			set { handle = value; }
		}

		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }

		/// <summary>Clamped to [minValue, maxValue]; fires onValueChanged when it changes.</summary>
		public float value { get { return m_Value; } set { Set(value); } }

		private void Set(float input)
		{
			float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
			if (v == m_Value) return;
			m_Value = v;
			onValueChanged.Invoke(v);
		}
	}

	public class Scrollbar : Selectable
	{
		private float m_Value;
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
	}

	/// <summary>Holds the scroll position (0..1 on each axis, 1 = top) and fires onValueChanged when it
	/// is set to a new value; content is not moved (no layout is computed).</summary>
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		private RectTransform m_Content;
		private Vector2 m_Position = new Vector2(0f, 1f);

		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;

		/// <summary>The scrolled content. A scene's ScrollRect always has one; one that has none gets
		/// a blank child "Content" the first time it is asked for.</summary>
		public RectTransform content
		{
			get
			{
				if (m_Content == null && gameObject != null)
				{
					var go = new GameObject("Content");
					m_Content = go.AddComponent<RectTransform>();
					m_Content.SetParent(transform, false);
				}
				return m_Content;
			}
			set { m_Content = value; }
		}

		public Vector2 normalizedPosition
		{
			get { return m_Position; }
			set
			{
				if (value.x == m_Position.x && value.y == m_Position.y) return;
				m_Position = value;
				onValueChanged.Invoke(value);
			}
		}
		public float horizontalNormalizedPosition { get { return m_Position.x; } set { normalizedPosition = new Vector2(value, m_Position.y); } }
		public float verticalNormalizedPosition { get { return m_Position.y; } set { normalizedPosition = new Vector2(m_Position.x, value); } }

		/// <summary>Stops inertial movement (there is none here).</summary>
		public virtual void StopMovement() { }

		// No pointer drags the content here; subclasses add their own handling and call these.
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}

	public class InputField : Selectable
	{
		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		private string m_Text = "";

		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

		/// <summary>The typed text (null is stored as ""); fires onValueChanged when it changes.</summary>
		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				if (v == m_Text) return;
				m_Text = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
			public string text { get; set; }
		}

		private int m_Value;
		private Text caption;

		public List<OptionData> options { get; set; } = new List<OptionData>();

		/// <summary>The caption: a dropdown placed in a scene or prefab has one (a child text).</summary>
		public Text captionText
		{
			get
			{
				if (caption == null) caption = Part<Text>("Label");
				return caption;
			}
			set { caption = value; }
		}

		public void ClearOptions()
		{
			options.Clear();
			m_Value = 0;
			RefreshShownValue();
		}

		/// <summary>Shows the chosen option's text in captionText.</summary>
		public void RefreshShownValue()
		{
			captionText.text = m_Value < options.Count ? options[m_Value].text : "";
		}
	}

	public abstract class LayoutGroup : UIBehaviour
	{
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
	}

	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint { FixedRowCount = 2 }

		private int m_ConstraintCount = 2;

		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public Vector2 spacing { get; set; }
		public Constraint constraint { get; set; }
		public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Math.Max(1, value); } }
	}

	public class LayoutElement : UIBehaviour
	{
		public float minHeight { get; set; } = -1f;
	}

	public static class LayoutRebuilder
	{
		/// <summary>No layout is computed, so there is nothing to rebuild.</summary>
		public static void MarkLayoutForRebuild(RectTransform rect) { }
	}

	public class GraphicRaycaster : UIBehaviour
	{
	}

	/// <summary>Base of the mesh effects: changes the mesh that the Graphic on the same object fills.</summary>
	public abstract class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }
		public abstract void ModifyMesh(VertexHelper vh);
	}

	/// <summary>Drop shadow effect. Nothing is drawn, so it adds no shadow copy to the mesh.</summary>
	public class Shadow : BaseMeshEffect
	{
		public override void ModifyMesh(VertexHelper vh) { }
	}

	public class Outline : Shadow
	{
	}

	/// <summary>A UI mesh being built: vertices and triangle indices, held in lists.</summary>
	public class VertexHelper
	{
		private readonly List<UIVertex> vertices = new List<UIVertex>();
		private readonly List<int> indices = new List<int>();

		public void Clear()
		{
			vertices.Clear();
			indices.Clear();
		}

		/// <summary>Adds vertices and the triangles that index into them (indices count from the
		/// first added vertex).</summary>
		public void AddUIVertexStream(List<UIVertex> verts, List<int> triangles)
		{
			int start = vertices.Count;
			if (verts != null) vertices.AddRange(verts);
			if (triangles != null) foreach (int i in triangles) indices.Add(start + i);
		}

		/// <summary>Adds a triangle list: each three vertices make one triangle.</summary>
		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			int start = vertices.Count;
			vertices.AddRange(verts);
			for (int i = 0; i < verts.Count; i++) indices.Add(start + i);
		}

		/// <summary>Fills the list with the mesh as a triangle list (a vertex per index).</summary>
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in indices) stream.Add(vertices[i]);
		}
	}
}
