/*
 * Two record types turn raw data into typed, read-only values: an event notice with its kind,
 * image names, text and a list of cards, where each card carries an id and a voice name. Each type
 * fills its properties in SetRawDataCopy, which calls the base method first and then reads each
 * key with GetValue or GetObjectList. The setters are private, so these properties change only
 * through that method.
 */
using System.Collections.Generic;

public class EventNoticeData : ObjectReader
{
	/// <summary>
	/// Its members take the default numbering, so None is the enum's zero value.
	/// </summary>
	public enum NoticeKind
	{
		None,
		Raid,
		Support,
		Gacha
	}

	private uint _mstEventNoticeID;

	private NoticeKind _eventNoticeType;

	private string _keyImageName;

	private string _bgImageName;

	private string _eventText;

	private List<CardData3> _cardList;

	public uint NoticeId
	{
		get
		{
			return this._mstEventNoticeID;
		}
		private set
		{
			this._mstEventNoticeID = value;
		}
	}

	public NoticeKind NoticeType
	{
		get
		{
			return this._eventNoticeType;
		}
		private set
		{
			this._eventNoticeType = value;
		}
	}

	public string KeyImageName
	{
		get
		{
			return this._keyImageName;
		}
		private set
		{
			this._keyImageName = value;
		}
	}

	public string BgImageName
	{
		get
		{
			return this._bgImageName;
		}
		private set
		{
			this._bgImageName = value;
		}
	}

	public string EventText
	{
		get
		{
			return this._eventText;
		}
		private set
		{
			this._eventText = value;
		}
	}

	public List<CardData3> CardList
	{
		get
		{
			return this._cardList;
		}
		private set
		{
			this._cardList = value;
		}
	}

	public EventNoticeData()
	{
	}

	public EventNoticeData(object data)
		: base(data)
	{
	}

	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		NoticeId = GetValue<uint>("mstEventNoticeID");
		NoticeType = GetValue<NoticeKind>("eventNoticeType");
		KeyImageName = GetValue<string>("keyImageName");
		BgImageName = GetValue<string>("bgImageName");
		EventText = GetValue<string>("eventText");
		// Each card entry is read through CardData3, so the cardList entries need its snake_case
		// keys.
		CardList = GetObjectList<CardData3>("cardList", null);
	}
}
public class CardData3 : ObjectReader
{
	private uint _mstCardID;

	private string _voiceName;

	public uint CardId
	{
		get
		{
			return this._mstCardID;
		}
		private set
		{
			this._mstCardID = value;
		}
	}

	public string VoiceName
	{
		get
		{
			return this._voiceName;
		}
		private set
		{
			this._voiceName = value;
		}
	}

	public CardData3()
	{
	}

	public CardData3(object data)
		: base(data)
	{
	}

	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		// These keys use snake_case while the notice keys use camelCase, so each name must match
		// the source data exactly.
		CardId = GetValue<uint>("mst_card_id");
		VoiceName = GetValue<string>("voice_name");
	}
}
