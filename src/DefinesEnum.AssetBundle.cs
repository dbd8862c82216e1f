/// <summary>
/// Kinds of loaded asset; Invalid is 0 and Num equals the count of kinds before it.
/// </summary>
public enum LoadedAssetKind
    {
        Invalid,
        AudioClip,
        Resources_LoadAll,
        AssetBundle,
        Texture2D,
        Txt,
        Sprite,
        
        Num
    }
