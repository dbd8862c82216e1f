/*
 * Runs the player side of a battle: it presents this unit's attacks, damage, heal requests and
 * skills. Init must run first, because every other method reads the card record and character it
 * stores, and it shows or hides the unit depending on whether a record was given. An attack runs
 * as a coroutine that hands effect parameters to the cut-in manager, applies damage to each
 * target, and waits on a shared counter until every presentation has reported back before calling
 * the end callback. Skill and heal presentations mostly pass their parameters through to the
 * cut-in manager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattlePlayer : BattleChara
{
	private StoryChara m_Chara;
	private UnitCardRecord m_CardData;

	public uint CharaId { get{ return m_CardData.UnitInfo.CharaId;} }

	#region Override

	/// <summary>
	/// With a null record the base is initialised as inactive with zero hp and no effects, and the
	/// unit is hidden, though m_Chara is still stored. The non-null branch scales m_Chara, so
	/// charaObj must then be non-null.
	/// </summary>
	public void Init (UnitCardRecord chara_data, StoryChara charaObj, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff, GameObject crtAtkEff, GameObject cardskillEff, Sprite cardStandSpr)
	{
		m_CardData = chara_data;
		m_Chara = charaObj;
		if (m_CardData != null)
		{
			m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
			
			base.Init (true, m_CardData.Hp, m_CardData.MaxHp, charaSpr, charaThumSpr, atkEff, crtAtkEff, cardStandSpr, cardskillEff);
			Show ();
			SetElementIcon(chara_data.CardType.ElementId);
		} else
		{
			base.Init (false, 0, 0, charaSpr, charaThumSpr, null, null, null, null);
			Hide();
		}
	}

	public override void DirectingAttack (List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback = null)
	{
		// The coroutine handle is kept in the base field m_DirectingCorou.
		m_DirectingCorou = StartCoroutine (_DirectingAttack (targets, damageList, target_states, criticalType, endCallback));
	}
	
	private IEnumerator _DirectingAttack (List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback)
	{
		int endValue;
		Hashtable effParam = new Hashtable ();
		effParam.Add ("chara", m_Chara);
		int form = 0;
		int face = 0;
		SetATkStandData(m_Chara.Chara_Name (), ref form, ref face);
		effParam.Add ("chara_form", form);
		effParam.Add ("chara_face", face);

		if (criticalType == 1)
			effParam.Add ("atkEff", GetCrtAttackEffect ());
		else
			effParam.Add ("atkEff", GetAttackEffect ());

		effParam.Add ("criticalType", criticalType);
		effParam.Add ("charaID", m_CardData.UnitInfo.CharaId);
		
		uint atkSeNo = GetAtkSeNo(criticalType);
		effParam.Add ("atkSeNo", atkSeNo);

		// endValue counts presentations still running: one for the cut-in plus one per damage
		// call, and each callback subtracts one. For example, a critical hit on two non-null
		// targets waits for 1 + 2 + 2 = 5 callbacks.
		endValue = 1;
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn (BattleCutInManager.CutInType.PlayerAttack, effParam, ()=> endValue--);
		
		// Any criticalType other than 0 or 1 applies no damage, so only the cut-in is awaited.
		if (criticalType == 0)
		{
			yield return UtilBattle.CreateWaitForSeconds(0.5f);
		
			// damageList and target_states are indexed in step with targets, and only the first
			// value of each damage list is used. Null targets are skipped without touching the
			// counter.
			for (int i = 0; i < targets.Count; ++i)
			{
				if (targets[i] == null)
					continue;
				
				endValue++;
				targets[i].DirectingDamage(damageList[i][0], target_states[i], true, ()=> endValue--);
			}
		}
		else if (criticalType == 1)
		{
			yield return UtilBattle.CreateWaitForSeconds(0.5f);

			for (int i = 0; i < targets.Count; ++i)
			{
				if (targets[i] == null)
					continue;
				
				endValue++;
				// A critical hit shows the damage as two halves using integer division, so a value
				// of 101 is shown as 50 and 50.
				targets[i].DirectingDamage(damageList[i][0] / 2, target_states[i], true, ()=> endValue--);
			}
			
			yield return UtilBattle.CreateWaitForSeconds(0.1f);
		
			SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.shakeForDamage(0.5f);
		
			yield return UtilBattle.CreateWaitForSeconds(0.1f);
		
			for (int i = 0; i < targets.Count; ++i)
			{
				if (targets[i] == null)
					continue;
				
				endValue++;
				targets[i].DirectingDamage(damageList[i][0] / 2, target_states[i], true, ()=> endValue--);
			}
		}
		
		// ボイスの再生
		BattleDataRecord log = SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog;
		// When the battle log is active, the last-attack voice plays and game time slows to 0.3;
		// nothing in this method sets it back.
		if (log.IsActive)
		{
			UtilBattle.PlayVoice (BattleConfig.BattleEventType.LastAttack, CharaId);
			GameTime.TimeScale = 0.3f;
		}
		
		// Waits one frame before polling, then keeps waiting until every counted callback has
		// fired.
		yield return null;
		while (0 < endValue)
			yield return null;
			
		if (endCallback != null)
			endCallback ();
	}
	
	public override void DirectingDamage (long damage, uint target_state, bool iconShakeFlag, Action endCallback)
	{
		// The damage voice plays before the base class applies the damage presentation.
		UtilBattle.PlayVoice (BattleConfig.BattleEventType.Damage, CharaId);
		
		base.DirectingDamage(damage, target_state, iconShakeFlag, endCallback);
	}

	protected override IEnumerator _DirectingRequestHeal (Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHealCallback, Action endCallback)
	{
		// The heal glass effect shows for 0.5 seconds before the cut-in starts and is hidden 1.5
		// seconds after it. endCallback goes to the cut-in, so it does not wait for the glass to
		// be hidden.
		m_HealGlassEff.SetActive (true);
		yield return UtilBattle.CreateWaitForSeconds (0.5f);

		Hashtable effParam = new Hashtable ();
		effParam.Add ("chara", m_Chara);
		effParam.Add ("battle_chara", this);
		effParam.Add ("charaName", m_CardData.UnitInfo.CharaName);
		effParam.Add ("requestHash", requestHash);
		effParam.Add ("APIHeal", APIHeal);
		effParam.Add ("rejectHealCallback", rejectHealCallback);
		effParam.Add ("charaID", m_CardData.UnitInfo.CharaId);
		
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn (BattleCutInManager.CutInType.Heal, effParam, endCallback);
		
		yield return UtilBattle.CreateWaitForSeconds (1.5f);
		
		m_HealGlassEff.SetActive (false);
	}

	public override void DirectingSkill (List<BattleChara> targets, uint skillId, BattleConfig.ActionKind skillType, List<long>[] damageList, uint[] target_states, Action endCallback = null)
	{
		Hashtable effParam = new Hashtable ();
		effParam.Add ("cardstand", m_CardStandSpr);
		effParam.Add ("charaIcon", this);
		effParam.Add ("targets", targets);
		effParam.Add ("skillType", skillType);
		effParam.Add ("skillName", m_CardData.CardType.SkillName);
		effParam.Add ("damageList", damageList);
		effParam.Add ("target_states", target_states);
		effParam.Add ("skillEff", m_CardSkillEff);
		effParam.Add ("charaID", m_CardData.UnitInfo.CharaId);

		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn (BattleCutInManager.CutInType.PlayerSkill, effParam, endCallback);
	}

	public override void StopDirecting ()
	{
		base.StopDirecting ();

		// Hides the heal glass effect too, so an interrupted heal request does not leave it
		// visible.
		if (m_HealGlassEff != null)
			m_HealGlassEff.SetActive (false);
	}
	#endregion
	
	/// <summary>
	/// キャラ取得
	/// </summary>
	/// <returns>The story chara.</returns>
	public StoryChara GetStoryChara ()
	{
		return m_Chara;
	}
	
	public int GetForm ()
	{
		return 0;
	}
	
	public int GetFace ()
	{
		return 1;
	}

	public CharaRecord GetMstChara ()
	{
		return m_CardData.UnitInfo;
	}
	
	public Vector2 GetCharaEyePos ()
	{
		Vector2 v = new Vector2 (m_CardData.UnitInfo.CharaEyePosX, m_CardData.UnitInfo.CharaEyePosY);
		return v;
	}
	
	/// <summary>
	/// The name argument is not read; form and face come from GetForm and GetFace, which always
	/// give 0 and 1.
	/// </summary>
	public void SetATkStandData (string name, ref int form, ref int face)
	{
		form = GetForm ();
		face = GetFace ();
	}
	
	// クリティカルの有無
	public uint GetAtkSeNo (uint criticalType)
	{
		// Maps the card's attack kind to an attack sound number, using a separate table for
		// critical hits. Slash01 gives 40 on a critical hit and 33 otherwise. Any criticalType
		// other than 1 uses the normal table, and unlisted kinds return 0.
		uint atkSeNo = 0;
		if (criticalType == 1)
		{
			// クリティカル
			switch((CardData.AttackKind)m_CardData.CardType.AttackType)
			{
				case CardData.AttackKind.Slash01:
					atkSeNo = 40;
					break;
				case CardData.AttackKind.Slash02:
					atkSeNo = 41;
					break;
				case CardData.AttackKind.Slash03:
					atkSeNo = 42;
					break;
				case CardData.AttackKind.Claw01:
					atkSeNo = 45;
					break;
				case CardData.AttackKind.Strike01:
					atkSeNo = 46;
					break;
			}
		}
		else
		{
			// 通常
			switch((CardData.AttackKind)m_CardData.CardType.AttackType)
			{
				case CardData.AttackKind.Slash01:
					atkSeNo = 33;
					break;
				case CardData.AttackKind.Slash02:
					atkSeNo = 34;
					break;
				case CardData.AttackKind.Slash03:
					atkSeNo = 35;
					break;
				case CardData.AttackKind.Claw01:
					atkSeNo = 38;
					break;
				case CardData.AttackKind.Strike01:
					atkSeNo = 39;
					break;
			}
		}
		
		return atkSeNo;
	}
}
