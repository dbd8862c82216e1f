// Part of the CRI ADX2 / Sofdec stand-in: the timing shared by sound sources and movie players.
// Nothing is heard or shown. A started playback reports Prep during the frame it was started in,
// Playing from the next frame (for at least one frame), and PlayEnd once its length of (unscaled)
// game time has passed, unless it loops; paused time does not count.
using UnityEngine;

namespace CriStandIn
{
    internal enum ClockState { Stop, Prep, Playing, PlayEnd }

    internal sealed class PlaybackClock
    {
        private bool started;
        private int startFrame;
        private float playedBefore;   // seconds played before the last resume
        private float resumedAt;      // unscaled time of the last start/resume
        private bool paused;

        public bool Loop;
        public float LengthSeconds = 1f;

        public void Start()
        {
            started = true;
            paused = false;
            startFrame = Time.frameCount;
            playedBefore = 0f;
            resumedAt = Time.unscaledTime;
        }

        public void Stop()
        {
            started = false;
            paused = false;
        }

        public bool IsPaused { get { return paused; } }

        public void Pause(bool sw)
        {
            if (sw == paused)
                return;
            if (sw)
                playedBefore += Time.unscaledTime - resumedAt;
            else
                resumedAt = Time.unscaledTime;
            paused = sw;
        }

        public ClockState State
        {
            get
            {
                if (!started)
                    return ClockState.Stop;
                if (Time.frameCount == startFrame)
                    return ClockState.Prep;
                if (Loop)
                    return ClockState.Playing;
                float played = playedBefore + (paused ? 0f : Time.unscaledTime - resumedAt);
                // Playing shows for at least one frame, however long a frame is.
                if (played < LengthSeconds || Time.frameCount == startFrame + 1)
                    return ClockState.Playing;
                return ClockState.PlayEnd;
            }
        }
    }
}
