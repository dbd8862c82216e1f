// The battle part's endpoints: the stage lists and stage battles (battle/*, tutorial/quest and
// battle steps), PvP (pvp/*) and the co-op raid (eventRaid/top, boss*, giveup, rewards). The server
// builds each battle whole: the generator answers every wave with its complete log (BattleSim, a
// fixed rule over the two sides' cards); a heal (recovery) or a continue is kept as a decision and
// the log is answered again from the turn asked; the result applies rewards, EXP and missions to the
// user's state. The user's battle state is at the end of this file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public static partial class Endpoints
	{
		// ---- stage lists -------------------------------------------------------------------

		/// <summary>MenuStageBattleSelect: the quests of one AppStrings.QuestType with their areas (ResourceScreen).</summary>
		[Endpoint("battle/questList")]
		private static Dictionary<string, object> BattleQuestList(Call call)
		{
			User user = call.RequireUser();
			return BattleBook.QuestList(call, user, call.Int("questListType", BattleBook.QuestNormal), false);
		}

		/// <summary>MenuStageBattleSelect during the tutorial: the normal quests, only the first area open.</summary>
		[Endpoint("tutorial/questList")]
		private static Dictionary<string, object> TutorialQuestList(Call call)
		{
			User user = call.RequireUser();
			return BattleBook.QuestList(call, user, BattleBook.QuestNormal, true);
		}

		/// <summary>PopupHelpSelect: the helpers to choose from (MasterDataEntry rows).</summary>
		[Endpoint("battle/getHelpUserDataList")]
		[Endpoint("tutorial/helpList")]
		private static Dictionary<string, object> HelpUserDataList(Call call)
		{
			User user = call.RequireUser();
			var rows = new List<object>();
			foreach (User other in call.State.Users
				.Where(u => u != user && BattleBook.DeckCards(u, 0).Count > 0)
				.OrderByDescending(u => FriendBook.Relation(user, u))
				.ThenBy(u => u.UserId)
				.Take(BattleBook.HelperCount))
			{
				Card card = BattleBook.DeckCards(other, 0)[0];
				rows.Add(BattleBook.HelperRow(other.UserId, other.UserName, other.Level, card.MstCardId, card.Level, FriendBook.Relation(user, other), other.Decks[0].Wire(other)));
			}
			for (int i = 0; rows.Count < BattleBook.HelperCount && i < BattleBook.NpcCount; i++)
			{
				BattleBook.Npc npc = BattleBook.NpcOf(call.Files, i);
				rows.Add(BattleBook.HelperRow(npc.UserId, npc.Name, npc.Level, npc.CardIds[0], 1, 0, npc.DeckWire(call.Files)));
			}
			return new Dictionary<string, object>
			{
				{ "helpUserDataList", rows },
			};
		}

		// ---- stage battles -----------------------------------------------------------------

		/// <summary>
		/// MenuStageBattleSelect.GoBattle: a new stage battle (QuestData) with the deck's cards and
		/// the helper's card; BP is spent. A battle left unfinished is offered again instead
		/// (battleComeBackID).
		/// </summary>
		[Endpoint("battle/generator")]
		private static Dictionary<string, object> BattleGenerator(Call call)
		{
			User user = call.RequireUser();
			if (user.Battle != null && !user.Battle.Lost)
			{
				return new Dictionary<string, object> { { "battleComeBackID", user.Battle.Mode } };
			}
			JsonObject area = MenuData.Find(call.Files, "quest/mst_area", "mst_area_id", call.UInt("areaID"));
			if (area == null)
			{
				throw ApiError.BadRequest("no area " + call.UInt("areaID"));
			}
			int useBp = MenuData.Int(area, "use_ap");
			if (user.Bp < useBp)
			{
				throw ApiError.Invalid("BPが不足しています。");
			}
			List<BattleUnit> players = BattleBook.Players(call, user);
			if (players.Count == 0)
			{
				throw ApiError.Invalid("部隊にカードがいません。");
			}
			BattleUnit helper = BattleBook.Helper(call, call.UInt("helpUserID"), call.UInt("helpCardID"), players.Count);
			if (helper != null)
			{
				players.Add(helper);
			}
			user.Bp -= useBp;
			// The client takes the area's BP off its own status (BattleAPISucsess), so this answer carries no status.
			call.SkipUserData = true;
			user.Battle = BattleBook.Stage(call, area, players, call.Int("questListType", BattleBook.QuestNormal), false);
			user.Battle.HelpUserId = helper == null ? 0 : call.UInt("helpUserID");
			user.Battle.UseBp = useBp;
			user.BattleComeBackId = (uint)user.Battle.Mode;
			return BattleBook.BattleData(call, user.Battle, 0, 0);
		}

		/// <summary>TutorialManager: the tutorial battle in the first area, with the first deck or the tutorial team.</summary>
		[Endpoint("tutorial/battleGenerator")]
		private static Dictionary<string, object> TutorialBattleGenerator(Call call)
		{
			User user = call.RequireUser();
			JsonObject area = BattleBook.Areas(call, BattleBook.QuestNormal).FirstOrDefault();
			if (area == null)
			{
				throw ApiError.BadRequest("no area");
			}
			List<BattleUnit> players = BattleBook.Players(call, user);
			if (players.Count == 0)
			{
				BattleBook.Npc team = BattleBook.NpcOf(call.Files, 0);
				for (int i = 0; i < team.CardIds.Count; i++)
				{
					players.Add(BattleBook.CardUnit(call.Files, i, team.CardIds[i], 0, null));
				}
			}
			user.Battle = BattleBook.Stage(call, area, players, BattleBook.QuestNormal, true);
			user.BattleComeBackId = (uint)user.Battle.Mode;
			return BattleBook.BattleData(call, user.Battle, 0, 0);
		}

		/// <summary>
		/// BattleManager.APIHeal: the player accepted the heal request of turnID; the battle is
		/// answered again from that turn of the current wave (waveID, the wave's number; 1 when
		/// absent) with the heal applied.
		/// </summary>
		[Endpoint("battle/recovery")]
		[Endpoint("tutorial/battleRecovery")]
		[Endpoint("pvp/recovery")]
		[Endpoint("eventRaid/bossRecovery")]
		private static Dictionary<string, object> BattleRecovery(Call call)
		{
			User user = call.RequireUser();
			BattleRecord battle = BattleBook.Current(user);
			int wave = BattleBook.WaveIndex(battle, call.UInt("waveID", 1));
			uint turn = call.UInt("turnID");
			BattleSim.Outcome before = BattleSim.Run(battle);
			if (!before.HealTurns.Contains(wave + ":" + turn))
			{
				throw ApiError.BadRequest("no heal request at " + wave + ":" + turn);
			}
			if (!battle.Decisions.Any(d => d.Kind == BattleDecision.Heal && d.Wave == wave && d.Turn == turn))
			{
				battle.Decisions.Add(new BattleDecision { Kind = BattleDecision.Heal, Wave = wave, Turn = turn });
			}
			Dictionary<string, object> data = BattleBook.BattleData(call, battle, wave, turn);
			if (battle.Mode == BattleRecord.ModePvp)
			{
				// APIHeal reads every heal answer as QuestData: the PvP battle's one wave goes under "wave" too.
				data = new Dictionary<string, object>(data) { { "wave", new List<object> { data } } };
			}
			return data;
		}

		/// <summary>
		/// BattleManager.APIContinue: after the player's side fell, one stone brings every card back
		/// at full HP and the battle goes on from that turn.
		/// </summary>
		[Endpoint("battle/battleContinue")]
		private static Dictionary<string, object> BattleContinue(Call call)
		{
			User user = call.RequireUser();
			BattleRecord battle = user.Battle;
			if (battle == null || battle.Mode != BattleRecord.ModeStage)
			{
				throw ApiError.Invalid("バトルが見つかりませんでした。");
			}
			int wave = BattleBook.WaveIndex(battle, call.UInt("waveID", 1));
			uint turn = call.UInt("turnID");
			BattleSim.Outcome before = BattleSim.Run(battle);
			if (before.Won || before.TimeUp || before.LastWave != wave || before.LastTurn != turn)
			{
				throw ApiError.BadRequest("no defeat at " + wave + ":" + turn);
			}
			JsonObject area = MenuData.Find(call.Files, "quest/mst_area", "mst_area_id", battle.AreaId);
			if (area != null && MenuData.Int(area, "enable_continue_flg") == 0)
			{
				throw ApiError.Invalid("このエリアではコンティニューできません。");
			}
			if (user.FreeStone + user.PaymentStone < BattleBook.ContinueStone)
			{
				throw ApiError.Invalid("戦刻石が不足しています。");
			}
			int fromFree = Math.Min(user.FreeStone, BattleBook.ContinueStone);
			user.FreeStone -= fromFree;
			user.PaymentStone -= BattleBook.ContinueStone - fromFree;
			battle.Decisions.Add(new BattleDecision { Kind = BattleDecision.Continue, Wave = wave, Turn = turn });
			battle.Lost = false;
			user.BattleComeBackId = (uint)battle.Mode;
			return BattleBook.BattleData(call, battle, wave, turn);
		}

		/// <summary>
		/// BattleManager.APIResult: the end of a stage battle (EventDataResponse). isWin 0 is a win
		/// when the server's log ends in one; a win gives the waves' and the area's rewards, EXP to
		/// the user and the deck's cards, the area's missions, and may call the raid boss.
		/// </summary>
		[Endpoint("battle/result")]
		[Endpoint("tutorial/battleResult")]
		private static Dictionary<string, object> BattleResult(Call call)
		{
			User user = call.RequireUser();
			BattleRecord battle = user.Battle;
			if (battle == null || battle.Mode != BattleRecord.ModeStage)
			{
				if (call.Path == "tutorial/battleResult")
				{
					// The tutorial asks for its result again on the way to the result screen.
					return BattleBook.EmptyResult(call, user, user.LastAreaId);
				}
				throw ApiError.Invalid("バトルが見つかりませんでした。");
			}
			BattleSim.Outcome outcome = BattleSim.Run(battle);
			bool won = call.Int("isWin", 0) == 0 && outcome.Won;
			// A lost battle is kept (Lost) while a continue may still bring it back; the next
			// battle replaces it.
			user.Battle = won ? null : battle;
			battle.Lost = !won;
			user.BattleComeBackId = 0;
			user.LastAreaId = battle.AreaId;
			JsonObject area = MenuData.Find(call.Files, "quest/mst_area", "mst_area_id", battle.AreaId);
			var result = new Dictionary<string, object>
			{
				{ "questID", area == null ? 0u : MenuData.UInt(area, "mst_quest_id") },
				{ "areaID", battle.AreaId },
			};
			int exp = won ? Math.Max(1, battle.UseBp) * BattleBook.ExpPerBp : 0;
			result["userInfo"] = BattleBook.GiveUserExp(call, user, exp);
			result["cardDataList"] = BattleBook.GiveCardExp(call, user, battle, won ? exp / 2 : 0);
			var waveRewards = new List<object>();
			var areaRewards = new List<object>();
			if (won)
			{
				user.CountAction("battle_win", call.Now);
				foreach (BattleWave wave in battle.Waves)
				{
					foreach (BattleReward reward in wave.Rewards)
					{
						PresentBox.Grant(call, user, reward.Type, reward.Value, reward.Count);
						waveRewards.Add(PresentBox.RewardData(reward.Type, reward.Value, reward.Count));
					}
				}
				if (!user.ClearedAreaIds.Contains(battle.AreaId))
				{
					user.ClearedAreaIds.Add(battle.AreaId);
					PresentBox.Grant(call, user, PresentBox.Billing, 1, BattleBook.FirstClearStones);
					areaRewards.Add(PresentBox.RewardData(PresentBox.Billing, 1, BattleBook.FirstClearStones));
				}
				if (battle.HelpUserId != 0)
				{
					// The helper's help point that PopupHelpSelect offered (gacha points, more for one the player follows).
					User helpUser = call.State.Find(battle.HelpUserId);
					PresentBox.Grant(call, user, PresentBox.ItemReward, BattleBook.GachaPointItem, BattleBook.HelpPoint(helpUser == null ? 0 : FriendBook.Relation(user, helpUser)));
				}
				if (!battle.Tutorial)
				{
					result["raidBossData"] = BattleBook.CallRaidBoss(call, user, area);
				}
			}
			result["waveReward"] = waveRewards;
			result["areaReward"] = areaRewards;
			if (area != null)
			{
				result["missionInfo"] = BattleBook.Missions(call, user, battle, outcome, won);
			}
			User helper = battle.HelpUserId == 0 ? null : call.State.Find(battle.HelpUserId);
			if (helper != null && helper != user)
			{
				BattleUnit helperUnit = battle.Players.FirstOrDefault(p => p.Helper);
				result["helpUserData"] = new Dictionary<string, object>
				{
					{ "userID", helper.UserId },
					{ "mstCardID", helperUnit == null ? 0u : helperUnit.MstCardId },
					{ "userLevel", helper.Level },
					{ "userName", helper.UserName },
					{ "cardLevel", 1 },
					{ "totalPower", BattleBook.DeckCards(helper, 0).Sum(c => c.Power) },
					{ "friendType", FriendBook.Relation(user, helper) },
				};
			}
			return result;
		}

		/// <summary>TextKeyResolver.RequestBattleComeback: the unfinished battle, answered whole again.</summary>
		[Endpoint("battle/battleComeback")]
		[Endpoint("pvp/battleComeback")]
		[Endpoint("eventRaid/battleComeback")]
		private static Dictionary<string, object> BattleComeback(Call call)
		{
			User user = call.RequireUser();
			BattleRecord battle = BattleBook.Current(user);
			return BattleBook.BattleData(call, battle, 0, 0);
		}

		// ---- PvP ---------------------------------------------------------------------------

		/// <summary>MenuPvPBattleSelect: the player's decks and the opponents (ScreenParams).</summary>
		[Endpoint("pvp/battlePlayerList")]
		private static Dictionary<string, object> PvpBattlePlayerList(Call call)
		{
			User user = call.RequireUser();
			var enemies = new List<Dictionary<string, object>>();
			foreach (User other in call.State.Users.Where(u => u != user && BattleBook.DeckCards(u, 0).Count > 0).OrderBy(u => u.UserId).Take(BattleBook.PvpEnemyCount))
			{
				enemies.Add(BattleBook.PvpEnemyRow(other.UserId, other.UserName, other.Level, other.Decks[0].Wire(other)));
			}
			for (int i = 0; enemies.Count < BattleBook.PvpEnemyCount && i < BattleBook.NpcCount; i++)
			{
				BattleBook.Npc npc = BattleBook.NpcOf(call.Files, i);
				enemies.Add(BattleBook.PvpEnemyRow(npc.UserId, npc.Name, npc.Level, npc.DeckWire(call.Files)));
			}
			// An opponent fought shows its result (PvPListItem: 1 won, 2 lost) and is not offered
			// again; once every one listed has been fought, the list starts anew.
			if (enemies.All(e => user.PvpBattleStates.ContainsKey((uint)e["enemyUserID"])))
			{
				user.PvpBattleStates.Clear();
			}
			foreach (Dictionary<string, object> enemy in enemies)
			{
				enemy["battleState"] = user.PvpBattleStates.GetValueOrDefault((uint)enemy["enemyUserID"]);
			}
			return new Dictionary<string, object>
			{
				{ "battleUserData", new Dictionary<string, object>
					{
						{ "name", user.UserName },
						{ "level", user.Level },
						{ "deckDataList", user.Decks.Select(d => (object)d.Wire(user)).ToList() },
					} },
				{ "enemyUserDataList", enemies },
				{ "mstPvpID", BattleBook.MstPvpId },
			};
		}

		/// <summary>MenuPvPBattleConfirm.GoBattle: a PvP battle against the opponent's first deck (BattleFlowNode, one wave).</summary>
		[Endpoint("pvp/generator")]
		private static Dictionary<string, object> PvpGenerator(Call call)
		{
			User user = call.RequireUser();
			List<BattleUnit> players = BattleBook.Players(call, user);
			if (players.Count == 0)
			{
				throw ApiError.Invalid("部隊にカードがいません。");
			}
			uint enemyUserId = call.UInt("enemyUserID");
			var enemies = new List<BattleUnit>();
			string enemyName;
			User other = call.State.Find(enemyUserId);
			if (other != null && other != user)
			{
				enemyName = other.UserName;
				List<Card> cards = BattleBook.DeckCards(other, 0);
				for (int i = 0; i < cards.Count; i++)
				{
					enemies.Add(BattleBook.CardUnit(call.Files, i, cards[i].MstCardId, cards[i].UserCardId, cards[i]));
				}
			}
			else
			{
				BattleBook.Npc npc = BattleBook.NpcById(call.Files, enemyUserId);
				if (npc == null)
				{
					throw ApiError.Invalid("対戦相手が見つかりませんでした。");
				}
				enemyName = npc.Name;
				for (int i = 0; i < npc.CardIds.Count; i++)
				{
					enemies.Add(BattleBook.CardUnit(call.Files, i, npc.CardIds[i], 0, null));
				}
			}
			if (enemies.Count == 0)
			{
				throw ApiError.Invalid("対戦相手の部隊にカードがいません。");
			}
			// A PvP battle is never offered for resuming from here: a new one replaces an old one.
			user.Battle = new BattleRecord
			{
				Mode = BattleRecord.ModePvp,
				EnemyUserId = enemyUserId,
				EnemyUserName = enemyName,
				MstPvpId = call.UInt("mstPvpID", BattleBook.MstPvpId),
				RecoveryPoint = BattleBook.RecoveryPoint,
				Players = players,
				Waves = new List<BattleWave>
				{
					new BattleWave { WaveNo = 1, LotsId = BattleBook.LotsBoss, Bgm = BattleBook.BgmPvp, Background = 1, Enemies = enemies },
				},
			};
			user.BattleComeBackId = (uint)user.Battle.Mode;
			return BattleBook.BattleData(call, user.Battle, 0, 0);
		}

		/// <summary>BattleManager.APIResult for PvP: EXP for the user and the deck's cards; a win is counted; the opponent's result is kept for the list.</summary>
		[Endpoint("pvp/result")]
		private static Dictionary<string, object> PvpResult(Call call)
		{
			User user = call.RequireUser();
			BattleRecord battle = user.Battle;
			if (battle == null || battle.Mode != BattleRecord.ModePvp)
			{
				throw ApiError.Invalid("バトルが見つかりませんでした。");
			}
			bool won = call.Int("isWin", 0) == 0 && BattleSim.Run(battle).Won;
			user.Battle = null;
			user.BattleComeBackId = 0;
			if (won)
			{
				user.PvpWins++;
			}
			user.PvpBattleStates[battle.EnemyUserId] = won ? 1 : 2;
			int exp = won ? BattleBook.PvpExp : BattleBook.PvpExp / 4;
			return new Dictionary<string, object>
			{
				{ "userInfo", BattleBook.GiveUserExp(call, user, exp) },
				{ "cardDataList", BattleBook.GiveCardExp(call, user, battle, exp / 2) },
			};
		}

		// ---- co-op raid ----------------------------------------------------------------------

		/// <summary>MenuCoopMain: the raid event (mstEventRaidID, 0 for the one running), the user's points and rewards (GameScreenController).</summary>
		[Endpoint("eventRaid/top")]
		private static Dictionary<string, object> EventRaidTop(Call call)
		{
			User user = call.RequireUser();
			JsonObject raid = RaidBook.Raid(call, call.UInt("mstEventRaidID"));
			uint raidId = MenuData.UInt(raid, "mst_event_raid_id");
			EventRaidRecord record = user.EventRaids.FirstOrDefault(r => r.MstEventRaidId == raidId);
			long point = record == null ? 0 : record.Point;
			RaidEventBook.Row own = RaidEventBook.Ranking(call, raidId).FirstOrDefault(r => r.User == user);
			JsonObject next = MenuData.ServerTable(call.Files, "event/mst_event_raid_reward")
				.Where(r => MenuData.UInt(r, "mst_event_raid_id") == raidId && MenuData.Int(r, "achieve_type") == RaidEventBook.AchievePoint && MenuData.Long(r, "border_count") > point)
				.OrderBy(r => MenuData.Long(r, "border_count")).FirstOrDefault();
			return new Dictionary<string, object>
			{
				{ "eventRaidData", RaidBook.EventRaidData(call, raid) },
				{ "userPoint", new Dictionary<string, object>
					{
						{ "rank", own == null ? 0u : own.Rank },
						{ "point", point.ToString(CultureInfo.InvariantCulture) },
						{ "nextRewardNecessaryPoint", next == null ? "0" : (MenuData.Long(next, "border_count") - point).ToString(CultureInfo.InvariantCulture) },
						{ "presentType", next == null ? 0 : MenuData.Int(next, "present_type") },
						{ "presentValue", next == null ? 0u : MenuData.UInt(next, "present_value") },
						{ "presentCount", next == null ? 0 : MenuData.Int(next, "present_count") },
						{ "receiveUserRewardFlg", RaidBook.AnyReceivable(call, user, raid, RaidEventBook.AchievePoint) ? 1 : 0 },
						{ "receiveRankingRewardFlg", RaidBook.AnyReceivable(call, user, raid, RaidEventBook.AchieveRanking) ? 1 : 0 },
						{ "storyID", 0 },
						{ "aggregationFlg", 0 },
					} },
				{ "appearBossFlg", RaidBook.ActiveBoss(call, user) != null ? 1 : 0 },
				{ "scriptName", "" },
			};
		}

		/// <summary>MenuCoopRaid: the user's raid boss (RaidBossRecord) and decks.</summary>
		[Endpoint("eventRaid/bossAppear")]
		private static Dictionary<string, object> EventRaidBossAppear(Call call)
		{
			User user = call.RequireUser();
			RaidBossState boss = RaidBook.ActiveBoss(call, user);
			if (boss == null)
			{
				throw ApiError.Invalid("レイドボスは出現していません。");
			}
			return new Dictionary<string, object>
			{
				{ "raidBossData", RaidBook.BossData(call, boss) },
				{ "userDeckDataList", user.Decks.Select(d => (object)d.Wire(user)).ToList() },
			};
		}

		/// <summary>
		/// MenuCoopRaid.OnClickGoBattle: a raid battle (QuestData, one wave) against the boss at
		/// its remaining HP; one SP is spent. A battle left unfinished is offered again instead.
		/// </summary>
		[Endpoint("eventRaid/bossGenerator")]
		private static Dictionary<string, object> EventRaidBossGenerator(Call call)
		{
			User user = call.RequireUser();
			if (user.Battle != null && !user.Battle.Lost)
			{
				return new Dictionary<string, object> { { "battleComeBackID", user.Battle.Mode } };
			}
			RaidBossState boss = RaidBook.ActiveBoss(call, user);
			if (boss == null)
			{
				throw ApiError.Invalid("レイドボスは出現していません。");
			}
			if (user.Sp < 1)
			{
				throw ApiError.Invalid("SPが不足しています。");
			}
			List<BattleUnit> players = BattleBook.Players(call, user);
			if (players.Count == 0)
			{
				throw ApiError.Invalid("部隊にカードがいません。");
			}
			user.Sp -= 1;
			user.Battle = new BattleRecord
			{
				Mode = BattleRecord.ModeCoop,
				MstEventRaidId = boss.MstEventRaidId,
				RecoveryPoint = BattleBook.RecoveryPoint,
				TurnLimit = RaidBook.TurnLimit,
				Players = players,
				Waves = new List<BattleWave>
				{
					new BattleWave { WaveNo = 1, LotsId = BattleBook.LotsBoss, Bgm = BattleBook.BgmRaid, Background = 1, Enemies = new List<BattleUnit> { RaidBook.BossUnit(call, boss) } },
				},
			};
			user.BattleComeBackId = (uint)user.Battle.Mode;
			return BattleBook.BattleData(call, user.Battle, 0, 0);
		}

		/// <summary>MenuCoopRaid.OnClickRetreat: the boss is let go.</summary>
		[Endpoint("eventRaid/giveup")]
		private static Dictionary<string, object> EventRaidGiveup(Call call)
		{
			User user = call.RequireUser();
			user.RaidBoss = null;
			if (user.Battle != null && user.Battle.Mode == BattleRecord.ModeCoop)
			{
				user.Battle = null;
				user.BattleComeBackId = 0;
			}
			return new Dictionary<string, object>();
		}

		/// <summary>
		/// BattleManager.APIResult for the raid: the damage done stays on the boss and adds to the
		/// event's points (a defeat adds a bonus); EXP for the user and the cards.
		/// </summary>
		[Endpoint("eventRaid/bossResult")]
		private static Dictionary<string, object> EventRaidBossResult(Call call)
		{
			User user = call.RequireUser();
			BattleRecord battle = user.Battle;
			if (battle == null || battle.Mode != BattleRecord.ModeCoop)
			{
				throw ApiError.Invalid("バトルが見つかりませんでした。");
			}
			BattleSim.Outcome outcome = BattleSim.Run(battle);
			user.Battle = null;
			user.BattleComeBackId = 0;
			RaidBossState boss = user.RaidBoss;
			EventRaidRecord record = user.EventRaid(battle.MstEventRaidId);
			long before = record.Point;
			long damage = outcome.EnemyDamage;
			long point = damage;
			if (boss != null)
			{
				boss.Hp = Math.Max(0, boss.Hp - damage);
				if (boss.Hp == 0)
				{
					point += RaidBook.DefeatBonus * boss.Level;
					user.RaidBoss = null;
				}
			}
			record.Point += point;
			record.UpdatedAt = call.Now;
			int exp = outcome.Won ? RaidBook.Exp : RaidBook.Exp / 2;
			// The point rewards this battle's points reached (received from MenuCoopReward).
			var reached = RaidBook.RewardRows(call, RaidBook.Raid(call, battle.MstEventRaidId), RaidEventBook.AchievePoint)
				.Where(r => MenuData.Long(r, "border_count") > before && MenuData.Long(r, "border_count") <= record.Point)
				.Select(r => (object)new Dictionary<string, object>
				{
					{ "reward", PresentBox.RewardData(MenuData.Int(r, "present_type"), MenuData.UInt(r, "present_value"), MenuData.Int(r, "present_count")) },
					{ "point", MenuData.Long(r, "border_count").ToString(CultureInfo.InvariantCulture) },
				}).ToList();
			return new Dictionary<string, object>
			{
				{ "userInfo", BattleBook.GiveUserExp(call, user, exp) },
				{ "cardDataList", BattleBook.GiveCardExp(call, user, battle, exp / 2) },
				{ "eventData", new Dictionary<string, object>
					{
						{ "eventPoint", new Dictionary<string, object>
							{
								{ "getPointText", point.ToString(CultureInfo.InvariantCulture) },
								{ "getBefPointText", damage.ToString(CultureInfo.InvariantCulture) },
								{ "multipleText", "1" },
								{ "befPoint", before.ToString(CultureInfo.InvariantCulture) },
								{ "aftPoint", record.Point.ToString(CultureInfo.InvariantCulture) },
							} },
						{ "eventReward", reached },
					} },
			};
		}

		/// <summary>MenuCoopReward: the user's point rewards and the rank rewards, each with its state.</summary>
		[Endpoint("eventRaid/userReward")]
		private static Dictionary<string, object> EventRaidUserReward(Call call)
		{
			User user = call.RequireUser();
			JsonObject raid = RaidBook.Raid(call, call.UInt("mstEventRaidID"));
			var rankings = new List<object>();
			foreach (IGrouping<uint, JsonObject> rank in RaidBook.RewardRows(call, raid, RaidEventBook.AchieveRanking).GroupBy(r => MenuData.UInt(r, "achieve_id")))
			{
				JsonObject first = rank.First();
				rankings.Add(new Dictionary<string, object>
				{
					{ "achieve_id", rank.Key },
					{ "start_rank", MenuData.Long(first, "start_rank") },
					{ "end_rank", MenuData.Long(first, "end_rank") },
					{ "receive_type", RaidEventBook.Status(call, user, raid, RaidEventBook.AchieveRanking, rank.Key) },
					{ "presentList", rank.Select(r => (object)PresentBox.RewardData(MenuData.Int(r, "present_type"), MenuData.UInt(r, "present_value"), MenuData.Int(r, "present_count"))).ToList() },
				});
			}
			return new Dictionary<string, object>
			{
				{ "ranking", new Dictionary<string, object> { { "rankingList", rankings } } },
				{ "userRewardList", RaidBook.AchievementRows(call, user, raid, RaidEventBook.AchievePoint) },
				{ "point_receive_time", RaidBook.ReceiveTime(raid) },
				{ "ranking_receive_time", RaidBook.ReceiveTime(raid) },
			};
		}

		/// <summary>MenuCoopOverallReward: the rewards of the whole server's points.</summary>
		[Endpoint("eventRaid/allReward")]
		private static Dictionary<string, object> EventRaidAllReward(Call call)
		{
			User user = call.RequireUser();
			JsonObject raid = RaidBook.Raid(call, call.UInt("mstEventRaidID"));
			return new Dictionary<string, object>
			{
				{ "rewardList", RaidBook.AchievementRows(call, user, raid, RaidEventBook.AchieveAll) },
				{ "point_receive_time", RaidBook.ReceiveTime(raid) },
			};
		}
	}

	/// <summary>The stage lists, the battles' sides and waves, their wire form, rewards and EXP.</summary>
	internal static class BattleBook
	{
		/// <summary>AppStrings.QuestType.</summary>
		public const int QuestNormal = 1;
		public const int QuestSpecial = 2;
		public const int QuestEvent = 3;

		/// <summary>mst_event event_type of a co-op raid event (AppStrings.MissionMode).</summary>
		public const int CoopEventType = 3;

		/// <summary>BattleConfig.EnemyKind: a wave of common enemies, the boss wave.</summary>
		public const uint LotsZako = 1;
		public const uint LotsBoss = 2;

		/// <summary>The BGM of a stage wave, a boss wave, PvP and the raid (SoundManager.PlayBGM).</summary>
		public const uint BgmStage = 10;
		public const uint BgmBoss = 11;
		public const uint BgmPvp = 12;
		public const uint BgmRaid = 13;

		/// <summary>The heals a battle allows (the heal gauge) and how much of the max HP one gives back.</summary>
		public const int RecoveryPoint = 3;
		public const int HealPercent = 50;

		/// <summary>BattleConfig.s_READONLY_USE_CONTINUE_STONE.</summary>
		public const int ContinueStone = 1;

		public const int ExpPerBp = 10;
		public const int PvpExp = 30;
		public const int FirstClearStones = 5;
		public const int MissionStones = 1;

		public const int HelperCount = 5;
		public const int PvpEnemyCount = 3;
		public const int NpcCount = 3;
		public const uint MstPvpId = 1;

		/// <summary>The enemies of the stages: id, name, element.</summary>
		private static readonly Tuple<uint, string, uint>[] Soldiers =
		{
			Tuple.Create(1001u, "足軽", 1u),
			Tuple.Create(1002u, "弓足軽", 2u),
			Tuple.Create(1003u, "槍足軽", 3u),
			Tuple.Create(1004u, "鉄砲足軽", 1u),
			Tuple.Create(1005u, "騎馬武者", 2u),
		};

		private static readonly Tuple<uint, string, uint> Commander = Tuple.Create(1101u, "侍大将", 3u);

		/// <summary>The items a stage wave drops: gacha points from common waves, a perfume from the boss.</summary>
		public const uint GachaPointItem = 4;
		private const uint FirstPerfumeItem = 10;

		/// <summary>The quests of a type now open (period and day of the week), in order, and their areas.</summary>
		public static List<JsonObject> Quests(Call call, int questListType)
		{
			string day = ((int)call.Now.DayOfWeek == 0 ? 7 : (int)call.Now.DayOfWeek).ToString(CultureInfo.InvariantCulture);
			return MenuData.Table(call.Files, "quest/mst_quest")
				.Where(q => MenuData.Int(q, "quest_type") == questListType && MenuData.InPeriod(q, "start_time", "end_time", call.Now))
				.Where(q => MenuData.Str(q, "week_cds").Length == 0 || MenuData.Str(q, "week_cds").Split(',').Contains(day))
				.OrderBy(q => MenuData.Int(q, "sort_no")).ThenBy(q => MenuData.UInt(q, "mst_quest_id"))
				.ToList();
		}

		public static List<JsonObject> AreasOf(Call call, uint questId)
		{
			return MenuData.Table(call.Files, "quest/mst_area")
				.Where(a => MenuData.UInt(a, "mst_quest_id") == questId)
				.OrderBy(a => MenuData.Int(a, "sort_no")).ThenBy(a => MenuData.UInt(a, "mst_area_id"))
				.ToList();
		}

		/// <summary>Every area of the type's quests, in play order.</summary>
		public static List<JsonObject> Areas(Call call, int questListType)
		{
			return Quests(call, questListType).SelectMany(q => AreasOf(call, MenuData.UInt(q, "mst_quest_id"))).ToList();
		}

		/// <summary>
		/// The answer of battle/questList: each quest with its areas; a normal area opens when the
		/// one before it is cleared (the first always), other types' areas are all open. A normal
		/// quest is listed once reached (its first area open): the list opens on the last one listed
		/// (MenuStageBattleSelect.GetOldBannerNum).
		/// </summary>
		public static Dictionary<string, object> QuestList(Call call, User user, int questListType, bool tutorial)
		{
			var quests = new List<object>();
			JsonObject before = null;
			foreach (JsonObject quest in Quests(call, questListType))
			{
				if (questListType == QuestNormal && before != null && !user.ClearedAreaIds.Contains(MenuData.UInt(before, "mst_area_id")))
				{
					break;
				}
				var areas = new List<object>();
				foreach (JsonObject area in AreasOf(call, MenuData.UInt(quest, "mst_quest_id")))
				{
					uint areaId = MenuData.UInt(area, "mst_area_id");
					bool open = questListType != QuestNormal || before == null || user.ClearedAreaIds.Contains(MenuData.UInt(before, "mst_area_id"));
					if (tutorial)
					{
						open = before == null;
					}
					before = area;
					var row = new Dictionary<string, object>
					{
						{ "areaID", areaId },
						{ "useBp", MenuData.Int(area, "use_ap") },
						{ "possibleFlg", open ? 1 : 0 },
						{ "enemyDataList", EnemyKinds(call, area).Select(e => (object)new Dictionary<string, object>
							{
								{ "mst_enemy_id", e.Item1 },
								{ "enemy_name", e.Item2 },
								{ "element_id", e.Item3 },
							}).ToList() },
						{ "rewardDataList", PresentBox.RewardData(PresentBox.ItemReward, Perfume(areaId), 1) },
					};
					for (int i = 1; i <= 3; i++)
					{
						row["mission" + i + "_complete_flg"] = user.ClearedMissions.Contains(areaId + ":" + i) ? 1 : 0;
					}
					areas.Add(row);
				}
				quests.Add(new Dictionary<string, object>
				{
					{ "questID", MenuData.UInt(quest, "mst_quest_id") },
					{ "listImage", "" },
					{ "areaList", areas },
				});
			}
			var answer = new Dictionary<string, object>
			{
				{ "questList", quests },
				{ "appearBossFlg", RaidBook.ActiveBoss(call, user) != null ? 1 : 0 },
				{ "questType", questListType == QuestEvent ? 3 : questListType },
			};
			// With no event quests, the event battles of a running co-op raid event are its hub (MenuCoopMain).
			JsonObject coop = questListType != QuestEvent || quests.Count > 0 ? null : MenuData.ServerTable(call.Files, "event/mst_event")
				.FirstOrDefault(e => MenuData.Int(e, "event_type") == CoopEventType && MenuData.InPeriod(e, "start_time", "end_time", call.Now));
			if (coop != null)
			{
				answer["eventID"] = MenuData.UInt(coop, "mst_event_id");
				answer["eventType"] = CoopEventType;
			}
			return answer;
		}

		/// <summary>The cards of a user's deck (index from 0) that the user holds, in slot order.</summary>
		public static List<Card> DeckCards(User user, int deck)
		{
			var cards = new List<Card>();
			if (deck < 0 || deck >= user.Decks.Count)
			{
				return cards;
			}
			foreach (uint id in user.Decks[deck].MstCardIds)
			{
				Card card = id == 0 ? null : user.Cards.FirstOrDefault(c => c.MstCardId == id);
				if (card != null)
				{
					cards.Add(card);
				}
			}
			return cards;
		}

		/// <summary>The player's side from mstCardID1…5 (the cards the user holds), else from the deck deckID.</summary>
		public static List<BattleUnit> Players(Call call, User user)
		{
			var cards = new List<Card>();
			for (int i = 1; i <= User.DeckSlots; i++)
			{
				uint id = call.UInt("mstCardID" + i);
				Card card = id == 0 ? null : user.Cards.FirstOrDefault(c => c.MstCardId == id && !cards.Contains(c));
				if (card != null)
				{
					cards.Add(card);
				}
			}
			if (cards.Count == 0)
			{
				cards = DeckCards(user, Math.Max(0, call.Int("deckID", 1) - 1));
			}
			var units = new List<BattleUnit>();
			for (int i = 0; i < cards.Count; i++)
			{
				units.Add(CardUnit(call.Files, i, cards[i].MstCardId, cards[i].UserCardId, cards[i]));
			}
			return units;
		}

		/// <summary>A card in battle: the user's card's stats, or the master's for a card nobody holds.</summary>
		public static BattleUnit CardUnit(DataFiles files, int slot, uint mstCardId, ulong userCardId, Card card)
		{
			JsonObject master = MenuData.Find(files, "card/mst_card", "mst_card_id", mstCardId);
			int hp = card != null ? card.Hp : master == null ? 1000 : MenuData.Int(master, "hp");
			JsonObject skill = master == null ? null : MenuData.Find(files, "card/mst_skill", "mst_skill_id", MenuData.UInt(master, "mst_card_skill_id"));
			return new BattleUnit
			{
				SkillId = skill == null ? 0u : MenuData.UInt(skill, "mst_skill_id"),
				SkillEffect = skill == null ? 0 : MenuData.Int(skill, "skill_effect_type"),
				SkillPower = skill == null ? 0 : MenuData.Int(skill, "skill_effect1"),
				Slot = slot,
				MstCardId = mstCardId,
				UserCardId = userCardId,
				Name = master == null ? "" : MenuData.Str(master, "card_name"),
				ElementId = master == null ? 1 : MenuData.UInt(master, "element_id"),
				MaxHp = Math.Max(1, hp),
				Atk = card != null ? card.Atk : master == null ? 300 : MenuData.Int(master, "atk"),
				Def = card != null ? card.Def : master == null ? 200 : MenuData.Int(master, "def"),
				Spd = card != null ? card.Spd : master == null ? 100 : MenuData.Int(master, "spd"),
			};
		}

		/// <summary>The helper's card: a user's card (helpCardID of their first deck) or a helper of the NPC list.</summary>
		public static BattleUnit Helper(Call call, uint helpUserId, uint helpCardId, int slot)
		{
			if (helpUserId == 0 || slot >= BattleSim.Slots)
			{
				return null;
			}
			BattleUnit unit = null;
			User other = call.State.Find(helpUserId);
			if (other != null)
			{
				Card card = DeckCards(other, 0).FirstOrDefault(c => c.MstCardId == helpCardId) ?? DeckCards(other, 0).FirstOrDefault();
				if (card != null)
				{
					unit = CardUnit(call.Files, slot, card.MstCardId, card.UserCardId, card);
				}
			}
			else
			{
				Npc npc = NpcById(call.Files, helpUserId);
				if (npc != null)
				{
					unit = CardUnit(call.Files, slot, npc.CardIds[0], 0, null);
				}
			}
			if (unit != null)
			{
				unit.Helper = true;
			}
			return unit;
		}

		/// <summary>
		/// A stage battle in the area: its waves (wave_count) of common enemies, the last one the
		/// boss's; their strength grows with the area's place in its list (weaker in the tutorial).
		/// </summary>
		public static BattleRecord Stage(Call call, JsonObject area, List<BattleUnit> players, int questListType, bool tutorial)
		{
			uint areaId = MenuData.UInt(area, "mst_area_id");
			int rank = Areas(call, questListType).FindIndex(a => MenuData.UInt(a, "mst_area_id") == areaId);
			rank = Math.Max(0, rank) + (questListType == QuestSpecial ? 3 : 0);
			int waveCount = Math.Max(1, MenuData.Int(area, "wave_count"));
			int enemyCount = Math.Min(BattleSim.Slots, Math.Max(1, MenuData.Int(area, "appear_enemy_count")));
			var waves = new List<BattleWave>();
			for (int w = 0; w < waveCount; w++)
			{
				bool boss = w == waveCount - 1;
				var enemies = new List<BattleUnit>();
				for (int s = 0; s < enemyCount; s++)
				{
					Tuple<uint, string, uint> kind = boss && s == 0 ? Commander : Soldiers[(int)((areaId + (uint)(w * 2) + (uint)s) % (uint)Soldiers.Length)];
					int hp = 600 + 150 * rank + 60 * w;
					int atk = 260 + 25 * rank + 10 * w;
					if (boss && s == 0)
					{
						hp *= 3;
						atk = atk * 3 / 2;
					}
					if (tutorial)
					{
						hp /= 2;
						atk /= 3;
					}
					enemies.Add(new BattleUnit
					{
						Slot = s,
						MstEnemyId = kind.Item1,
						Name = kind.Item2,
						ElementId = kind.Item3,
						MaxHp = hp,
						Atk = atk,
						Def = 60 + 10 * rank,
						Spd = 70 + 5 * rank + 3 * s,
						Boss = boss && s == 0,
					});
				}
				var rewards = new List<BattleReward>
				{
					boss ? new BattleReward { Type = PresentBox.ItemReward, Value = Perfume(areaId), Count = 1 }
						: new BattleReward { Type = PresentBox.ItemReward, Value = GachaPointItem, Count = 10 },
				};
				waves.Add(new BattleWave
				{
					WaveNo = (uint)(w + 1),
					LotsId = boss ? LotsBoss : LotsZako,
					Bgm = boss ? BgmBoss : BgmStage,
					Background = (uint)(1 + (rank + w) % 3),
					Enemies = enemies,
					Rewards = rewards,
				});
			}
			return new BattleRecord
			{
				Mode = BattleRecord.ModeStage,
				Tutorial = tutorial,
				AreaId = areaId,
				QuestListType = questListType,
				RecoveryPoint = RecoveryPoint,
				Players = players,
				Waves = waves,
			};
		}

		/// <summary>The kinds of enemy an area's waves hold (PopupAreaDetail).</summary>
		private static List<Tuple<uint, string, uint>> EnemyKinds(Call call, JsonObject area)
		{
			uint areaId = MenuData.UInt(area, "mst_area_id");
			int waveCount = Math.Max(1, MenuData.Int(area, "wave_count"));
			int enemyCount = Math.Min(BattleSim.Slots, Math.Max(1, MenuData.Int(area, "appear_enemy_count")));
			var kinds = new List<Tuple<uint, string, uint>>();
			for (int w = 0; w < waveCount; w++)
			{
				for (int s = 0; s < enemyCount; s++)
				{
					Tuple<uint, string, uint> kind = w == waveCount - 1 && s == 0 ? Commander : Soldiers[(int)((areaId + (uint)(w * 2) + (uint)s) % (uint)Soldiers.Length)];
					if (!kinds.Contains(kind))
					{
						kinds.Add(kind);
					}
				}
			}
			return kinds;
		}

		private static uint Perfume(uint areaId)
		{
			return FirstPerfumeItem + areaId % 4;
		}

		public static BattleRecord Current(User user)
		{
			if (user.Battle == null || user.Battle.Lost)
			{
				throw ApiError.Invalid("バトルが見つかりませんでした。");
			}
			return user.Battle;
		}

		/// <summary>The wave of a number (BattleStageData.WaveNo); the first for a number not found.</summary>
		public static int WaveIndex(BattleRecord battle, uint waveNo)
		{
			return Math.Max(0, battle.Waves.FindIndex(w => w.WaveNo == waveNo));
		}

		/// <summary>
		/// The battle as the client reads it: QuestData (wave[]) for stages and the raid, the one
		/// wave at the top for PvP (BattleFlowNode). From fromWave on, the first of them from the
		/// first log of turn fromTurn (0: every log), as BattleManager.ReloadBattleData splices.
		/// </summary>
		public static Dictionary<string, object> BattleData(Call call, BattleRecord battle, int fromWave, uint fromTurn)
		{
			BattleSim.Outcome outcome = BattleSim.Run(battle);
			var waves = new List<object>();
			for (int w = fromWave; w < battle.Waves.Count; w++)
			{
				List<Dictionary<string, object>> logs = w < outcome.Logs.Count ? outcome.Logs[w] : new List<Dictionary<string, object>>();
				if (w == fromWave && fromTurn != 0)
				{
					logs = logs.SkipWhile(l => Convert.ToUInt32(l["battleTurn"], CultureInfo.InvariantCulture) != fromTurn).ToList();
				}
				waves.Add(WaveData(call, battle, w, logs));
			}
			Dictionary<string, object> data;
			if (battle.Mode == BattleRecord.ModePvp)
			{
				data = (Dictionary<string, object>)waves[0];
			}
			else
			{
				data = new Dictionary<string, object> { { "wave", waves } };
			}
			data["battleComeBackID"] = 0;
			data["recoveryPoint"] = outcome.RecoveryLeft;
			data["maxRecoveryPoint"] = battle.RecoveryPoint;
			data["questListType"] = battle.QuestListType;
			data["areaID"] = battle.AreaId;
			if (!string.IsNullOrEmpty(battle.EnemyUserName))
			{
				data["enemyUserName"] = battle.EnemyUserName;
			}
			return data;
		}

		private static Dictionary<string, object> WaveData(Call call, BattleRecord battle, int w, List<Dictionary<string, object>> logs)
		{
			BattleWave wave = battle.Waves[w];
			var data = new Dictionary<string, object>
			{
				{ "waveNo", wave.WaveNo },
				{ "lotsID", wave.LotsId },
				{ "bgm", wave.Bgm },
				{ "background", wave.Background },
				{ "remainingTurn", battle.TurnLimit > 0 ? battle.TurnLimit : BattleSim.MaxTurns },
				{ "battleDetail", logs.Cast<object>().ToList() },
				{ "userCardDataList", battle.Players.Select(p => (object)PlayerCard(call, p)).ToList() },
				{ "rewardDataList", wave.Rewards.Select(r => (object)PresentBox.RewardData(r.Type, r.Value, r.Count)).ToList() },
			};
			if (battle.Mode == BattleRecord.ModePvp)
			{
				data["enemyCardDataList"] = wave.Enemies.Select(e => (object)new Dictionary<string, object>
				{
					{ "user_card_id", e.UserCardId },
					{ "mst_card_id", e.MstCardId },
					{ "hp", e.MaxHp },
					{ "max_hp", e.MaxHp },
				}).ToList();
			}
			else
			{
				var enemies = new List<object>();
				for (int s = 0; s < BattleSim.Slots; s++)
				{
					BattleUnit e = wave.Enemies.FirstOrDefault(u => u != null && u.Slot == s);
					enemies.Add(e == null ? null : EnemyData(battle, e));
				}
				data["enemyDataList"] = enemies;
			}
			return data;
		}

		/// <summary>A userCardDataList entry: the card's UnitCard keys where the user holds it, and its HP in battle.</summary>
		private static Dictionary<string, object> PlayerCard(Call call, BattleUnit unit)
		{
			Dictionary<string, object> wire = null;
			if (call.User != null && !unit.Helper)
			{
				Card card = call.User.Cards.FirstOrDefault(c => c.UserCardId == unit.UserCardId && unit.UserCardId != 0);
				if (card != null)
				{
					wire = card.Wire(call.User.UserId);
				}
			}
			wire = wire ?? new Dictionary<string, object> { { "user_card_id", unit.UserCardId }, { "mst_card_id", unit.MstCardId } };
			wire["hp"] = unit.MaxHp;
			wire["max_hp"] = unit.MaxHp;
			return wire;
		}

		/// <summary>An enemyDataList entry (ResponsePayload): an enemy, or the raid boss.</summary>
		private static Dictionary<string, object> EnemyData(BattleRecord battle, BattleUnit e)
		{
			var data = new Dictionary<string, object>
			{
				{ "element_id", e.ElementId },
				{ "weapon_id", 0 },
				{ "hp", e.Hp > 0 ? e.Hp : e.MaxHp },
				{ "max_hp", e.MaxHp },
			};
			if (battle.Mode == BattleRecord.ModeCoop)
			{
				data["mst_raid_boss_id"] = e.MstEnemyId;
				data["raid_boss_name"] = e.Name;
				data["raid_boss_image"] = e.MstEnemyId;
			}
			else
			{
				data["mst_enemy_id"] = e.MstEnemyId;
				data["enemy_name"] = e.Name;
				data["enemy_image"] = e.MstEnemyId;
			}
			return data;
		}

		/// <summary>LevelUpResponse: the user's EXP gain and level before and after.</summary>
		public static Dictionary<string, object> GiveUserExp(Call call, User user, int exp)
		{
			int beforeExp = user.Exp;
			int beforeLevel = user.Level;
			int beforeMaxBp = user.MaxBp;
			int beforeMaxFollow = user.MaxFollow;
			if (exp > 0)
			{
				PresentBox.Grant(call, user, PresentBox.UserExp, 0, exp);
			}
			var levelRewards = new List<object>();
			if (user.Level > beforeLevel)
			{
				// A level-up fills BP and gives a stone each level.
				user.MaxBp += user.Level - beforeLevel;
				user.Bp = Math.Max(user.Bp, user.MaxBp);
				user.FreeStone += user.Level - beforeLevel;
				levelRewards.Add(PresentBox.RewardData(PresentBox.Billing, 1, user.Level - beforeLevel));
			}
			List<JsonObject> levels = MenuData.Table(call.Files, "mst_user_level");
			return new Dictionary<string, object>
			{
				{ "exp", exp },
				{ "beforeExp", beforeExp },
				{ "beforeLevel", beforeLevel },
				{ "afterLevel", user.Level },
				{ "beforeMaxBp", beforeMaxBp },
				{ "afterMaxBp", user.MaxBp },
				{ "beforeMaxFollow", beforeMaxFollow },
				{ "afterMaxFollow", user.MaxFollow },
				{ "userMaxLevel", levels.Count == 0 ? user.Level : levels.Max(l => MenuData.Int(l, "user_level")) },
				{ "levelUpReward", levelRewards },
				{ "levelUpRewardCount", levelRewards.Count },
			};
		}

		/// <summary>ScreenParamLoader rows: EXP for the battle's cards the user holds; levels from mst_card_level.</summary>
		public static List<object> GiveCardExp(Call call, User user, BattleRecord battle, int exp)
		{
			var rows = new List<object>();
			foreach (BattleUnit unit in battle.Players.Where(p => !p.Helper))
			{
				Card card = user.Cards.FirstOrDefault(c => c.UserCardId == unit.UserCardId && unit.UserCardId != 0);
				if (card == null)
				{
					continue;
				}
				JsonObject master = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", card.MstCardId);
				int rare = master == null ? 0 : MenuData.Int(master, "card_rare");
				List<JsonObject> levels = MenuData.Table(call.Files, "card/mst_card_level").Where(l => MenuData.Int(l, "card_rare") == rare).ToList();
				int maxLevel = card.MaxLevel > 0 ? card.MaxLevel : levels.Count == 0 ? card.Level : levels.Max(l => MenuData.Int(l, "card_lv"));
				int beforeExp = card.Exp;
				int beforeLevel = card.Level;
				if (card.Level < maxLevel)
				{
					card.Exp += exp;
					foreach (JsonObject level in levels.OrderBy(l => MenuData.Int(l, "card_lv")))
					{
						int lv = MenuData.Int(level, "card_lv");
						if (lv <= maxLevel && MenuData.Long(level, "total_exp") <= card.Exp && lv > card.Level)
						{
							// Each level adds a tenth of the master's stats.
							int gain = lv - card.Level;
							card.Level = lv;
							if (master != null)
							{
								card.Hp += gain * MenuData.Int(master, "hp") / 10;
								card.Atk += gain * MenuData.Int(master, "atk") / 10;
								card.Def += gain * MenuData.Int(master, "def") / 10;
								card.Spd += gain * MenuData.Int(master, "spd") / 10;
							}
						}
					}
				}
				rows.Add(new Dictionary<string, object>
				{
					{ "exp", card.Exp - beforeExp },
					{ "beforeExp", beforeExp },
					{ "afterExp", card.Exp },
					{ "beforeLevel", beforeLevel },
					{ "afterLevel", card.Level },
					{ "masterCardID", card.MstCardId },
					{ "maxLevel", maxLevel },
				});
			}
			return rows;
		}

		/// <summary>
		/// DataResponse: the area's three missions (mst_area_mission) as BattleConfig.ClearStatus
		/// (0 not cleared, 1 cleared now, 2 cleared before) and a stone for each cleared now.
		/// </summary>
		public static Dictionary<string, object> Missions(Call call, User user, BattleRecord battle, BattleSim.Outcome outcome, bool won)
		{
			var achievement = new Dictionary<string, object>();
			var rewards = new List<object>();
			List<JsonObject> missions = MenuData.Table(call.Files, "quest/mst_area_mission").Where(m => MenuData.UInt(m, "mst_area_id") == battle.AreaId).ToList();
			for (int no = 1; no <= 3; no++)
			{
				string key = battle.AreaId + ":" + no;
				JsonObject mission = missions.FirstOrDefault(m => MenuData.Int(m, "mission_no") == no);
				int status = 0;
				if (user.ClearedMissions.Contains(key))
				{
					status = 2;
				}
				else if (mission != null && won && MissionMet(call, battle, outcome, mission))
				{
					status = 1;
					user.ClearedMissions.Add(key);
					PresentBox.Grant(call, user, PresentBox.Billing, 1, MissionStones);
					rewards.Add(PresentBox.RewardData(PresentBox.Billing, 1, MissionStones));
				}
				achievement[no.ToString(CultureInfo.InvariantCulture)] = status;
			}
			return new Dictionary<string, object>
			{
				{ "achievement", achievement },
				{ "rewardInfo", rewards },
			};
		}

		/// <summary>mst_mission_requirement: 1 win, 2 param1 cards alive, 3 within param1 turns, 4 param2 cards of union param1.</summary>
		private static bool MissionMet(Call call, BattleRecord battle, BattleSim.Outcome outcome, JsonObject mission)
		{
			long param1 = MenuData.Long(mission, "param1");
			long param2 = MenuData.Long(mission, "param2");
			switch (MenuData.Int(mission, "mission_requirement_id"))
			{
			case 1:
				return true;
			case 2:
				return outcome.PlayersAlive >= param1;
			case 3:
				return outcome.Turns <= param1;
			case 4:
				int count = 0;
				foreach (BattleUnit unit in battle.Players.Where(p => !p.Helper))
				{
					JsonObject card = MenuData.Find(call.Files, "card/mst_card", "mst_card_id", unit.MstCardId);
					JsonObject chara = card == null ? null : MenuData.Find(call.Files, "card/mst_chara", "mst_chara_id", MenuData.UInt(card, "mst_chara_id"));
					if (chara != null && MenuData.Long(chara, "mst_union_id") == param1)
					{
						count++;
					}
				}
				return count >= param2;
			default:
				return false;
			}
		}

		/// <summary>
		/// On a win in the last area of a quest, while a raid event runs and the user has no boss,
		/// the event's raid boss appears (RaidBossData); else null.
		/// </summary>
		public static Dictionary<string, object> CallRaidBoss(Call call, User user, JsonObject area)
		{
			if (area == null || RaidBook.ActiveBoss(call, user) != null)
			{
				return null;
			}
			List<JsonObject> areas = AreasOf(call, MenuData.UInt(area, "mst_quest_id"));
			if (areas.Count == 0 || MenuData.UInt(areas[areas.Count - 1], "mst_area_id") != MenuData.UInt(area, "mst_area_id"))
			{
				return null;
			}
			JsonObject raid = MenuData.ServerTable(call.Files, "event/mst_event_raid").FirstOrDefault(r => MenuData.InPeriod(r, "start_time", "end_time", call.Now));
			if (raid == null)
			{
				return null;
			}
			RaidBossState boss = RaidBook.Appear(call, user, raid);
			return new Dictionary<string, object>
			{
				{ "mst_raid_boss_id", boss.MstRaidBossId },
				{ "raid_boss_image", boss.MstRaidBossId },
				{ "evolution_raid_boss_image", boss.MstRaidBossId },
				{ "raid_boss_type", boss.Kind },
			};
		}

		/// <summary>A result with no battle behind it (the tutorial's second ask): the user as they are.</summary>
		public static Dictionary<string, object> EmptyResult(Call call, User user, uint areaId)
		{
			return new Dictionary<string, object>
			{
				{ "areaID", areaId },
				{ "userInfo", GiveUserExp(call, user, 0) },
			};
		}

		public static Dictionary<string, object> HelperRow(uint userId, string name, int level, uint mstCardId, int cardLevel, int friendType, Dictionary<string, object> deck)
		{
			return new Dictionary<string, object>
			{
				{ "userID", userId },
				{ "mstCardID", mstCardId },
				{ "userName", name },
				{ "cardLevel", cardLevel },
				{ "friendFlg", (friendType & 1) != 0 ? 1 : 0 },
				{ "userLevel", level },
				{ "deckData", deck },
				{ "totalPower", deck["totalPower"] },
				{ "helpPoint", HelpPoint(friendType) },
				{ "mstItemID", GachaPointItem },
				{ "friendType", friendType },
			};
		}

		/// <summary>The gacha points a helper gives the player who takes it: 20 from one the player follows, else 10.</summary>
		public static int HelpPoint(int friendType)
		{
			return (friendType & 1) != 0 ? 20 : 10;
		}

		public static Dictionary<string, object> PvpEnemyRow(uint userId, string name, int level, Dictionary<string, object> deck)
		{
			return new Dictionary<string, object>
			{
				{ "enemyUserID", userId },
				{ "enemyUserName", name },
				{ "enemyUserLevel", level },
				{ "deckDataList", deck },
				{ "battleState", 0 },
			};
		}

		/// <summary>A player the server plays itself, as a helper or an opponent: three cards of the card master.</summary>
		public sealed class Npc
		{
			public uint UserId;
			public string Name;
			public int Level;
			public List<uint> CardIds = new List<uint>();

			public Dictionary<string, object> DeckWire(DataFiles files)
			{
				var ids = new List<uint>(CardIds);
				while (ids.Count < User.DeckSlots)
				{
					ids.Add(0);
				}
				var cards = CardIds.Select((id, i) => CardUnit(files, i, id, 0, null)).ToList();
				return new Dictionary<string, object>
				{
					{ "deckName", Name },
					{ "totalPower", cards.Sum(c => c.MaxHp + c.Atk + c.Def + c.Spd) },
					{ "mstCardIDs", ids },
					{ "userCardList", CardIds.Select(id => (object)PresentBox.NewCard(files, id).Wire(UserId)).ToList() },
				};
			}
		}

		/// <summary>NPC user ids start here, above any id the server hands out.</summary>
		public const uint NpcFirstId = 90000001;

		private static readonly string[] NpcNames = { "織田家の武将", "徳川家の武将", "武田家の武将" };

		/// <summary>NPC i: the card master in id order, three cards from the i-th on.</summary>
		public static Npc NpcOf(DataFiles files, int i)
		{
			List<uint> ids = MenuData.Table(files, "card/mst_card").Select(c => MenuData.UInt(c, "mst_card_id")).OrderBy(id => id).ToList();
			var npc = new Npc { UserId = NpcFirstId + (uint)i, Name = NpcNames[i % NpcNames.Length], Level = 5 + 5 * i };
			for (int k = 0; k < 3 && ids.Count > 0; k++)
			{
				npc.CardIds.Add(ids[(i + k) % ids.Count]);
			}
			return npc;
		}

		public static Npc NpcById(DataFiles files, uint userId)
		{
			if (userId < NpcFirstId || userId >= NpcFirstId + NpcCount)
			{
				return null;
			}
			Npc npc = NpcOf(files, (int)(userId - NpcFirstId));
			return npc.CardIds.Count == 0 ? null : npc;
		}
	}

	/// <summary>The raid: events, the user's boss, points and rewards.</summary>
	internal static class RaidBook
	{
		/// <summary>A raid battle lasts this many turns at most; the boss keeps its HP between battles.</summary>
		public const int TurnLimit = 10;
		public const int Exp = 20;
		public const long DefeatBonus = 1000;

		/// <summary>Every fifth boss a user meets is the special kind (RaidBossRecord.BossKind2.Special).</summary>
		private const int SpecialEvery = 5;

		/// <summary>The raid event of the id, or for 0 the one running now (else the latest).</summary>
		public static JsonObject Raid(Call call, uint id)
		{
			if (id != 0)
			{
				return RaidEventBook.Raid(call, id);
			}
			List<JsonObject> raids = MenuData.ServerTable(call.Files, "event/mst_event_raid");
			JsonObject raid = raids.FirstOrDefault(r => MenuData.InPeriod(r, "start_time", "end_time", call.Now))
				?? raids.OrderByDescending(r => MenuData.Date(r, "start_time")).FirstOrDefault();
			if (raid == null)
			{
				throw ApiError.Invalid("イベントが見つかりませんでした。");
			}
			return raid;
		}

		/// <summary>EventRaidInfo: the raid event with its event's name, pictures and period.</summary>
		public static Dictionary<string, object> EventRaidData(Call call, JsonObject raid)
		{
			JsonObject ev = MenuData.ServerFind(call.Files, "event/mst_event", "mst_event_id", MenuData.UInt(raid, "mst_event_id"));
			DateTime start = MenuData.Date(raid, "start_time");
			DateTime end = MenuData.Date(raid, "end_time");
			DateTime viewEnd = end == DateTime.MaxValue ? end : end.AddDays(7);
			int period = call.Now < start ? 0 : call.Now < end ? 1 : call.Now < viewEnd ? 2 : 3;
			return new Dictionary<string, object>
			{
				{ "mst_event_raid_id", MenuData.UInt(raid, "mst_event_raid_id") },
				{ "event_raid_name", ev == null ? "" : MenuData.Str(ev, "event_name") },
				{ "event_raid_desc", ev == null ? "" : MenuData.Str(ev, "event_desc") },
				{ "raid_item_type", 0 },
				{ "raid_item_value", 0 },
				{ "banner_image", ev == null ? "" : MenuData.Str(ev, "banner_image") },
				{ "rule_image", ev == null ? "" : MenuData.Str(ev, "rule_image") },
				{ "mst_gacha_display_id", 0 },
				{ "start_time", MenuData.Time(start) },
				{ "end_time", MenuData.Time(end) },
				{ "ranking_delivery_time", MenuData.Time(end) },
				{ "view_end_time", MenuData.Time(viewEnd) },
				{ "background_image", ev == null ? "" : MenuData.Str(ev, "background_image") },
				{ "event_time", start.ToString("M/d HH:mm", CultureInfo.InvariantCulture) + "～" + end.ToString("M/d HH:mm", CultureInfo.InvariantCulture) },
				{ "eventPeriodType", period },
				{ "open_event_story_flg", ev != null && EventStoryBook.Stories(call, MenuData.UInt(ev, "mst_event_id")).Count > 0 ? 1 : 0 },
			};
		}

		/// <summary>The user's boss while it can be fought: not beaten, its time not over, its event running.</summary>
		public static RaidBossState ActiveBoss(Call call, User user)
		{
			RaidBossState boss = user.RaidBoss;
			if (boss == null || boss.Hp <= 0 || boss.LimitTime <= call.Now)
			{
				return null;
			}
			JsonObject raid = MenuData.ServerFind(call.Files, "event/mst_event_raid", "mst_event_raid_id", boss.MstEventRaidId);
			return raid != null && MenuData.InPeriod(raid, "start_time", "end_time", call.Now) ? boss : null;
		}

		/// <summary>A new boss of the event: its level grows with each one the user meets, HP between the master's hp and hp_max.</summary>
		public static RaidBossState Appear(Call call, User user, JsonObject raid)
		{
			uint bossId = MenuData.UInt(raid, "mst_raid_boss_id");
			JsonObject master = MenuData.Find(call.Files, "enemy/mst_raid_boss", "mst_raid_boss_id", bossId);
			user.RaidBossCount++;
			int minLevel = master == null ? 1 : Math.Max(1, MenuData.Int(master, "min_level"));
			int maxLevel = master == null ? 50 : Math.Max(minLevel, MenuData.Int(master, "max_level"));
			int level = Math.Min(maxLevel, minLevel + user.RaidBossCount - 1);
			long hp = master == null ? 10000 : MenuData.Long(master, "hp");
			long hpMax = master == null ? hp : MenuData.Long(master, "hp_max");
			long hpNow = maxLevel == minLevel ? hp : hp + (hpMax - hp) * (level - minLevel) / (maxLevel - minLevel);
			user.RaidBoss = new RaidBossState
			{
				MstEventRaidId = MenuData.UInt(raid, "mst_event_raid_id"),
				MstRaidBossId = bossId,
				Level = level,
				Hp = hpNow,
				HpMax = hpNow,
				LimitTime = call.Now.AddSeconds(master == null ? 3600 : Math.Max(60, MenuData.Long(master, "time_limit"))),
				Kind = user.RaidBossCount % SpecialEvery == 0 ? 1 : 0,
			};
			return user.RaidBoss;
		}

		/// <summary>RaidBossRecord keys.</summary>
		public static Dictionary<string, object> BossData(Call call, RaidBossState boss)
		{
			JsonObject master = MenuData.Find(call.Files, "enemy/mst_raid_boss", "mst_raid_boss_id", boss.MstRaidBossId);
			return new Dictionary<string, object>
			{
				{ "mst_event_raid_id", boss.MstEventRaidId },
				{ "mst_raid_boss_id", boss.MstRaidBossId },
				{ "status", 2 },
				{ "raid_boss_name", master == null ? "" : MenuData.Str(master, "raid_boss_name") },
				{ "level", boss.Level },
				{ "guide", master == null ? "" : MenuData.Str(master, "guide") },
				{ "hp", boss.Hp },
				{ "hp_max", boss.HpMax },
				{ "raid_boss_image", boss.MstRaidBossId },
				{ "limit_time", MenuData.Time(boss.LimitTime) },
				{ "element_id", master == null ? 1 : Math.Max(1, MenuData.Int(master, "atk_type")) },
				{ "raid_boss_type", boss.Kind },
				{ "raid_bonus_rate", boss.Kind == 1 ? "2" : "1" },
			};
		}

		/// <summary>The boss in battle: its remaining HP, stats from the master between the level bounds.</summary>
		public static BattleUnit BossUnit(Call call, RaidBossState boss)
		{
			JsonObject master = MenuData.Find(call.Files, "enemy/mst_raid_boss", "mst_raid_boss_id", boss.MstRaidBossId);
			int minLevel = master == null ? 1 : Math.Max(1, MenuData.Int(master, "min_level"));
			int maxLevel = master == null ? 50 : Math.Max(minLevel, MenuData.Int(master, "max_level"));
			Func<string, string, int> stat = (low, high) =>
			{
				if (master == null) return 300;
				int a = MenuData.Int(master, low), b = MenuData.Int(master, high);
				return maxLevel == minLevel ? a : a + (b - a) * (boss.Level - minLevel) / (maxLevel - minLevel);
			};
			return new BattleUnit
			{
				Slot = 0,
				MstEnemyId = boss.MstRaidBossId,
				Name = master == null ? "" : MenuData.Str(master, "raid_boss_name"),
				ElementId = master == null ? 1 : (uint)Math.Max(1, MenuData.Int(master, "atk_type")),
				MaxHp = (int)Math.Min(int.MaxValue, boss.HpMax),
				Hp = (int)Math.Min(int.MaxValue, boss.Hp),
				Atk = stat("atk", "atk_max"),
				Def = stat("def", "def_max"),
				Spd = stat("spd", "spd_max"),
				Boss = true,
			};
		}

		public static List<JsonObject> RewardRows(Call call, JsonObject raid, int achieveType)
		{
			uint raidId = MenuData.UInt(raid, "mst_event_raid_id");
			return MenuData.ServerTable(call.Files, "event/mst_event_raid_reward")
				.Where(r => MenuData.UInt(r, "mst_event_raid_id") == raidId && MenuData.Int(r, "achieve_type") == achieveType)
				.OrderBy(r => MenuData.UInt(r, "achieve_id")).ToList();
		}

		/// <summary>AchievementEntry rows: one per achievement, its border, state and reward.</summary>
		public static List<object> AchievementRows(Call call, User user, JsonObject raid, int achieveType)
		{
			return RewardRows(call, raid, achieveType).Select(r =>
			{
				Dictionary<string, object> row = PresentBox.RewardData(MenuData.Int(r, "present_type"), MenuData.UInt(r, "present_value"), MenuData.Int(r, "present_count"));
				row["achieve_id"] = MenuData.UInt(r, "achieve_id");
				row["border_count"] = MenuData.Long(r, "border_count").ToString(CultureInfo.InvariantCulture);
				row["receive_type"] = RaidEventBook.Status(call, user, raid, achieveType, MenuData.UInt(r, "achieve_id"));
				return (object)row;
			}).ToList();
		}

		public static bool AnyReceivable(Call call, User user, JsonObject raid, int achieveType)
		{
			return RewardRows(call, raid, achieveType).Any(r => RaidEventBook.Status(call, user, raid, achieveType, MenuData.UInt(r, "achieve_id")) == RaidEventBook.NotReceiveYet);
		}

		public static string ReceiveTime(JsonObject raid)
		{
			DateTime end = MenuData.Date(raid, "end_time");
			return end.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture) + "まで";
		}
	}

	/// <summary>
	/// The battle rule, the same for every mode. Each turn: a player's card under 30% HP may ask for
	/// a heal (one a turn, once a card, while heals are left); then every living unit acts by speed
	/// (the player's side first on a tie, then by slot), hitting the first living unit of the other
	/// side for max(1, atk - def). Every third turn the first two of the player's cards to act strike
	/// that unit together (a double attack, a hit each); every fourth turn a card whose skill deals
	/// damage uses it in place of its attack (one unit, or every unit, at skill_effect1 percent of
	/// the hit). A wave ends when a side has fallen, or after the turn limit as the
	/// player's defeat. HP carries from wave to wave. A heal accepted (BattleDecision) gives back half
	/// the max HP; a continue brings every card back at full HP in place of the defeat.
	/// </summary>
	public static class BattleSim
	{
		/// <summary>BattleConfig.s_READONLY_CHARA_MAX.</summary>
		public const int Slots = 6;
		public const int MaxTurns = 30;

		/// <summary>BattleConfig.CommandType and BattleConfig.BattleState.</summary>
		private const int ActionAttack = 1;
		private const int ActionHeal = 2;
		private const int ActionContinue = 4;
		private const int ActionDoubleAttack = 5;
		private const int ActionSkill = 100;
		/// <summary>mst_skill skill_effect_type: damage to one unit, to every unit.</summary>
		private const int SkillOne = 4;
		private const int SkillAll = 6;
		private const int StateAlive = 0;
		private const int StatePlayerDead = 1;
		private const int StateEnemyDead = 2;

		public sealed class Outcome
		{
			/// <summary>Each wave's log, as far as the battle went.</summary>
			public List<List<Dictionary<string, object>>> Logs = new List<List<Dictionary<string, object>>>();
			public bool Won;
			/// <summary>The last wave ran out of turns (a defeat no continue can undo).</summary>
			public bool TimeUp;
			public int LastWave;
			public uint LastTurn;
			/// <summary>The turns of every wave added up.</summary>
			public int Turns;
			public int PlayersAlive;
			public int RecoveryLeft;
			/// <summary>The HP the enemies lost in all (the raid's damage).</summary>
			public long EnemyDamage;
			/// <summary>"wave:turn" of every heal request.</summary>
			public HashSet<string> HealTurns = new HashSet<string>();
		}

		private sealed class Fighter
		{
			public BattleUnit Unit;
			public int Side;
			public long Hp;
			public long MaxHp;
		}

		public static Outcome Run(BattleRecord battle)
		{
			var outcome = new Outcome { RecoveryLeft = battle.RecoveryPoint };
			List<Fighter> players = battle.Players.Select(p => new Fighter { Unit = p, Side = 0, Hp = p.MaxHp, MaxHp = p.MaxHp }).ToList();
			var asked = new HashSet<int>();
			int turnLimit = battle.TurnLimit > 0 ? battle.TurnLimit : MaxTurns;
			for (int w = 0; w < battle.Waves.Count; w++)
			{
				List<Fighter> enemies = battle.Waves[w].Enemies.Where(e => e != null)
					.Select(e => new Fighter { Unit = e, Side = 1, Hp = e.Hp > 0 ? e.Hp : e.MaxHp, MaxHp = e.MaxHp }).ToList();
				var logs = new List<Dictionary<string, object>>();
				outcome.Logs.Add(logs);
				outcome.LastWave = w;
				int result = StateAlive;
				uint turn = 0;
				while (result == StateAlive)
				{
					turn++;
					outcome.LastTurn = turn;
					if (turn > turnLimit)
					{
						turn = (uint)turnLimit;
						outcome.LastTurn = turn;
						outcome.TimeUp = true;
						result = StatePlayerDead;
						logs.Add(Record(turn, null, 0, 0, null, 1, players, enemies, StatePlayerDead));
						break;
					}
					Fighter hurt = outcome.RecoveryLeft > 0 ? players.FirstOrDefault(p => p.Hp > 0 && p.Hp * 10 < p.MaxHp * 3 && !asked.Contains(p.Unit.Slot)) : null;
					if (hurt != null)
					{
						asked.Add(hurt.Unit.Slot);
						outcome.HealTurns.Add(w + ":" + turn);
						if (battle.Decisions.Any(d => d.Kind == BattleDecision.Heal && d.Wave == w && d.Turn == turn))
						{
							hurt.Hp = Math.Min(hurt.MaxHp, hurt.Hp + hurt.MaxHp * BattleBook.HealPercent / 100);
							outcome.RecoveryLeft--;
						}
						logs.Add(Record(turn, hurt, ActionHeal, 0, new[] { hurt }, 0, players, enemies, StateAlive));
					}
					List<Fighter> order = players.Concat(enemies).OrderByDescending(f => f.Unit.Spd).ThenBy(f => f.Side).ThenBy(f => f.Unit.Slot).ToList();
					var acted = new HashSet<Fighter>();
					foreach (Fighter actor in order)
					{
						if (actor.Hp <= 0 || acted.Contains(actor))
						{
							continue;
						}
						List<Fighter> foes = actor.Side == 0 ? enemies : players;
						Fighter target = foes.Where(f => f.Hp > 0).OrderBy(f => f.Unit.Slot).FirstOrDefault();
						if (target == null)
						{
							break;
						}
						Fighter partner = actor.Side == 0 && turn % 3 == 0 && acted.Count(a => a.Side == 0) == 0
							? order.FirstOrDefault(f => f != actor && f.Side == 0 && f.Hp > 0 && !acted.Contains(f) && order.IndexOf(f) > order.IndexOf(actor)) : null;
						bool skill = partner == null && turn % 4 == 0 && (actor.Unit.SkillEffect == SkillOne || actor.Unit.SkillEffect == SkillAll);
						acted.Add(actor);
						if (partner != null)
						{
							acted.Add(partner);
							long first = Hit(actor, target, 100);
							long second = target.Hp > 0 ? Hit(partner, target, 100) : 0;
							outcome.EnemyDamage += first + second;
							logs.Add(Record(turn, new[] { actor, partner }, ActionDoubleAttack, 0, new[] { first, second }, new[] { target }, 1, players, enemies, StateAlive));
						}
						else if (skill)
						{
							Fighter[] targets = actor.Unit.SkillEffect == SkillAll ? foes.Where(f => f.Hp > 0).ToArray() : new[] { target };
							var hits = targets.Select(t => Hit(actor, t, actor.Unit.SkillPower)).ToArray();
							if (actor.Side == 0)
							{
								outcome.EnemyDamage += hits.Sum();
							}
							Dictionary<string, object> record = Record(turn, new[] { actor }, ActionSkill, actor.Unit.SkillId, null, targets, 1 - actor.Side, players, enemies, StateAlive);
							for (int t = 0; t < targets.Length; t++)
							{
								record["damage" + (targets[t].Unit.Slot + 1).ToString(CultureInfo.InvariantCulture)] = hits[t].ToString(CultureInfo.InvariantCulture);
							}
							logs.Add(record);
						}
						else
						{
							long damage = Hit(actor, target, 100);
							if (target.Side == 1)
							{
								outcome.EnemyDamage += damage;
							}
							logs.Add(Record(turn, actor, ActionAttack, damage, new[] { target }, 1 - actor.Side, players, enemies, StateAlive));
						}
						if (enemies.All(f => f.Hp <= 0))
						{
							result = StateEnemyDead;
						}
						else if (players.All(f => f.Hp <= 0))
						{
							if (battle.Decisions.Any(d => d.Kind == BattleDecision.Continue && d.Wave == w && d.Turn == turn))
							{
								foreach (Fighter p in players)
								{
									p.Hp = p.MaxHp;
								}
								asked.Clear();
								logs.Add(Record(turn, players[0], ActionContinue, 0, players.ToArray(), 0, players, enemies, StateAlive));
								break;
							}
							result = StatePlayerDead;
						}
						if (result != StateAlive)
						{
							logs.Add(Record(turn, null, 0, 0, null, result == StateEnemyDead ? 1 : 0, players, enemies, result));
							break;
						}
					}
				}
				outcome.Turns += (int)turn;
				if (result != StateEnemyDead)
				{
					outcome.Won = false;
					outcome.PlayersAlive = 0;
					return outcome;
				}
			}
			outcome.Won = true;
			outcome.PlayersAlive = players.Count(p => p.Hp > 0);
			return outcome;
		}

		/// <summary>One hit of the actor on the target at the given percent: max(1, atk - def), no more than the HP left.</summary>
		private static long Hit(Fighter actor, Fighter target, int percent)
		{
			long damage = Math.Max(1, (long)(actor.Unit.Atk - target.Unit.Def) * percent / 100);
			damage = Math.Min(damage, target.Hp);
			target.Hp -= damage;
			return damage;
		}

		private static Dictionary<string, object> Record(uint turn, Fighter actor, int action, long damage, Fighter[] targets, int targetTeam,
			List<Fighter> players, List<Fighter> enemies, int state)
		{
			return Record(turn, actor == null ? null : new[] { actor }, action, 0, new[] { damage }, targets, targetTeam, players, enemies, state);
		}

		/// <summary>A battleDetail entry (BattleDataRecord): ids from 1 (several actors comma separated), one value a slot for
		/// damage (a hit each, comma separated), state and HP.</summary>
		private static Dictionary<string, object> Record(uint turn, Fighter[] actors, int action, uint actionValue, long[] hits, Fighter[] targets, int targetTeam,
			List<Fighter> players, List<Fighter> enemies, int state)
		{
			Fighter actor = actors == null ? null : actors[0];
			var record = new Dictionary<string, object>
			{
				{ "battleTurn", turn },
				{ "subButtleTurn", 0 },
				{ "playerID", actors == null ? "" : string.Join(",", actors.Select(a => (a.Unit.Slot + 1).ToString(CultureInfo.InvariantCulture))) },
				{ "playerTeam", actor == null ? 0 : actor.Side },
				{ "actionType", action },
				{ "actionTypeValue", actionValue },
				{ "criticalType", 0 },
				{ "targetID", targets == null ? "" : string.Join(",", targets.Select(t => (t.Unit.Slot + 1).ToString(CultureInfo.InvariantCulture))) },
				{ "targetTeam", targetTeam },
				{ "annihilationType", state },
			};
			List<Fighter> targetSide = targetTeam == 0 ? players : enemies;
			for (int s = 0; s < Slots; s++)
			{
				string n = (s + 1).ToString(CultureInfo.InvariantCulture);
				bool hit = targets != null && targets.Any(t => t.Unit.Slot == s);
				record["damage" + n] = hit && hits != null ? string.Join(",", hits.Select(h => h.ToString(CultureInfo.InvariantCulture))) : "0";
				Fighter side = targetSide.FirstOrDefault(f => f.Unit.Slot == s);
				record["targetState" + n] = side != null && side.Hp <= 0 ? 1 : 0;
				Fighter player = players.FirstOrDefault(f => f.Unit.Slot == s);
				Fighter enemy = enemies.FirstOrDefault(f => f.Unit.Slot == s);
				record["userHP" + n] = player == null ? 0 : player.Hp;
				record["enemyHP" + n] = enemy == null ? 0 : enemy.Hp;
			}
			return record;
		}
	}

	// ---- the user's battle state ---------------------------------------------------------------

	public sealed partial class User
	{
		/// <summary>The areas won at least once, and the area missions cleared ("areaId:missionNo").</summary>
		public List<uint> ClearedAreaIds { get; set; } = new List<uint>();
		public List<string> ClearedMissions { get; set; } = new List<string>();

		/// <summary>The battle being fought (null when none): its sides and decisions, from which the log is made again.</summary>
		public BattleRecord Battle { get; set; }

		/// <summary>The area of the last stage battle ended.</summary>
		public uint LastAreaId { get; set; }

		public int PvpWins { get; set; }

		/// <summary>The PvP opponents fought since the list last started anew: 1 won, 2 lost.</summary>
		public Dictionary<uint, int> PvpBattleStates { get; set; } = new Dictionary<uint, int>();

		/// <summary>The user's raid boss and how many the user has met.</summary>
		public RaidBossState RaidBoss { get; set; }
		public int RaidBossCount { get; set; }
	}

	public sealed class BattleRecord
	{
		/// <summary>AppStrings.BattleMode (also battleComeBackID).</summary>
		public const int ModeStage = 1;
		public const int ModePvp = 2;
		public const int ModeCoop = 3;

		public int Mode { get; set; }
		public bool Tutorial { get; set; }
		/// <summary>The stage battle was reported lost; only a continue takes it up again.</summary>
		public bool Lost { get; set; }
		public uint AreaId { get; set; }
		public int QuestListType { get; set; }
		public int UseBp { get; set; }
		public uint HelpUserId { get; set; }
		public uint EnemyUserId { get; set; }
		public string EnemyUserName { get; set; }
		public uint MstPvpId { get; set; }
		public uint MstEventRaidId { get; set; }
		public int RecoveryPoint { get; set; }
		/// <summary>The turns a wave may last (0: BattleSim.MaxTurns).</summary>
		public int TurnLimit { get; set; }
		public List<BattleUnit> Players { get; set; } = new List<BattleUnit>();
		public List<BattleWave> Waves { get; set; } = new List<BattleWave>();
		public List<BattleDecision> Decisions { get; set; } = new List<BattleDecision>();
	}

	public sealed class BattleUnit
	{
		public int Slot { get; set; }
		public uint MstCardId { get; set; }
		public ulong UserCardId { get; set; }
		/// <summary>An enemy's id (mst_enemy_id, or the raid boss's mst_raid_boss_id).</summary>
		public uint MstEnemyId { get; set; }
		public string Name { get; set; }
		public uint ElementId { get; set; }
		/// <summary>The HP at the start (0: full); the raid boss starts hurt.</summary>
		public int Hp { get; set; }
		public int MaxHp { get; set; }
		public int Atk { get; set; }
		public int Def { get; set; }
		public int Spd { get; set; }
		public bool Helper { get; set; }
		public bool Boss { get; set; }
		/// <summary>A card's skill (mst_skill): its id, skill_effect_type and skill_effect1.</summary>
		public uint SkillId { get; set; }
		public int SkillEffect { get; set; }
		public int SkillPower { get; set; }
	}

	public sealed class BattleWave
	{
		public uint WaveNo { get; set; }
		public uint LotsId { get; set; }
		public uint Bgm { get; set; }
		public uint Background { get; set; }
		public List<BattleUnit> Enemies { get; set; } = new List<BattleUnit>();
		public List<BattleReward> Rewards { get; set; } = new List<BattleReward>();
	}

	public sealed class BattleReward
	{
		public int Type { get; set; }
		public uint Value { get; set; }
		public int Count { get; set; }
	}

	/// <summary>A choice the player made in the battle: a heal accepted, or a continue, at a wave and turn.</summary>
	public sealed class BattleDecision
	{
		public const int Heal = 1;
		public const int Continue = 2;

		public int Kind { get; set; }
		public int Wave { get; set; }
		public uint Turn { get; set; }
	}

	public sealed class RaidBossState
	{
		public uint MstEventRaidId { get; set; }
		public uint MstRaidBossId { get; set; }
		public int Level { get; set; }
		public long Hp { get; set; }
		public long HpMax { get; set; }
		public DateTime LimitTime { get; set; }
		/// <summary>RaidBossRecord.BossKind2 (and RaidBossData's raid_boss_type): 0 normal, 1 special.</summary>
		public int Kind { get; set; }
	}
}
