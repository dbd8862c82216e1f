/*
 * Drives one battle participant's portrait, HP gauge and hit and heal effects in a Unity UI. Init
 * must run first: it stores the HP values, creates the HP gauge through the BattleDataFactory
 * singleton, adds the damage and heal effect objects as children, and records the resting local
 * position that shaking returns from. HP changes go through AddHP and the SetHP overloads, which
 * clamp to 0..MaxHP and push the value to the gauge. The state-aware overloads also grey out the
 * portrait when dead, or show the crack image at or below a quarter of MaxHP. DirectingDamage
 * applies the damage at once, then runs a coroutine that plays the popup, shake and gauge
 * animation before calling back, while the other directing methods are hooks for subclasses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleChara : MonoBehaviour {
	private const int CONST_HEAL_BLINK_COUNT = 3;

	#region 公開使用

	/// <summary>
	/// 現在のHP
	/// </summary>
	private long m_nowHP;

	/// <summary>
	/// HPのゲージが最大数値
	/// </summary>
	private long m_maxHP;



	#endregion

	#region 内部使用

	[SerializeField]
	protected Image m_damageCrackImage;                  //ダメージアイコンイメージ

	[SerializeField]
	protected Image m_charaImage;								//キャラ画像

	[SerializeField]
	protected GameObject m_damageEffPref;                   //ダメージエフェクト

	[SerializeField]
	protected GameObject m_HealGlassEffPref;             //回復エフェクト

	[SerializeField]
	protected Transform m_HpGaugeParentTrans;            // スタミナゲージの親のTransform

	[SerializeField]
	protected CanvasGroup m_RootCanvasGroup;                // このクラス自体の保持するCanvasGroup

	[SerializeField]
	protected RectTransform m_OffsetRectTrans;              // 揺らす為の親座標

	[SerializeField]
	protected Image m_AttrIcon;

	[SerializeField]
	protected UnityUIAtlas m_BattleUIAtlas;

	/// <summary>
	/// Set only by Init and read by callers through IsEmpty.
	/// </summary>
	private bool m_IsEmpty;								//空かどうか

	/// <summary>
	/// Created on the first Init and reused by later Init calls. Reset, SetHP and SetDamage all
	/// dereference it, so they need Init to have run.
	/// </summary>
	private BattleHPGauge m_HpGauge;
	#endregion

	#region プロパティ

	/// <summary>
	/// The setter stores the value without clamping; AddHP and SetHP are the clamped paths.
	/// </summary>
	public long NowHP {
		get { return m_nowHP; }
		set { m_nowHP = value; }
	}
	
	/// <summary>
	/// Read-only here; only Init assigns m_maxHP.
	/// </summary>
	public long MaxHP {
		get { return m_maxHP; }
	}
	
	public bool IsEmpty {
		get { return m_IsEmpty; }
	}

	#endregion

	#region リソース

	/// <summary>
	/// キャラ画像
	/// </summary>
	protected Sprite m_CharaSpr;
	
	/// <summary>
	/// カード立ち絵画像
	/// </summary>
	protected Sprite m_CardStandSpr;

	/// <summary>
	/// 旧キャラクター画像
	/// </summary>
	protected Sprite m_CharaThumSpr;

	#endregion


	#region リソース
	
	/// <summary>
	/// バトル実行コルーチン
	/// ダメージ、回復演出中に使用する
	/// </summary>
	protected Coroutine m_DirectingCorou;

	protected GameObject m_damageEff;

	protected GameObject m_HealGlassEff;

	protected GameObject m_AttackEff;
	protected GameObject m_CrtAttackEff;

	/// <summary>
	/// カード技コンポーネント
	/// </summary>
	protected CutInChild m_CardSkillEff;

	#endregion

	/// <summary>
	/// Resting local position, captured at the end of Init. Update adds shake offsets to it, and
	/// _DirectingDamage and SetInitPos snap back to it.
	/// </summary>
	private Vector3 initLocalPos;

	/// <summary>
	/// Comes from the caller's target_state in the damage coroutine and in SetHP(hp, state), but is
	/// derived from NowHP &gt; 0 in SetHPCalcState.
	/// </summary>
	private BattleConfig.CharaState m_AliveState;			// 生死ステート


	#region MonoBehavior メソッド

	/// <summary>
	/// Sampled every frame by Update; shakeForDamage lengthens its running time.
	/// </summary>
	private UtilShake damageLocalShake = new UtilShake( 70f, 10f, 12f, 12f );

	// Update is called once per frame
	void Update() {

		Vector3 moveVector;
		// Position is written only while the sample is non-zero, and only x and y are offset while
		// z is kept. A finished shake is not undone here, so _DirectingDamage and SetInitPos
		// restore initLocalPos explicitly.
		if( ( moveVector = damageLocalShake.SampleShakeOffset11() ) != Vector3.zero ) {
			var localPos = this.transform.localPosition;
			localPos.x = initLocalPos.x + moveVector.x;
			localPos.y = initLocalPos.y + moveVector.y;

			this.transform.localPosition = localPos;
		}

	}

	void OnDestroy() {
		m_CharaSpr = null;
		m_CharaThumSpr = null;
		m_CardStandSpr = null;
	}

	#endregion


	#region メソッド

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="isEmpty">空かどうか</param>
	/// <param name="_nowHP">今のHP</param>
	/// <param name="maxHP">最大HP</param>
	/// <param name="charaSpr">キャラスプライト</param>
	/// <param name="charaThumSpr">　旧キャラアイコン</param>
	/// <param name="atkEff">　通常攻撃エフェクト</param>
	/// <param name="crtAtkEff">　通常攻撃エフェクトのクリティカル時</param>
	/// <param name="cardStandSpr">立ち絵スプライト</param>
	public virtual void Init( bool isEmpty, long _nowHP, long maxHP, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff = null, GameObject crtAtkEff = null, Sprite cardStandSpr = null, GameObject cardSkillEff = null ) {
		m_IsEmpty = isEmpty;
		m_CharaSpr = charaSpr;
		m_CardStandSpr = cardStandSpr;
		m_charaImage.sprite = charaThumSpr;
		charaThumSpr = null;
		m_AttackEff = atkEff;
		m_CrtAttackEff = crtAtkEff;
		if( cardSkillEff != null ) {
			// The card skill effect is instantiated as a separate object and hidden at once, so it
			// stays invisible until a subclass plays it.
			m_CardSkillEff = GameObject.Instantiate<GameObject>( cardSkillEff ).GetComponent<CutInChild>();
			m_CardSkillEff.hide();
		}
		m_nowHP = _nowHP;
		m_maxHP = maxHP;

		if( m_HpGauge == null ) {
			// The gauge is created at its parent's origin only when none exists yet, so calling
			// Init again reuses it.
			var obj = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateHPGauge( m_HpGaugeParentTrans, new Vector3( 0, 0, 0 ) );
			m_HpGauge = obj.GetComponent<BattleHPGauge>();
		}
		m_HpGauge.Init( NowHP, MaxHP );

		m_damageCrackImage.gameObject.SetActive( false );
		// Every Init call instantiates a new damage effect copy. It is parented to this object and
		// kept hidden until the damage coroutine shows it.
		m_damageEff = (GameObject)GameObject.Instantiate( m_damageEffPref );

		Transform damageTransform = m_damageEff.transform;

		// SetParent keeps the world position by default, so the local position and scale are reset
		// afterwards to sit exactly on this object.
		damageTransform.SetParent( transform );
		damageTransform.localPosition = new Vector3( 0, 0, 0 );
		damageTransform.localScale = new Vector3( 1, 1, 1 );
		m_damageEff.SetActive( false );


		m_HealGlassEff = (GameObject)GameObject.Instantiate( m_HealGlassEffPref );

		Transform healGlassTransform = m_HealGlassEff.transform;

		healGlassTransform.SetParent( transform );
		healGlassTransform.localPosition = new Vector3( 0, 0, 0 );
		healGlassTransform.localScale = new Vector3( 1, 1, 1 );
		m_HealGlassEff.SetActive( false );
		m_AliveState = BattleConfig.CharaState.Alive;
        // Runs after m_maxHP is assigned, because SetHP does nothing while MaxHP is 0. For
        // example, _nowHP 0 with maxHP 100 gives NowHP 0, state Dead and a grey portrait,
        // overriding the Alive set just above.
        this.SetHPCalcState( m_nowHP );
		// Captured last, after everything else is set up.
		this.initLocalPos = this.transform.localPosition;
	}


	/// <summary>
	/// ステージ切り替え時など、リセット
	/// </summary>
	public virtual void Reset() {
		// Rebuilds the gauge from the current HP and clears the crack and damage effect. It
		// restores full colour without touching m_AliveState.
		m_HpGauge.Init( NowHP, MaxHP );
		m_damageCrackImage.gameObject.SetActive( false );
		m_damageEff.SetActive( false );
		m_charaImage.color = new Color( 1, 1, 1 );
	}

	public void Show() {
		gameObject.SetActive( true );
	}

	public void Hide() {
		gameObject.SetActive( false );
	}
	
	/// <summary>
	/// 攻撃演出制御
	/// 派生先で各処理を実装
	/// </summary>
	/// <param name="target">　演出対象</param>
	/// <param name="attackValue">　攻撃値</param>
	public virtual void DirectingAttack( List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback = null ) {
	}
	
	/// <summary>
	/// ダメージ演出制御
	/// </summary>
	/// <param name="target">　演出対象</param>
	/// <param name="damage">　受けるダメージ</param>
	public virtual void DirectingDamage( long damage, uint target_state, bool iconShakeFlag, System.Action endCallback ) {
		// ダメージ前のHPを確保しておく
		var beforeHP = NowHP;
		// ダメージをセットしておく
		AddHP( -damage );
		// ダメージ演出HPゲージ入る前に追加
		var damagePopup = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateDamagePopup( transform, new Vector3( 0, -60, 0 ) );

		// ダメージステートを設定
		damagePopup.Init( damage, new Vector3( 0, -60, 0 ) );
		// The popup is created hidden; the coroutine reveals it after its first 0.2 s wait.
		damagePopup.gameObject.SetActive( false );

		// コルーチン実行
		m_DirectingCorou = StartCoroutine( _DirectingDamage( damagePopup, beforeHP, NowHP, target_state, iconShakeFlag, endCallback ) );
	}

	/// <summary>
	/// Timeline: wait 0.2 s, apply the state visuals and shake, show the popup, wait 0.3 s, then
	/// tween the gauge from beforeHP to afterHP over 0.5 s. After that it settles the HP, cleans up
	/// and calls back, about 1 s in total.
	/// </summary>
	private IEnumerator _DirectingDamage( DamagePopup damagePopup, long beforeHP, long afterHP, uint target_state, bool iconShakeFlag, System.Action endCallback ) { 
		yield return UtilBattle.CreateWaitForSeconds( 0.2f );

		// Alive or dead comes from the caller's target_state, not from the HP just computed.
		m_AliveState = (BattleConfig.CharaState)target_state;

		if( m_AliveState == BattleConfig.CharaState.Dead ) {
			SetActiveDamageCrack( false );
			m_charaImage.color = new Color( ( 102f / 255f ), ( 102f / 255f ), ( 102f / 255f ) );
		} else if( NowHP / (float)MaxHP <= 0.25f ) {
			SetActiveDamageCrack( true );
		}

		m_damageEff.SetActive( true );

		if( iconShakeFlag ) {
			shakeForDamage( 0.4f );
		}

		// HPが減りだす前にダメージを表示しておく
		damagePopup.gameObject.SetActive( true );

		yield return UtilBattle.CreateWaitForSeconds( 0.3f );

		// Waits for the tween to finish, so the cleanup below runs only after the gauge reaches
		// afterHP.
		yield return StartCoroutine( UtilBattle.ChangeValue( beforeHP, afterHP, 0.5f, ( hp ) => { m_HpGauge.SetValue( hp ); } ) );

		// Re-applies the final clamped HP, colour and crack state once the animation is over.
		SetHP( afterHP, target_state );

		m_damageEff.SetActive( false );
		transform.localPosition = initLocalPos;

		// The popup is destroyed only on this normal path.
		Object.Destroy( damagePopup.gameObject );
	
		if( endCallback != null ) { endCallback(); }
	}
	
	/// <summary>
	/// 回復演出制御
	/// </summary>
	/// <param name="target">　演出対象</param>
	/// <param name="healValue">　回復するHP値</param>
	public virtual void DirectingRequestHeal( Hashtable requestHash, System.Action<Hashtable, System.Action> APIHeal, System.Action rejectHealCallback, System.Action endCallback = null ) {
		// Only the most recent coroutine is stored, and it is the one StopDirecting stops.
		m_DirectingCorou = StartCoroutine( _DirectingRequestHeal( requestHash, APIHeal, rejectHealCallback, endCallback ) );
	}

	/// <summary>
	/// 回復演出制御
	/// </summary>
	/// <param name="target">　演出対象</param>
	/// <param name="healValue">　回復するHP値</param>
	protected virtual IEnumerator _DirectingRequestHeal( Hashtable requestHash, System.Action<Hashtable, System.Action> APIHeal, System.Action rejectHealCallback, System.Action endCallback ) {

		// 派生先で実装
		yield return null;
	}

	/// <summary>
	/// クエストマスターで設定されたスキルの演出
	/// </summary>
	/// <param name="target">ターゲットキャラ</param>
	/// <param name="skillId">スキルID</param>
	/// <param name="skillType">スキルタイプ</param>
	/// <param name="isHit">スキル効果が発動したか</param>
	/// <param name="value">効果値</param>
	public virtual void DirectingSkill( List<BattleChara> targets, uint skillId, BattleConfig.ActionKind skillType, List<long>[] damageList, uint[] target_states, System.Action endCallback = null ) {
		// 派生先で実装
		if( endCallback != null ) {
			// The base version has no animation, so it completes immediately.
			endCallback();
		}
	}

	/// <summary>
	/// 死亡アニメーション
	/// </summary>
	public virtual void DeadDamage( System.Action endCallback = null ) {
		if( endCallback != null ) {
			endCallback();
		}
	}

	/// <summary>
	/// 演出中の破棄
	/// </summary>
	public virtual void StopDirecting() {
		// A damage sequence stopped here skips its cleanup, popup destruction and endCallback.
		if( m_DirectingCorou != null ) {
			StopCoroutine( m_DirectingCorou );
		}
	}

	/// <summary>
    /// ダメージアイコンオンオフ切り替えステータス
	/// </summary>
    public void SetActiveDamageCrack( bool active ) {
        m_damageCrackImage.gameObject.SetActive( active );
    }
	
	/// <summary>
	/// スキル命中演出
	/// </summary>
	public void HitSkill() {
		SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateSkillHitEff(transform, Vector3.zero);
	}

	/// <summary>
	/// HPの加算
	/// </summary>
	/// <param name="addHP">加えるHP</param>
	public long AddHP( long addHP ) {
		//	計算前価値を保存しておく
		long preVal = NowHP;
		// Clamp example: NowHP 30 with addHP -50 gives -20, which becomes 0. NowHP 90 with +30 and
		// MaxHP 100 becomes 100. The gauge is not updated here.
		preVal += addHP;

		if( preVal <= 0 ) {
			// HPが０以下なら
			preVal = 0;
		} else if( preVal >= MaxHP ) {
			preVal = MaxHP;
		}

		NowHP = preVal;
		return NowHP;
	}

	/// <summary>
	/// 現在のHP値をセットする
	/// </summary>
	/// <param name="hp">HP値</param>
	public virtual void SetHP(long hp , uint target_state){
		// The single-argument overload does the clamping and gauge update first.
		SetHP(hp);
		m_AliveState = (BattleConfig.CharaState)target_state;

		if( m_AliveState == BattleConfig.CharaState.Dead ) {
			SetActiveDamageCrack( false );
			m_charaImage.color = new Color( ( 102f / 255f ), ( 102f / 255f ), ( 102f / 255f ) );
		} else {
			m_charaImage.color = new Color( 1, 1, 1 );
			// A strict greater-than test, so exactly a quarter of MaxHP still shows the crack, the
			// same as in the damage coroutine.
			if( NowHP / (float)MaxHP > 0.25f ) {
				SetActiveDamageCrack( false );
			} else {
				SetActiveDamageCrack( true );
			}
		}
	}

	/// <summary>
	/// 現在のHP値をセットする HPの計算ステートを有効に出来る
	/// </summary>
	/// <param name="hp">HP値</param>
	public virtual void SetHPCalcState( long hp ) {
		SetHP( hp );

		// ＨＰが0より大きければ生存
		if( NowHP > 0 ) {
			m_AliveState = BattleConfig.CharaState.Alive;
		} else {
			m_AliveState = BattleConfig.CharaState.Dead;
		}

		if( m_AliveState == BattleConfig.CharaState.Dead ) {
			SetActiveDamageCrack( false );
			m_charaImage.color = new Color( ( 102f / 255f ), ( 102f / 255f ), ( 102f / 255f ) );
		} else {
			m_charaImage.color = new Color( 1, 1, 1 );
			if( NowHP / (float)MaxHP > 0.25f ) {
				SetActiveDamageCrack( false );
			} else {
				SetActiveDamageCrack( true );
			}
		}
	}
	
	/// <summary>
	/// 現在のHP値をセットする
	/// </summary>
	/// <param name="hp">HP値</param>
	public virtual void SetHP(long hp){
		// With MaxHP 0 it returns before clamping, leaving NowHP and the gauge unchanged.
		if(MaxHP == 0){return;}
		if(hp <= 0){
			hp = 0;
		}else if(hp >= MaxHP){
			hp = MaxHP;
		}
		NowHP = hp;

		m_HpGauge.SetValue( NowHP );
	}

	/// <summary>
	/// ダメージをセットする
	/// 数値直で減らしていく
	/// </summary>
	/// <param name="damage">ダメージ値</param>
	public virtual void SetDamage(long damage){
		// Only hides the crack when HP is above a quarter; it never shows it and never changes
		// m_AliveState.
		AddHP(-damage);

		m_HpGauge.SetValue( NowHP );
	
		// HPが25%を超えていればダメージアイコンをオフにする
		if( NowHP / (float)MaxHP > 0.25f ) {
			SetActiveDamageCrack( false );
		}
	}

	/// <summary>
	/// 死亡しているかどうか
	/// </summary>
	/// <returns>死亡したキャラならtrue</returns>
	public bool IsDead() {
		// Based on NowHP alone, not on m_AliveState.
		if( NowHP <= 0 ) {
			// 死亡
			return true;
		}
		return false;
	}

	public void shakeForDamage( float shakeTime ) {
		// Update reads the lengthened shake each frame and moves the object.
		damageLocalShake.ExtendShakeTime1( shakeTime );
	}

	/// <summary>
	/// 自身の透明度
	/// </summary>
	public void ChangeRootAlpha( float alpha ) {
		m_RootCanvasGroup.alpha = alpha;
	}
    /// <summary>
    /// アイコンのスケール
    /// </summary>
    public void SetIconScale(Vector3 iconScale) {
        m_OffsetRectTrans.localScale = iconScale;
    }

	/// <summary>
	/// カード技発生演出エフェクト格納
	/// </summary>
	/// <param name="iconSkillEff">カード技発生演出エフェクト</param>
	public void SetCardSkillEffect( GameObject iconSkillEff ) {
		// Attaches the given object under this one through GameHelper.AttachAndReset.
		GameHelper.AttachAndReset( this.gameObject, iconSkillEff );
	}

	/// <summary>
	/// 攻撃エフェクトを返す
	/// </summary>
	/// <returns></returns>
	public GameObject GetAttackEffect() {
		return m_AttackEff;
	}

	public GameObject GetCrtAttackEffect() {
		return m_CrtAttackEff;
	}

	#endregion

	#region プロテクトメソッド

	protected void SetElementIcon(int element_id) {
		var str = TextKeyResolver.GetColorNameByCode(element_id);
		// The sprite name is the fixed prefix followed by the colour name that TextKeyResolver
		// returns for element_id.
		var spriteUrl = string.Format("btl_icon_tipe_{0}", str);
		m_AttrIcon.sprite = m_BattleUIAtlas.GetSprite(spriteUrl);
	}
	#endregion

	public void SetInitPos() {
		// Drops any leftover shake offset.
		transform.localPosition = initLocalPos;
	}
}
