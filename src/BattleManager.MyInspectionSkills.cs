/*
 * Each of these BattleManager coroutines plays the full-screen cut-in for one kind of player
 * skill, then reports completion through a callback. All ten run the same steps. Each sets a fixed
 * GameTime.TimeScale, then awaits NextMoveUIOutEnemy and then NextMoveUIInEnemy in turn. Next it
 * builds a Hashtable of cut-in parameters from the acting BattlePlayer, plays a jingle, and starts
 * the cut-in on BattleCutInManager. It polls every frame until the cut-in's callback clears a
 * local flag, and only then invokes OnComplete. They share m_NowActChara, which must already hold
 * the acting BattlePlayer when one of them starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// バトルのメイン処理。
/// バトルの挙動に連鎖するスクリプトへのインターフェイスも備える。
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// Callers must run this with StartCoroutine and pass a non-null OnComplete, because it is
	/// invoked without a null check once the cut-in reports that it is done.
	/// </summary>
	IEnumerator MyInspection_LeaveEnemyWithGaikanAfterSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		// The time scale is written before the first yield, so both UI transitions run under it;
		// nothing here restores it, so the value stays in effect after OnComplete.
		GameTime.TimeScale = 640;

		// Each transition is awaited in full, so the incoming UI move starts only after the
		// outgoing one has finished.
		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		// The as-cast yields null when the current actor is not a BattlePlayer, and the
		// GetStoryChara, GetForm, GetFace or CharaId access below would then throw.
		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		// The lambda given to StartCutIn captures this local, so the cut-in's completion callback
		// clears it and ends the wait loop below.
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		// Only one of the two first-slot keys is added: a story cut-in stores the player's story
		// character, and a normal one stores an explicit null under the other key.
		if (IsStoryCutIn)
		{
			CutInParams.Add("deviceCode", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("chara", null);
		}
		// Hashtable.Add throws ArgumentException on a duplicate key, so the five keys in each
		// method must stay distinct; the cut-in side reads these values back by key.
		CutInParams.Add("atkEff", player.GetForm());
		CutInParams.Add("freeStoneCount", player.GetFace());
		CutInParams.Add("通信に失敗しました。\n電波状況の良い場所でリトライしてください。", player.CharaId);
		CutInParams.Add("unionSelectIndex", IsStoryCutIn);

		// The jingle is started just before the cut-in so the sound and the cut-in begin in the
		// same frame.
		SoundManager.PlayJingle(3);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		// The loop yields one frame at a time; if StartCutIn never invokes its callback, this
		// coroutine never reaches OnComplete.
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
	}

	/// <summary>
	/// Follows the same sequence with its own time scale and parameter keys, and plays jingle 3
	/// with a PlayerSkill cut-in.
	/// </summary>
	IEnumerator MyInspection_ResistSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		GameTime.TimeScale = 1379;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("option_menu_button_officialsite", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("s", null);
		}
		CutInParams.Add("personal_status_value", player.GetForm());
		CutInParams.Add("effect_time", player.GetFace());
		CutInParams.Add("list_banner/", player.CharaId);
		CutInParams.Add("currentActivity", IsStoryCutIn);

		SoundManager.PlayJingle(3);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
	}

	/// <summary>
	/// This buff sequence is the only one here that requests a UnitSkill cut-in instead of
	/// PlayerSkill, and it plays jingle 4.
	/// </summary>
	IEnumerator MyInspection_BuffSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		GameTime.TimeScale = 1024;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("Log", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("common_symbol_colon_half", null);
		}
		CutInParams.Add("eventReward", player.GetForm());
		CutInParams.Add("silver", player.GetFace());
		CutInParams.Add("userID", player.CharaId);
		CutInParams.Add("DeleteDirectory", IsStoryCutIn);

		SoundManager.PlayJingle(4);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.UnitSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
	}

	/// <summary>
	/// Plays jingle 0 and a PlayerSkill cut-in; the rest of the steps match the other sequences.
	/// </summary>
	IEnumerator MyInspection_EscapeSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		GameTime.TimeScale = 1608;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("chara_message_weight", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("path", null);
		}
		CutInParams.Add("Appear_armys", player.GetForm());
		CutInParams.Add("common_alert", player.GetFace());
		CutInParams.Add("presentValue", player.CharaId);
		CutInParams.Add("coop_point_24", IsStoryCutIn);

		SoundManager.PlayJingle(0);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
	}

	/// <summary>
	/// Plays jingle 4 but, unlike the buff sequence, uses a PlayerSkill cut-in.
	/// </summary>
	IEnumerator MyInspection_AddSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		GameTime.TimeScale = 339;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("personal_name", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("card_btl_thum/ca_btl_thum_", null);
		}
		CutInParams.Add("{0}/{1}", player.GetForm());
		CutInParams.Add("注意", player.GetFace());
		CutInParams.Add("reward_count", player.CharaId);
		CutInParams.Add("new", IsStoryCutIn);

		SoundManager.PlayJingle(4);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
	}

	/// <summary>
	/// 発見スキル
	/// </summary>
	IEnumerator MyInspection_DiscoveredSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		// Plays jingle 0 with a PlayerSkill cut-in; the IsStoryCutIn flag is also passed through
		// as the fifth parameter.
		GameTime.TimeScale = 1396;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("criticalType", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("load_scene", null);
		}
		CutInParams.Add("still_new", player.GetForm());
		CutInParams.Add("nonce", player.GetFace());
		CutInParams.Add("raid_item_value", player.CharaId);
		CutInParams.Add("PopupTakeOver", IsStoryCutIn);

		SoundManager.PlayJingle(0);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
	}

	/// <summary>
	/// スライドスキル
	/// </summary>
	IEnumerator MyInspection_SlideSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		// Shares jingle 7 with the next sequence and differs from it only in time scale and
		// parameter keys.
		GameTime.TimeScale = 1761;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("mst_chara", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("userCardDataList", null);
		}
		CutInParams.Add("failed load : ", player.GetForm());
		CutInParams.Add("userCardID", player.GetFace());
		CutInParams.Add("download/", player.CharaId);
		CutInParams.Add("deckID", IsStoryCutIn);

		SoundManager.PlayJingle(7);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
	}

	/// <summary>
	/// Uses jingle 7 and a PlayerSkill cut-in.
	/// </summary>
	IEnumerator MyInspection_ReitreSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		GameTime.TimeScale = 984;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("senbura_token.sav", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("いいえ", null);
		}
		CutInParams.Add("user_follower", player.GetForm());
		CutInParams.Add("common_revieve_popup_msg", player.GetFace());
		CutInParams.Add("skinship/", player.CharaId);
		CutInParams.Add("Enter", IsStoryCutIn);

		SoundManager.PlayJingle(7);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
	}

	IEnumerator MyInspection_PowerBoostSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		// Plays jingle 2 and a PlayerSkill cut-in after the same two-step UI transition.
		GameTime.TimeScale = 255;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		// Stays true until the cut-in's completion callback clears it, so OnComplete waits for the
		// cut-in to finish.
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("_Depth", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("color", null);
		}
		CutInParams.Add("[{0}]\n{1}", player.GetForm());
		CutInParams.Add("back_menu", player.GetFace());
		CutInParams.Add("battleselect_title", player.CharaId);
		CutInParams.Add(",", IsStoryCutIn);

		SoundManager.PlayJingle(2);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		OnComplete();
		
	}

	/// <summary>
	/// Plays jingle 8, the only sequence here to use that jingle number, with a PlayerSkill cut-in.
	/// </summary>
	IEnumerator MyInspection_GaugeSkill(bool IsStoryCutIn, System.Action OnComplete)
	{
		GameTime.TimeScale = 221;

		yield return this.StartCoroutine(this.NextMoveUIOutEnemy());

		yield return(this.StartCoroutine(this.NextMoveUIInEnemy()));

		BattlePlayer player = this.m_NowActChara as BattlePlayer;
		// Starts as true, as in the power boost sequence, so OnComplete waits for the
		// cut-in callback.
		bool noEffect = true;

		Hashtable CutInParams = new Hashtable();
		if (IsStoryCutIn)
		{
			CutInParams.Add("effect/", player.GetStoryChara());
		}
		else
		{
			CutInParams.Add("skp_btn_skpmap_{0}_on", null);
		}
		CutInParams.Add("end_time", player.GetForm());
		CutInParams.Add("rightBtnName", player.GetFace());
		CutInParams.Add("月", player.CharaId);
		CutInParams.Add("mstCardId", IsStoryCutIn);

		SoundManager.PlayJingle(8);
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, () => noEffect = false);
		while (noEffect)
		{
			yield return null;
		}
		// Completion is reported only after the cut-in callback has run, so a caller that chains
		// the next battle step into OnComplete cannot overlap this cut-in.
		OnComplete();
	}
}
