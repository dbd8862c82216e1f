/*
 * Builds raid boss settings from deserialized JSON records and keeps them in a table keyed by boss
 * id. LoadRecords parses a JSON array and, for each element, calls the data constructor and stores
 * the result in Records. That constructor copies every column into a read-only property, and the
 * getter methods return those stored values, with several pairs returning the same field.
 */
using System.Collections.Generic;

public class RaidBossMaster : MasterDataTable<RaidBossMaster>
{
	public uint RaidBossId { get; private set; }

	public string Name { get; private set; }

	public string Description { get; private set; }

	public string Guide { get; private set; }

	public int MinLevel { get; private set; }

	public int MaxLevel { get; private set; }

	public uint TimeLimit { get; private set; }

	public int GrowthType { get; private set; }

	public int AtkType { get; private set; }

	public int Hp { get; private set; }

	public int Speed { get; private set; }

	public int Attack { get; private set; }

	public int Defense { get; private set; }

	public int HpMax { get; private set; }

	public int SpeedMax { get; private set; }

	public int AttackMax { get; private set; }

	public int DefenseMax { get; private set; }

	public uint EnemySkillId { get; private set; }

	public float EnemySkillPosition { get; private set; }

	public string Image { get; private set; }

	public RaidBossMaster(object data)
	{
		// Raw data has to be set first, because each GetRawValue call below reads its column from
		// it.
		SetRawData(data);
		RaidBossId = GetRawValue<uint>("mst_raid_boss_id");
		Name = GetRawValue<string>("raid_boss_name");
		Description = GetRawValue<string>("description");
		Guide = GetRawValue<string>("guide");
		MinLevel = GetRawValue<int>("min_level");
		MaxLevel = GetRawValue<int>("max_level");
		TimeLimit = GetRawValue<uint>("time_limit");
		GrowthType = GetRawValue<int>("growth_type");
		AtkType = GetRawValue<int>("atk_type");
		Hp = GetRawValue<int>("hp");
		Speed = GetRawValue<int>("spd");
		Attack = GetRawValue<int>("atk");
		Defense = GetRawValue<int>("def");
		HpMax = GetRawValue<int>("hp_max");
		SpeedMax = GetRawValue<int>("spd_max");
		AttackMax = GetRawValue<int>("atk_max");
		DefenseMax = GetRawValue<int>("def_max");
		EnemySkillId = GetRawValue<uint>("mst_enemy_skill_id");
		EnemySkillPosition = GetRawValue<float>("enemy_skill_position");
		Image = GetRawValue<string>("raid_boss_image");
	}

	/// <summary>
	/// Leaves every property at its default, so numbers are zero and strings are null.
	/// </summary>
	public RaidBossMaster()
	{
	}

	public uint GetRaidBossId()
	{
		return RaidBossId;
	}

	public string GetName()
	{
		return Name;
	}

	public string ReadName()
	{
		return Name;
	}

	public int GetMinLevel()
	{
		return MinLevel;
	}

	public int GetGrowthType()
	{
		return GrowthType;
	}

	public int GetHp()
	{
		return Hp;
	}

	public int GetHpMax()
	{
		return HpMax;
	}

	public int GetSpeedMax()
	{
		return SpeedMax;
	}

	public int GetDefenseMax()
	{
		return DefenseMax;
	}

	public uint GetEnemySkillId()
	{
		return EnemySkillId;
	}

	public uint ReadEnemySkillId()
	{
		return EnemySkillId;
	}

	public float GetEnemySkillPosition()
	{
		return EnemySkillPosition;
	}

	public float ReadSkillPosition()
	{
		return EnemySkillPosition;
	}

	public float PeekSkillPosition()
	{
		return EnemySkillPosition;
	}

	protected override string BuildFileKey(string fileName)
	{
		// Puts the table under the enemy folder, so a file name "raid_boss" becomes the key
		// "enemy/raid_boss".
		return "enemy/" + fileName;
	}

	protected override bool LoadRecords(string json)
	{
		// The JSON is expected to be a top-level array, with one element per boss.
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object record = list[i];
			RaidBossMaster raidBoss = new RaidBossMaster(record);
			// The key is the id in decimal text, so boss id 1203 is stored under "1203".
			Records.Add(raidBoss.RaidBossId.ToString(), raidBoss);
		}
		// Returns true whenever the loop runs through every element.
		return true;
	}
}
