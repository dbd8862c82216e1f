/*
 * Plays an event announcement screen. Init reads the notice data passed under "eventMovieData";
 * when it is present, a coroutine loads the character, background, text and key images, then
 * starts BGM, fades in and runs the character animation. AnimationRun and AnimationFlow wait for
 * Animator states and advance them with triggers, timing sound effects through PlaySE, which
 * adjusts each delay by a value read from a table. Each sprite key is kept in m_uKetList so OnExit
 * can release it. Ending goes through EndAnnounce, which reports the notice as viewed before
 * fading back to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class EventAnnounce : BaseMenu
{
	#region Serialize
	[SerializeField] Image m_BushoStandBlurBaseImg;
	[SerializeField] private RawImage m_BushoStandBlurImg;
	[SerializeField] private Image m_BushoStandImg;
	[SerializeField] private Transform m_RareIconRoot;
	[SerializeField] private GameObject m_RareIcon;
	[SerializeField] private Image m_BushoNameImg;
	[SerializeField] private Image m_KeyImg;
	[SerializeField] private Image m_BackImg;
	[SerializeField] private RawImage m_BackBlurImg;
	[SerializeField] private Material m_TextMaterial;
	[SerializeField] private GameObject m_SkipButton;
	[SerializeField] private Animator m_CharaAnimator;
	[SerializeField] private Animator m_FadeAnimator;
	#endregion

	#region Field
	private EventNoticeData m_DataAnnounce;	//!< 表示情報
	private Sprite[] m_CardList;
	private Sprite[] m_CardNameList;
	private RenderTexture[] m_BushoBlurRenderTextures;
	private Sprite m_AnnounceText;
	/// <summary>
	/// Keys returned by the sprite loads in this class; OnExit releases each one.
	/// </summary>
	private List<ulong> m_uKetList = new List<ulong>();
	private IEnumerator m_AnimCoroutine;
	private bool m_AnimEndFlg = false;
	/// <summary>
	/// State hash that AnimationFlow waits for; AnimationRun sets it to HASH_START before the flow
	/// and to HASH_BUSHOU after it.
	/// </summary>
	private int m_AnimHash =0;
	private readonly static string ANIM_START_BOOL_NAME = "Start";
	private readonly static int HASH_START = Animator.StringToHash("Base Layer.Start");
	private readonly static int HASH_BUSHOU = Animator.StringToHash("Base Layer.Bushou");
	private readonly static int HASH_BUSHOU_ROOP_A = Animator.StringToHash("Base Layer.Bushou_Roop_A");
	private readonly static int HASH_BUSHOU_ROOP_B = Animator.StringToHash("Base Layer.Bushou_Roop_B");
	private readonly static int RENDER_TEXTURE_DEF_SIZE_X = 1334;
	private readonly static int RENDER_TEXTURE_DEF_SIZE_Y = 750;
	private const int BLUR_EFFECT_VALUE = 1;
	/// <summary>
	/// Once true, EndAnnounce and OnClickEnd return at once.
	/// </summary>
	private bool m_EndTouch = false;//!< 終了タップ中判定用
	#endregion

	#region Method
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.Hide();
		// A missing or null entry ends the screen at once and goes to the main menu without the
		// API call.
		m_DataAnnounce = ParamReader.ReadOrDefault<EventNoticeData>(hash, "eventMovieData", null);
		if (m_DataAnnounce == null)
		{
			EndAnnounce();
			return;
		}

		StartCoroutine(InitCoroutine());
	}
	private IEnumerator InitCoroutine()
	{
		// Sized to the card count, so an empty card list gives zero-length arrays.
		m_CardList = new Sprite[m_DataAnnounce.CardList.Count];
		m_CardNameList = new Sprite[m_DataAnnounce.CardList.Count];
		m_BushoBlurRenderTextures = new RenderTexture[m_DataAnnounce.CardList.Count];

		// A new list, so OnExit releases only keys from this run.
		m_uKetList = new List<ulong>();

		yield return StartCoroutine(LoadChara());
		yield return StartCoroutine(LoadBG());
		// The text sprite becomes the material's main texture only when it loaded, but its key is
		// recorded in both cases.
		yield return StartCoroutine(SpriteLoader.KKPPCMEGOEH(m_DataAnnounce.EventText, (Key, Repository, Sprite) =>
		{
			if (Sprite != null)
			{
				m_TextMaterial.mainTexture = Sprite.texture;
			}

			m_uKetList.Add(Key);
		}));
		yield return StartCoroutine(SpriteLoader.KKPPCMEGOEH(m_DataAnnounce.KeyImageName, (Key, Repository, Sprite) =>
		{
			m_KeyImg.sprite = Sprite;
			m_KeyImg.SetNativeSize();

			m_uKetList.Add(Key);
		}));
		// The key image is loaded and sized here but stays hidden.
		m_KeyImg.gameObject.SetActive(false);
		SoundManager.PlayBGM(AppStrings.SceneId.Eventnotice);
		SoundManager.UninstallStoryVoice();
		SoundManager.InstallVoice(SoundManager.VoiceCue.ElnotecMV_00, null);
		ScreenManager.FadeIn(() =>
		{
		});

		// The running animation coroutine is kept in m_AnimCoroutine.
		m_AnimCoroutine = AnimationRun();
		StartCoroutine(m_AnimCoroutine);
	}

	/// <summary>
	/// キャラ立ち絵ロード
	/// </summary>
	/// <returns></returns>
	private IEnumerator LoadChara()
	{
		return ShowBushoStand();
	}

	/// <summary>
	/// 背景ロード
	/// </summary>
	/// <returns></returns>
	private IEnumerator LoadBG()
	{
		//一応対応しておく
		int cardlistsize = m_DataAnnounce.CardList.Count;
		yield return new AnnounceCoroutine2 { Announce = this };
		// The notice's own background (BgImageName) loads first. A single card adds nothing more;
		// with several cards, each card load overwrites m_BackBlurImg, so the last card's texture
		// stays.
		if (cardlistsize == 1)
		{
			yield break;
		}
		else
		{
			//キャラ背景ロード
			for (int i = 0; i < cardlistsize; i++)
			{
				int number = i;
				yield return StartCoroutine(SpriteLoader.LoadCardSprite(m_DataAnnounce.CardList[i].CardId, (Key, Repository, Sprite) =>
				{
					m_BackBlurImg.texture = Sprite.texture;
				}));
			}
		}

	}

	/// <summary>
	/// アニメーションを実行する
	/// このアニメーションを一回実行し終えると、一通り見終わったと判定
	/// 基本的にはセリフ数回分に適用する
	/// </summary>
	/// <returns></returns>
	private IEnumerator AnimationRun()
	{
		m_AnimEndFlg = false;

		// Waits out the full PlaySE delay (1 - 15/43, about 0.65 s, minus the table value) and
		// plays 5034 before the Start bool is set.
		yield return StartCoroutine(PlaySE(5034, 15 / 43f));
		m_CharaAnimator.SetBool(ANIM_START_BOOL_NAME, true);
		m_AnimHash = HASH_START;
		// Blocks until the Animator reaches Bushou; the fade and AnimationFlow start only after
		// that.
		while (m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash != HASH_BUSHOU)
		{
			yield return null;
		}

		ScreenManager.FadeOut(0.15f, Color.black);
		yield return AnimationFlow(2);
		m_AnimHash = HASH_BUSHOU;
	}


	private float animCheckVal;
	/// <summary>
	/// アニメーション開始待ち
	/// </summary>
	/// <param name="count">切り替える回数</param>
	/// <returns></returns>
	private IEnumerator AnimationFlow(int count)
	{
		var startTime = Time.realtimeSinceStartup;
		// startTime is taken before this wait, so time spent waiting counts against the Start
		// timing below.
		while (m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash != m_AnimHash)
		{
			yield return null;
		}

		if (m_AnimHash == HASH_START)
		{
			float animTime = 13 / 43f;  //5036の時間13f (元アニメ：13コマ)
			float animTimeBuff = animTime;
			// Example: if 0.05 s has passed, 0.302 - 0.15 > 0.05, so the wait is 0.302 - 0.2 =
			// 0.102 s; if 0.2 s has passed, the full 0.302 s is waited.
			if (animTime - 0.15f > Time.realtimeSinceStartup - startTime)
			{
				animTimeBuff = animTime - (Time.realtimeSinceStartup - startTime + 0.15f);
			}
			yield return new WaitForSeconds(animTimeBuff);
			// Started without waiting, so the trigger check below runs while the effect is
			// pending.
			StartCoroutine(PlaySE(5036, animTime));
		}
		else if (m_AnimHash == HASH_BUSHOU_ROOP_A)
		{
			yield return new WaitForSeconds(25 / 42f);
			// A negative offset makes PlaySE delay the effect by 0.05 s.
			StartCoroutine(PlaySE(5051,-0.05f));
		}
		else if (m_AnimHash == HASH_BUSHOU_ROOP_B)
		{
			yield return new WaitForSeconds(25 / 42f);
			StartCoroutine(PlaySE(5053, 0.1f));
		}


		// Triggers fire once the state reaches 90% of its normalized time.
		animCheckVal = 0.9f;
		while (m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == m_AnimHash)
		{
			// HASH_START has no trigger branch, so for it this loop only ends when the state
			// changes.
			if (m_CharaAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= animCheckVal)
			{
				if (m_AnimHash == HASH_BUSHOU)
				{
					m_CharaAnimator.SetTrigger("next");
				}
				else if (m_AnimHash == HASH_BUSHOU_ROOP_A)
				{
					m_CharaAnimator.SetTrigger("roop_next_a");
				}
				else if (m_AnimHash == HASH_BUSHOU_ROOP_B)
				{
					m_CharaAnimator.SetTrigger("roop_next_b");
				}
				break;
			}
			yield return null;
		}
		
		// Waits until the Animator comes back to the same state before the next pass.
		while (m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash != m_AnimHash)
		{
			yield return null;
		}

		// Each call does one pass, so count 2 gives three passes (2, 1, 0).
		if (count > 0)
		{
			yield return AnimationFlow(count - 1);
		}

		// Set by every nested level, innermost first.
		m_AnimEndFlg = true;
	}

	/// <summary>
	/// SE再生待ち
	/// </summary>
	/// <param name="_no">再生する番号</param>
	/// <param name="_time">再生待ち時間（再生アニメの経過時間から再生する/負数では遅延再生/正数では早期再生）</param>
	/// <returns></returns>
	private IEnumerator PlaySE(uint _no, float _time = 0)
	{
		float timeCount = 0;
		var dataCsv = TableManager.GetCSVData("cs_5005");
		IPFGHKAIIOD value;
		dataCsv.TryGetValue((int)_no, out value);
		float seTime = 0;
		// If the parse fails, seTime stays 0; the value is divided by 60 before it is subtracted
		// as seconds.
		float.TryParse(value.a_60.ToString(), out seTime);
		seTime = seTime / 60;

		if (_time >= 0)
		{
			float animTime = 1;
			// timeCount starts at 0, so this is 1 - _time - seTime; for example, _time 0.1 and
			// seTime 0.2 wait 0.7 s, and a result of 0 or less plays at once.
			timeCount = (1 - timeCount) * animTime - _time - seTime;
			if (timeCount > 0)
			{
				yield return new WaitForSeconds(timeCount);
			}
			SoundManager.PlaySE((uint)_no);
		}
		else
		{
			// A negative _time only delays by its magnitude, and seTime is ignored.
			yield return new WaitForSeconds(-_time);
			SoundManager.PlaySE((uint)_no);
		}
	}

	public void OnClickSkipButtonChange()
	{
		m_SkipButton.SetActive(!m_SkipButton.activeSelf);
	}

	public void OnClickEnd()
	{
		// After ending has begun, taps are ignored and no sound is played.
		if(m_EndTouch)
		{
			return;
		}
		SoundManager.PlaySE(2u, false);
		EndAnnounce();
	}

	private void EndAnnounce()
	{
		if (m_EndTouch)
		{
			return;
		}
		// Set before any work, so a second call from a tap or from Init returns at once.
		m_EndTouch = true;

		if (m_DataAnnounce == null)
		{
			// 表示情報なし：暗転→メインへ
			ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
			});
			return;
		}

		// The main menu is loaded only from the success callback of this request.
		var requestParameters = new Hashtable();
		// APIに送信するパラメータを追加
		requestParameters["mstEventNoticeID"] = m_DataAnnounce.NoticeId;

		// API呼び出し
		Api.Request(
			"event/viewedMovie",
			requestParameters,
			new System.Action<object>((object result) => {
				// 暗転→メインへ
				ScreenManager.FadeOut(() =>
				{
					UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
				});
			}),
			new System.Func<IEnumerator>(() => { return null; })
		);
	}


	public override void OnExit()
	{
		base.OnExit();
		// Releases every sprite key recorded during loading before the render texture and voices
		// are cleared.
		for (int i = 0; i < m_uKetList.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKetList[i]);
		}
		RenderTextureCreate.DeleteRenderTexture();
		SoundManager.StopAllVoice();
	}

	#endregion
}
