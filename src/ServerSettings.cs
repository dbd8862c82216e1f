/// <summary>
/// Where ResourceManager reads bundles from: the files of the local folder it is given.
/// </summary>
public static class ServerSettings
{
	public const string AssetBaseUrl = "file://";
}
