/*
 * Plays the animated reveal of gacha draw results and then hands the results back to the result
 * list screen. Init sets up the layout and starts an initialisation coroutine. The Start*Flow
 * methods choose a single-card or multi-card routine from the number of drawn ids. Three coroutine
 * handles are kept in fields, so the skip and tap handlers can stop whichever one is running. Tap
 * handling depends on playbackState and resultIndex: a skip during PLAYING covers the screen with
 * a fade and jumps the animator to Idle_Result, a later tap fires the next card's trigger through
 * PlayStepTrigger, and a tap after the last card calls FinishResult, which stops everything and
 * navigates away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	/// <summary>
	/// Sprite name pattern with a single {0} slot; the blurred crest pattern below uses the same
	/// slot.
	/// </summary>
	private const string kamonFormat = "kamon_{0}";
	private const string kamonBlurFormat = "kamon_blur_{0}";

    private const int firstIndex                            = 1;
	/// <summary>
	/// Portrait reference size: 1334 high by 750 wide.
	/// </summary>
	private const int referenceHeight                       = 1334;
	private const int referenceWidth                        = 750;

    private const string elnotecFormat = "ElnotecMV_{0}";

	/// <summary>
	/// Sentinel for "no union selected"; NavigateToGachaList leaves unionSelectIndex out of the
	/// scene arguments while it holds this value.
	/// </summary>
	private const int noIndex = -1;

	private const float fadeDuration = 0.5f;

	private const float blurFadeTime = 0.5f;

    private const string defaultSuffix = "00";

    /// <summary>
    /// Set by the Start*Flow methods; OnAnimationSkip reacts only to Single and Multi, so taps do
    /// nothing in None or Unknown mode.
    /// </summary>
    private BattleMode resultMode;
    /// <summary>
    /// Starts at END, so a tap in HandleTapSkipMulti with resultIndex 0 advances to card 1 instead
    /// of fading.
    /// </summary>
    private AnimationPhase playbackState = AnimationPhase.END;

    /// <summary>
    /// Inspector references; the animator holds every result state, and m_FadeObject covers the
    /// screen while the animator jumps between states.
    /// </summary>
    [SerializeField] private Animator m_GachaResultAnimator;
    [SerializeField] private Text m_BushoVoiceTextLbl;
    [SerializeField] private Image m_BushoStandMaskImg;
    [SerializeField] private Image m_BushoStandImge;
    [SerializeField] private Image m_BushoStandBlurBaseImg;
    [SerializeField] private RawImage m_BushoStandBlurRawImg1;
    [SerializeField] private RawImage m_BushoStandBlurRawImg2;
    [SerializeField] private RawImage m_BushoStandBlurRawImg3;
	[SerializeField] private UtilObjectMove m_FadeObject;
    [SerializeField] private GameObject[] m_RareIcons;
    [SerializeField] private Image m_BushoNameImg;
    [SerializeField] private Image m_BushoCrestImg;
    [SerializeField] private Image m_BushoCrestBlurImg;
    [SerializeField] private UnityUIAtlas m_GachaCrestAtlas;

	/// <summary>
	/// Card ids in draw order; a Count above 1 selects the multi flow, and resultIndex indexes into
	/// this list.
	/// </summary>
	private List<uint>                                      gachaIds                                        = new List<uint>();
    /// <summary>
    /// Each id is passed to SpriteLoader.ReleaseResource2 when the menu exits.
    /// </summary>
    private List<ulong> pendingIds = new List<ulong>();
    /// <summary>
    /// These three are added to the navigation arguments only when set (non-null, or not noIndex).
    /// </summary>
    private CardRewardData                                  gachaResultList                                 = null;
	private GachaInfo                                       gachaListParam                                  = null;
    private int                                             unionSelectIndex                                = noIndex;
    /// <summary>
    /// Filled by both Collect*CrestIds methods, one entry per card whose chara record is found, so
    /// it can be shorter than the rarity list.
    /// </summary>
    private List<uint> crestIds = new List<uint>();

    private UnityEngine.Sprite[]                            kamonSprites                                    = null;
    private UnityEngine.Sprite[]                            kamonBlurSprites                                = null;

    /// <summary>
    /// Handles are kept so that skip, step and finish paths can stop the running routine before
    /// replacing it.
    /// </summary>
    private IEnumerator                                     playCoroutine                                   = null;
    private IEnumerator                                     resultCoroutine                                 = null;

    private IEnumerator                                     finishCoroutine                                 = null;
	private bool                                            isReady                                         = false;
	private int                                             resultIndex                                     = 0;
	/// <summary>
	/// Latched true when a skip fade starts, so a second tap during the same PLAYING phase returns
	/// early instead of starting another fade.
	/// </summary>
	private bool                                            isFadingOut                                     = false;
	/// <summary>
	/// Opened by the intro and rare starters and closed by StartSkinPlayback; both public skip
	/// entry points ignore calls while this is false.
	/// </summary>
	private bool                                            canSkip                                         = false;
	/// <summary>
	/// The first OnAnimationSkip tap starts playback; every tap after that is treated as a skip.
	/// </summary>
	private bool                                            isSkipTriggered                                 = false; 
	private int                                             currentStateHash                                = 0; 
	private int                                             targetStateHash                                 = 0; 
	private RenderTexture[]                                 blurTextures                                    = null;

    private string voiceId = string.Empty;
    /// <summary>
    /// Set by the idle starters to 0.5, 340, 425 or 822 together with targetStateHash.
    /// </summary>
    private float animationDelay = 0.0f;
    /// <summary>
    /// One-shot latch shared by OnGachaSkip and RequestGachaSkip, so only the first of them reaches
    /// FinishResult.
    /// </summary>
    private bool isSkipRequested = false;
    /// <summary>
    /// Maps card rarity to an animator key: 5 gives "ultra", 4 gives "srare", 3 gives "rare", and
    /// 1, 2 or any other value (for example 0 or 6) gives "normal".
    /// </summary>
    private string GetRarityKey(int rare)
    {
        string name = string.Empty;

        switch(rare)
        {
            // ウルトラレア
            case 5:
            name = ultraKey;
            break;

            // レア
            case 3:
            name = rareKey;
            break;

            // スーパーレア
            case 4:
            name = srareKey;
            break;

            // ノーマル
            case 1:
            case 2:
            name = normalKey;
            break;

            default:
            name = normalKey;
            break;
        }

        return name;
    }

    /// <summary>
    /// Prepares the reveal without starting it: the routine is only created here, and the first
    /// OnAnimationSkip tap starts it. Routine argument 3 is used when the reveal runs on its own,
    /// otherwise 0.
    /// </summary>
    private void StartResultIntro(bool isIndependentDirecting)
    {
        ScreenManager.TouchGuardEnabled = false;

        playbackState = AnimationPhase.PLAYING;

        canSkip = true;

        // Main music stops before jingle 0, so the two do not overlap.
        SoundManager.StopMainBgm(true);
        SoundManager.PlayJingle(0u);

        if (isIndependentDirecting)
        {
            playCoroutine = CreatePlayRoutine(3);
        }
        else
        {
            playCoroutine = CreatePlayRoutine(0);
        }

        SoundManager.PlaySE(4294967109u, true);
    }

    private static void UnlockScreen()
    {
        ScreenManager.TouchGuardEnabled = false;
    }

    //単発ガチャ演出終了
    private void HandleTapAdvance()
    {
        if (resultIndex == 0)
		{
            if (playbackState == AnimationPhase.PLAYING)
            {
                if (isFadingOut)
				{
					return;
				}
				// Set before any stopping, so a tap arriving during the fade returns early.
				isFadingOut = true;

                SoundManager.StopAllSeFaded(false, 160f);
                SoundManager.StopAllVoice();

                if (playCoroutine != null)
                {
                    StopCoroutine(playCoroutine);
                }

                if (finishCoroutine != null)
                {
                    StopCoroutine(finishCoroutine);
                }

                // Touch stays open during this fade, unlike the other skip paths, which set the
                // guard.
                ScreenManager.TouchGuardEnabled = false;

                // ResetAfterSkipFade runs once the fade has covered the screen, so the state jump
                // is hidden.
                m_FadeObject.FadeIn(1253f, ResetAfterSkipFade);
            }
			else if(playbackState == AnimationPhase.END)
			{                
				resultIndex += 1;
				// Advances only while cards remain; past the end, this branch does nothing.
				if(resultIndex < gachaIds.Count)
				{
                    PlayStepTrigger(multiTrigger);
                }
			}            
        }
        else if (playbackState == AnimationPhase.END_TAP)
        {
            resultIndex += 1;
            if (resultIndex < gachaIds.Count)
            {
                PlayStepTrigger(multiNextTrigger);
            }
            else
            {
                FinishResult();
            }   
        }
    }

    private static void ReleaseScreenLock()
    {
        ScreenManager.TouchGuardEnabled = false;
    }

    /// <summary>
    /// Starts an idle routine at once, aiming at the 10Ren_Result state with delay 340.
    /// </summary>
    private void StartIdleResult()
    {
        playCoroutine = CreateIdleRoutine();
        StartCoroutine(playCoroutine);
        targetStateHash = multiResultHash;
        animationDelay = 340f;
    }

    /// <summary>
    /// Full-path hashes, compared against AnimatorStateInfo.fullPathHash of layer 0.
    /// </summary>
    private static readonly int idleResultHash = Animator.StringToHash("Base Layer.Idle_Result");
    private static readonly int multiResultHash = Animator.StringToHash("Base Layer.10Ren_Result");
    private static readonly int multiTransitionHash = Animator.StringToHash("Base Layer.10Ren_Trantision");
    private static readonly int resultHash = Animator.StringToHash("Base Layer.Result");

    private static readonly string ultraKey             = "ultra";
    private static readonly string srareKey             = "srare";
    private static readonly string rareKey              = "rare";
    private static readonly string normalKey            = "normal";
    /// <summary>
    /// Trigger and bool parameter names sent to m_GachaResultAnimator.
    /// </summary>
    private static readonly string multiTrigger         = "multi";
    private static readonly string multiNextTrigger     = "multi_next";
    private static readonly string multiStartTrigger    = "multi_start";
    private static readonly string startTrigger         = "start";
    private static readonly string ultraWipeStartTrigger = "ultra_wipe_start";

    /// <summary>
    /// A skip during PLAYING covers the screen with the touch guard on, then ResetToIdleAfterFade
    /// shows Idle_Result and reopens touch. In NONE it goes straight to FinishResult; other states
    /// are ignored.
    /// </summary>
    private void SkipToResult()
    {
        if (playbackState == AnimationPhase.PLAYING)
        {
            if (isFadingOut)
            {
                return;
            }
            isFadingOut = true;

            // Sound and both coroutines are stopped before the fade, so no cue fires underneath
            // it.
            SoundManager.StopAllSeOnMusic(true, 892f);
            SoundManager.StopAllVoice();

            if (playCoroutine != null)
            {
                StopCoroutine(playCoroutine);
            }

            if (finishCoroutine != null)
            {
                StopCoroutine(finishCoroutine);
            }

            // スクリーンのタッチを抑止する
            ScreenManager.TouchGuardEnabled = true;

            m_FadeObject.FadeIn(802f, ResetToIdleAfterFade);
        }
        else if (playbackState == AnimationPhase.NONE)
        {
            FinishResult();
        }
    }

    /// <summary>
    /// Releases every pending sprite id in order; an empty list releases nothing.
    /// </summary>
    private void ReleaseCachedIds()
    {
        for(int i=0; i<pendingIds.Count; ++i)
        {
            SpriteLoader.ReleaseResource2(pendingIds[i]);
        }
    }

    /// <summary>
    /// Runs the same exit sequence as OnExit: base exit, default buttons, footer, then sprite
    /// release.
    /// </summary>
    public void ExitMenu()
    {
        base.OnExit();
        CommonUI.SetDefaultButtonLayout();
        CommonUI.ShowFooter();
        ReleaseCachedIds();
    }

    /// <summary>
    /// Looks up the message record for the card's chara with key 1. The label is replaced only by
    /// non-empty text, so an empty message keeps the previous text, while voiceId takes the
    /// record's file name either way.
    /// </summary>
    private void ShowBushoVoice(CardData card)
    {
        CharaMessage message = GameDataHub.FindMasterRecordByKey(card.CharaId, 1);
        if (message != null)
        {
            if (!string.IsNullOrEmpty(message.MessageText))
            {
                m_BushoVoiceTextLbl.text = message.MessageText;
            }
            voiceId = message.VoiceFileName;
        }
    }

    /// <summary>
    /// True when layer 0 is in the given state; the normalizedTime check passes from the moment the
    /// state is entered. Returns false when the animator is missing.
    /// </summary>
    private bool IsAnimationAtState(int stateNameHashCode)
    {
        if (m_GachaResultAnimator != null)
        {
            var animStateInfo = m_GachaResultAnimator.GetCurrentAnimatorStateInfo(0);
            if (animStateInfo.fullPathHash == stateNameHashCode && animStateInfo.normalizedTime >= 0.0f)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same preparation as StartResultIntro, but BGM is stopped without fading, jingle 1 plays and
    /// routine 5 or 1 is chosen.
    /// </summary>
    private void StartRareResult(bool isIndependentDirecting)
    {
        ScreenManager.TouchGuardEnabled = false;

        playbackState = AnimationPhase.PLAYING;
		            
        canSkip   = true;
                      
        SoundManager.StopBGM(false);
        SoundManager.PlayJingle(1u);

        if (isIndependentDirecting)
        {
            playCoroutine = CreatePlayRoutine(5);
        }
        else
        {
            playCoroutine = CreatePlayRoutine(1);
        }
     
        SoundManager.PlaySE(1009u, false);
	}

    /// <summary>
    /// Guarded by canSkip and the one-shot latch, then plays SE 2 and finishes the result screen.
    /// </summary>
    public void OnGachaSkip()
    {
        if (!canSkip)
        {
            return;
        }
        if(isSkipRequested)
        {
            return;
        }
        isSkipRequested = true;
        SoundManager.PlaySE(2u, false);

        FinishResult();   
    }

    /// <summary>
    ///  ガチャ演出のスキップ
    /// </summary>
    private void SkipToSingleEnd()
    {
        // A skip during PLAYING: fade in, jump to Idle_Result, fade out, and only then release
        // touch. In END it finishes instead.
        if (playbackState == AnimationPhase.PLAYING)
        {
            if (isFadingOut)
            {
                return;
            }
            isFadingOut = true;

            SoundManager.StopAllSE(false, 3f);
            SoundManager.StopAllVoice();

            if (playCoroutine != null)
            {
                StopCoroutine(playCoroutine);
            }

            if (finishCoroutine != null)
            {
                StopCoroutine(finishCoroutine);
            }

            ScreenManager.TouchGuardEnabled = true;

            // The nested callbacks fix the order: the animator jump happens only once the screen
            // is covered, and touch reopens only after the fade-out completes.
            m_FadeObject.FadeIn(0.5f, () => {
                m_GachaResultAnimator.Play(idleResultHash);
                currentStateHash = idleResultHash;

                m_FadeObject.FadeOut(0.5f, () => {
                    ScreenManager.TouchGuardEnabled = false;
                });
            });
        }
        else if (playbackState == AnimationPhase.END)
        {
            FinishResult();
        }
    }

    /// <summary>
    /// Same loop as ReleaseCachedIds.
    /// </summary>
    private void ReleaseAllCachedIds()
    {
        for(int i=0; i<pendingIds.Count; ++i)
        {
            SpriteLoader.ReleaseResource2(pendingIds[i]);
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public override void Init(Dictionary<string, object> showArgs)
    {
        // Base init runs first; then the SkinShip layout is shown before the initialisation
        // coroutine starts.
        base.Init(showArgs);

        ShowSkinShipLayout();

        StartCoroutine(OnInitialize(showArgs));
    }

    private void StartPlaybackFlow()
    {
        // Two or more ids select the multi routine starting at card 0; one id, or none, falls to
        // the single routine.
        if (gachaIds.Count > 1)
        {
            resultMode = BattleMode.Multi;
            resultCoroutine = MoveAnim(0);
            // コルーチンを起動
            StartCoroutine(resultCoroutine);
        }
        else
        {
            resultMode = BattleMode.Single;
            resultCoroutine = CreateSingleRoutine();
            StartCoroutine(resultCoroutine);
        }
    }

    private void StartNoneFlow()
    {
        // Same split as StartPlaybackFlow, but multi draws are marked None, which OnAnimationSkip
        // ignores.
        if (gachaIds.Count > 1)
        {
            resultMode = BattleMode.None;
            resultCoroutine = MoveAnim(0);
            // コルーチンを起動
            StartCoroutine(resultCoroutine);
        }
        else
        {
            resultMode = BattleMode.Single;
            resultCoroutine = CreateSingleRoutine();
            StartCoroutine(resultCoroutine);
        }
    }

    /// <summary>
    /// Skips the first drawn card (i starts at 1), appends each found card's rarity to the caller's
    /// list and returns that same list. Example: 10 ids give at most 9 rarities. Crest ids go to
    /// crestIds through GetUnionIdCopy.
    /// </summary>
    private List<int> CollectCrestIds(List<int> list)
    {
        for (int i = 1; i < gachaIds.Count; i++)
        {
            CardData card = MasterDataTable<CardData>.GetRecord(gachaIds[i].ToString());
            if (card != null)
            {
                list.Add(card.CardRare);

                CharaRecord chara = MasterDataTable<CharaRecord>.GetRecord(card.CharaId.ToString());
                if(chara != null)
                {
                    crestIds.Add(chara.GetUnionIdCopy());
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Like StartIdleResult, with delay 822.
    /// </summary>
    private void StartLongIdle()
    {
        playCoroutine = CreateIdleRoutine();
        StartCoroutine(playCoroutine);
        targetStateHash = multiResultHash;
        animationDelay = 822f;
    }

    /// <summary>
    /// Same guards and effect as OnGachaSkip; the shared latch allows only one of the two to act.
    /// </summary>
    public void RequestGachaSkip()
    {
        if (!canSkip)
        {
            return;
        }
        if (isSkipRequested)
        {
            return;
        }
        isSkipRequested = true;
        SoundManager.PlaySE(2u, false);

        FinishResult();
    }

    /// <summary>
    /// The first tap sets the "start" bool and starts the prepared playCoroutine; later taps go to
    /// the single or multi skip handler according to resultMode.
    /// </summary>
    public void OnAnimationSkip()
    {
        if (resultMode == BattleMode.Single)
        {
            if (isSkipTriggered == false)
            {
                isSkipTriggered = true;
                m_GachaResultAnimator.SetBool(startTrigger, true);
                StartCoroutine(playCoroutine);
            }
            else
            {
                SkipToSingleEnd();
            }
        }
        else if (resultMode == BattleMode.Multi)
        {
            if (isSkipTriggered == false)
            {
                isSkipTriggered = true;
                m_GachaResultAnimator.SetBool(startTrigger, true);
                StartCoroutine(playCoroutine);
            }
            else
            {
                HandleTapSkipMulti();
            }
        }
    }

    /// <summary>
    /// Releases the cached sprites after restoring the common UI.
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
        CommonUI.SetDefaultButtonLayout();
        CommonUI.ShowFooter();
        ReleaseCachedIds();
    }

    /// <summary>
    /// Fade callback: jumps to Idle_Result while the screen is covered, records it as the current
    /// state, then fades out and reopens touch.
    /// </summary>
    private void ResetToIdleAfterFade()
    {
        m_GachaResultAnimator.Play(idleResultHash);
        currentStateHash = idleResultHash;

        m_FadeObject.FadeOut(1253f, () => {
            ScreenManager.TouchGuardEnabled = false;
        });
    }

    /// <summary>
    /// Marks PLAYING, stops the running routines and sound, fires the trigger, then restarts
    /// MoveAnim for the current resultIndex.
    /// </summary>
    private void PlayStepTrigger(string trigger)
    {
        playbackState = AnimationPhase.PLAYING;

        if (playCoroutine != null)
        {
            StopCoroutine(playCoroutine);
        }

        if (finishCoroutine != null)
        {
            StopCoroutine(finishCoroutine);
        }

        SoundManager.StopAllSE(false, 3f);
        m_GachaResultAnimator.SetTrigger(trigger);

        // The old result routine is stopped before the field is reassigned; otherwise it would
        // keep running with no handle left to stop it.
        if (resultCoroutine != null)
        {
            StopCoroutine(resultCoroutine);
        }
        resultCoroutine = MoveAnim(resultIndex);
        StartCoroutine(resultCoroutine);
    }

    /// <summary>
    /// Multi-draw counterpart of HandleTapAdvance: it advances from END (not END_TAP) after the
    /// first card and holds the touch guard during the skip fade.
    /// </summary>
    private void HandleTapSkipMulti()
    {
        if (resultIndex == 0)
        {
            if (playbackState == AnimationPhase.PLAYING)
            {
                if (isFadingOut)
                {
                    return;
                }
                isFadingOut = true;

                SoundManager.StopAllSE(false, 3f);
                SoundManager.StopAllVoice();

                if (playCoroutine != null)
                {
                    StopCoroutine(playCoroutine);
                }

                if (finishCoroutine != null)
                {
                    StopCoroutine(finishCoroutine);
                }

                //リザルト一枚目表示中はコマンドが効かないように
                ScreenManager.TouchGuardEnabled = true;

                m_FadeObject.FadeIn(0.5f, ResetAfterSkipFade);
            }
            else if (playbackState == AnimationPhase.END)
            {
                
                resultIndex += 1;
                // Example with 10 ids: END at index 0 moves to 1 and fires "multi"; later END taps
                // fire "multi_next" until index 10 finishes.
                if (resultIndex < gachaIds.Count)
                {
                    PlayStepTrigger(multiTrigger);
                }
            }
        }
        else if (playbackState == AnimationPhase.END)
        {
            resultIndex += 1;
            if (resultIndex < gachaIds.Count)
            {
                PlayStepTrigger(multiNextTrigger);
            }
            else
            {
                FinishResult();  
            }
        }
    }

    /// <summary>
    /// checkType 0 is true while the state is in its first pass (normalizedTime below 1); checkType
    /// 1 is true once it reaches 1. Example: at normalizedTime 0.4, type 0 gives true and type 1
    /// gives false; any other checkType gives false.
    /// </summary>
    private bool IsStateDone(int stateNameHashCode, int checkType = 0)
    {
        if (m_GachaResultAnimator != null)
        {
            var animStateInfo = m_GachaResultAnimator.GetCurrentAnimatorStateInfo(0);
            if (animStateInfo.fullPathHash == stateNameHashCode)
            {
                if (checkType == 0)
                {
                    if (animStateInfo.normalizedTime < 1.0f)
                    {
                        return true;
                    }
                }
                else if (checkType == 1 && animStateInfo.normalizedTime >= 1.0f)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Fade callback for the tap-skip paths; it records Idle_Result in targetStateHash rather than
    /// currentStateHash.
    /// </summary>
    private void ResetAfterSkipFade()
    {
        // アニメーションの再生到達地点をFade処理後に設置することで、アニメが再生された状態が見えないようにする目くらまし
        m_GachaResultAnimator.Play(idleResultHash);
        targetStateHash = idleResultHash;

        m_FadeObject.FadeOut(0.5f, () => {
            ScreenManager.TouchGuardEnabled = false;
        });
    }

    /// <summary>
    /// Multi draws are marked Unknown and single draws None; neither mode responds to
    /// OnAnimationSkip.
    /// </summary>
    private void StartUnknownModeFlow()
    {
        if (gachaIds.Count > 1)
        {
            resultMode = BattleMode.Unknown;
            resultCoroutine = MoveAnim(0);
            StartCoroutine(resultCoroutine);
        }
        else
        {
            resultMode = BattleMode.None;
            resultCoroutine = CreateSingleRoutine();
            StartCoroutine(resultCoroutine);
        }
    }

    /// <summary>
    /// Switches the common UI to the SkinShip menu kind and hides the header and footer.
    /// </summary>
    private void ShowSkinShipLayout()
    {
        CommonUI.Show(CommonUI.MenuKind.SkinShip);
        CommonUI.HideHeader();
        CommonUI.HideFooter();
    }

    /// <summary>
    /// Skipping stays disabled for this playback; routine 0 is used when it runs on its own,
    /// otherwise 1.
    /// </summary>
    private void StartSkinPlayback(bool isIndependentDirecting)
    {
        ScreenManager.TouchGuardEnabled = false;

        playbackState = AnimationPhase.PLAYING;

        canSkip = false;

        SoundManager.PauseMusic(false);
        SoundManager.PlayJingle(1u);

        if (isIndependentDirecting)
        {
            playCoroutine = CreatePlayRoutine(0);
        }
        else
        {
            playCoroutine = CreatePlayRoutine(1);
        }

        SoundManager.PlaySE(4294967267u, true);
    }

    /// <summary>
    /// Packs only the set results into the scene arguments; for example, a unionSelectIndex of -1
    /// is left out. It then plays SE 1020 and fades the screen out before GoToGachaResult.
    /// </summary>
    private void NavigateToGachaList()
    {
        NavigateState navigateState = new NavigateState();
        navigateState.SceneArgs = new Dictionary<string, object>();
        if (gachaResultList != null)
        {
            navigateState.SceneArgs.Add("gachaResultList", gachaResultList);
        }
        if (gachaListParam != null)
        {
            navigateState.SceneArgs.Add("gachaListParam", gachaListParam);
        }
        if (unionSelectIndex != noIndex)
        {
            navigateState.SceneArgs.Add("unionSelectIndex", unionSelectIndex);
        }
        SoundManager.PlaySE(1020u, false);
        ScreenManager.FadeOut(navigateState.GoToGachaResult);
    }

    /// <summary>
    /// The touch guard goes on first, so no tap can start another step while sound and all three
    /// routines are stopped before navigating.
    /// </summary>
    private void FinishResult()
    {
        ScreenManager.TouchGuardEnabled = true;
        SoundManager.StopAllSE(false, 3f);
        SoundManager.StopAllVoice();

        if (resultCoroutine != null)
        {
            StopCoroutine(resultCoroutine);
        }

        if (playCoroutine != null)
        {
            StopCoroutine(playCoroutine);
        }

        if (finishCoroutine != null)
        {
            StopCoroutine(finishCoroutine);
        }

        NavigateToGachaList();
    }

    /// <summary>
    /// Like CollectCrestIds, but it includes the first card (i starts at 0) and reads UnionId
    /// directly.
    /// </summary>
    private List<int> CollectAllCrestIds(List<int> list)
    {
        for (int i = 0; i < gachaIds.Count; i++)
        {
            CardData card = MasterDataTable<CardData>.GetRecord(gachaIds[i].ToString());
            if (card != null)
            {
                list.Add(card.CardRare);

                CharaRecord chara = MasterDataTable<CharaRecord>.GetRecord(card.CharaId.ToString());
                if(chara != null)
                {
                    crestIds.Add(chara.UnionId);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Story menu variant of the layout, again without header and footer.
    /// </summary>
    private void ShowStoryLayout()
    {
        CommonUI.Show(CommonUI.MenuKind.Story);
        CommonUI.HideHeader();
        CommonUI.HideFooter();
    }

    /// <summary>
    /// Like StartIdleResult, with delay 0.5.
    /// </summary>
    private void StartShortIdle()
    {
        playCoroutine = CreateIdleRoutine();
        StartCoroutine(playCoroutine);
        targetStateHash = multiResultHash;
        animationDelay = 0.5f;
    }

    /// <summary>
    /// Like StartIdleResult, with delay 425.
    /// </summary>
    private void StartDelayedIdle()
    {
        playCoroutine = CreateIdleRoutine();
        StartCoroutine(playCoroutine);
        targetStateHash = multiResultHash;
        animationDelay = 425f;
    }

    /// <summary>
    /// Single draw: reveals the first card.
    /// </summary>
    private IEnumerator CreateSingleRoutine()
    {
        // The iterator gets this instance as its owner and is returned unstarted;
        // StartPlaybackFlow and the other flow starters run it.
        GachaPlaybackIterator iterator = new GachaPlaybackIterator();
        iterator.Owner = this;
        return iterator;
    }

    /// <summary>
    /// Sound cues of the reveal; rarity 5 ends on the card's voice and the ultra wipe.
    /// </summary>
    private IEnumerator CreatePlayRoutine(int rare)
    {
        GachaRevealSequence iterator = new GachaRevealSequence();
        iterator.Owner = this;
        // The argument goes into ResultIndex; the starters pass 0, 1, 3 or 5.
        iterator.ResultIndex = rare;
        return iterator;
    }

    private IEnumerator CreateIdleRoutine()
    {
        // Built without an owner, unlike the other routine factories.
        return new IdleState();
    }

    /// <summary>
    /// Sets the stand, blur, name and crest images of slot index, with the crest of unionId.
    /// </summary>
    private IEnumerator CreateMultiRoutine(int index, uint unionId)
    {
        MultiRoutineState iterator = new MultiRoutineState();
        iterator.Owner = this;
        // Slot index and union id are copied into the iterator, whose field for the id is named
        // BushoId.
        iterator.Index = index;
        iterator.BushoId = unionId;
        return iterator;
    }
 }
