/*
 * Confirms the removal of cards and then sends it to the server. LeaveMemberCoroutine stores the
 * IDs and finish callback in static fields and shows the first popup. LeaveCallback reads those
 * fields, may show a second popup with the joined card names, and calls ReqLeaveChara.
 * ReqLeaveChara posts the IDs to unit/sale and reports success or failure through the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharaLeave : MonoBehaviour
{
    private static List<uint> m_LeaveIds = new List<uint>();
    private static Action<bool> m_OnFinishCallback = null;
    
	public static IEnumerator LeaveMemberCoroutine(string cardNames, int totalCount, List<uint> leaveIDs, Action<bool> onFinish)
	{
	   m_LeaveIds = new List<uint>();
	   m_LeaveIds = leaveIDs;
	   
	   // A null onFinish keeps the callback stored by an earlier call.
	   if (null != onFinish)
	   {
	       m_OnFinishCallback = onFinish;
	   }
		yield return PopupManager.ShowPopupLeaveMember(cardNames, totalCount, LeaveCallback);
	}

    private static void LeaveCallback(bool isSelect)
    {
        // Declining the first popup ends the flow with no request and no callback.
        if (isSelect == true)
        {
            string ItemListInfo = GameDataHub.JoinCardNames(m_LeaveIds, 3);
            // An empty name string skips the second popup and sends the request at once.
            if (string.IsNullOrEmpty(ItemListInfo) == false)
            {
                PopupManager.ShowPopupCheckRare(TextCatalog.GetText(TextCategory.Menu, "unitedit_sell_popup_title", string.Empty), ItemListInfo, 
                                                delegate(bool yes){
                    
                    if (yes == true)
                    {
                        ReqLeaveChara(m_LeaveIds, m_OnFinishCallback);
                    }
                });                
            }
            else
            {
                ReqLeaveChara(m_LeaveIds, m_OnFinishCallback);
            }
        }
    }

    private static void ReqLeaveChara(List<uint> leaveIDs, Action<bool> onFinish)
    {
		Hashtable table = new Hashtable();
		table["userID"] = GameDataHub.UserId;
		
		// IDs go out as one comma-joined string, so IDs 5 and 12 become "5,12".
		string[] mNIDStr = new string[leaveIDs.Count];
		for (int i = 0; i < leaveIDs.Count; ++i)
		{
		    mNIDStr[i] = leaveIDs[i].ToString();
		}
		
		string mStIDs = string.Join(",", mNIDStr);
		table["mstCardIDs"] = mStIDs;
		
		// Touches stay blocked until the request returns, and both handlers lift the guard.
		ScreenManager.TouchGuardEnabled = true;
		Api.Request("unit/sale", table, delegate(object obj)
		{
			ScreenManager.TouchGuardEnabled = false;
            if (onFinish != null)
            {
                onFinish(true);
            }
		}
		, delegate()
		{
			ScreenManager.TouchGuardEnabled = false;
            if (onFinish != null)
            {
                onFinish(false);
            }
            return null;
		}
		);        
    }

}
