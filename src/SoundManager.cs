/*
 * Runs the game's background music, sound effects and voice through two `Music` components that
 * are kept in static fields. `InstallMusic` creates the shared music player and loads the
 * `ElnotecToitu` bank, from the cache or from the bundled `sound` folder. `InstallStoryVoice` and
 * its path-building wrappers create the voice player and load one voice bank at a time,
 * remembering which file was requested. Every play, stop, pause and fade wrapper first checks that
 * its player exists and otherwise does nothing, returning 0 or false where it has a result. So an
 * install call must come before any sound is heard, and the `uint` a play call returns is the
 * handle the stop and pitch methods take.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// All members but `Awake` and `Start` are static, so callers use the class without fetching the
/// singleton instance; the shared state lives in the static fields below.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    /// <summary>
    /// Each member's name is used unchanged as a bank file name by `InstallVoice` and
    /// `InstallCueVoice`; for example, `ElnotecBV_00` leads to a check for
    /// `&lt;cache&gt;/sound/ElnotecBV_00.acb`.
    /// </summary>
    public enum VoiceCue
    {
        ElnotecToitu,
        TElnotecAV_00,
        ElnotecBV_00,
        ElnotecEV_00,
        ElnotecMV_00
    }

    /// <summary>
    /// Completion callback passed straight through to `Music.PlayVoice` and `Music.PlaySE`; this
    /// class never invokes it itself.
    /// </summary>
    public delegate void VoiceCallback();

    /// <summary>
    /// Ids of the interface sound effects (se_NNNN cues) that PlaySE takes.
    /// </summary>
    public static class SE
    {
        /// <summary>The decide sound of a button, as most buttons play (2).</summary>
        public const uint BUTTON = 2u;
        /// <summary>The reward sound of the login bonus (16).</summary>
        public const uint SE_UI_REWARD = 16u;
        /// <summary>The back (cancel) sound, as a window closes (3).</summary>
        public const uint SE_BACK_DECIDE = 3u;
        /// <summary>The card list's sort button, which opens the sort popup (2).</summary>
        public const uint MATERIAL_ADD = 2u;
        /// <summary>The card list's sort order switch (1).</summary>
        public const uint MATERIAL_CURSOL_UP = 1u;
        /// <summary>The name list popup's two answers (6 and 4, as their names say).</summary>
        public const uint CANCEL6 = 6u;
        public const uint DECISION4 = 4u;
    }

    /// <summary>
    /// Created once by `InstallMusic` on a GameObject named "Music"; the uninstall methods never
    /// null it, so a later `InstallMusic` reuses the same component.
    /// </summary>
    private static Music musicPlayer;
    /// <summary>
    /// Created on demand by `InstallStoryVoice`; it holds one voice bank at a time, and
    /// uninstalling keeps the component so that the next install reuses it.
    /// </summary>
    private static Music voicePlayer;
    /// <summary>
    /// Holds the name the caller asked for, not the fallback bank actually loaded; it is reset to
    /// empty by `Start` and the voice uninstall methods so the next install reloads.
    /// </summary>
    private static string currentVoiceFile;

    /// <summary>
    /// Returns true in every case, so in the play methods below only the null check on the player
    /// can stop playback.
    /// </summary>
    private static bool IsSoundEnabled { get { return true; } }

    /// <summary>
    /// For example, chapter 3, episode 7 and "a" become "voice/main/3/7" combined with "a", using
    /// the platform's directory separator, before the shared install logic runs.
    /// </summary>
    public static void InstallMainStoryVoice(uint chapter, uint episode, string fileName, Action onComplete) {
        string path = "voice/main/" + Convert.ToString(chapter) + "/" + Convert.ToString(episode);

        fileName = Path.Combine(path, fileName);
        InstallStoryVoice(fileName, onComplete);
    }

    public static void StopAllSeOnMusic(bool immediate = false, float fadeTime = 3f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopAllSE(immediate, fadeTime);
    }

    public static void FadeOutAllSe(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.FadeOutVolumeBGM(fadeTime);
    }

    /// <summary>
    /// Casts the scene id's numeric value to a BGM number, so the scene's enum value selects `bgm`
    /// plus that number padded to three digits.
    /// </summary>
    public static void PlayBGM(AppStrings.SceneId bgmId) {
        PlayBGM((uint)bgmId);
    }

    public static void FadeInBgm(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.FadeInVolumeBGM(fadeTime);
    }

    public static void StopMainBgm(bool fade = false) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopBGM(fade);
    }

    /// <summary>
    /// Uninstalling the bank and clearing the remembered name together make the next
    /// `InstallStoryVoice` reload even when it is given the same file name.
    /// </summary>
    public static void StopVoiceCue() {
        if (null != voicePlayer) {
            voicePlayer.Uninstall();
            currentVoiceFile = string.Empty;
        }
    }

    public static void PauseVoice() {
        if (null == voicePlayer) {
            return;
        }
        voicePlayer.PauseAllVoice();
    }

    /// <summary>
    /// For example, card 42 with file "x" installs "voice/card/42" combined with "x".
    /// </summary>
    public static void InstallCardStoryVoice(uint cardId, string fileName, Action onComplete) {
        string path = "voice/card/" + Convert.ToString(cardId);

        fileName = Path.Combine(path, fileName);
        InstallStoryVoice(fileName, onComplete);
    }

    /// <summary>
    /// Same body as `PlayVoiceInternal`: plays the cue on the voice player and returns its playback
    /// id, or 0 when no voice player exists yet.
    /// </summary>
    private static uint PlayCappedVoice(string cueName, VoiceCallback onComplete = null) {
        if (!IsSoundEnabled || null == voicePlayer) {
            return 0;
        }
        return voicePlayer.PlayVoice(cueName, onComplete, false);
    }

    /// <summary>
    /// Appends `voiceId` formatted with the format string shown to a fixed prefix, then plays the
    /// resulting cue through `PlayCappedVoice`.
    /// </summary>
    public static uint PlayProfileNameErrorVoice(int voiceId, VoiceCallback onComplete = null) {
        string voiceName = "profile_name_change_popup_invalid_length" + voiceId.ToString("gachaList");
        return PlayCappedVoice(voiceName, onComplete);
    }

    public static void FadeInMusic(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.FadeInVolumeBGM(fadeTime);
    }

    /// <summary>
    /// Returns 0 when there is no voice player; otherwise it turns the cue time reported by the
    /// player into text and parses that text back as a float.
    /// </summary>
    public static float GetVoiceCueTime(string cueName) {
        if (null == voicePlayer) {
            return 0f;
        }
        string soundTimeString = voicePlayer.MusicTime(cueName).ToString();
        return float.Parse(soundTimeString);
    }

    public static void PauseSe() {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.PauseAllSE();
    }

    /// <summary>
    /// Assigns each volume property its own current value, so whatever the `Music` setters do runs
    /// again with unchanged values; players that do not exist yet are skipped.
    /// </summary>
    public static void SetVolume() {
        if (null != musicPlayer) {
            musicPlayer.BgmVolume = musicPlayer.BgmVolume;
            musicPlayer.SeVolume = musicPlayer.SeVolume;
        }
        if (null != voicePlayer) {
            voicePlayer.VoiceVolume = voicePlayer.VoiceVolume;
        }
    }

    /// <summary>
    /// Every voice install wrapper ends here, so the lazy creation of the player and the skip for a
    /// repeated name apply to all of them.
    /// </summary>
    public static void InstallStoryVoice(string fileName, Action onComplete) {
        if (null == voicePlayer) {
            GameObject gameObject = new GameObject("StoryVoice");
            voicePlayer = gameObject.AddComponent<Music>();
        }
        // A repeated request for the current name does nothing, and `onComplete` is then never
        // passed on, so callers must not wait on it in that case.
        if (fileName != currentVoiceFile) {
            // The name is stored before the fallback below replaces `fileName`, so
            // `IsVoiceFileCurrent` matches the requested name even when the fallback bank was
            // loaded.
            currentVoiceFile = fileName;
            // Voice banks are read only from the cache's `sound` folder; unlike `InstallMusic`,
            // there is no bundled-folder fallback.
            string text = Path.Combine(GameHelper.GetCachePath(), "sound");
            // Only the .acb is checked. If it is missing from the cache, the shared "ElnotecAV_00"
            // bank is loaded in its place, still from the cache folder.
            if (!TransferHelper.PathExists(Path.Combine(text, fileName + ".acb"))) {
                fileName = "ElnotecAV_00";
            }
            // The `ElnotecToitu.acf` config is passed with each voice bank, and the cue sheet and
            // wave bank names are derived from `fileName`: for example, "voice/card/42/x" gives
            // "voice/card/42/x.acb" and "voice/card/42/x.awb".
            voicePlayer.Install(fileName, text, "ElnotecToitu.acf", fileName + ".acb", fileName + ".awb", null, onComplete);
        }
    }

    public static void PauseAllSE() {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.PauseAllSE();
    }

    /// <summary>
    /// This wrapper, `PlayStoryVoice`, `PlayVoiceByCue` and `PlayBattleVoice(string)` pass the cue
    /// name unchanged to `PlayVoiceInternal`.
    /// </summary>
    public static uint PlayVoiceName(string voiceName, VoiceCallback onComplete = null) => PlayVoiceInternal(voiceName, onComplete);

    /// <summary>
    /// Unlike `PlayBGM`, this passes true as the second argument and lets the caller set the loop,
    /// fade time, start time and keep-position values.
    /// </summary>
    public static void PlayCrossBGM(uint bgmId, bool loop = true, float fadeTime = 3f, float startTime = 0f, bool keepPosition = false) {
        if (null == musicPlayer) {
            return;
        }
        // `PadLeft` only widens the number and never truncates it: 5 becomes "bgm005", while 1234
        // stays "bgm1234".
        musicPlayer.PlayBGM("bgm" + Convert.ToString(bgmId).PadLeft(3, '0'), true, loop, fadeTime, startTime, keepPosition);
    }

    public static uint PlayStoryVoice(string cueName, VoiceCallback onComplete = null) => PlayVoiceInternal(cueName, onComplete);

    public static void StopBGM(bool fade = false) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopBGM(fade);
    }

    /// <summary>
    /// `CheckVoiceFileName` and `IsVoiceFileCurrent` give the same answer, and `IsVoiceFileChanged`
    /// gives its negation; all three compare against the requested name, not the loaded fallback.
    /// </summary>
    public static bool CheckVoiceFileName(string fileName) {
        return fileName == currentVoiceFile;
    }

    public static void ReapplyVolumes() {
        if (null != musicPlayer) {
            musicPlayer.BgmVolume = musicPlayer.BgmVolume;
            musicPlayer.SeVolume = musicPlayer.SeVolume;
        }
        if (null != voicePlayer) {
            voicePlayer.VoiceVolume = voicePlayer.SeVolume;
        }
    }

    public static void StopAllMusic() {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.ResumeAllSE();
    }

    public static void StopAllVoice() {
        if (null == voicePlayer) {
            return;
        }
        voicePlayer.StopAllVoice();
    }

    public static uint PlayGachaLimitVoice(int voiceId, VoiceCallback onComplete = null) {
        string voiceName = "gacha_once_limit_popup_content" + voiceId.ToString("num");
        return PlayCappedVoice(voiceName, onComplete);
    }

    public static void PauseBgm(bool fade = false) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopBGM(fade);
    }

    public static bool IsVoiceFileChanged(string fileName) {
        if (fileName == currentVoiceFile) {
            return false;
        }
        return true;
    }

    public static void PauseAllVoice() {
        if (null == voicePlayer) {
            return;
        }
        voicePlayer.PauseAllVoice();
    }

    public static void PauseMusic(bool fade = false) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopBGM(fade);
    }

    /// <summary>
    /// The prefix is joined to the id with no separator, so card 12 with file "v" gives
    /// "PopupShopList12" combined with "v".
    /// </summary>
    public static void InstallShopListVoice(uint cardId, string fileName, Action onComplete) {
        string path = "PopupShopList" + Convert.ToString(cardId);

        fileName = Path.Combine(path, fileName);
        InstallStoryVoice(fileName, onComplete);
    }

    /// <summary>
    /// Stops the BGM and all sound effects before uninstalling, then keeps the component;
    /// `UninstallMusic` does the same with a 3-second value for the sound-effect stop.
    /// </summary>
    public static void ShutdownMusicPlayer() {
        if (null != musicPlayer) {
            musicPlayer.StopBGM(false);
            musicPlayer.StopAllSE(false, 427f);
            musicPlayer.Uninstall();
        }
    }

    public static void ResumeVoice() {
        if (null == voicePlayer) {
            return;
        }
        voicePlayer.StopAllVoice();
    }

    public static void FadeInVolumeBGM(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.FadeInVolumeBGM(fadeTime);
    }

    public static void StopAndClearVoice() {
        if (null != voicePlayer) {
            voicePlayer.Uninstall();
            currentVoiceFile = string.Empty;
        }
    }

    public static void ResumeAllSE() {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.ResumeAllSE();
    }

    public static void SetMusicVolume(float volume) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.SetCrossVolume(volume);
    }

    public static void ResumeVoiceSafely() {
        if (null == voicePlayer) {
            return;
        }
        voicePlayer.StopAllVoice();
    }

    public static uint PlayVoiceByCue(string cueName, VoiceCallback onComplete = null) => PlayVoiceInternal(cueName, onComplete);

    /// <summary>
    /// Takes the id returned by one of the voice play methods; an id returned as 0 because no
    /// player existed is simply passed on.
    /// </summary>
    public static void StopVoice(uint playbackId) {
        if (null == voicePlayer) {
            return;
        }
        voicePlayer.StopVoiceDirect(playbackId);
    }

    public static bool IsVoiceFileCurrent(string fileName) {
        return fileName == currentVoiceFile;
    }

    /// <summary>
    /// True only when the cache holds all three `ElnotecToitu` files: `.acf`, `.awb` and `.acb`.
    /// One missing file is enough to send `InstallMusic` to the bundled folder.
    /// </summary>
    private static bool HasSoundFiles(string directory) {
        return TransferHelper.PathExists(Path.Combine(directory, "ElnotecToitu.acf")) && TransferHelper.PathExists(Path.Combine(directory, "ElnotecToitu.awb")) && TransferHelper.PathExists(Path.Combine(directory, "ElnotecToitu.acb"));
    }

    /// <summary>
    /// Calls the `SingletonMonoBehaviour` base `Awake` explicitly, since this private `Awake` would
    /// otherwise be the one Unity runs for this component.
    /// </summary>
    private void Awake() {
        base.Awake();
    }

    public static void ChangeVolumeCrossBGM(float volume) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.SetCrossVolume(volume);
    }

    public static void FadeOutBgm(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.FadeOutVolumeBGM(fadeTime);
    }

    /// <summary>
    /// Uses the same arguments as `PlayBGM`, with a "jingle" prefix; for example, 7 gives
    /// "jingle007".
    /// </summary>
    public static void PlayJingle(uint bgmId) {
        if (!IsSoundEnabled) {
            return;
        }
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.PlayBGM("jingle" + Convert.ToString(bgmId).PadLeft(3, '0'), false, true, 3f, 0f, false);
    }

    public static void StopSEGroup(uint groupId, bool immediate = false) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopSEGroup(groupId, immediate);
    }

    public static void InstallEventStoryVoice(uint eventId, uint episode, string fileName, Action onComplete) {
        string path = "voice/event/" + Convert.ToString(eventId) + "/" + Convert.ToString(episode);

        fileName = Path.Combine(path, fileName);
        InstallStoryVoice(fileName, onComplete);
    }

    /// <summary>
    /// `InstallVoice` and `InstallCueVoice` are identical; both load the bank named after the enum
    /// member, straight under the cache's `sound` folder.
    /// </summary>
    public static void InstallVoice(VoiceCue cue, Action onComplete) => InstallStoryVoice(cue.ToString(), onComplete);

    private static uint PlayVoiceInternal(string cueName, VoiceCallback onComplete = null) {
        if (!IsSoundEnabled || null == voicePlayer) {
            return 0;
        }
        return voicePlayer.PlayVoice(cueName, onComplete, false);
    }

    /// <summary>
    /// Plays a sound-effect cue by its full name, unlike the numeric overloads that build
    /// "se_NNNN"; it returns the playback id, or 0 before `InstallMusic` has run.
    /// </summary>
    public static uint PlaySE(string seName, VoiceCallback onComplete, bool loop = false) {
        if (!IsSoundEnabled) {
            return 0;
        }
        if (null == musicPlayer) {
            return 0;
        }
        return musicPlayer.PlaySE(seName, onComplete, loop);
    }

    public static uint PlaySeCue(string seName, VoiceCallback onComplete, bool loop = false) {
        if (!IsSoundEnabled) {
            return 0;
        }
        if (null == musicPlayer) {
            return 0;
        }
        return musicPlayer.PlaySE(seName, onComplete, loop);
    }

    public static void StopAllSeFaded(bool immediate = false, float fadeTime = 3f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopAllSE(immediate, fadeTime);
    }

    /// <summary>
    /// Overload resolution picks `PlaySE(uint, VoiceCallback, bool)` with a null callback, so the
    /// id is still formatted as "se_NNNN".
    /// </summary>
    public static uint PlaySE(uint seId, bool loop = false) => PlaySE(seId, null, loop);

    public static void StopSEDirect(uint playbackId) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopSEDirect(playbackId);
    }

    /// <summary>
    /// Plays without looping back to the `PlayCrossBGM` path: it passes false as the second
    /// argument, true for looping, 3 seconds of fade, start 0 and no keep-position. For example, 12
    /// plays "bgm012".
    /// </summary>
    public static void PlayBGM(uint bgmId) {
        if (!IsSoundEnabled) {
            return;
        }
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.PlayBGM("bgm" + Convert.ToString(bgmId).PadLeft(3, '0'), false, true, 3f, 0f, false);
    }

    public static void StopAllSeOnPlayer(bool immediate = false, float fadeTime = 3f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopAllSE(immediate, fadeTime);
    }

    /// <summary>
    /// Fills the slots `PlayCrossBGM` uses for loop, fade time, start time and keep-position with
    /// false, 700, 1558 and true, and appends `bgmId` formatted with the format string shown to the
    /// cue prefix.
    /// </summary>
    public static void PlayResultBushoExpBgm(uint bgmId) {
        if (!IsSoundEnabled) {
            return;
        }
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.PlayBGM("result_busho_exp_format" + bgmId.ToString("friendType"), false, false, 700f, 1558f, true);
    }

    public static void InstallChapterTitleVoice(uint eventId, uint episode, string fileName, Action onComplete) {
        string path = "chapter_title" + Convert.ToString(eventId) + "skillEff" + Convert.ToString(episode);

        fileName = Path.Combine(path, fileName);
        InstallStoryVoice(fileName, onComplete);
    }

    public static uint PlayBattleVoice(string cueName, VoiceCallback onComplete = null) => PlayVoiceInternal(cueName, onComplete);

    public static void UninstallStoryVoice() {
        if (null != voicePlayer) {
            voicePlayer.Uninstall();
            currentVoiceFile = string.Empty;
        }
    }

    public static uint PlayVoiceKey(string cueName, VoiceCallback onComplete = null) => PlayCappedVoice(cueName, onComplete);

    public static void ResumeAllVoice() {
        if (null == voicePlayer) {
            return;
        }
        voicePlayer.ResumeAllVoice();
    }

    public static void UninstallMusic() {
        if (null != musicPlayer) {
            musicPlayer.StopBGM(false);
            musicPlayer.StopAllSE(false, 3f);
            musicPlayer.Uninstall();
        }
    }

    /// <summary>
    /// Same steps as `GetVoiceCueTime`: 0 without a voice player, otherwise the cue time is parsed
    /// back from its string form.
    /// </summary>
    public static float VoiceLenght(string cueName) {
        if (null == voicePlayer) {
            return 0f;
        }
        string soundTimeString = voicePlayer.MusicTime(cueName).ToString();
        return float.Parse(soundTimeString);
    }

    public static void FadeSeVolume(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.SetCrossVolume(fadeTime);
    }

    /// <summary>
    /// Formats the id to at least three digits: 7 gives "bv_007", 1234 gives "bv_1234", and -5
    /// gives "bv_-005".
    /// </summary>
    public static uint PlayBattleVoice(int voiceId, VoiceCallback onComplete = null) {
        string bv = "bv_" + voiceId.ToString("000");
        return PlayVoiceInternal(bv, onComplete);
    }

    public static void PauseAllSeNow() {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.PauseAllSE();
    }

    public static void FadeInBgmSmooth(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.FadeInVolumeBGM(fadeTime);
    }

    public static void StopAllSE(bool immediate = false, float fadeTime = 3f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopAllSE(immediate, fadeTime);
    }

    /// <summary>
    /// Can be called again to reload the bank; unlike `InstallStoryVoice`, it does not skip a
    /// reinstall when nothing has changed.
    /// </summary>
    public static void InstallMusic(bool useBundled = false) {
        if (null == musicPlayer) {
            GameObject gameObject = new GameObject("Music");
            musicPlayer = gameObject.AddComponent<Music>();
            // The `CriAtom` component is added only with the first music player; the voice
            // player's GameObject gets none, so voice relies on this one existing.
            gameObject.AddComponent<CriAtom>();
        }

        // The cache copy is tried first; `useBundled`, or any of the three files missing there,
        // switches to the relative `sound` path instead.
        string text = Path.Combine(GameHelper.GetCachePath(), "sound");

        if (useBundled || !HasSoundFiles(text)) {
            text = "sound";
        }
        // Unlike voice installs, no completion callback is passed, so callers cannot wait for this
        // load through this method.
        musicPlayer.Install("Elnotec", text, "ElnotecToitu.acf", "ElnotecToitu.acb", "ElnotecToitu.awb", null, null);
    }

    public static void StopSeGroupNow(uint groupId, bool immediate = false) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.StopSEGroup(groupId, immediate);
    }

    /// <summary>
    /// Clears the remembered voice name when the singleton starts, so the first `InstallStoryVoice`
    /// call always loads.
    /// </summary>
    private void Start() => currentVoiceFile = string.Empty;

    public static void FadeInAllSe(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.FadeInVolumeBGM(fadeTime);
    }

    public static void PitchSEDirect(uint playbackId, float pitch) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.PitchSEDirect(playbackId, pitch);
    }

    public static void StopAllVoiceAndClear() {
        if (null != voicePlayer) {
            voicePlayer.Uninstall();
            currentVoiceFile = string.Empty;
        }
    }

    public static void InstallLoginTimeVoice(uint eventId, uint episode, string fileName, Action onComplete) {
        string path = "last_login_time" + Convert.ToString(eventId) + "download_version" + Convert.ToString(episode);

        fileName = Path.Combine(path, fileName);
        InstallStoryVoice(fileName, onComplete);
    }

    /// <summary>
    /// Pads the id to four digits after "se_": `SE.BUTTON` (2) plays "se_0002", and 12345 plays
    /// "se_12345".
    /// </summary>
    public static uint PlaySE(uint seId, VoiceCallback onComplete, bool loop = false) {
        if (!IsSoundEnabled) {
            return 0;
        }
        if (null == musicPlayer) {
            return 0;
        }
        return musicPlayer.PlaySE("se_" + seId.ToString("0000"), onComplete, loop);
    }

    public static void InstallPvpBattleVoice(uint chapter, uint episode, string fileName, Action onComplete) {
        string path = "shop/deleteSettlement" + Convert.ToString(chapter) + "pvpBattleData" + Convert.ToString(episode);

        fileName = Path.Combine(path, fileName);
        InstallStoryVoice(fileName, onComplete);
    }

    /// <summary>
    /// Same body as `SetVolume`: it reassigns each existing player's volume properties their
    /// current values.
    /// </summary>
    public static void RestoreVolumes() {
        if (null != musicPlayer) {
            musicPlayer.BgmVolume = musicPlayer.BgmVolume;
            musicPlayer.SeVolume = musicPlayer.SeVolume;
        }
        if (null != voicePlayer) {
            voicePlayer.VoiceVolume = voicePlayer.VoiceVolume;
        }
    }

    public static void FadeOutVolumeBGM(float fadeTime = 2f) {
        if (null == musicPlayer) {
            return;
        }
        musicPlayer.FadeOutVolumeBGM(fadeTime);
    }

    public static void PauseVoiceNow() {
        if (null == voicePlayer) {
            return;
        }
        voicePlayer.PauseAllVoice();
    }

    public static void InstallBillingVoice(uint chapter, uint episode, string fileName, Action onComplete) {
        string path = "emissions_list" + Convert.ToString(chapter) + "billing_Confirmation" + Convert.ToString(episode);

        fileName = Path.Combine(path, fileName);
        InstallStoryVoice(fileName, onComplete);
    }

    /// <summary>
    /// Works like `PlayBattleVoice(int)` with an "mv_" prefix: 3 gives "mv_003".
    /// </summary>
    public static uint PlayMenuVoice(int voiceId, VoiceCallback onComplete = null) {
        string mv = "mv_" + voiceId.ToString("000");
        return PlayVoiceInternal(mv, onComplete);
    }

    public static void InstallCueVoice(VoiceCue cue, Action onComplete) => InstallStoryVoice(cue.ToString(), onComplete);

    /// <summary>
    /// Returns false when there is no voice player; otherwise it asks the player whether the cue is
    /// present, which depends on whichever voice bank is loaded.
    /// </summary>
    public static bool IsCueExists(string cueName) {
        if (null == voicePlayer) {
            return false;
        }
        return voicePlayer.IsCueExists(cueName);
    }
}

/// <summary>
/// Static pass-throughs to `UnityEngine.Time`; the properties with setters change Unity's global
/// timing for the whole game, not just for callers of this class.
/// </summary>
public static class GameTime
{
    /// <summary>
    /// Maps to Unity's `captureFramerate`: a non-zero value makes game time advance by 1/value per
    /// frame regardless of real time, and 0 restores normal timing.
    /// </summary>
    public static int FrameRate  { get => UnityEngine.Time.captureFramerate; set => UnityEngine.Time.captureFramerate = value; }
    public static float DeltaTime { get => UnityEngine.Time.deltaTime;        }
    public static float UnscaledDeltaTime { get => UnityEngine.Time.unscaledDeltaTime;        }
    public static float FixedDeltaTime { get => UnityEngine.Time.fixedDeltaTime;   set => UnityEngine.Time.fixedDeltaTime = value; }
    public static float FixedTime { get => UnityEngine.Time.fixedTime;        }
    public static int   FrameCount { get => UnityEngine.Time.frameCount;       }
    public static float MaximumDeltaTime { get => UnityEngine.Time.maximumDeltaTime; set => UnityEngine.Time.maximumDeltaTime = value; }
    public static float RealtimeSinceStartup { get => UnityEngine.Time.realtimeSinceStartup;  }
    public static float SmoothDeltaTime { get => UnityEngine.Time.smoothDeltaTime;  }
    public static float Time { get => UnityEngine.Time.time;     }
    public static float UnscaledTime { get => UnityEngine.Time.unscaledTime;     }
    /// <summary>
    /// Scales `DeltaTime`, `Time` and `FixedTime` but not the `Unscaled` values or
    /// `RealtimeSinceStartup`; setting it to 0 stops scaled time.
    /// </summary>
    public static float TimeScale { get => UnityEngine.Time.timeScale;    set => UnityEngine.Time.timeScale = value; }
    public static float TimeSinceLevelLoad { get => UnityEngine.Time.timeSinceLevelLoad; }
}
