/*
 * Draws a filled disc of Radius around Center in the XY plane as a fan of GL triangles in
 * LineColor.
 */
using UnityEngine;

internal class RingGizmo : LineShapeBase
{
	private Vector3 center;

	private float radius;

	public RingGizmo()
	{
	}

	public float Radius
	{
		get
		{
			return this.radius;
		}
		set
		{
			this.radius = value;
		}
	}

	public Vector3 Center
	{
		get
		{
			return this.center;
		}
		set
		{
			this.center = value;
		}
	}

	public override void Draw(Material material)
	{
		GL.Begin(GL.TRIANGLES);
		GL.Color(LineColor);
		float num = 0f;
		// Twelve steps of 30 degrees reach 360, so the last triangle closes back onto the first
		// rim point.
		float num2 = 30f;
		for (int i = 0; i < 12; i++)
		{
			Vector3 point = this.Center;
			point.x += Mathf.Cos(MathUtility.DegreesToRadians(num)) * Radius;
			point.y += Mathf.Sin(MathUtility.DegreesToRadians(num)) * Radius;
			Vector3 nextPoint = this.Center;
			num += num2;
			nextPoint.x += Mathf.Cos(MathUtility.DegreesToRadians(num)) * Radius;
			nextPoint.y += Mathf.Sin(MathUtility.DegreesToRadians(num)) * Radius;
			// For i=0 the triangle joins the center to rim points at 30 and 0 degrees.
			GL.Vertex(this.Center);
			GL.Vertex(nextPoint);
			GL.Vertex(point);
		}
		GL.End();
	}
}
