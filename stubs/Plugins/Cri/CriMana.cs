// Stand-in for CRI Sofdec (CRIWARE movie): CriManaMovieMaterial and CriMana.Player. Nothing is
// shown or heard: a movie's file is not read, only looked for; a missing file makes Play report
// Error; else Play reports Prep during that frame, Playing from the next, and PlayEnd after
// CriMana.Player.MovieLengthSeconds of game time unless it loops, so "wait for the movie to end"
// loops finish.
using CriStandIn;
using UnityEngine;

public class CriManaMovieMaterial : MonoBehaviour
{
    private CriMana.Player moviePlayer;
    private Material movieMaterial;

    public CriMana.Player player
    {
        get
        {
            if (moviePlayer == null)
                moviePlayer = new CriMana.Player();
            return moviePlayer;
        }
    }

    public bool loop
    {
        get { return player.IsLooping; }
        set { player.Loop(value); }
    }

    /// <summary>A blank material: no frame is drawn into it.</summary>
    public Material material
    {
        get
        {
            if (movieMaterial == null)
                movieMaterial = new Material();
            return movieMaterial;
        }
    }

    public void Play()
    {
        player.Start();
    }

    public void Stop()
    {
        player.Stop();
    }

    public void Pause(bool sw)
    {
        player.Pause(sw);
    }
}

namespace CriMana
{
    public class Player
    {
        public enum Status
        {
            Stop,
            Prep,
            Playing,
            PlayEnd,
            Error
        }

        public enum SetMode
        {
            New
        }

        /// <summary>How long every movie "plays", in seconds of game time.</summary>
        public const float MovieLengthSeconds = 1f;

        private readonly PlaybackClock clock = new PlaybackClock { LengthSeconds = MovieLengthSeconds };
        private string moviePath;
        private bool missing;

        internal bool IsLooping { get { return clock.Loop; } }

        public Status status
        {
            get
            {
                if (missing) return Status.Error;
                switch (clock.State)
                {
                    case ClockState.Prep: return Status.Prep;
                    case ClockState.Playing: return Status.Playing;
                    case ClockState.PlayEnd: return Status.PlayEnd;
                    default: return Status.Stop;
                }
            }
        }

        public bool SetFile(CriFsBinder binder, string moviePath, SetMode setMode = SetMode.New)
        {
            this.moviePath = moviePath;
            return true;
        }

        public void SetVolume(float volume)
        {
        }

        public void Loop(bool sw)
        {
            clock.Loop = sw;
        }

        public bool IsPaused()
        {
            return clock.IsPaused;
        }

        public void Start()
        {
            missing = !System.IO.File.Exists(moviePath);
            if (missing)
            {
                Debug.LogError("[CriMana stand-in] movie " + moviePath + " cannot be opened: no such file");
                return;
            }
            Debug.Log("[CriMana stand-in] movie " + moviePath + " plays (nothing is shown)");
            clock.Start();
        }

        public void Stop()
        {
            missing = false;
            clock.Stop();
        }

        public void Pause(bool sw)
        {
            clock.Pause(sw);
        }
    }
}
