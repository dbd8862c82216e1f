/*
 * Treats the whole raw data as one battle stage, stores it as the only wave, then passes an active
 * flag into that stage.
 */
using System.Collections.Generic;

public class BattleFlowNode : QuestData
{
	public BattleFlowNode()
	{
	}

	public BattleFlowNode(object rawData) : base(rawData)
	{
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		BattleStageData stage = new BattleStageData(rawData);
		Waves = new List<BattleStageData>();
		Waves.Add(stage);
		WaveCount = 1;
		Waves[0].PropagateToParent(true);
	}
}
