/*
 * Sets up the main menu scene: reads the target screen and BGM flag, fetches the user's game data
 * from the server, and only in the response callback loads that screen.
 */
using System.Collections.Generic;

public class MainMenuScene : BaseScene 
{
	public override void Init(Dictionary<string, object> hash)
	{
		// 引数の設定
		base.Init(hash);

		ScreenId open_menu = ParamReader.ReadOrDefault<ScreenId>(hash, "open_menu", ScreenId.MainMenu);
		bool bgm_play = ParamReader.ReadOrDefault<bool>(hash, "bgm_play", true);

		System.Collections.Hashtable table = new System.Collections.Hashtable();
        table["userID"] = GameDataHub.UserId;
        Api.Request("common/getUserGameData", table, (x) =>
		{
			UnitySceneManager.LoadMenu(open_menu, hash, true);


			// BGM.
			if (bgm_play &&
				open_menu != ScreenId.MainMenu &&
				open_menu != ScreenId.MainStorySelect)
			{
				SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
			}
		}, null, true);
	}
}
