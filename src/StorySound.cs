/*
 * Maps story-script parameter dictionaries to sound calls for playing and stopping sound effects
 * and for background music. PlaySE reads its options, then a coroutine optionally delays, plays
 * the effect, and fires the stored end callback either immediately or when playback finishes.
 * PlayEnd and OnTouchTextEnd both clear that shared callback.
 */
using UnityEngine;

public class StorySound : StoryComBase
{
	private static readonly string KEY_STORAGE = "storage";

	private static readonly string KEY_LOOP = "loop";

	private static readonly string KEY_STARTTIME = "start_time";

	private static readonly string KEY_LOOPTIME = "loop_time";

	private static readonly string KEY_WAIT = "wait";

	private System.Action m_endCall;

	public void PlaySE(System.Collections.Generic.Dictionary<string, object> _param, System.Action _endCall)
	{
		uint num = ParamReader.ReadOrDefault<uint>(_param, KEY_STORAGE, 0u);
		bool loop = ParamReader.ReadOrDefault<bool>(_param, KEY_LOOP, false);
		float start = ParamReader.ReadOrDefault<float>(_param, KEY_STARTTIME, 0f);
		float loopTime = ParamReader.ReadOrDefault<float>(_param, KEY_LOOPTIME, 0f);
		bool wait = ParamReader.ReadOrDefault<bool>(_param, KEY_WAIT, false);
		// A zero storage id plays nothing but still runs _endCall at once.
		if (num != 0)
		{
			StartCoroutine(PlaySE(num, loop, start, loopTime, wait, _endCall));
		}
		else if (_endCall != null)
		{
			_endCall();
		}
	}

	private System.Collections.IEnumerator PlaySE(uint _id, bool _loop, float _startTime, float _loopTime, bool wait, System.Action _endCall)
	{
		m_endCall = _endCall;
		if (!Mathf.Approximately(_startTime, 0f))
		{
			// Delay scales with PlaySpeed: start_time 2 at PlaySpeed 0.5 waits 1 second.
			yield return new WaitForSeconds(_startTime * StoryScenario.PlaySpeed);
		}
		if (wait)
		{
			SoundManager.PlaySE(_id, delegate
			{
				PlayEnd();
			}, _loop);
		}
		else
		{
			SoundManager.PlaySE(_id, _loop);
			PlayEnd();
		}
		// loop_time is not scaled; loop_time 3 stops the group 3 seconds after play.
		if (!Mathf.Approximately(_loopTime, 0f))
		{
			yield return new WaitForSeconds(_loopTime);
			SoundManager.StopSEGroup(_id, true);
		}
	}

	public void StopSE(System.Collections.Generic.Dictionary<string, object> _param)
	{
		uint num = ParamReader.ReadOrDefault<uint>(_param, KEY_STORAGE, 0u);
		// Storage 0 stops all effects rather than one group.
		if (num == 0)
		{
			SoundManager.StopAllSE(true, 2f);
		}
		else
		{
			SoundManager.StopSEGroup(num, true);
		}
	}

	public void PlayBGM(System.Collections.Generic.Dictionary<string, object> _param)
	{
		uint num = ParamReader.ReadOrDefault<uint>(_param, KEY_STORAGE, 0u);
		// Storage 0 stops the music; otherwise it cross-fades to the new track.
		if (num == 0)
		{
			SoundManager.StopBGM(true);
		}
		else
		{
			SoundManager.PlayCrossBGM(num, true, 1f, 0f, true);
		}
	}

	private void PlayEnd()
	{
		if (m_endCall != null)
		{
			// Clearing before invoking lets the callback store a new one without it being wiped.
			System.Action endCall = m_endCall;
			m_endCall = null;
			endCall();
		}
	}

	public override void OnTouchTextEnd()
	{
		base.OnTouchTextEnd();
		// A later PlayEnd then finds nothing to call.
		m_endCall = null;
	}
}
