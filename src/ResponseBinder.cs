/*
 * Reads pairs of GachaTable lists out of a raw response object through the ObjectReader base class
 * and keeps them in two slots, a primary list and a secondary list. Each Bind method first hands
 * the data to one of three base loaders (SetRawData, SetRawDataCopy or SetRawDataAlt). It then
 * fetches two keyed lists with GetObjectList and stores one in each slot. Every Bind method
 * overwrites both slots, so only the most recent bind is visible. The many Get methods are
 * interchangeable readers of those two slots, whatever their names. The overridden SetRawDataCopy
 * fills the slots from its own pair of keys when it is called virtually.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResponseBinder : ObjectReader
{
    /// <summary>
    /// DebuggerBrowsable(Never) hides this backing field in debugger variable windows, so its value
    /// is inspected through the PrimaryItems property instead.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private List<GachaTable> primaryItems;
    /// <summary>
    /// Hidden from debugger views like primaryItems; SecondaryItems exposes the same reference.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private List<GachaTable> secondaryItems;
    /// <summary>
    /// Calls base.SetRawDataCopy explicitly, so the override further down, which would refill both
    /// slots from the emissions keys, is skipped and the slots end up holding the "pos" and
    /// "param1" lists.
    /// </summary>
    public virtual void BindPositionParam(object data)
    {
        base.SetRawDataCopy(data);
        SetPrimaryPosition(GetObjectList<GachaTable>("pos", null));
        // The private SecondaryItems setter writes the same field as every SetSecondary helper, so
        // either route gives the same result.
        SecondaryItems = GetObjectList<GachaTable>("param1", null);
    }

    /// <summary>
    /// Returns the stored list reference itself, so a caller that edits it changes what every other
    /// primary getter returns until the next bind.
    /// </summary>
    public List<GachaTable> GetPrimaryRows()
    {
        return primaryItems;
    }

    /// <summary>
    /// Like each private SetPrimary helper, this only replaces the primaryItems reference; the
    /// helpers differ by name alone, so which one a Bind method calls has no effect on the outcome.
    /// </summary>
    private void SetPrimaryId(List<GachaTable> items)
    {
        primaryItems = items;
    }

    /// <summary>
    /// Both slots are replaced by whatever GetObjectList returns, with no check, so lists from an
    /// earlier bind are discarded even if these lookups yield nothing.
    /// </summary>
    public virtual void BindAlertOperator(object data)
    {
        base.SetRawData(data);
        SetPrimaryAlert(GetObjectList<GachaTable>("common_alert", null));
        SetSecondaryOperator(GetObjectList<GachaTable>("DownloadOperator", null));
    }

    public List<GachaTable> GetSecondaryEntries()
    {
        return secondaryItems;
    }

    private void SetSecondaryBackData(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    /// <summary>
    /// Uses the SetRawDataAlt loader; the keyed reads that follow are done the same way whichever
    /// base loader a Bind method picks.
    /// </summary>
    public virtual void BindBattleResultUnion(object data)
    {
        base.SetRawDataAlt(data);
        SetPrimaryAlert(GetObjectList<GachaTable>("battle_result_eventpoint_text", null));
        SetSecondaryOperator(GetObjectList<GachaTable>("mst_union", null));
    }

    private void SetSecondaryDecision(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    private void SetPrimaryBack(List<GachaTable> items)
    {
        primaryItems = items;
    }

    private void SetPrimaryAlert(List<GachaTable> items)
    {
        primaryItems = items;
    }

    private void SetPrimaryPosition(List<GachaTable> items)
    {
        primaryItems = items;
    }

    /// <summary>
    /// Mixes the PrimaryItems setter and a private helper; both just assign a field, so the order
    /// of the two reads does not matter.
    /// </summary>
    public virtual void BindRaidBossImage(object data)
    {
        base.SetRawDataCopy(data);
        PrimaryItems = GetObjectList<GachaTable>("raid_boss_image", null);
        SetSecondaryBackData(GetObjectList<GachaTable>("back_data", null));
    }

    public List<GachaTable> GetSecondaryRaidBoss()
    {
        return secondaryItems;
    }

    /// <summary>
    /// Passes the data straight to the ObjectReader constructor and sets neither slot itself.
    /// </summary>
    public ResponseBinder(object data)
        : base(data)
    {
    }

    private void SetSecondaryMaxCount(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    /// <summary>
    /// The primary key is a single slash, handed to GetObjectList unchanged like any other key.
    /// </summary>
    public virtual void BindReplaceCard(object data)
    {
        base.SetRawData(data);
        SetPrimaryReplace(GetObjectList<GachaTable>("/", null));
        SetSecondaryReplace(GetObjectList<GachaTable>("replace_card_id", null));
    }

    public List<GachaTable> GetSecondaryHelpers()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetPrimaryHelpers()
    {
        return primaryItems;
    }

    public List<GachaTable> GetSecondaryUnion()
    {
        return secondaryItems;
    }

    /// <summary>
    /// Afterwards GetPrimaryLock, GetPrimaryDeck and every other primary getter return the
    /// "union_leader_chara" list, since all of them read the same field.
    /// </summary>
    public virtual void BindUnionLeader(object data)
    {
        base.SetRawData(data);
        SetPrimaryLeader(GetObjectList<GachaTable>("union_leader_chara", null));
        SetSecondaryLock(GetObjectList<GachaTable>("lock_flg", null));
    }

    public List<GachaTable> GetPrimaryLock()
    {
        return primaryItems;
    }

    public List<GachaTable> GetPrimaryCharaList()
    {
        return primaryItems;
    }

    private void SetPrimaryReplace(List<GachaTable> items)
    {
        primaryItems = items;
    }

    private void SetSecondaryReward(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    private void SetPrimaryServer(List<GachaTable> items)
    {
        primaryItems = items;
    }

    /// <summary>
    /// Loads through base.SetRawData, then replaces the primary slot with "back" and the secondary
    /// slot with "evo_raid_spr".
    /// </summary>
    public virtual void BindBackAndEvoRaid(object data)
    {
        base.SetRawData(data);
        SetPrimaryBack(GetObjectList<GachaTable>("back", null));
        SetSecondaryName(GetObjectList<GachaTable>("evo_raid_spr", null));
    }

    public List<GachaTable> GetSecondaryEvoRaid()
    {
        return secondaryItems;
    }

    /// <summary>
    /// The "eventList" read goes to the primary slot and "common_decision" to the secondary slot;
    /// neither is merged with earlier contents.
    /// </summary>
    public virtual void BindEventList(object data)
    {
        base.SetRawData(data);
        SetPrimaryEventList(GetObjectList<GachaTable>("eventList", null));
        SetSecondaryDecision(GetObjectList<GachaTable>("common_decision", null));
    }

    /// <summary>
    /// Uses the property setter for the primary slot and SetSecondaryName for the secondary one;
    /// the effect equals two plain field assignments.
    /// </summary>
    public virtual void BindUserName(object data)
    {
        base.SetRawData(data);
        PrimaryItems = GetObjectList<GachaTable>("userID", null);
        SetSecondaryName(GetObjectList<GachaTable>("name", null));
    }

    public List<GachaTable> GetSecondaryUserName()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetPrimaryDeck()
    {
        return primaryItems;
    }

    public List<GachaTable> GetPrimaryRaidSuffix()
    {
        return primaryItems;
    }

    private void SetPrimaryEventName(List<GachaTable> items)
    {
        primaryItems = items;
    }

    /// <summary>
    /// Public read, private write: outside code can read the slot, but only members of this class
    /// can replace it.
    /// </summary>
    public List<GachaTable> PrimaryItems
    {
        get { return primaryItems; }
        private set { primaryItems = value; }
    }

    private void SetSecondaryName(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    public List<GachaTable> GetSecondaryMenu()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetPrimaryMenu()
    {
        return primaryItems;
    }

    private void SetSecondaryOperator(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    public List<GachaTable> GetSecondaryDownload()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetPrimaryDownload()
    {
        return primaryItems;
    }

    public List<GachaTable> GetSecondaryAux()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetSecondaryMaxCount()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetSecondaryWave()
    {
        return secondaryItems;
    }

    /// <summary>
    /// Another explicit base.SetRawDataCopy call, so the "emissions" override does not overwrite
    /// the "Server" and "maxCount" lists read here.
    /// </summary>
    public virtual void BindServerMaxCount(object data)
    {
        base.SetRawDataCopy(data);
        SetPrimaryServer(GetObjectList<GachaTable>("Server", null));
        SetSecondaryMaxCount(GetObjectList<GachaTable>("maxCount", null));
    }

    public List<GachaTable> GetSecondaryServer()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetPrimaryServer()
    {
        return primaryItems;
    }

    /// <summary>
    /// Goes through SetRawDataAlt, then fills the primary slot from "waveID" and the secondary slot
    /// from "device_name".
    /// </summary>
    public virtual void BindWaveDevice(object data)
    {
        base.SetRawDataAlt(data);
        SetPrimaryLeader(GetObjectList<GachaTable>("waveID", null));
        SetSecondaryName(GetObjectList<GachaTable>("device_name", null));
    }

    public List<GachaTable> GetPrimaryWave()
    {
        return primaryItems;
    }

    private void SetSecondarySkinship(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    private void SetSecondaryDot(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    private void SetPrimaryEventList(List<GachaTable> items)
    {
        primaryItems = items;
    }

    public List<GachaTable> GetPrimaryEventList()
    {
        return primaryItems;
    }

    private void SetSecondaryReplace(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    public List<GachaTable> GetPrimaryReplace()
    {
        return primaryItems;
    }

    /// <summary>
    /// Same read-public, write-private pattern as PrimaryItems, backed by secondaryItems.
    /// </summary>
    public List<GachaTable> SecondaryItems
    {
        get { return secondaryItems; }
        private set { secondaryItems = value; }
    }

    public List<GachaTable> GetPrimaryNack()
    {
        return primaryItems;
    }

    public List<GachaTable> GetSecondaryEnd()
    {
        return secondaryItems;
    }

    private void SetPrimaryLeader(List<GachaTable> items)
    {
        primaryItems = items;
    }

    /// <summary>
    /// The secondary key contains a slash-separated path, which is passed to GetObjectList verbatim
    /// rather than split.
    /// </summary>
    public virtual void BindEndAndReward(object data)
    {
        base.SetRawDataAlt(data);
        PrimaryItems = GetObjectList<GachaTable>("end", null);
        SetSecondaryReward(GetObjectList<GachaTable>("MenuPrefabs/RewardItem", null));
    }

    /// <summary>
    /// The secondary key is a full web address string used as an ordinary lookup key.
    /// </summary>
    public virtual void BindBannerUrl(object data)
    {
        base.SetRawDataAlt(data);
        SetPrimaryEventList(GetObjectList<GachaTable>("mst_banner_id", null));
        SetSecondaryUrl(GetObjectList<GachaTable>("https://load-game.example", null));
    }

    public List<GachaTable> GetPrimaryBanner()
    {
        return primaryItems;
    }

    /// <summary>
    /// The secondary key is an opaque string passed through as it stands.
    /// </summary>
    public virtual void BindEventNameAndWY(object data)
    {
        base.SetRawDataCopy(data);
        SetPrimaryEventName(GetObjectList<GachaTable>("event_name", null));
        SetSecondaryWY(GetObjectList<GachaTable>("wYgkYPjTHDsY2gAhFDWdES", null));
    }

    public virtual void BindDeckRelease(object data)
    {
        base.SetRawData(data);
        SetPrimaryEventList(GetObjectList<GachaTable>("deckID", null));
        SetSecondaryUrl(GetObjectList<GachaTable>("friend_follower_release_success", null));
    }

    /// <summary>
    /// Keys "user_name" and "." feed the primary and secondary slots; the dot is an ordinary key to
    /// GetObjectList.
    /// </summary>
    public virtual void BindUserNameDot(object data)
    {
        base.SetRawData(data);
        SetPrimaryLeader(GetObjectList<GachaTable>("user_name", null));
        SetSecondaryDot(GetObjectList<GachaTable>(".", null));
    }

    public List<GachaTable> GetPrimaryCharaId()
    {
        return primaryItems;
    }

    public List<GachaTable> GetPrimaryDecision()
    {
        return primaryItems;
    }

    public List<GachaTable> GetPrimaryRaid()
    {
        return primaryItems;
    }

    /// <summary>
    /// The secondary list is read from the key "1", a string, not a numeric index.
    /// </summary>
    public virtual void BindRaidBossId(object data)
    {
        base.SetRawDataCopy(data);
        SetPrimaryId(GetObjectList<GachaTable>("mst_raid_boss_id", null));
        SetSecondaryRaidBoss(GetObjectList<GachaTable>("1", null));
    }

    /// <summary>
    /// Builds an instance without data; both slots stay at their default until a bind or
    /// SetRawDataCopy assigns them.
    /// </summary>
    public ResponseBinder()
    {
    }

    /// <summary>
    /// Runs the base loader first and then replaces both slots. For example, after
    /// BindPositionParam(d) the primary slot holds the "pos" list, and a later call
    /// SetRawDataCopy(d) on the instance swaps it for the "emissions" list. Bind methods here avoid
    /// this override by calling base.SetRawDataCopy directly.
    /// </summary>
    public override void SetRawDataCopy(object data)
    {
        base.SetRawDataCopy(data);
        PrimaryItems = GetObjectList<GachaTable>("emissions", null);
        SecondaryItems = GetObjectList<GachaTable>("decisionEmissions", null);
    }

    private void SetPrimaryPercent(List<GachaTable> items)
    {
        primaryItems = items;
    }

    private void SetSecondaryRaidBoss(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    /// <summary>
    /// Reads the primary slot, which holds the "emissions" list only if SetRawDataCopy ran after
    /// the last bind.
    /// </summary>
    public List<GachaTable> GetPrimaryEmissions()
    {
        return primaryItems;
    }

    public List<GachaTable> GetPrimaryCharaIdTwo()
    {
        return primaryItems;
    }

    /// <summary>
    /// Reads "charaID" into the primary slot and the slash-separated "skinship/breakawayCardList"
    /// key into the secondary slot.
    /// </summary>
    public virtual void BindCharaSkinship(object data)
    {
        base.SetRawDataCopy(data);
        SetPrimaryId(GetObjectList<GachaTable>("charaID", null));
        SetSecondarySkinship(GetObjectList<GachaTable>("skinship/breakawayCardList", null));
    }

    private void SetSecondaryUrl(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    public List<GachaTable> GetPrimaryCardList()
    {
        return primaryItems;
    }

    public List<GachaTable> GetSecondaryCardList()
    {
        return secondaryItems;
    }

    private void SetSecondaryWY(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    public List<GachaTable> GetSecondaryWY()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetPrimaryEmissionsTwo()
    {
        return primaryItems;
    }

    public List<GachaTable> GetPrimaryAlpha()
    {
        return primaryItems;
    }

    public List<GachaTable> GetSecondaryBeta()
    {
        return secondaryItems;
    }

    public List<GachaTable> GetPrimaryGamma()
    {
        return primaryItems;
    }

    /// <summary>
    /// Uses SetPrimaryBack and SetSecondaryMaxCount for the "banner_image" and "helpCardID" lists;
    /// the helper names have no effect on where the data lands.
    /// </summary>
    public virtual void BindBannerAndHelper(object data)
    {
        base.SetRawData(data);
        SetPrimaryBack(GetObjectList<GachaTable>("banner_image", null));
        SetSecondaryMaxCount(GetObjectList<GachaTable>("helpCardID", null));
    }

    /// <summary>
    /// The primary key is a lone percent sign and the secondary key a web address string; both go
    /// to GetObjectList unchanged.
    /// </summary>
    public virtual void BindPercentAndUrl(object data)
    {
        base.SetRawDataCopy(data);
        SetPrimaryPercent(GetObjectList<GachaTable>("%", null));
        SetSecondaryReplace(GetObjectList<GachaTable>("https://load-game.example", null));
    }

    public List<GachaTable> GetPrimaryDelta()
    {
        return primaryItems;
    }

    private void SetSecondaryLock(List<GachaTable> items)
    {
        secondaryItems = items;
    }

    public List<GachaTable> GetPrimaryEpsilon()
    {
        return primaryItems;
    }

    public List<GachaTable> GetPrimaryZeta()
    {
        return primaryItems;
    }

    public List<GachaTable> GetSecondaryEta()
    {
        return secondaryItems;
    }

    /// <summary>
    /// Like the other binds, the base load comes first and the two keyed reads overwrite both
    /// slots.
    /// </summary>
    public virtual void BindDeviceSub(object data)
    {
        base.SetRawData(data);
        SetPrimaryId(GetObjectList<GachaTable>("deviceCd", null));
        SetSecondarySubImage(GetObjectList<GachaTable>("SubImage", null));
    }

    /// <summary>
    /// As with the other secondary helpers, this only swaps the secondaryItems reference and does
    /// not copy the list.
    /// </summary>
    private void SetSecondarySubImage(List<GachaTable> items)
    {
        secondaryItems = items;
    }
}
