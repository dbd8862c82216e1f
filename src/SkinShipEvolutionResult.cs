/*
 * Plays a card evolution presentation for a card handed in beforehand through the static setter,
 * which must be called before Init. Init keeps the animator off and starts a loading coroutine
 * that swaps in a story voice, builds two CardInfo panels and a scaled stand portrait, then fades
 * in. AnimPlay polls the animator each frame while SoundPlay fires sound effects and a voice on
 * fixed delays. When the animation ends the touch guard object is shown, and OnTouch fades out to
 * the status menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//皮艦進化用演出

public class SkinShipEvolutionResult : BaseMenu
{
	//カード情報の渡し用
	private static UnitCard m_UserCardParamData = null;

	//アニメーション情報
	[SerializeField]
	private Animator m_EvolveAnimator = null;
	[SerializeField]
	private GameObject m_TouchGuard = null;

	[SerializeField]
	private Transform m_BeforeCardInfoRoot = null;
	[SerializeField]
	private Transform m_AfterCardInfoRoot = null;
	[SerializeField]
	private CardInfo m_CardInfoPrefabObj = null;

	//立場絵のルート
	[SerializeField]
	private Transform m_CharaRoot = null;

	//立場絵のリソース
	private Sprite m_CharaStandResource = null;

	private static readonly Vector3 STAND_CHARA_TARGET_SCALE = new Vector3(1.45f, 1.45f, 1.0f);

	//セリフ読み込み用汎用部分
	private const string EVOLUTION_VOICE_FORMAT = "ElnotecMV_{0}";

	private string m_VoiceFileName = null;

	//StoryCharaの立場絵作成用の名前
	private const string STAND_CHARA_CREATE_ROOT_NAME = "mainChara";

	//遷移時間
	private const float FADE_OUT_TIME = 1f;

	private static Action cor;

	//カードを渡すようの関数
	public static void SetSkinShipEvolutionResultData(UnitCard cardParam)
	{
		// Held in a static field so it outlives menu changes until Init reads it; nothing here
		// clears it afterwards.
		m_UserCardParamData = cardParam;
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		// Kept off so the animation cannot start before the cards and portrait have loaded.
		m_EvolveAnimator.enabled = false;
		StartCoroutine(InitCoroutine());
	}

	IEnumerator InitCoroutine()
	{
		// With no card set, loading stops here and the animator is never enabled.
		if (m_UserCardParamData == null)
		{
			yield break;
		}

		yield return null;

		SoundManager.StopBGM(false);
		SoundManager.UninstallStoryVoice();
		SoundManager.InstallStoryVoice(string.Format(EVOLUTION_VOICE_FORMAT, "00"), null);

		// Drops the first two decimal digits of the id, e.g. 12345 gives "345" and parses to 345;
		// ids under three digits throw.
		uint beforeCardId = uint.Parse(m_UserCardParamData.MstCardId.ToString().Substring(2));
		CardInfo beforeCardInfo = Instantiate<CardInfo>(m_CardInfoPrefabObj);
		yield return beforeCardInfo.InitSetCoroutine(beforeCardId, 0);

		beforeCardInfo.transform.SetParent(m_BeforeCardInfoRoot, false);
		CardInfo afterCardInfo = Instantiate<CardInfo>(m_CardInfoPrefabObj);
		yield return afterCardInfo.InitSetCoroutine(m_UserCardParamData.MstCardId, 2);

		afterCardInfo.transform.SetParent(m_AfterCardInfoRoot, false);
		CardData charaData = MasterDataTable<CardData>.GetRecord(m_UserCardParamData.MstCardId.ToString());
		CharaMessage voiceData = charaData != null ? GameDataHub.FindMasterRecordByKey(charaData.CharaId, 2) : null;
		if (voiceData != null)
		{
			m_VoiceFileName = voiceData.VoiceFileName;
		}

		if (charaData != null)
		{
			yield return SetStandChara(charaData.CharaId, m_CharaRoot);
		}

		m_EvolveAnimator.enabled = true;
		// AnimPlay, and with it SoundPlay, starts only once the fade-in finishes.
		ScreenManager.FadeIn(1f, Color.white, () =>
		{
			SoundManager.PlayJingle(8);
			ScreenManager.TouchGuardEnabled = true;
			StartCoroutine(AnimPlay());
		});
	}

	IEnumerator AnimPlay()
	{
		bool animFinished = false;
		StartCoroutine(SoundPlay());

		while (!animFinished)
		{
			// Layer 0's current state counts as ended once its normalized time reaches 1, one full
			// play-through.
			animFinished = AnimCheckEnd();
			yield return null;
		}

		ScreenManager.TouchGuardEnabled = false;
		m_TouchGuard.SetActive(true);
	}

	public static IEnumerator SetStandChara(uint charaId, Transform root)
	{
		bool isReady = false;
		StoryChara.Create(STAND_CHARA_CREATE_ROOT_NAME, charaId, root, chara =>
		{
			chara.Show(0, Vector3.zero, 0, false);
			chara.transform.localScale = STAND_CHARA_TARGET_SCALE;
			isReady = true;
		});
		yield return new WaitWhile(() => !isReady);
	}

	IEnumerator SoundPlay()
	{
		// Delays add up: effects at 2, 3 and 7 seconds after AnimPlay starts, and the voice at 8
		// seconds.
		yield return new WaitForSeconds(2.0f);

		SoundManager.PlaySE(1004, false);

		yield return new WaitForSeconds(1.0f);

		SoundManager.PlaySE(1005, false);

		yield return new WaitForSeconds(4.0f);

		SoundManager.PlaySE(1006, false);

		yield return new WaitForSeconds(1.0f);

		// Stays null when no voice record was found.
		SoundManager.PlayVoiceName(m_VoiceFileName, null);
	}

	private bool AnimCheckEnd()
	{
		if (m_EvolveAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			return true;
		}
		return false;
	}

	public void OnTouch()
	{
		SoundManager.StopAllSE(false, 3f);
		ScreenManager.FadeOut(FADE_OUT_TIME, Color.white, () => {UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, null, false);});
		m_TouchGuard.SetActive(false);
	}
}
