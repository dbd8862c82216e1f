public static partial class PurchaseFlow {
	/// <summary>
	/// Enumerates boost kinds numbered from 1 upward, so zero matches no member and PayTenGacha is
	/// 8.
	/// </summary>
	public enum GameBoostType : int {
		OnceGacha	= 1,
		TenGacha,
		BattleContinue,
		HealSP,
		HealBP,
		StoryOpen,
		PayOnceGacha,
		PayTenGacha,
	}
}
