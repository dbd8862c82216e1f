/*
 * Builds a key and a zero-padded resource path for a numbered card skill battle effect, then waits
 * on LoadAsset to finish.
 */
using System;
using System.Collections;

using UnityEngine;

public static partial class SpriteLoader
{
    public static IEnumerator LoadCardSkillEffect(uint number, Action<ulong, UnityEngine.Object> callback)
    {
        ulong key = AssetHandle.PackKey(38u, 23u, number, 3u, 2u);
        // "000" pads to three digits: 7 gives "ef_battle_cardskill_007", while 1234 keeps all four
        // digits.
        string path = "battle_effect/ef_battle_cardskill_" + number.ToString("000");
        yield return CoroutineRunner.StartCoroutine(LoadAsset(path, key, callback));
    }
}
