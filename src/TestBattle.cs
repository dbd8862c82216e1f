/*
 * Sets up a user session with deck, area and stage fixed to 5, then, once the screen has faded
 * out, loads master data and starts a coroutine that reads "quest_start" data and hands it to
 * BattleManager as a stage battle. Three private request methods each send fixed parameters to a
 * battle-generator endpoint and, on success, start a coop, PvP or stage battle from the reply. All
 * three share OnRequestFailed as their failure callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestBattle : SingletonMonoBehaviour<TestBattle>
{
    [Header("TEST スキルエフェクト")]
    public CutInChild m_SkillEffPref;

    void Start()
    {
        GameDataHub.EnsureUserSession();
        GameDataHub.RequestItemSyncWithCallback(null);
        GameDataHub.GetUserSession().DeckNo = 5u;
        GameDataHub.GetUserSession().AreaNo = 5u;
        GameDataHub.GetUserSession().StageNo = 5u;
        // Music is installed only when no SoundManager instance exists yet, so an existing one is
        // left as it is.
        if (!SingletonMonoBehaviour<SoundManager>.HasInstance)
        {
            SoundManager.InstallMusic(false);
        }
        // Screen naming, master data loading and the battle coroutine all run inside the fade-out
        // callback rather than straight away.
        ScreenManager.FadeOut(() =>
        {
            Browser.SetScreenName("Battle");
            MasterLoadManager.DataAllLoad();
            StartCoroutine(LoadQuestBattle());
        });
    }

    private IEnumerator LoadQuestBattle()
    {
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(SpriteLoader.Load("quest_start", (id, handle, data) =>
        {
            ObjectReader reader = new ObjectReader(data);
            // Only the "result" entry of the loaded data becomes the quest data.
            QuestData questData = new QuestData(reader.GetValue<object>("result"));
            BattleManager.Instance.InitBattleData(questData, 101u, BattleManager.BattleType.StageBattle);
        }));
    }

    private void RequestRaidBossBattle()
    {
        Api.Request("eventRaid/bossGenerator", new Hashtable
        {
            { "userID", GameDataHub.UserId },
            { "deckID", 1 },
            { "helpUserID", 53 },
            { "mstCardID1", 10001 },
            { "mstCardID2", 10001 },
            { "mstCardID3", 10001 },
            { "mstCardID4", 10001 },
            { "mstCardID5", 10001 },
        }, (data) =>
        {
            Debug.Log("Success 2");
            BattleManager.Instance.InitBattleData(new QuestData(data), 101u, BattleManager.BattleType.CoopBattle);
        }, OnRequestFailed, true);
    }

    private void RequestPvpBattle()
    {
        Api.Request("pvp/generator", new Hashtable
        {
            { "userID", 9 },
            { "deckID", 1 },
            { "enemyUserID", 1 },
        }, (data) =>
        {
            Debug.Log("Success");
            // The reply is wrapped in a BattleFlowNode, which the assignment to a QuestData
            // variable shows to be a QuestData subtype.
            QuestData questData = new BattleFlowNode(data);
            BattleManager.Instance.InitBattleData(questData, 0u, BattleManager.BattleType.PvPBattle);
        }, OnRequestFailed, true);
    }

    private void RequestStageBattle()
    {
        // UserId is overwritten before the hashtable is built, so the request sends 1, and the
        // changed id remains in GameDataHub afterwards.
        GameDataHub.UserId = 1u;
        Api.Request("battle/generator", new Hashtable
        {
            { "userID", GameDataHub.UserId },
            { "areaID", 101 },
            { "deckID", 1 },
            { "helpUserID", 2 },
            { "helpCardID", 101 },
        }, (data) =>
        {
            Debug.Log("Success");
            BattleManager.Instance.InitBattleData(new QuestData(data), 101u, BattleManager.BattleType.StageBattle);
        }, OnRequestFailed, true);
    }

    /// <summary>
    /// Logs the failure and yields once, then ends.
    /// </summary>
    private IEnumerator OnRequestFailed()
    {
        Debug.Log("Failed");
        yield return null;
    }
}
