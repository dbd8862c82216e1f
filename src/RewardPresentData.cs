/*
 * Holds one reward entry and one present entry, each as a type, a numeric value and a count,
 * loaded from keyed raw data, plus a label and sprite that callers set separately.
 */
using UnityEngine;

public class RewardPresentData : ObjectReader
{
	private int rewardType;

	private uint rewardValue;

	private int rewardCount;

	private int presentType;

	private uint presentValue;

	private int presentCount;

	private Sprite icon;

	private string label;

	/// <summary>
	/// Present type, value and count have private setters, and inside the class only SetRawDataCopy
	/// assigns them, so callers can only read them.
	/// </summary>
	public uint PresentValue
	{
		get
		{
			return this.presentValue;
		}
		private set
		{
			this.presentValue = value;
		}
	}

	public uint RewardValue
	{
		get
		{
			return this.rewardValue;
		}
		set
		{
			this.rewardValue = value;
		}
	}

	public int RewardCount
	{
		get
		{
			return this.rewardCount;
		}
		set
		{
			this.rewardCount = value;
		}
	}

	/// <summary>
	/// Runs the base call, then reads six keyed values; Icon and Label are left untouched, keeping
	/// whatever callers assigned.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		this.RewardType = this.GetValue<int>("reward_type");
		this.RewardValue = this.GetValue<uint>("reward_type_value");
		this.RewardCount = this.GetValue<int>("reward_count");
		this.PresentType = this.GetValue<int>("present_type");
		this.PresentValue = this.GetValue<uint>("present_value");
		this.PresentCount = this.GetValue<int>("present_count");
	}

	public int PresentCount
	{
		get
		{
			return this.presentCount;
		}
		private set
		{
			this.presentCount = value;
		}
	}

	public RewardPresentData()
	{
	}

	public RewardPresentData(object rawData) : base(rawData)
	{
	}

	public int RewardType
	{
		get
		{
			return this.rewardType;
		}
		set
		{
			this.rewardType = value;
		}
	}

	public int PresentType
	{
		get
		{
			return this.presentType;
		}
		private set
		{
			this.presentType = value;
		}
	}

	public string Label
	{
		get
		{
			return this.label;
		}
		set
		{
			this.label = value;
		}
	}

	public Sprite Icon
	{
		get
		{
			return this.icon;
		}
		set
		{
			this.icon = value;
		}
	}
}
