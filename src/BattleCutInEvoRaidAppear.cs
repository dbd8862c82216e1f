using System;
using System.Collections;
using UnityEngine;

public class BattleCutInEvoRaidAppear : BattleCutInBase
{
    [SerializeField]
    protected GameObject m_CutInRaidApperPref;

    /// <summary>
    /// Holds the CutInChild on the spawned prefab; its CharaImgs slots 0 and 1 receive the raid and
    /// evolved raid sprites.
    /// </summary>
    private CutInChild cuttInchild;

    /// <summary>
    /// Callback run at most once, part way through TimeLine, when the countdown there drops below
    /// zero.
    /// </summary>
    private Action m_BTchange;

    private Animator animator;

    public override void Hide()
    {
        base.Hide();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void FirstInitialize()
    {
        base.FirstInitialize();
    }

    public override void Initialize(Hashtable KACHODEAFHB, Action AFNCPPDNOJH = null)
    {
        base.Initialize(KACHODEAFHB, AFNCPPDNOJH);
        int num = (int)KACHODEAFHB["raid_boss_type"];
        // The prefab copy is parented under this transform and kept inactive until TimeLine
        // starts, so nothing plays early.
        animator = UnityEngine.Object.Instantiate(m_CutInRaidApperPref).GetComponent<Animator>();
        UtilBattle.AttachObject(animator.gameObject, base.transform);
        cuttInchild = animator.gameObject.GetComponent<CutInChild>();
        animator.gameObject.SetActive(value: false);
        // If the table has no "WhiteoutStCb" entry, this is null and invoking it in TimeLine
        // throws.
        m_BTchange = (Action)KACHODEAFHB["WhiteoutStCb"];
        // Both sprites are optional; each one that is given is placed at x 0, y -450.
        if (KACHODEAFHB.ContainsKey("raid_spr"))
        {
            SpriteExtensions.SetSprite(cuttInchild.CharaImgs[0], (Sprite)KACHODEAFHB["raid_spr"], true);
            RectTransform component = cuttInchild.CharaImgs[0].gameObject.GetComponent<RectTransform>();
            component.anchoredPosition = new Vector3(0f, -450f, 0f);
        }
        if (KACHODEAFHB.ContainsKey("evo_raid_spr"))
        {
            SpriteExtensions.SetSprite(cuttInchild.CharaImgs[1], (Sprite)KACHODEAFHB["evo_raid_spr"], true);
            RectTransform component2 = cuttInchild.CharaImgs[1].gameObject.GetComponent<RectTransform>();
            component2.anchoredPosition = new Vector3(0f, -450f, 0f);
        }
    }

    private bool IsAnimationFinished()
    {
        // On layer 0, normalizedTime reaches 1 when the current state finishes its first pass.
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            return true;
        }
        return false;
    }

    protected override IEnumerator TimeLine()
    {
        SoundManager.PlayJingle(5u);
        SoundManager.PlaySE(1021u, false);
        animator.gameObject.SetActive(value: true);
        // At 60 frames a second, the countdown goes negative after about 119 frames; if the
        // animation finishes sooner, the loop exits and m_BTchange never runs.
        float remainingTime = 1.9666667f;
        bool eventInvoked = false;
        bool isStepDone = false;
        while (!isStepDone)
        {
            isStepDone = IsAnimationFinished();
            remainingTime -= GameTime.DeltaTime;
            if (!eventInvoked && 0f > remainingTime)
            {
                eventInvoked = true;
                m_BTchange();
            }
            yield return null;
        }
        animator.gameObject.SetActive(value: false);
        End();
    }
}
