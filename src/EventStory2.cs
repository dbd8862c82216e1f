/*
 * Holds one event story record, filled from raw data: SetRawDataCopy hands the data to the base
 * reader, then sets each property from its keyed value. Properties have private setters, so that
 * method is the only place in this class that fills them.
 */
using UnityEngine;
public class EventStory2 : ObjectReader {
    public string StorySubTitle { get; private set; }
    public EventStory2() {
    }
    public uint MstEventStoryId { get; private set; }
    public uint StoryId { get; private set; }
    public string EventTime { get; private set; }
    public override void SetRawDataCopy(object rawData) {
        // Called before the reads below, each of which goes through the base class's GetValue.
        base.SetRawDataCopy(rawData);
        MstEventStoryId = this.GetValue<uint>("mst_event_story_id");
        EventDesc = this.GetValue<string>("event_desc");
        StoryId = this.GetValue<uint>("story_id");
        BackgroundImage = this.GetValue<string>("background_image");
        ListImage = this.GetValue<string>("list_image");
        StoryTitle = this.GetValue<string>("story_title");
        StorySubTitle = this.GetValue<string>("story_sub_title");
        StartTime = this.GetValue<System.DateTime>("start_time");
        EndTime = this.GetValue<System.DateTime>("end_time");
        // This is the only field read through ReadFlagSecond rather than GetValue.
        IsNew = ReadFlagSecond("new_flg");
        EventTime = this.GetValue<string>("event_time");
    }
    public string ListImage { get; private set; }
    /// <summary>
    /// Passes rawData straight to the base constructor and sets no properties itself.
    /// </summary>
    public EventStory2(object rawData) : base(rawData) {
    }
    public System.DateTime StartTime { get; private set; }
    public string EventDesc { get; private set; }
    public string StoryTitle { get; private set; }
    public bool IsNew { get; private set; }
    public string BackgroundImage { get; private set; }
    public System.DateTime EndTime { get; private set; }
}
