/*
 * Recolours a UI graphic's mesh with a vertical, horizontal or combined two-colour gradient that
 * multiplies each vertex's existing colour. ModifyMesh pulls the mesh out as a triangle list,
 * ModifyVertices measures its bounding box and recolours every vertex, and the list is written
 * back. Refresh marks the graphic's vertices dirty so the mesh is rebuilt with current settings.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace UiEffect {
    /// <summary>
    /// グラフィックに対して、グラデーションを適用します。
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    [AddComponentMenu("UI/Effects/Gradient Color")]
    public class GradientColor : BaseMeshEffect {
        public enum GradientDirection {
            Vertical = 0,
            Horizontal = 1,
            Both = 2,
        }
        /// <summary>
        /// Selects which gradients are multiplied in; Both applies vertical and horizontal
        /// together.
        /// </summary>
        public GradientDirection direction = GradientDirection.Both;
        public Color colorTop = Color.white;
        public Color colorBottom = Color.black;
        public Color colorLeft = Color.red;
        public Color colorRight = Color.blue;
        public override void ModifyMesh(VertexHelper vh) {
            if (!this.IsActive()) {
                return;
            }
            List<UIVertex> vertexList = new List<UIVertex>();
            // The stream holds three vertices per triangle, which is why it is re-added below as a
            // triangle stream.
            vh.GetUIVertexStream(vertexList);
            ModifyVertices(vertexList);
            // Clearing first stops the recoloured vertices from being added alongside the old
            // ones.
            vh.Clear();
            vh.AddUIVertexTriangleStream(vertexList);
        }
        public void ModifyVertices(List<UIVertex> vertexList) {
            if (!this.IsActive() || vertexList == null || vertexList.Count == 0) {
                return;
            }
            // Bounds are seeded from the first vertex so any coordinates, including negative ones,
            // are measured correctly.
            float maxX = vertexList[0].position.x;
            float maxY = vertexList[0].position.y;
            float minX = vertexList[0].position.x;
            float minY = vertexList[0].position.y;
            for (int i = 0; i < vertexList.Count; i++) {
                UIVertex v = vertexList[i];
                maxX = Mathf.Max(maxX, v.position.x);
                maxY = Mathf.Max(maxY, v.position.y);
                minX = Mathf.Min(minX, v.position.x);
                minY = Mathf.Min(minY, v.position.y);
            }
            float width = maxX - minX;
            float height = maxY - minY;
            UIVertex vertex = vertexList[0];
            for (int i = 0; i < vertexList.Count; i++) {
                vertex = vertexList[i];
                byte alpha = vertex.color.a;
                Color baseColor = vertex.color;
                // A vertex at minY gets colorBottom, one at maxY gets colorTop, and one halfway
                // gets an even mix.
                Color verticalColor = Color.Lerp(colorBottom, colorTop, (vertex.position.y - minY) / height);
                Color horizontalColor = Color.Lerp(colorLeft, colorRight, (vertex.position.x - minX) / width);
                switch (direction) {
                    case GradientDirection.Both:
                    // Multiplying tints rather than replaces: a white vertex with red vertical and
                    // (0.5,0.5,1) horizontal becomes (0.5,0,0).
                    vertex.color = (Color32)(baseColor * verticalColor * horizontalColor);
                    break;
                    case GradientDirection.Vertical:
                    vertex.color = (Color32)(baseColor * verticalColor);
                    break;
                    case GradientDirection.Horizontal:
                    vertex.color = (Color32)(baseColor * horizontalColor);
                    break;
                }
                // Restoring alpha keeps the gradient colours' alpha from changing transparency.
                vertex.color.a = alpha;
                // UIVertex is a struct, so the edited copy must be stored back.
                vertexList[i] = vertex;
            }
        }
        public void Refresh() {
            if ((Object)base.graphic != (Object)null) {
                base.graphic.SetVerticesDirty();
            }
        }
    }
}
