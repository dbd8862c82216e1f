/// <summary>
/// Mode values shared by the animation checks and the exit popup.
/// </summary>
public static class PJIJBOFDBDP
{
	/// <summary>
	/// Animation check: the state is still playing (normalizedTime under 1).
	/// </summary>
	public const int JBPGHDPIKCE = 0;

	/// <summary>
	/// Animation check: the state has played to its end (normalizedTime at 1 or more).
	/// </summary>
	public const int LPJDAOKLHFL = 1;

	/// <summary>
	/// Exit popup: no yes-switch is shown.
	/// </summary>
	public const int LOKGIIPMLHN = 0;
}
