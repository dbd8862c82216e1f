/*
 * Stores four corner points and draws them as one filled quad in the line colour, using Unity's
 * immediate-mode GL calls.
 */
using UnityEngine;

internal class CornerQuad : LineShapeBase
{
    /// <summary>
    /// The corners are set independently, so the drawn shape need not be a rectangle.
    /// </summary>
    private Vector3 topLeft;

    private Vector3 topRight;

    private Vector3 bottomRight;

    private Vector3 bottomLeft;

    public Vector3 TopLeft
    {
        get
        {
            return topLeft;
        }
        set
        {
            topLeft = value;
        }
    }

    public Vector3 TopRight
    {
        get
        {
            return topRight;
        }
        set
        {
            topRight = value;
        }
    }

    public Vector3 BottomRight
    {
        get
        {
            return bottomRight;
        }
        set
        {
            bottomRight = value;
        }
    }

    public Vector3 BottomLeft
    {
        get
        {
            return bottomLeft;
        }
        set
        {
            bottomLeft = value;
        }
    }

    public override void Draw(Material material)
    {
        // The vertices go in perimeter order, since GL.QUADS turns each four vertices into one
        // quad and diagonal ordering would give a crossed shape.
        GL.Begin(GL.QUADS);
        // The colour is set before any vertex so that all four corners take it.
        GL.Color(LineColor);
        GL.Vertex(TopLeft);
        GL.Vertex(TopRight);
        GL.Vertex(BottomRight);
        GL.Vertex(BottomLeft);
        GL.End();
    }
}
