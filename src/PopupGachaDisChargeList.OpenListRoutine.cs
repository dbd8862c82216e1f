using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class PopupGachaDisChargeList :PopupBase
{
	IEnumerator OpenListRoutine(ResponseBinder data)
	{
        // Registered before any yield, so rows and root are hidden even if the popup is destroyed
        // while this routine is still waiting; the loading count is lowered there only while this
        // routine has not lowered it itself.
        bool loading = true;
        Destroyed += popup =>
        {
            for (int i = 0; i < m_RootContent.childCount; i++)
            {
                m_RootContent.GetChild(i).gameObject.SetActive(false);
            }
            GetRoot().gameObject.SetActive(false);
            if (loading)
            {
                ScreenManager.LoadingSubCount();
            }
        };
        // Touches stay blocked while the list is reset and rebuilt.
        ScreenManager.TouchGuardEnabled = true;
        yield return CreateResetRoutine();
        yield return null;
        int itemCount = 0;
		int columnCount = 0;
        for (int index = 0; index < data.SecondaryItems.Count; index += 1)
        {
            itemCount = data.SecondaryItems[index].Emissions.Count;
        }
        for (int index = 0; index < data.PrimaryItems.Count; index += 1)
        {
            columnCount = data.PrimaryItems[index].Emissions.Count;
        }
        loading = false;
        ScreenManager.LoadingSubCount();
        // Waits one frame after the reset before opening.
        yield return null;
        Open(currentGachaId, new System.Action(ClosePopup));
		// In a ScrollRect, 1 is the top of the vertical range and 0 the bottom.
		m_ScrollRect.verticalNormalizedPosition = 1f;
        StartNextRates(data);
		yield break;
	}
}
