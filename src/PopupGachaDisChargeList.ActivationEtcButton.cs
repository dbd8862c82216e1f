/*
 * Coroutine that enables TapGuard, activates every child of m_RootContent across several frames,
 * then activates the root object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupGachaDisChargeList : PopupBase
{
    private IEnumerator ActivationEtcButton()
    {
        TapGuard.gameObject.SetActive(true);
        for (int i = 0; i < m_RootContent.childCount; i += 1)
        {
            m_RootContent.GetChild(i).gameObject.SetActive(true);
            // Yields after children 0, 5, 10 and so on, so the first frame activates one child and
            // each later frame activates five.
            if (i % 5 == 0)
                yield return null;
        }
        GetRoot().gameObject.SetActive(true);
    }
}
