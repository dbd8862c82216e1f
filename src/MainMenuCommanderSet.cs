/*
 * Runs the main-menu character's speech. Init stores the screen data, reinstalls the story voice
 * bank and waits for its callback, loads the favorite character unless it is bath time, builds the
 * lines and switches the bath display. After the first OnClickChara, Update counts m_NextTime down
 * once per frame while no voice plays, the app has focus and no popup is open. When it drops below
 * zero, it calls OnClickChara itself. isPlayVoice, m_NextTime and m_WaitCoroutine are shared
 * between the frame loop, the voice callback and the hide coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenuCommanderSet : MonoBehaviour
{
    [SerializeField]
    private Text m_CommanderSeriflbl;

    [SerializeField]
    private Image m_CommanderSerifImage;

    [SerializeField]
    private Transform m_CharaRoot;

    private string[] m_DefaultSerif =
    {
        "休日だというのに、今朝は随分お早いお目覚めですね",
        "なにやら充実したお顔をなさっていますね",
        "一体どうなさったんです？"
    };

    [SerializeField]
    private GameObject m_LetterObj;

    private StoryChara m_StoryChara;
    private ulong m_CharaResouceKey;
    private bool m_IsFocus = true;
    private bool isPlayVoice;
    private EventScreenData m_DataMain;
    private List<CharaMessageData> charaMessages { get { return m_DataMain.CharaMessages; } }
    private string[] m_Serif;
    private const string USERNAME_REPLACE_PATTERN = "<主人公>";
    private static readonly float NEXT_SPEEK_TIME = 9000.0f;
    private bool m_IsPlayOK = false;
    private float m_NextTime = 0;
    private Coroutine m_WaitCoroutine;

    void OnApplicationFocus(bool focus)
    {
        m_IsFocus = focus;
    }

    void OnDestroy()
    {
        StopVoice();
    }

    void Update()
    {
        // なにかを押しているときは会話しない
        if (m_DataMain != null && isPlayVoice == false && m_IsFocus && m_IsPlayOK && PopupManager.OpenPopupCount <= 0)
        {
			// The count drops by one per frame, not by elapsed time, so 9000 is a frame count; at
			// 60 fps that is about 150 seconds between lines.
			m_NextTime -= 1;
            if (m_NextTime < 0)
            {
                OnClickChara();
            }
        }
    }

    private void HideTextWindow()
    {
        // The bubble is only hidden when no voice is playing, so a pending hide cannot cut off a
        // spoken line.
        if (!isPlayVoice)
        {
            m_CommanderSerifImage.gameObject.SetActive(false);
            if (m_StoryChara != null)
            {
                m_StoryChara.SetFaceEyeWink();
            }
        }
    }

    public YieldInstruction Init(EventScreenData mainMenuData, Action onFinish = null)
    {
        m_DataMain = mainMenuData;
        return StartCoroutine(InitCoroutine(onFinish));
    }

    IEnumerator InitCoroutine(Action onFinish)
    {
        HideTextWindow();

        bool isLipSyncOk = true;
        SoundManager.UninstallStoryVoice();
        SoundManager.InstallStoryVoice("ElnotecMV_00", () => isLipSyncOk = false);
        // The flag starts true and the install callback clears it, so the load continues only
        // after the voice bank is ready.
        yield return new WaitWhile(() => isLipSyncOk);

        // キャラクターの読み込み
        if (!m_DataMain.IsBathTime)
        {
            yield return StartCoroutine(SetCharaCoroutine(m_DataMain.FavoriteCharaId));
        }
        SetSerif();
        SetBathingChara(m_DataMain.IsBathTime);

        if (onFinish != null)
        {
            onFinish();
        }
    }

    IEnumerator SetCharaCoroutine(uint charaId)
    {
        bool isLipSyncOk = false;
        // An existing character is kept only if its name equals the requested id as a string;
        // otherwise it is destroyed and recreated.
        if (m_StoryChara != null && m_StoryChara.Chara_Name() != charaId.ToString())
        {
            Destroy(m_StoryChara.gameObject);
            m_StoryChara = null;
        }

        if (null == m_StoryChara)
        {
            isLipSyncOk = true;
            StoryChara.Create(charaId.ToString(), charaId, m_CharaRoot, (chara) =>
            {
                m_StoryChara = chara;
                isLipSyncOk = false;
            });
        }
        // If the character was reused, the flag stayed false and this wait ends at once.
        yield return new WaitWhile(() => isLipSyncOk);
        m_StoryChara.SetFaceEyeWink();
    }

    private void SetSerif()
    {
        if (TutorialManager.IsTutorialIncomplete == true)
        {
            return;
        }
        // The lines keep the same order as charaMessages, so an index picked in OnClickChara also
        // selects that message's form, face and voice. During the tutorial nothing is built,
        // m_Serif stays null and the default lines are used.
        m_Serif = new string[charaMessages.Count];
        for (var index = 0; index < charaMessages.Count; index++)
        {
            m_Serif[index] = GameDataHub.ReplaceToken(USERNAME_REPLACE_PATTERN, charaMessages[index].CharaMessage);
        }
    }
    public void OnClickChara()
    {
        if (TutorialManager.IsTutorialIncomplete == true)
        {
            return;
        }
        // Setting this enables the automatic countdown in Update, so the character starts speaking
        // on its own only after the first call here.
        m_IsPlayOK = true;
        var index = 0;
        m_CommanderSerifImage.gameObject.SetActive(true);
        if (!ArrayUtility.IsNullOrEmpty(m_Serif))
        {
            index = UnityEngine.Random.Range(0, m_Serif.Length);
            m_CommanderSeriflbl.text = m_Serif[index];
        }
        else
        {
            index = UnityEngine.Random.Range(0, m_DefaultSerif.Length);
            m_CommanderSeriflbl.text = m_DefaultSerif[index];
        }
        // This guards the index against charaMessages. For example, with one message and a default
        // line at index 2, the check is false, so no face or voice is applied.
        bool hasMessage = index < charaMessages.Count;
        if (m_StoryChara != null && hasMessage)
        {
            m_StoryChara.SetForm(charaMessages[index].Form, true);
            m_StoryChara.SetFace(charaMessages[index].Face);
            m_StoryChara.StartEyeWink();
        }

        // Stopping the earlier hide timer keeps it from closing the new line early.
        if (m_WaitCoroutine != null)
        {
            StopCoroutine(m_WaitCoroutine);
        }

        // 音声が登録されているとき
        if (hasMessage && !string.IsNullOrEmpty(charaMessages[index].VoiceFileName))
        {
            SoundManager.StopAllVoice();
            isPlayVoice = true;
            if(m_StoryChara!=null)
            {
				m_StoryChara.LipSynq();
            }
            // While the voice plays, Update does not count down. The callback restarts the
            // countdown and hides the bubble 0.5 seconds after the voice ends.
            SoundManager.PlayStoryVoice(charaMessages[index].VoiceFileName, () =>
            {
                isPlayVoice = false;
                if (m_StoryChara != null)
                {
                    m_StoryChara.StopLipSync();
                }
                m_WaitCoroutine = StartCoroutine(HideTextWindowCoroutine(0.5f));
                m_NextTime = NEXT_SPEEK_TIME;
            });
        }
        else
        {
            // A line without voice stays on screen for 8 seconds.
            m_WaitCoroutine = StartCoroutine(HideTextWindowCoroutine(8.0f));
            m_NextTime = NEXT_SPEEK_TIME;
        }
    }

    IEnumerator HideTextWindowCoroutine(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        HideTextWindow();
    }

    /// <summary>
    /// 入浴中は通常のキャラを非表示にして温泉宿のキャラを表示する
    /// </summary>
    /// <param name="isBathing"></param>
    private void SetBathingChara(bool isBathing)
    {
        // When bathing, no character is loaded in InitCoroutine, so the null checks on
        // m_StoryChara elsewhere cover this case.
        m_CharaRoot.gameObject.SetActive(!isBathing);
        m_LetterObj.SetActive(isBathing);
    }

    public void StopVoice()
    {
        // All voices are stopped only when CheckVoiceFileName returns false for this name.
        if (SoundManager.CheckVoiceFileName(string.Format("ElnotecBV_{0}", "00")) == false)
        {
            SoundManager.StopAllVoice();
        }
    }
}
