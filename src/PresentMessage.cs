/*
 * Holds one present entry read from raw data. SetRawDataCopy lets the base class store the data
 * first, then reads each field by key. The ID and reward fields are parsed as unsigned integers,
 * and the message and date texts are copied as they are. An empty date colour is replaced by a
 * default colour string.
 */
using UnityEngine;

public class PresentMessage : ObjectReader
{
    /// <summary>
    /// Used when date_color is null or empty.
    /// </summary>
    private const string DefaultDateColor = "AA630A";

    private uint id;

    private uint rewardType;

    private uint rewardTypeValue;

    private uint rewardCount;

    private string message;

    private string date;

    private string dateColor;

    public uint Id
    {
        get
        {
            return this.id;
        }
        private set
        {
            this.id = value;
        }
    }

    public uint RewardType
    {
        get
        {
            return this.rewardType;
        }
        private set
        {
            this.rewardType = value;
        }
    }

    public uint RewardTypeValue
    {
        get
        {
            return this.rewardTypeValue;
        }
        private set
        {
            this.rewardTypeValue = value;
        }
    }

    public uint RewardCount
    {
        get
        {
            return this.rewardCount;
        }
        private set
        {
            this.rewardCount = value;
        }
    }

    public string Message
    {
        get
        {
            return this.message;
        }
        private set
        {
            this.message = value;
        }
    }

    public string Date
    {
        get
        {
            return this.date;
        }
        private set
        {
            this.date = value;
        }
    }

    public string DateColor
    {
        get
        {
            return this.dateColor;
        }
        private set
        {
            this.dateColor = value;
        }
    }

    public PresentMessage()
    {
    }

    public PresentMessage(object data) : base(data)
    {
    }

    public override void SetRawDataCopy(object data)
    {
        base.SetRawDataCopy(data);
        // uint.Parse throws on null, non-numeric, negative or too-large text (above
        // uint.MaxValue), so one bad field stops the method and leaves the fields already set by
        // earlier lines in place.
        this.Id = uint.Parse(this.GetValue<string>("ID"));
        this.RewardType = uint.Parse(this.GetValue<string>("rewardType"));
        this.RewardTypeValue = uint.Parse(this.GetValue<string>("rewardTypeValue"));
        this.RewardCount = uint.Parse(this.GetValue<string>("rewardCount"));
        // These three strings are copied without parsing or checks.
        this.Message = this.GetValue<string>("message");
        this.Date = this.GetValue<string>("date");
        this.DateColor = this.GetValue<string>("date_color");
        // Both null and "" fall back to DefaultDateColor, while any other string, even whitespace,
        // is kept unchanged.
        if (string.IsNullOrEmpty(this.DateColor))
        {
            this.DateColor = DefaultDateColor;
        }
    }
}
