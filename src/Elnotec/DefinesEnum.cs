/// <summary>
/// Defines audio channels, difficulties, review states and build environments.
/// </summary>
public enum AudioChannel
{
    ENABLE_INDEX_START,     //! 開始
    SE = ENABLE_INDEX_START,    //! SE
    BGM,    //! BGM
    VOICE,      //! VOICE
    /// <summary>
    /// The usable channels run from SE at 0 to VOICE at 2 inclusive, so loops over them need &lt;=.
    /// </summary>
    ENABLE_INDEX_END = VOICE,  //! 終了

    NONE = -1,   //! 該当なし
}

public enum Difficulty
{
    Normal,
    Beginner,
    Special,
}

namespace Elnotec
{
    public enum ReviewStatus
    {
        InReview = 1,
        Release = 2,
    }

    /// <summary>
    /// ビルドタイプ
    /// </summary>
    public enum BuildEnvironment
    {
        Develop,
        Staging,
        Release,
        InReview,
        /// <summary>
        /// StressTest and the Dev_Stg entries jump to 99 and above, away from the sequential 0 to 3
        /// builds.
        /// </summary>
        StressTest = 99,
        Dev_Stg = 100,
        Dev_Stg2 = 101,
    }
}
