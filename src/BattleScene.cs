/*
 * Turns the scene's parameter dictionary into battle setup on the BattleManager singleton. The key
 * that is present decides whether it sets up a stage result, a stage battle, a PvP battle or a
 * cooperative battle.
 */
using System.Collections.Generic;

public class BattleScene : BaseScene
{
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        if (hash != null)
        {
            // リザルト詳細
            if (hash.ContainsKey("resultData"))
            {
                EventDataResponse battleResult = new EventDataResponse(hash["resultData"]);
                SingletonMonoBehaviour<BattleManager>.Instance.InitBattleResultData(battleResult, BattleManager.BattleType.StageBattle);
                return;
            }
            // クエストシーンから
            if (hash.ContainsKey("battleData"))
            {
                QuestData battleData = new QuestData(hash["battleData"]);
                SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(battleData, battleData.AreaId, BattleManager.BattleType.StageBattle);
            }

            // 闘技場シーンから
            if (hash.ContainsKey("pvpBattleData"))
            {
                BattleFlowNode battleData = new BattleFlowNode(hash["pvpBattleData"]);
                // Only the stage quest passes its area id; PvP and cooperative battles pass 0u.
                SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(battleData, 0u, BattleManager.BattleType.PvPBattle);
            }

            // 協力クエストから
            if (hash.ContainsKey("coopBattleData"))
            {
                QuestData battleData = new QuestData(hash["coopBattleData"]);
                SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(battleData, 0u, BattleManager.BattleType.CoopBattle);
            }
        }
    }
}
