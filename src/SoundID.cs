/// <summary>
/// Sound effect ids (the cue ids SoundManager.PlaySE takes).
/// </summary>
public static class SoundID
{
	public static class BATTLE
	{
		/// <summary>
		/// The heal cut-in's recovery sound.
		/// </summary>
		public const uint CUT_IN_RECOVER_04 = 29u;
	}
}
