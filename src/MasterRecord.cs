/*
 * Turns one raw record, read through the ObjectReader base, into typed banner fields that outside
 * code can read but not set. SetRawDataCopy hands the data to the base, then pulls each field by
 * its key name. The start and end times are optional and are left at default(DateTime), which
 * equals DateTime.MinValue, when their key is missing.
 */
using System;
using System.Diagnostics;

public class MasterRecord : ObjectReader
{
    /// <summary>
    /// BOTTOM is 1 and TOP follows as 2, so 0 is not a named member and a default ScreenAnchor
    /// matches neither.
    /// </summary>
    public enum ScreenAnchor
    {
        BOTTOM = 1,
        TOP
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint _bannerId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _bannerType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _sortNo;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _imagePath;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _linkUrl;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DateTime _startTime;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DateTime _endTime;

    public DateTime StartTime
    {
        get
        {
            return _startTime;
        }
        private set
        {
            _startTime = value;
        }
    }

    public override void SetRawDataCopy(object data)
    {
        // The base gets the data first, and the reads below go through its GetValue and HasKey.
        base.SetRawDataCopy(data);
        BannerId = GetValue<uint>("mst_banner_id");
        BannerType = GetValue<int>("banner_type");
        SortNo = GetValue<int>("sort_no");
        ImagePath = GetValue<string>("image_path");
        LinkUrl = GetValue<string>("link_url");
        // Checking the key first lets a record without a start time load. Such a record gets
        // default(DateTime) rather than keeping a value from an earlier call.
        if (HasKey("start_datetime"))
        {
            StartTime = GetValue<DateTime>("start_datetime");
        }
        else
        {
            StartTime = default(DateTime);
        }
        // End time follows the same rule, so a missing key gives default(DateTime), not an old
        // value.
        if (HasKey("end_datetime"))
        {
            EndTime = GetValue<DateTime>("end_datetime");
        }
        else
        {
            EndTime = default(DateTime);
        }
    }

    public MasterRecord(object data) : base(data)
    {
    }

    public uint BannerId
    {
        get
        {
            return _bannerId;
        }
        private set
        {
            _bannerId = value;
        }
    }

    public int SortNo
    {
        get
        {
            return _sortNo;
        }
        private set
        {
            _sortNo = value;
        }
    }

    public string ImagePath
    {
        get
        {
            return _imagePath;
        }
        private set
        {
            _imagePath = value;
        }
    }

    public int BannerType
    {
        get
        {
            return _bannerType;
        }
        private set
        {
            _bannerType = value;
        }
    }

    public DateTime EndTime
    {
        get
        {
            return _endTime;
        }
        private set
        {
            _endTime = value;
        }
    }

    public string LinkUrl
    {
        get
        {
            return _linkUrl;
        }
        private set
        {
            _linkUrl = value;
        }
    }

    public MasterRecord()
    {
    }
}
