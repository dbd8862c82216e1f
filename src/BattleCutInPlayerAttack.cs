/*
 * Plays the player's attack cut-in as one linear coroutine. The character is shown and an optional
 * voice plays, then the moving object scales up from zero while sliding right in timed segments.
 * The attack starts partway through the slide and is not awaited. The coroutine then either hands
 * control to the end callback or leaves, hides the character and calls End.
 */
using UnityEngine;
using System.Collections;

public class BattleCutInPlayerAttack : BattleCutInAttack
{
	/**
	 * @brief	初回処理.
	 */
	public override void FirstInitialize()
	{
		base.FirstInitialize();
	}

	/**
	 * @brief	初期化.
	 */
	public override void Initialize(System.Collections.Hashtable hash, System.Action endCallback = null)
	{
		base.Initialize(hash, endCallback);
	}

	// リニアなタイムライン

	/**
	 * @brief	タイムライン.
	 */
	protected override IEnumerator TimeLine()
	{
		m_Chara.Show(m_Face, Vector3.zero, m_Form, false);
		if (m_VoiceType != BattleConfig.BattleEventType.None)
		{
			UtilBattle.PlayVoice(m_VoiceType, m_CharaID);
		}

		// The scale coroutine is not awaited, so it runs alongside the first 0.2 s move.
		StartCoroutine(ChangeScale(m_MoveObj, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(1.0f, 1.0f, 1.0f), 0.2f));
		// Each segment starts where the previous one ended, so edits must keep these points
		// matched.
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(-544.5f, -332.75f, 0.0f), new Vector3(-262.57f, -100.0f, 0.0f), 0.2f));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(-262.57f, -100.0f, 0.0f), new Vector3(-202.07f, -100.0f, 0.0f), 0.3f));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(-202.07f, -100.0f, 0.0f), new Vector3(-171.82f, -100.0f, 0.0f), 0.15f));
		// Not awaited, so the attack runs at the same time as the last 0.3 s move.
		StartCoroutine(Attack(m_SoundNo));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(-171.82f, -100.0f, 0.0f), new Vector3(-135.52f, -100.0f, 0.0f), 0.3f));
		// On the last attack, control returns through the callback only, skipping Leave, Hide and End.
		if (BattleManager.Instance.GetBattleLog.IsActive)
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
			yield break;
		}
		else
		{
			// Continues from the last end point to x 60.5 in 0.1 s.
			yield return StartCoroutine(base.Leave(new Vector3(-135.52f, -100.0f, 0.0f), new Vector3(60.5f, -100.0f, 0.0f), 0.1f));
		}
		m_Chara.Hide();

		End();
	}
}
