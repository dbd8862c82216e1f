/*
 * Two ObjectReader subclasses fill their read-only properties from string-keyed raw data, each
 * inside SetRawDataCopy after calling the base version.
 */
using System.Collections.Generic;

public class MainMenuScreen : ObjectReader
{
    public MainMenuScreen()
    {
        
    }
    public MainMenuScreen(object rawData) : base(rawData)
    {
        
    }
    public string Title { get; private set; }
    public uint MenuId { get; private set; }
    public List<ApiDataRecord> ItemList { get; private set; }

    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);

        Title = GetValue<string>("message");
        // The id is not a top-level key; it sits inside the nested "dailyMission" object, which is
        // wrapped in its own ObjectReader to read it.
        MenuId = new ObjectReader(GetValue<object>("dailyMission")).GetValue<uint>("mst_daily_mission_id");
        ItemList = GetObjectList<ApiDataRecord>("dailyMissionDetailList", null);
    }
}

public class MissionPanel : ObjectReader
{
    public int MissionType { get; private set; }
    public int ReceivableCount { get; private set; }
    
    public MissionPanel(object rawData) : base(rawData)
    {
        
    }
    public MissionPanel()
    {
        
    }
    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        // Both values are reread on every call, so passing new raw data replaces the earlier
        // values.
        MissionType = GetValue<int>("missionType");
        ReceivableCount = GetValue<int>("receivableCount");
    }
}
