/*
 * Plays a story scenario as a list of named commands, one step at a time, driving the character,
 * background, effect, text, item and sound managers. Init loads the list and starts Run, which
 * sends each command name to this object's handler of the same name. A handler finishes either at
 * once or from a completion callback, and then calls CommandEnd with the counter value it saw;
 * only a matching value moves on through Next and NextRun. Text and item commands do not advance
 * themselves: Update or a tap moves past them once their display and any voice have ended. The
 * static properties expose menu state through the single instance set in Start.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public partial class StoryScenario : MonoBehaviour
{
    //======================================
    //private :: 定数
    //======================================

    private static readonly float DEF_WAIT_TIME = 0.7f;         // 次の行へいくまでのデフォルト待ち時間
    /// <summary>
    /// Used as m_NextWaitTime while speed-up is on; TouchSpeedUp switches between this and
    /// DEF_WAIT_TIME.
    /// </summary>
    private static readonly float SPEED_UP_TIME = 0.1f;         // 早送り再生時次の行へいくまでの待ち時間


    //======================================
    //private :: 変数
    //======================================

    [SerializeField]
    private StoryComChara m_ComChara;                               // 登場キャラ管理
    [SerializeField]
    private StoryComBack m_ComBack;                                 // 背景管理
    [SerializeField]
    private StoryComEffect m_ComEffect;                             // エフェクト管理
    [SerializeField]
    private StoryComText m_ComText;                                 // テキスト管理
    [SerializeField]
    private StoryComItem m_ComItem;                                 // アイテム演出管理
    [SerializeField]
    private StorySound m_ComSound;                                  // サウンド管理
    [SerializeField]
    private StoryMaster m_master;                                   // ストーリー情報マスター
    [SerializeField]
    private StoryMenu m_Menu;                                       // ストーリーメニュー

    [SerializeField]
    private GameObject m_tapArea;                                   // タップエリア
    [SerializeField]
    private GameObject m_EndObj;                                    // ストーリー終了演出用のオブジェクト
    [SerializeField]
    private Image m_FlashImage;                                     // フラッシュ用イメージ
    [SerializeField]
    private SepiaTone m_Sepia;                                      // セピア用クラス
    [SerializeField]
    private Text m_EndText;                                         // 終了テキスト
    [SerializeField]
    private UtilObjectMove m_EndTextMove;                           // 終了テキスト移動クラス


    /// <summary>
    /// Set in Start and read by the static members; isTextFull has no null check, so Start must run
    /// before Init.
    /// </summary>
    static private StoryScenario instance = null;
    private string m_scenario_Name;
    private System.Action<bool> m_callback;
    
    /// <summary>
    /// Holds the commands in play order. Init leaves it null when loading fails.
    /// </summary>
    private List<ScenarioEntry> m_scenario_list;	
    /// <summary>
    /// Index of the next entry to run. Run increments it before dispatch, so inside a handler it is
    /// the running entry's index plus one. It also serves as a ticket: CommandEnd advances only
    /// while it is unchanged.
    /// </summary>
    private int m_nowCommand_cnt;						
    /// <summary>
    /// Delay used by Next(true) before running the next command.
    /// </summary>
    private float m_NextWaitTime;

    // 表示アニメ中 および 音声の状態
    private TextState m_TextState;
    /// <summary>
    /// Must be End before auto mode advances and before the end object is shown in Update.
    /// </summary>
    private ScenarioPlayState m_VoiceState;

    // ストーリーで使う情報
    private StoryScene.StoryCategory m_StoryType;
    private uint m_StoryID;     //リトライなどでのクエストID
    private uint m_ScenarioPathID;  //フェスみたいに選択肢があって、ストーリーが変わる場合に使用

    /// <summary>
    /// Set on an accepted text-area tap and cleared by TextProc one second later. Taps arriving in
    /// between are ignored.
    /// </summary>
    private bool m_isTouchPeekTime;     // テキストボタンタッチから最低1秒
    private bool m_IsEndTextShow;       // 終了テキスト表示

	//======================================
	//public :: 関数
	//======================================
    
    void Start()
    {
        instance = this;
        // Starting at End lets auto mode advance past a text command that had no voice.
        m_VoiceState = ScenarioPlayState.End;
    }

    public void Init(string _scenario, System.Action<bool> _callback, StoryScene.StoryCategory _type ,uint _storyId , uint _id)
    {
        m_scenario_Name = _scenario;
        m_callback = _callback;
        m_NextWaitTime = DEF_WAIT_TIME;

        m_StoryType =_type;
        m_StoryID =_storyId;
        m_ScenarioPathID = _id;

        // Hides the text area and menu button while loading. isTextFull reaches through instance,
        // so this call depends on Start having run.
        isTextFull(false);
        // Paired with a SubCount on both exits of the Init coroutine, so the loading count stays
        // balanced on success and on failure.
        ScreenManager.LoadingScreen.AddCount();

        StartCoroutine(Init());
    }

    IEnumerator Init()
    {
        // フラッシュ作成
        bool end_flg = false;

        m_scenario_list = new List<ScenarioEntry>();
        // end_flg stays true until GetScenarioList calls back. If the callback runs synchronously,
        // the wait loop below never yields.
        end_flg = true;
        m_master.GetScenarioList(m_scenario_Name, (_list) => {

            m_scenario_list = _list;
            end_flg = false;
        
        });

        while (end_flg)
            yield return null;




        // A null list means loading failed. The caller is told false and no command runs.
        if (m_scenario_list == null)
        {
            m_callback(false);
            ScreenManager.LoadingScreen.SubCount();
            yield break;
        }

        
        m_nowCommand_cnt = 0;
        // Resources are prepared before the first command so that command finds them ready.
        yield return StartCoroutine(LoadResource());

        Run();
        
        ScreenManager.LoadingScreen.SubCount();


        ScreenManager.LoadingScreen.HideCanvas();
        ScreenManager.TouchGuardEnabled = true;
    }

    void Update()
    {
        // Next sets m_TextState to None, so this branch fires once per finished line rather than
        // every frame.
        if(m_Menu.IsAut && !IsOpenMenu && m_TextState == TextState.End && m_VoiceState == ScenarioPlayState.End)
        {
            Next(true);
            SoundManager.StopAllVoice();
            m_ComItem.OnTouchTextEnd();
            m_ComChara.EmotionHide();
        }
        
        //終了のアニメーションを行う。
        if( m_TextState == TextState.End && m_VoiceState == ScenarioPlayState.End && m_scenario_list.Count <= m_nowCommand_cnt)
        {
            m_EndObj.SetActive(true);
        }
    }

    /// <summary>
    ///  リソースの読み込み
    /// </summary>
    IEnumerator LoadResource()
    {
        yield return StartCoroutine(InitScenarioSequence());
    }

	//======================================
	//private :: メソッド
	//======================================

    /// <summary>
    /// 次のコマンドを実行する
    /// </summary>
    private void Run()
    {
        // Reached when the last command advances. ScenarioEnd then starts the closing fade.
        if (m_scenario_list.Count <= m_nowCommand_cnt)
        {
            ScenarioEnd();
            return;
        }

        ScenarioEntry data = m_scenario_list[m_nowCommand_cnt];
        m_nowCommand_cnt++;

        // Dispatch is by name, so each command name in the data must match a handler method on
        // this object. The Arguments object reaches the handler, which casts it to a dictionary.
        SendMessage(data.CommandName, data.Arguments);
    }

    /// <summary>
    /// 次の行へ飛ばす
    /// waitをするとき 
    /// true　→ m_NextWaitTime分の時間待つ
    /// false　→ m_NextWaitTime分の時間待たず実行
    /// </summary>
    /// <param name="wait">次の行に飛ぶまで時間待ちする</param>
    public void Next(bool wait = false)
    {
        m_TextState = TextState.None;
        // Even with no wait, the next command runs from a coroutine rather than by direct
        // recursion.
        StartCoroutine(NextRun(wait? m_NextWaitTime : 0));
    }
    
    IEnumerator NextRun(float _time)
    {
        yield return new WaitForSeconds(_time);
        Run();
    }

    IEnumerator WaitNextRun(float _waitTime)
    {
        // The counter is captured before waiting. If a skip or another advance moves it meanwhile,
        // CommandEnd ignores this call.
        int cmdCnt = m_nowCommand_cnt;
        yield return new WaitForSeconds(_waitTime);
        CommandEnd(cmdCnt);
    }

    void CommandEnd(int cmdCnt)
    {
        // Example: a handler for entry 4 holds ticket 5. If a skip sets the counter to Count, a
        // late callback with ticket 5 no longer matches and is dropped.
        if(cmdCnt == m_nowCommand_cnt)
        {
            Next();
        }
    }


    //======================================
    //コマンド
    //======================================

    //==== Text 操作系 ====

    void text(object obj)
    {
        var data = obj as Dictionary<string, object>;

        // The lip-sync result is passed to the text manager, and lip sync stops in the completion
        // callback. No CommandEnd is called here, so the line stays until auto mode or a tap moves
        // on.
        bool lip_flag = m_ComChara.StartLipSync();
        isTextFull(true);
        m_TextState = TextState.Play;
        m_ComText.Run(data, () => {
            m_TextState = TextState.End;
            m_ComChara.StopLipSync();
        }, lip_flag);
    }

    void text_config(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComText.SetConfigration(data);
        CommandEnd(m_nowCommand_cnt);
    }

    //==== Voice 操作系 ====
    void voice(object obj)
    {
        SoundManager.StopAllVoice();

        var data = obj as Dictionary<string, object>;
        var value = ParamReader.ReadOrDefault<string>(data, "storage", string.Empty);


        // The ticket is taken before any callback is registered.
        int cmdCnt = m_nowCommand_cnt;

        m_ComText.SetNextVoice(value , VoiceEnd);
        // VoiceEnd, given to the text manager as the finish callback, sets the state back to End,
        // which auto mode waits for.
        m_VoiceState = (ScenarioPlayState)((IsSpeedUp)? 2:1);
       
        // The voice keeps playing while the scenario moves on. Only m_VoiceState tracks it.
        CommandEnd(cmdCnt);

    }

    void VoiceEnd()
    {
        m_VoiceState = ScenarioPlayState.End;
    }

    //==== Sound Effect操作系 ====
    void play_bgm(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComSound.PlayBGM(data);
        CommandEnd(m_nowCommand_cnt);
    }
    void play_se(object obj)
    {
        var data = obj as Dictionary<string, object>;
        int cmdCnt = m_nowCommand_cnt;

        // During speed-up the sound effect is skipped entirely and the command advances at once.
        // Otherwise it advances when the effect finishes.
        if(!IsSpeedUp)
            m_ComSound.PlaySE(data, () => {

                CommandEnd(cmdCnt);
            });
        else
            CommandEnd(cmdCnt);
    }

    void stop_se(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComSound.StopSE(data); CommandEnd(m_nowCommand_cnt);

    }


    //==== キャラ名・キャラ操作系 ====
    void set_names(object obj)
    {
        var data = obj as Dictionary<string, object>;
        var name = ParamReader.ReadOrDefault<string>(data, "name", string.Empty);
        var chara = ParamReader.ReadOrDefault<string>(data, "chara", string.Empty);

        m_ComText.SetName(name);
        m_ComChara.SetSpeakChara(chara);


        CommandEnd(m_nowCommand_cnt);
    }
    /// <summary>
    /// Placeholder commands like this one do nothing and advance immediately.
    /// </summary>
    void chara_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }
    void chara_show(object obj)
    {
        var data = obj as Dictionary<string, object>;

        int cmdCnt = m_nowCommand_cnt;
        // Advances only after the show animation reports completion, using the ticket captured
        // above.
        m_ComChara.Show(data, () => 
        {
            CommandEnd(cmdCnt);
        });
    }
    void chara_hide(object obj)
    {
        var data = obj as Dictionary<string, object>;

        int cmdCnt = m_nowCommand_cnt;
        m_ComChara.Hide(data, () => 
        { 
			CommandEnd(cmdCnt); 
		});
    }
    void chara_form(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComChara.ChangeForm(data);
        CommandEnd(m_nowCommand_cnt);
    }
    void chara_face(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComChara.ChangeFece(data);
        CommandEnd(m_nowCommand_cnt);
    }

    void emotion_show(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComChara.EmotionShow(data);
        CommandEnd(m_nowCommand_cnt);
    }


    //==== 背景操作系 ====
    void bg_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }
    void bg_show(object obj)
    {
        var data = obj as Dictionary<string, object>;

        int cmdCnt = m_nowCommand_cnt;

        // The second callback lets the background manager turn the tap area on or off while its
        // transition runs.
        m_ComBack.Show(data, () => 
		{ 
			CommandEnd(cmdCnt); 
		}, (_flag) =>
        {
            SetTapAreaActive(_flag);
        });
    }



    //==== CG操作系 ====
    void cg_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }



    //==== アイテム演出操作系 ====
    void item_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }
    void item_show(object obj)
    {
        var data = obj as Dictionary<string, object>;

        // Like text, an item display holds the scenario until auto mode or a tap advances it once
        // the item reports its end.
        m_TextState = TextState.Play;

        m_ComItem.Show(data, () =>
        {
            m_TextState = TextState.End;
        });
    }
    void item_hide(object obj)
    {
        m_ComItem.Hide(true);
        CommandEnd(m_nowCommand_cnt);
    }


    //==== 演出系 ====
    void shake(object obj)
    {
        var data = obj as Dictionary<string, object>;
        float x = ParamReader.ReadOrDefault<float>(data, "x", 0f);
        float y = ParamReader.ReadOrDefault<float>(data, "y", 0f);
        float time = ParamReader.ReadOrDefault<float>(data, "time", 0f);
        string chara = ParamReader.ReadOrDefault<string>(data, "chara", string.Empty);
        bool bg = ParamReader.ReadOrDefault<bool>(data, "bg", false);
        bool item = ParamReader.ReadOrDefault<bool>(data, "item", false);
        bool baloon = ParamReader.ReadOrDefault<bool>(data, "baloon", false);
        bool is_wait = ParamReader.ReadOrDefault<bool>(data, "wait", true);

        // With no target named, every target shakes: all characters, background, item and text
        // balloon.
        if(chara == string.Empty && !bg && !item && !baloon)
        {
            chara = "All";
            bg = item = baloon = true;
        }

        // All durations are scaled by PlaySpeed, so speed-up shortens them by
        // LayoutConstants.DefaultRatio.
        time *= PlaySpeed;
        
        if(!string.IsNullOrEmpty(chara))
        {
            m_ComChara.Shake(chara, x, y, time);
        }
        if(bg)
        {
            m_ComBack.Shake(x, y, time);
        }
        if(item)
        {
            
        }
        if(baloon)
        {
            m_ComText.Shake(x, y, time);
            m_Menu.Shake(x, y, time);
        }

        // Example: time 0.5 at normal speed with wait true gives WaitNextRun(0.6). With wait false
        // it advances after zero seconds while the shake continues.
        StartCoroutine(WaitNextRun(is_wait? time + 0.1f : 0));
    }

    //== バイブレーションコマンド ==
    void vibration(object obj)
    {
        var data = obj as Dictionary<string, object>;
        float time = ParamReader.ReadOrDefault<float>(data, "time", 0f);

        time *= PlaySpeed;

        // The vibration runs on its own while the scenario advances immediately.
        StartCoroutine(VibrationLoop(time));
        CommandEnd(m_nowCommand_cnt);
    }

    /// <summary>
    /// Vibrates in 0.1-second steps and shortens the last step to the remainder. Example: 0.25
    /// gives waits of 0.1, 0.1 and 0.05, so three vibrations over 0.25 seconds. A time of zero or
    /// less does not vibrate.
    /// </summary>
    IEnumerator VibrationLoop(float _time)
    {
        float time = 0.1f;

        while (_time > 0)
        {
            _time -= time;

            if (_time < 0)
                time += _time;

            Handheld.Vibrate();

            yield return new WaitForSeconds(time);

        }
    }

    // フラッシュ
    void flash(object obj)
    {
        // Taps are blocked for the whole flash and turned back on at the end of FlashAnim.
        SetTapAreaActive(false);

        var data = obj as Dictionary<string, object>;
        Color col = ParamReader.ReadOrDefault<Color>(data, "color", Color.white);
        float inTime = ParamReader.ReadOrDefault<float>(data, "in_time", 0.5f);
        float outTime = ParamReader.ReadOrDefault<float>(data, "out_time", 0.5f);
        float waitTime = ParamReader.ReadOrDefault<float>(data, "wait", 1.0f);
        inTime *= PlaySpeed;
        outTime *= PlaySpeed;
        waitTime *= PlaySpeed;
        StartCoroutine(FlashAnim(inTime, outTime, waitTime, col));
    }

    IEnumerator FlashAnim(float _inTime, float _outTime, float _waitTime,Color _col)
    {
        // The first part of a coroutine runs inside StartCoroutine, so this captures the same
        // counter value the flash command saw.
        int cmdCnt = m_nowCommand_cnt;
        float time = 0;
        float objTime =  _inTime;
        
        while (time < objTime)
        {
            time += Time.deltaTime;

            if (time > objTime)
                time = objTime;

            // The first phase fades from clear to the flash colour over inTime. Clamping time to
            // objTime makes the last frame land exactly on the end colour.
            m_FlashImage.color = Color.Lerp(Color.clear, _col, time / objTime);

            yield return null;
        }
        // The colour holds at full strength for the scaled wait time before fading out.
        yield return new WaitForSeconds(_waitTime);

        time = 0;
        objTime = _outTime;

        while (time < objTime)
        {
            time += Time.deltaTime ;

            if (time > objTime)
                time = objTime;

            // The second phase goes from the flash colour back to clear over outTime.
            m_FlashImage.color = Color.Lerp(_col, Color.clear, time / objTime);

            yield return null;
        }
        // The scenario advances first. Then the tap area, menu button and text area are restored.
        CommandEnd(cmdCnt);
        SetTapAreaActive(true);
        m_Menu.MenuButtonSetActiev(true);
        m_ComText.TextAreaEnable(true);
    }


    // フェイドイン
    void fade_in(object obj)
    {
        var data = obj as Dictionary<string, object>;
        float time = ParamReader.ReadOrDefault<float>(data, "time", 0.5f);
        Color col = ParamReader.ReadOrDefault<Color>(data, "color", Color.black);


        time *= PlaySpeed;

        int cmdCnt = m_nowCommand_cnt;
        // Advances once the screen fade completes, with the duration scaled by PlaySpeed.
        ScreenManager.FadeIn(time, col, () =>
        {
            CommandEnd(cmdCnt);
        });
    }

    // フェイドアウト
    void fade_out(object obj)
    {
        // The tap area is turned off for the fade-out. This handler does not turn it back on.
        SetTapAreaActive(false);

        var data = obj as Dictionary<string, object>;
        float time = ParamReader.ReadOrDefault<float>(data, "time", 0.5f);
        Color col = ParamReader.ReadOrDefault<Color>(data, "color", Color.black);
        
        time *= PlaySpeed;

        int cmdCnt = m_nowCommand_cnt;
        ScreenManager.FadeOut(time, col, () => {

            CommandEnd(cmdCnt);
        });
    }

    //シーン切り替えし

    void scene_disc(object obj)
    {
        m_ComEffect.ShowDisc(obj as Dictionary<string, object>);
        int cmdCnt = m_nowCommand_cnt;
		CommandEnd(cmdCnt);
    }

    //フルスクリーンの切り替え
    void balloon_active(object obj)
    {
        var data = obj as Dictionary<string, object>;
        bool flag = ParamReader.ReadOrDefault<bool>(data, "active", true);

        isTextFull(flag);

        CommandEnd(m_nowCommand_cnt);
    }


    //待ち
    void wait(object obj)
    {
        var data = obj as Dictionary<string, object>;
        float time = ParamReader.ReadOrDefault<float>(data, "time", 0.5f);

        
        // Unlike the other timed commands, the wait time is not scaled by PlaySpeed.
        StartCoroutine(WaitNextRun(time));
    }

    //セピア開始
    void sepia_on(object obj)
    {
        m_Sepia.enabled = true;
        CommandEnd(m_nowCommand_cnt);
    }
    //セピア終了
    void sepia_off(object obj)
    {
        m_Sepia.enabled = false;
        CommandEnd(m_nowCommand_cnt);
    }


    //==== 静止画操作系 ====
    void still_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }

    //==== エフェクト操作系 ====
    void effect_show(object obj)
    {
        // The ticket is taken when the effect starts, so a callback that fires after the counter
        // has moved is dropped.
        int cmdCnt = m_nowCommand_cnt;
        m_ComEffect.ShowEffect(obj as Dictionary<string, object>, () => { CommandEnd(cmdCnt); });
    }
    void effect_hide(object obj)
    {
        m_ComEffect.HideEffect(obj as Dictionary<string, object>, () =>{ CommandEnd(m_nowCommand_cnt); });
    }

    //==== エフェクト操作系 ====
    void title_show(object obj)
    {
        // The text area and tap area stay hidden while the title effect plays and come back in its
        // completion callback.
        isTextFull(false);
        SetTapAreaActive(false);

        int cmdCnt = m_nowCommand_cnt;
        m_ComEffect.ShowTitleEfect(obj as Dictionary<string, object>, () =>
        {
            CommandEnd(cmdCnt);
            isTextFull(true);
            SetTapAreaActive(true);
        });
    }


    //==== 終了コマンド ====
    void end(object obj)
    {
        // The end text is read from this command's arguments. An empty name means no end text is
        // shown.
        SetEndText(obj);
        m_EndObj.SetActive(true);
        // ScenarioEnd hides m_EndObj again before its fade.
        ScenarioEnd();
    }

    void SetEndText(object obj)
    {
        var data = obj as Dictionary<string, object>;
        string text = ParamReader.ReadOrDefault<string>(data, "name", string.Empty);

        m_EndText.text = text;
        m_IsEndTextShow = !string.IsNullOrEmpty(text);
    }




    /// <summary>
    /// ストーリー終了
    /// 
    /// true  → スキップ
    /// false → 自然に終了
    /// 
    /// trueの時だけ、ステージクリア演出をださない
    /// </summary>
    /// <param name="_skip"></param>
    public void ScenarioEnd(bool _skip = false)
    {
        // When the list ends with an end command, its text is read even on a skip, so StoryEndSet
        // gets the same end text either way.
        if (m_scenario_list.Count > 0 && m_scenario_list[m_scenario_list.Count - 1].CommandName == "end")
        {
            SetEndText(m_scenario_list[m_scenario_list.Count - 1].Arguments);
        }

         m_EndObj.SetActive(false);
        m_Menu.MessageHide(false);

         // The wrap-up coroutine starts only after the fade-out finishes. The render texture is
         // deleted right away without waiting.
         ScreenManager.FadeOut(() =>
         {
             StartCoroutine(ScenarioEndCoru());
         });


         RenderTextureCreate.DeleteRenderTexture();
    }
    
    IEnumerator ScenarioEndCoru()
    {
        // Waits one second, then unloads unused assets and runs a collection before handing
        // results to StoryScene.
        yield return new WaitForSeconds(1.0f);



        yield return Resources.UnloadUnusedAssets();
        System.GC.Collect();
        
        // Passes the category, story ID, path ID and end-text state collected through Init and
        // SetEndText.
        StoryScene.StoryEndSet(m_StoryType, m_StoryID, m_ScenarioPathID, m_IsEndTextShow, m_EndText.text, m_EndTextMove);
    }

    /// <summary>
    /// Tells each manager that the current text touch has ended.
    /// </summary>
    void EndCommand()
    {
        m_ComText.OnTouchTextEnd();
        m_ComChara.OnTouchTextEnd();
        m_ComBack.OnTouchTextEnd();
        m_ComItem.OnTouchTextEnd();
        m_ComSound.OnTouchTextEnd();
    }


    //====  メニュー・タップ時の挙動 ====
    public void OnTouchTextEria()
    {
        // In full-screen mode a tap only goes to the menu and does not advance the scenario.
        if (m_Menu.IsFull)
        {
            m_Menu.OnTouchTextEnd();
            return;
        }

        if (m_isTouchPeekTime || IsOpenMenu)
        {
            return;
        }

        m_Menu.OnTouchTextEnd();
        // The tap check and the one-second lockout start together. TextProc clears the lock.
        StartCoroutine(OnTouchCheckScenario());

        m_isTouchPeekTime = true;
        StartCoroutine(TextProc());
    }

    IEnumerator TextProc()
    {
        yield return new WaitForSeconds(1f);
        m_isTouchPeekTime = false;
    }


    public void TouchMenu()
    {
        m_ComChara.OnTouchMenu();
        m_ComBack.OnTouchTextEnd();
        // IsOpenMenu is read at call time: an open menu pauses voices, sound effects and effects,
        // and a closed one resumes them.
        if (IsOpenMenu)
        {
            SoundManager.PauseAllVoice();
            SoundManager.PauseAllSE();

            m_ComEffect.Pause();
        }
        else
        {
            SoundManager.ResumeAllVoice();
            SoundManager.ResumeAllSE();

            m_ComEffect.Resume();
        }
    }

    public void ToucnSkip()
    {
        // Moving the counter to Count cancels every pending CommandEnd ticket and meets Update's
        // end condition.
        m_nowCommand_cnt = m_scenario_list.Count;
        ScenarioEnd(true);
    }

    public void TouchSpeedUp()
    {
        if(m_Menu.IsSpeedUp)
        {
            m_NextWaitTime = SPEED_UP_TIME;
            SoundManager.StopAllVoice();
            // Stopping the voice and marking it ended keeps a running voice from holding back auto
            // mode during speed-up.
            VoiceEnd();
        }
        else
        {
            m_NextWaitTime = DEF_WAIT_TIME;
        }
    }

    public void TouchLogShow()
    {
        m_ComText.LogShow(true);
    }

    public void TouchLogHide()
    {
        m_ComText.LogShow(false);
    }

    public void TouchFull()
    {
        m_ComText.TextAreaEnable(!m_Menu.IsFull);
    }

    void SetTapAreaActive(bool _flag)
    {
        m_tapArea.SetActive(_flag);
    }

	public static void isTextFull(bool active)
	{
        // Both the text area and the menu button are shown only when requested and the menu is not
        // in full mode.
        instance.m_ComText.TextAreaEnable(!instance.m_Menu.IsFull && active);
        instance.m_Menu.MenuButtonSetActiev(!instance.m_Menu.IsFull && active);

	}

    //
    //  以下staticプロパティ
    //
	public static bool IsSpeedUp
	{
		get {
            // With no instance yet, these properties report false instead of failing.
            if (instance == null)
                return false;

			return instance.m_Menu.IsSpeedUp;
		}
	}

	public static bool IsAut
	{
		get {
            if (instance == null)
                return false;

			return instance.m_Menu.IsAut;
		}
	}

	public static float PlaySpeed
	{
		get {
			// Durations are multiplied by this value. At normal speed the factor is 1.
			return IsSpeedUp ? LayoutConstants.DefaultRatio : 1.0f;
		}
	}

    public static bool IsOpenMenu
    {
        get
        {
            if (instance==null) return false;
            return instance.m_Menu.IsOpen;
        }
    }

}
