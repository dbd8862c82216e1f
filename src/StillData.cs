/*
 * Holds one still-image record taken from a raw data object through the ObjectReader base.
 * SetRawDataCopy hands the raw object to the base, then reads each value by its column key with
 * GetValue into a property, and finally trims the file name at its first dot. Every property has a
 * private setter, so outside code can read the values but cannot change them.
 */
using System;
using System.Diagnostics;

public class StillData : ObjectReader
{
    /// <summary>
    /// The numbering starts at 1, so the default value 0 matches no named member.
    /// </summary>
    public enum StillKind
    {
        Story = 1,
        Awakeing = 2,
        Etc = 3,
    }

    /// <summary>
    /// Hiding the backing fields from the debugger means only the properties appear there.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint stillId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private StillKind stillType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string fileName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string title;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint unionId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string scriptName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string voiceId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint mainStoryId;

    public uint MainStoryId
    {
        get
        {
            return mainStoryId;
        }
        private set
        {
            mainStoryId = value;
        }
    }

    public uint UnionId
    {
        get
        {
            return unionId;
        }
        private set
        {
            unionId = value;
        }
    }

    public string VoiceId
    {
        get
        {
            return voiceId;
        }
        private set
        {
            voiceId = value;
        }
    }

    /// <summary>
    /// Passes the raw data straight to the base constructor.
    /// </summary>
    public StillData(object data) : base(data)
    {
    }

    public string Title
    {
        get
        {
            return title;
        }
        private set
        {
            title = value;
        }
    }

    /// <summary>
    /// Calls the base first, then reads each column by its key into the matching property.
    /// </summary>
    public override void SetRawDataCopy(object data)
    {
        base.SetRawDataCopy(data);
        {
            StillId = GetValue<uint>("mst_still_id");
        }
        {
            FileName = GetValue<string>("still_file_name");
        }
        {
            Title = GetValue<string>("still_title");
        }
        {
            UnionId = GetValue<uint>("mst_union_id");
        }
        {
            ScriptName = GetValue<string>("script_name");
        }
        {
            StillType = GetValue<StillKind>("still_type");
        }
        {
            VoiceId = GetValue<string>("story_voice_id");
        }
        {
            MainStoryId = GetValue<uint>("mst_main_story_id");
        }
        // The cut happens at the first dot, so "bg_01.png" becomes "bg_01" and "a.b.png" becomes
        // "a". A name with no dot is left as it is.
        if (FileName.Contains("."))
        {
            FileName = FileName.Substring(0, FileName.IndexOf("."));
        }
    }

    public string ScriptName
    {
        get
        {
            return scriptName;
        }
        private set
        {
            scriptName = value;
        }
    }

    /// <summary>
    /// The fields keep their default values until SetRawDataCopy fills them.
    /// </summary>
    public StillData()
    {
    }

    public string FileName
    {
        get
        {
            return fileName;
        }
        private set
        {
            fileName = value;
        }
    }

    public uint StillId
    {
        get
        {
            return stillId;
        }
        private set
        {
            stillId = value;
        }
    }

    public StillKind StillType
    {
        get
        {
            return stillType;
        }
        private set
        {
            stillType = value;
        }
    }

}
