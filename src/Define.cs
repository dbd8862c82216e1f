/// <summary>
/// Fixed values of the battle presentation.
/// </summary>
public static class Define
{
	public static class Battle
	{
		public static class CUT_IN
		{
			public static class HEAL
			{
				/// <summary>
				/// The cut-in's alpha when its fade-out starts (fully shown).
				/// </summary>
				public const float ALPHA_RATE = 1f;
			}
		}
	}
}
