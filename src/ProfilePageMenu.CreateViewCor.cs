/*
 * Coroutine that waits for CreateListRoutine, then adds one card thumbnail per card id under the
 * unit card list root.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
    IEnumerator CreateViewCor(List<uint> list, uint unitId)
    {
        // One sprite slot per card id, allocated before the routine runs and read below by the
        // same index.
        CardSprites = new Sprite[list.Count];
        yield return CreateListRoutine(list);

        for (int i = 0; i < list.Count; i++)
        {
            BattleCardThum battleCardThum = Instantiate(m_CardThumnail);
            // Passing false keeps the prefab's local layout rather than its world position.
            battleCardThum.transform.SetParent(m_UnitsCardListRoot, false);
            battleCardThum.Init(CardSprites[i],
                false, GameDataHub.GetCardCost(list[i]),
                list[i], unitId, 0,
                (a, b) => GameDataHub.TransitionToScreen(a, b, ScreenId.ProfilePageMenu, null, null), 1, 0, null);
        }
    }
}
