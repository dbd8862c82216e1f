using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LoginBonusMenu : BaseMenu
{
	/// <summary>
	/// Plays every bonus of one list in turn (set up, fade in, claim, fade out).
	/// </summary>
	private IEnumerator LoadGroupRoutineB(List<LoginBonusData> rewards, Difficulty type)
	{
		BonusRevealIterator routine = new BonusRevealIterator();
		routine.menu = this;
		routine.rewards = rewards;
		routine.completion = type;
		return routine;
	}

	/// <summary>
	/// Replaces the shown group with a new one of the prefab for type, filled from bonusData. The
	/// returned instruction ends once its icons are loaded.
	/// </summary>
	private YieldInstruction GFAEJIFMCJH(LoginBonusData bonusData, Difficulty type)
	{
		if (currentGroup != null)
		{
			Destroy(currentGroup.gameObject);
		}
		LoginBonusGroup prefab = m_NormalGroupPrefab;
		switch (type)
		{
		case Difficulty.Beginner:
			prefab = m_BeginnerGroupPrefab;
			break;
		case Difficulty.Special:
			prefab = m_SpecialGroupPrefab;
			break;
		}
		currentGroup = Instantiate(prefab, m_GroupRoot, false);
		currentGroup.Init(bonusData, type);
		return currentGroup.LoadResources(null);
	}

	/// <summary>
	/// Failure routine of the bonus requests: nothing more to do.
	/// </summary>
	private IEnumerator OnLoginBonusFailed()
	{
		yield break;
	}

	private sealed partial class BonusRevealIterator
	{
		internal LoginBonusMenu menu;

		internal List<LoginBonusData> rewards;

		internal Difficulty completion;

		internal int index;

		internal int state;

		internal object current;

		internal bool disposed;

		public object Current
		{
			get
			{
				return current;
			}
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			disposed = true;
			state = -1;
		}
	}
}
