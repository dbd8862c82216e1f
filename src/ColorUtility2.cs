/*
 * Holds fixed Color32 presets and converts packed integer hex codes into Unity Color values with
 * channels in the 0 to 1 range.
 */
using UnityEngine;

public static class ColorUtility2 {
	public static readonly Color32 DeepSkyBlue = new Color32(0, 191, 255, 255);

	public static readonly Color32 Orange = new Color32(239, 169, 2, 255);

	public static readonly Color32 Green = new Color32(47, 209, 34, 255);

	public static readonly Color32 Red = new Color32(255, 0, 0, 255);

	public static readonly Color32 Black = new Color32(0, 0, 0, 255);

	public static readonly Color32 White = new Color32(255, 255, 255, 255);

	/// <summary>
	/// Alpha 128 of 255 makes this gray about half opaque.
	/// </summary>
	public static readonly Color32 HalfTransparentGray = new Color32(128, 128, 128, 128);

	public static readonly Color32 Brown = new Color32(69, 34, 0, 255);

	public static readonly Color32 Olive = new Color32(53, 71, 9, 255);

	public static readonly Color32 Maroon = new Color32(71, 9, 40, 255);

	public static readonly Color32 Charcoal = new Color32(77, 74, 72, 255);

	/// <summary>
	/// Values above 0xFFFFFF are read as RRGGBBAA, others as RRGGBB with alpha 1; each byte is
	/// scaled by about 1/255 into 0–1. Example: 0xFF8000 gives red 1, green about 0.502, blue 0.
	/// </summary>
	public static Color ColorFromHex(uint hex) {
		float red, green, blue, alpha;
		float scale = 0.003921569f;
		if (hex > 0xFFFFFF) {
			red = (float)((hex >> 24) & 0xFF) * scale;
			green = (float)((hex >> 16) & 0xFF) * scale;
			blue = (float)((hex >> 8) & 0xFF) * scale;
			alpha = (float)(hex & 0xFF) * scale;
		} else {
			red = (float)((hex >> 16) & 0xFF) * scale;
			green = (float)((hex >> 8) & 0xFF) * scale;
			blue = (float)(hex & 0xFF) * scale;
			alpha = 1f;
		}
		return new Color(red, green, blue, alpha);
	}
}
