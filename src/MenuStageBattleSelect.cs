/*
 * Runs the battle selection screen as a three-step flow: pick a stage, pick a support helper, pick
 * a troop deck, then ask the server to generate the battle. Init chooses the request, the tutorial
 * or the normal quest list, or, when returning from card status or unit edit, reuses the popups
 * without a request. ApiSucsess builds the stage list, and the select callbacks fill
 * m_SelectQuest, m_SelectArea, m_SelectSupport and the deck index that GoBattle sends to the
 * server. dispType records the current step so OnBack can undo one step at a time. A server answer
 * that carries a nonzero battleComeBackID shows a resume popup instead of starting a fresh battle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuStageBattleSelect : BaseMenu
{
	[SerializeField]
	private BattleSelectGroup m_BattleSelectGroup;

	[SerializeField]
	private PopupTroopSelect m_PopupTroopSelect;

	[SerializeField]
	[Header("--レイドボス出現中ボタン")]
	private GameObject m_RaidButton;

	[SerializeField]
	private UtilScrollRectSe m_ScrollSe;

	[SerializeField]
	private GameObject m_FirstQuestButton;

	[SerializeField]
	private GameObject m_GoBattleButton;

	[SerializeField]
	private ScrollRect m_ScrollRect;

	/// <summary>
	/// Current step of the flow; OnBack switches on it, and each select callback advances it.
	/// </summary>
	private DispType dispType;

	private List<ResourceScreen> m_questList = new List<ResourceScreen>();

	private ResourceScreen m_SelectQuest;

	private MissionData m_SelectArea;

	private MasterDataEntry m_SelectSupport;

	private int m_SelectDeckNum;

	private int m_SelectAreaNum;

	private PopupHelpSelect m_heloPop;

	private AppStrings.QuestType m_eBattleType;

	private AppStrings.MissionMode m_MstEventType;

	/// <summary>
	/// Counts resume answers since the last GoBattle; compared with CHECK_BATTLE_RETURN_MAX using
	/// &gt;, so with 5 the sixth resume answer stops the flow.
	/// </summary>
	private int m_CheckBattleReturnCnt;

	private int CHECK_BATTLE_RETURN_MAX = 5;

	/// <summary>
	/// Static, so it survives reloading this screen; true when the last battle used the final area
	/// of the final quest, which makes GetOldBannerNum open at the newest quest.
	/// </summary>
	private static bool s_IsLatestAfter;

	private uint m_OldAreaNum;

	private ScreenId m_BackMenu;

	private Dictionary<string, object> m_BackData = null;

	/// <summary>
	/// The help popup is created through PopupManager, so it is destroyed here explicitly so that
	/// it does not outlive the screen.
	/// </summary>
	private void OnDestroy()
	{
		if (m_heloPop != null)
		{
			UnityEngine.Object.Destroy(m_heloPop.gameObject);
		}
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.Show(CommonUI.MenuKind.Battle);
		CommonUI.HideTerop();
		CommonUI.ShowHome();
		// Tutorial users always get the Normal list from the tutorial endpoint, whatever the hash
		// asks for.
		if (TutorialManager.IsTutorialIncomplete)
		{
			m_eBattleType = AppStrings.QuestType.Normal;
			dispType = DispType.SelectStage;
			Api.Request("tutorial/questList", null, delegate(object result)
			{
				StartCoroutine(ApiSucsess(result));
			}, null);
		}
		else if (hash.ContainsKey("cardStatus"))
		{
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.TouchGuardEnabled = false;
			});
			if (hash.ContainsKey("backData"))
			{
				Dictionary<string, object> dictionary = (Dictionary<string, object>)hash["backData"];
				if (dictionary.ContainsKey("helpTransition"))
				{
					m_heloPop.gameObject.SetActive(true);
				}
			}
		}
		else if (hash.ContainsKey("unitedit"))
		{
			// Returning from unit edit rebuilds the troop popup from the selection fields as they
			// currently stand.
			m_PopupTroopSelect.Init(m_SelectAreaNum, m_SelectArea, GameDataHub.Cards, m_SelectSupport, OnGoBattle, delegate
			{
				m_heloPop.gameObject.SetActive(true);
			}, OnGoUnitEdit, OnAutoEdit, delegate
			{
				m_PopupTroopSelect.Disp();
			});
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.TouchGuardEnabled = false;
			});
		}
		else
		{
			m_PopupTroopSelect.gameObject.SetActive(value: false);
			// The type and area_id fall back to Normal and 0; area 0 makes GetOldBannerNum skip
			// its search.
			m_eBattleType = ParamReader.ReadOrDefault(hash, "type", AppStrings.QuestType.Normal);
			m_OldAreaNum = ParamReader.ReadOrDefault(hash, "area_id", 0u);
			dispType = DispType.SelectStage;
			if (m_eBattleType == AppStrings.QuestType.Special)
			{
				TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.BattleSpecialQuest);
			}
			Hashtable hashtable = new Hashtable();
			hashtable["questListType"] = (int)m_eBattleType;
			Api.Request("battle/questList", hashtable, delegate(object result)
			{
				StartCoroutine(ApiSucsess(result));
			}, null);
		}
		// Scroll sounds stay muted until the list is built and the fade-in completes in
		// ApiSucsess.
		m_ScrollSe.IsListening = false;
		switch (m_eBattleType)
		{
		case AppStrings.QuestType.Normal:
		case AppStrings.QuestType.Event:
			CommonUI.ShowTitle(CommonUI.ContentTab.Battle, "バトル選択");
			break;
		case AppStrings.QuestType.Special:
			CommonUI.ShowTitle(CommonUI.ContentTab.Battle, "バトル選択");
			break;
		}
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		// The Back target defaults to MenuBattleSelect when the caller passes no back_menu.
		m_BackMenu = ParamReader.ReadOrDefault(hash, "back_menu", ScreenId.MenuBattleSelect);
		m_BackData = ParamReader.ReadOrDefault<Dictionary<string, object>>(hash, "back_data", null);
	}

	private IEnumerator ApiSucsess(object result)
	{
		ObjectReader json = new ObjectReader(result);
		m_questList = json.GetObjectList<ResourceScreen>("questList", null);
		bool is_raid_appear = json.ReadFlagSecond("appearBossFlg");
		m_RaidButton.SetActive(is_raid_appear);
		m_MstEventType = json.GetValue<AppStrings.MissionMode>("questType");
		// An eventID in the answer overrides the list: eventType 3 loads the coop main menu with
		// that id, and any other value leaves the screen as it is.
		if (json.HasKey("eventID"))
		{
			Dictionary<string, object> hash = new Dictionary<string, object>
			{
				{
					"id",
					json.GetValue<uint>("eventID")
				}
			};
			switch (json.GetValue<int>("eventType"))
			{
			case 3:
				UnitySceneManager.LoadMenu(ScreenId.MenuCoopMain, hash, true);
				break;
			}
		}
		else if (m_questList == null || m_questList.Count == 0)
		{
			ScreenManager.TouchGuardEnabled = false;
			PopupManager.ShowMessage("注意", "クエストがありません。\n再度入りなおしてください。", delegate(Action act)
			{
				UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
				act();
			});
		}
		else
		{
			m_BattleSelectGroup.Init(OnSelectQuest, m_questList, OnSelectAreaDetail);
			// Waits one frame after Init before InitOpenStage opens a banner.
			yield return null;
			// Opens the banner chosen by GetOldBannerNum before the fade-in.
			yield return StartCoroutine(m_BattleSelectGroup.InitOpenStage(GetOldBannerNum(m_OldAreaNum)));
			ScreenManager.FadeIn(delegate
			{
				m_ScrollSe.IsListening = true;
				if (TutorialManager.IsTutorialIncomplete)
				{
					TutorialManager.TutorialProcessRun(m_FirstQuestButton);
					m_ScrollRect.enabled = false;
				}
				if (m_eBattleType == AppStrings.QuestType.Special)
				{
					TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.BattleSpecialQuest);
				}
			});
		}
	}

	public void OnSelectQuest(int questNum, int areaNum)
	{
		if (TutorialManager.IsTutorialIncomplete)
		{
			TutorialManager.TutorialProcessRun(m_FirstQuestButton);
		}
		// questNum and areaNum index straight into the loaded list, so they must come from this
		// list as it was last built.
		m_SelectQuest = m_questList[questNum];
		m_SelectArea = m_SelectQuest.Items[areaNum];
		m_SelectAreaNum = areaNum;
		dispType = DispType.SelectHelp;
		m_BattleSelectGroup.gameObject.SetActive(value: false);
		m_heloPop = PopupManager.ShowPopupHelpSelect((int)m_MstEventType, OnSelectSupport, OnBack);
	}

	public void OnSelectSupport(MasterDataEntry help)
	{
		m_SelectSupport = help;
		dispType = DispType.SelectTroop;
		// During the tutorial a null handler is pushed, so the back key does nothing on the troop
		// step.
		InputManager.BackKeyEventPush(TutorialManager.IsTutorialIncomplete ? null : new Action(OnBack));
		m_PopupTroopSelect.gameObject.SetActive(value: true);
		m_PopupTroopSelect.Init(m_SelectAreaNum, m_SelectArea, GameDataHub.Cards, m_SelectSupport, OnGoBattle, delegate
		{
			m_heloPop.gameObject.SetActive(value: true);
		}, OnGoUnitEdit, OnAutoEdit, delegate
		{
			InputManager.BackKeyEventLock(false);
			m_PopupTroopSelect.Disp();
		});
		if (TutorialManager.IsTutorialIncomplete)
		{
			TutorialManager.TutorialProcessRun(m_GoBattleButton);
		}
	}

	public void OnGoBattle(int num)
	{
		ScreenManager.TouchGuardEnabled = true;
		GoBattle(num);
	}

	private void GoBattle(int num)
	{
		m_SelectDeckNum = num;
		SoundManager.UninstallStoryVoice();
		SoundManager.InstallStoryVoice($"ElnotecBV_{"00"}", null);
		SoundManager.SetVolume();
		m_CheckBattleReturnCnt = 0;
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = GameDataHub.UserId;
		hashtable["areaID"] = m_SelectArea.AreaId;
		// The server expects 1-based deck ids, so deck index 0 is sent as deckID 1.
		hashtable["deckID"] = m_SelectDeckNum + 1;
		hashtable["helpUserID"] = m_SelectSupport.UserId;
		hashtable["helpCardID"] = m_SelectSupport.DisplayId;
		// Sends one mstCardID per slot, numbered from 1; if the slot count were 5 and the deck
		// held 3 cards, mstCardID4 and mstCardID5 would be 0.
		for (int i = 0; i < AppStrings.DeckCardSlotCount; i++)
		{
			uint value = ((GameDataHub.Cards[m_SelectDeckNum].CardIds.Count > i) ? GameDataHub.Cards[m_SelectDeckNum].CardIds[i] : 0u);
			hashtable["mstCardID" + (i + 1)] = value;
		}
		hashtable["questListType"] = (int)m_eBattleType;
		// Compares the chosen area with the last area of the last quest; this assumes the list and
		// that quest are not empty.
		s_IsLatestAfter = m_questList[m_questList.Count - 1].Items[m_questList[m_questList.Count - 1].Items.Count - 1].AreaId == m_SelectArea.AreaId;
		Api.Request(TutorialManager.IsTutorialIncomplete ? "tutorial/battleGenerator" : "battle/generator", hashtable, delegate(object result)
		{
			StartCoroutine(BattleAPISucsess(result));
		}, null, true);
	}

	private IEnumerator BattleAPISucsess(object result)
	{
		// A normal answer starts the battle; a resume answer leaves the resume popup to take over.
		if (!CheckBattleReturn(result))
		{
			// Reached only after CheckBattleReturn gave up past the limit; the coroutine ends
			// without starting a battle or recording the tracking event.
			if (m_CheckBattleReturnCnt > CHECK_BATTLE_RETURN_MAX)
			{
				yield break;
			}
			TutorialManager.TutorialProcessRun();
			// The BP cost is taken locally only when the player status is present.
			if (!GameDataHub.IsStatusMissing)
			{
				GameDataHub.Energy -= m_SelectArea.BpCost;
				CommonUI.AddBP(-m_SelectArea.BpCost, 0.5f);
			}
			// The voice line comes from the character of the first card in the selected deck.
			CardData battleCardData = MasterDataTable<CardData>.GetRecord(GameDataHub.Cards[m_SelectDeckNum].CardIds[0].ToString());
			UtilBattle.PlayVoice(BattleConfig.BattleEventType.GoBattle, battleCardData.CharaId);
			// Gives the voice 0.8 seconds before the fade-out starts.
			yield return new WaitForSeconds(0.8f);
			Dictionary<string, object> hash = new Dictionary<string, object>
			{
				{
					"battleData",
					result
				},
				{
					"areaID",
					m_SelectArea.AreaId
				}
			};
			ScreenManager.FadeOut(delegate
			{
				CommonUI.Hide();
				UnitySceneManager.LoadScene(SceneName.Battle, hash, true);
			});
			if (m_heloPop != null)
			{
				UnityEngine.Object.Destroy(m_heloPop.gameObject);
			}
		}
		// Runs both after a fresh battle starts and when the resume popup was shown.
		AppsFlyerTracker.TrackPurchaseEvent(AppsFlyerTracker.TrackingEvent.af_stage_archieved, m_SelectArea.AreaId.ToString());
	}

	/// <summary>
	/// Returns true when a resume popup was shown, and false for a normal answer or once the
	/// counter passes the limit.
	/// </summary>
	private bool CheckBattleReturn(object result)
	{
		bool flag = false;
		ObjectReader json = new ObjectReader(result);
		uint battleComeBackID = json.GetValue<uint>("battleComeBackID");
		if (battleComeBackID != 0)
		{
			flag = true;
			m_CheckBattleReturnCnt++;
			if (m_CheckBattleReturnCnt > CHECK_BATTLE_RETURN_MAX)
			{
				return false;
			}
			TextKeyResolver.ShowResumeBattlePopup(battleComeBackID, BattleReturn, null);
		}
		return flag;
	}

	private void BattleReturn(uint battleComeBackID, object result)
	{
		// Id 1 feeds the new result back through BattleAPISucsess, so a repeated resume answer
		// increments the counter again.
		if (battleComeBackID == 1)
		{
			StartCoroutine(BattleAPISucsess(result));
			return;
		}
		string key = string.Empty;
		// Other ids choose which key the battle scene reads the resume data from.
		switch ((AppStrings.BattleMode)battleComeBackID)
		{
		case AppStrings.BattleMode.PvP:
			key = "pvpBattleData";
			break;
		case AppStrings.BattleMode.Coop:
			key = "coopBattleData";
			break;
		}
		Dictionary<string, object> value = new Dictionary<string, object>
		{
			{
				key,
				result
			}
		};
		ScreenManager.FadeOut(delegate
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Battle, value, true);
		});
		if (m_heloPop != null)
		{
			UnityEngine.Object.Destroy(m_heloPop.gameObject);
		}
	}

	protected override void OnBack()
	{
		// Each case undoes one step: stage leaves the screen, help returns to the stage list, and
		// troop returns to the help popup.
		switch (dispType)
		{
		case DispType.SelectStage:
			InputManager.BackKeyEventLock(true);
			// Blocks touch and the back key while leaving, so a second input cannot start another
			// load.
			ScreenManager.TouchGuardEnabled = true;
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(m_BackMenu, m_BackData, true);
			});
			break;
		case DispType.SelectHelp:
			m_BattleSelectGroup.gameObject.SetActive(value: true);
			dispType = DispType.SelectStage;
			if (m_heloPop != null)
			{
				// The help popup handles its own closing; the reference is cleared so later
				// destroy checks skip it.
				m_heloPop.OnBack();
				m_heloPop = null;
			}
			break;
		case DispType.SelectTroop:
			m_PopupTroopSelect.gameObject.SetActive(value: false);
			// The help popup stays open behind, so only the troop popup is hidden.
			m_PopupTroopSelect.Hide();
			dispType = DispType.SelectHelp;
			break;
		}
	}

	protected override void OnMoveTop()
	{
		base.OnMoveTop();
		if (m_heloPop != null)
		{
			UnityEngine.Object.Destroy(m_heloPop.gameObject);
		}
	}

	public void OnClickRaidButton()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopRaid, null, true);
		});
	}

	/// <summary>
	/// Only shows area details; dispType and the popups are unchanged.
	/// </summary>
	public void OnSelectAreaDetail(int questNum, int areaNum)
	{
		m_SelectQuest = m_questList[questNum];
		m_SelectArea = m_SelectQuest.Items[areaNum];
		PopupManager.ShowPopupAreaDetail(m_SelectArea);
	}

	public void OnGoUnitEdit()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.TouchGuardEnabled = true;
		Dictionary<string, object> hash = new Dictionary<string, object>
		{
			{
				"back_menu",
				11
			}
		};
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.UnitEdit, hash, false);
		});
	}

	public void OnAutoEdit(int deckIndex)
	{
		Debug.Log("OnAutoEdit");
		PopupManager.ShowPopupAutoUnitEdit(OnAutoEditEnd);
	}

	public void OnAutoEditEnd(List<UnitCard> cards)
	{
		Debug.Log("OnAutoEditEnd : " + cards);
	}

	/// <summary>
	/// Chooses the quest banner to open: by default the last index; for example, with 3 quests it
	/// opens index 2.
	/// </summary>
	private int GetOldBannerNum(uint _araeID)
	{
		int result = m_questList.Count - 1;
		// Searches only when a previous area id is known and the last battle was not the newest
		// area.
		if (!s_IsLatestAfter && _araeID > 0)
		{
			for (int i = 0; i < m_questList.Count; i++)
			{
				for (int j = 0; j < m_questList[i].Items.Count; j++)
				{
					if (m_questList[i].Items[j].AreaId == _araeID)
					{
						result = i;
						// This break ends only the inner loop, so if the area appeared in several
						// quests, the last one found would win; with area 12 in quest 1 the result
						// is 1.
						break;
					}
				}
			}
		}
		return result;
	}

	private enum DispType
	{
		SelectStage,
		SelectHelp,
		SelectTroop
	}
}
