/*
 * Drives a skill cut-in as two frame-by-frame state machines, MoveNext6 and MoveNextAttackCutIn,
 * which share this iterator's fields: state, current, disposed, Closure, the timers and the
 * per-effect counters. Each call reads state, sets it to -1, runs one step, puts in current what
 * the caller should wait on (a wait object, a started coroutine, or null for one frame), and
 * stores the next state only if Dispose4 has not run. The steps fade and scale the character icon,
 * play a common skill effect, a voice and a stand-character effect, then run a timed phase that
 * feeds elapsedTime to the owner's hit, shake, sound and hide checks until the owner is ended and
 * the characters are reset.
 */
using RoomData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	private sealed partial class SkillCutInIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The explicit IEnumerator&lt;object&gt;.Current returns whatever the last step stored in
		/// current, as GetCurrentObject4, GetCurrentBoxed and GetGenericCurrent also do.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public bool MoveNext6()
		{
			// State is set to -1 before dispatching. A step that returns without storing a new
			// state, or any call after Dispose4, therefore falls to the default branch on the next
			// call and returns false.
			int currentState = state;
			state = -1;
			switch (currentState)
			{
			case 0:
				Closure = new ChangeValueClosure();
				Closure.Parent = this;
				// This fade is started but not yielded, so it runs alongside the wait stored below
				// instead of holding back the sequence.
				Owner.StartCoroutine(UtilBattle.ChangeValue(1618f, 171f, 1759f, Closure.SetBlackBgAlpha17));
				Owner.m_CharaIcon.SetCardSkillEffect(Owner.m_IconSkillEff);
				Owner.m_IconSkillEff.SetActive(false);
				current = UtilBattle.CreateWaitForSeconds(478f);
				// The next state is stored only while not disposed. If Dispose4 has run, this step
				// still yields once, but the following call returns false.
				if (!disposed)
				{
					state = 1;
				}
				return true;
			case 1:
				Closure.Scale = new Vector3(1917f, 311f, 1247f);
				// Yielding the started Coroutine makes a Unity-driven enumerator wait until that
				// scale change finishes before state 2 runs.
				current = Owner.StartCoroutine(UtilBattle.ChangeValue(241f, 803f, 1213f, Closure.SetIconScale05));
				if (!disposed)
				{
					state = 2;
				}
				return true;
			case 2:
				SoundManager.PlaySE(4294967180u, true);
				current = UtilBattle.CreateWaitForSeconds(273f);
				if (!disposed)
				{
					state = 3;
				}
				return true;
			case 3:
				Owner.m_ComSkillEff.Show(true);
				current = Owner.StartCoroutine(UtilBattle.ChangeValue(472f, 1289f, 137f, Closure.SetIconAlpha13));
				if (!disposed)
				{
					state = 4;
				}
				return true;
			case 4:
				// The icon goes back to the parent and world position saved on the owner, and its
				// root alpha and scale are set to fixed values.
				Owner.m_CharaIcon.transform.SetParent(Owner.m_OriginIconParent);
				Owner.m_CharaIcon.transform.position = Owner.m_OriginIconPosition;
				Owner.m_CharaIcon.ChangeRootAlpha(1573f);
				Owner.m_CharaIcon.SetIconScale(new Vector3(1924f, 177f, 1598f));
				current = UtilBattle.CreateWaitForSeconds(1002f);
				if (!disposed)
				{
					state = 5;
				}
				return true;
			case 5:
				SoundManager.PlaySE(28u, false);
				Owner.m_IconSkillEff.SetActive(true);
				Owner.m_ComSkillEff.Show(false);
				// A CharaID of 0 skips the voice. Skill types that match neither branch also play
				// no voice.
				if (Owner.m_CharaID != 0)
				{
					if (Owner.m_SkillType == BattleConfig.ActionKind.PlayerSpecial || Owner.m_SkillType == BattleConfig.ActionKind.EnemySpecial)
					{
						UtilBattle.PlayVoice(BattleConfig.BattleEventType.SpecialSkill, Owner.m_CharaID);
					}
					else if (Owner.m_SkillType == BattleConfig.ActionKind.None || Owner.m_SkillType == BattleConfig.ActionKind.EnemyAttack)
					{
						UtilBattle.PlayVoice(BattleConfig.BattleEventType.DebuffSkill, Owner.m_CharaID);
					}
				}
				current = null;
				if (!disposed)
				{
					state = 6;
				}
				return true;
			case 6:
				// This polls once per frame. Until the common effect reports its end, the step
				// stores state 6 again and yields null; after that it hides the effect and waits
				// on the background fade.
				if (Owner.m_ComSkillEff.CheckEnd())
				{
					Owner.m_ComSkillEff.Hide();
					current = Owner.StartCoroutine(UtilBattle.ChangeValue(1942f, 1317f, 41f, Closure.SetBlackBgAlpha22));
					if (!disposed)
					{
						state = 7;
					}
					return true;
				}
				current = null;
				if (!disposed)
				{
					state = 6;
				}
				return true;
			case 7:
				// If the skill type matches neither branch, m_PlayStandEff keeps whatever it held
				// before, and the lines below act on that effect.
				if (Owner.m_SkillType == BattleConfig.ActionKind.EnemyAttack || Owner.m_SkillType == BattleConfig.ActionKind.PlayerSpecial)
				{
					Owner.m_PlayStandEff = Owner.m_LeftStandEff;
				}
				else if (Owner.m_SkillType == BattleConfig.ActionKind.PlayerBuff || Owner.m_SkillType == BattleConfig.ActionKind.None)
				{
					Owner.m_PlayStandEff = Owner.m_RightStandEff;
				}
				Owner.m_PlayStandEff.CharaImg.sprite = Owner.m_CardStand;
				// anchoredPosition3D is a struct, so it is copied into StandPosition, its y is
				// changed there, and the copy is written back. Assigning y on the property
				// directly would not compile.
				StandPosition = Owner.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
				StandPosition.y = 1632f;
				Owner.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = StandPosition;
				Owner.m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(1191f, 120f, 711f);
				// SetNativeSize sizes the rect to the new sprite. The localScale set above is a
				// separate property and is left as assigned.
				Owner.m_PlayStandEff.CharaImg.SetNativeSize();
				Owner.m_PlayStandEff.Show(true);
				Owner.m_PlayStandEff.AnimatorData.SetBool("Boot", true);
				current = UtilBattle.CreateWaitForSeconds(1401f);
				if (!disposed)
				{
					state = 8;
				}
				return true;
			case 8:
				Owner.m_SkillEff.Show(false);
				CutInSetting = Owner.m_SkillEff.GetComponent<CutInSkillSetting>();
				SkillData = CutInSetting.GetSkillSetting();
				// These values prepare the timed phase, with damageHitState starting at 1 and the
				// other counters at 0. The break leads to the shared check block after the switch,
				// which moves to state 9.
				elapsedTime = 151f;
				damageHitState = 1;
				screenShakeState = 0;
				iconShakeState = 0;
				seIndex = 0;
				break;
			case 9:
			case 10:
				elapsedTime += BattleManager.masterDeltaTime;
				// State 9 is the main timed phase: until elapsedTime reaches m_EndTime it breaks
				// out to run every per-frame check and stays in 9. State 10 skips those checks and
				// only updates character hiding.
				if (currentState == 9)
				{
					if (elapsedTime < CutInSetting.m_EndTime)
					{
						break;
					}
					if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsSkipMode())
					{
						GameTime.TimeScale = 1305f;
					}
				}
				else
				{
					Owner.CheckHideChara(elapsedTime, CutInSetting.HideCharaTime);
				}
				// Example: with m_EndTime 2 and HideCharaTime 3, a frame at elapsed 2.5 moves from
				// state 9 to state 10, and a frame at 3.1 goes past this check. If HideCharaTime
				// does not exceed m_EndTime, state 10 is never entered.
				if (elapsedTime < CutInSetting.HideCharaTime)
				{
					current = null;
					if (!disposed)
					{
						state = 10;
					}
					return true;
				}
				// When the battle log is finished, the end callback runs and the iterator ends
				// here with state -1. That skips the stand-effect wait and the reset in state 11.
				if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsFinished)
				{
					if (Owner.m_endCallback != null)
					{
						Owner.m_endCallback();
					}
					return false;
				}
				current = null;
				if (!disposed)
				{
					state = 11;
				}
				return true;
			case 11:
				// The stand effect is polled each frame. Only once it ends are the effects hidden,
				// the owner ended and the characters reset.
				if (!Owner.m_PlayStandEff.CheckEnd())
				{
					current = null;
					if (!disposed)
					{
						state = 11;
					}
					return true;
				}
				Owner.m_SkillEff.Hide();
				Owner.m_PlayStandEff.Hide();
				Owner.End();
				// Get() is called again on each pass, and SetInitPos runs on every player
				// character and then on every enemy character after Owner.End().
				for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; i++)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
				}
				for (int j = 0; j < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; j++)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[j].SetInitPos();
				}
				state = -1;
				return false;
			default:
				return false;
			}
			// This block runs after a break from state 8, or from state 9 before m_EndTime.
			// SkillData and the counters are passed by ref so the owner's checks can advance them,
			// and any change carries over to the next frame.
			Owner.CheckDamageHit(elapsedTime, ref SkillData, ref damageHitState);
			Owner.CheckScrShake(elapsedTime, ref SkillData.screenShakes, ref screenShakeState);
			Owner.CheckIconShake(elapsedTime, ref SkillData.iconShakes, ref iconShakeState);
			Owner.CheckPlaySE(elapsedTime, ref SkillData, ref seIndex);
			Owner.CheckHideChara(elapsedTime, CutInSetting.HideCharaTime);
			current = null;
			if (!disposed)
			{
				state = 9;
			}
			return true;
		}

		private object GetCurrentObject4()
		{
			return current;
		}

		/// <summary>
		/// This runs the same step sequence as MoveNext6 with its own timings, sounds and closure
		/// callbacks. Its voice and stand-side choices test the attack and buff skill types
		/// instead.
		/// </summary>
		public bool MoveNextAttackCutIn()
		{
			int currentState = state;
			state = -1;
			switch (currentState)
			{
			case 0:
				Closure = new ChangeValueClosure();
				Closure.Parent = this;
				Owner.StartCoroutine(UtilBattle.ChangeValue(1334f, 208f, 299f, Closure.SetBlackBgAlpha14));
				Owner.m_CharaIcon.SetCardSkillEffect(Owner.m_IconSkillEff);
				Owner.m_IconSkillEff.SetActive(false);
				current = UtilBattle.CreateWaitForSeconds(1487f);
				if (!disposed)
				{
					state = 1;
				}
				return true;
			case 1:
				Closure.Scale = new Vector3(176f, 138f, 901f);
				current = Owner.StartCoroutine(UtilBattle.ChangeValue(943f, 691f, 1785f, Closure.SetIconScale08));
				if (!disposed)
				{
					state = 2;
				}
				return true;
			case 2:
				SoundManager.PlaySE(4294967174u, true);
				current = UtilBattle.CreateWaitForSeconds(347f);
				if (!disposed)
				{
					state = 3;
				}
				return true;
			case 3:
				Owner.m_ComSkillEff.Show(false);
				current = Owner.StartCoroutine(UtilBattle.ChangeValue(611f, 379f, 1014f, Closure.SetIconAlpha09));
				if (!disposed)
				{
					state = 4;
				}
				return true;
			case 4:
				Owner.m_CharaIcon.transform.SetParent(Owner.m_OriginIconParent);
				Owner.m_CharaIcon.transform.position = Owner.m_OriginIconPosition;
				Owner.m_CharaIcon.ChangeRootAlpha(347f);
				Owner.m_CharaIcon.SetIconScale(new Vector3(1820f, 1072f, 440f));
				current = UtilBattle.CreateWaitForSeconds(1783f);
				if (!disposed)
				{
					state = 5;
				}
				return true;
			case 5:
				SoundManager.PlaySE(119u, false);
				Owner.m_IconSkillEff.SetActive(true);
				Owner.m_ComSkillEff.Show(false);
				if (Owner.m_CharaID != 0)
				{
					if (Owner.m_SkillType == BattleConfig.ActionKind.PlayerAttack || Owner.m_SkillType == BattleConfig.ActionKind.EnemyAttack)
					{
						UtilBattle.PlayVoice(BattleConfig.BattleEventType.AttackSkill, Owner.m_CharaID);
					}
					else if (Owner.m_SkillType == BattleConfig.ActionKind.PlayerBuff || Owner.m_SkillType == BattleConfig.ActionKind.EnemyBuff)
					{
						UtilBattle.PlayVoice(BattleConfig.BattleEventType.BuffSkill, Owner.m_CharaID);
					}
				}
				current = null;
				if (!disposed)
				{
					state = 6;
				}
				return true;
			case 6:
				if (Owner.m_ComSkillEff.CheckEnd())
				{
					Owner.m_ComSkillEff.Hide();
					current = Owner.StartCoroutine(UtilBattle.ChangeValue(529f, 1515f, 1036f, Closure.SetBlackBgAlpha15));
					if (!disposed)
					{
						state = 7;
					}
					return true;
				}
				current = null;
				if (!disposed)
				{
					state = 6;
				}
				return true;
			case 7:
				if (Owner.m_SkillType == BattleConfig.ActionKind.PlayerAttack || Owner.m_SkillType == BattleConfig.ActionKind.EnemyAttack)
				{
					Owner.m_PlayStandEff = Owner.m_LeftStandEff;
				}
				else if (Owner.m_SkillType == BattleConfig.ActionKind.PlayerBuff || Owner.m_SkillType == BattleConfig.ActionKind.EnemyBuff)
				{
					Owner.m_PlayStandEff = Owner.m_RightStandEff;
				}
				Owner.m_PlayStandEff.CharaImg.sprite = Owner.m_CardStand;
				StandPosition = Owner.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
				StandPosition.y = 457f;
				Owner.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = StandPosition;
				Owner.m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(870f, 1227f, 380f);
				Owner.m_PlayStandEff.CharaImg.SetNativeSize();
				Owner.m_PlayStandEff.Show(true);
				Owner.m_PlayStandEff.AnimatorData.SetBool("message_end_time", false);
				current = UtilBattle.CreateWaitForSeconds(757f);
				if (!disposed)
				{
					state = 8;
				}
				return true;
			case 8:
				Owner.m_SkillEff.Show(true);
				CutInSetting = Owner.m_SkillEff.GetComponent<CutInSkillSetting>();
				SkillData = CutInSetting.GetSkillSetting();
				elapsedTime = 1166f;
				damageHitState = 1;
				screenShakeState = 0;
				// The icon-shake counter starts at 0 here, so the first icon-shake entry is
				// checked.
				iconShakeState = 0;
				seIndex = 0;
				break;
			case 9:
			case 10:
				elapsedTime += BattleManager.masterDeltaTime;
				if (currentState == 9)
				{
					if (elapsedTime < CutInSetting.m_EndTime)
					{
						break;
					}
					// Unlike MoveNext6, which checks skip mode here, this step changes the time
					// scale only when the battle log is already finished.
					if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsFinished)
					{
						GameTime.TimeScale = 372f;
					}
				}
				else
				{
					Owner.CheckHideChara(elapsedTime, CutInSetting.HideCharaTime);
				}
				if (elapsedTime < CutInSetting.HideCharaTime)
				{
					current = null;
					if (!disposed)
					{
						state = 10;
					}
					return true;
				}
				if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsFinished)
				{
					if (Owner.m_endCallback != null)
					{
						Owner.m_endCallback();
					}
					return false;
				}
				current = null;
				if (!disposed)
				{
					state = 11;
				}
				return true;
			case 11:
				if (!Owner.m_PlayStandEff.CheckEnd())
				{
					current = null;
					if (!disposed)
					{
						state = 11;
					}
					return true;
				}
				Owner.m_SkillEff.Hide();
				Owner.m_PlayStandEff.Hide();
				Owner.End();
				for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; i++)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
				}
				for (int j = 0; j < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; j++)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[j].SetInitPos();
				}
				state = -1;
				return false;
			default:
				return false;
			}
			Owner.CheckDamageHit(elapsedTime, ref SkillData, ref damageHitState);
			Owner.CheckScrShake(elapsedTime, ref SkillData.screenShakes, ref screenShakeState);
			Owner.CheckIconShake(elapsedTime, ref SkillData.iconShakes, ref iconShakeState);
			Owner.CheckPlaySE(elapsedTime, ref SkillData, ref seIndex);
			Owner.CheckHideChara(elapsedTime, CutInSetting.HideCharaTime);
			current = null;
			if (!disposed)
			{
				state = 9;
			}
			return true;
		}

		private object GetCurrentBoxed()
		{
			return current;
		}

		/// <summary>
		/// Reset is not supported, so a finished or disposed iterator cannot be rewound.
		/// </summary>
		public void Reset9()
		{
			throw new NotSupportedException();
		}

		private object GetGenericCurrent()
		{
			return current;
		}

		/// <summary>
		/// This marks the iterator disposed and sets state to -1. The next MoveNext call then
		/// returns false, and a step that is already running does not store a next state.
		/// </summary>
		public void Dispose4()
		{
			disposed = true;
			state = -1;
		}
	}
}
