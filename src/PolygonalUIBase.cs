/*
 * Abstract UI graphic base exposing a serialized texture as mainTexture, a vertex count, and an
 * angle-to-unit-vector helper that subclasses can use to build vertices.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasRenderer))]
[RequireComponent(typeof(RectTransform))]
public abstract class PolygonalUIBase : Graphic
{
    [SerializeField, Header("--テクスチャ")] private Texture m_Texture;
    [SerializeField, Header("--頂点数")] private int m_VertexNum = 20;
    /// <summary>
    /// The setter clamps to at least 3, so assigning 2 stores 3.
    /// </summary>
    public int VertexCount { get { return this.m_VertexNum; } protected set { this.m_VertexNum = Mathf.Max(value, 3); } }

    public override Texture mainTexture { get { return this.m_Texture; } }

    protected static Vector2 DegreeToDirection(float deigree)
    {
        return new Vector2(Mathf.Cos(deigree * Mathf.Deg2Rad), Mathf.Sin(deigree * Mathf.Deg2Rad));
    }
}
