/*
 * Static helpers for angle conversion and wrapping, distances and dot products over Unity vectors
 * and transforms, plus sign and bool-to-number conversions.
 */
using System;
using UnityEngine;

public static class MathUtility {
	public static readonly float Pi = (float)Math.PI;

	public static readonly float TwoPi = Pi * 2f;

	public static float RadiansToDegrees(float radians) {
		return radians * (180f / Pi);
	}

	public static float DegreesToRadians(float degrees) {
		return degrees * (Pi / 180f);
	}

	/// <summary>
	/// Steps by 2π until the angle lies in 0 to 2π inclusive; exactly 2π is kept because the first
	/// loop tests &gt;. Example: 7 becomes about 0.717, -1 becomes about 5.283.
	/// </summary>
	public static float WrapRadiansPositive(float radians) {
		for (; radians > TwoPi; radians -= TwoPi) ;
		while (radians < 0f) radians += TwoPi;
		return radians;
	}

	/// <summary>
	/// Keeps the angle within -π to π by whole turns; for example 4 becomes about -2.283.
	/// </summary>
	public static float WrapRadiansSigned(float radians) {
		while (radians > Pi) radians -= TwoPi;
		while (radians < -Pi) radians += TwoPi;
		return radians;
	}

	public static float Distance3D(Vector3 from, Vector3 to) {
		return Vector3.Distance(from, to);
	}

	/// <summary>
	/// Uses localPosition, i.e. parent-space rather than world positions.
	/// </summary>
	public static float GameObjectDistance3D(GameObject first, GameObject second) {
		return Distance3D(first.transform.localPosition, second.transform.localPosition);
	}

	public static float Distance2D(Vector2 from, Vector2 to) {
		return Vector2.Distance(from, to);
	}

	public static float GameObjectDistanceXY(GameObject first, GameObject second) {
		return Distance2D(new Vector2(first.transform.localPosition.x, first.transform.localPosition.y),
			new Vector2(second.transform.localPosition.x, second.transform.localPosition.y));
	}

	/// <summary>
	/// Ignores y, measuring only across the x–z plane.
	/// </summary>
	public static float GameObjectDistanceXZ(GameObject first, GameObject second) {
		return Distance2D(new Vector2(first.transform.localPosition.x, first.transform.localPosition.z),
			new Vector2(second.transform.localPosition.x, second.transform.localPosition.z));
	}

	public static float Dot3D(Vector3 lhs, Vector3 rhs) {
		return Vector3.Dot(lhs, rhs);
	}

	public static float Dot2D(Vector2 lhs, Vector2 rhs) {
		return Vector2.Dot(lhs, rhs);
	}

	public static float AngleBetweenDegrees(Vector2 lhs, Vector2 rhs) {
		return RadiansToDegrees(AngleBetweenRadians(lhs, rhs));
	}

	/// <summary>
	/// Gives the heading of the line from lhs to rhs from the +x axis, not an angle between two
	/// vectors; lhs (0,0), rhs (0,1) gives π/2.
	/// </summary>
	public static float AngleBetweenRadians(Vector2 lhs, Vector2 rhs) {
		return Mathf.Atan2(rhs.y - lhs.y, rhs.x - lhs.x); // Angle in radians
	}

	public static bool IsPositive(int value) {
		return value > 0;
	}

	public static bool IsPositive(uint value) {
		return value > 0;
	}

	public static bool IsPositive(float value) {
		return value > 0;
	}

	public static int BoolToIntFlag(bool value) {
		return value ? 1 : 0;
	}

	public static int BoolToInt(bool value) {
		return value ? 1 : 0;
	}

	public static float BoolToFloat(bool value) {
		return value ? 1f : 0f;
	}
}
