/*
 * Plays an enemy counterattack cut-in, first applying an optional character scale and then running
 * a coroutine timeline. The timeline shows and voices the character, slides the moving object
 * through yielded stages, fires the attack, leaves, hides the character and ends.
 */
using UnityEngine;
using System.Collections;

////////////////////////////////////////////////
// 敵キャラの反撃カットイン /////////////////////
////////////////////////////////////////////////

public class BattleCutInEnemyAttack : BattleCutInAttack
{
    public BattleCutInEnemyAttack()
            : base()
    { }

    public override void Initialize(Hashtable hash, System.Action endCallback = null)
    {
        base.Initialize(hash, endCallback);

        // Without "chara_scale" the image keeps its current scale.
        if (hash.Contains("chara_scale"))
        {
            Vector3 scale = (Vector3)hash["chara_scale"];
            m_CharaImage.transform.localScale = scale;
        }
    }

    protected override IEnumerator TimeLine()
    {
        if (m_Chara != null)
            m_Chara.Show(m_Face, Vector3.zero, m_Form, false);

        if (m_VoiceType != BattleConfig.BattleEventType.None)
            UtilBattle.PlayVoice(m_VoiceType, m_CharaID, null);

        // Not yielded, so the grow from zero runs alongside the first 0.2 s move.
        StartCoroutine(ChangeScale(m_MoveObj, new Vector3(0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.2f));
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(544.5f, 280.75f, 0f), new Vector3(262.57f, 0f, 0f), 0.2f));

        yield return StartCoroutine(Move(m_MoveObj, new Vector3(262.57f, 0f, 0f), new Vector3(202.07f, 0f, 0f), 0.3f));
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(202.07f, 0f, 0f), new Vector3(171.82f, 0f, 0f), 0.15f));

        // Started without waiting, so the attack overlaps the following 0.3 s move.
        StartCoroutine(Attack(m_SoundNo));
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(171.82f, 0f, 0f), new Vector3(135.52f, 0f, 0f), 0.3f));

        // Leave begins where the last move ended.
        yield return StartCoroutine(base.Leave(new Vector3(135.52f, 0f, 0f), new Vector3(-60.5f, 0f, 0f), 0.1f));

        if (m_Chara != null)
            m_Chara.Hide(null, null);

        End();
    }
}
