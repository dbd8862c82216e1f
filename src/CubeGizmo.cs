using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Corner storage comes from the four private fields at the end of the class. Each getter or setter
/// touches only the field for the corner in its name, whatever suffix follows. For example,
/// SetBackLeftAlt and SetBackLeftFourth both overwrite backLeft.
/// </summary>
internal class CubeGizmo : LineShapeBase
{
	/// <summary>
	/// Once its getters are resolved, this method emits exactly the vertex sequence of Draw in the
	/// same mode, so its output matches Draw.
	/// </summary>
	public virtual void DrawFrontFace(Material material)
	{
		// Mode 1 is GL.LINES, so the eight vertices below pair up into four independent segments.
		// This Begin must be closed by the End below before another Begin starts.
		GL.Begin(1);
		// The color is set before the first vertex so every vertex of this batch takes LineColor.
		GL.Color(this.LineColor);
		// The getters resolve to FL, BR, FL, FR, BR, BL, FR, BL, and in LINES mode these pair as
		// FL–BR, FL–FR, BR–BL and FR–BL.
		GL.Vertex(this.GetFrontLeftThird());
		GL.Vertex(this.BackRight);
		GL.Vertex(this.GetFrontLeftAlt());
		GL.Vertex(this.GetFrontRightThird());
		GL.Vertex(this.GetBackRightSeventh());
		GL.Vertex(this.GetBackLeftFourth());
		GL.Vertex(this.GetFrontRightSecond());
		GL.Vertex(this.GetBackLeftAlt());
		GL.End();
	}

	/// <summary>
	/// The sequence resolves to FL, BR, FL, FR, BR, BL, FR, BL, sent in mode 1, so the result is
	/// the same as Draw.
	/// </summary>
	public virtual void DrawBackFace(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetFrontLeft());
		GL.Vertex(this.GetBackRight());
		GL.Vertex(this.GetFrontLeftFourth());
		GL.Vertex(this.GetFrontRightThird());
		GL.Vertex(this.GetBackRightEighth());
		GL.Vertex(this.GetBackLeft());
		GL.Vertex(this.GetFrontRightAlt());
		GL.Vertex(this.GetBackLeftFifth());
		GL.End();
	}

	/// <summary>
	/// The FrontLeft property and the numbered getters read the same fields, so these eight
	/// vertices equal Draw's sequence in mode 1.
	/// </summary>
	public virtual void DrawEdgeLoop(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.FrontLeft);
		GL.Vertex(this.GetBackRightEighth());
		GL.Vertex(this.FrontLeft);
		GL.Vertex(this.GetFrontRightSecond());
		GL.Vertex(this.GetBackRight());
		GL.Vertex(this.GetBackLeftAlt());
		GL.Vertex(this.GetFrontRightThird());
		GL.Vertex(this.GetBackLeftAlt());
		GL.End();
	}

	/// <summary>
	/// This setter overwrites frontRight, as do FrontRight's setter and every SetFrontRight*
	/// variant, so the most recent write wins.
	/// </summary>
	[SpecialName]
	public void SetFrontRight(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	/// <summary>
	/// This resolves to the same eight vertices as Draw in mode 1.
	/// </summary>
	public virtual void DrawTopStrip(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetFrontLeftAlt());
		GL.Vertex(this.GetBackRight());
		GL.Vertex(this.GetFrontLeft());
		GL.Vertex(this.GetFrontRightAlt());
		GL.Vertex(this.GetBackRightAlt());
		GL.Vertex(this.GetBackLeftThird());
		GL.Vertex(this.GetFrontRightAlt());
		GL.Vertex(this.GetBackLeftFourth());
		GL.End();
	}

	/// <summary>
	/// Mixing properties such as FrontLeft and BackLeft with getters changes nothing here, because
	/// both kinds read the same fields; the output equals Draw.
	/// </summary>
	public virtual void DrawBottomStrip(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetFrontLeftAlt());
		GL.Vertex(this.GetBackRightThird());
		GL.Vertex(this.FrontLeft);
		GL.Vertex(this.GetFrontRightThird());
		GL.Vertex(this.GetBackRightThird());
		GL.Vertex(this.GetBackLeftFourth());
		GL.Vertex(this.GetFrontRightThird());
		GL.Vertex(this.BackLeft);
		GL.End();
	}

	/// <summary>
	/// The Alt suffix does not change the target: this stores into backLeft, exactly like the
	/// BackLeft setter.
	/// </summary>
	[SpecialName]
	public void SetBackLeftAlt(UnityEngine.Vector3 value)
	{
		this.backLeft = value;
	}

	public UnityEngine.Vector3 BackLeft
	{
		get
		{
			return this.backLeft;
		}
		set
		{
			this.backLeft = value;
		}
	}

	/// <summary>
	/// BackRight reads and writes backRight, which the second and fifth vertices of each draw
	/// method come from.
	/// </summary>
	public UnityEngine.Vector3 BackRight
	{
		get
		{
			return this.backRight;
		}
		set
		{
			this.backRight = value;
		}
	}

	/// <summary>
	/// The vertex order matches Draw, but the batch opens with mode 0 instead of mode 1 (GL.LINES),
	/// so only the primitive mode differs.
	/// </summary>
	public virtual void DrawCrossFaceA(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetFrontLeft());
		GL.Vertex(this.GetBackRightFourth());
		GL.Vertex(this.GetFrontLeftAlt());
		GL.Vertex(this.GetFrontRight());
		GL.Vertex(this.GetBackRightSixth());
		GL.Vertex(this.GetBackLeftSixth());
		GL.Vertex(this.GetFrontRightAlt());
		GL.Vertex(this.GetBackLeft());
		GL.End();
	}

	/// <summary>
	/// This emits the same FL, BR, FL, FR, BR, BL, FR, BL sequence as Draw, opened with mode 0.
	/// </summary>
	public virtual void DrawCrossFaceB(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetFrontLeftFourth());
		GL.Vertex(this.BackRight);
		GL.Vertex(this.FrontLeft);
		GL.Vertex(this.GetFrontRight());
		GL.Vertex(this.GetBackRightSixth());
		GL.Vertex(this.GetBackLeftFourth());
		GL.Vertex(this.GetFrontRightSecond());
		GL.Vertex(this.GetBackLeftFifth());
		GL.End();
	}

	/// <summary>
	/// Unlike its CrossFaceA, B and D siblings, this one opens with mode 1, so it renders the same
	/// four segments as Draw.
	/// </summary>
	public virtual void DrawCrossFaceC(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetFrontLeft());
		GL.Vertex(this.GetBackRightSixth());
		GL.Vertex(this.GetFrontLeftThird());
		GL.Vertex(this.GetFrontRightAlt());
		GL.Vertex(this.BackRight);
		GL.Vertex(this.GetBackLeftSixth());
		GL.Vertex(this.FrontRight);
		GL.Vertex(this.GetBackLeftAlt());
		GL.End();
	}

	/// <summary>
	/// This emits the same eight vertices as Draw, opened with mode 0 like CrossFaceA and
	/// CrossFaceB.
	/// </summary>
	public virtual void DrawCrossFaceD(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.FrontLeft);
		GL.Vertex(this.GetBackRightSixth());
		GL.Vertex(this.GetFrontLeftFifth());
		GL.Vertex(this.GetFrontRightAlt());
		GL.Vertex(this.GetBackRightSeventh());
		GL.Vertex(this.GetBackLeftThird());
		GL.Vertex(this.GetFrontRightThird());
		GL.Vertex(this.GetBackLeftAlt());
		GL.End();
	}

	[SpecialName]
	public void SetFrontRightSecond(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	public UnityEngine.Vector3 FrontRight
	{
		get
		{
			return this.frontRight;
		}
		set
		{
			this.frontRight = value;
		}
	}

	/// <summary>
	/// This reads backRight, as every GetBackRight* variant does.
	/// </summary>
	[SpecialName]
	public UnityEngine.Vector3 GetBackRightSeventh()
	{
		return this.backRight;
	}

	[SpecialName]
	public void SetFrontRightThird(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetFrontRightThird()
	{
		return this.frontRight;
	}

	/// <summary>
	/// The vertices resolve to Draw's sequence, opened with mode 0.
	/// </summary>
	public virtual void DrawBackCross(Material material)
	{
		GL.Begin(0);
		GL.Color(this.LineColor);
		GL.Vertex(this.GetFrontLeftThird());
		GL.Vertex(this.BackRight);
		GL.Vertex(this.GetFrontLeftFourth());
		GL.Vertex(this.GetFrontRightAlt());
		GL.Vertex(this.GetBackRightSixth());
		GL.Vertex(this.GetBackLeftAlt());
		GL.Vertex(this.GetFrontRightThird());
		GL.Vertex(this.GetBackLeftSixth());
		GL.End();
	}

	[SpecialName]
	public void SetBackLeftThird(UnityEngine.Vector3 value)
	{
		this.backLeft = value;
	}

	[SpecialName]
	public void SetFrontRightFifth(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	[SpecialName]
	public void SetFrontRightSixth(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	[SpecialName]
	public void SetBackLeftFourth(UnityEngine.Vector3 value)
	{
		this.backLeft = value;
	}

	/// <summary>
	/// Worked example: with FL=(0,0,0), FR=(1,0,0), BL=(0,0,1) and BR=(1,0,1), the pairs give the
	/// diagonal FL–BR, the front edge FL–FR, the back edge BR–BL and the other diagonal FR–BL. The
	/// side edges FL–BL and FR–BR are not emitted.
	/// </summary>
	public override void Draw(Material material)
	{
		GL.Begin(1);
		GL.Color(this.LineColor);
		GL.Vertex(this.FrontLeft);
		GL.Vertex(this.BackRight);
		GL.Vertex(this.FrontLeft);
		GL.Vertex(this.FrontRight);
		GL.Vertex(this.BackRight);
		GL.Vertex(this.BackLeft);
		GL.Vertex(this.FrontRight);
		GL.Vertex(this.BackLeft);
		GL.End();
	}

	[SpecialName]
	public void SetFrontRightAlt(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	[SpecialName]
	public void SetFrontLeft(UnityEngine.Vector3 value)
	{
		this.frontLeft = value;
	}

	[SpecialName]
	public void SetFrontLeftAlt(UnityEngine.Vector3 value)
	{
		this.frontLeft = value;
	}

	[SpecialName]
	public void SetFrontRightSeventh(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	[SpecialName]
	public void SetBackLeft(UnityEngine.Vector3 value)
	{
		this.backLeft = value;
	}

	[SpecialName]
	public void SetBackRight(UnityEngine.Vector3 value)
	{
		this.backRight = value;
	}

	[SpecialName]
	public void SetFrontLeftFourth(UnityEngine.Vector3 value)
	{
		this.frontLeft = value;
	}

	[SpecialName]
	public void SetFrontLeftFifth(UnityEngine.Vector3 value)
	{
		this.frontLeft = value;
	}

	/// <summary>
	/// This returns frontLeft, the same value as the FrontLeft property and every GetFrontLeft*
	/// variant.
	/// </summary>
	[SpecialName]
	public UnityEngine.Vector3 GetFrontLeft()
	{
		return this.frontLeft;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetFrontLeftFifth()
	{
		return this.frontLeft;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetFrontRight()
	{
		return this.frontRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetFrontLeftThird()
	{
		return this.frontLeft;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetFrontLeftAlt()
	{
		return this.frontLeft;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackRight()
	{
		return this.backRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackRightAlt()
	{
		return this.backRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackRightThird()
	{
		return this.backRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackRightFourth()
	{
		return this.backRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackRightEighth()
	{
		return this.backRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetFrontRightAlt()
	{
		return this.frontRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetFrontLeftFourth()
	{
		return this.frontLeft;
	}

	[SpecialName]
	public void SetFrontLeftSecond(UnityEngine.Vector3 value)
	{
		this.frontLeft = value;
	}

	[SpecialName]
	public void SetFrontLeftThird(UnityEngine.Vector3 value)
	{
		this.frontLeft = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackLeft()
	{
		return this.backLeft;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackLeftAlt()
	{
		return this.backLeft;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackLeftThird()
	{
		return this.backLeft;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackLeftSixth()
	{
		return this.backLeft;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackRightFifth()
	{
		return this.backRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetFrontRightSecond()
	{
		return this.frontRight;
	}

	public UnityEngine.Vector3 FrontLeft
	{
		get
		{
			return this.frontLeft;
		}
		set
		{
			this.frontLeft = value;
		}
	}

	[SpecialName]
	public void SetFrontRightEighth(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackRightSixth()
	{
		return this.backRight;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackLeftFourth()
	{
		return this.backLeft;
	}

	[SpecialName]
	public void SetBackLeftSecond(UnityEngine.Vector3 value)
	{
		this.backLeft = value;
	}

	[SpecialName]
	public void SetBackRightAlt(UnityEngine.Vector3 value)
	{
		this.backRight = value;
	}

	[SpecialName]
	public UnityEngine.Vector3 GetBackLeftFifth()
	{
		return this.backLeft;
	}

	[SpecialName]
	public void SetFrontRightFourth(UnityEngine.Vector3 value)
	{
		this.frontRight = value;
	}

	[SpecialName]
	public void SetBackRightSecond(UnityEngine.Vector3 value)
	{
		this.backRight = value;
	}

	/// <summary>
	/// No corner is initialised here, so all four start at Vector3.zero and the draw methods emit
	/// zero-length segments at the origin until the corners are assigned.
	/// </summary>
	public CubeGizmo()
	{
	}

	/// <summary>
	/// These four corners are the only geometry state shared by the class's getters, setters and
	/// draw methods. Vector3 is a struct, so each assignment stores a copy.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private UnityEngine.Vector3 frontLeft;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private UnityEngine.Vector3 frontRight;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private UnityEngine.Vector3 backLeft;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private UnityEngine.Vector3 backRight;
}
