/*
 * Mission menus share a back handler that fades out to the main menu when a tutorial check passes,
 * and a reward popup whose close runs the caller's callback first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionMenuBase : BaseMenu
{
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
	}

	// back
	protected override void OnBack()
	{
		base.OnBack();
		// The base back handling runs first, even when the check fails and no fade or menu load
		// follows.
		if (TutorialManager.BeginnerMissionEndTutorial())
		{
			ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
			});
		}
	}

	// ミッション報酬ポップアップ描画
	protected PopupMultiSelect ShowGetRewardPopup(string message, System.Action onClose)
	{
		return PopupManager.ShowMessage("ミッション達成", message, (closeAction) => {
			// ポップアップを閉じた際の処理
			if (onClose != null) onClose();

			closeAction();
		}, null);
	}
}
