/*
 * Wraps one AudioSource, added in Awake, and drives fades through a bit-flag state word plus an
 * elapsed/duration pair. Play sets the running bit and a fade window. Update advances elapsed each
 * frame, and UpdateVolume turns elapsed/duration into volume: the volume rises while playing and
 * falls once Stop has set the stop bit. When a stop fade finishes, UpdateVolume halts the source
 * and clears the stop bits, so state can return to zero and IsWait reports true.
 */
using UnityEngine;

/// <summary>音声制御</summary>
public class SoundBase : MonoBehaviour
{
	/// <summary>
	/// Bits combined in state; the literal shifts below match these members, e.g. 1 &lt;&lt; 0 is
	/// CALL_PLAY and 1 &lt;&lt; 3 is STOP_END_AUDIO_CLIP_NULL.
	/// </summary>
	private enum PlaybackFlags
	{
		NONE = 0,
		CALL_PLAY = 1 << 0,
		CALL_STOP = 1 << 1,
		CALL_PAUSE = 1 << 2,
		STOP_END_AUDIO_CLIP_NULL = 1 << 3,
		APPLICATION_PAUSE = 1 << 4,
	}


	private AudioSource audioSource;
	// デルタ計算用のカウンター
	private float elapsed;
	// デルタ計算の完了値
	private float duration;
	// 状態
	private uint state;

	private void Update()
	{
		// Zero state means idle, so there is no fade to advance.
		if (state == 0) {
			return;
		}
		// Either pause bit freezes the fade, so elapsed does not grow while paused.
		if (GameHelper.HasFlag(state, (uint)(PlaybackFlags.CALL_PAUSE | PlaybackFlags.APPLICATION_PAUSE))) {
			return;
		}
		// A clip that ended by itself while running is stopped with no fade, passing on the stored
		// clip-clearing option.
		if (GameHelper.HasFlag(state, (uint)(1 << 0)) && !audioSource.isPlaying) {
			Stop(0f, GameHelper.HasFlag(state, (uint)(1 << 3))); /// <summary>自然停止はフェード不要</summary>
			return;
		}

		elapsed += Time.deltaTime;
		// Clamp so the rate never passes 1; for example, with duration 0.5, elapsed 0.52 becomes
		// 0.5, giving rate 1.
		if (elapsed > duration) {
			elapsed = duration;
		}
		UpdateVolume();
	}

	private void Awake()
	{
		elapsed = 0;
		duration = 0;
		state = (uint)PlaybackFlags.NONE;
		audioSource = gameObject.AddComponent<AudioSource>();
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus) {
			// しておく
			GameHelper.SetFlag(ref state, (uint)(1 << 4)); /// < ポーズへ
		} else {
			// 解除
			GameHelper.ClearFlag(ref state, (uint)(1 << 4)); /// < ポーズ解除
		}
	}

	/// <summary>このインスタンスが待機状態か</summary>
	public bool IsWait()
	{
		return (state == 0);
	}

	/// <summary>再生する</summary>
	public void Play(AudioChannel channel, float fadeTime = 0f, bool loop = false, bool clipNullOnStop = false)
	{
		// このインスタンスがプレイヤを控えている前提で
		if (audioSource != null) {
			// Replays the clip already on the source; a null clip makes the overload return early.
			Play(channel, audioSource.clip, fadeTime, loop, clipNullOnStop); /// <summary>クリップは呼び出し元が管理しているので処理しない</summary>
		}
	}

	private void Start()
	{
	}

	/// <summary>音楽を再生中か</summary>
	public bool IsPlaying()
	{
		if (audioSource == null) {
			return false;
		}
		return audioSource.isPlaying;
	}

	/// <summary>解放する</summary>
	public void Release()
	{
		// 停止して解放
		if (audioSource != null) {
			// The default fade of 0 stops the source immediately through UpdateVolume.
			Stop();
			audioSource.clip = null;
			Destroy(audioSource);
			audioSource = null;
		}
	}

	/// <summary>再生する</summary>
	public void Play(AudioChannel channel, AudioClip clip, float fadeTime = 0f, bool loop = false, bool clipNullOnStop = false)
	{
		if (audioSource == null || clip == null) {
			return;
		}
		GameHelper.SetFlag(ref state, (uint)(1 << 0)); /// <summary>稼働</summary>
		GameHelper.ClearFlag(ref state, (uint)(1 << 1)); /// <summary>停止</summary>

		if (clipNullOnStop) {
			GameHelper.SetFlag(ref state, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL); /// <summary>停止が完了したらクリップを除外する</summary>
		}
		// A fade of zero or less uses 1/1, giving rate 1 at once (full volume) and no division by
		// zero.
		if (fadeTime <= 0.0f) {
			elapsed = 1f;
			duration = 1f;
		}
		else {
			elapsed = 0f;
			duration = fadeTime;
		}
		// 初期のボリュームを決めておく
		UpdateVolume();
		audioSource.clip = clip;
		audioSource.loop = loop;
		// While paused, the clip is set but playback waits for Pause(false).
		if (!GameHelper.HasFlag(state, (uint)(1 << 2))) {
			audioSource.Play();
		}
	}

	/// <summary>音量を更新する</summary>
	public void UpdateVolume()
	{
		if (audioSource != null) {
			// 補間の割合
			float rate = elapsed / duration;
			// For example, on a 2-second stop fade after 0.5 s the rate is 0.25, so the volume is
			// 0.75; while playing, it would be 0.25.
			audioSource.volume = GameHelper.HasFlag(state, (uint)PlaybackFlags.CALL_STOP) ? 1f - rate : rate;

			// ボリュームが０になったら停止
			if (rate >= 1f && GameHelper.HasFlag(state, (uint)PlaybackFlags.CALL_STOP)) {
				// Only reached once a stop fade hits rate 1; the running bit was already cleared
				// by Stop.
				audioSource.Stop();
				if (GameHelper.HasFlag(state, (uint)(1 << 3))) {
					// 音声波形の参照を止める
					audioSource.clip = null;
				}
				// 待機に戻しておく
				GameHelper.ClearFlag(ref state, (uint)(PlaybackFlags.CALL_STOP | PlaybackFlags.STOP_END_AUDIO_CLIP_NULL)); /// <summary>再生終了</summary>
			}
		}
	}

	/// <summary>一時停止する</summary>
	public void Pause(bool pause)
	{
		if (pause) {
			// 一時停止
			GameHelper.SetFlag(ref state, (uint)(1 << 2)); /// <summary>一時停止</summary>
			// Only touches the source while it is running or fading out.
			if (GameHelper.HasFlag(state, (uint)(PlaybackFlags.CALL_PLAY | PlaybackFlags.CALL_STOP))) {
				// 再生中なので
				audioSource.Pause();
			}
		} else {
			// 再開
			GameHelper.ClearFlag(ref state, (uint)(1 << 2)); /// <summary>一時停止解除</summary>
			// Restores the volume for the current rate before resuming.
			if (GameHelper.HasFlag(state, (uint)(PlaybackFlags.CALL_PLAY | PlaybackFlags.CALL_STOP))) {
				// ポーズされているので
				UpdateVolume();
				audioSource.Play();
			}
		}
	}

	/// <summary>停止する</summary>
	public void Stop(float fadeTime = 0f, bool clipNullOnStop = false)
	{
		// A second Stop during a fade-out returns here, keeping the first fade.
		if (!GameHelper.HasFlag(state, (uint)(1 << 0))) {
			return; /// <summary>稼働中以外は到達しない</summary>
		}
		GameHelper.SetFlag(ref state, (uint)PlaybackFlags.CALL_STOP); /// <summary>停止</summary>
		GameHelper.ClearFlag(ref state, (uint)(1 << 0)); /// <summary>稼働</summary>

		// オプション
		if (clipNullOnStop) {
			GameHelper.SetFlag(ref state, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL); /// <summary>停止が完了したらクリップを除外する</summary>
		}

		// While paused, Update will not advance the fade, so the stop completes immediately
		// instead.
		if (fadeTime <= 0.0f || GameHelper.HasFlag(state, (uint)PlaybackFlags.CALL_PAUSE)) {
			elapsed = 1f;
			duration = 1f;
		}
		else {
			elapsed = 0f;
			duration = fadeTime;
		}
		// 音量を更新する
		UpdateVolume();
	}
}
