// Stand-in for CRI ADX2's CriAtomSource (a sound source component) and CriAtomExPlayer. Nothing is
// heard: the source keeps its state (cue sheet, cue name, volume, pitch, loop) and its status goes
// Prep (the frame Play is called) -> Playing -> PlayEnd after the cue's length of game time
// (CriAtomExAcb.CueLengthMs); a looping cue stays Playing until Stop.
using CriStandIn;
using UnityEngine;

public class CriAtomSource : MonoBehaviour
{
    public enum Status
    {
        Stop,
        Prep,
        Playing,
        PlayEnd,
        Error
    }

    private readonly PlaybackClock clock = new PlaybackClock();
    private CriAtomExPlayer exPlayer;

    public string cueSheet;
    public string cueName;
    public float volume = 1f;
    public float pitch;

    public bool loop
    {
        get { return clock.Loop; }
        set { clock.Loop = value; }
    }

    public CriAtomExPlayer player
    {
        get
        {
            if (exPlayer == null)
                exPlayer = new CriAtomExPlayer();
            return exPlayer;
        }
    }

    public Status status
    {
        get
        {
            switch (clock.State)
            {
                case ClockState.Prep: return Status.Prep;
                case ClockState.Playing: return Status.Playing;
                case ClockState.PlayEnd: return Status.PlayEnd;
                default: return Status.Stop;
            }
        }
    }

    public void Play(string cueName)
    {
        this.cueName = cueName;
        clock.LengthSeconds = CriAtomExAcb.CueLengthMs / 1000f;
        clock.Start();
    }

    public void Stop()
    {
        clock.Stop();
    }

    public void Pause(bool sw)
    {
        clock.Pause(sw);
    }

    public bool IsPaused()
    {
        return clock.IsPaused;
    }
}

public class CriAtomExPlayer
{
    public void SetVoicePriority(int priority)
    {
    }
}
