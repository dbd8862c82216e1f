/*
 * Plays the reveal for one gacha result, index i, as a coroutine, and marks playback as ended once
 * the animator reaches its target state. The first result picks a rarity animation from the
 * highest crest id, shows the standing card art and fades in the rare result. Later results wait
 * for the multi transition state before triggering their image reveal and a short idle. Both paths
 * share resultIndex, targetStateHash, animationDelay and isReady with the rest of the class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GachaResultAnimation : BaseMenu
{
    private IEnumerator MoveAnim(int i)
    {
        resultIndex = i;
        // Only the first result later replaces this with resultHash, so later results wait on
        // state 0 with whatever animationDelay was last set.
        targetStateHash = 0;
        bool isRare = false;
        if (this.gachaIds.Count <= 0)
        {
            yield break;
        }
        CardData busho;
        if ((busho = MasterDataTable<CardData>.GetRecord(this.gachaIds[i].ToString())) == null)
        {
            yield break;
        }
        if (i == 0)
        {
            List<int> indices = new List<int>();
            indices = this.CollectAllCrestIds(indices);
            // Sorting in descending order puts the highest crest id first: ids 3, 5, 2 become 5,
            // 3, 2, so the rarity key comes from 5 and the voice plays.
            indices.Sort((a, b) => b - a);
            string boolParameter = this.GetRarityKey(indices[0]);
            if (indices[0] == 5)
            {
                this.ShowBushoVoice(busho);
                isRare = true;
            }
            yield return null;
            this.m_GachaResultAnimator.SetBool(boolParameter, true);
        }
        else
        {
            bool enabled = false;
            // Polls every frame until the animator is in the multi transition state, then pauses
            // half a second before the start trigger.
            while (!enabled)
            {
                if (this.IsAnimationAtState(GachaResultAnimation.multiTransitionHash))
                {
                    enabled = true;
                }
                yield return null;
            }
            yield return new WaitForSeconds(0.5f);
        }
        if (i == 0)
        {
            yield return this.BushoStandShowRoutine(i);
        }
        else
        {
            this.m_GachaResultAnimator.SetTrigger(GachaResultAnimation.multiStartTrigger);
            yield return this.BushoImageReveal(i);
        }
        for (int j = 0; j < this.m_RareIcons.Length; j++)
        {
            // Icon j is shown when j is below CardRare: CardRare 3 shows icons 0, 1 and 2.
            this.m_RareIcons[j].SetActive(busho.CardRare - 1 >= j);
        }
        if (i == 0)
        {
            this.m_GachaResultAnimator.enabled = true;
            // StartRareResult runs as the fade callback, and the wait target is set only after the
            // fade returns.
            yield return ScreenManager.FadeIn(delegate ()
            {
                this.StartRareResult(isRare);
            });
            targetStateHash = resultHash;
            animationDelay = 0.5f;
        }
        else
        {
            this.StartShortIdle();
        }
        isReady = false;
        while (!isReady)
        {
            if (GameDataHub.IsAnimationReached(this.m_GachaResultAnimator, targetStateHash, animationDelay))
            {
                isReady = true;
            }
            yield return null;
        }
        playbackState = GachaResultAnimation.AnimationPhase.END;
        yield break;
    }
}
