using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;

internal class SegmentGizmo : LineShapeBase
{
	/// <summary>
	/// GetStartPointAlt resolves to start and GetEndPointFifth to end, and the mode is 1, so this
	/// draws the same single segment as Draw.
	/// </summary>
	public virtual void DrawStartToEnd(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointAlt());
		GL.Vertex(this.GetEndPointFifth());
		GL.End();
	}

	/// <summary>
	/// This sends the same start-then-end pair as Draw, but the batch opens with mode 0.
	/// </summary>
	public virtual void DrawStartToEndStrip(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointFourth());
		GL.Vertex(this.GetEndPointFifth());
		GL.End();
	}

	/// <summary>
	/// GetEndPointEighth returns end unchanged, so no offset is applied and the segment equals
	/// Draw's.
	/// </summary>
	public virtual void DrawStartToOffset(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointFourth());
		GL.Vertex(this.GetEndPointEighth());
		GL.End();
	}

	/// <summary>
	/// GetStartPointCopy returns start itself, so the line runs from start to end in mode 1.
	/// </summary>
	public virtual void DrawOffsetToEnd(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointCopy());
		GL.Vertex(this.GetEndPointFifth());
		GL.End();
	}

	/// <summary>
	/// This sends start then end in mode 0; GetEndPointAlt is plain end.
	/// </summary>
	public virtual void DrawStripOffsetEnd(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.Start);
		GL.Vertex(this.GetEndPointAlt());
		GL.End();
	}

	/// <summary>
	/// GetEndPointSixth returns end, and no mirrored point is computed anywhere, so this draws
	/// start to end.
	/// </summary>
	public virtual void DrawStartToMirror(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointAlt());
		GL.Vertex(this.GetEndPointSixth());
		GL.End();
	}

	public virtual void DrawOffsetToMirror(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointCopy());
		GL.Vertex(this.GetEndPointSixth());
		GL.End();
	}

	/// <summary>
	/// Both getters resolve to the stored fields, giving start then end in mode 0.
	/// </summary>
	public virtual void DrawStripStartToMirror(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointThird());
		GL.Vertex(this.GetEndPointSeventh());
		GL.End();
	}

	public virtual void DrawStartToMirrorStrip(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointAlt());
		GL.Vertex(this.GetEndPointSeventh());
		GL.End();
	}

	/// <summary>
	/// Worked example: Start=(0,0,0) and End=(0,2,0) give one vertical segment two units long. If
	/// the two points are equal, the segment has zero length.
	/// </summary>
	public override void Draw(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.Start);
		GL.Vertex(this.End);
		GL.End();
	}

	public virtual void DrawStripStartToEnd(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetStartPointThird());
		GL.Vertex(this.GetEndPointThird());
		GL.End();
	}

	[SpecialName]
	public UnityEngine.Vector3 GetStartPointAlt()
	{
		return this.start;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetStartPointCopy()
	{
		return this.start;
	}

	public UnityEngine.Vector3 Start
	{
		get
		{
			return this.start;
		}
		set
		{
			this.start = value;
		}
	}

	/// <summary>
	/// This stores into end, like the End setter and every SetEndPoint* variant, so the last write
	/// before a draw wins.
	/// </summary>
	[SpecialName]
	public void SetEndPointAlt(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetStartPointFourth()
	{
		return this.start;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetEndPointFifth()
	{
		return this.end;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetEndPointSixth()
	{
		return this.end;
	}

	/// <summary>
	/// End reads and writes end, the field every draw method uses for its second vertex.
	/// </summary>
	public UnityEngine.Vector3 End
	{
		get
		{
			return this.end;
		}
		set
		{
			this.end = value;
		}
	}

	[SpecialName]
	public void SetStartPointAlt(UnityEngine.Vector3 value)
	{
		this.start = value;
	}

	[SpecialName]
	public void SetStartPointFourth(UnityEngine.Vector3 value)
	{
		this.start = value;
	}

	[SpecialName]
	public void SetStartPointFifth(UnityEngine.Vector3 value)
	{
		this.start = value;
	}

	[SpecialName]
	public void SetEndPoint(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public void SetEndPointThird(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public void SetEndPointFifth(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public void SetEndPointSixth(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetStartPointThird()
	{
		return this.start;
	}

	[SpecialName]
	public void SetEndPointSeventh(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetStartPoint()
	{
		return this.start;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetEndPoint()
	{
		return this.end;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetEndPointAlt()
	{
		return this.end;
	}

	[SpecialName]
	public void SetEndPointEighth(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public void SetEndPointNinth(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetEndPointSeventh()
	{
		return this.end;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetStartPointFifth()
	{
		return this.start;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetStartPointSixth()
	{
		return this.start;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetEndPointEighth()
	{
		return this.end;
	}

	[SpecialName]
	public void SetStartPointSixth(UnityEngine.Vector3 value)
	{
		this.start = value;
	}

	[SpecialName]
	public void SetStartPoint(UnityEngine.Vector3 value)
	{
		this.start = value;
	}

	[SpecialName]
	public void SetEndPointFourth(UnityEngine.Vector3 value)
	{
		this.end = value;
	}

	[SpecialName]
	public void SetStartPointThird(UnityEngine.Vector3 value)
	{
		this.start = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetEndPointCopy()
	{
		return this.end;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetEndPointThird()
	{
		return this.end;
	}

	/// <summary>
	/// Both fields default to Vector3.zero, so a new gizmo draws a zero-length line at the origin
	/// until both points are set.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private UnityEngine.Vector3 start;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private UnityEngine.Vector3 end;
}
