/*
 * Shows the battle header, then turns on the touch guard and goes straight to the coop main
 * screen. Going back fades out to the battle select menu.
 */
using System.Collections.Generic;

public class MenuEventBattleSelect : BaseMenu
{
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.Show(global::CommonUI.MenuKind.Battle);

		ScreenManager.TouchGuardEnabled = true;
		UnitySceneManager.LoadMenu(global::ScreenId.MenuCoopMain, null, false);
	}

	protected override void OnBack()
	{
		base.OnBack();

		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuBattleSelect, null, true);
		});
	}
}
