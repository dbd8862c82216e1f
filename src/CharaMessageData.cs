/*
 * Holds one character message read from a keyed data object: the message text, a voice file name,
 * and two integers named face and form. SetRawDataCopy hands the data to the base reader and then
 * copies the four values into properties with private setters, so that method is the only shown
 * place that changes them. The Get, Read and Fetch methods return the same fields as the matching
 * properties.
 */
using System.Diagnostics;

public class CharaMessageData : ObjectReader
{
    /// <summary>
    /// The backing fields are hidden from debugger variable windows, so only the public properties
    /// show up while debugging.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string charaMessage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string voiceFileName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int face;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int form;

    /// <summary>
    /// Returns the same value as Face, as do ReadFace, FetchFace and FetchFaceId.
    /// </summary>
    public int GetFace()
    {
        return this.face;
    }

    public int ReadFace()
    {
        return this.face;
    }

    public CharaMessageData(object data) : base(data)
    {
    }

    public string CharaMessage
    {
        get
        {
            return this.charaMessage;
        }
        private set
        {
            this.charaMessage = value;
        }
    }

    public string VoiceFileName
    {
        get
        {
            return this.voiceFileName;
        }
        private set
        {
            this.voiceFileName = value;
        }
    }

    public CharaMessageData()
    {
    }

    public string GetCharaMessage()
    {
        return this.charaMessage;
    }

    public int Form
    {
        get
        {
            return this.form;
        }
        private set
        {
            this.form = value;
        }
    }

    public int FetchFace()
    {
        return this.face;
    }

    public int GetForm()
    {
        return this.form;
    }

    public int ReadForm()
    {
        return this.form;
    }

    /// <summary>
    /// Runs the inherited handling of data before any key is read. Every later call overwrites all
    /// four values.
    /// </summary>
    public override void SetRawDataCopy(object data)
    {
        base.SetRawDataCopy(data);
        this.CharaMessage = this.GetValue<string>("charaMessage");
        // The key is "charaVoiceFileName", not the property name, so renaming the property does
        // not change what is read.
        this.VoiceFileName = this.GetValue<string>("charaVoiceFileName");
        this.Face = this.GetValue<int>("face");
        this.Form = this.GetValue<int>("form");
    }

    public int Face
    {
        get
        {
            return this.face;
        }
        private set
        {
            this.face = value;
        }
    }

    public int FetchForm()
    {
        return this.form;
    }

    public int FetchFaceId()
    {
        return this.face;
    }
}
