/*
 * Base class for line gizmos: each subclass implements Draw to emit GL vertices tinted by the
 * shared LineColor.
 */
using System.Diagnostics;
using UnityEngine;

internal abstract class LineShapeBase
{
	public abstract void Draw(Material material);

	public Color LineColor
	{
		get
		{
			return this.lineColor;
		}
		set
		{
			this.lineColor = value;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Color lineColor;
}
