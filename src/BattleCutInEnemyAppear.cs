/*
 * Shows the cut-in for an enemy wave appearing. FirstInitialize creates the prefab instance once
 * and parents it under this object, so it must run before Initialize. Initialize picks the wave
 * sprite by battle number. The timeline then shows the sprite, plays a sound, polls the child once
 * per frame until it reports completion, hides it and calls End.
 */
using UnityEngine;
using System.Collections;

public class BattleCutInEnemyAppear : BattleCutInBase
{
	[SerializeField]
	protected GameObject m_CutInEnemyApperPref;
	
	[SerializeField]
	protected UnityUIAtlas m_battleUIAtlas;

	// CutIn制御スクリプト.
	private CutInChild m_CutInChild = null;

	//---------------------------------------------------------------------------
	// 初期化.
	//---------------------------------------------------------------------------
	public override void FirstInitialize()
	{
		base.FirstInitialize();

		// CutInクラス生成.
		GameObject pnl = (GameObject)GameObject.Instantiate(m_CutInEnemyApperPref);
		m_CutInChild = pnl.GetComponent<CutInChild>();
		
		UtilBattle.AttachObject(m_CutInChild.gameObject, transform);
	}
	//=========================================================================
	public override void Initialize(System.Collections.Hashtable hash, System.Action endCallback = null)
	{
		// The hash must hold "battle_num" boxed as uint; unboxing any other type throws
		// InvalidCastException.
		uint battle_num = (uint)hash["battle_num"];
		// The number is zero-padded to two digits: 3 gives "battle_enemyappear_wave_03".
		Sprite spr = m_battleUIAtlas.GetSprite("battle_enemyappear_wave_" + battle_num.ToString("00"));
		
		m_CutInChild.SetSpriteRenderer(0, spr);

		base.Initialize(hash, endCallback);
	}
	//=========================================================================
	public override void Show()
	{
		m_CutInChild.hide();
		base.Show();
	}
	//=========================================================================
	public override void Hide()
	{
		m_CutInChild.hide();
		base.Hide();
	}
	//=========================================================================
	// SE Apply.
	//=========================================================================
	protected override IEnumerator TimeLine()
	{
		// In.
		m_CutInChild.disp(false);
 		SoundManager.PlaySE(SoundID.BATTLE.WAVE_IN, false);
		bool end = false;
		while (true) {
			// 存在をさせるまで待機 or スキップ.
			end = m_CutInChild.CheckEnd();
			// CheckEnd is read before yielding, so one more frame passes after completion before
			// the cut-in is hidden.
			yield return null;
			if (end)
			{
				break;
			}
		}
		
		// Out.
		m_CutInChild.hide();
		
		End();
	}
}
