/*
 * Holds one record of enemy, raid boss, element, weapon and hit point values read from a keyed
 * data object through the inherited ObjectReader lookups. Four loaders fill it: SetRawDataCopy,
 * LoadTabPayload, ApplyEventPayload and ApplyGachaPayload. Each first hands the data to a base
 * method, then copies the enemy group and the raid boss group only when that group's marker key is
 * found, and copies element, weapon, hp and max hp on every call. The Read, Peek, Fetch, Set,
 * Store and Assign methods and the properties are plain views onto the same ten fields, so a value
 * written through any one of them is seen by all the others.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class ResponsePayload: ObjectReader
{

	/// <summary>
	/// The enemy group is enemyId, enemyName and enemyImage. Each loader writes all three together
	/// inside its enemy key check, so a load that skips the check leaves all three at their
	/// previous values.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint enemyId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string enemyName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint elementId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint weaponId;

	/// <summary>
	/// hp and maxHp are stored exactly as given, and nothing here clamps hp to maxHp or to zero.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int hp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int maxHp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint enemyImage;

	/// <summary>
	/// The raid boss group is filled under a second key check that is independent of the enemy one,
	/// so one record can carry both groups, either one, or neither.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint raidBossId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string raidBossName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint raidBossImage;

	/// <summary>
	/// Writes enemyName, the field that every method with Title in its name reads or writes, as
	/// does the EnemyName property.
	/// </summary>
	[CompilerGenerated]
	public void SetTitle(string value)
	{
		enemyName = value;
	}

	/// <summary>
	/// SetRawDataCopy and LoadTabPayload write through this property, while ApplyEventPayload uses
	/// AssignEnemyImage and ApplyGachaPayload uses StoreEnemyImage.
	/// </summary>
	public uint EnemyImage
	{
		get
		{
			return enemyImage;
		}
		set
		{
			enemyImage = value;
		}
	}

	/// <summary>
	/// SetHp, ApplyHp, StoreHp, AssignHp and the Hp property all store into hp, so the most recent
	/// write through any of them wins.
	/// </summary>
	[CompilerGenerated]
	public void SetHp(int value)
	{
		hp = value;
	}

	[CompilerGenerated]
	public uint ReadRaidBossId()
	{
		return raidBossId;
	}

	[CompilerGenerated]
	public uint ReadEnemyImage()
	{
		return enemyImage;
	}

	[CompilerGenerated]
	public void SetRaidBossName(string value)
	{
		raidBossName = value;
	}

	[CompilerGenerated]
	public uint ReadEnemyId()
	{
		return enemyId;
	}

	[CompilerGenerated]
	public void ApplyHp(int value)
	{
		hp = value;
	}

	[CompilerGenerated]
	public void SetElementId(uint value)
	{
		elementId = value;
	}

	[CompilerGenerated]
	public void SetWeaponId(uint value)
	{
		weaponId = value;
	}

	[CompilerGenerated]
	public uint PeekEnemyImage()
	{
		return enemyImage;
	}

	[CompilerGenerated]
	public uint PeekEnemyImageRaw()
	{
		return enemyImage;
	}

	/// <summary>
	/// Loads the fields from data using its own set of key strings, and hands the data to
	/// SetRawData rather than to the base SetRawDataCopy.
	/// </summary>
	public virtual void LoadTabPayload(object data)
	{
		{
			SetRawData(data);
			// When this key is absent, the enemy id, name and image keep whatever values they held
			// before this call.
			if (HasKey("com_btn_tab_{0}"))
			{
				StoreEnemyId(GetValue<uint>(" Object"));
				AssignTitle(GetValue<string>("banner_type"));
				EnemyImage = GetValue<uint>("PopupBattleHelpSelect");
			}
			// Raid boss values are read only if this key exists, and this check does not depend on
			// the enemy check above.
			if (HasKey("menu_prebox_date_recieved"))
			{
				AssignRaidBossIdAlt(GetValue<uint>("mstUnionID"));
				SetRaidBossName(GetValue<string>("not applicable"));
				RaidBossImage = GetValue<uint>("000");
			}
			// These four lookups run on every call whether or not either group was found, so each
			// load overwrites element, weapon, hp and max hp.
			StoreElementIdCopy(GetValue<uint>("eventType"));
			WeaponId = GetValue<uint>("presentBox/receivePresent");
			StoreHp(GetValue<int>("skill"));
			AssignMaxHp(GetValue<int>("ダウンロードを開始します。\n\n通信環境によっては完了まで時間がかかります。\nWi-Fi環境での実行を推奨します。"));
		}
	}

	[CompilerGenerated]
	public void SetEnemyId(uint value)
	{
		enemyId = value;
	}

	[CompilerGenerated]
	public void AssignElementId(uint value)
	{
		elementId = value;
	}

	[CompilerGenerated]
	public string ReadTitle()
	{
		return enemyName;
	}

	[CompilerGenerated]
	public uint ReadRaidBossImage()
	{
		return raidBossImage;
	}

	[CompilerGenerated]
	public uint FetchRaidBossImage()
	{
		return raidBossImage;
	}

	[CompilerGenerated]
	public string ReadRaidBossName()
	{
		return raidBossName;
	}

	[CompilerGenerated]
	public uint FetchRaidBossId()
	{
		return raidBossId;
	}

	[CompilerGenerated]
	public uint FetchEnemyImage()
	{
		return enemyImage;
	}

	[CompilerGenerated]
	public int ReadHp()
	{
		return hp;
	}

	[CompilerGenerated]
	public void StoreElementId(uint value)
	{
		elementId = value;
	}

	/// <summary>
	/// SetRawDataCopy, LoadTabPayload and ApplyEventPayload write through this property, while
	/// ApplyGachaPayload goes through SetWeaponId.
	/// </summary>
	public uint WeaponId
	{
		get
		{
			return weaponId;
		}
		set
		{
			weaponId = value;
		}
	}

	[CompilerGenerated]
	public uint PeekElementId()
	{
		return elementId;
	}

	[CompilerGenerated]
	public string PeekRaidBossName()
	{
		return raidBossName;
	}

	public string RaidBossName
	{
		get
		{
			return raidBossName;
		}
		set
		{
			raidBossName = value;
		}
	}

	[CompilerGenerated]
	public uint ReadRaidBossIdValue()
	{
		return raidBossId;
	}

	[CompilerGenerated]
	public void SetMaxHp(int value)
	{
		maxHp = value;
	}

	[CompilerGenerated]
	public uint ReadElementIdValue()
	{
		return elementId;
	}

	[CompilerGenerated]
	public uint ReadEnemyImageValue()
	{
		return enemyImage;
	}

	[CompilerGenerated]
	public void SetRaidBossImage(uint value)
	{
		raidBossImage = value;
	}

	/// <summary>
	/// This is the loader with readable key names. For data holding mst_enemy_id but no
	/// mst_raid_boss_id, the enemy id, name and image come from mst_enemy_id, enemy_name and
	/// enemy_image. The raid boss fields stay as they were, and element_id, weapon_id, hp and
	/// max_hp are copied in.
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		{
			// The base class receives the data before this method makes any HasKey or GetValue
			// lookup.
			base.SetRawDataCopy(data);
			// Only mst_enemy_id is tested, and enemy_name and enemy_image are then read without
			// checks of their own.
			if (HasKey("mst_enemy_id"))
			{
				EnemyId = GetValue<uint>("mst_enemy_id");
				EnemyName = GetValue<string>("enemy_name");
				EnemyImage = GetValue<uint>("enemy_image");
			}
			// Likewise, only mst_raid_boss_id gates the raid boss name and image lookups.
			if (HasKey("mst_raid_boss_id"))
			{
				RaidBossId = GetValue<uint>("mst_raid_boss_id");
				RaidBossName = GetValue<string>("raid_boss_name");
				RaidBossImage = GetValue<uint>("raid_boss_image");
			}
			// These four are read on every call with no key check.
			ElementId = GetValue<uint>("element_id");
			WeaponId = GetValue<uint>("weapon_id");
			Hp = GetValue<int>("hp");
			MaxHp = GetValue<int>("max_hp");
		}
	}

	[CompilerGenerated]
	public void AssignWeaponId(uint value)
	{
		weaponId = value;
	}

	[CompilerGenerated]
	public void AssignElementIdValue(uint value)
	{
		elementId = value;
	}

	[CompilerGenerated]
	public void AssignRaidBossImage(uint value)
	{
		raidBossImage = value;
	}

	[CompilerGenerated]
	public string FetchTitle()
	{
		return enemyName;
	}

	[CompilerGenerated]
	public uint FetchElementId()
	{
		return elementId;
	}

	[CompilerGenerated]
	public string PeekTitle()
	{
		return enemyName;
	}

	public string EnemyName
	{
		get
		{
			return enemyName;
		}
		set
		{
			enemyName = value;
		}
	}

	[CompilerGenerated]
	public void AssignRaidBossId(uint value)
	{
		raidBossId = value;
	}

	[CompilerGenerated]
	public uint FetchEnemyId()
	{
		return enemyId;
	}

	[CompilerGenerated]
	public void AssignEnemyImage(uint value)
	{
		enemyImage = value;
	}

	[CompilerGenerated]
	public string FetchRaidBossName()
	{
		return raidBossName;
	}

	[CompilerGenerated]
	public uint PeekElementIdValue()
	{
		return elementId;
	}

	/// <summary>
	/// SetRawDataCopy and ApplyEventPayload write through this property, while LoadTabPayload uses
	/// AssignRaidBossIdAlt and ApplyGachaPayload uses StoreRaidBossIdAlt. All of them land in
	/// raidBossId.
	/// </summary>
	public uint RaidBossId
	{
		get
		{
			return raidBossId;
		}
		set
		{
			raidBossId = value;
		}
	}

	[CompilerGenerated]
	public void StoreRaidBossImage(uint value)
	{
		raidBossImage = value;
	}

	[CompilerGenerated]
	public uint ReadElementIdCopy()
	{
		return elementId;
	}

	[CompilerGenerated]
	public int FetchHp()
	{
		return hp;
	}

	[CompilerGenerated]
	public void StoreRaidBossName(string value)
	{
		raidBossName = value;
	}

	[CompilerGenerated]
	public void StoreTitle(string value)
	{
		enemyName = value;
	}

	[CompilerGenerated]
	public uint FetchWeaponId()
	{
		return weaponId;
	}

	[CompilerGenerated]
	public uint PeekRaidBossId()
	{
		return raidBossId;
	}

	[CompilerGenerated]
	public uint FetchElementIdValue()
	{
		return elementId;
	}

	[CompilerGenerated]
	public uint ReadElementIdAlt()
	{
		return elementId;
	}

	[CompilerGenerated]
	public uint PeekEnemyId()
	{
		return enemyId;
	}

	[CompilerGenerated]
	public int ReadMaxHp()
	{
		return maxHp;
	}

	[CompilerGenerated]
	public void StoreEnemyImage(uint value)
	{
		enemyImage = value;
	}

	[CompilerGenerated]
	public string ReadRaidBossNameAlt()
	{
		return raidBossName;
	}

	[CompilerGenerated]
	public uint ReadEnemyIdAlt()
	{
		return enemyId;
	}

	[CompilerGenerated]
	public uint ReadRaidBossIdAlt()
	{
		return raidBossId;
	}

	[CompilerGenerated]
	public void StoreElementIdAlt(uint value)
	{
		elementId = value;
	}

	[CompilerGenerated]
	public void StoreWeaponId(uint value)
	{
		weaponId = value;
	}

	[CompilerGenerated]
	public void StoreEnemyId(uint value)
	{
		enemyId = value;
	}

	[CompilerGenerated]
	public uint PeekWeaponId()
	{
		return weaponId;
	}

	[CompilerGenerated]
	public uint PeekRaidBossIdAlt()
	{
		return raidBossId;
	}

	[CompilerGenerated]
	public void StoreHp(int value)
	{
		hp = value;
	}

	[CompilerGenerated]
	public int PeekHp()
	{
		return hp;
	}

	[CompilerGenerated]
	public string PeekRaidBossNameAlt()
	{
		return raidBossName;
	}

	[CompilerGenerated]
	public uint FetchElementIdAlt()
	{
		return elementId;
	}

	[CompilerGenerated]
	public void StoreMaxHp(int value)
	{
		maxHp = value;
	}

	[CompilerGenerated]
	public void AssignElementIdAlt(uint value)
	{
		elementId = value;
	}

	[CompilerGenerated]
	public void AssignWeaponIdAlt(uint value)
	{
		weaponId = value;
	}

	/// <summary>
	/// This property shares its field with SetRaidBossImage, ReadRaidBossImage, FetchRaidBossImage
	/// and every other RaidBossImage method.
	/// </summary>
	public uint RaidBossImage
	{
		get
		{
			return raidBossImage;
		}
		set
		{
			raidBossImage = value;
		}
	}

	[CompilerGenerated]
	public void AssignRaidBossImageAlt(uint value)
	{
		raidBossImage = value;
	}

	/// <summary>
	/// Leaves every field at its language default until a loader or setter runs: 0 for the ids,
	/// images and hit points, and null for both names.
	/// </summary>
	public ResponsePayload()
	{
	}

	[CompilerGenerated]
	public string PeekTitleAlt()
	{
		return enemyName;
	}

	/// <summary>
	/// SetRawDataCopy writes through this property. LoadTabPayload, ApplyEventPayload and
	/// ApplyGachaPayload use StoreEnemyId, StoreEnemyIdAlt and AssignEnemyIdCopy instead, and all
	/// of them land in enemyId.
	/// </summary>
	public uint EnemyId
	{
		get
		{
			return enemyId;
		}
		set
		{
			enemyId = value;
		}
	}

	[CompilerGenerated]
	public string FetchTitleAlt()
	{
		return enemyName;
	}

	/// <summary>
	/// Follows the same pattern as the other loaders with its own key strings. The enemy group is
	/// gated by HasKey, but the raid boss group is gated by HasKeyOrEmpty, so that group's
	/// acceptance follows that base method rather than HasKey.
	/// </summary>
	public virtual void ApplyEventPayload(object data)
	{
		{
			// As in LoadTabPayload, the data goes to SetRawData before any lookup.
			SetRawData(data);
			if (HasKey("event_name"))
			{
				StoreEnemyIdAlt(GetValue<uint>("chara_stand/chara_stand_"));
				SetTitle(GetValue<string>("type"));
				AssignEnemyImage(GetValue<uint>("PopupRaidHelpSelect"));
			}
			if (HasKeyOrEmpty("helpUserDataList"))
			{
				RaidBossId = GetValue<uint>("OnClickCloseButton");
				RaidBossName = GetValue<string>("データの引き継ぎが完了しました。一度タイトルへ戻ります。");
				StoreRaidBossImageAlt(GetValue<uint>("loop_time"));
			}
			// Element, weapon, hp and max hp are written on every call, each through a different
			// alias of its field.
			StoreElementId(GetValue<uint>("haveEvolutionFlg"));
			WeaponId = GetValue<uint>("item/mini/item_thum_mini_");
			AssignHpCopy(GetValue<int>("userItemDataList"));
			SetMaxHp(GetValue<int>("evolutionDetail"));
		}
	}

	[CompilerGenerated]
	public uint ReadRaidBossIdCopy()
	{
		return raidBossId;
	}

	[CompilerGenerated]
	public void AssignElementIdCopy(uint value)
	{
		elementId = value;
	}

	[CompilerGenerated]
	public void AssignEnemyIdCopy(uint value)
	{
		enemyId = value;
	}

	[CompilerGenerated]
	public string ReadRaidBossNameCopy()
	{
		return raidBossName;
	}

	[CompilerGenerated]
	public uint PeekRaidBossIdCopy()
	{
		return raidBossId;
	}

	[CompilerGenerated]
	public void AssignRaidBossName(string value)
	{
		raidBossName = value;
	}

	[CompilerGenerated]
	public int ReadHpCopy()
	{
		return hp;
	}

	/// <summary>
	/// Passes data straight to the ObjectReader constructor, and this body itself assigns no field.
	/// </summary>
	public ResponsePayload(object data): base(data)
	{
	}

	/// <summary>
	/// SetRawDataCopy sets this property, while LoadTabPayload writes maxHp through AssignMaxHp and
	/// both ApplyEventPayload and ApplyGachaPayload write it through SetMaxHp.
	/// </summary>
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

	[CompilerGenerated]
	public string PeekTitleCopy()
	{
		return enemyName;
	}

	[CompilerGenerated]
	public void AssignHp(int value)
	{
		hp = value;
	}

	[CompilerGenerated]
	public void StoreElementIdCopy(uint value)
	{
		elementId = value;
	}

	[CompilerGenerated]
	public void AssignTitle(string value)
	{
		enemyName = value;
	}

	[CompilerGenerated]
	public void StoreHpCopy(int value)
	{
		hp = value;
	}

	[CompilerGenerated]
	public void StoreEnemyIdCopy(uint value)
	{
		enemyId = value;
	}

	[CompilerGenerated]
	public uint ReadRaidBossImageCopy()
	{
		return raidBossImage;
	}

	[CompilerGenerated]
	public int ReadMaxHpCopy()
	{
		return maxHp;
	}

	[CompilerGenerated]
	public void AssignHpCopy(int value)
	{
		hp = value;
	}

	[CompilerGenerated]
	public void StoreEnemyIdAlt(uint value)
	{
		enemyId = value;
	}

	[CompilerGenerated]
	public void StoreRaidBossNameCopy(string value)
	{
		raidBossName = value;
	}

	[CompilerGenerated]
	public int FetchHpCopy()
	{
		return hp;
	}

	[CompilerGenerated]
	public uint PeekEnemyImageCopy()
	{
		return enemyImage;
	}

	[CompilerGenerated]
	public uint PeekElementIdAlt()
	{
		return elementId;
	}

	[CompilerGenerated]
	public void AssignRaidBossImageCopy(uint value)
	{
		raidBossImage = value;
	}

	[CompilerGenerated]
	public void StoreRaidBossIdAlt(uint value)
	{
		raidBossId = value;
	}

	[CompilerGenerated]
	public void AssignRaidBossIdAlt(uint value)
	{
		raidBossId = value;
	}

	[CompilerGenerated]
	public void AssignElementIdAlt2(uint value)
	{
		elementId = value;
	}

	/// <summary>
	/// Every ElementId method and this property read or write the single elementId field, so no
	/// separate copy is kept despite names ending in Copy, Alt or Value.
	/// </summary>
	public uint ElementId
	{
		get
		{
			return elementId;
		}
		set
		{
			elementId = value;
		}
	}

	[CompilerGenerated]
	public uint PeekElementIdCopy()
	{
		return elementId;
	}

	[CompilerGenerated]
	public void AssignWeaponIdCopy(uint value)
	{
		weaponId = value;
	}

	[CompilerGenerated]
	public uint PeekRaidBossImageCopy()
	{
		return raidBossImage;
	}

	/// <summary>
	/// Hands the data to SetRawDataAlt rather than SetRawData. Here the enemy group is gated by
	/// HasKeyOrEmpty and the raid boss group by HasKey, the reverse of ApplyEventPayload.
	/// </summary>
	public virtual void ApplyGachaPayload(object data)
	{
		{
			// The base method receives the data before this method looks up any key.
			SetRawDataAlt(data);
			if (HasKeyOrEmpty("gachaType"))
			{
				AssignEnemyIdCopy(GetValue<uint>("ElnotecToitu.acb"));
				StoreTitleAlt(GetValue<string>("name"));
				StoreEnemyImage(GetValue<uint>("chara_form"));
			}
			if (HasKey("limitFlg"))
			{
				StoreRaidBossIdAlt(GetValue<uint>("skillEff"));
				StoreRaidBossName(GetValue<string>("_"));
				AssignRaidBossImage(GetValue<uint>("enemyUserName"));
			}
			// As in the other loaders, these four writes happen on every call and replace any
			// earlier element, weapon and hit point values.
			AssignElementId(GetValue<uint>("not applicable"));
			SetWeaponId(GetValue<uint>("main/alwaysProcess"));
			ApplyHp(GetValue<int>("af_value"));
			SetMaxHp(GetValue<int>("jp.clinks.lib.notification.NotificationData"));
		}
	}

	[CompilerGenerated]
	public void StoreTitleAlt(string value)
	{
		enemyName = value;
	}

	[CompilerGenerated]
	public void StoreRaidBossImageAlt(uint value)
	{
		raidBossImage = value;
	}

	[CompilerGenerated]
	public void AssignMaxHp(int value)
	{
		maxHp = value;
	}

	/// <summary>
	/// Like MaxHp, this property accepts any int, negatives included, and stores it unchanged.
	/// </summary>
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

	[CompilerGenerated]
	public string PeekRaidBossNameCopy()
	{
		return raidBossName;
	}

}
