/*
 * Represents a PvP opponent unit in battle. Init binds its card record and story character, then
 * sets up the base BattleChara, or hides it when there is no card. DirectingAttack runs a
 * coroutine that starts an enemy-attack cut-in and plays damage on each target. It waits until
 * every cut-in and damage animation has reported back through a shared counter, then calls
 * endCallback. DirectingSkill instead hands the whole skill to the cut-in manager in one call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BattlePvPEnemy : BattleChara {
	private StoryChara m_Chara = null;
	private UnitCardRecord m_CardData = null;
	
	public uint CharaId {
		get {
			return m_CardData.UnitInfo.CharaId;
		}
	}

	public BattlePvPEnemy(){}
	
	public void Init(UnitCardRecord chara_data, StoryChara charaObj, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff, GameObject crtAtkEff, GameObject cardskillEff, Sprite cardStandSpr) {
		this.m_CardData = chara_data;
		m_Chara = charaObj;
		if(m_Chara != null) {
			// Shrinks the character to three quarters on X and Y, keeping Z at 1.
			m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
		}
		if (this.m_CardData != null) {
			base.Init (true, this.m_CardData.Hp, this.m_CardData.MaxHp, charaSpr, charaThumSpr, atkEff, crtAtkEff, cardStandSpr, cardskillEff);
			SetElementIcon (chara_data.CardType.ElementId);
		} else {
			// With no card, the base is set up as absent with zero HP and no effects, then hidden.
			base.Init (false, 0L, 0L, charaSpr, charaThumSpr, null, null, null, null);
			base.Hide();
		}
	}
	
	public override void DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback = null) {
		m_DirectingCorou = base.StartCoroutine(_DirectingAttack(targets, damageList, target_states, criticalType, endCallback));
	}

	private IEnumerator _DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback){
		// Each asynchronous step adds one here and its callback takes one away, so the final loop
		// knows when all of them have finished.
		int executeCount = 0;
		{
			int form = 0;
			int face = 0;
			// SetATkStandData ignores the name and always yields form 0 and face 1.
			SetATkStandData(m_Chara.Chara_Name(), ref form, ref face);
			Hashtable cutInParam = new Hashtable
			{
				{"chara"			, m_Chara },
				{"chara_form"		, form },
				{"chara_face"		, face },
				{"criticalType"		, criticalType },
				{"charaID"			, this.m_CardData.UnitInfo.CharaId },
			};
			uint seno = GetAtkSeNo(criticalType);
			cutInParam.Add("atkSeNo", seno);
			if (criticalType == 1)
			{
				cutInParam.Add("atkEff", GetCrtAttackEffect());
			}
			else
			{
				cutInParam.Add("atkEff", GetAttackEffect());
			}
			
			executeCount++;
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAttack, cutInParam, () => executeCount--);
		}

		// Other criticalType values play no damage and only wait for the cut-in.
		if( criticalType == 0 ) {
			//-- 一体
			yield return UtilBattle.CreateWaitForSeconds (0.5f);
			for (int i = 0; i < targets.Count; i++)
			{
				// Null targets are skipped without counting, but damageList and target_states are
				// read by the same index, so both must be at least targets.Count long.
				if( targets[i] == null ) {
					continue;
				}
				executeCount++;
				targets[i].DirectingDamage( damageList[i][0], target_states[i], true, () => executeCount--);
			}
		} else if( criticalType == 1 ) {
			//-- 複数は等分割ダメージ
			yield return UtilBattle.CreateWaitForSeconds (0.5f);
			for (int i = 0; i < targets.Count; i++)
			{
				if( targets[i] == null ) {
					continue;
				}
				executeCount++;
				targets[i].DirectingDamage( damageList[i][0] / 2, target_states[i], true, () => executeCount--);
			}
			yield return UtilBattle.CreateWaitForSeconds (0.1f);

			//-- 振動＆SE発生
			SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.shakeForDamage (0.5f);
			yield return UtilBattle.CreateWaitForSeconds (0.1f);

			for (int i = 0; i < targets.Count; i++)
			{
				if( targets[i] == null ) {
					continue;
				}
				executeCount++;
				targets[i].DirectingDamage( damageList[i][0] / 2, target_states[i], true, () => executeCount--);
			}
		}

		// Being a do-while, this always yields at least one frame, even if every callback has
		// already fired.
		do
		{
			yield return null;
		} while (0 < executeCount);
		
		if (endCallback != null)
		{
			endCallback();
		}
		
		yield break;
	}
	
	public override void DirectingSkill(List<BattleChara> targets, uint skillId, BattleConfig.ActionKind skillType, List<long>[] damageList, uint[] target_states, System.Action endCallback = null) {
		Hashtable param = new Hashtable
		{
			{ "cardstand", m_CardStandSpr},			// スタンド立ち絵 sprite
			{ "charaIcon", this },					//キャラアイコンのBattleChara
			{ "targets", targets},					//対象者リスト Listq<BattleChara>
			{ "skillType", skillType},            	// skillTypes
			{ "skillName", m_CardData.CardType.SkillName},
			{ "damageList", damageList},
			{ "target_states", target_states},
			{ "skillEff", m_CardSkillEff},
			{ "charaID" , m_CardData.UnitInfo.CharaId } , // baseChara id
		};
		// Skills reuse the PlayerSkill cut-in, which receives endCallback directly, so this class
		// does no waiting of its own.
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, param, endCallback);
	}
	
	
	public StoryChara GetStoryChara() {
		return m_Chara;
	}

	/// <summary>
	/// These fixed values match the form and face set by SetATkStandData.
	/// </summary>
	public int GetForm() {
		return 0;
	}

	public int GetFace() {
		return 1;
	}

	public Vector2 GetCharaEyePos() {
		// Reads the eye position from the card's unit info, so this throws if Init was given no
		// card.
		Vector2 pos = new Vector2((float)m_CardData.UnitInfo.CharaEyePosX, (float)m_CardData.UnitInfo.CharaEyePosY);
		return pos;
	}
	
	public void SetATkStandData(string name, ref int form, ref int face) {
		form = 0;
		face = 1;
	}

	/// <summary>
	/// Picks the sound number from the attack kind; critical hits (type 1) use the strong set, and
	/// kinds not listed return 0.
	/// </summary>
	public uint GetAtkSeNo(uint criticalType) {
		uint resultID = 0;
		if( criticalType == 1 ) {//-- 強い攻撃
			switch((CardData.AttackKind)m_CardData.CardType.AttackType) {
			case CardData.AttackKind.Slash01:
				resultID = 40;
				break;
			case CardData.AttackKind.Slash02:
				resultID = 41;
				break;
			case CardData.AttackKind.Slash03:
				resultID = 42;
				break;
			case CardData.AttackKind.Claw01:
				resultID = 45;
				break;
			case CardData.AttackKind.Strike01:
				resultID = 46;
				break;
			}
		} else {//-- 通常攻撃
			switch((CardData.AttackKind)m_CardData.CardType.AttackType) {
			case CardData.AttackKind.Slash01:
				resultID = 33;
				break;
			case CardData.AttackKind.Slash02:
				resultID = 34;
				break;
			case CardData.AttackKind.Slash03:
				resultID = 35;
				break;
			case CardData.AttackKind.Claw01:
				resultID = 38;
				break;
			case CardData.AttackKind.Strike01:
				resultID = 39;
				break;
			}
		}
		
		return resultID;
	}
}
