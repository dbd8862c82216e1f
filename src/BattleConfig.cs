using UnityEngine;

/// <summary>
/// バトル専用の定数や列挙体をまとめたクラス 継承して使用する
/// </summary>
public class BattleConfig
{
	///<summary>
	/// プレイヤーキャラクターの位置候補 0番から順に並んでいくので順序は保つ
	///</summary>
	public static readonly Vector3[] s_READONLY_TEST_PLAYER_CHARA_POSITION = new Vector3[6]
	{
		new Vector3( 104f, 105f, 0f ),
		new Vector3( 0f, 209f, 0f ),
		new Vector3( 208f, 0f, 0f ),
		new Vector3( 208f, 209f, 0f ),
		new Vector3( 104f, 313f, 0f ),
		new Vector3( 312f, 105f, 0f ),
	};

	///<summary>
	/// 敵キャラの位置候補 0番から順に並んでいくので順序は保つ
	///</summary>
	public static readonly Vector3[] s_READONLY_TEST_ENEMY_CHARA_POSITION = new Vector3[6]
	{
		new Vector3( -104f, -104f, 0f ),
		new Vector3( 0f, -208f, 0f ),
		new Vector3( -208f, 0f, 0f ),
		new Vector3( -208f, -208f, 0f ),
		new Vector3( -104f, -312f, 0f ),
		new Vector3( -312f, -104f, 0f ),
	};

	/// <summary>
	/// Both position tables hold exactly this many entries. Raising it without extending them goes
	/// out of range.
	/// </summary>
	public static readonly int s_READONLY_CHARA_MAX = 6; // キャラクターの数

	public static readonly uint s_READONLY_ONEFRAME_UP_EXP_VALUE = 5; // プログレスバーが1フレームあたりに上がる量
	/// <summary>
	/// At double battle speed the bar runs twice as fast, so at most 3 seconds of battle time is
	/// spent.
	/// </summary>
	public static readonly float s_READONLY_UP_EXP_TIME = 3.0f; // プログレスバーが上がる時間 バトルスピードが倍なら2倍稼働する

	public static readonly int s_READONLY_MISSON_MAX = 3; // ミッションの最大数 超えることはない

	// バトルスピード
	public static readonly float s_READONLY_STOPSPEED = 0f; // ストップ
	/// <summary>
	/// These speeds are multipliers: 0 freezes time and 3 runs it at triple speed.
	/// </summary>
	public static readonly float s_READONLY_NORMALSPEED = 1f; // ノーマル
	public static readonly float s_READONLY_HISPEED = 3f; // HiSPEED

	// エフェクト名の書式
	public static readonly string s_READONLY_ATK_EFFECT_NAME = "ef_battle_atk_{0}{1}"; // {0}=パーツ名 {1}=強さ m,s,w,l

	public static readonly string s_READONLY_ATK_EFFECT_ENEMY_NAME = "ef_battle_atk_en_{0}{1}"; // {0}=パーツ名 {1}=強さ m,s,w,l

	public static readonly string s_READONLY_ATK_EFFECT_PVPENEMY_NAME = "ef_battle_atk_op_{0}{1}"; // {0}=パーツ名 {1}=強さ m,s,w,l

	public static readonly int s_READONLY_USE_CONTINUE_STONE = 1; // 消費する起請文の数

	public static readonly Vector3 s_READONLY_BATTLE_CHARA_SCALE = new Vector3( 0.5f, 0.5f, 1 ); // バトル中のキャラクターのスケール

	public static readonly int s_READONLY_CHECK_LAST_MINUS_TURN = 2; // ラスト予告を出すラウンド前ターン数

	public static readonly int s_READONLY_UNITSKILL_MAX_NUM = 5; // ユニットスキルの最大発動回数

	public enum CommandType
	{
		Attack = 1,
		Heal   = 2,
		HealRun= 3,
		Continue = 4,
		DoubleAttack = 5,
		/// <summary>
		/// A command value is added to this, not OR-ed, to flag a skill. For example, Attack with
		/// Skill is 101, and subtracting 100 recovers the base command.
		/// </summary>
		Skill  = 100,// このフラグを足すことで武将のスキル効果を有効ににする。
	}

	public enum BattleResult
	{
		Win,
		Lose,
	}

	public enum BattleState
	{
		Alive, // 生存
		PlayerDead, // 味方全滅
		EnemyDead, // 敵全滅
	}

	// 戦闘リザルト
	public enum ClearStatus
	{
		NotClear,
		Clear,
		AlreadyCleared,
	}
	// ダイアログフラグ
	public enum BattleCueId
	{
		/// <summary>
		/// Unnumbered members follow on from the previous value. For example, EnemyAppear is 19
		/// because BattleStart is 18. Inserting a member shifts every later cue id until the next
		/// explicit value.
		/// </summary>
		None = 0,
		BattleStart = 18,
		EnemyAppear,    //19
		BreakThrough01, //20
		FormidableEnemy02, //21
		/// <summary>            [22] 勝利</summary>
		Win,
		/// <summary>           [23] 敗北</summary>
		Lose,
		/// <summary>       [24] 起請文入手1回目</summary>
		GetIncense01,
		/// <summary> [25] 起請文４枚以上でユニットスキルフラグ成立時、カード下に吹き出し演出</summary>
		UnitSkillCardAllIn,
		/// <summary>     [26] ユニットスキル発動時に吹き出し演出</summary>
		UnitSkillDispSkillName,
		/// <summary>            [27] 専用の武将のスキルが発動するとき（出現時や最終攻撃時）に表示</summary>
		SkillStart,
		/// <summary>     [28] スキル名表記</summary>
		SkillNameDisp,
		//[29][やくそう][こう]　【やくそう】負傷者回復時
		HealInjury,
		/// <summary>    [30][やくそう][おんなじボタンを長押ししました)]</summary>
		HealLongPress,
		/// <summary>           [31][やくそう][OK]　【やくそう】正常回復時</summary>
		Heal,
		/// <summary>      [32][やくそう][伏せ]　【やくそう】伏せるボタン押下時</summary>
		HealReject,
		/// <summary>        [33][剣/1戦目][こう/演技あり]　攻撃</summary>
		AtkSword01,
		/// <summary>        [34][剣/2戦目][大太刀/戦国最強はおれだ]　攻撃</summary>
		AtkSword02,
		/// <summary>        [35][剣/3戦目][あたし][こんな大きな棒ナンボのもんじゃい]　攻撃</summary>
		AtkSword03,
		/// <summary>          [38][爪][おキヌ]　#爪[おキヌ]攻撃</summary>
		AtkClaw = 38,
		/// <summary>         [39][その他][半兵衛]　#その他[半兵衛]攻撃 ここキャラ固有処理</summary>
		AtkOther,
		/// <summary>     [40][剣/クリティカル/1戦][こう]　クリティカルが発生したら表示</summary>
		AtkSwordCri01,
		/// <summary>     [41][剣/クリティカル/2戦][大太刀]　クリティカルが発生したら表示</summary>
		AtkSwordCri02,
		/// <summary>     [42][剣/クリティカル/3戦][あたし][この玉ねぎ頭野郎！！]　クリティカルが発生したら表示</summary>
		AtkSwordCri03,
		/// <summary>      [45][爪/クリティカル][おキヌ]</summary>
		AtkClawCri = 45,
		/// <summary>     [46][その他/クリティカル][半兵衛]</summary>
		AtkOtherCri,
		/// <summary>                  [47][鼓舞/バフ攻撃][半兵衛]</summary>
		Buff = 47,
		/// <summary>       [59][経験値ゲージ減少中に表示]</summary>
		ExpGaugeUp = 59,
		/// <summary>                [60][ユーザーレベルアップ時に表示]</summary>
		UserLvUp,
		/// <summary>                        [61][カードレベルアップ時に表示]</summary>
		CardLvUp,
		/// <summary>                    [62][ミッション報酬獲得時に表示]</summary>
		MissionClear,
		/// <summary>                 [63][ウェーブ報酬獲得時に表示]</summary>
		GetRewardItem,
		/// <summary>                [96][目にアイコン追加((ダブルアタック中)起請文で使用)]</summary>
		DoubleAttackEye = 96,
		/// <summary>                    [1001][PvP_START]</summary>
		PvPStart01 = 1001,
		/// <summary>                    [1002][PvP_STARTアレンジ]</summary>
		PvPStart02,
		/// <summary>
		/// Set explicitly, so it does not depend on the 1002 before it.
		/// </summary>
		RaidBossAppear = 1021,
	}

	// バトル状態
	// リザルトのバトル状態も使用
	public enum BattleEndType
	{
		/// <summary>0：None</summary>
		None      = 0,
		/// <summary>2：バトル中 勝利</summary>
		BattleWin = 2,
		/// <summary>3：バトル中 敗北</summary>
		BattleLose,
		/// <summary>5：レイドボス出現</summary>
		RaidBossAppear = 5,
	}

	public enum BattleEventType
	{
 		/// <summary>0：None</summary>
		None = 0,
 		/// <summary>10：出陣ボイス</summary>
		GoBattle = 10,
 		/// <summary>20：ユニットスキル攻撃 攻撃ブースト開始</summary>
		UnitSkill_Atk = 20,
 		/// <summary>30：ユニットスキル守り ダメージを半分にする</summary>
		UnitSkill_Def = 30,
 		/// <summary>40：敵登場(最後の敵)</summary>
		EnemyAppearLast = 40,
 		/// <summary>50：攻撃ボイス(弱弱)</summary>
		Atk_Weak = 50,
 		/// <summary>60：攻撃ボイス(強弱)</summary>
		Atk_Middle = 60,
 		/// <summary>70：攻撃ボイス(強強)</summary>
		Atk_Strong = 70,
 		/// <summary>80：クリティカルボイス</summary>
		Critical = 80,
 		/// <summary>90：被ダメージボイス 撃破時(ダメージ0)が直</summary>
		Damage = 90,
 		/// <summary>100：負傷ボイス 被ダメージボイスに重なる</summary>
		Injured = 100,
 		/// <summary>110：回復依頼ボイス</summary>
		HealRequest = 110,
 		/// <summary>120：回復感謝ボイス</summary>
		HealThanks = 120,
 		/// <summary>130：スキル攻撃ボイス</summary>
		SkillAtk = 130,
 		/// <summary>140：スキルバフボイス</summary>
		SkillBuff = 140,
 		/// <summary>150：最後の攻撃ボイス</summary>
		LastAttack = 150,
 		/// <summary>160：戦闘終了ボイス 勝利時のみ</summary>
		Win = 160,
		/// <summary>170：リザルト 勝敗ボイス</summary>
		Result = 170,
		/// <summary>180：ダブルアタック攻撃1 攻撃ボイス(強弱)</summary>
		DoubleAtk_First = 180,
		/// <summary>190：ダブルアタック攻撃2 攻撃ボイス(弱弱)</summary>
		DoubleAtk_Second = 190,
	}

	// Status効果表示用
	public enum ActionKind
	{
		PlayerBuff   = 1,
		PlayerAttack = 2,
		EnemyBuff    = 3,
		EnemyAttack  = 4,
	}

	// Status効果表示 対象範囲
	public enum TargetRange
	{
		/// <summary>
		/// Targets are grouped in bands: 40 for the own team and 80 for the opposing team.
		/// </summary>
		Min = 0,
		AllMyTeam       = 40,
		AllOpponentTeam = 80,
	}

	// Status効果表示用
	public enum CharaState
	{
		Alive = 0,
		Dead = 1,
	}

	// カットインタイプ
	public enum EffectKind
	{
		None = 0, // 無し
		Battle = 22, // バトルスタート
	}

	// バトルキャラクターの種類
	public enum BattleSide
	{
		Player = 0,
		Enemy  = 1,
		/// <summary>
		/// None is set far outside the side values, so it is never mistaken for Player (0) or Enemy
		/// (1).
		/// </summary>
		None   = 1000,
	}

	/// <summary>
	/// Starts at 1, so a default 0 is not a valid owner.
	/// </summary>
	public enum CharaOwner
	{
		Player   = 1,
		Enemy    = 2,
		PvPEnemy = 3,
	}

	public enum EnemyKind
	{
		None     = 0,
		Zako     = 1,
		Boss     = 2,
		ItemOnly = 3,
	}


	public struct CharaDisplayInfo
	{
		public StoryChara Chara;
		public Sprite Portrait;
		public Sprite Emblem;
		public Sprite Frame;
		public GameObject Prefab;

		public CharaDisplayInfo(StoryChara chara, Sprite portrait, Sprite emblem, Sprite frame, GameObject prefab)
		{
			Chara = chara;
			Portrait = portrait;
			Emblem = emblem;
			Frame = frame;
			Prefab = prefab;
		}
	}
}
