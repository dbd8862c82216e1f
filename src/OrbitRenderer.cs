/*
 * Draws a circle around Center as twelve GL line segments in the XY plane.
 */
using UnityEngine;

internal class OrbitRenderer : LineShapeBase
{
	public Vector3 Center { get; set; }

	public float Radius { get; set; }

	public override void Draw(Material material)
	{
		GL.Begin(GL.LINES);
		GL.Color(LineColor);
		float angle = 0f;
		float step = 30f;
		// Twelve 30-degree steps cover 360 degrees, so the final segment ends where the first
		// began, closing the loop.
		for (int i = 0; i < 12; i++)
		{
			Vector3 start = Center;
			start.x += Mathf.Cos(MathUtility.DegreesToRadians(angle)) * Radius;
			start.y += Mathf.Sin(MathUtility.DegreesToRadians(angle)) * Radius;
			GL.Vertex(start);
			Vector3 end = Center;
			angle += step;
			end.x += Mathf.Cos(MathUtility.DegreesToRadians(angle)) * Radius;
			end.y += Mathf.Sin(MathUtility.DegreesToRadians(angle)) * Radius;
			GL.Vertex(end);
		}
		GL.End();
	}
}
