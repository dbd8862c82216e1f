/*
 * Runs a battle cut-in in which an injured character asks the player for healing, and the player
 * either heals them or refuses. Initialize(Hashtable) reads the character, request data and
 * callbacks from the hash. Show resets the UI, looks up the request and thanks messages for
 * m_CharaID, and starts the injured voice. The TimeLine coroutine then steps through the stages:
 * tap to dismiss the request, long-press to heal, or a horizontal flick to refuse. The button
 * handlers OnTap, LongPress and EndPress set the m_TapEnd and m_LongPressEnd flags that TimeLine
 * polls each frame. FirstInitialize must run before Show, because it creates the effect and cut-in
 * instances that Show uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class BattleCutInHeal : BattleCutInBase
{
	[SerializeField]private CutInChild m_StartAnimCutInChild;

	[SerializeField]
	private UtilLongPress m_CharaLongButton;
	
	[SerializeField, Header("テキスト周り")]
	private UtilButton m_TapButton;
	[SerializeField]
	private Text m_TextName;
	[SerializeField]
	private Text m_TextMessage;
	[SerializeField]
	private CanvasGroup m_TextAreaGroup;
	[SerializeField]
	private CanvasGroup m_TextMaskGroup;
	[SerializeField]
	private UtilObjectMove m_Arrow;
	
	[SerializeField, Header("操作示唆")]
	private GameObject m_HealHelpImg;

	[SerializeField,Header("エフェクトのプレハブ")]
	private GameObject m_HealTouchPosEffPref;
	[SerializeField]
	private GameObject m_HealTouchEffPref;
	[SerializeField]
	private GameObject m_HealEndEffPref;

	[SerializeField,Header("エフェクトを配置する親オブジェクト")]
	private Transform m_Order10Trans;
	[SerializeField]
	private Transform m_Order110Trans;

	[SerializeField]
	private CanvasGroup m_CharaParentGroup;
	[SerializeField]
	protected GameObject m_CutInEnemyApperPref;
	[SerializeField]
	private CanvasGroup m_BackGroundGroup;
	[SerializeField]
	private RawImage m_CharaRawImg;

	/// <summary>
	/// Set by LongPress once a long press completes, and reset in Show. TimeLine's heal wait loop
	/// polls it, and EndPress checks it so that releasing the press after a completed heal does not
	/// restore the request text.
	/// </summary>
	private bool m_LongPressEnd = false;

	/// <summary>
	/// Each of these three is created once in FirstInitialize from its prefab, then only toggled
	/// active after that.
	/// </summary>
	protected GameObject m_HealTouchPosEff;
	protected GameObject m_HealTouchEff;
	protected GameObject m_HealEndEff;

	private CutInChild m_CutInChild;

	/// <summary>
	/// Filled in Show from the master message table for m_CharaID, using message type 13 for the
	/// request and 14 for the thanks. It stays null when there is no match, and the text then shows
	/// an empty string.
	/// </summary>
	private CharaMessage m_HealRequestMsg;
	private CharaMessage m_HealTHANKMsg;

	protected uint m_CharaID;

	/// <summary>
	/// Set only by OnTap. TimeLine clears it to false before each tap wait, so a tap from an
	/// earlier stage does not count.
	/// </summary>
	private bool m_TapEnd = false;
	/// <summary>
	/// True while the injured voice started in Show is playing. PlayVoiceWait holds back the
	/// heal-request voice until the voice's completion callback clears it.
	/// </summary>
	private bool m_IsPlayVoice = false;

	private StoryChara m_Chara;
	private Hashtable m_RequestHash;
	private System.Action<Hashtable, System.Action> m_APIHeal;
	private System.Action m_RejectHealCallback;

	/// <summary>
	/// Face indices passed to StoryChara: PAINFUL_FACE_NO is used when shown, and SMILE_FACE_NO
	/// after the heal.
	/// </summary>
	private int SMILE_FACE_NO = 4;
	private int PAINFUL_FACE_NO = 5;

	/// <summary> 初期化 </summary>
	public override void FirstInitialize()
	{
		base.FirstInitialize();

		// The touch-position and end effects go under m_Order110Trans, and the touch effect goes
		// under m_Order10Trans.
		m_HealTouchPosEff = Instantiate(m_HealTouchPosEffPref);
		UtilBattle.AttachObject(m_HealTouchPosEff, m_Order110Trans);

		m_HealTouchEff = Instantiate(m_HealTouchEffPref);
		UtilBattle.AttachObject(m_HealTouchEff, m_Order10Trans);

		m_HealEndEff = Instantiate(m_HealEndEffPref);
		UtilBattle.AttachObject(m_HealEndEff, m_Order110Trans);

		// The prefab must carry a CutInChild component, otherwise the chained GetComponent result
		// is null and the next line throws.
		m_CutInChild = (Instantiate(m_CutInEnemyApperPref) as GameObject).GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, transform);
		m_HealRequestMsg = null;
		m_HealTHANKMsg = null;
	}

	public override void Release()
	{

	}

	/// <summary> 起動初期設定 </summary>
	public override void Initialize(Hashtable hash, System.Action endCallback = null)
	{
		// "charaName" and "APIHeal" are read without a key check. "charaID" must be boxed as a
		// uint, because unboxing a boxed int throws InvalidCastException.
		m_TextName.text = (string)hash["charaName"];

		m_Chara = null;
		if (hash.ContainsKey("chara"))
		{
			// The character is reparented, placed at x 667, scaled to 0.75 and kept hidden until
			// Show activates it.
			m_Chara = (StoryChara)hash["chara"];
			RectTransform storyCharaTran = m_Chara.GetComponent<RectTransform>();

			UtilBattle.AttachStoryCharaObject(storyCharaTran.gameObject, m_CharaParentGroup.transform);
			storyCharaTran.anchoredPosition3D = new Vector3(667.0f, 0.0f);
			m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
			m_Chara.gameObject.SetActive(false);
		}

		// If the key is absent, m_RequestHash and m_RejectHealCallback keep whatever an earlier
		// Initialize call set.
		if (hash.ContainsKey("requestHash"))
		{
			m_RequestHash = (Hashtable)hash["requestHash"];
		}

		m_APIHeal = (System.Action<Hashtable, System.Action>)hash["APIHeal"];

		if (hash.ContainsKey("rejectHealCallback"))
			m_RejectHealCallback = (System.Action)hash["rejectHealCallback"];
		// Reset to 0 first so that an absent key does not carry over the previous character's ID.
		m_CharaID = 0;
		if (hash.ContainsKey("charaID"))
			m_CharaID = (uint)hash["charaID"];

		Initialize(endCallback);
	}

	/// <summary> 起動初期設定 </summary>
	public override void Initialize(System.Action endCallback = null)
	{

		base.Initialize(endCallback);
	}

	/// <summary> カットインの表示設定 </summary>
	public override void Show()
	{
		// Hides and disables every interactive and visual element before base.Show, so a reused
		// cut-in starts from a blank state.
		HealingEffectActive(false);
		m_HealEndEff.SetActive(false);
		m_TapButton.interactable = false;
		m_CharaLongButton.interactabale = false;
		m_TapButton.gameObject.SetActive(false);
		SetActiveHealHelp(false);

		m_CharaRawImg.gameObject.SetActive(false);
		m_TextAreaGroup.alpha = 0;
		m_TextMaskGroup.alpha = 0;
		m_CharaParentGroup.alpha = 0;

		m_CutInChild.hide();
		// Re-enabled here because TimeLine disables this animator once the start animation ends.
		m_StartAnimCutInChild.AnimatorData.enabled = true;		
		m_StartAnimCutInChild.StopAnim();

		var allMsgList = MasterDataTable<CharaMessage>.GetRecordList();

		// FindAll returns an empty list rather than null, so when nothing matches, the Find calls
		// below return null.
		var thisCharMsgList = allMsgList.FindAll(x => x.CharaId == m_CharaID);

		if (thisCharMsgList != null)
		{
			m_HealRequestMsg	= thisCharMsgList.Find( x => x.MessageType == 13 );
			m_HealTHANKMsg		= thisCharMsgList.Find(x => x.MessageType == 14);
		}
		
		if (m_HealRequestMsg != null)
		{
			ChangeMessage(m_HealRequestMsg.MessageText);
		}
		else
		{
			ChangeMessage(string.Empty);
		}

		m_IsPlayVoice = true;
		UtilBattle.PlayVoice(BattleConfig.BattleEventType.Injured, m_CharaID, delegate () {

			m_IsPlayVoice = false;
		});

		m_LongPressEnd = false;

		base.Show();
		
		m_Chara.gameObject.SetActive(true);

		m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
		// Shows the character with the painful face at (667, 101), slightly higher than the
		// position set in Initialize.
		m_Chara.Show(PAINFUL_FACE_NO , new Vector3(667.0f, 101.0f));
	}

	/// <summary> カットインの非表示設定 </summary>
	public override void Hide()
	{
		m_CutInChild.hide();
		base.Hide();
	}

	/// <summary> タイムライン </summary>
	protected override IEnumerator TimeLine()
	{

		bool	isEndDelay		= false;
		Coroutine playVoice		= null;
		bool	isStartAnimEnd	= false;
		bool	nowFlickReject	= false;
		// Blocks touches during an incomplete tutorial unless the area-reward battle description
		// has already been checked.
		if (TutorialManager.IsTutorialIncomplete && !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleDescType.AreaReward))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}

		// Fades the background in from alpha 0 to 1 over 0.3 seconds before the cut-in plays.
		yield return StartCoroutine(UtilBattle.ChangeValue(0.0f, 1.0f, 0.3f, delegate (float num) {
			m_BackGroundGroup.alpha = num;
		}));
		if (!isEndDelay)
		{
			//1
			m_CutInChild.disp(true);
			SoundManager.PlaySE(66u, false);
			isEndDelay = false;
			while (true)
			{
				isEndDelay = m_CutInChild.CheckEnd();
				yield return null;

				if (isEndDelay)
				{
					// Pauses 0.03 * 60 = 1.8 seconds after the enemy-appear cut-in ends.
					yield return UtilBattle.CreateWaitForSeconds(0.03f * 60f);
					break;
				}
			}

			// 2
			while (true)
			{
				if (m_Chara == null)
					break;

				DispTextArea();
				// The heal-request voice waits for the injured voice from Show to finish. The
				// coroutine handle is kept so that it can be stopped before the thanks voice
				// plays.
				playVoice = StartCoroutine(PlayVoiceWait(BattleConfig.BattleEventType.HealRequest, m_CharaID));
				isStartAnimEnd = false;
				m_StartAnimCutInChild.PlayAnim("open_story_count", 141f);
				while (true)
				{
					isStartAnimEnd = m_StartAnimCutInChild.CheckEnd();
					yield return null;

					if (isStartAnimEnd)
					{
						m_StartAnimCutInChild.StopAnim();
						m_StartAnimCutInChild.AnimatorData.enabled = false;

						break;
					}
				}


				if (TutorialManager.IsTutorialIncomplete)
				{
					SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleDescType.AreaReward);
				}

				// The tap button is made interactable here; m_TapEnd becomes true only through
				// OnTap.
				m_TapButton.interactable = true;
				m_TapEnd = false;
				// A left or right flick in either waiting loop refuses the heal and hands the rest
				// of this cut-in to RejectHealAction, which hides the chara and calls End(); the
				// refusal path calls m_RejectHealCallback, which must be set in Initialize or
				// RejectHeal will throw.
				nowFlickReject = true;
				while (m_TapEnd == false)
				{
					if (this.IsEnableFlick())
					{
						nowFlickReject = this.CheckFlick();

						if (nowFlickReject)
						{
							//戻る
							StartCoroutine(RejectHealAction());
							yield break;
						}
					}

					yield return null;
				}

				// Once tapped, fades the request text area out before the heal stage begins.
				yield return StartCoroutine(CloseTextArea());

				break;
			}
			while (true)
			{
				// Heal stage: the long-press button and the help image stay up until LongPress
				// sets m_LongPressEnd.
				m_CharaLongButton.interactabale = true;
				SetActiveHealHelp(true);
				while (m_LongPressEnd == false)
				{
					if (this.IsEnableFlick())
					{
						nowFlickReject = this.CheckFlick();

						if (nowFlickReject)
						{
							//戻る
							StartCoroutine(RejectHealAction());
							yield break;
						}
					}
					yield return null;
				}

				bool isHeal = false;
				System.Action healCallback = delegate () {
					isHeal = false;
				};

				// isHeal is set to true before the API call, so if m_APIHeal invokes healCallback
				// synchronously the flag is already false, and the later wait loop passes at once.
				isHeal = true;
				m_APIHeal(m_RequestHash, healCallback);
				// 3
				SetActiveHealHelp(false);
				m_CharaLongButton.interactabale = false;

				SoundManager.PlaySE(53u, true);
				m_HealEndEff.SetActive(true);

				// Waits 1.902 seconds with the end effect showing before switching the character
				// to the smile face.
				yield return UtilBattle.CreateWaitForSeconds(1.902f);


				// 4
				m_Chara.SetForm(0, true);
				m_Chara.SetFace(SMILE_FACE_NO);
				SoundManager.ResumeVoiceSafely();
				// Stops PlayVoiceWait in case the request voice has not started yet, so it cannot
				// play over the thanks voice.
				if (playVoice != null)
					StopCoroutine(playVoice);
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.HealThanks, m_CharaID, null);

				if (m_HealTHANKMsg != null)
					ChangeMessage(m_HealTHANKMsg.FetchText());
				else
				{
					ChangeMessage(string.Empty);
				}

				yield return StartCoroutine(OpenTextArea());

				// Holds the final tap prompt until the heal API has invoked its callback.
				while (isHeal)
				{
					yield return null;
				}

				m_TapButton.interactable = true;
				m_TapEnd = false;
				while (m_TapEnd == false)
				{
					yield return null;
				}
				CloseText();

				// The character is hidden before End, so End runs only after the hide sequence
				// finishes.
				yield return StartCoroutine(CharaHide());
				break;
			}
			End();

			yield break;
		}

	}

	/// <summary> ボイス再生待ち </summary>
	private IEnumerator PlayVoiceWait(BattleConfig.BattleEventType btlViceType, uint charaID)
	{
		// Polls the flag once per frame, then starts the requested voice with no completion
		// callback.
		while (m_IsPlayVoice)
		{
			yield return null;
		}
		UtilBattle.PlayVoice(btlViceType, charaID, null);
	}

	/// <summary> 回復拒否処理 </summary>
	private IEnumerator RejectHealAction()
	{
		// Refusal path: sound, callback and closing the text happen at once, then End runs after
		// the back-hide sequence.
		RejectHeal();
		yield return StartCoroutine(CharaBackHide());
		End();
	}

	private void RejectHeal()
	{
		SoundManager.PlaySE(32u, false);
		m_RejectHealCallback();
		m_CharaLongButton.interactabale = false;
		CloseText();
	}

	/// <summary> キャラ表示終了 </summary>
	private IEnumerator CharaHide()
	{
		// Returns a hand-written enumerator bound to this instance through Owner. It does nothing
		// until TimeLine starts it with StartCoroutine.
		CharaHideSequence routine = new CharaHideSequence();
		routine.Owner = this;
		return routine;
	}

	/// <summary> キャラ表示(ダイル)終了 </summary>
	private IEnumerator CharaBackHide()
	{
		CharaBackHideSequence routine = new CharaBackHideSequence();
		routine.host = this;
		return routine;
	}

	/// <summary>
	/// Hides the raw image and destroys the given render-texture object when it is not null.
	/// </summary>
	private void HideCharaRenderTex(GameObject renderTexObj)
	{
		m_CharaRawImg.gameObject.SetActive(false);
		if (renderTexObj != null)
		{
			Destroy(renderTexObj);
		}
	}

	/// <summary> テキスト領域出現 </summary>
	private IEnumerator OpenTextArea()
	{
		// Fades the text area in and then the mask, 0.5 seconds each and one after the other, for
		// about 1 second in total. The tap button and arrow appear when the second fade starts.
		bool d_FinishOpenTextArea = false;
		this.StartCoroutine(UtilBattle.ChangeValue(0.0f, 1.0f, 0.5f, delegate (float num) {
			m_TextAreaGroup.alpha = num;
		}, delegate () {
			d_FinishOpenTextArea = true;
		}));
		while (true)
		{
			if (d_FinishOpenTextArea)
				break;

			yield return null;
		}

		bool isEndDelay = false;
		this.StartCoroutine(UtilBattle.ChangeValue(0.0f, 1.0f, 0.5f, delegate (float num) {
			m_TextMaskGroup.alpha = num;
		}, delegate () {
			isEndDelay = true;
		}));
		DispTextArea();

		while (true)
		{
			if (isEndDelay)
			{
				break;
			}
			yield return null;
		}
		yield break;
	}

	/// <summary> テキスト領域表示 </summary>
	private void DispTextArea()
	{
		m_TapButton.gameObject.SetActive(true);
		// Bobs the arrow between y -320 and -330 at its current x, with a duration of 0.7.
		m_Arrow.UpDown(new Vector3(m_Arrow.transform.localPosition.x, -320.0f), new Vector3(m_Arrow.transform.localPosition.x, -330.0f), 0.7f);
	}

	/// <summary> テキスト領域非表示 </summary>
	private IEnumerator CloseTextArea()
	{
		// Mirrors OpenTextArea, fading from 1 to 0, and hides the tap button when the mask fade
		// starts.
		bool d_FinishOpenTextArea = false;
		this.StartCoroutine(UtilBattle.ChangeValue(1.0f, 0.0f, 0.5f, delegate (float num) {
			m_TextAreaGroup.alpha = num;
		}, delegate () {
			d_FinishOpenTextArea = true;
		}));
		while (true)
		{
			if (d_FinishOpenTextArea)
				break;

			yield return null;
		}

		bool isEndDelay = false;
		this.StartCoroutine(UtilBattle.ChangeValue(1.0f, 0.0f, 0.5f, delegate (float num) {
			m_TextMaskGroup.alpha = num;
		}, delegate () {
			isEndDelay = true;
		}));
		CloseText();

		while (true)
		{
			if (isEndDelay)
			{
				break;
			}
			yield return null;
		}
		yield break;
	}

	private void CloseText()
	{
		m_TapButton.gameObject.SetActive(false);
	}

	/// <summary> タップ時ボタンから呼び出される </summary>
	public void OnTap()
	{
		// Disabling the button makes repeated taps do nothing until TimeLine re-enables it for the
		// next wait.
		m_TapEnd = true;
		m_TapButton.interactable = false;
	}

	#region プレイヤーから飛んでくるエフェクト用のコード

	/// <summary>
	/// The sound and effects start only when the touch effect is inactive. Every call moves the
	/// touch-position effect to touch 0, converted to world space with z forced to 0.
	/// </summary>
	public void StartLongPress()
	{
		if (!m_HealTouchEff.activeSelf)
		{
			SoundManager.PlaySE(30u, false);
			HealingEffectActive(true);
		}

		Vector2 pos = InputManager.GetTouchPos(0);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
		worldPos.z = 0;
		m_HealTouchPosEff.transform.position = worldPos;
	}

	/// <summary>
	/// Called when the long press completes. It stops the press sound and effects and releases
	/// TimeLine's heal wait.
	/// </summary>
	public void LongPress()
	{
		SoundManager.StopSEGroup(30u, false);
		HealingEffectActive(false);
		m_LongPressEnd = true;
	}

	public void LongPressing()
	{
		if (m_LongPressEnd)
			return;
	}

	/// <summary>
	/// Handles release before completion: the effects stop and the request message is restored.
	/// After completion, LongPress has already cleaned up.
	/// </summary>
	public void EndPress()
	{
		if (!m_LongPressEnd)
		{
			SoundManager.StopSEGroup(30u, false);
			HealingEffectActive(false);
			if (m_HealRequestMsg != null)
			{
				ChangeMessage(m_HealRequestMsg.MessageText);
			}
		}
	}

	private bool IsEnableFlick()
	{
		// A flick counts only when the input manager exists, the tutorial tap guard is off and
		// game time is not paused.
		return SingletonMonoBehaviour<InputManager>.HasInstance && InputManager.IsFlick(0) && !ScreenManager.TutorialTapGuardEnabled && GameTime.TimeScale > 0f;
	}
	private bool CheckFlick()
	{
		// Only left or right counts as a refusal; any other direction returns false.
		switch (InputManager.GetFlickDir(0))
		{
			case SwipeGestureDetector.SwipeDirection.Left:
			case SwipeGestureDetector.SwipeDirection.Right:
				return true;
		}
		return false;
	}

	private void ChangeMessage(string message)
	{
		m_TextMessage.text = message;
	}
	private void HealingEffectActive(bool active)
	{
		m_HealTouchEff.SetActive(active);
		m_HealTouchPosEff.SetActive(active);
	}
	private void SetActiveHealHelp(bool active)
	{
		m_HealHelpImg.gameObject.SetActive(active);
	}
	#endregion
}
