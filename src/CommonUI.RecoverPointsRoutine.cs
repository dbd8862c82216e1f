/*
 * Regenerates two capped resources over time: Energy up to ActiveCount, and Vitality up to
 * PlayerLevel. It runs as a coroutine that loops with a 0.1 second wait until it is stopped. Each
 * resource has a local start timestamp plus carried-over seconds kept in GameDataHub (PlayerGold
 * for Energy, ActiveSourceCount for Vitality), so partial progress persists between awards. Each
 * pass awards whole intervals, refreshes a countdown label, and zeroes the timer once the resource
 * is full.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI>
{
    private IEnumerator RecoverPointsRoutine()
    {
        // Both timers start at coroutine launch; saved leftover seconds are added on top.
        DateTime BpStartTime = System.DateTime.Now;
        DateTime SpStartTime = System.DateTime.Now;

        while (true)
        {
            if (GameDataHub.Energy < GameDataHub.ActiveCount)
            {
                SpRecoveryTime = System.DateTime.Now - BpStartTime;
                SpRecoveryTime += System.TimeSpan.FromSeconds(GameDataHub.PlayerGold);
                if (SpRecoveryTime.TotalSeconds >= GameDataHub.Capacity)
                {
                    // Example: Capacity 300, 650 s elapsed, PlayerGold 20 gives 670 s, so 2 Energy
                    // are awarded, 70 s carry over, and the label shows 230 s left.
                    int recoveredBp = (int)SpRecoveryTime.TotalSeconds / GameDataHub.Capacity;
                    // The award is clamped so Energy never passes ActiveCount.
                    if (GameDataHub.Energy + recoveredBp > GameDataHub.ActiveCount)
                    {
                        recoveredBp = GameDataHub.ActiveCount - GameDataHub.Energy;
                    }
                    GameDataHub.Energy += recoveredBp;
                    AddBP(recoveredBp, 0.5f);
                    BpStartTime = System.DateTime.Now;
                    // The remainder is kept so time past the last whole interval counts toward the
                    // next one.
                    GameDataHub.PlayerGold = (int)SpRecoveryTime.TotalSeconds % GameDataHub.Capacity;
                    SpRecoveryTime = System.TimeSpan.FromSeconds(GameDataHub.PlayerGold);
                }
                this.m_BPTimeText.text = FormatTimeSpan(System.TimeSpan.FromSeconds(GameDataHub.Capacity) - SpRecoveryTime);
            }
            // This is checked after the award, so reaching the cap in the same pass clears the
            // timer immediately.
            if (GameDataHub.Energy >= GameDataHub.ActiveCount)
            {
                SpRecoveryTime = System.TimeSpan.FromSeconds(0);
                BpStartTime = System.DateTime.Now;
                GameDataHub.PlayerGold = 0;
                this.m_BPTimeText.text = FormatTimeSpan(System.TimeSpan.FromSeconds(0));
            }

            // This mirrors the Energy logic, using ReadyCount as the interval and
            // ActiveSourceCount as the carry-over.
            if (GameDataHub.Vitality < GameDataHub.PlayerLevel)
            {
                BpRecoveryTime = System.DateTime.Now - SpStartTime;
                BpRecoveryTime += System.TimeSpan.FromSeconds(GameDataHub.ActiveSourceCount);
                if (BpRecoveryTime.TotalSeconds >= GameDataHub.ReadyCount)
                {
                    int recoveredSp = (int)BpRecoveryTime.TotalSeconds / GameDataHub.ReadyCount;
                    if (GameDataHub.Vitality + recoveredSp > GameDataHub.PlayerLevel)
                    {
                        recoveredSp = GameDataHub.PlayerLevel - GameDataHub.Vitality;
                    }
                    GameDataHub.Vitality += recoveredSp;
                    // The full Vitality total is pushed to the display, while Energy is given only
                    // its increment.
                    SetSP(GameDataHub.Vitality);
                    SpStartTime = System.DateTime.Now;
                    GameDataHub.ActiveSourceCount = (int)BpRecoveryTime.TotalSeconds % GameDataHub.ReadyCount;
                    BpRecoveryTime = System.TimeSpan.FromSeconds(GameDataHub.ActiveSourceCount);
                }
                this.m_SPTimeText.text = FormatTimeSpan(System.TimeSpan.FromSeconds(GameDataHub.ReadyCount) - BpRecoveryTime);
            }

            if (GameDataHub.Vitality >= GameDataHub.PlayerLevel)
            {
                BpRecoveryTime = System.TimeSpan.FromSeconds(0);
                SpStartTime = System.DateTime.Now;
                GameDataHub.ActiveSourceCount = 0;
                this.m_SPTimeText.text = FormatTimeSpan(System.TimeSpan.FromSeconds(0));
            }

            // Elapsed time comes from DateTime.Now rather than frame time, so the polling rate
            // only affects how often the label refreshes.
            yield return new WaitForSeconds(0.1f);
        }
    }
}
