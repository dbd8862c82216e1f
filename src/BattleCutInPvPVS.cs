/*
 * Plays a versus cut-in with the player's and opponent's characters. FirstInitialize instantiates
 * the prefab once under this object, keeps its Animator and CutInChild, and hides it. Initialize
 * must run after that, since it parents the characters passed in the hashtable into the two
 * CharaImgs slots. TimeLine shows the animation, plays two sound effects at fixed delays, waits
 * for layer 0 to finish, then hides it and calls End.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

//! CutInデフォルト.
public class BattleCutInPvPVS : BattleCutInBase
{
	//必殺Cutinリソース.
	[SerializeField]
	protected GameObject	m_CutInRaidApperPref;

	CutInChild			m_CutInChild;
	Animator			m_Animator;
	/// <summary>
	/// Holds whichever character was attached last; when both keys are given it ends up as the
	/// opponent.
	/// </summary>
	StoryChara			m_Chara;

	//! 初期化(1度だけ実行される)
	public override void FirstInitialize()
	{
		base.FirstInitialize();

		//リソース作成
		m_Animator = Instantiate(m_CutInRaidApperPref).GetComponent<Animator>();
		UtilBattle.AttachObject(m_Animator.gameObject, transform);
		m_CutInChild = m_Animator.gameObject.GetComponent<CutInChild>();

		m_Animator.gameObject.SetActive(false);
	}

    //! 初期化.
    /*!
        @param hash チェイン表示に必要な情報
    */
    public override void Initialize(Hashtable hash, System.Action endCallback = null)
    {
		base.Initialize(hash, endCallback);

		// When "chara" is present, "chara_form" and "chara_face" must also be present as boxed
		// ints, or the casts throw.
		if( hash.ContainsKey("chara") ){
			m_Chara = (StoryChara)hash["chara"];
			int		form = (int)hash["chara_form"];
			int		face = (int)hash["chara_face"];

			UtilBattle.AttachObject(m_Chara.gameObject, m_CutInChild.CharaImgs[0].transform );
			m_Chara.transform.SetLocalScale(0.65f, 0.65f, 1f);
			m_Chara.transform.SetLocalPosition(-40, 250f, 1f);
			m_Chara.SetForm(form);
			m_Chara.SetFace(face);

			// Alpha 0 makes the slot's own image invisible; only the image colour is changed here,
			// not the attached character.
			m_CutInChild.CharaImgs[0].color = new Color( 1f, 1f, 1f, 0f );
		}

		if( hash.ContainsKey("vsChara") ){
			m_Chara = (StoryChara)hash["vsChara"];
			int		form = (int)hash["vsChara_form"];
			int		face = (int)hash["vsChara_face"];

			UtilBattle.AttachStoryCharaObject(m_Chara.gameObject, m_CutInChild.CharaImgs[1].transform );
			m_Chara.transform.SetLocalScale(0.65f, 0.65f, 1f);
			m_Chara.transform.SetLocalPosition(40, 300f, 1f);
			m_Chara.SetForm(form);
			m_Chara.SetFace(face);

			m_CutInChild.CharaImgs[1].color = new Color( 1f, 1f, 1f, 0f );
		}
    }

    //! 表示.
    public override void Show()
    {
        base.Show();
    }

    //! 隠す.
    public override void Hide()
    {
        base.Hide();
    }

	//! タイムライン
	protected override IEnumerator TimeLine()
	{
		m_Animator.gameObject.SetActive(true);
		yield return new WaitForSeconds( 0.5f );

		SoundManager.PlaySE( SoundID.BATTLE.CUT_IN_1P_APPEAR );
		yield return new WaitForSeconds( 0.33f );

		SoundManager.PlaySE( SoundID.BATTLE.CUT_IN_VS_BEGIN_APPEAR );
		bool	animFinished = false;
		// Polled once per frame, so the loop ends on the first frame the state reports completion.
		while( animFinished == false ){
			animFinished = AnimCheckEnd();
			yield return null;
		}
		m_Animator.gameObject.SetActive(false);

		End();
	}

	//! アニメ終了チェック
	private bool AnimCheckEnd()
	{
		AnimatorStateInfo	info = m_Animator.GetCurrentAnimatorStateInfo(0);

		// normalizedTime reaches 1.0 when the current state finishes its first full pass, e.g. 0.5
		// means halfway through.
		if( info.normalizedTime >= 1f ){
			return true;
		}
		return false;
	}
}
