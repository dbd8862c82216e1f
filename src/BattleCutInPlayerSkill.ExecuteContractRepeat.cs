/*
 * Plays a player skill cut-in as two coroutines that run side by side. One is a fixed-timeline
 * sequence: it slides the character icon, shows and hides the command effect with sound and voice,
 * then sets up and plays a stand picture. The other is a timing loop that fires hit, shake, SE and
 * hide cues against elapsed battle time. The two share the effect objects, above all
 * m_PlayStandEff, which the sequence picks and the timing loop later waits on. Both finish with
 * hide calls, End() and a reset of every player and enemy character to its initial position. A
 * second sequence with other timings and voices follows the same shape.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Cut-in for a player's skill. ExecutePlay starts executeContract in parallel, then runs the hit,
/// shake, SE and hide-chara cues by elapsed time. ExecutePlay stops executeContract before its own
/// early callback or End(), so the end handling and the position reset run once.
/// </summary>
public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	//<! コントラクト実行演出
	private IEnumerator executeContract(){
		//<! アイコン挙動
		StartCoroutine(UtilBattle.ChangeValue(1906f ,718f,1983f,delegate(float value){
			// Transform.position returns a Vector3 copy, so the tween reads it, changes x only and
			// writes the whole vector back; y and z keep whatever they held.
			var currentPos = m_CharaIcon.transform.position;
			currentPos.x = value;
			m_CharaIcon.transform.position = currentPos;
		}));
		//<! アイコンにカードの効果を登録
		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		m_IconSkillEff.SetActive(false);
		yield return UtilBattle.CreateWaitForSeconds(294);

		//<! 大弓基本
		Vector3 pos = new Vector3(1123f,409f,1436f);
		// The lambda captures pos, so every tween step writes y and z from the constructor along
		// with the new x. The icon jumps to y 409 and z 1436 on the first step, whatever its
		// earlier position was.
		StartCoroutine(UtilBattle.ChangeValue(1562f,768 ,1959f,delegate(float value){
			pos.x = value;
			m_CharaIcon.transform.position = pos;
		}));
		yield return UtilBattle.CreateWaitForSeconds(954);

		SoundManager.PlaySE(SoundManager.eSE.BTL_IN_SKILL);
		// This tween moves the command effect along z and calls disp(true) on every step, so the
		// effect stays shown for as long as the tween runs.
		StartCoroutine(UtilBattle.ChangeValue(747f, 370f, 1538f, delegate(float value){
			var currentPos = m_ComSkillEff.transform.position;
			currentPos.z = value;
			m_ComSkillEff.transform.position = currentPos;
			m_ComSkillEff.disp(true);
		}));
		yield return UtilBattle.CreateWaitForSeconds(1540);

		SoundManager.PlaySE(SoundManager.eSE.JNG_BTL_CMD_EX1, true);
		m_IconSkillEff.SetActive(false);
		m_ComSkillEff.disp(false);
		
		// A voice plays only for a nonzero m_CharaID, and only for the four kinds tested. Any
		// other kind plays no voice here.
		if(m_CharaID != 0){
			if(m_SkillType == BattleConfig.ActionKind.EnemyAttack
			   || m_SkillType == BattleConfig.ActionKind.EnemyBuff){
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.BATTLE_26, m_CharaID);
			}
			else if(m_SkillType == BattleConfig.ActionKind.PlayerAttack
			   || m_SkillType == BattleConfig.ActionKind.PlayerBuff){
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.BATTLE_27, m_CharaID);
			}
		}

		//<! 総弓基本（ループ無し）[移動はループ有りの最後から5f分をちょいはやの関数で実行]
		while(!m_ComSkillEff.CheckEnd())
		{
			yield return null;
		}
		m_ComSkillEff.hide();

		//<! 総弓基本　バーストグラフィック用カットイン
		StartCoroutine(UtilBattle.ChangeValue(608f, 999f, 1616f, delegate(float value){
			var currentPos = m_CharaIcon.transform.position;
			currentPos.x = value;
			m_CharaIcon.transform.position = currentPos;
		}));
		yield return UtilBattle.CreateWaitForSeconds(1308);

		// If m_SkillType matches neither branch, m_PlayStandEff keeps whatever it held before, and
		// the lines below act on that object.
		if (m_SkillType == BattleConfig.ActionKind.PlayerAttack || m_SkillType == BattleConfig.ActionKind.PlayerAttack_PlayerBuff)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if (m_SkillType == BattleConfig.ActionKind.PlayerBuff || m_SkillType == BattleConfig.ActionKind.EnemyBuff)
		{
			m_PlayStandEff = m_RightStandEff;
		}
		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		var StandPosition = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		// Only y of the anchored position is replaced; x and z stay as they were.
		StandPosition.y = 1369;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = StandPosition;
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(0.6670461f, 0.6670461f, 0.6670461f);
		// SetNativeSize resizes the rect to the sprite just assigned. The localScale set above
		// still applies on top of that size.
		m_PlayStandEff.CharaImg.SetNativeSize();
		m_PlayStandEff.disp(false);
		m_PlayStandEff.AnimatorData.SetBool("select_army_id", false);
		yield return UtilBattle.CreateWaitForSeconds(492);


		//画像ロードが遅すぎてアニメーションの再生がされない不具合に対応
		//IsLoaded()は使わないほうがよし
		while (!m_PlayStandEff.CheckEnd())
		{
			yield return null;
		}
		m_SkillEff.hide();
		m_PlayStandEff.hide();

		// This sequence reaches End() and the position reset only if it gets here before
		// ExecutePlay ends the cut-in and stops it.
		End();

		// Get() is called again on each pass, so the loop runs against the list's count at that
		// moment.
		for (var i = 0; i < BattleManager.Instance.GetPlayerCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
		}
		for (int i = 0; i < BattleManager.Instance.GetEnemyCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
		}
	}
	
	//<! コントラクト実行演出(通常攻撃)
	private IEnumerator executeAttackContract(){
		//<! アイコン挙動
		StartCoroutine(UtilBattle.ChangeValue(95f, 1397f, 1339f, delegate(float value){
			var currentPos = m_CharaIcon.transform.position;
			currentPos.x = value;
			m_CharaIcon.transform.position = currentPos;
		}));
		//<! アイコンにカードの効果を登録
		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		m_IconSkillEff.SetActive(false);
		// Same steps as executeContract, with its own durations, its own SE and the voices
		// BATTLE_25 and BATTLE_30.
		yield return UtilBattle.CreateWaitForSeconds(1949);
		
		//<! 大弓基本
		Vector3 pos = new Vector3(384f,153f,1511f);
		StartCoroutine(UtilBattle.ChangeValue(442f,1771f ,1739f,delegate(float value){
			pos.x = value;
			m_CharaIcon.transform.position = pos;
		}));
		yield return UtilBattle.CreateWaitForSeconds(1462);

		SoundManager.PlaySE(SoundManager.eSE.BTL_ATK_CONTRACT);
		StartCoroutine(UtilBattle.ChangeValue(546 ,44f, 1805, delegate(float value){
			var currentPos = m_ComSkillEff.transform.position;
			currentPos.z = value;
			m_ComSkillEff.transform.position = currentPos;
			m_ComSkillEff.disp(true);
		}));
		yield return UtilBattle.CreateWaitForSeconds(1536);

		SoundManager.PlaySE(SoundManager.eSE.JNG_BTL_CMD_EX1, true);
		m_IconSkillEff.SetActive(false);
		m_ComSkillEff.disp(false);
		
		if(m_CharaID != 0){
			if(m_SkillType == BattleConfig.ActionKind.EnemyBuff
			   || m_SkillType == BattleConfig.ActionKind.EnemyAttack){
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.BATTLE_25, m_CharaID);
			}
			else if(m_SkillType == BattleConfig.ActionKind.PlayerBuff
			   || m_SkillType == BattleConfig.ActionKind.PlayerAttack){
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.BATTLE_30, m_CharaID);
			}
		}
		
		//<! 総弓基本（ループ無し）[移動はループ有りの最後から5f分をちょいはやの関数で実行]
		while(!m_ComSkillEff.CheckEnd()){
			yield return null;
		}
		m_ComSkillEff.hide();
		
		//<! 総弓基本　バーストグラフィック用カットイン
		StartCoroutine(UtilBattle.ChangeValue(935f, 967f, 341f, delegate(float value){
			var currentPos = m_CharaIcon.transform.position;
			currentPos.x = value;
			m_CharaIcon.transform.position = currentPos;
		}));
		yield return UtilBattle.CreateWaitForSeconds(343);
		
		// Kinds other than the four tested here leave m_PlayStandEff unchanged.
		if (m_SkillType == BattleConfig.ActionKind.EnemyAttack || m_SkillType == BattleConfig.ActionKind.EnemyAttack_EnemyBuff)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if (m_SkillType == BattleConfig.ActionKind.Both || m_SkillType == BattleConfig.ActionKind.PlayerAttack)
		{
			m_PlayStandEff = m_RightStandEff;
		}
		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		var StandPosition = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		StandPosition.y = 543;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = StandPosition;
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(0.6559905f, 0.6559905f, 0.6559905f);
		m_PlayStandEff.CharaImg.SetNativeSize();
		m_PlayStandEff.disp(false);
		m_PlayStandEff.AnimatorData.SetBool("point", false);
		yield return UtilBattle.CreateWaitForSeconds(84);

		
		//画像ロードが遅すぎてアニメーションの再生がされない不具合に対応
		//IsLoaded()は使わないほうがよし
		while (!m_PlayStandEff.CheckEnd())
		{
			yield return null;
		}
		m_SkillEff.hide();
		m_PlayStandEff.hide();

		End();

		for (var i = 0; i < BattleManager.Instance.GetPlayerCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
		}
		for (int i = 0; i < BattleManager.Instance.GetEnemyCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
		}
	}

	//! 演出進行
	protected override IEnumerator ExecutePlay () {
		//! スキルごとに変更する演出
		Coroutine contract = StartCoroutine(executeContract());
		//<! 演出用parameter
		m_SkillEff.disp(true);
		CutInSkillSetting CutInSetting = m_SkillEff.GetComponent<CutInSkillSetting>();

		// SkillData and the state counters are passed by ref, so anything a checker changes
		// carries over into the next frame's call.
		CutInSkillSetting.sSkillSetting SkillData = CutInSetting.GetSkillSetting();
		float elapsedTime = 0.0f;

		int damageHitState = 1;
		int screenShakeState = 0;
		int iconShakeState = 1;
		int seIndex = 1;

		// Checks run before the first yield, so they first see elapsed time 0. Time then advances
		// by masterDeltaTime after each frame. With a delta of 0.02, the third pass checks at
		// 0.04.
		while (elapsedTime < CutInSetting.m_EndTime)
		{
			CheckDamageHit(elapsedTime, ref SkillData, ref damageHitState);
			CheckScrShake(elapsedTime, ref SkillData.screenShakes, ref screenShakeState);
			CheckIconShake(elapsedTime, ref SkillData.iconShakes, ref iconShakeState);
			CheckPlaySE(elapsedTime, ref SkillData, ref seIndex);
			CheckHideChara(elapsedTime, CutInSetting.HideCharaTime);
			yield return null;
			elapsedTime += BattleManager.masterDeltaTime;
		}

		//<! 演出終了し、まだ攻撃モーションの場合
		if (!BattleManager.Instance.GetBattleLog.IsEnd())
			GameTime.TimeScale = 123;



		// If HideCharaTime is at or below m_EndTime this loop is skipped. Unlike the first loop,
		// it advances time before calling CheckHideChara, so the last call sees a time at or past
		// HideCharaTime.
		while (elapsedTime < CutInSetting.HideCharaTime) {
			yield return null;
			elapsedTime += BattleManager.masterDeltaTime;
			CheckHideChara(elapsedTime, CutInSetting.HideCharaTime);
		}

		//<! 演出終了し、まだ攻撃モーションの場合
		if (!BattleManager.Instance.GetBattleLog.IsEnd())
		{
			// If the log is still running, this only calls the callback and returns early. It
			// skips End() and the position reset here, and executeContract no longer runs them.
			StopCoroutine(contract);
			// The callback is optional; when it is null, the early exit simply ends the coroutine.
			if (m_endCallback != null)
				m_endCallback();
			yield break;
		}



		// m_PlayStandEff is the object executeContract picked, if it has got that far; otherwise
		// it is whatever the field held before.
		while(!m_PlayStandEff.CheckEnd()){
			yield return null;
		}
		
		//<! 最後にコールバック処理を呼び出して終了
		StopCoroutine(contract);
		m_SkillEff.hide();
		m_PlayStandEff.hide();

		End();
		// This is the same reset of every player and enemy character that the sequence would have
		// run, done here because the sequence was stopped.
		for (var i = 0; i < BattleManager.Instance.GetPlayerCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
		}
		for (int i = 0; i < BattleManager.Instance.GetEnemyCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
		}
	}
}
