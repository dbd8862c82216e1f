/*
 * Plays the defeat cut-in. FirstInitialize instantiates the child prefab and attaches it under
 * this object. Show hides the background and child, and the timeline then reveals them, plays the
 * lose sound, waits three seconds and runs the end callback. Skip and ShowUI reveal the background
 * at once, without the timed sequence.
 */
using UnityEngine;
using System.Collections;

public class BattleCutInLose : BattleCutInBase
{
	[SerializeField]
	private CanvasGroup m_BGGroup;
	
	[SerializeField]
	protected GameObject m_CutInLosePref;
	
	
	private CutInChild	m_CutInChild;
	
	public override void FirstInitialize()
	{
		base.FirstInitialize();
		m_CutInChild = ((GameObject)GameObject.Instantiate(m_CutInLosePref)).GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, transform);
	}
	
	public override void Initialize(System.Collections.Hashtable hash, System.Action endCallback = null)
	{
		// The hashtable is ignored; only the callback reaches the base.
		base.Initialize(endCallback);
	}
	
	public override void Show()
	{
		m_BGGroup.gameObject.SetActive(false);
		m_CutInChild.hide();
		
		base.Show();
	}
	
	public override void Hide()
	{
		base.Hide();
	}

	/// <summary>
	/// 敗北表示を出したまま、次の操作へ移る
	/// </summary>
	public void ShowUI(System.Action endCallback)
	{
		this.gameObject.SetActive(true);
		m_BGGroup.gameObject.SetActive(true);
		if( endCallback != null )
		{
			endCallback();
		}
	}
	
	public override void Skip()
	{
		base.Skip();
		this.gameObject.SetActive(true);
		m_BGGroup.gameObject.SetActive(true);
	}
	
	protected override IEnumerator TimeLine()
	{
		// Resets the game time scale to 1 before the three-second wait.
		GameTime.TimeScale = 1f;
		
		m_BGGroup.gameObject.SetActive(true);
		m_CutInChild.disp(false);
		SoundManager.PlaySE(SoundID.BATTLE.CUT_IN_LOSE, false);
		
		yield return UtilBattle.CreateWaitForSeconds(3f);
		
		if( m_endCallback != null )
		{
			m_endCallback();
		}
	}
}
