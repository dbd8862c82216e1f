/*
 * A menu with no content of its own: after the base setup, it runs the tutorial step when a
 * TutorialManager instance exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuEmpty : BaseMenu
{
	// Use this for initialization
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		if (SingletonMonoBehaviour<TutorialManager>.HasInstance)
			TutorialManager.TutorialProcessRun();
		return;
	}
}
