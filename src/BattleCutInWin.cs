/*
 * Plays the victory cut-in. FirstInitialize must run first: it instantiates the prefab once and
 * parents it under this transform. Show and TimeLine hide and show that same CutInChild, and
 * TimeLine finishes by hiding it and calling End after the animation completes.
 */
using UnityEngine;
using System.Collections;

public class BattleCutInWin : BattleCutInBase{

    [SerializeField]
    protected GameObject m_CutInWinPref;
    private CutInChild m_CutInChild;

    /// <summary>
    /// キャッシュ作成
    /// </summary>
    public override void FirstInitialize()
    {
        base.FirstInitialize();

        var cutinChild = GameObject.Instantiate(m_CutInWinPref);
        m_CutInChild = cutinChild.GetComponent<CutInChild>();
        UtilBattle.AttachObject(m_CutInChild.gameObject, this.transform);

    }

    public override void Show()
    {
        m_CutInChild.hide();
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();

    }

    protected override IEnumerator TimeLine()
    {
        m_CutInChild.disp(false);
        SoundManager.PlaySE(20, false);

        // Polling starts only after this delay, then checks once per frame until layer 0's
        // normalizedTime reaches 1.
        yield return UtilBattle.CreateWaitForSeconds(0.2f);

        bool isEnd = false;
        while( !isEnd ){
            isEnd = m_CutInChild.CheckEnd();
            yield return null;
        }

        m_CutInChild.hide();
        End();
    }
}
