/*
 * On initialization, loads the menu named by the "open_menu" parameter, falling back to the iPhone
 * 5 test main menu, and starts main-menu music.
 */
using System.Collections.Generic;

public class MainMenuScene_iphone5 : BaseScene
{
	public MainMenuScene_iphone5()
	{
	}

	public override void Init(System.Collections.Generic.Dictionary<string, object> parameters)
	{
		base.Init(parameters);
		ScreenId targetMenu = ParamReader.ReadOrDefault(parameters, "open_menu", ScreenId.TestIphone5MainMenu);
		UnitySceneManager.LoadMenu(targetMenu, null, true);
		SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
	}
}
