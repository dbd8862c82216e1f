/// <summary>
/// アプリケーション全体のシーケンスViewを切り替えるための論理型を定義する。
/// </summary>
public enum SceneName
{
    None = -1,
    Boot = 0,
    Title = 1,
    MainMenu = 2,
    Story = 3,
    Battle = 4,
    Download = 5,

    TestIphone5MainMenu = 6,

    /// <summary>
    /// Length is 7, the count of scenes from Boot at 0 to TestIphone5MainMenu at 6, not counting
    /// None.
    /// </summary>
    Length = 7,
}
