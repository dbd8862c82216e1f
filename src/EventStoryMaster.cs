using System.Collections.Generic;
using MiniJSON;

public class EventStoryMaster : MasterDataTable<EventStoryMaster> {
    protected override bool LoadRecords(string jsonText) {
        List<object> jsonList = Json.Deserialize(jsonText) as List<object>;
        for(int i = 0;  i < jsonList.Count; ++i) {
            object json = jsonList [i];
            EventStoryMaster dc = new EventStoryMaster (json);

            // Each record is keyed by its id in decimal text, so an id of 12 is stored under "12".
            Records.Add (dc.EventStoryId.ToString(), dc);

        }

        return true;
    }

    protected override string BuildFileKey(string name) {
            // Story files sit under a "story/" prefix, so "event01" becomes "story/event01".
            return "story/" + name;
    }

    protected virtual string BuildEndDatetimeKey(string name) {
        // The name is appended with no separator, so "x" gives "view_end_datetimex".
        return "view_end_datetime" + name;
    }

    public uint EventStoryId { get; private set; }
    public int StoryTypeId { get; private set; }
    public uint EventId { get; private set; }
    public string EventName { get; private set; }
    public uint SceneId{ get; private set; }
    public string StoryTitle { get; private set; }
    public bool StartFlag{ get; private set; }
    public bool EndFlag{ get; private set; }
    public List<string> AppearArmys { get; private set; }
    public List<string> AppearPersons { get; private set; }
    public string StoryScriptName { get; private set; }

    public EventStoryMaster () {
    }

    public EventStoryMaster(object rawData) {
        // Raw data is set first so that the GetRawValue reads below take their values from this
        // record.
        SetRawData (rawData);

        // Both lists are created empty before they are filled, so they are never null after this
        // constructor.
        this.AppearArmys = new List<string> ();
        this.AppearPersons = new List<string> ();

        EventStoryId = GetRawValue<uint> ("mst_event_story_id");
        StoryTypeId = GetRawValue<int> ("mst_story_type_id");
        EventId = GetRawValue<uint> ("event_id");
        EventName = GetRawValue<string> ("event_name");
        SceneId = GetRawValue<uint> ("scene_id");
        StoryTitle = GetRawValue<string> ("story_title");
        StartFlag = GetRawValue<bool> ("start_flag");
        EndFlag = GetRawValue<bool> ("end_flag");

        // Comma-separated names become separate entries, so "a,b" adds two; an empty string still
        // adds one empty entry.
        this.AppearArmys.AddRange(GetRawValue<string> ("Appear_armys").Split (','));
        this.AppearPersons.AddRange(GetRawValue<string> ("Appear_persons").Split (','));

        StoryScriptName = GetRawValue<string> ("story_script_name");
    }


}
