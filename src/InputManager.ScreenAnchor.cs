using UnityEngine;

public partial class InputManager : SingletonMonoBehaviour<InputManager>
{
	/**
	 * スクリーン座標の範囲<br/>
	 * 原点の移動用<br/>
	 */
	public enum ScreenAnchor
	{
		/// <summary>
		/// Each comment gives the anchor's fraction of screen width and height that GetTouchPos
		/// subtracts from the raw position.
		/// </summary>
		BottomLeft,		///< (0.0, 0.0) 基準地点
		Bottom,			///< (0.5, 0.0) 基準地点
		BottomRight,	///< (1.0, 0.0) 基準地点
		CenterLeft,		///< (0.0, 0.5) 基準地点
		Center,			///< (0.5, 0.5) 基準地点
		CenterRight,	///< (1.0, 0.5) 基準地点
		TopLeft,		///< (0.0, 1.0) 基準地点
		Top,			///< (0.5, 1.0) 基準地点
		TopRight,		///< (1.0, 1.0) 基準地点
	}
}
