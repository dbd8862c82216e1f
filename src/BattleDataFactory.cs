/*
 * Creates battle objects from prefabs set in the inspector: player, enemy and PvP enemy
 * characters, HP gauges, effects, damage popups, reward items and result items. Character creation
 * goes through CreateCharaObj. It picks the prefab by CharaKind, parents the object under the
 * field transform for its side, resets the scale and places it by anchored position. The public
 * method then returns the component the caller needs. Every other object goes through CreateObj,
 * which attaches it with UtilBattle.AttachObject and places it by local position.
 */
using UnityEngine;

/// <summary>
/// バトルオブジェクトの生成 キャラ画像の読み込み
/// </summary>
public class BattleDataFactory : SingletonMonoBehaviour<BattleDataFactory>
{
	/// <summary>
	/// Used only inside this class to pick which character prefab CreateCharaObj instantiates.
	/// </summary>
	private enum CharaKind
	{
		Player,
		Enemy,
		PvPEnemy,
	}

	[SerializeField]
	[Header( "親とするトランスフォーム" )]
	private Transform fieldPlayerTrans;

	[SerializeField]
	private Transform fieldEnemyTrans;

	[Header( "生成用のプレハブ" )]
	[SerializeField]
	private GameObject playerCharaPref;
	[SerializeField]
	private GameObject enemyCharaPref;
	[SerializeField]
	private GameObject pvpEnemyCharaPref;

	[SerializeField]
	private GameObject hpGaugePref;

	[SerializeField]
	private GameObject m_BusholevelEffPref;

	[SerializeField]
	private GameObject m_MissonClearEffPref;


	[SerializeField]
	private GameObject m_WaveEndRewardEffPref;
	

	[SerializeField]
	private GameObject m_PlayerAttackCriticalEffPref;

	[SerializeField]
	protected DamagePopup m_DamagePopupPref;

	[SerializeField]
	private RewardItem m_RewardItemPref;

	[SerializeField]
	private BattleResultBushoItem m_ResultBushoItemPref;

	[Header( "生成用のプレハブ スキルの効果エフェクト" )]
	[SerializeField]
	private GameObject m_SkillHitEffPref;

	public BattlePlayer CreateBattlePlayerObj( Vector3 anchoredPosition3D )
	{
		// GetComponent returns null if the prefab has no BattlePlayer, and callers would then get
		// null.
		BattlePlayer battlePlayer = CreateCharaObj( fieldPlayerTrans, anchoredPosition3D, CharaKind.Player).GetComponent<BattlePlayer>();

		return battlePlayer;
	}

	public BattleEnemy CreateBattleEnemyObj( Vector3 anchoredPosition3D )
	{
		BattleEnemy battleEnemy = CreateCharaObj( fieldEnemyTrans, anchoredPosition3D,CharaKind.Enemy).GetComponent<BattleEnemy>();

		return battleEnemy;
	}

	public BattlePvPEnemy CreateBattlePvPEnemyObj( Vector3 anchoredPosition3D )
	{
		// PvP enemies share the enemy field parent but come from their own prefab.
		BattlePvPEnemy battleEnemy = CreateCharaObj( fieldEnemyTrans, anchoredPosition3D, CharaKind.PvPEnemy ).GetComponent<BattlePvPEnemy>();

		return battleEnemy;
	}

	private GameObject CreateCharaObj( Transform parentTrans, Vector3 anchoredPosition3D, CharaKind charaType )
	{
		GameObject charaObj = null;
		switch( charaType )
		{
		case CharaKind.Player:
			charaObj = Instantiate( playerCharaPref );
			break;

		case CharaKind.Enemy:
			charaObj = Instantiate( enemyCharaPref );
			break;

		case CharaKind.PvPEnemy:
			charaObj = Instantiate( pvpEnemyCharaPref );
			break;

		default:
			break;
		}

		Transform tf = charaObj.transform;
		// SetParent without a second argument keeps the world transform, so the scale is reset to
		// one afterwards. Otherwise the parent's scale would be carried into the new object.
		tf.SetParent( parentTrans );
		tf.localScale = Vector3.one;

		// The as cast yields null unless the prefab root has a RectTransform, so character prefabs
		// must be UI objects.
		RectTransform rectT = tf as RectTransform;
		rectT.anchoredPosition3D = anchoredPosition3D;

		return charaObj;
	}

	/// <summary>
	/// Placed like a character, by anchored position, but under a parent chosen by the caller.
	/// </summary>
	public GameObject CreateHPGauge( Transform parentTrans, Vector3 anchoredPosition3D )
	{
		GameObject hpGauge = Instantiate( hpGaugePref );
		Transform tf       = hpGauge.transform;
		tf.SetParent( parentTrans );
		tf.localScale = Vector3.one;

		tf.localScale = Vector3.one;

		RectTransform rectT = tf as RectTransform;
		rectT.anchoredPosition3D = anchoredPosition3D;

		return hpGauge;
	}

	public GameObject CreatePlayerAttackCriticalEff( Transform parentTrans, Vector3 localPosition )
	{
		return CreateObj( m_PlayerAttackCriticalEffPref, parentTrans, localPosition );
	}

	public GameObject CreateBushoLevelUpEff( Transform parentTrans, Vector3 localPosition )
	{
		return CreateObj( m_BusholevelEffPref, parentTrans, localPosition );
	}

	public GameObject CreateMissonClearEff(Transform parentTrans, Vector3 localPosition)
	{
		return CreateObj(m_MissonClearEffPref, parentTrans, localPosition);
	}

	public GameObject CreateWaveEndRewardEff( Transform parentTrans, Vector3 localPosition )
	{
		return CreateObj( m_WaveEndRewardEffPref, parentTrans, localPosition );
	}


	public GameObject CreateSkillHitEff(Transform parentTrans, Vector3 localPosition)
	{
		return CreateObj(m_SkillHitEffPref, parentTrans, localPosition);
	}


	/// <summary>
	/// The effect is attached first and then given its local position, so the position is measured
	/// from parentTrans.
	/// </summary>
	private GameObject CreateObj( GameObject effPref, Transform parentTrans, Vector3 localPosition )
	{
		GameObject eff = Instantiate( effPref );
		UtilBattle.AttachObject( eff, parentTrans );
		eff.transform.localPosition = localPosition;

		return eff;
	}

	/// <summary>
	/// The prefab is held as a component; its GameObject is cloned and the same component is
	/// fetched from the copy.
	/// </summary>
	public DamagePopup CreateDamagePopup( Transform parentTrans, Vector3 localPosition )
	{
		GameObject obj = CreateObj( m_DamagePopupPref.gameObject, parentTrans, localPosition );

		return obj.GetComponent<DamagePopup>();
	}

	public RewardItem CreateRewardItem( Transform parentTrans, Vector3 localPosition )
	{
		GameObject obj = CreateObj( m_RewardItemPref.gameObject, parentTrans, localPosition );

		return obj.GetComponent<RewardItem>();
	}

	public BattleResultBushoItem CreateResultBushoItem( Transform parentTrans, Vector3 localPosition )
	{
		GameObject obj = CreateObj( m_ResultBushoItemPref.gameObject, parentTrans, localPosition );

		return obj.GetComponent<BattleResultBushoItem>();
	}
}
