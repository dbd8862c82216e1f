
public partial class GameDataHub
{
	private sealed partial class ApiIdMatcher
	{
		/// <summary>
		/// Card id compared by all four match methods below; each returns true only when a card's
		/// MstCardId equals this value, which defaults to 0 until set.
		/// </summary>
		internal uint TargetId;

		internal bool MatchesTargetId(UnitCard ExpectedId)
		{
			return ExpectedId.MstCardId == TargetId;
		}

		internal bool MatchesTargetIdSecond(UnitCard ExpectedId)
		{
			return ExpectedId.MstCardId == TargetId;
		}

		internal bool MatchesTargetIdThird(UnitCard ExpectedId)
		{
			return ExpectedId.MstCardId == TargetId;
		}

		internal bool MatchesTargetIdFourth(UnitCard ExpectedId)
		{
			return ExpectedId.MstCardId == TargetId;
		}
	}
}
