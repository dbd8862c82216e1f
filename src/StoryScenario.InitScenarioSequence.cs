/*
 * Prepares a story scenario before playback by sorting its commands by type and then starting each
 * resource loader in turn: characters with their emotions, backgrounds, stills, story voices,
 * effects and items. Every stage hands a callback that sets a shared local flag, and the coroutine
 * waits on that flag before the next stage begins, so the loaders never overlap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public partial class StoryScenario : MonoBehaviour
{
    public IEnumerator InitScenarioSequence()
    {
        // Starts true so that a stage skipped for having no commands lets the following WaitUntil
        // pass on its first check.
        var Ready = true;
        var CacheListA = new List<ScenarioEntry>();
        var CacheListB = new List<ScenarioEntry>();
        var BackCommands = new List<ScenarioEntry>();
        var ItemCommands = new List<ScenarioEntry>();
        var CacheListE = new List<ScenarioEntry>();
        var EffectCommands = new List<ScenarioEntry>();
        // A single pass sorts entries by CommandName, keeping their original order within each
        // list; other command names are ignored here.
        for (var i = 0; i < this.m_scenario_list.Count; i++)
        {
            switch (this.m_scenario_list[i].CommandName)
            {
                case "chara_new":
                    CacheListA.Add(this.m_scenario_list[i]);
                    break;
                case "emotion_show":
                    CacheListB.Add(this.m_scenario_list[i]);
                    break;
                case "bg_new":
                    BackCommands.Add(this.m_scenario_list[i]);
                    break;
                case "item_new":
                    ItemCommands.Add(this.m_scenario_list[i]);
                    break;
                case "still_new":
                    CacheListE.Add(this.m_scenario_list[i]);
                    break;
                case "effect_show":
                    EffectCommands.Add(this.m_scenario_list[i]);
                    break;
            }
        }

        // The emotion_show entries are only handed over with chara_new entries, so without any
        // chara_new they are never initialised.
        if (CacheListA.Count > 0)
        {
            Ready = false;
            this.m_ComChara.Init(CacheListA, CacheListB, () => Ready = true);
        }

        // Each wait ends only when the callback sets Ready; if a loader never calls back, the
        // coroutine stalls at this point.
        yield return new WaitUntil(() => Ready);
        if (BackCommands.Count > 0)
        {
            Ready = false;
            this.m_ComBack.InitBG(BackCommands, () => Ready = true);
        }

        yield return new WaitUntil(() => Ready);
        if (CacheListE.Count > 0)
        {
            Ready = false;
            this.m_ComBack.InitCG(CacheListE, () => Ready = true);
        }

        yield return new WaitUntil(() => Ready);
        // Unlike the other stages, the voice stage always runs, so Ready is reset without a count
        // check.
        Ready = false;
        SoundManager.UninstallStoryVoice();
        switch (this.m_StoryType)
        {
            case StoryScene.StoryCategory.MAIN:
                SoundManager.InstallMainStoryVoice(this.m_ScenarioPathID, this.m_StoryID, this.m_scenario_Name, () => Ready = true);
                break;
            case StoryScene.StoryCategory.EVENT:
                SoundManager.InstallEventStoryVoice(this.m_ScenarioPathID, this.m_StoryID, this.m_scenario_Name, () => Ready = true);
                break;
            case StoryScene.StoryCategory.CARD:
                SoundManager.InstallCardStoryVoice(this.m_StoryID, this.m_scenario_Name, () => Ready = true);
                break;
            case StoryScene.StoryCategory.AWAKENING:
            case StoryScene.StoryCategory.TUTORIAL:
            case StoryScene.StoryCategory.DEBUG:
                SoundManager.InstallStoryVoice(this.m_scenario_Name, () => Ready = true);
                break;
            default:
                // Any category not listed above falls back to a fixed voice set name.
                SoundManager.InstallStoryVoice("ElnotecAV_00", () => Ready = true);
                break;
        }

        yield return new WaitUntil(() => Ready);
        Ready = false;
        // Effect initialisation is called even when EffectCommands is empty.
        this.m_ComEffect.InitializeEffect(EffectCommands, () => Ready = true);
        yield return new WaitUntil(() => Ready);
        if (ItemCommands.Count > 0)
        {
            Ready = false;
            this.m_ComItem.Init(ItemCommands, () => Ready = true);
        }

        // A caller yielding on this coroutine resumes only after the item stage, or immediately if
        // there were no item commands.
        yield return new WaitUntil(() => Ready);
    }
}
