/*
 * Holds one record made of two unsigned ids and a text value, filled from a raw data object passed
 * to the ObjectReader base. Every loader, including the SetRawDataCopy override, first hands the
 * data to one of three base methods and then reads three keys through GetValue, storing one value
 * in each field. Every loader writes all three fields, so a record holds only what the last loader
 * called on it read. The many getters, the private setters and the three properties all read or
 * write the same three fields.
 */
using System;

public class MasterDataRecord : ObjectReader
{
	/// <summary>
	/// Written by the PrimaryId setter, by SetPrimaryIdA through SetPrimaryIdL, and by every
	/// loader; it stays 0 until one of them runs.
	/// </summary>
	private uint primaryId;

	/// <summary>
	/// Stays null on a parameterless instance until a loader stores the string GetValue returns for
	/// its text key.
	/// </summary>
	private string text;

	/// <summary>
	/// Written by the SecondaryId setter, by SetSecondaryIdA through SetSecondaryIdI, and by every
	/// loader; it stays 0 until one of them runs.
	/// </summary>
	private uint secondaryId;

	/// <summary>
	/// GetPrimaryIdA through GetPrimaryIdI and the PrimaryId property all return this one field, so
	/// any of them gives a caller the same value.
	/// </summary>
	public uint GetPrimaryIdA()
	{
		return primaryId;
	}

	public uint GetPrimaryIdB()
	{
		return primaryId;
	}

	public uint GetPrimaryIdC()
	{
		return primaryId;
	}

	public uint GetPrimaryIdD()
	{
		return primaryId;
	}

	public uint GetPrimaryIdE()
	{
		return primaryId;
	}

	public uint GetPrimaryIdF()
	{
		return primaryId;
	}

	public uint GetPrimaryIdG()
	{
		return primaryId;
	}

	public uint GetPrimaryIdH()
	{
		return primaryId;
	}

	public uint GetPrimaryIdI()
	{
		return primaryId;
	}

	/// <summary>
	/// GetSecondaryIdA through GetSecondaryIdQ and the SecondaryId property all return the same
	/// field and are interchangeable.
	/// </summary>
	public uint GetSecondaryIdA()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdB()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdC()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdD()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdE()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdF()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdG()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdH()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdI()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdJ()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdK()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdL()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdM()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdN()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdO()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdP()
	{
		return secondaryId;
	}

	public uint GetSecondaryIdQ()
	{
		return secondaryId;
	}

	/// <summary>
	/// GetTextA through GetTextN and the Text property return the same reference, which is null
	/// before any loader has run.
	/// </summary>
	public string GetTextA()
	{
		return text;
	}

	public string GetTextB()
	{
		return text;
	}

	public string GetTextC()
	{
		return text;
	}

	public string GetTextD()
	{
		return text;
	}

	public string GetTextE()
	{
		return text;
	}

	public string GetTextF()
	{
		return text;
	}

	public string GetTextG()
	{
		return text;
	}

	public string GetTextH()
	{
		return text;
	}

	public string GetTextI()
	{
		return text;
	}

	public string GetTextJ()
	{
		return text;
	}

	public string GetTextK()
	{
		return text;
	}

	public string GetTextL()
	{
		return text;
	}

	public string GetTextM()
	{
		return text;
	}

	public string GetTextN()
	{
		return text;
	}

	/// <summary>
	/// These twelve private setters and the PrimaryId setter all overwrite one field, so the setter
	/// a loader picks does not change the stored value.
	/// </summary>
	private void SetPrimaryIdA(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdB(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdC(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdD(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdE(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdF(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdG(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdH(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdI(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdJ(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdK(uint value)
	{
		primaryId = value;
	}

	private void SetPrimaryIdL(uint value)
	{
		primaryId = value;
	}

	/// <summary>
	/// All nine SetSecondaryId methods and the SecondaryId setter write the same field.
	/// </summary>
	private void SetSecondaryIdA(uint value)
	{
		secondaryId = value;
	}

	private void SetSecondaryIdB(uint value)
	{
		secondaryId = value;
	}

	private void SetSecondaryIdC(uint value)
	{
		secondaryId = value;
	}

	private void SetSecondaryIdD(uint value)
	{
		secondaryId = value;
	}

	private void SetSecondaryIdE(uint value)
	{
		secondaryId = value;
	}

	private void SetSecondaryIdF(uint value)
	{
		secondaryId = value;
	}

	private void SetSecondaryIdG(uint value)
	{
		secondaryId = value;
	}

	private void SetSecondaryIdH(uint value)
	{
		secondaryId = value;
	}

	private void SetSecondaryIdI(uint value)
	{
		secondaryId = value;
	}

	/// <summary>
	/// All five SetText methods and the Text setter replace the same reference.
	/// </summary>
	private void SetTextA(string value)
	{
		text = value;
	}

	private void SetTextB(string value)
	{
		text = value;
	}

	private void SetTextC(string value)
	{
		text = value;
	}

	private void SetTextD(string value)
	{
		text = value;
	}

	private void SetTextE(string value)
	{
		text = value;
	}

	/// <summary>
	/// Outside code can only read this property; the private setter is used by this class's
	/// loaders.
	/// </summary>
	public string Text
	{
		get
		{
			return text;
		}
		private set
		{
			text = value;
		}
	}

	public uint SecondaryId
	{
		get
		{
			return secondaryId;
		}
		private set
		{
			secondaryId = value;
		}
	}

	public uint PrimaryId
	{
		get
		{
			return primaryId;
		}
		private set
		{
			primaryId = value;
		}
	}

	/// <summary>
	/// Passes data to the base constructor; this body assigns none of the three fields itself.
	/// </summary>
	public MasterDataRecord(object data)
		: base(data)
	{
	}

	/// <summary>
	/// Leaves both ids at 0 and text at null until a loader is called.
	/// </summary>
	public MasterDataRecord()
	{
	}

	/// <summary>
	/// Example: after ReadFieldsK and then ReadFieldsO on one instance, PrimaryId holds the
	/// "leftBtnUrl" value, because ReadFieldsO overwrites the "userPoint" value.
	/// </summary>
	public virtual void ReadFieldsK(object data)
	{
		// In every loader the base call comes before the three lookups. Loaders differ only in
		// which of SetRawData, SetRawDataAlt or SetRawDataCopy they call and in the keys they
		// read.
		base.SetRawData(data);
		PrimaryId = GetValue<uint>("userPoint");
		SetTextE(GetValue<string>("achieve_id"));
		SetSecondaryIdF(GetValue<uint>("- "));
	}

	public virtual void ReadFieldsO(object data)
	{
		base.SetRawData(data);
		SetPrimaryIdI(GetValue<uint>("leftBtnUrl"));
		SetTextC(GetValue<string>("senbura_token.sav"));
		SetSecondaryIdG(GetValue<uint>("cardSelectBase"));
	}

	public virtual void ReadFieldsP(object data)
	{
		base.SetRawDataAlt(data);
		SetPrimaryIdH(GetValue<uint>("sumPoint"));
		SetTextD(GetValue<string>("necessary_personal"));
		SetSecondaryIdA(GetValue<uint>("description"));
	}

	public virtual void ReadFieldsN(object data)
	{
		base.SetRawDataAlt(data);
		SetPrimaryIdB(GetValue<uint>("enemyUserName"));
		SetTextB(GetValue<string>("enemy_name"));
		SecondaryId = GetValue<uint>("No Unit Type");
	}

	public virtual void ReadFieldsC(object data)
	{
		base.SetRawDataAlt(data);
		SetPrimaryIdF(GetValue<uint>("chara"));
		Text = GetValue<string>("cad_icon_type_{0}");
		SetSecondaryIdH(GetValue<uint>("battle_raidlose_message"));
	}

	/// <summary>
	/// Any call to SetRawDataCopy through this type runs the base handling first and then fills all
	/// three fields from mst_enemy_id, enemy_name and element_id.
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		PrimaryId = GetValue<uint>("mst_enemy_id");
		// ReadFieldsN reads the same "enemy_name" key for the text field.
		Text = GetValue<string>("enemy_name");
		SecondaryId = GetValue<uint>("element_id");
	}

	public virtual void ReadFieldsA(object data)
	{
		// This calls the base SetRawDataCopy directly, not the override above, so the
		// mst_enemy_id, enemy_name and element_id lookups do not run here.
		base.SetRawDataCopy(data);
		SetPrimaryIdH(GetValue<uint>("end"));
		SetTextC(GetValue<string>("presentList"));
		SetSecondaryIdF(GetValue<uint>("areaID"));
	}

	public virtual void ReadFieldsE(object data)
	{
		base.SetRawDataCopy(data);
		// ReadFieldsE stores "areaID" as the primary id, while ReadFieldsA stores the same key as
		// the secondary id.
		SetPrimaryIdK(GetValue<uint>("areaID"));
		Text = GetValue<string>("AlbumCharaSelect");
		SetSecondaryIdB(GetValue<uint>("com_btn_m_gray"));
	}

	public virtual void ReadFieldsI(object data)
	{
		base.SetRawData(data);
		SetPrimaryIdG(GetValue<uint>("mst_unit_skill"));
		SetTextA(GetValue<string>("skinshipPoint4"));
		SetSecondaryIdC(GetValue<uint>("user_max_follower"));
	}

	public virtual void ReadFieldsL(object data)
	{
		base.SetRawDataAlt(data);
		SetPrimaryIdA(GetValue<uint>("openid"));
		SetTextC(GetValue<string>("receipt"));
		SetSecondaryIdA(GetValue<uint>("2"));
	}

	public virtual void ReadFieldsB(object data)
	{
		base.SetRawDataAlt(data);
		SetPrimaryIdE(GetValue<uint>("battle_num"));
		SetTextE(GetValue<string>("option_sns_url_android_line"));
		SetSecondaryIdI(GetValue<uint>("["));
	}

	public virtual void ReadFieldsD(object data)
	{
		base.SetRawData(data);
		SetPrimaryIdJ(GetValue<uint>("gray"));
		Text = GetValue<string>("eventstory_error_story_non");
		SetSecondaryIdH(GetValue<uint>("DebugPrefabs/{0}"));
	}

	public virtual void ReadFieldsJ(object data)
	{
		base.SetRawData(data);
		SetPrimaryIdG(GetValue<uint>("mst_skill"));
		Text = GetValue<string>("story_title");
		SetSecondaryIdA(GetValue<uint>("status_lvl2"));
	}

	public virtual void ReadFieldsM(object data)
	{
		base.SetRawDataCopy(data);
		SetPrimaryIdL(GetValue<uint>("skill_icon_id"));
		// Here "status_lvl2" is read as a string into the text field, while ReadFieldsJ reads the
		// same key as a uint into the secondary id.
		SetTextD(GetValue<string>("status_lvl2"));
		SetSecondaryIdE(GetValue<uint>("info_time"));
	}

	public virtual void ReadFieldsF(object data)
	{
		base.SetRawDataCopy(data);
		SetPrimaryIdC(GetValue<uint>("evolution_state"));
		SetTextA(GetValue<string>("cardLevel"));
		// This loader uses the SecondaryId property setter where most loaders use a SetSecondaryId
		// method; either one writes the same field.
		SecondaryId = GetValue<uint>("keyImageName");
	}

	public virtual void ReadFieldsG(object data)
	{
		base.SetRawData(data);
		SetPrimaryIdD(GetValue<uint>("カードデータがありません！\nMasterId : "));
		SetTextC(GetValue<string>("mst_main_story_id"));
		SetSecondaryIdH(GetValue<uint>("com_btn_m_off_red"));
	}

	public virtual void ReadFieldsH(object data)
	{
		// Goes through SetRawDataAlt, the same base call used by ReadFieldsP, ReadFieldsN,
		// ReadFieldsC, ReadFieldsL and ReadFieldsB.
		base.SetRawDataAlt(data);
		SetPrimaryIdE(GetValue<uint>("file:///"));
		SetTextC(GetValue<string>("skill_condition1"));
		SetSecondaryIdD(GetValue<uint>("back_menu"));
	}
}
