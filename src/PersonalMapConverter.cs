/*
 * Turns category point values into 2D positions on a radar-style map. Values are scaled so that
 * 110 reaches the given radius and are placed at evenly spaced angles starting at -π/2, which in
 * Unity's y-up space points straight down. MapAdjustmenValue can lift raw values before
 * conversion, and ConvertPointCategory rotates point sets that are already converted.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersonalMapConverter{
	private const int RADIUS_PERSONAL_MAP = 355;
	private const int MAX_CATEGORY_PERSONAL = 110;
	private const int ADJUSTMENT_MAP_VALUE = 10;
	private const int MAP_RADIAN = 360;
	private const int MAP_ANGLE_COUNT = 5;
	private const float START_RADIAN = -Mathf.PI / 2;
	public static readonly int SKINSHIP_PERSONAL_MAP_RADIUS = 257;
	public static readonly int SKINSHIP_PERSONAL_MAP_POINT_ADJUST = 23;

	public static List<Vector2> ConvertCoordinateList(List<int> pointList,int radius = RADIUS_PERSONAL_MAP){
		List<Vector2> localConvertList = new List<Vector2> ();
		if (pointList.Count == 0) {
			return localConvertList; // 空のリストで返却
		}
		// The angle step follows the list length, so five values give 72° steps. For example, a
		// value of 55 with radius 355 gives a length of 177.5, which lands at (0, -177.5) for
		// index 0.
		float localRadian = 2 * Mathf.PI / pointList.Count;
		for (int i=0; i<pointList.Count; i++) {
			float length = radius * ((float)pointList [i] / MAX_CATEGORY_PERSONAL);
			float localX = (float)(Mathf.Cos (START_RADIAN + localRadian * i) * length);
			float localY = (float)(Mathf.Sin (START_RADIAN + localRadian * i) * length);
			localConvertList.Add (new Vector2 (localX, localY));
		}
		return localConvertList;
	}

	public static Vector2 ConvertCoordinate(int point,int index, int radius = RADIUS_PERSONAL_MAP,int adjustLength = 0){
		Vector2 localVector;
		// Unlike the list version, the step is fixed at five spokes. adjustLength pushes the point
		// further out along its spoke, so point 0 with an adjustLength of 23 still sits 23 units
		// from the center.
		float localRadian = 2 * Mathf.PI / MAP_ANGLE_COUNT;
		float length = radius * ((float)point / MAX_CATEGORY_PERSONAL);
		float localX = (float)(Mathf.Cos (START_RADIAN + localRadian * index) * (length + adjustLength));
		float localY = (float)(Mathf.Sin (START_RADIAN + localRadian * index) * (length + adjustLength));
		localVector = new Vector2 (localX, localY);
		return localVector;
	}


	public static List<List<Vector2>> ConvertPointCategory(List<List<Vector2>> vectorList){
		List<List<Vector2>> localConvertList = new List<List<Vector2>> ();
		float localRadian = 2 * Mathf.PI / MAP_ANGLE_COUNT;
		float adjustRadian = 2 * Mathf.PI / (MAP_ANGLE_COUNT*2);
		for (int i=0; i<vectorList.Count; i++) {
			List<Vector2> localInConvertList = new List<Vector2> ();
			for (int j = 0; j < vectorList [i].Count; j++) {
				// Each vector is rotated clockwise by 2π/5 + π/5 (108°) and keeps its length. The
				// nested list keeps its shape.
				float localX = Mathf.Cos (localRadian + adjustRadian) * vectorList [i][j].x + Mathf.Sin (localRadian + adjustRadian) * vectorList [i] [j].y;
				float localY = Mathf.Cos (localRadian + adjustRadian) * vectorList [i] [j].y - Mathf.Sin (localRadian + adjustRadian) * vectorList [i][j].x;
				localInConvertList.Add (new Vector2 (localX, localY));
			}
			localConvertList.Add (localInConvertList);
		}
		return localConvertList;
	}

	public static List<List<int>> MapAdjustmenValue(List<List<int>> convertList){
		for (int i = 0; i < convertList.Count; i++) {
			for (int j = 0; j < convertList[i].Count; j++) {
				// Values are changed in place and the same list is returned. Each value gets 10
				// added and is then capped at 110, so 105 becomes 110 and 0 becomes 10.
				convertList [i] [j] += ADJUSTMENT_MAP_VALUE;
				if (convertList [i] [j] > MAX_CATEGORY_PERSONAL) {
					convertList [i] [j] = MAX_CATEGORY_PERSONAL;
				}
			}
		}
		return convertList;
	}

	public static List<int> MapAdjustmenValue(List<int> convertList){
		for (int i = 0; i < convertList.Count; i++) {
			// Applies the same lift and cap as the nested overload, also in place.
			convertList [i] += ADJUSTMENT_MAP_VALUE;
			if (convertList [i] > MAX_CATEGORY_PERSONAL) {
				convertList [i] = MAX_CATEGORY_PERSONAL;
			}
		}
		return convertList;
	}
}
