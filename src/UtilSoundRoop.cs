/*
 * Plays one sound effect repeatedly on a timer while the play flag is set. Update adds unscaled
 * frame time to a counter, and once the counter passes the interval it plays the effect and drops
 * the counter back to the stored init value. The public methods only rewrite the counter, the
 * interval and the flag, so a call made mid-loop changes the timing from the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class UtilSoundRoop : MonoBehaviour
{
	private void Update()
	{
		if (this.m_PlayFlg)
		{
			this.m_RoopSoundStartTime += GameTime.UnscaledDeltaTime;
			// The comparison is strict: with a start of 0 and an interval of 3.5, the effect plays
			// on the first frame where the counter exceeds 3.5.
			if (this.m_RoopSoundIntervalTime < this.m_RoopSoundStartTime)
			{
				SoundManager.PlaySE(this.m_SoundNum, false);
				// Resetting to the init value rather than to zero shortens later gaps. An init of
				// 1 with an interval of 3.5 leaves about 2.5 seconds between plays.
				this.m_RoopSoundStartTime = this.m_RoopSoundInitTime;
			}
		}
	}
	[SerializeField]
	private float m_RoopSoundStartTime;
	[SerializeField]
	private float m_RoopSoundInitTime;
	[SerializeField]
	private float m_RoopSoundIntervalTime = 3.5f;
	[SerializeField]
	private bool m_PlayFlg;
	[SerializeField]
	private uint m_SoundNum;
	/// <summary>
	/// A start counter near the interval makes the first play come sooner. Passing flg false stores
	/// the values without starting playback.
	/// </summary>
	public void Init(float f1, float f2, bool flg = true)
	{
		this.m_RoopSoundStartTime = f1;
		this.m_RoopSoundIntervalTime = f2;
		this.m_PlayFlg = flg;
	}
	/// <summary>
	/// The countdown restarts from the init value, so the first play after this call is spaced like
	/// the repeats.
	/// </summary>
	public void Init(bool flg = true)
	{
		this.m_RoopSoundStartTime = this.m_RoopSoundInitTime;
		this.m_PlayFlg = flg;
	}
	public void SetLoop(float f1, float f2, bool flg = true)
	{
		this.m_RoopSoundStartTime = f1;
		this.m_RoopSoundIntervalTime = f2;
		this.m_PlayFlg = flg;
	}
	public void ResetLoop(bool flg = true)
	{
		this.m_RoopSoundStartTime = this.m_RoopSoundInitTime;
		this.m_PlayFlg = flg;
	}
	public void SetLoopTiming(float f1, float f2, bool flg = true)
	{
		this.m_RoopSoundStartTime = f1;
		this.m_RoopSoundIntervalTime = f2;
		this.m_PlayFlg = flg;
	}
	public void ApplyLoopSettings(float f1, float f2, bool flg = true)
	{
		this.m_RoopSoundStartTime = f1;
		this.m_RoopSoundIntervalTime = f2;
		this.m_PlayFlg = flg;
	}
	public void SetLoopValues(float f1, float f2, bool flg = true)
	{
		this.m_RoopSoundStartTime = f1;
		this.m_RoopSoundIntervalTime = f2;
		this.m_PlayFlg = flg;
	}
	public void RestartLoop(bool flg = true)
	{
		this.m_RoopSoundStartTime = this.m_RoopSoundInitTime;
		this.m_PlayFlg = flg;
	}
	public void SetLoopSettings(float f1, float f2, bool flg = true)
	{
		this.m_RoopSoundStartTime = f1;
		this.m_RoopSoundIntervalTime = f2;
		this.m_PlayFlg = flg;
	}
}
