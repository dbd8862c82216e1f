/*
 * Draws a UI polygon whose mesh is rebuilt from m_Vertices. OnPopulateMesh gets fan indices and
 * circular UVs from SetIndicesAndUV, then emits one vertex per point, tinted with the graphic's
 * color. Callers change the points through SetVertices or SetVerticesNoUpdate. Update turns the
 * dirty flag, or the force flag set by IsSetUpdate, into SetAllDirty so the mesh is regenerated.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 変形可能な画像.
/// </summary>
[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(CanvasRenderer))]
public class DeformationalImage : Graphic {

    [Header("--テクスチャ")]
    [SerializeField]
    Texture m_Texture;

    [Header("--頂点座標")]
    [SerializeField]
    Vector2[] m_Vertices = new Vector2[3];  // 外周上の頂点座標（始点=終点）

    bool  m_IsDirty, m_IsForceUpdate;

    protected override void OnPopulateMesh(VertexHelper vh) {
        int[] indices = new int[(SegmentCount + 1) * 3];
        Vector2[] uv = new Vector2[m_Vertices.Length];
        SetIndicesAndUV(indices, uv);

        List<UIVertex> uiVertices = new List<UIVertex>();

        for (int i = 0; i < m_Vertices.Length; i++) {
            UIVertex uiVertex = new UIVertex();
            uiVertex.position = m_Vertices[i];
            uiVertex.color = color;
            uiVertex.uv0 = uv[i];
            uiVertices.Add(uiVertex);
        }

        vh.Clear();
        vh.AddUIVertexStream(uiVertices, indices.ToList());
    }

    public override Texture mainTexture {
        get { return m_Texture; }
    }

    public int SegmentCount {
        get {
            return m_Vertices.Length + 2;
        }
    }

    private void SetIndicesAndUV(int[] indices, Vector2[] uvs) {
        // The last vertex is the hub of the fan. It gets the UV centre, and each triangle (i, len,
        // i+1) shares it.
        int len = m_Vertices.Length - 1;
        Vector2 uvMax = Vector2.one / 2;
        uvs[len] = uvMax;

        // 1個分の角度を算出
        float inc = 360f / SegmentCount;

        for (int i = 0; i < len; i++) {
            // 次の頂点の位置を算出
            float r = i * inc;
            int n = i * 3;
            indices[n] = (i + 0) % m_Vertices.Length;
            indices[n + 1] = len % m_Vertices.Length;
            indices[n + 2] = (i + 1) % m_Vertices.Length;
            // Outer UVs lie on a circle of radius 0.5 around the centre. With 3 vertices, inc is
            // 72 degrees, so vertex 1 gets about (0.65, 0.98).
            uvs[i] = uvMax + PolarPointEight(r) * 0.5f; // 0.5fはUVの原点から頂点までの距離
        }
    }

    private void Update() {
        // The dirty flag causes a single rebuild, while the force flag causes a rebuild every
        // frame for as long as it is set.
        if (m_IsDirty) {
            m_IsDirty = false;
            SetAllDirty();
        }

        if (m_IsForceUpdate) {
            SetAllDirty();
        }
    }

    public void SetVertices(List<Vector2> vertices) {
        // The list must hold at least m_Vertices.Length items. Extra items are ignored, and the
        // array length never changes.
        for (int i = 0; i < m_Vertices.Length; i++) {
            m_Vertices[i].x = vertices[i].x;
            m_Vertices[i].y = vertices[i].y;
            m_IsDirty = true;
        }
    }

    /// <summary>
    /// The mesh is not rebuilt until something else marks the graphic dirty.
    /// </summary>
    public void SetVerticesNoUpdate(List<Vector2> vertices) {
        for (int i = 0; i < m_Vertices.Length; i++) {
            m_Vertices[i].x = vertices[i].x;
            m_Vertices[i].y = vertices[i].y;
        }
    }

    public void IsSetUpdate(bool isUpdate) {
        m_IsForceUpdate = isUpdate;
    }

    protected static Vector2 PolarPointEight(float angle) {
        return new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));
    }
}
