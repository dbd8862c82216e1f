/// <summary>
/// Static read-only numbers for item counts, reference widths and a default ratio, shared
/// program-wide.
/// </summary>
public class LayoutConstants {
	public static readonly int ItemLimit = 1000;
	public static readonly int LargeReferenceWidth = 1242;
	
	public static readonly int ItemCapacity = 1000;
	public static readonly int ReferenceWidth = 750;
	
	public static readonly float DefaultRatio = 0.2f;
}
