/*
 * Builds a UI mesh shaped as a filled fan: one center vertex plus rim vertices spread over the
 * fraction Circumference of a full turn, at distance Radius. OnPopulateMesh sizes the arrays,
 * FillPolygon fills positions, UVs and triangle indices, and the result goes to the VertexHelper
 * as a vertex stream.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;


public class PolygonalImage : PolygonalUIBase
{
    [SerializeField]
    private float m_Radius = 1;
    public float Radius { get { return m_Radius; } protected set { m_Radius = value; } }

    [SerializeField]
    [Range(0f, 1f)]
    private float m_Circumference = 1;
    public float Circumference { get { return m_Circumference; } protected set { m_Circumference = value; } }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        // Fewer than three segments cannot enclose an area, and the clamp is written back to
        // VertexCount.
        VertexCount = Mathf.Max(VertexCount, 3);

        // There are VertexCount+1 rim points so that the last one closes the arc, plus the center
        // as the final element.
        Vector3[] vertices = new Vector3[VertexCount + 1 + 1];
        int[] indies = new int[(VertexCount + 1) * 3];
        Vector2[] uv = new Vector2[vertices.Length];

        FillPolygon (vertices, indies, uv);

        List<UIVertex> vbo = new List<UIVertex>();
        for (int i = 0; i < vertices.Length; ++i)
        {
            UIVertex vert = new UIVertex();
            vert.position = vertices[i];
            vert.color = color;
            vert.uv0 = uv[i];
            vbo.Add(vert);
        }
        toFill.Clear();
        toFill.AddUIVertexStream(vbo, indies.ToList());
    }

    private void FillPolygon(Vector3[] vertices, int[] indies, Vector2[] uv)
    {
        // This is the index of the center vertex and also the number of rim vertices.
        int vertexCount = vertices.Length - 1;
        Vector2 uvMid = Vector2.one / 2;

        vertices[vertexCount] = Vector2.zero;
        vertices[vertexCount].z = transform.position.z;
        uv[vertexCount] = uvMid;

        
        // For example, VertexCount 4 with Circumference 0.5 gives 45° steps, so the rim points sit
        // at 0°, 45°, 90°, 135° and 180°.
        float angleIncrement = 360f * Circumference / VertexCount;
        for (int i = 0; i < vertexCount; i++)
        {
            
            float angle = i * angleIncrement;
            int index = i * 3;

            
            vertices[i] = DegreeToDirection(angle) * Radius;
            vertices[i].z = transform.position.z;

            
            // Each triangle is rim i, center, rim i+1. For the last rim point, i+1 equals the
            // center index.
            indies[index + 0] = i % vertices.Length;
            indies[index + 1] = vertexCount % vertices.Length;
            indies[index + 2] = (i + 1) % vertices.Length;

            // This places the rim on a circle of radius 0.5 centered in the UV square.
            uv[i] = uvMid + DegreeToDirection(angle) * 0.5f;
        }
    }
}
