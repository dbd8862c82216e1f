/*
 * Plays the boss-appearance cut-in: a child built once from a prefab gets the enemy sprite and a
 * wave banner, then a coroutine waits, plays a sound, polls the child until done, hides it and
 * calls End.
 */
using UnityEngine;
using System.Collections;

public class	BattleCutInBossStart : BattleCutInBase
{
	[SerializeField] protected	UnityEngine.GameObject	m_CutInBossPref;
	[SerializeField] protected	UnityUIAtlas			m_battleUIAtlas;

	private CutInChild m_CutInChild = null;

	//========================================.
	public	override void	FirstInitialize()
	{
		base.FirstInitialize();

		// FirstInitialize must run before Initialize, Show or TimeLine, which all use
		// m_CutInChild.
		GameObject instance = Instantiate(m_CutInBossPref) as GameObject;
		m_CutInChild = instance.GetComponent<CutInChild>();
		UtilBattle.AttachObject( m_CutInChild.gameObject, transform);
	}

	public	override	void	Initialize(System.Collections.Hashtable hash, System.Action endCallback = null)
	{
		if (hash.ContainsKey("enemy_spr") == true) {
			SpriteExtensions.SetSprite (m_CutInChild.CharaImg, (Sprite)hash ["enemy_spr"], true);
		}
		// "battle_num" must be present and boxed as uint or the cast throws; 3 formats as "03",
		// giving battle_bossappear_wave_03.
		uint battle_num = (uint)hash["battle_num"];
		Sprite spr = m_battleUIAtlas.GetSprite ("battle_bossappear_wave_"+battle_num.ToString ("00"));
		SpriteExtensions.SetSprite (m_CutInChild.CharaImgs [0], spr, false);

		base.Initialize( endCallback );
	}

	//===========================================.
	public	override void	Show()
	{
		m_CutInChild.hide ();
		base.Show();
	}

	//===========================================.
	public	override void	Hide()
	{
		base.Hide();
	}

	//===========================================.
	protected	override IEnumerator	TimeLine()
	{
		m_CutInChild.disp (false);

		yield return UtilBattle.CreateWaitForSeconds( 1.5f );

		SoundManager.PlaySE( 21u, false );

		bool is_bossstart_end = false;

		while (true) {
			// CheckEnd is read before the yield, so one extra frame passes after it reports true.
			is_bossstart_end = m_CutInChild.CheckEnd ();
			yield return null;
			if (is_bossstart_end == true) {
				break;
			}
		}
		m_CutInChild.hide ();
		End();
	}
}
