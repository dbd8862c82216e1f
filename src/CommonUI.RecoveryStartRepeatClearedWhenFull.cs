/*
 * Runs two independent timed regeneration meters in a coroutine that ticks once per second. Each
 * meter adds its stored carry-over seconds to the time elapsed since its start point, then turns
 * whole intervals into points, capped at the meter's maximum. The leftover seconds go back to
 * GameDataHub so partial progress persists, and a countdown text shows the time to the next point.
 * A full meter has its carry-over and countdown cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI>
{

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, and this loop never exits on its own.
    /// </summary>
    IEnumerator Start()
    {
        DateTime BpStartTime = DateTime.Now;
        DateTime SpStartTime = DateTime.Now;

        while (true)
        {
            if(GameDataHub.Energy < GameDataHub.ActiveCount)
            {
                SpRecoveryTime = DateTime.Now - BpStartTime;
                SpRecoveryTime = SpRecoveryTime + TimeSpan.FromSeconds(GameDataHub.PlayerGold);

                if (SpRecoveryTime.TotalSeconds >= GameDataHub.Capacity)
                {
                    // Example: Capacity 300, PlayerGold 50 and 700 s elapsed give 750 s, so 2
                    // points, 150 s kept as carry-over and 150 s shown as remaining.
                    int _point = (int)(SpRecoveryTime.TotalSeconds / GameDataHub.Capacity);
                    if(GameDataHub.Energy + _point > GameDataHub.ActiveCount)
                    {
                        // Clamps the gain so Energy never passes ActiveCount, even after a long
                        // gap.
                        _point = GameDataHub.ActiveCount - GameDataHub.Energy;
                    }
                    GameDataHub.Energy += _point;
                    AddBP(_point);

                    // Restarting the clock while folding the remainder into PlayerGold keeps
                    // elapsed time from being counted twice next tick.
                    BpStartTime = DateTime.Now;
                    GameDataHub.PlayerGold = (int)SpRecoveryTime.TotalSeconds % GameDataHub.Capacity;
                    SpRecoveryTime = TimeSpan.FromSeconds(GameDataHub.PlayerGold);
                }
                m_BPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(GameDataHub.Capacity) - SpRecoveryTime);
            }
            // Runs after recovery, so a meter that fills this tick is reset at once.
            if(GameDataHub.Energy >= GameDataHub.ActiveCount)
            {
                SpRecoveryTime = TimeSpan.FromSeconds(0);
                BpStartTime = DateTime.Now;
                GameDataHub.PlayerGold = 0;
                m_BPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(0));
            }
            #region SPsection
            if (GameDataHub.Vitality < GameDataHub.PlayerLevel)
            {
                BpRecoveryTime = DateTime.Now - SpStartTime;
                BpRecoveryTime = BpRecoveryTime + TimeSpan.FromSeconds(GameDataHub.ActiveSourceCount);

                if (BpRecoveryTime.TotalSeconds >= GameDataHub.ReadyCount)
                {
                    int _point = (int)(BpRecoveryTime.TotalSeconds / GameDataHub.ReadyCount);

                    if (GameDataHub.Vitality + _point > GameDataHub.PlayerLevel)
                    {
                        _point = GameDataHub.PlayerLevel - GameDataHub.Vitality;
                    }
                    GameDataHub.Vitality += _point;
                    // Passes the new total, whereas the energy branch passes only the gained
                    // amount.
                    SetSP(GameDataHub.Vitality);

                    SpStartTime = DateTime.Now;
                    GameDataHub.ActiveSourceCount = (int)BpRecoveryTime.TotalSeconds % GameDataHub.ReadyCount;
                    BpRecoveryTime = TimeSpan.FromSeconds(GameDataHub.ActiveSourceCount);
                }
                m_SPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(GameDataHub.ReadyCount) - BpRecoveryTime);
            }
            if (GameDataHub.Vitality >= GameDataHub.PlayerLevel)
            {
                BpRecoveryTime = TimeSpan.FromSeconds(0);
                SpStartTime = DateTime.Now;
                GameDataHub.ActiveSourceCount = 0;
                m_SPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(0));
            }
            #endregion
            yield return new WaitForSeconds(1);
        }
    }
}
