using UnityEngine;

public partial class LoginBonusMenu : BaseMenu {
    private System.Collections.IEnumerator BonusClaimRoutine(LoginBonusData bonusData, Difficulty difficulty) {
        // LoginBonusCount is treated as 1-based, so a count of 1 selects the first entry; a count
        // of 0 would index -1 and throw.
        EffectData effectData = bonusData.BonusDataList[bonusData.LoginBonusCount - 1];
        isReady = false;
        yield return currentGroup.PlayStamp();
        // Sound 16 plays only once the count reaches or passes the list length, so on the last
        // entry.
        if (bonusData.LoginBonusCount >= bonusData.BonusDataList.Count) {
            SoundManager.PlaySE(16u, false);
        }
        // The stamp and sound still play for an empty entry; only the reward steps are skipped.
        if (effectData == null) {
            yield break;
        }
        yield return new WaitForSeconds(1f);
        string itemName = string.Empty;
        if (effectData.EffectType == 1) {
            CharaRecord chara = MasterDataTable<CharaRecord>.GetRecord(effectData.LetterId.ToString());
            if (chara != null)
                itemName = chara.CharaName;
            yield return StartIconLoad(effectData.LetterId);
            if (cachedIcon != null)
                yield return StartCoroutine(MyPageInCoroutine(cachedIcon));
        }
        yield return StartCoroutine(OpenRewardCoroutine(bonusData.LoginBonusName, effectData, itemName));
        // Waiting for a click happens only for other effect types, and only if isReady was set
        // true again during the reward popup.
        if (effectData.EffectType == 1 || !isReady) {
            yield break;
        }
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0));
        SoundManager.PlaySE(2u, false);
    }
}
