/*
 * Holds one row of character message master data and loads a JSON array of such rows into the
 * inherited Records table, keyed by the message id as a decimal string. A row is built from one
 * deserialized JSON object by reading nine named fields. All property setters are private, so a
 * row's values are fixed once a constructor finishes. The loader variants differ only in which id
 * accessor builds the key, whether they start at index 0 or 1, and whether they return true or
 * false. The string helpers only concatenate a fixed prefix with the given name.
 */
using MiniJSON;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class CharaMessage : MasterDataTable<CharaMessage>
{
	public CharaMessage()
	{
		// Every id and number starts at zero and both strings start empty rather than null. Both
		// times start at default(DateTime), which is DateTime.MinValue.
		this.MessageId = 0U;
		this.CharaId = 0U;
		this.CardId = 0U;
		this.MessageType = 0;
		this.MessageText = string.Empty;
		this.VoiceFileName = string.Empty;
		this.Weight = 0;
		this.StartTime = default(DateTime);
		this.EndTime = default(DateTime);
	}

	public CharaMessage(object data)
	{
		// SetRawData runs before the field reads below. Each field then comes from one key of the
		// row; for example, chara_message_weight becomes Weight.
		this.SetRawData(data);
		this.MessageId = GetRawValue<uint>("mst_chara_message_id");
		this.CharaId = GetRawValue<uint>("mst_chara_id");
		this.CardId = GetRawValue<uint>("mst_card_id");
		this.MessageType = GetRawValue<int>("chara_message_type");
		this.MessageText = GetRawValue<string>("chara_message");
		this.VoiceFileName = GetRawValue<string>("chara_voice_file_name");
		this.Weight = GetRawValue<int>("chara_message_weight");
		this.StartTime = GetRawValue<DateTime>("message_start_time");
		this.EndTime = GetRawValue<DateTime>("message_end_time");
	}

	protected override string BuildFileKey(string name)
	{
		// For example, "x" becomes "card/x".
		return "card/" + name;
	}

	protected virtual string FormatPath(string name)
	{
		// The placeholders stay unfilled here: "abc" becomes "{0}/{1}abc".
		return "{0}/{1}" + name;
	}

	protected virtual string BattleEffectPath(string name)
	{
		// "abc" becomes "ef_battle_atk_{0}{1}abc", with the placeholders left as they are.
		return "ef_battle_atk_{0}{1}" + name;
	}

	protected virtual string AppVersionKey(string name)
	{
		return "appVersion" + name;
	}

	protected virtual string EvolutionScriptPath(string name)
	{
		return "evolution_script" + name;
	}

	protected virtual string DeckFlagKey(string name)
	{
		return "deckFlg" + name;
	}

	protected override bool LoadRecords(string json)
	{
		// If the JSON is not an array, the as-cast gives null and list.Count throws a
		// NullReferenceException.
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object item = list[i];
			CharaMessage message = new CharaMessage(item);
			// The key is the id's decimal text, so id 1203 is stored under "1203".
			Records.Add(message.MessageId.ToString(), message);
		}
		return true;
	}

	protected virtual bool LoadRecordsWithIdKeys(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object item = list[i];
			CharaMessage message = new CharaMessage(item);
			Records.Add(message.QueryMessageId().ToString(), message);
		}
		return true;
	}

	protected virtual bool LoadRecordsFromSecondAlt(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		// Starting at 1 skips the first element, so an array with one element adds nothing.
		int i = 1;
		while (i < list.Count)
		{
			object item = list[i];
			CharaMessage message = new CharaMessage(item);
			// QueryMessageId returns the same field as MessageId, so keys match those built by
			// LoadRecords.
			Records.Add(message.QueryMessageId().ToString(), message);
			i++;
		}
		return true;
	}

	protected virtual bool LoadRecordsAscending(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object item = list[i];
			CharaMessage message = new CharaMessage(item);
			Records.Add(message.ReadMessageId().ToString(), message);
		}
		return true;
	}

	protected virtual bool LoadRecordsFromSecond(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		int i = 1;
		while (i < list.Count)
		{
			object item = list[i];
			CharaMessage message = new CharaMessage(item);
			Records.Add(message.ReadMessageId().ToString(), message);
			i++;
		}
		// This returns false even when records were added, unlike LoadRecords.
		return false;
	}

	protected virtual bool LoadRecordsFromStart(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object item = list[i];
			CharaMessage message = new CharaMessage(item);
			Records.Add(message.ReadMessageId().ToString(), message);
		}
		// Like LoadRecords, this reads from index 0, but it returns false.
		return false;
	}

	public uint MessageId
	{
		get
		{
			return this.messageId;
		}
		private set
		{
			this.messageId = value;
		}
	}

	/// <summary>
	/// This returns the same field as MessageId. The other Get, Read, Fetch, Query and Lookup
	/// methods below likewise each return one backing field unchanged.
	/// </summary>
	public uint ReadMessageId()
	{
		return this.messageId;
	}

	public uint FetchMessageId()
	{
		return this.messageId;
	}

	public uint CharaId
	{
		get
		{
			return this.charaId;
		}
		private set
		{
			this.charaId = value;
		}
	}

	public uint GetCharaId()
	{
		return this.charaId;
	}

	public uint FetchCharaId()
	{
		return this.charaId;
	}

	public uint ReadCharaId()
	{
		return this.charaId;
	}

	public uint LookupCharaId()
	{
		return this.charaId;
	}

	public uint QueryCharaId()
	{
		return this.charaId;
	}

	public uint CardId
	{
		get
		{
			return this.cardId;
		}
		private set
		{
			this.cardId = value;
		}
	}

	public uint GetCardId()
	{
		return this.cardId;
	}

	public uint ReadCardId()
	{
		return this.cardId;
	}

	public uint GetMessageId()
	{
		return this.messageId;
	}

	public int MessageType
	{
		get
		{
			return this.messageType;
		}
		private set
		{
			this.messageType = value;
		}
	}

	public uint FetchCardId()
	{
		return this.cardId;
	}

	public string MessageText
	{
		get
		{
			return this.messageText;
		}
		private set
		{
			this.messageText = value;
		}
	}

	public int ReadMessageType()
	{
		return this.messageType;
	}

	/// <summary>
	/// LoadText only returns the stored message text and does no loading.
	/// </summary>
	public string LoadText()
	{
		return this.messageText;
	}

	public int GetWeight()
	{
		return this.weight;
	}

	public string LookupMessageText()
	{
		return this.messageText;
	}

	public string GetMessageText()
	{
		return this.messageText;
	}

	public string ReadText()
	{
		return this.messageText;
	}

	public string FetchMessageText()
	{
		return this.messageText;
	}

	public string QueryMessageText()
	{
		return this.messageText;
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

	/// <summary>
	/// Weight is read from chara_message_weight as an int. It is zero when the row was built with
	/// the parameterless constructor.
	/// </summary>
	public int Weight
	{
		get
		{
			return this.weight;
		}
		private set
		{
			this.weight = value;
		}
	}

	public int FetchMessageType()
	{
		return this.messageType;
	}

	public int FetchWeight()
	{
		return this.weight;
	}

	public int ReadWeight()
	{
		return this.weight;
	}

	public int GetMessageType()
	{
		return this.messageType;
	}

	public int QueryWeight()
	{
		return this.weight;
	}

	public int QueryMessageType()
	{
		return this.messageType;
	}

	public uint QueryMessageId()
	{
		return this.messageId;
	}

	public string FetchText()
	{
		return this.messageText;
	}

	public string ReadMessageText()
	{
		return this.messageText;
	}

	public string GetVoiceFileName()
	{
		return this.voiceFileName;
	}

	public string ReadVoiceFileName()
	{
		return this.voiceFileName;
	}

	public string FetchVoiceFileName()
	{
		return this.voiceFileName;
	}

	/// <summary>
	/// StartTime is read from message_start_time; nothing in this class compares it with EndTime.
	/// </summary>
	public DateTime StartTime
	{
		get
		{
			return this.startTime;
		}
		private set
		{
			this.startTime = value;
		}
	}

	public DateTime GetStartTime()
	{
		return this.startTime;
	}

	public DateTime QueryStartTime()
	{
		return this.startTime;
	}

	public DateTime ReadStartTime()
	{
		return this.startTime;
	}

	public DateTime FetchStartTime()
	{
		return this.startTime;
	}

	public DateTime EndTime
	{
		get
		{
			return this.endTime;
		}
		private set
		{
			this.endTime = value;
		}
	}

	/// <summary>
	/// Apart from the EndTime property, GetEndTime is the only way to read the end time.
	/// </summary>
	public DateTime GetEndTime()
	{
		return this.endTime;
	}

	/// <summary>
	/// DebuggerBrowsableState.Never hides these backing fields from debugger variable windows, so
	/// only the properties show there.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint messageId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint charaId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint cardId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int messageType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string messageText;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string voiceFileName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int weight;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DateTime startTime;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DateTime endTime;

	/// <summary>
	/// Members without a value take the previous value plus one: EVOLUTION is 2, BATTLE_HEAL_THANK
	/// is 14 and TITLE_CALL is 15.
	/// </summary>
	public enum MessageTrigger : int
	{
		GACHA = 1,
		EVOLUTION,
		BATTLE_HEAL_REQUEST = 13,
		BATTLE_HEAL_THANK,
		TITLE_CALL
	}
}
