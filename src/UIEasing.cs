/*
 * Tweens a UI element's RectTransform and, when present, its Graphic color through an ordered list
 * of Status keyframes. While playing, each Update blends from the previous keyframe to the one at
 * CurrentIndex over that keyframe's time, then moves the index on. At the end of the list it
 * either wraps when looping, or stops and calls the stored callback. Play, Stop, Reset,
 * SetAnimeProgress and Start only set CurrentIndex, the applied state or the playing flag that
 * Update reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEasing : MonoBehaviour
{
    public int StatusCount => status.Length;

    private RectTransform _rectTr;
    public RectTransform Rect => _rectTr ?? (_rectTr = GetComponent<RectTransform>());

    private Graphic _graphic;
    public Graphic TargetGraphic => _graphic ?? (_graphic = GetComponent<Graphic>());

    public bool IsPlaying { get; private set; }

    public float ElapsedTime { get; private set; }

    [System.Serializable]
    public class Status
    {
        public Vector2 position;
        public Vector3 rotation;
        public float time = 1f;
        public TweenHelper.EaseType easing = TweenHelper.EaseType.Linear;

        public Vector2 sizeDelta = Vector2.one * 100;
        public Vector3 scale = Vector3.one;
        public Color color = Color.white;
    }

    public Status[] status = new Status[2];

    public bool m_PlayOnAwake;
    public bool m_Loop;
    /// <summary>
    /// Set once in Awake; when true, SetStatus and Update leave the color untouched.
    /// </summary>
    bool isColorless;
    System.Action onEnd;

    void Awake()
    {
        isColorless = (TargetGraphic == null);
    }

    /// <summary>
    /// 今の状態（位置、サイズ、色）を、もっとも小さい番号の姿勢状態に設定する
    /// </summary>
    [UnityEngine.ContextMenu("SetNowState")]
    public void SetNowState()
    {
        if (status.Length == 0)
            status = new Status[] { new Status() };

        status[0].position = Rect.anchoredPosition;
        status[0].sizeDelta = Rect.sizeDelta;
        if (TargetGraphic != null) status[0].color = TargetGraphic.color;
    }

    /// <summary>
    /// 現在の姿勢状態から再生を開始する
    /// </summary>
    public void Play(System.Action onEnd = null)
    {
        this.onEnd = onEnd;

        // The callback is stored even when fewer than two states exist and playback does not
        // start. CurrentIndex and ElapsedTime are kept, so playback resumes where it left off.
        if (status.Length < 2) return;

        IsPlaying = true;
    }

    void Start()
    {
        if (m_PlayOnAwake)
        {
            // Index 1 makes the first tween run from state 0 to state 1.
            CurrentIndex = 1;
            Play();
        }
    }

    /// <summary>
    /// 強制終了
    /// </summary>
    public void Stop()
    {
        IsPlaying = false;
    }

    public CustomYieldInstruction WaitForStop()
    {
        return new WaitWhile(() => IsPlaying);
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Reset()
    {
        CurrentIndex = 1;
        SetStatus(0);
    }

    /// <summary>
    /// ステータスを適用
    /// </summary>
    void SetStatus(int index)
    {
        Rect.anchoredPosition = status[index].position;
        Rect.sizeDelta = status[index].sizeDelta;
        Rect.eulerAngles = status[index].rotation;
        ArrayUtility.SetLocalScale(Rect, status[index].scale);
        if (!isColorless)
            TargetGraphic.color = status[index].color;
    }

    void Update()
    {
        if (!IsPlaying || !enabled) return;

        // Past the last state: looping wraps to 0, so the next tween runs from the last state back
        // to state 0.
        if (CurrentIndex >= status.Length)
        {
            if (m_Loop)
                CurrentIndex = 0;
            else
            {
                IsPlaying = false;
                onEnd?.Invoke();

                return;
            }
        }

        Status now, next;
        now = status[CurrentIndex];
        // The start point is the previous state, wrapped: with 3 states and CurrentIndex 0,
        // Repeat(-1, 3) gives 2.
        next = status[(int)Mathf.Repeat(CurrentIndex - 1, status.Length)];

        ElapsedTime += Time.deltaTime;

        // The function TweenHelper returns for now.easing maps the progress, clamped to 0..1, to
        // the blend factor t.
        var t = TweenHelper.AOOLBGNNFFJ(now.easing)
                (Mathf.Clamp01(ElapsedTime / now.time));

        Rect.anchoredPosition = Vector2.Lerp(next.position, now.position, t);
        Rect.sizeDelta = Vector2.Lerp(next.sizeDelta, now.sizeDelta, t);
        Rect.eulerAngles = Vector3.Lerp(next.rotation, now.rotation, t);
        ArrayUtility.SetLocalScale(Rect, Vector3.Lerp(next.scale, now.scale, t));
        if (!isColorless) TargetGraphic.color = Color.Lerp(next.color, now.color, t);

        if (ElapsedTime >= now.time)
        {
            // Overshoot carries into the next segment: with time 1 and elapsed 1.25, 0.25 remains.
            ElapsedTime -= now.time;
            CurrentIndex++;
        }
    }

    public int CurrentIndex { get; private set; }

    /// <summary>
    /// 停止する姿勢状態を直接設定
    /// </summary>
    public void SetAnimeProgress(int state)
    {
        // Aims the next tween at the following state: with 3 states, state 2 gives CurrentIndex 0.
        CurrentIndex = (int)Mathf.Repeat(state + 1, status.Length);
        SetStatus(state);
    }
}
