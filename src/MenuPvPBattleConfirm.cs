/*
 * Shows the PvP battle confirmation screen with the player and the opponent side by side, then
 * starts the battle. Init runs the base setup and starts InitCoro, which reads the user record,
 * enemy record and PvP master id from the hash it is given. InitCoro then places one
 * PvPConfirmContent copy per side under the confirm root and waits for each to finish before
 * fading the screen in. Button index 0 runs GoBattle, which sends the deck and opponent to the
 * generator API and loads the Battle scene with the reply, using the fields InitCoro stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent( typeof( CanvasGroup ) )]
public class MenuPvPBattleConfirm : BaseMenu
{
	//--------------------------------------------------
	// 定数
	//--------------------------------------------------
	private const string TXT_KEY_TITLE = "pvpmenu_title";
	private const string TXT_KEY_BTN_START = "pvpmenu_btn_start";

	/// <summary>
	/// Keys of the generator request built in GoBattle; HASH_MSTCARDID gets a slot number appended
	/// to it.
	/// </summary>
	private const string HASH_USERID = "userID";
	private const string HASH_DECKID = "deckID";
	private const string HASH_ENEMYUSERID = "enemyUserID";
	private const string HASH_MSTPVPID = "mstPvpID";
	private const string HASH_MSTCARDID = "mstCardID";

	private const string API_REQ_GENERATOR = "pvp/generator";

	/// <summary>
	/// Keys of the dictionary handed to the Battle scene.
	/// </summary>
	private const string DIC_KEY_PVPBATTLEDATA = "pvpBattleData";
	private const string DIC_KEY_ENEMYUSERID = "enemyUserID";
	private enum ConfirmPanel //:int
	{
		eEffCircle,  //プレイヤー・敵の魔法陣
		eCardGroup,  //カードフレーム
		eWindow,	 //テキストウィンドウ     
		eConfirm,    //確認ボタン
	}

	/// <summary>
	/// Passed to PvPConfirmContent.Init to say which side a content copy draws.
	/// </summary>
	public enum ConfirmKind //:int
	{
		Player,	//自分
		Enemy,  //敵
	}


	//--------------------------------------------------
	// Inspector 設定項目
	//--------------------------------------------------

	// 確認画面ルート
	[SerializeField, Header("確認画面ルート")]
	private Transform m_ConfirmRoot = null;

	// メニューボタン
	[SerializeField, Header("メニューボタン")]
	private MenuButtonGroup	m_MenuButtonGroup = null;

	// 開始ボタン(テキスト)
	[SerializeField, Header("--開始ボタン(テキスト)")]
	private Text m_BtnStartTxt = null;

	//プレイヤー
	[Header("プレイヤー確認情報"), SerializeField]
	private Transform m_TrnsConfirmPlayer = null;	

	//対戦相手
	[Header("対戦相手確認情報"), SerializeField]
	private Transform m_TrnsConfirmEnemy = null;

	//パーツの配置プレハブ
	[Header("パーツ配置プレハブ"),SerializeField]
	private PvPConfirmContent	m_ContentParts = null;

	/// <summary>
	/// Passed to the player's PvPConfirmContent; m_EfectE goes to the enemy's.
	/// </summary>
	[Header("エフェクト(プレイヤー)"),SerializeField]
	private GameObject[]	m_EfectP = null;

	//敵
	[SerializeField,Header("ドラムエフェクト(対戦相手)")]
	private GameObject[]	m_EfectE = null;

	//--------------------------------------------------
	// メンバ
	//--------------------------------------------------
	private DataRecord				m_UserData = null;	//ユーザーデーター
	private DataRecord				m_EnemyData = null;	//対戦相手データター
	private PvPConfirmContent		m_ContentP = null;	//対戦表示パーツ管理
	private PvPConfirmContent		m_ContentE = null;	//対戦表示パーツ管理
	/// <summary>
	/// Filled from eMstIdData in InitCoro and sent unchanged as mstPvpID.
	/// </summary>
	private uint					m_MstPvPID = 0;		//先攻の決定

	//--------------------------------------------------
	//通常処理
	//--------------------------------------------------
	private void Start()
	{
		m_MenuButtonGroup.onClickEvent += OnClick;
		m_BtnStartTxt.text = TextCatalog.GetText(TXT_KEY_BTN_START, string.Empty);
	}

	//座標の設定
	public void InitTransform( Transform trns, Transform parent,Transform transform)
	{
		// The reference transform's local position and scale are copied after SetParent, so they
		// apply relative to the new parent; rotation is not copied.
		trns.SetParent(parent);
		trns.localPosition = transform.localPosition;
		trns.localScale  = transform.localScale;
	}

	//--------------------------------------------------
	public override void Init( Dictionary<string, object> hash )
	{
		base.Init(hash);
		// Running as a coroutine lets each side's display finish loading before the fade-in.
		StartCoroutine(InitCoro(hash));
	}

	//--------------------------------------------------
	// 初期化 これは必ずBaseMenu.Init()のあとでなければならない
	//--------------------------------------------------
	IEnumerator InitCoro(Dictionary<string, object> hash)
	{
		// The shared header is set even on the early-exit path below.
		CommonInit();
		//戻るボタン認識用 通るはずのない処理
		if(hash.ContainsKey("cardStatus") == true)
		{
			// On this path no records are read and no content is placed; the screen only fades in
			// and unlocks touch.
			ScreenManager.FadeIn( ()=>	{
				ScreenManager.TouchGuardEnabled = false;
			});
			yield break;
		}
		
		//データの保持
		m_UserData = (DataRecord)hash[MenuPvPBattleSelect.EnemyDataKey.eUserData.ToString()];
		m_EnemyData = (DataRecord)hash[MenuPvPBattleSelect.EnemyDataKey.eEnemyData.ToString()];
		m_MstPvPID = (uint)hash[MenuPvPBattleSelect.EnemyDataKey.eMstIdData.ToString()];

		//ユーザーアイコンの配置
		m_ContentP = Instantiate<PvPConfirmContent>(m_ContentParts, this.transform);
		InitTransform( m_ContentP.transform, m_ConfirmRoot,m_TrnsConfirmPlayer );
		//プレイヤーの表示
		yield return m_ContentP.Init( m_UserData, MenuPvPBattleConfirm.ConfirmKind.Player, m_EfectP );

		//ユーザーアイコンの配置
		m_ContentE = Instantiate<PvPConfirmContent>(m_ContentParts, this.transform);
		InitTransform( m_ContentE.transform, m_ConfirmRoot,m_TrnsConfirmEnemy );
		//対戦相手の表示
		yield return m_ContentE.Init( m_EnemyData, MenuPvPBattleConfirm.ConfirmKind.Enemy, m_EfectE );

		// Touch stays guarded until the fade-in completes.
		ScreenManager.FadeIn( ()=>	{
			ScreenManager.TouchGuardEnabled = false;
		});
	}

	//--------------------------------------------------
	// 共通初期化
	//--------------------------------------------------
	private void CommonInit()
	{
		CommonUI.Show(CommonUI.MenuKind.PvPConfirm);
		CommonUI.SetButtonLayout( CommonUI.ButtonLayout.LayoutA );
		CommonUI.ShowTitle( CommonUI.ContentTab.Battle, TextCatalog.GetText(TXT_KEY_TITLE, string.Empty) );
		CommonUI.HideFooter();
		CommonUI.ShowHome();
	}

	protected override void OnBack()
	{
		base.OnBack();
		
		// Touch is guarded while the screen fades out and the select menu loads.
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(()=>
		{
			UnitySceneManager.LoadMenu( ScreenId.MenuPvPBattleSelect, null, true );
		});
	}

	private void OnClick( int index )
	{
		switch (index)
		{
		case 0: //「バトル開始」ボタン
			{
				// The guard goes on before GoBattle starts, so input stays blocked while the
				// request is pending.
				ScreenManager.TouchGuardEnabled = true;
				StartCoroutine(GoBattle());
				SoundManager.PlaySE(2u, false);
				break;
			}
		// Unlike OnBack, which returns to the select screen, this button goes to the main menu.
		case 1: //「戻る」ボタン
			{
				SoundManager.PlaySE(1u, false); 
				ScreenManager.TouchGuardEnabled = true;
				ScreenManager.FadeOut(()=>
				{
					UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
				});
				break;
			}
		}
	}
	//--------------------------------------------------
	// バトル開始
	//--------------------------------------------------
	IEnumerator GoBattle()
	{
		// The request is built one frame after the tap.
		yield return null;

		//リクエスト
		Hashtable hashTable = new Hashtable();
		hashTable.Add(HASH_USERID,  GameDataHub.UserId);	//プレイヤー情報
		// The deck id sent is ExtraValue plus one, e.g. ExtraValue 0 sends deckID 1.
		hashTable.Add(HASH_DECKID,  m_UserData.ExtraValue + 1u);	//プレイヤーデッキ
		hashTable.Add(HASH_ENEMYUSERID,  m_EnemyData.UserId);	//対戦相手情報
		hashTable.Add( HASH_MSTPVPID, m_MstPvPID);	//先攻後攻
		// The entry count follows DeckCardSlotCount, not the deck size, so any ids past the slot
		// count are not sent.
		for (int i = 0; i < AppStrings.DeckCardSlotCount; i++)													//プレイヤーのカード情報
		{
			// Keys run mstCardID1, mstCardID2 and so on, one per card slot; a slot beyond the
			// deck's ids is sent as 0, as PvPConfirmContent reads it.
			hashTable.Add( HASH_MSTCARDID + (i + 1), (m_UserData.Deck.CardIds.Count <= i) ? 0u : m_UserData.Deck.CardIds[ i ]);
		}

		// On success, the reply object goes to the Battle scene unchanged, together with the
		// opponent's user id.
		Api.Request( API_REQ_GENERATOR, hashTable, ( obj ) =>
			{
				var hash = new Dictionary<string, object>();
				hash.Add( DIC_KEY_PVPBATTLEDATA, obj );
				hash.Add( DIC_KEY_ENEMYUSERID, m_EnemyData.UserId );

				ScreenManager.FadeOut(()=>{
					//バトルの部分
					CommonUI.Hide();
					UnitySceneManager.LoadScene( SceneName.Battle, hash, true );
				});
			}, (System.Func<IEnumerator>)null, true);
	}
}
