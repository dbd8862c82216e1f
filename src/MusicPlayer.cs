/*
 * Plays one named cue from a cue sheet through the CriAtomSource on the same GameObject, with
 * optional looping and a callback for when playback ends. One of the setup methods (Initialize and
 * the others with its body) must run first, because Play and the length lookups find the ACB
 * through the cue sheet set there, and the play coroutine reads the stored Music's load state.
 * Play checks that the cue exists, stores the callback, then starts a coroutine that waits for the
 * bank before calling Play on the source. Update polls the source status each frame and fires the
 * callback once, after the requested playback reaches PlayEnd. The GameObject survives scene
 * loads, and a pending callback is also fired on destroy or on the explicit stop methods.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 音楽再生
/// </summary>
[RequireComponent(typeof(CriAtomSource))]
public class MusicPlayer : MonoBehaviour
{

    /* variables */
    private Music m_music = null;   // 音楽データ
    /// <summary>
    /// Cue name handed to the source's Play; Change and QueueCue overwrite it before restarting,
    /// and the getters below all return it.
    /// </summary>
    private string m_strName = string.Empty;   // イベント名
    /// <summary>
    /// Found in Awake; most methods below dereference it without a null check, while the status and
    /// loop getters return fixed values when it is null.
    /// </summary>
    private CriAtomSource m_kSource = null;   // 音源コンポーネント

    /* delegates */
    private SoundManager.VoiceCallback m_callback = null;   // 再生終了後に呼ばれるコールバック

    /* flag */
    private bool m_bRequire = false;    // 要求完了フラグ
    /// <summary>
    /// True only while a focus loss is what paused the source. This keeps focus return from
    /// resuming a pause made through Pause. The unnumbered m_bRequire above becomes true only once
    /// the coroutine has really started the cue.
    /// </summary>
    private bool m_bFocus = false;

    /// <summary>
    /// 登録
    /// </summary>
    public void Initialize(Music p_music, string p_strEvent, string p_strSheet, float p_fVolume = 1.0f)
    {
        this.m_music = p_music;
        this.m_strName = p_strEvent;
        // The component is fetched again here rather than relying on Awake, and the cue sheet
        // written onto it decides which ACB later lookups use.
        this.m_kSource = GetComponent<CriAtomSource>();
        this.m_kSource.cueSheet = p_strSheet;
        this.m_kSource.volume = p_fVolume;
    }
    
    /// <summary>
    /// 音楽ファイル登録
    /// </summary>
    /// <param name="music">再生する音楽</param>
    /// <param name="p_strEvent">再生するイベント</param>
    /// <param name="p_strSheet">音源ファイルシート</param>
    /// <param name="p_fVolume">ボリューム</param>
    public void AssignMusic(Music music, string p_strEvent, string p_strSheet, float p_fVolume = 1.0f)
    {
        // Same steps as Initialize: stores the music and cue name, then sets sheet and volume on
        // the source.
        this.m_music = music;
        this.m_strName = p_strEvent;
        this.m_kSource = GetComponent<CriAtomSource>();
        this.m_kSource.cueSheet = p_strSheet;
        this.m_kSource.volume = p_fVolume;
    }

    /// <summary>
    /// 音楽ファイル登録
    /// </summary>
    /// <param name="music">再生する音楽</param>
    /// <param name="p_strEvent">再生するイベント</param>
    /// <param name="p_strSheet">音源ファイルシート</param>
    /// <param name="p_fVolume">ボリューム</param>
    public void ConfigureSource(Music music, string p_strEvent, string p_strSheet, float p_fVolume = 1.0f)
    {
        // Same steps as Initialize.
        this.m_music = music;
        this.m_strName = p_strEvent;
        this.m_kSource = GetComponent<CriAtomSource>();
        this.m_kSource.cueSheet = p_strSheet;
        this.m_kSource.volume = p_fVolume;
    }
    
    /// <summary>
    /// 音楽ファイル登録
    /// </summary>
    /// <param name="music">再生する音楽</param>
    /// <param name="p_strEvent">再生するイベント</param>
    /// <param name="p_strSheet">音源ファイルシート</param>
    /// <param name="p_fVolume">ボリューム</param>
    public void AttachMusic(Music music, string p_strEvent, string p_strSheet, float p_fVolume = 1.0f)
    {
        // Same steps as Initialize.
        this.m_music = music;
        this.m_strName = p_strEvent;
        this.m_kSource = GetComponent<CriAtomSource>();
        this.m_kSource.cueSheet = p_strSheet;
        this.m_kSource.volume = p_fVolume;
    }

    /// <summary>
    /// 音楽ファイル登録
    /// </summary>
    /// <param name="music">再生する音楽</param>
    /// <param name="p_strEvent">再生するイベント</param>
    /// <param name="p_strSheet">音源ファイルシート</param>
    /// <param name="p_fVolume">ボリューム</param>
    public void SetupSource(Music music, string p_strEvent, string p_strSheet, float p_fVolume = 1.0f)
    {
        // Same steps as Initialize.
        this.m_music = music;
        this.m_strName = p_strEvent;
        this.m_kSource = GetComponent<CriAtomSource>();
        this.m_kSource.cueSheet = p_strSheet;
        this.m_kSource.volume = p_fVolume;
    }
    
    /// <summary>
    /// 再生するイベントを切り替えて再生
    /// </summary>
    /// <param name="p_strEvent">再生するイベント</param>
    /// <param name="p_bLoop">ループするか</param>
    public void Change(string p_strEvent, bool p_bLoop = false)
    {
        // Unlike Play, this skips the cue-existence check and leaves m_callback and m_bRequire as
        // they were, so a callback stored by an earlier Play stays armed for the new cue.
        m_kSource.Stop();
        m_strName = p_strEvent;
        StartCoroutine(WaitAndPlay(p_bLoop));
    }

    /// <summary>
    /// 再生するイベントを切り替えて再生
    /// </summary>
    /// <param name="p_strEvent">再生するイベント</param>
    /// <param name="p_bLoop">ループするか</param>
    public void QueueCue(string p_strEvent, bool p_bLoop = false)
    {
        // Same as Change, but goes through WaitAndPlayQueued, whose body matches WaitAndPlay.
        m_kSource.Stop();
        m_strName = p_strEvent;
        StartCoroutine(WaitAndPlayQueued(p_bLoop));
    }
    
    /// <summary>
    /// 初期化
    /// </summary>
    private void Awake()
    {
        // The player and its playing cue persist across scene loads until something destroys the
        // GameObject.
        DontDestroyOnLoad(gameObject);

        m_music = null;
        m_strName = string.Empty;
        m_kSource = null;
        m_callback = null;

        // RequireComponent guarantees a CriAtomSource exists on this GameObject when it is added.
        m_kSource = gameObject.GetComponent<CriAtomSource>();
    }
    
    /// <summary>
    /// 終了
    /// </summary>
    private void OnDestroy()
    {
        // Fires any stored callback so a waiting caller still hears about the end. When Play
        // destroys the object for a missing cue, it has already called its callback directly
        // without storing it.
        EndPlayback();
    }
    
    /// <summary>
    /// 毎フレーム
    /// </summary>
    private void Update()
    {
        // The m_bRequire test matters in the frames between Play and the coroutine starting the
        // cue. Play resets it to false, so a PlayEnd status left over from the previous cue cannot
        // fire the new callback early.
        if ((m_callback != null) && (m_kSource.status == CriAtomSource.Status.PlayEnd) && m_bRequire)
        {
            EndPlayback();
        }
    }
    
    /// <summary>
    /// フォーカス変更時の一時停止
    /// </summary>
    /// <param name="p_mode"></param>
    private void OnApplicationFocus(bool p_mode)
    {
        // Pause(!p_mode) is Pause(true) here. If the source was already paused, for example
        // through Pause(), m_bFocus stays false and regaining focus leaves it paused.
        if (!p_mode && !m_kSource.IsPaused())
        {
            m_bFocus = true;
            m_kSource.Pause(!p_mode);
        }
        else
        {
            // Only undoes a pause that the focus loss itself made, then clears the mark.
            if (p_mode && m_bFocus)
            {
                m_kSource.Pause(!p_mode);
                m_bFocus = false;
            }
        }
    }

    /// <summary>
    /// エディタで使用するステータスの強制取得
    /// </summary>
    public CriAtomSource.Status PlaybackStatus {
        get {
            // With no source the status reads as Stop.
            if( null == m_kSource )
            {
                return CriAtomSource.Status.Stop;
            }

            return m_kSource.status;
        }
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void StopAndRunCallback()
    {
        // Acts only in the Playing state. After stopping the source, it runs the stored callback
        // once through EndPlaybackAfterStop.
        if(CriAtomSource.Status.Playing == m_kSource.status)
        {
            m_kSource.Stop();
            EndPlaybackAfterStop();
        }
    }

    /// <summary>
    /// 再生する音楽のセットを取得
    /// </summary>
    public string CueName {
        get{
            return m_strName;
        }
    }

    /// <summary>
    /// 再生する音楽のセットを取得
    /// </summary>
    public string FetchCueName()
    {
        return m_strName;
    }

    /// <summary>
    /// 再生する音楽のセットを取得
    /// </summary>
    public string GetCueName()
    {
        return m_strName;
    }

    /// <summary>
    /// 再生する音楽のセットを取得
    /// </summary>
    public string ReadCueName()
    {
        return m_strName;
    }

    /// <summary>
    /// 再生する音楽のセットを取得
    /// </summary>
    public string LoadCueName()
    {
        return m_strName;
    }

    /// <summary>
    /// ループ情報を強制取得
    /// </summary>
    public bool IsLoopingOrMissing()
    {
        // Reports true when there is no source, whereas GetLoopFlag, CheckLoopFlag and Looping
        // report false in that case.
        if (null == m_kSource)
        {
            return true;
        }

        return m_kSource.loop;
    }
    
    /// <summary>
    /// ループ情報を強制取得
    /// </summary>
    public bool GetLoopFlag()
    {
        if (null == m_kSource)
        {
            return false;
        }

        return m_kSource.loop;
    }
    
    /// <summary>
    /// ループ情報を強制取得
    /// </summary>
    public bool CheckLoopFlag()
    {
        if (null == m_kSource)
        {
            return false;
        }

        return m_kSource.loop;
    }

    /// <summary>
    /// ループ設定
    /// </summary>
    public void SetLooping(bool p_bLoop)
    {
        // Unlike the getters, this has no null check on the source.
        m_kSource.loop = p_bLoop;
    }
    
    /// <summary>
    /// ループ設定
    /// </summary>
    public bool Looping
    {
        get
        { 
            if( null == m_kSource )
            {
                return false;
            }

            return m_kSource.loop;
        }
        set
        {
            m_kSource.loop = value;
        }
    }

    /// <summary>
    /// ステータスを強制取得
    /// </summary>
    public CriAtomSource.Status GetFallbackStatus()
    {
        // With no source this reports Prep, while GetStatus and PlaybackStatus report Stop.
        if (null == m_kSource)
        {
            return CriAtomSource.Status.Prep;
        }

        return m_kSource.status;
    }
        
    /// <summary>
    /// ステータスを強制取得
    /// </summary>
    public CriAtomSource.Status GetStatus()
    {
        if (null == m_kSource)
        {
            return CriAtomSource.Status.Stop;
        }

        return m_kSource.status;
    }
    
    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="p_bLoop"></param>
    public void StartPlayback(bool p_bLoop)
    {
        // No callback is passed, so Update never fires anything for this playback. A missing cue
        // still destroys the GameObject.
        Play(p_bLoop);
    }
    
    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="p_bLoop"></param>
    public void PlayImmediate(bool p_bLoop)
    {
        Play(p_bLoop);
    }
    
    /// <summary>
    /// 再開
    /// </summary>
    public void Resume()
    {
        // Unpauses only when the source status reads Playing. ResumeIfPaused tests IsPaused
        // instead.
        if (CriAtomSource.Status.Playing == m_kSource.status)
        {
            m_kSource.Pause(false);
        }
    }

    /// <summary>
    /// 再開
    /// </summary>
    public void ResumeIfPaused()
    {
        if (m_kSource.IsPaused())
        {
            m_kSource.Pause(false);
        }
    }
    
    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        // Stops only from the Playing state, then fires and clears the stored callback.
        if (CriAtomSource.Status.Playing == m_kSource.status)
        {
            m_kSource.Stop();
            EndPlayback();
        }
    }
    
    /// <summary>
    /// 停止
    /// </summary>
    public void StopIfPaused()
    {
        // Same condition and steps as Stop.
        if (CriAtomSource.Status.Playing == m_kSource.status)
        {
            m_kSource.Stop();
            EndPlayback();
        }
    }
    
    /// <summary>
    /// 停止
    /// </summary>
    public void StopIfPlaying()
    {
        // Acts only once the cue has reached PlayEnd. It fires the callback whether or not
        // m_bRequire is set, unlike Update.
        if (CriAtomSource.Status.PlayEnd == m_kSource.status)
        {
            m_kSource.Stop();
            EndPlayback();
        }
    }
    
    /// <summary>
    /// 停止
    /// </summary>
    public void HandleErrorStatus()
    {
        // Stops and fires the callback only when the source reports Error.
        if (CriAtomSource.Status.Error == m_kSource.status)
        {
            m_kSource.Stop();
            EndPlayback();
        }
    }
    
    /// <summary>
    /// ポーズ
    /// </summary>
    public void Pause()
    {
        // This pause does not set m_bFocus, so a later focus return will not resume it.
        if (CriAtomSource.Status.Playing == m_kSource.status)
        {
            m_kSource.Pause(true);
        }
    }
    
    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="p_bLoop"></param>
    private IEnumerator WaitAndPlay(bool p_bLoop)
    {
        // Each yield waits one frame, for as long as the bank state equals Set. m_music must have
        // been assigned by a setup method.
        while (m_music.LoadState == Music.BankLoadState.Set)
        {
            yield return null;
        }

        // Loop is set before Play so the new voice takes it. m_bRequire is raised only after Play,
        // so Update's PlayEnd check applies to this cue.
        m_kSource.loop = p_bLoop;
        m_kSource.Play(m_strName);
        m_bRequire = true;
    }
    
    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="p_bLoop"></param>
    private IEnumerator WaitAndPlayQueued(bool p_bLoop)
    {
        // Same wait and start sequence as WaitAndPlay.
        while (m_music.LoadState == Music.BankLoadState.Set)
        {
            yield return null;
        }

        m_kSource.loop = p_bLoop;
        m_kSource.Play(m_strName);
        m_bRequire = true;
    }
    
    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="p_bLoop"></param>
    public void Play(bool p_bLoop)
    {
        // Without a callback, the end of playback triggers nothing.
        Play(p_bLoop, null);
    }

    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="p_bLoop"></param>
    /// <param name="p_callback">再生が終了した時に呼ばれるコールバック関数</param>
    public void Play(bool p_bLoop, SoundManager.VoiceCallback p_callback)
    {
        // If the sheet's ACB is not loaded or lacks the cue name, the callback runs at once and
        // the GameObject is destroyed, so the player cannot be reused on that path.
        CriAtomExAcb kAcb = CriAtom.GetAcb(m_kSource.cueSheet);
        if ((null == kAcb) || (false == kAcb.Exists(m_strName)))
        {
            if (null != p_callback)
            {
                p_callback();
            }

            Destroy(gameObject);
            return;
        }

        // Reset before the coroutine starts, so a stale PlayEnd status cannot end this playback
        // early (see Update).
        m_bRequire = false;
        // Replaces any earlier stored callback without calling it.
        m_callback = p_callback;

        StartCoroutine(WaitAndPlay(p_bLoop));
    }

    /// <summary>
    /// 再生終了時の処理
    /// </summary>
    private void EndPlayback()
    {
        // The callback is cleared after it runs, so each stored callback fires at most once across
        // Update, Stop, OnDestroy and the other stop methods.
        if (null != m_callback)
        {
            m_callback();
            m_callback = null;
        }
    }
    
    /// <summary>
    /// 再生終了時の処理
    /// </summary>
    private void EndPlaybackAfterStop()
    {
        // Same behaviour as EndPlayback; used by StopAndRunCallback.
        if (null != m_callback)
        {
            m_callback();
            m_callback = null;
        }
    }
    
    /// <summary>
    /// 再生音量
    /// </summary>
    /// <param name="p_fVolume"></param>
    public void SetVolume(float p_fVolume)
    {
        // Writes straight to the source with no null check; ApplyVolume does the same.
        m_kSource.volume = p_fVolume;
    }

    /// <summary>
    /// 再生音量
    /// </summary>
    /// <param name="p_fVolume"></param>
    public void ApplyVolume(float p_fVolume)
    {
        m_kSource.volume = p_fVolume;
    }

    /// <summary>
    /// 再生ピッチ
    /// </summary>
    /// <param name="p_fPitch"></param>
    public void Pitch(float p_fPitch)
    {
        // Writes straight to the source; ApplyPitch, SetPitchValue, ChangePitch and UpdatePitch
        // have the same body.
        m_kSource.pitch = p_fPitch;
    }

    /// <summary>
    /// 再生ピッチ
    /// </summary>
    /// <param name="p_fPitch"></param>
    public void ApplyPitch(float p_fPitch)
    {
        m_kSource.pitch = p_fPitch;
    }
    
    /// <summary>
    /// 再生ピッチ
    /// </summary>
    /// <param name="p_fPitch"></param>
    public void SetPitchValue(float p_fPitch)
    {
        m_kSource.pitch = p_fPitch;
    }
    
    /// <summary>
    /// 再生ピッチ
    /// </summary>
    /// <param name="p_fPitch"></param>
    public void ChangePitch(float p_fPitch)
    {
        m_kSource.pitch = p_fPitch;
    }
    
    /// <summary>
    /// 再生ピッチ
    /// </summary>
    /// <param name="p_fPitch"></param>
    public void UpdatePitch(float p_fPitch)
    {
        m_kSource.pitch = p_fPitch;
    }

    /// <summary>
    /// プライオリティ
    /// </summary>
    /// <param name="p_nPriority"></param>
    public void ApplyPriority( int p_nPriority )
    {
        // Sets priority on the source's underlying CriAtomExPlayer, so it affects voices started
        // after this call.
        m_kSource.player.SetVoicePriority( p_nPriority );
    }

    /// <summary>
    /// プライオリティ
    /// </summary>
    /// <param name="p_nPriority"></param>
    public void SetPriority( int p_nPriority )
    {
        m_kSource.player.SetVoicePriority( p_nPriority );
    }

    /// <summary>
    /// 音楽の長さ取得
    /// </summary>
    /// <param name="p_strEvent"></param>
    public long Time( string p_strEvent, bool p_bForce = false )
    {
        // Looks up the given event in the current cue sheet's ACB, not m_strName, so any cue on
        // the sheet can be measured. Returns the cue info's length, or 0 when there is no source,
        // the ACB is not loaded or the cue is unknown.
        if( null != m_kSource )
        {
            // Acb情報取得
            CriAtomExAcb acb = CriAtom.GetAcb(m_kSource.cueSheet);

            // CueInfo取得
            CriAtomEx.CueInfo cueInfo;

            if ((null != acb) && acb.GetCueInfo(p_strEvent, out cueInfo))
            {
                return cueInfo.length;
            }
        }

        return 0;
    }

    /// <summary>
    /// 音楽の長さ取得
    /// </summary>
    /// <param name="p_strEvent"></param>
    public long GetCueLengthMs( string p_strEvent, bool p_bForce = false )
    {
        // Same lookup and fallback to 0 as Time.
        if( null != m_kSource )
        {
            // Acb情報取得
            CriAtomExAcb acb = CriAtom.GetAcb(m_kSource.cueSheet);

            // CueInfo取得
            CriAtomEx.CueInfo cueInfo;

            if ((null != acb) && acb.GetCueInfo(p_strEvent, out cueInfo))
            {
                return cueInfo.length;
            }
        }

        return 0;
    }

    /// <summary>
    /// 音楽の長さ取得
    /// </summary>
    /// <param name="p_strEvent"></param>
    public long GetCueDuration( string p_strEvent, bool p_bForce = false )
    {
        // Same lookup and fallback to 0 as Time.
        if( null != m_kSource )
        {
            // Acb情報取得
            CriAtomExAcb acb = CriAtom.GetAcb(m_kSource.cueSheet);

            // CueInfo取得
            CriAtomEx.CueInfo cueInfo;

            if ((null != acb) && acb.GetCueInfo(p_strEvent, out cueInfo))
            {
                return cueInfo.length;
            }
        }

        return 0;
    }

    /// <summary>
    /// 音楽の長さ取得
    /// </summary>
    /// <param name="p_strEvent"></param>
    public long GetCueLength( string p_strEvent, bool p_bForce = false )
    {
        // Same lookup and fallback to 0 as Time.
        if( null != m_kSource )
        {
            // Acb情報取得
            CriAtomExAcb acb = CriAtom.GetAcb(m_kSource.cueSheet);

            // CueInfo取得
            CriAtomEx.CueInfo cueInfo;

            if ((null != acb) && acb.GetCueInfo(p_strEvent, out cueInfo))
            {
                return cueInfo.length;
            }
        }

        return 0;
    }
}
