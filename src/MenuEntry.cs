/*
 * Wraps a raw data object for one menu entry; each time raw data is set, after the base class
 * handles it, the reward is rebuilt from the "reward" entry and the display text is read.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuEntry : ObjectReader {



	//===========================================================================================
	// ■ プロパティ
	//===========================================================================================

	public RewardPresentData Reward { get; private set; }

	public string Text { get; private set; }



	//===========================================================================================
	// ■ メソッド
	//===========================================================================================

	public MenuEntry()
	{
	}

	public MenuEntry( object		rawData ) : base( rawData )
	{
	}

	public override void			SetRawDataCopy		( object		rawData )
	{
		// 呼び元が親クラスのため。
		base.SetRawDataCopy( rawData );

		// A new reward wrapper is built on every call, so an earlier Reward instance is replaced,
		// not updated.
		Reward	= new RewardPresentData(this.GetValue<object>("reward"));

		// Text comes from the "point" key.
		Text	= this.GetValue<string>("point");

	}
}
