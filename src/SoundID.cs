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

		/// <summary>
		/// The skill cut-in's sounds.
		/// </summary>
		public const uint BTL_SE_CL_1005 = 1005u;
		public const uint BTL_SE_CL_1018 = 1018u;

		/// <summary>
		/// The defeat cut-in's sound.
		/// </summary>
		public const uint CUT_IN_LOSE = 23u;

		/// <summary>
		/// The enemy wave cut-in's sound.
		/// </summary>
		public const uint WAVE_IN = 19u;

		/// <summary>
		/// The PvP VS cut-in's sounds.
		/// </summary>
		public const uint CUT_IN_1P_APPEAR = 24u;
		public const uint CUT_IN_VS_BEGIN_APPEAR = 25u;
	}
}
