/// <summary>
/// Deck download stages; Count, value 3, follows the three stages.
/// </summary>
public enum DeckDownloadState
{
	SelectingDeckIndex,
	ResourcesDownloading,
	ShortDownloading,
	Count
}
