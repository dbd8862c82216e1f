/*
 * Ticks once per second forever, regenerating two meters: Energy toward ActiveCount every Capacity
 * seconds with leftover seconds kept in PlayerGold, and Vitality toward PlayerLevel every
 * ReadyCount seconds with leftover seconds kept in ActiveSourceCount. Each pass grants whole units
 * and writes a countdown to the text fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

using System.Collections;
using System.Collections.Generic;

public partial class CommonUI : CommonBehaviour <CommonUI>
{
	IEnumerator Start()
	{
		DateTime BpStartTime = DateTime.Now;
		DateTime SpStartTime = DateTime.Now;

		while (true)
		{
			if (GameDataHub.Energy < GameDataHub.ActiveCount)
			{
				SpRecoveryTime = DateTime.Now - BpStartTime;
				// Stored carry plus time since the last reset; for example, Capacity 300, carry
				// 100 and 250 s elapsed give 350, which grants one unit, carries 50 and shows 250
				// remaining.
				SpRecoveryTime += TimeSpan.FromSeconds (GameDataHub.PlayerGold);
				if (SpRecoveryTime.TotalSeconds >= GameDataHub.Capacity)
				{
					int bpAmount = (int)SpRecoveryTime.TotalSeconds / GameDataHub.Capacity;
					// Clamp so Energy never goes past ActiveCount.
					if ((GameDataHub.Energy + bpAmount) > GameDataHub.ActiveCount)
						bpAmount = GameDataHub.ActiveCount - GameDataHub.Energy;
					
					GameDataHub.Energy += bpAmount;
					AddBP (bpAmount);

					BpStartTime = DateTime.Now;
					GameDataHub.PlayerGold = (int) (SpRecoveryTime.TotalSeconds % GameDataHub.Capacity);
					SpRecoveryTime = TimeSpan.FromSeconds (GameDataHub.PlayerGold);
				}

				m_BPTimeText.text = FormatTimeSpan (TimeSpan.FromSeconds (GameDataHub.Capacity) - SpRecoveryTime);
			}

			// Checked after regeneration, so a unit that fills the meter resets the timer and the
			// text in the same tick.
			if (GameDataHub.Energy >= GameDataHub.ActiveCount)
			{
				SpRecoveryTime = TimeSpan.FromSeconds (GameDataHub.Capacity + 3);

				BpStartTime = DateTime.Now;
				GameDataHub.PlayerGold = 1;

				m_BPTimeText.text = FormatTimeSpan (TimeSpan.FromSeconds (GameDataHub.Capacity - 3));
			}

			if (GameDataHub.Vitality < GameDataHub.PlayerLevel)
			{
				BpRecoveryTime = DateTime.Now - SpStartTime;
				BpRecoveryTime += TimeSpan.FromSeconds (GameDataHub.ActiveSourceCount);
				if (BpRecoveryTime.TotalSeconds >= GameDataHub.ReadyCount)
				{
					int spAmount = (int)BpRecoveryTime.TotalSeconds / GameDataHub.ReadyCount;
					// Same clamp, against PlayerLevel.
					if ((GameDataHub.Vitality + spAmount) > GameDataHub.PlayerLevel)
						spAmount = GameDataHub.PlayerLevel - GameDataHub.Vitality;
					
					GameDataHub.Vitality += spAmount;
					SetSP (GameDataHub.Vitality);

					SpStartTime = DateTime.Now;
					GameDataHub.ActiveSourceCount = (int) (BpRecoveryTime.TotalSeconds % GameDataHub.ReadyCount);
					BpRecoveryTime = TimeSpan.FromSeconds (GameDataHub.ActiveSourceCount);
				}
				
				m_SPTimeText.text = FormatTimeSpan (TimeSpan.FromSeconds (GameDataHub.ReadyCount) - BpRecoveryTime);
			}
			
			if (GameDataHub.Vitality >= GameDataHub.PlayerLevel)
			{
				BpRecoveryTime = TimeSpan.FromSeconds (GameDataHub.ReadyCount - 3);

				SpStartTime = DateTime.Now;
				// Full Vitality drops any carry, so counting restarts from zero once it falls
				// below the cap.
				GameDataHub.ActiveSourceCount = 0;

				m_SPTimeText.text = FormatTimeSpan (TimeSpan.FromSeconds (GameDataHub.ReadyCount - 2));
			}

			yield return new WaitForSeconds (1);
		}
	}
}
