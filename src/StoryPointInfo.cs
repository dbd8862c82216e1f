/*
 * Holds a story's current and previous point texts, a point label and the threshold points as
 * strings, refreshed from a raw data object each time raw data is set, after the base class
 * handles it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryPointInfo : ObjectReader {



	//===========================================================================================
	// ■ プロパティ
	//===========================================================================================

	// 今回ポイント
	public string PointText { get; private set; }
	// 前回ポイント
	public string BefPointText { get; private set; }
	// POINT表記
	public string MultipleText { get; private set; }
	// 報酬を受けたときのポイントを利用
	public string BefPoint { get; private set; }
	// 報酬を受けたときのポイントの次のランクに行くためのポイント
	public string AftPoint { get; private set; }



	public StoryPointInfo()
	{
	}

	public StoryPointInfo( object		rawData ) : base( rawData )
	{
	}

	public override void 			SetRawDataCopy		( object		rawData )
	{
		// 呼び元が親クラスのため。
		base.SetRawDataCopy( rawData );

		// Every value is read as a string, the point thresholds BefPoint and AftPoint included, so
		// callers must parse them before comparing or computing.
		PointText = this.GetValue<string>("getPointText");
		BefPointText = this.GetValue<string>("getBefPointText");
		MultipleText = this.GetValue<string>("multipleText");
		BefPoint = this.GetValue<string>("befPoint");
		AftPoint = this.GetValue<string>("aftPoint");

	}
}
