/*
 * Sets up and plays an attack cut-in. Initialize reads optional hashtable keys to show a character
 * sprite or attach a story character under m_MoveObj, attach an attack effect, and pick a voice
 * event type. Attack and Leave are coroutines for subclasses: Attack flashes the effect with a
 * sound, and Leave slides m_MoveObj while fading the character out. Hide switches off the effect
 * and hides the attached character, then clears both references so that a second Hide skips them.
 */
using UnityEngine;
using System.Collections;

public class BattleCutInAttack : BattleCutInBase
{
    [SerializeField]
    protected UnityEngine.UI.Image  m_CharaImage;
    [SerializeField]
    protected CanvasGroup           m_CharaCanvasGroup;
    [SerializeField]
    protected GameObject            m_MoveObj;

    protected StoryChara            m_Chara;
    protected int                   m_Form;
    protected int                   m_Face;

    protected uint              m_SoundNo;
    protected uint              m_CriticalType;
    protected GameObject        m_AttackEff;
    /// <summary>
    /// Effect used by Attack and Hide. It is set only when "atkEff" holds a non-null object, and
    /// Hide clears it.
    /// </summary>
    protected GameObject        m_PlayAttackEff = null;

    protected uint              m_CharaID;
    protected BattleConfig.BattleEventType m_VoiceType;

    public override void FirstInitialize()
    {
        base.FirstInitialize();

        m_PlayAttackEff = null;
    }

    public override void Initialize(System.Collections.Hashtable hash, System.Action endCallback = null)
    {
        m_Chara = null;
        m_Form  = 0;
        m_Face  = 0;

        // A sprite in the hash is shown. Without one, the image is hidden, but only if the image
        // reference is assigned.
        if (hash.ContainsKey("chara_spr"))
        {
            SpriteExtensions.SetSprite(m_CharaImage, (Sprite)hash["chara_spr"], true);
            m_CharaImage.gameObject.SetActive(true);
        }
        else if(m_CharaImage != null)
        {
            m_CharaImage.gameObject.SetActive(false);
        }

        // When "chara" is present, "chara_form" and "chara_face" must also be present and hold
        // ints, or the casts throw.
        if (hash.ContainsKey("chara"))
        {
            m_Chara = (StoryChara)hash["chara"];
            m_Form  = (int)hash["chara_form"];
            m_Face  = (int)hash["chara_face"];
            UtilBattle.AttachStoryCharaObject(m_Chara.gameObject, m_MoveObj.transform);
        }

        if (hash.ContainsKey("charaID"))
        {
            m_CharaID = (uint)hash["charaID"];
        }

        if (hash.ContainsKey("criticalType"))
        {
            m_CriticalType = (uint)hash["criticalType"];
        }

        if (hash.ContainsKey("atkEff"))
        {
            m_AttackEff = (GameObject)hash["atkEff"];
            if (m_AttackEff != null)
            {
                GameHelper.AttachAndReset(gameObject, m_AttackEff);
                m_PlayAttackEff = m_AttackEff;
            }
        }

        if (hash.ContainsKey("atkSeNo"))
        {
            m_SoundNo = (uint)hash["atkSeNo"];
        }

        // The voice type stays None unless a nonzero character ID is set. A critical type of 1
        // gives Critical.
        m_VoiceType = BattleConfig.BattleEventType.None;
        if (m_CharaID != 0)
        {
            if (m_CriticalType == 1u)
            {
                m_VoiceType = BattleConfig.BattleEventType.Critical;
            }
            else
            {
                BattleConfig.BattleEventType[] voice = new BattleConfig.BattleEventType[]{
                    BattleConfig.BattleEventType.Atk_Weak,
                    BattleConfig.BattleEventType.Atk_Middle,
                    BattleConfig.BattleEventType.Atk_Strong
                };

                // The integer overload of Random.Range excludes its upper bound, so the index is
                // 0, 1 or 2.
                m_VoiceType = voice[UnityEngine.Random.Range(0, 3)];
            }
        }

        base.Initialize(hash, endCallback);
    }

    public override void Initialize(System.Action endCallback = null)
    {
        base.Initialize(endCallback);

        // Restores full character opacity, which Leave fades down to zero.
        m_CharaCanvasGroup.alpha = 1.0f;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        if (m_PlayAttackEff != null)
        {
            m_PlayAttackEff.SetActive(false);
            m_PlayAttackEff = null;
        }

        if (m_Chara != null)
        {
            m_Chara.Hide(null, null);
            m_Chara = null;
        }

        base.Hide();
    }

    protected IEnumerator Attack(uint soundNo)
    {
        if (m_PlayAttackEff != null)
        {
            m_PlayAttackEff.SetActive(true);
        }

        SoundManager.PlaySE(soundNo, false);

        // The effect stays visible for 0.3 seconds before it is switched off.
        yield return UtilBattle.CreateWaitForSeconds(0.3f);

        if (m_PlayAttackEff != null)
        {
            m_PlayAttackEff.SetActive(false);
        }
    }

    protected virtual IEnumerator Leave(Vector3 startPos, Vector3 endPos, float endTime)
    {
        StartCoroutine(Move(m_MoveObj, startPos, endPos, endTime));

        bool isMoveFinished = false;
        // Only the fade's completion callback ends the wait loop. The move runs alongside it with
        // the same endTime and is not awaited.
        StartCoroutine(ChangeAlpha(1.0f, 0.0f, endTime, (x) => m_CharaCanvasGroup.alpha = x, () => isMoveFinished = true));

        while (!isMoveFinished)
        {
            yield return null;
        }
    }
}
