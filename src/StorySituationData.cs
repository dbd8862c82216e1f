/*
 * Two readers turn a reply object into typed properties. ResultDataLoader reads a name, a level
 * and a deck list. BattleDataLoader builds a DataRecord for the opponent and reads the battle
 * state. Each override runs the base method first and then returns early when its key field is
 * missing.
 */
using System.Collections.Generic;

public class ResultDataLoader : ObjectReader
{
	/// <summary>Name read from the reply</summary>
	public string Text { get; private set; }

	/// <summary>Level read from the reply</summary>
	public uint FollowerCount { get; private set; }

	/// <summary>Deck list read from the reply</summary>
	public List<ResponseModel> ItemList;

	public ResultDataLoader()
	{
	}

	public ResultDataLoader(object json) : base(json)
	{
	}

	public override void SetRawDataCopy(object json)
	{
		base.SetRawDataCopy(json);
		// Without "name" the reply is skipped, and Text, FollowerCount and ItemList keep their
		// earlier values, which are null or zero on a fresh loader.
		if (!HasKey("name"))
		{
			return;
		}
		this.Text = GetValue<string>("name");
		this.FollowerCount = GetValue<uint>("level");
		this.ItemList = GetObjectList<ResponseModel>("deckDataList", null);
	}
}

public class DataRecord
{
	public uint UserId;

	public string UserName;

	public uint Level;

	public ResponseModel Deck;

	public uint ExtraValue;

	public DataRecord()
	{
	}
}

public class BattleDataLoader : ObjectReader
{
	/// <summary>Opponent data</summary>
	public DataRecord Record { get; private set; }

	/// <summary>Battle state</summary>
	public uint BattleState { get; private set; }

	/// <summary>
	/// These properties forward to Record, which stays null until a parse finds "enemyUserID", so
	/// reading them before that throws NullReferenceException.
	/// </summary>
	public uint EnemyUserId
	{
		get { return this.Record.UserId; }
		private set { this.Record.UserId = value; }
	}

	public string EnemyUserName
	{
		get { return this.Record.UserName; }
		private set { this.Record.UserName = value; }
	}

	public uint RecordLevel
	{
		get { return this.Record.Level; }
		private set { this.Record.Level = value; }
	}

	public ResponseModel Deck
	{
		get { return this.Record.Deck; }
		private set { this.Record.Deck = value; }
	}

	public BattleDataLoader()
	{
	}

	public BattleDataLoader(object json) : base(json)
	{
	}

	public override void SetRawDataCopy(object json)
	{
		base.SetRawDataCopy(json);
		if (!HasKey("enemyUserID"))
		{
			return;
		}
		// Record must exist before the forwarding setters below write into it, and each parse
		// replaces the earlier opponent.
		this.Record = new DataRecord();
		this.EnemyUserId = GetValue<uint>("enemyUserID");
		this.EnemyUserName = GetValue<string>("enemyUserName");
		this.RecordLevel = GetValue<uint>("enemyUserLevel");
		// Here "deckDataList" is wrapped as one ResponseModel, whereas ResultDataLoader reads the
		// same key as a list.
		this.Deck = new ResponseModel(GetValue<object>("deckDataList"));
		this.BattleState = GetValue<uint>("battleState");
	}
}
