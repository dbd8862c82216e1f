    /// <summary>
    /// File formats, with Invalid as the default 0 and Num counting the formats.
    /// </summary>
    public enum FileType
    {
        Invalid,
        Json,
        AssetBundle,
        Png,
        Tga,
        Txt,
        Wav,
        Mp3,
        TextAsset,
        Csv,

        Num
    }
