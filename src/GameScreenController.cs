/*
 * Wraps a raw data object and, when it is set, fills bindings from the nested "eventRaidData" and
 * "userPoint" objects, an enabled flag from "appearBossFlg" and text from "scriptName".
 */
using UnityEngine;

public class GameScreenController : ObjectReader 
{

	public bool IsEnabled {get; private set; }

	public EventRaidInfo PrimaryBinding {get; private set; }

	public RankingRewardInfo SecondaryBinding {get; private set; }

	public PointRewardStatus FlagState {get; private set; }

	public string Text {get; private set; }


	public GameScreenController(object rawData) : base(rawData) {}

	public GameScreenController() {}


	public override void SetRawDataCopy(object rawData) {

		// The base call runs before the GetValue reads below, which take their values through this
		// reader.
		base.SetRawDataCopy(rawData);

		PrimaryBinding = new EventRaidInfo(
			new ObjectReader(this.GetValue <object>("eventRaidData"))
		);

		SecondaryBinding = new RankingRewardInfo(
			new ObjectReader(this.GetValue <object>("userPoint"))
		);

		IsEnabled = this.ReadFlagSecond("appearBossFlg");

		Text = this.GetValue <string>("scriptName");
	}
}
