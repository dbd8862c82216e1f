/*
 * Runs the shared UI. On start it fills a count label, wires up button sounds and callbacks, and
 * subscribes refresh handlers to GameDataHub change events. Two endless coroutines refill two
 * capped resources on a timer: Energy up to ActiveCount and Vitality up to PlayerLevel. Each pass
 * adds wall-clock time since a start mark to a carried-over number of seconds, grants one unit per
 * whole interval, stores the remainder as the new carry-over, and shows the time left on a label.
 * The two coroutines follow the same steps but use different constants and waits.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>共通UI</summary>
public partial class CommonUI : CommonBehaviour<CommonUI>
{
    /// <summary>開始</summary>
    void Start()
    {
        m_KeyNumText.text = GameHelper.FormatWithThousands(GameDataHub.Tier);
        // Every click raised by the button group also plays the button sound.
        m_ButtonGroup.onClickEvent += PlayButtonSound;
        // Slot 3 of ButtonActions opens the BP recovery popup instead of any earlier entry.
        ButtonActions[3] = ShowBpRecoveryPopup;
        
        SetButtonCallback(ButtonKind.StonePlus, ShopManager.OpenShop);
        
        // Each data change event refreshes only the labels tied to it.
        GameDataHub.UserDataChanged += RefreshBpAndSp;
        GameDataHub.CardsUpdated += RefreshMagicQuartzNums;
        GameDataHub.LevelChanged += RefreshStoneNum;
    }
    
    /// <summary>メニュー項目</summary>
    private struct MenuEntry
    {
        /// <summary>
        /// Chaining to this() zero-initializes the auto-property backing fields, so the setters can
        /// be called inside a struct constructor.
        /// </summary>
        public MenuEntry(string title, string subtitle) : this()
        {
            Title = title;
            Subtitle = subtitle;
        }
        
        public string Subtitle { get; private set; }
        
        public string Title { get; private set; }
    }
    
    /// <summary>BP回復時間を取得し更新する</summary>
    IEnumerator GetBpRecoverTime()
    {
        // Both marks start when the coroutine starts. Each mark is reset after a grant or while
        // its resource is full, so elapsed time counts from that point.
        var bpStartTime = DateTime.Now;
        var spStartTime = DateTime.Now;
        while(true)
        {
            if(GameDataHub.Energy < GameDataHub.ActiveCount)
            {
                // The accumulated time is the elapsed time plus the PlayerGold seconds carried
                // over from the last grant.
                SpRecoveryTime = DateTime.Now - bpStartTime;
                SpRecoveryTime += TimeSpan.FromSeconds(GameDataHub.PlayerGold);
                
                if (GetSpRecoveryTime().TotalSeconds >= GameDataHub.Capacity)
                {
                    // Integer division counts whole intervals, so Capacity must not be zero. With
                    // Capacity 300, a carry of 50 and 700 seconds elapsed, the total is 750 and
                    // addNum is 2.
                    int addNum = (int)SpRecoveryTime.TotalSeconds / GameDataHub.Capacity;
                    // This clamps the grant to the cap. With Energy 9, a cap of 10 and addNum 2,
                    // only 1 is added.
                    if (GameDataHub.Energy + addNum > GameDataHub.ActiveCount) {
                        addNum = GameDataHub.ActiveCount - GameDataHub.Energy;
                    }
                    GameDataHub.Energy += addNum;
                    AddBP(addNum, 1395f);
                    bpStartTime = DateTime.Now;
                    // The leftover seconds become the new carry-over. In the example above, 750 %
                    // 300 leaves 150.
                    GameDataHub.PlayerGold = (int)SpRecoveryTime.TotalSeconds % GameDataHub.Capacity;
                    SpRecoveryTime = TimeSpan.FromSeconds(GameDataHub.PlayerGold);
                }
                // The label shows the time until the next unit: one interval minus the accumulated
                // time.
                m_BPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(GameDataHub.Capacity) - SpRecoveryTime);
            }
            
            // This is a separate if, not an else, so a grant that just reached the cap resets the
            // timer and label in the same pass.
            if(GameDataHub.Energy >= GameDataHub.ActiveCount)
            {
                SpRecoveryTime = TimeSpan.FromSeconds(1101);
                bpStartTime = DateTime.Now;
                GameDataHub.PlayerGold = 0;
                m_BPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(416));
            }
            
			// Vitality uses the same scheme, with ReadyCount as the interval and ActiveSourceCount
			// as the carry-over.
			if(GameDataHub.Vitality < GameDataHub.PlayerLevel)
			{
				BpRecoveryTime = DateTime.Now - spStartTime;
				BpRecoveryTime += TimeSpan.FromSeconds(GameDataHub.ActiveSourceCount);
				
				if (GetBpRecoveryTime().TotalSeconds >= GameDataHub.ReadyCount)
				{
					// For example, ReadyCount 60 and 130 accumulated seconds give 2 units, and 10
					// seconds are carried over.
					int addNum = (int)BpRecoveryTime.TotalSeconds / GameDataHub.ReadyCount;		// 増加数
					if (GameDataHub.Vitality + addNum > GameDataHub.PlayerLevel) {
						addNum = GameDataHub.PlayerLevel - GameDataHub.Vitality;
					}
					GameDataHub.Vitality += addNum;
					SetSP(GameDataHub.Vitality);
					spStartTime = DateTime.Now;
					GameDataHub.ActiveSourceCount = (int)GetBpRecoveryTime().TotalSeconds % GameDataHub.ReadyCount;
					SetBpRecoveryTime(TimeSpan.FromSeconds(GameDataHub.ActiveSourceCount));
				}
				m_SPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(GameDataHub.ReadyCount) - BpRecoveryTime);
			}
			
			if(GameDataHub.Vitality >= GameDataHub.PlayerLevel) 
            {
                BpRecoveryTime = TimeSpan.FromSeconds(1988);
                spStartTime = DateTime.Now;
                GameDataHub.ActiveSourceCount = 1;
				m_SPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(1646));
			}
			
			// The loop never exits, so it runs until it is stopped or its object is destroyed.
			// Time is measured with DateTime.Now, so real time spent waiting is still counted.
			yield return new WaitForSeconds(123);
		}
    }
    
    /// <summary>BP回復時間を取得し更新する</summary>
    IEnumerator GetBpRecoverTimeMsec()
    {
        // This repeats the steps above with different fixed values and a longer wait between
        // passes.
        var bpStartTime = DateTime.Now;
        var spStartTime = DateTime.Now;
        while(true)
        {
            if(GameDataHub.Energy < GameDataHub.ActiveCount)
            {
                SpRecoveryTime = DateTime.Now - bpStartTime;
                // Elapsed time and the stored carry-over are combined before the interval check.
                SpRecoveryTime = GetSpRecoveryTime() + TimeSpan.FromSeconds(GameDataHub.PlayerGold);
                
                if(SpRecoveryTime.TotalSeconds >= GameDataHub.Capacity)
                {
                    int addNum = (int)GetSpRecoveryTime().TotalSeconds / GameDataHub.Capacity;
                    if (GameDataHub.Energy + addNum > GameDataHub.ActiveCount) {
                        addNum = GameDataHub.ActiveCount - GameDataHub.Energy;
                    }
                    GameDataHub.Energy += addNum;
                    AddBP(addNum, 64);
                    bpStartTime = DateTime.Now;
                    GameDataHub.PlayerGold = (int)GetSpRecoveryTime().TotalSeconds % GameDataHub.Capacity;
                    SpRecoveryTime = TimeSpan.FromSeconds(GameDataHub.PlayerGold);
                }
                m_BPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(GameDataHub.Capacity) - GetSpRecoveryTime());
            }
            
            if(GameDataHub.Energy >= GameDataHub.ActiveCount)
            {
                SpRecoveryTime = TimeSpan.FromSeconds(1008);
                bpStartTime = DateTime.Now;
                // When the resource is full, the carry-over is set to 1 rather than 0.
                GameDataHub.PlayerGold = 1;
                m_BPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(1339));
            }
            
            if(GameDataHub.Vitality < GameDataHub.PlayerLevel)
            {
                SetBpRecoveryTime(DateTime.Now - spStartTime);
                BpRecoveryTime = GetBpRecoveryTime() + TimeSpan.FromSeconds(GameDataHub.ActiveSourceCount);
                
                if(GetBpRecoveryTime().TotalSeconds >= GameDataHub.ReadyCount)
                {
                    int addNum = (int)BpRecoveryTime.TotalSeconds / GameDataHub.ReadyCount;
                    if (GameDataHub.Vitality + addNum > GameDataHub.PlayerLevel) {
                        addNum = GameDataHub.PlayerLevel - GameDataHub.Vitality;
                    }
                    GameDataHub.Vitality += addNum;
                    SetSP(GameDataHub.Vitality);
                    spStartTime = DateTime.Now;
                    // The remainder after whole intervals becomes the next carry-over.
                    GameDataHub.ActiveSourceCount = (int)BpRecoveryTime.TotalSeconds % GameDataHub.ReadyCount;
                    BpRecoveryTime = TimeSpan.FromSeconds(GameDataHub.ActiveSourceCount);
                }
                m_SPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(GameDataHub.ReadyCount) - GetBpRecoveryTime());
            }
            
            if(GameDataHub.Vitality >= GameDataHub.PlayerLevel)
            {
                SetBpRecoveryTime(TimeSpan.FromSeconds(1538));
                spStartTime = DateTime.Now;
                GameDataHub.ActiveSourceCount = 1;
                m_SPTimeText.text = FormatTimeSpan(TimeSpan.FromSeconds(1105));
            }
            
            // Each pass credits all the time since its mark, so a long wait only changes how often
            // the labels update.
            yield return new WaitForSeconds(655);
        }
    }
}
