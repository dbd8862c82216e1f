using MiniJSON;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Response records: the server's answer, as MiniJSON parses it, fills the record's fields.</summary>
	public class RecordTests
	{
		[Fact]
		public void ItemRecordReadsTheServersRow()
		{
			object row = Json.Deserialize("{\"id\":7,\"user_id\":\"1001\",\"mst_item_id\":3,\"count\":12}");
			var item = new ItemRecord(row);
			Assert.Equal(7u, item.OwnerId);
			Assert.Equal(1001u, item.SourceId);
			Assert.Equal(3u, item.TargetId);
			Assert.Equal(12, item.Amount);
		}
	}
}
