/// <summary>
/// Texts of the title screen. Each text is its own name.
/// </summary>
public static class CKBDIADJDJI
{
	public const string BEHDIDNENEM = "BEHDIDNENEM";
	public const string DCPFPLBLJAE = "DCPFPLBLJAE";
	public const string DJJBADDLNBJ = "DJJBADDLNBJ";
	public const string FEBJOGENCLJ = "FEBJOGENCLJ";
	public const string JJDOIGGKMIP = "JJDOIGGKMIP";
	public const string KEBJAJMIOBN = "KEBJAJMIOBN";
	public const string LIAICKOHCGE = "LIAICKOHCGE";
	public const string NHLCJEONIKK = "NHLCJEONIKK";
}
