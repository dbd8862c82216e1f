/// <summary>
/// Display states of the device's system bars, set once at launch.
/// </summary>
public static class OverlayManager
{
	public enum OverlayState
	{
		Visible,
		Hidden
	}

	/// <summary>
	/// State of the status bar.
	/// </summary>
	public static OverlayState IAGMJFGIJKD { get; set; }

	/// <summary>
	/// State of the navigation bar.
	/// </summary>
	public static OverlayState DACKCEIIHIG { get; set; }
}
