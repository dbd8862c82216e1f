/*
 * Fills a unit card entry from raw data by storing it through the base class, copying its id and
 * health fields, and then resolving master records. The card record is looked up by card id, and
 * the character record by that card's character id, so the two lookups must run in this order.
 */
using UnityEngine;

public class UnitCardRecord : ObjectReader
{
	private uint userCardId;

	private uint cardId;

	private int hp;

	private int maxHp;

	private CardData cardType;

	private CharaRecord unitInfo;

	public uint UserCardId
	{
		get
		{
			return userCardId;
		}
		set
		{
			userCardId = value;
		}
	}

	public uint CardId
	{
		get
		{
			return cardId;
		}
		set
		{
			cardId = value;
		}
	}

	public int Hp
	{
		get
		{
			return hp;
		}
		set
		{
			hp = value;
		}
	}

	public int MaxHp
	{
		get
		{
			return maxHp;
		}
		set
		{
			maxHp = value;
		}
	}

	public CardData CardType
	{
		get
		{
			return cardType;
		}
		set
		{
			cardType = value;
		}
	}

	public CharaRecord UnitInfo
	{
		get
		{
			return unitInfo;
		}
		set
		{
			unitInfo = value;
		}
	}

	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		// user_card_id is read only when the key is present; otherwise UserCardId keeps its
		// earlier value, which is 0 on a new object.
		if (HasKey("user_card_id"))
		{
			UserCardId = this.GetValue<uint>("user_card_id");
		}
		CardId = this.GetValue<uint>("mst_card_id");
		Hp = this.GetValue<int>("hp");
		MaxHp = this.GetValue<int>("max_hp");
		// The master tables are keyed by strings, so the numeric id is converted first; for
		// example, a card id of 1203 looks up "1203".
		CardType = MasterDataTable<CardData>.GetRecord(CardId.ToString());
		// This depends on CardType from the line above; if no card record was found, reading
		// CharaId throws NullReferenceException.
		UnitInfo = MasterDataTable<CharaRecord>.GetRecord(CardType.CharaId.ToString());
	}

	public UnitCardRecord()
	{
	}

	public UnitCardRecord(object data)
		: base(data)
	{
	}
}
