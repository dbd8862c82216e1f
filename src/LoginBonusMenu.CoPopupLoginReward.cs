/*
 * Shows the login reward popup, waits for it to close, then clears isReady.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class LoginBonusMenu :  BaseMenu
{
	IEnumerator<object> CoPopupLoginReward( string cType, EffectData item, string arg )
	{
		var popup = PopupManager.ShowPopupLoginReward( cType, item, arg );
		yield return popup.WaitClose();
		isReady = false;
}

}
