using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Friend list menu.
/// </summary>
public partial class FriendListMenu : BaseMenu
{
    /// <summary>
    /// Creates the main list items.
    /// </summary>
    /// <param name="Friends">Friends to show.</param>
    protected override IEnumerator CreateListItems(List<UserSummary> Friends)
    {
        // A value of 1 selects the first set of fields and routines; any other value uses the
        // second set.
        if (EKAKABELOCM == 1)
        {
            PANLBJGCPPO = null;

            // Sized to the friend count so there is one sprite slot per friend; an empty list
            // gives an empty array.
            MANFIIFMFFN = new Sprite[Friends.Count];

            StopCoroutine(JMOBDJKMOMH(AFPKLGIFIKI, Friends));

            // Waits for this routine to finish before the loader starts and the list is filled.
            yield return StartCoroutine(CMJJDHBKAKJ(AFPKLGIFIKI, Friends));

            StartCoroutine(JMOBDJKMOMH(AFPKLGIFIKI, Friends));

            // Builds one list item per friend.
            GPHLNCPEIEA().Init(Friends.Count, m_FriendListRectItem, (p_index, p_go) =>
            {
            }, null, true );
        }
        else
        {
            AGOILECMNLG = null;

            LBAPJGFPJAN = new Sprite[Friends.Count];

            StopCoroutine(HNNEOPPCNBE(AFPKLGIFIKI, Friends));

            yield return StartCoroutine(GIBGKGOOEPP(AFPKLGIFIKI, Friends));

            StartCoroutine(HNNEOPPCNBE(AFPKLGIFIKI, Friends));

            GPHLNCPEIEA().Init(Friends.Count, m_FriendListRectItem, (p_index, p_go) =>
            {
            }, null, true );
        }
    }
}
