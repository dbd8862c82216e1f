/*
 * Wraps a raw data object handled by the ObjectReader base and copies four optional keyed values
 * from it into typed properties.
 */
using System;





using UnityEngine;

using UnityEngine.UI;





public class RaidBossData : ObjectReader

{



    public enum RaidBossKind

    {

        Normal,

        Evo,

        Other

    }



    private uint bossId;

    private uint bossImageId;

    private uint raidImageId;

    private int bossType;



    public RaidBossData()

    {

    }



    public RaidBossData(System.Object data) : base(data)

    {

    }



    public override void SetRawDataCopy(System.Object data)
    {
        // Runs first so that the HasKey and GetValue calls below work on the data just passed in.
        base.SetRawDataCopy(data);
        // Each field is assigned only when its key exists, so a missing key keeps the earlier
        // value, or zero on a new object.
        if (HasKey("mst_raid_boss_id"))
        {
            BossId = this.GetValue<uint>("mst_raid_boss_id");
        }
        if (HasKey("evolution_raid_boss_image"))
        {
            BossImageId = this.GetValue<uint>("evolution_raid_boss_image");
        }
        if (HasKey("raid_boss_image"))
        {
            RaidImageId = this.GetValue<uint>("raid_boss_image");
        }
        if (HasKey("raid_boss_type"))
        {
            // Unlike the three ids, the type is read as a signed int.
            BossType = this.GetValue<System.Int32>("raid_boss_type");
        }
    }

    public uint BossId
    {
        get { return bossId; }
        set { bossId = value; }
    }



    public uint BossImageId
    {
        get { return bossImageId; }
        set { bossImageId = value; }
    }



    public uint RaidImageId
    {
        get { return raidImageId; }
        set { raidImageId = value; }
    }



    public int BossType
    {
        get { return bossType; }
        set { bossType = value; }
    }
}
