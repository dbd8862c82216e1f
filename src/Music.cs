/*
 * Manages the game's audio through the CRI Atom library. A persistent component loads a cue sheet,
 * optionally from a CPK archive through a binder in a coroutine. It then plays one BGM track, with
 * a second player used for crossfades, and any number of SE and voice players, each stored under a
 * rising counter key in its own dictionary. Update drives every time-based fade by adding
 * Time.deltaTime to shared timers, and LateUpdate removes finished non-looping SE and voice
 * players. Install's coroutine must finish before cues are queried. Uninstall, also run from
 * OnDestroy, destroys all players, releases the archive and cue sheet, and resets state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Music : MonoBehaviour
{
    public delegate void PlaybackCallback();

    /// <summary>
    /// Archive loading progress: None when no CPK is used, Set once Install chooses a CPK, and End
    /// after the bind coroutine finishes, whether or not the bind succeeded.
    /// </summary>
    public enum BankLoadState
    {
        None,
        Set,
        End,
    }

    /// <summary>
    /// Fixed duration in seconds of the fade-out that StopBGM(true) starts.
    /// </summary>
    readonly float CROSSFADE_LOWEST_TIME = 3.0f;
    
    /// <summary>
    /// CRI初期化時に使用する各ファイル名。空文字だった場合、使用しない想定
    /// </summary>
    string CueSheetFileName = string.Empty;
    string AcfFileName = string.Empty;
    string AcbFilePath = string.Empty;
    string AwbFilePath = string.Empty;
    string CpkFilePath = string.Empty;

    /// <summary>
    /// 再生キュー情報保持変数
    /// </summary>
    Dictionary<uint, MusicPlayer> PlayerDictionary_SE;
    /// <summary>
    /// Last key handed out by PlaySE. It is incremented before use, so the first key is 1 and 0
    /// stays free to mean "not played".
    /// </summary>
    uint PlayerDictionaryCount_SE;
    Dictionary<uint, MusicPlayer> PlayerDictionary_Voice;
    uint PlayerDictionaryCount_Voice;
    /// <summary>
    /// Active BGM player. During a crossfade it rises while _SubBgm, holding the previous track,
    /// falls and is destroyed when the crossfade completes.
    /// </summary>
    MusicPlayer _PlayBgm;
    MusicPlayer _SubBgm;

    /// <summary>
    /// BGM再生時に使用する情報のキャッシュ変数
    /// </summary>
    float BGMVolume;
    /// <summary>
    /// Cached levels that the fades scale from. The setters store them, and ResetParameter fills
    /// them from the session-based getters.
    /// </summary>
    float SEVolume;
    float VoiceVolumeCache;

    //Musicデータの状態取得
    Music.BankLoadState CPKType = BankLoadState.None;

    //Musicデータ保持変数
    CriFsBinder binder;
    /// <summary>
    /// Id of a successful CPK bind, released in Uninstall. It is left at 0, with a null binder,
    /// when the bind fails.
    /// </summary>
    uint bindId;

    /// <summary>
    /// crossFadeTime is the length in seconds of the running BGM fade, LinerFadeTime the seconds
    /// elapsed in it, and crossFadeDeltaTime the delay before the new track starts rising in a
    /// crossfade.
    /// </summary>
    bool isCross;
    float crossFadeTime;
    float LinerFadeTime;
    float crossFadeDeltaTime;
    /// <summary>
    /// Fade-out that ends by stopping and destroying the BGM player, unlike CurrentIsFadeOut, which
    /// only lowers the volume to zero and keeps the track playing.
    /// </summary>
    bool CurrentIsMusicFadeOut;

    /// <summary>
    /// SE fade-out state: FadeOutAllSEStartTime is elapsed seconds and FadeOutAllSETime is total
    /// seconds, applied to every player in fadeOutSePlayers.
    /// </summary>
    bool StopAllSEIsFadeOut;
    float FadeOutAllSEStartTime;
    float FadeOutAllSETime;

    bool CurrentIsFadeOut;
    bool CurrentIsFadeIn;

    CriAtomExAcb audio_cue_bank;

    /// <summary>
    /// Players here have already been removed from PlayerDictionary_SE, so LateUpdate and the
    /// SeVolume setter no longer reach them; ValueInitForStopAllSE destroys them.
    /// </summary>
    List<MusicPlayer> fadeOutSePlayers = new List<MusicPlayer>();
    /// <summary>
    /// Reused buffer for keys to drop, since a Dictionary cannot be changed while it is being
    /// enumerated.
    /// </summary>
    List<uint> removeKeys = new List<uint>();

    /// <summary>
    /// The getter recomputes from the user session instead of returning BGMVolume, so a value read
    /// back after a set may differ. PlayBGM uses this getter, while the fades use the cached
    /// BGMVolume.
    /// </summary>
    public float BgmVolume
    {
        get
        {
            return (float)GameDataHub.GetUserSession().Bitrate * ActivationHost.Tolerance;
        }
        set
        {
            BGMVolume = value;

            if (_PlayBgm != null)
            {
                _PlayBgm.SetVolume(BGMVolume);
            }
        }
    }

    /// <summary>
    /// ゲーム内の基準SE用環境設定値
    /// </summary>
    public float SeVolume
    {
        get
        {
            return (float)GameDataHub.GetUserSession().Score * ActivationHost.Tolerance;
        }
        set
        {
            SEVolume = value;
            
            // Applies the new level to every live SE at once; players already fading out are not
            // touched.
            foreach (KeyValuePair<uint, MusicPlayer> pair in PlayerDictionary_SE)
            {
                pair.Value.SetVolume(SEVolume);
            }
        }
    }

    /// <summary>
    /// ボイス再生環境設定値
    /// </summary>
    public float VoiceVolume
    {
        get
        {
            return (float)GameDataHub.GetUserSession().Stars * ActivationHost.Tolerance;
        }
        set
        {
            VoiceVolumeCache = value;
            
            foreach (KeyValuePair<uint, MusicPlayer> pair in PlayerDictionary_Voice)
            {
                pair.Value.SetVolume(VoiceVolumeCache);
            }
        }
    }

    public Music.BankLoadState LoadState
    {
        get
        {
            return CPKType;
        }
    }

    /// <summary>
    /// Keeps the object across scene loads; ResetParameter creates the dictionaries so the other
    /// members can run before Install.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        ResetParameter();
    }

    /// <summary>
    /// Advances at most one of crossfade or stop-fade (the crossfade wins while both players
    /// exist), then at most one of volume fade-out or fade-in, then the SE fade. These BGM branches
    /// all advance the same LinerFadeTime.
    /// </summary>
    void Update()
    {
        //BGMクロスフェード
        if (isCross && _PlayBgm != null && _SubBgm != null)
        {
            // Once the elapsed time reaches crossFadeTime, CrossVolumeEnd restores full volume and
            // destroys the old track.
            LinerFadeTime += Time.deltaTime;

            if (LinerFadeTime >= crossFadeTime)
            {
                CrossVolumeEnd();
            }
            else
            {
                // Old track falls over [0, fadeSpan] and new track rises over [crossFadeDeltaTime,
                // crossFadeTime]. Example with crossFadeTime 3 and delay 1: fadeSpan is 2, and at
                // 1.5 s the old track is at 0.25 and the new one at 0.25 of BGMVolume.
                float fadeSpan = crossFadeTime - crossFadeDeltaTime;
                float subRate = LinerFadeTime < fadeSpan ? LinerFadeTime / fadeSpan : 1.0f;
                float subVolume = (1.0f - subRate) * BGMVolume;
                _SubBgm.SetVolume(subVolume);

                // Before the delay ends the new track stays silent; with a delay of 0 both ramps
                // span the whole crossFadeTime.
                float playRate = LinerFadeTime < crossFadeDeltaTime ? 0.0f : (LinerFadeTime - crossFadeDeltaTime) / fadeSpan;
                float playVolume = playRate > 1.0f ? BGMVolume : playRate * BGMVolume;
                _PlayBgm.SetVolume(playVolume);
            }
        }
        //BGM停止時のフェードアウト
        else if (CurrentIsMusicFadeOut && _PlayBgm != null)
        {
            // Linear drop to zero. With the 3 s stop fade, the volume is half of BGMVolume at 1.5
            // s; BgmFadeOutEnd then destroys the player.
            LinerFadeTime += Time.deltaTime;

            if (LinerFadeTime >= crossFadeTime)
            {
                BgmFadeOutEnd();
            }
            else
            {
                float rate = LinerFadeTime / crossFadeTime;
                float decrease = rate * BGMVolume;
                _PlayBgm.SetVolume(BGMVolume - decrease);
            }
        }

        //BGMボリュームのフェードアウト
        if (CurrentIsFadeOut && _PlayBgm != null)
        {
            // This check does not depend on the branch above, so it can run in the same frame as a
            // crossfade.
            LinerFadeTime += Time.deltaTime;

            if (LinerFadeTime >= crossFadeTime)
            {
                // The player keeps running at zero volume, so FadeInVolumeBGM or PlayBGM can bring
                // it back.
                _PlayBgm.SetVolume(0.0f);
                CurrentIsFadeOut = false;
            }
            else
            {
                float rate = LinerFadeTime / crossFadeTime;
                float decrease = rate * BGMVolume;
                _PlayBgm.SetVolume(BGMVolume - decrease);
            }
        }
        //BGMボリュームのフェードイン
        else if (CurrentIsFadeIn && _PlayBgm != null)
        {
            // Rises linearly from 0 to BGMVolume, whatever level the track had before.
            LinerFadeTime += Time.deltaTime;

            if (LinerFadeTime >= crossFadeTime)
            {
                _PlayBgm.SetVolume(BGMVolume);
                CurrentIsFadeIn = false;
            }
            else
            {
                float rate = LinerFadeTime / crossFadeTime;
                float increase = rate * BGMVolume;
                _PlayBgm.SetVolume(increase);
            }
        }

        //SEのフェードアウト
        if (StopAllSEIsFadeOut && fadeOutSePlayers != null && fadeOutSePlayers.Count > 0)
        {
            // The fade needs FadeOutAllSETime above zero; with 0 the first frame ends it at once.
            FadeOutAllSEStartTime += Time.deltaTime;

            // The elapsed time is checked inside the loop. Once it runs out, ValueInitForStopAllSE
            // stops and destroys every listed player and clears the flag on the first pass. The
            // loop then ends.
            for (int i = 0; i < fadeOutSePlayers.Count; i++)
            {
                if (FadeOutAllSEStartTime >= FadeOutAllSETime)
                {
                    ValueInitForStopAllSE();
                    break;
                }
                else
                {
                    // Example: with FadeOutAllSETime 2, after 0.5 s each player is at 0.75 of
                    // SEVolume.
                    float rate = FadeOutAllSEStartTime / FadeOutAllSETime;
                    float decrease = rate * SEVolume;
                    fadeOutSePlayers[i].SetVolume(SEVolume - decrease);
                }
            }
        }
    }

    /// <summary>
    /// Only players that report PlayEnd and are not looping are destroyed; looping players stay
    /// until they are stopped explicitly.
    /// </summary>
    void LateUpdate()
    {
        //再生終了したSEの後始末
        removeKeys.Clear();

        foreach (KeyValuePair<uint, MusicPlayer> pair in PlayerDictionary_SE)
        {
            if (pair.Value.PlaybackStatus == CriAtomSource.Status.PlayEnd && !pair.Value.Looping)
            {
                SoundPlayerDestroy(pair.Value);
                removeKeys.Add(pair.Key);
            }
        }

        for (int i = 0; i < removeKeys.Count; i++)
        {
            PlayerDictionary_SE.Remove(removeKeys[i]);
        }

        //再生終了したボイスの後始末
        removeKeys.Clear();

        foreach (KeyValuePair<uint, MusicPlayer> pair in PlayerDictionary_Voice)
        {
            if (pair.Value.PlaybackStatus == CriAtomSource.Status.PlayEnd && !pair.Value.Looping)
            {
                SoundPlayerDestroy(pair.Value);
                removeKeys.Add(pair.Key);
            }
        }

        for (int i = 0; i < removeKeys.Count; i++)
        {
            PlayerDictionary_Voice.Remove(removeKeys[i]);
        }
    }

    /// <summary>
    /// Unknown keys, including 0 from a rejected PlaySE, do nothing.
    /// </summary>
    public void StopSEDirect(uint SeKey)
    {
        if (PlayerDictionary_SE.ContainsKey(SeKey))
        {
            PlayerDictionary_SE[SeKey].Stop();
            SoundPlayerDestroy(PlayerDictionary_SE[SeKey]);

            PlayerDictionary_SE.Remove(SeKey);
        }
    }

    /// <summary>
    /// 指定SEのピッチ指定を行う
    /// </summary>
    /// <param name="SeKey">SeKey.</param>
    /// <param name="Volume">Volume.</param>
    public void PitchSEDirect(uint SeKey, float Volume)
    {
        // The argument named Volume is passed unchanged to Pitch.
        if (PlayerDictionary_SE.ContainsKey(SeKey))
        {
            PlayerDictionary_SE[SeKey].Pitch(Volume);
        }
    }
    
    /// <summary>
    /// With fade, any earlier SE fade is finished at once, and all live SE move to the fade list.
    /// The dictionary is replaced, so keys handed out earlier no longer reach those players. The
    /// key counter is not reset.
    /// </summary>
    public void StopAllSE(bool useFadeOut = false, float fadeOutSecond = 3.0f)
    {
        if(useFadeOut)
        {
            ValueInitForStopAllSE();

            //全SE取得
            fadeOutSePlayers = new List<MusicPlayer>(PlayerDictionary_SE.Values);
            // New dictionary, so later PlaySE calls are tracked apart from the fading players.
            PlayerDictionary_SE = new Dictionary<uint, MusicPlayer>();

            //全SEを「止まらない状態」に設定
            for (int i = 0; i < fadeOutSePlayers.Count; ++i)
            {
                // Looping is cleared on these players before they fade out.
                fadeOutSePlayers[i].Looping = false;
            }

            //フェードアウトの準備開始
            FadeOutAllSETime = fadeOutSecond;
            StopAllSEIsFadeOut = true;
        }
        else
        {
            foreach (MusicPlayer player in PlayerDictionary_SE.Values)
            {
                player.Stop();
                SoundPlayerDestroy(player);
            }

            PlayerDictionary_SE = new Dictionary<uint, MusicPlayer>();
        }
    }

    /// <summary>
    /// Iterates a copy of the keys so entries can be removed in the loop.
    /// </summary>
    public void StopSEGroup(uint groupId, bool useFadeOut = false)
    {
        List<uint> el = new List<uint>(PlayerDictionary_SE.Keys);
        foreach (uint key in el)
        {
            MusicPlayer sound = PlayerDictionary_SE[key];
            // Matches cue names of the form "se_" plus the id padded to four digits; for example,
            // group 12 matches "se_0012".
            if (sound.CueName.Equals("se_" + groupId.ToString("0000")))
            {
                // Each match resets the fade list through ValueInitForStopAllSE, so earlier fading
                // players, including earlier matches from this loop, are stopped and destroyed at
                // once; only the last match fades, over 2 s.
                if (useFadeOut)
                {
                    ValueInitForStopAllSE();

                    fadeOutSePlayers.Clear();
                    fadeOutSePlayers.Add(sound);

                    FadeOutAllSETime = 2.0f;
                    StopAllSEIsFadeOut = true;
                }
                else
                {
                    sound.Stop();
                    SoundPlayerDestroy(sound);
                }

                PlayerDictionary_SE.Remove(key);
            }
        }
    }
    
    /// <summary>
    /// CRI導入
    /// </summary>
    /// <param name="cueSheetName">Cue sheet name.</param>
    /// <param name="directoryPath">Directory path.</param>
    /// <param name="acfFileName">Acf file name.</param>
    /// <param name="acbFileName">Acb file name.</param>
    /// <param name="awbFileName">Awb file name.</param>
    /// <param name="cpkFileName">Cpk file name.</param>
    /// <param name="callback">Callback.</param>
    public void Install(string cueSheetName, string directoryPath, string acfFileName, string acbFileName, string awbFileName, string cpkFileName = null, Action callback = null)
    {
        //ファイル名設定
        CueSheetFileName = cueSheetName;

        // A non-empty cpk name switches to archive loading. In that case the acb, awb and acf
        // names are used as given, and the files are looked up through the binder.
        if(string.IsNullOrEmpty(cpkFileName))
        {
            // Without a CPK, the acb and awb paths stay empty when their names are null or empty.
            if (!string.IsNullOrEmpty(acbFileName))
            {
                AcbFilePath = Path.Combine(directoryPath, acbFileName);
            }

            if (!string.IsNullOrEmpty(awbFileName))
            {
                AwbFilePath = Path.Combine(directoryPath, awbFileName);
            }

            // The acf name must not be null here, since Path.Combine throws on null.
            AcfFileName = Path.Combine(directoryPath, acfFileName);

            CPKType = BankLoadState.None;
        }
        else
        {
            CpkFilePath = Path.Combine(directoryPath, cpkFileName);
            AcbFilePath = acbFileName;
            AwbFilePath = awbFileName;
            AcfFileName = acfFileName;
            CPKType = BankLoadState.Set;
        }

        // Loading continues in a coroutine, so Install returns before the cue sheet is ready; the
        // callback reports readiness.
        StartCoroutine(Initialize(callback));
    }

    /// <summary>
    /// Binds the CPK first and waits for it; the ACF and cue sheet are registered only after the
    /// bind has finished.
    /// </summary>
    IEnumerator Initialize(Action callback)
    {
        CriFsBindRequest BindRequest = null;

        if (!string.IsNullOrEmpty(CpkFilePath))
        {
            binder = new CriFsBinder();
            BindRequest = CriFsUtility.BindCpk(binder, CpkFilePath);
            yield return BindRequest.WaitForDone(this);

            // On a failed bind the binder becomes null, so registration goes on with a null
            // binder.
            if (BindRequest.error == null)
            {
                bindId = BindRequest.bindId;
            }
            else
            {
                bindId = 0;
                binder = null;
            }

            CPKType = BankLoadState.End;
        }

        // The binder is passed here so that names given for CPK mode resolve inside the bound
        // archive.
        CriAtomEx.RegisterAcf(binder, AcfFileName);
        CriAtom.AddCueSheet(CueSheetFileName, AcbFilePath, AwbFilePath, binder);
        // IsCueExists and MusicTime query this bank; it stays null until this point.
        audio_cue_bank = CriAtom.GetAcb(CueSheetFileName);

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// ゲーム内のBGMを鳴らす
    /// </summary>
    /// <param name="Cuename"></param>
    /// <param name="isFade"></param>
    /// <param name="isAllReset"></param>
    public void PlayBGM(string Cuename, bool isFade = false, bool isAllReset = true, float BGMChangeTime = 3.0f, float OldBGMOldPosTime = 0.0f, bool change_type_change = false)
    {
        // Cancels any running volume fade so Update does not keep changing the track being
        // started.
        CurrentIsFadeOut = false;
        CurrentIsFadeIn = false;

        //現在再生中のBGMが無い場合
        if (_PlayBgm == null)
        {
	        // The first BGM starts right away at the session-based BgmVolume, with priority 100,
	        // above voice at 50 and SE at 0.
	        _PlayBgm = NewSoundPlayer(Cuename);
        	_PlayBgm.Initialize(this, Cuename, CueSheetFileName, BgmVolume);
            _PlayBgm.SetPriority(100);
            _PlayBgm.Play(true);
        }
        //リクエストされた名前がCueの名前と異なる場合BGMを切り替える
        else
        {
            // Cancels a pending stop fade-out, so the current player keeps playing.
            CurrentIsMusicFadeOut = false;

            if (!isFade)
            {
                // A different cue replaces the current one on the same player. Any sub player is
                // stopped but kept, so a later crossfade can reuse it.
                if (!_PlayBgm.CueName.Equals(Cuename))
                {
                    if (null != _SubBgm)
                    {
                        _SubBgm.Stop();
                    }

                    _PlayBgm.SetVolume(BgmVolume);
                    isCross = false;

                    _PlayBgm.Change(Cuename, true);
                }
                else
                {
                    _PlayBgm.SetVolume(BgmVolume);
                }
            }
            else
            {
				// A request for the cue already playing only restores the volume, unless
				// change_type_change forces a crossfade.
				if(_PlayBgm.CueName.Equals(Cuename) && !change_type_change)
				{
                    _PlayBgm.SetVolume(BgmVolume);
                    return;
                }

                // When isAllReset is false the players still swap, but Update does not ramp either
                // volume.
                isCross = isAllReset;
                crossFadeTime = BGMChangeTime;
                LinerFadeTime = 0.0f;
                crossFadeDeltaTime = OldBGMOldPosTime;
                
                //クロスフェード
                MusicPlayer temp = _PlayBgm;
                _PlayBgm = _SubBgm;
                _SubBgm = temp;

                // A new player starts at volume 0 so Update can raise it.
                if (_PlayBgm == null)
                {
                    _PlayBgm = NewSoundPlayer(Cuename);
                    _PlayBgm.Initialize(this, Cuename, CueSheetFileName, 0.0f);
                    _PlayBgm.SetPriority(100);
                    _PlayBgm.Play(true);
                }
                else
                {
                    _PlayBgm.Change(Cuename, true);
                }
            }
        }
    }

    /// <summary>
    /// Without fade, both players are destroyed and any crossfade is cancelled. With fade, only the
    /// main player is destroyed, after CROSSFADE_LOWEST_TIME, and a running crossfade finishes
    /// first.
    /// </summary>
    public void StopBGM(bool isFadeOut)
    {
        CurrentIsFadeOut = false;
        CurrentIsFadeIn = false;

        if (null != _PlayBgm)
        {
            if (isFadeOut)
            {
                CurrentIsMusicFadeOut = true;
                crossFadeTime = CROSSFADE_LOWEST_TIME;
                LinerFadeTime = 0.0f;
            }
            else
            {
                CurrentIsMusicFadeOut = false;
                
                _PlayBgm.Stop();
                SoundPlayerDestroy(_PlayBgm);

                _PlayBgm = null;

                SoundPlayerDestroy(_SubBgm);
                _SubBgm = null;
                isCross = false;
            }
        }
    }

    public void PauseBGM()
    {
        if (null != _PlayBgm)
        {
            _PlayBgm.Pause();
        }
    }

    public void ResumeBGM()
    {
        if (null != _PlayBgm)
        {
            _PlayBgm.Resume();
        }
    }

    /// <summary>
    /// Only the volume changes; the track keeps playing. With 0 seconds the first Update sets the
    /// volume to zero directly.
    /// </summary>
    public void FadeOutVolumeBGM(float spendSeconds)
    {
        crossFadeTime = spendSeconds;
        LinerFadeTime = 0;
        CurrentIsFadeOut = true;
        CurrentIsFadeIn = false;
    }

    public void FadeInVolumeBGM(float spendSeconds)
    {
        crossFadeTime = spendSeconds;
        LinerFadeTime = 0;
        CurrentIsFadeOut = false;
        CurrentIsFadeIn = true;
    }

    /// <summary>
    /// Leaves _SubBgm untouched.
    /// </summary>
    void BgmFadeOutEnd()
    {
        if (null != _PlayBgm)
        {
            _PlayBgm.SetVolume(0.0f);
            _PlayBgm.Stop();
            SoundPlayerDestroy(_PlayBgm);
        }

        CurrentIsMusicFadeOut = false;
        _PlayBgm = null;
    }

    /// <summary>
    /// Manual crossfade with raw levels not scaled by BGMVolume; for example, 0.25 puts the main
    /// track at 0.75 and the sub track at 0.25. Both players must exist.
    /// </summary>
    public void SetCrossVolume(float value)
    {
        if (value >= 1.0f)
        {
            CrossVolumeEnd();
        }
        else
        {
            _PlayBgm.SetVolume(1.0f - value);
            _SubBgm.SetVolume(value);
        }
    }

    /// <summary>
    /// Ends a crossfade: the main track returns to the cached full level and the sub player is
    /// destroyed.
    /// </summary>
    void CrossVolumeEnd()
    {
        _PlayBgm.SetVolume(BGMVolume);
        _SubBgm.SetVolume(0.0f);
        _SubBgm.Stop();
        SoundPlayerDestroy(_SubBgm);

        _SubBgm = null;
        isCross = false;
    }

    public void ResumeSE(uint SeKey)
    {
        if (PlayerDictionary_SE.ContainsKey(SeKey))
        {
            PlayerDictionary_SE[SeKey].Resume();
        }
    }

    public void PauseSE(uint SeKey)
    {
        if (PlayerDictionary_SE.ContainsKey(SeKey))
        {
            PlayerDictionary_SE[SeKey].Pause();
        }
    }

    public void ResumeAllSE()
    {
        foreach (MusicPlayer Player in PlayerDictionary_SE.Values)
        {
            Player.Resume();
        }
    }

    public void PauseAllSE()
    {
        foreach (MusicPlayer Player in PlayerDictionary_SE.Values)
        {
            Player.Pause();
        }
    }

    /// <summary>
    /// Uses the same "se_" plus four-digit naming as StopSEGroup and has no fade option.
    /// </summary>
    public void StopVoiceGroup(uint groupId)
    {
        List<uint> el = new List<uint>(PlayerDictionary_Voice.Keys);
        foreach (uint key in el)
        {
            MusicPlayer sound = PlayerDictionary_Voice[key];
            if (sound.CueName.Equals("se_" + groupId.ToString("0000")))
            {
                sound.Stop();
                SoundPlayerDestroy(sound);
                
                PlayerDictionary_Voice.Remove(key);
            }
        }
    }
    
    public void StopVoiceDirect(uint VoiceKey)
    {
        if (PlayerDictionary_Voice.ContainsKey(VoiceKey))
        {
            PlayerDictionary_Voice[VoiceKey].Stop();

            SoundPlayerDestroy(PlayerDictionary_Voice[VoiceKey]);

            PlayerDictionary_Voice.Remove(VoiceKey);
        }
    }

    /// <summary>
    /// Replaces the dictionary; the voice key counter keeps rising.
    /// </summary>
    public void StopAllVoice()
    {
        foreach (MusicPlayer player in PlayerDictionary_Voice.Values)
        {
            player.Stop();
            SoundPlayerDestroy(player);
        }

        PlayerDictionary_Voice = new Dictionary<uint, MusicPlayer>();
    }

    public void ResumeVoice(uint VoiceKey)
    {
        if (PlayerDictionary_Voice.ContainsKey(VoiceKey))
        {
            PlayerDictionary_Voice[VoiceKey].Resume();
        }
    }
    
    public void PauseVoice(uint VoiceKey)
    {
        if (PlayerDictionary_Voice.ContainsKey(VoiceKey))
        {
            PlayerDictionary_Voice[VoiceKey].Pause();
        }
    }
    
    public void ResumeAllVoice()
    {
        foreach (MusicPlayer Player in PlayerDictionary_Voice.Values)
        {
            Player.Resume();
        }
    }
    
    public void PauseAllVoice()
    {
        foreach (MusicPlayer Player in PlayerDictionary_Voice.Values)
        {
            Player.Pause();
        }
    }

    /// <summary>
    /// Unity終了時
    /// </summary>
    public void Uninstall()
    {
        // Players are destroyed here but not removed from the dictionaries; ResetParameter at the
        // end replaces them.
        foreach (var pair in PlayerDictionary_SE)
        {
            SoundPlayerDestroy(pair.Value);
        }

        foreach (var pair in PlayerDictionary_Voice)
        {
            SoundPlayerDestroy(pair.Value);
        }

        SoundPlayerDestroy(_PlayBgm);
        SoundPlayerDestroy(_SubBgm);

        // The binding is released only after loading reached End; a failed bind left bindId at 0
        // and the binder null.
        if (CPKType == BankLoadState.End)
        {
            CriFsBinder.Unbind(bindId);
            if (binder != null)
            {
                binder.Dispose();
            }
        }

        // The cue sheet and ACF are released only when a cue sheet name was set by Install.
        if (!string.IsNullOrEmpty(CueSheetFileName))
        {
            CriAtom.RemoveCueSheet(CueSheetFileName);
            CriAtomEx.UnregisterAcf();
        }

        ResetParameter();
    }

    /// <summary>
    /// After an earlier Uninstall, the reset state makes this call skip the unbind and the
    /// cue-sheet removal.
    /// </summary>
    void OnDestroy()
    {
        Uninstall();
    }

    /// <summary>
    /// Stops and destroys the listed players without clearing the list; StopAllSE replaces the list
    /// and StopSEGroup clears it afterwards.
    /// </summary>
    void ValueInitForStopAllSE()
    {
        //初期化
        FadeOutAllSEStartTime = 0.0f;
        
        //後始末
        for (int i = 0; i < fadeOutSePlayers.Count; i++)
        {
            // Unity's overloaded null check treats destroyed components as null, so repeated calls
            // skip players already destroyed.
            if (null != fadeOutSePlayers[i])
            {
                fadeOutSePlayers[i].Stop();
                SoundPlayerDestroy(fadeOutSePlayers[i]);
            }
        }

        StopAllSEIsFadeOut = false;
    }
    
    /// <summary>
    /// Allows at most 10 concurrent voices per cue name; an eleventh request returns 0. The volume
    /// comes from the session-based getter, not the cache.
    /// </summary>
    public uint PlayVoice(string Cuename, SoundManager.VoiceCallback callback, bool isVoiceInterruption = false)
    {
        int count = 0;

        foreach (MusicPlayer Player in PlayerDictionary_Voice.Values)
        {
            if (Player.CueName == Cuename)
            {
                count++;
            }
        }

        //同じキューの数が10以上の場合は鳴らさない
        if (10 <= count)
        {
            return 0;
        }

        //値加算
        PlayerDictionaryCount_Voice++;

        uint key = PlayerDictionaryCount_Voice;

        MusicPlayer NewSoundPlayer = this.NewSoundPlayer(Cuename);
        NewSoundPlayer.Initialize(this, Cuename, CueSheetFileName, VoiceVolume);
        NewSoundPlayer.SetPriority(50);

        NewSoundPlayer.Play(isVoiceInterruption, callback);

        PlayerDictionary_Voice.Add(key, NewSoundPlayer);

        return key;
    }
    
    /// <summary>
    /// Same as the overload below without a callback.
    /// </summary>
    public uint PlaySE(string Cuename, bool useInterruption = false)
    {
        return PlaySE(Cuename, null, useInterruption);
    }

    /// <summary>
    /// Same cap and key scheme as PlayVoice, with priority 0, the lowest of the three kinds.
    /// </summary>
    public uint PlaySE(string Cuename, SoundManager.VoiceCallback callback, bool useInterruption = false)
    {
        int count = 0;

        foreach (MusicPlayer Player in PlayerDictionary_SE.Values)
        {
            if (Player.CueName == Cuename)
            {
                count++;
            }
        }

        //同じキューの数が10以上の場合は鳴らさない
        if (10 <= count)
        {
            return 0;
        }

        //値加算
        PlayerDictionaryCount_SE++;

        uint key = PlayerDictionaryCount_SE;

        MusicPlayer NewSoundPlayer = this.NewSoundPlayer(Cuename);
        NewSoundPlayer.Initialize(this, Cuename, CueSheetFileName, SeVolume);
        NewSoundPlayer.SetPriority(0);

        NewSoundPlayer.Play(useInterruption, callback);

        PlayerDictionary_SE.Add(key, NewSoundPlayer);
        
        return key;
    }

    /// <summary>
    /// Requires the Initialize coroutine to have finished, since audio_cue_bank is null before
    /// then.
    /// </summary>
    public bool IsCueExists(string CueName)
    {
        return audio_cue_bank.Exists(CueName);
    }

    /// <summary>
    /// Returns 0 when the cue is not found in the bank.
    /// </summary>
    public long MusicTime(string MusicName)
    {
        CriAtomEx.CueInfo cueInfo;
        if (audio_cue_bank.GetCueInfo(MusicName, out cueInfo))
        {
            return cueInfo.length;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Null-safe. DestroyImmediate removes the player's object at once, not at the end of the
    /// frame.
    /// </summary>
    void SoundPlayerDestroy(MusicPlayer player)
    {
        if (player != null)
        {
            player.Stop();
            UnityEngine.Object.DestroyImmediate(player.gameObject);
        }
    }
    
    /// <summary>
    /// Each player gets its own new GameObject named after the cue; SoundPlayerDestroy removes that
    /// object.
    /// </summary>
    MusicPlayer NewSoundPlayer(string CueName)
    {
        GameObject objPlayer = new GameObject(CueName);

        return objPlayer.AddComponent<MusicPlayer>();
    }
    
    /// <summary>
    /// 各パラメータを初期化する
    /// </summary>
    void ResetParameter()
    {
        CueSheetFileName = string.Empty;
        AcfFileName = string.Empty;
        AcbFilePath = string.Empty;
        AwbFilePath = string.Empty;
        CpkFilePath = string.Empty;

        PlayerDictionary_SE = new Dictionary<uint, MusicPlayer>();
        PlayerDictionaryCount_SE = 0;
        PlayerDictionary_Voice = new Dictionary<uint, MusicPlayer>();
        PlayerDictionaryCount_Voice = 0;
        _PlayBgm = null;
        _SubBgm = null;

        isCross = false;
        CurrentIsMusicFadeOut = false;
        CurrentIsFadeIn = false;
        CurrentIsFadeOut = false;

        //CPKType設定
        CPKType = BankLoadState.None;

        //BindFiles設定
        binder = null;
        bindId = 0;

        // Refreshes the caches from the session-based getters, so fades after a reset scale from
        // the stored settings rather than the last values set.
        BGMVolume = BgmVolume;
        SEVolume = SeVolume;
        VoiceVolumeCache = VoiceVolume;
    }
}
