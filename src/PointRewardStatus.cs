/// <summary>
/// Holds a point-reward snapshot read once from an ObjectReader: the total and next-reward points
/// are kept as strings, and the received flag is read through ReadFlagSecond.
/// </summary>
public class PointRewardStatus
{
	public string SumPoint
	{
		get;
		private set;
	}

	public string NextRewardNecessaryPoint
	{
		get;
		private set;
	}

	public bool ReceiveRewardFlg
	{
		get;
		private set;
	}

	public PointRewardStatus(ObjectReader reader)
	{
		SumPoint = reader.GetValue<string>("sumPoint");
		NextRewardNecessaryPoint = reader.GetValue<string>("nextRewardNecessaryPoint");
		ReceiveRewardFlg = reader.ReadFlagSecond("receiveRewardFlg");
	}
}
