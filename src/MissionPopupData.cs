/// <summary>
/// Builds a mission popup record from a raw object. SetRawDataCopy passes the object to the base
/// reader first, then wraps rewardData in a RewardPresentData, casts receive_type to ClearStatus
/// and takes mission_name as the message text. Since all setters are private, only SetRawDataCopy
/// changes these values.
/// </summary>
public class MissionPopupData : ObjectReader	{
	public override void SetRawDataCopy(object IKBIJCEGAAI)
	{
		base.SetRawDataCopy(IKBIJCEGAAI);
		Payload = new RewardPresentData(this.GetValue<object>("rewardData"));
		// The cast does no range check, so a number with no matching ClearStatus name is stored
		// unchanged.
		ReceiveType = (ClearStatus)this.GetValue<int>("receive_type");
		MessageText = this.GetValue<string>("mission_name");
	}

	public RewardPresentData Payload
	{
		get
		{
			return payload;
		}
		private set
		{
			payload = value;
		}
	}

	public ClearStatus ReceiveType
	{
		get
		{
			return receiveType;
		}
		private set
		{
			receiveType = value;
		}
	}

	public string MessageText
	{
		get
		{
			return messageText;
		}
		private set
		{
			messageText = value;
		}
	}

	public MissionPopupData()
	{
	}

	public MissionPopupData(object IKBIJCEGAAI) : base(IKBIJCEGAAI)
	{
	}

	private RewardPresentData payload;

	private ClearStatus receiveType;

	private string messageText;
}
