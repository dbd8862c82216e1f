/*
 * Adds a drop shadow to a UI graphic's mesh: each vertex in the triangle stream becomes a shifted,
 * recolored shadow vertex, and an unchanged copy is appended so the originals draw over it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShadow : BaseMeshEffect {
    [SerializeField]
    private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
    [SerializeField]
    private Vector2 m_EffectDistance = Vector2.down * -3f;
    [SerializeField]
    private bool m_UseGraphicAlpha = true;

    public override void ModifyMesh(VertexHelper vh) {
        if (!this.IsActive()) {
            return;
        }
        List<UIVertex> verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);
        ApplyShadow(verts);
        // Rebuilds the mesh from the stream, now twice its original length.
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }

    private void ApplyShadow(List<UIVertex> verts) {
        ApplyShadowToVertices(verts, 0, verts.Count, m_EffectDistance.x, m_EffectDistance.y);
    }

    private void ApplyShadowToVertices(List<UIVertex> verts, int start, int end, float x, float y) {
        {
            UIVertex vertex;
            int i = start;
            // end stays at the original count, so appended copies are never revisited.
            for (; i < end; i++) {
                vertex = verts[i];
                verts.Add(vertex);
                Vector3 position = vertex.position;
                position.x += x;
                position.y += y;
                vertex.position = position;
                Color32 color = (Color32)m_EffectColor;
                if (m_UseGraphicAlpha) {
                    byte alpha = color.a;
                    UIVertex original = verts[i];
                    // Scales the effect alpha by the vertex alpha: 128 with vertex alpha 51 gives
                    // 128*51/255 = 25.6, truncated to 25.
                    color.a = (byte)(alpha * original.color.a / 255f);
                }
                vertex.color = color;
                verts[i] = vertex;
            }
        }
    }
}
