/*
 * Tracks one touch, chosen by its position in Unity's touch list, and turns its phase each frame
 * into input flags and, on release, an eight-way swipe direction. UpdateGesture must be called
 * once per frame with that frame's elapsed time. It clears the flags, checks whether the touch
 * began, is held or ended, and updates flags, timers and the swipe anchor. The query methods only
 * read what the latest call left behind. The anchor m_lastPress is set when the touch begins and
 * refreshed every 0.3 seconds while it is held, so a swipe is measured from a recent point rather
 * than the first contact.
 */
using UnityEngine;

public class SwipeGestureDetector
{
    public enum SwipeDirection
    {
        None,
        Up,
        RightUp,
        Right,
        RightDown,
        Down,
        LeftDown,
        Left,
        LeftUp
    }

    /// <summary>
    /// Bit values combined into m_inputs; one frame can carry several, such as Down with Repeat or
    /// Trigger with DoubleTap.
    /// </summary>
    private enum TouchStateFlags
    {
        None = 0,
        Trigger = 1 << 1,
        Down = 1 << 2,
        Release = 1 << 3,
        DoubleTap = 1 << 4,
        Repeat = 1 << 5
    }

    private SwipeDirection m_direction;
    /// <summary>
    /// Counts down while held; zeroed on touch begin, so the first held frame gives 0 - dt &lt;= 0
    /// and raises Repeat at once.
    /// </summary>
    private float m_longPressCnTime;
    /// <summary>
    /// Time left in the double-tap window, started by a release and counted down to zero at the top
    /// of UpdateGesture.
    /// </summary>
    private float m_repeatCnTime;
    /// <summary>
    /// Seconds since m_lastPress was last refreshed during a hold.
    /// </summary>
    private float m_lastPressCnSeconds;
    private uint m_inputs;
    private Vector2 m_swipeVec;
    private Vector2 m_lastPress;

    public int TouchIndex { get; private set; }

    public float RepeatInterval { get; set; }

    public float ReleaseCooldown { get; set; }

    /// <summary>
    /// targetTouchID is an index into Input's touch list, not a finger id.
    /// </summary>
    public SwipeGestureDetector(int targetTouchID)
    {
        RepeatInterval = 1f;
        ReleaseCooldown = 0.3f;
        TouchIndex = targetTouchID;
        ResetState();
    }

    /// <summary>
    /// m_lastPress and its timer are left as they are; the next touch begin sets them again.
    /// </summary>
    public void ResetState()
    {
        m_inputs = (uint)TouchStateFlags.None;
        m_longPressCnTime = 0;
        m_repeatCnTime = 0;
        m_swipeVec = Vector2.zero;
        m_direction = SwipeDirection.None;
    }

    public void UpdateGesture(float elapseTime)
    {
        if (m_repeatCnTime > 0)
        {
            m_repeatCnTime -= elapseTime;
            if (m_repeatCnTime < 0)
            {
                m_repeatCnTime = 0;
            }
        }

        // Flags describe only the current frame, so each query answers for the most recent
        // UpdateGesture call.
        m_inputs = (uint)TouchStateFlags.None;

        // The branches are exclusive by touch phase, so one frame is either begin, held, release
        // or nothing.
        if (FrameCheckTriggle())
        {
            GameHelper.SetFlag(ref m_inputs, (uint)TouchStateFlags.Trigger);
            //如果有触发输入时间,且在规定的CD中
            if (m_repeatCnTime > 0)
            {
                GameHelper.SetFlag(ref m_inputs, (uint)TouchStateFlags.DoubleTap);
            }

            m_longPressCnTime = 0;
            m_lastPress = GetCurrentTouchPosition();
            m_lastPressCnSeconds = 0;
        }
        else if (FrameCheckDown())//如果是按下的话
        {
            GameHelper.SetFlag(ref m_inputs, (uint)TouchStateFlags.Down);
            // With RepeatInterval 1 and dt 0.016, Repeat fires on the first held frame, then again
            // about 63 frames later.
            m_longPressCnTime -= elapseTime;
            if (m_longPressCnTime <= 0)
            {
                m_longPressCnTime = RepeatInterval;
                GameHelper.SetFlag(ref m_inputs, (uint)TouchStateFlags.Repeat);
            }

            m_lastPressCnSeconds += elapseTime;
            // The 0.3 is subtracted rather than reset, so a count of 0.31 keeps 0.01 and the
            // refresh cadence stays steady.
            if (m_lastPressCnSeconds >= 0.3f)
            {
                m_lastPress = GetCurrentTouchPosition();
                m_lastPressCnSeconds -= 0.3f;
            }
        }
        else if (FrameCheckRelease())
        {
            GameHelper.SetFlag(ref m_inputs, (uint)TouchStateFlags.Release);

            // A new touch beginning before this counts down to zero is flagged as a double tap.
            m_repeatCnTime = ReleaseCooldown;

            // Releases less than 80 units from the anchor count as taps with no direction.
            if (MathUtility.Distance2D(m_lastPress, GetCurrentTouchPosition()) >= 80f)
            {
                m_swipeVec = (GetCurrentTouchPosition() - m_lastPress).normalized;
                m_direction = DirFromAngle(MathUtility.AngleBetweenDegrees(m_lastPress, GetCurrentTouchPosition()));
            }
            else
            {
                m_direction = SwipeDirection.None;
            }
        }
        else
        {
            // Begin and held frames leave m_direction as it was; it is cleared here, when no touch
            // is at the index, or on a short release.
            m_direction = SwipeDirection.None;
        }
    }

    /// <summary>
    /// Splits the angle into 45-degree sectors centred on the axes; positive angles give upward
    /// directions, negative give downward. For example 30 gives RightUp and -100 gives Down, while
    /// anything at or beyond 157.5 or at or below -157.5 falls through to Left.
    /// </summary>
    SwipeDirection DirFromAngle(float angle)
    {
        if (Mathf.Abs(angle) <= 22.5f)
        {
            return SwipeDirection.Right;
        }
        if (angle < -22.5f && angle > -67.5f)
        {
            return SwipeDirection.RightDown;
        }
        if (angle <= -67.5f && angle > -112.5f)
        {
            return SwipeDirection.Down;
        }
        if (angle <= -112.5f && angle > -157.5f)
        {
            return SwipeDirection.LeftDown;
        }
        if (angle > 22.5f && angle < 67.5f)
        {
            return SwipeDirection.RightUp;
        }
        if (angle >= 67.5f && angle < 112.5f)
        {
            return SwipeDirection.Up;
        }
        if (angle >= 112.5f && angle < 157.5f)
        {
            return SwipeDirection.LeftUp;
        }
        return SwipeDirection.Left;
    }

    bool FrameCheckTriggle()
    {
        // A count not above the index means this touch slot is empty this frame.
        if (Input.touchCount <= TouchIndex)
        {
            return false;
        }

        TouchPhase phase = Input.GetTouch(TouchIndex).phase;
        return phase == TouchPhase.Began;
    }

    bool FrameCheckDown()
    {
        if (Input.touchCount <= TouchIndex)
        {
            return false;
        }
        TouchPhase phase = Input.GetTouch(TouchIndex).phase;
        return phase == TouchPhase.Moved || phase == TouchPhase.Stationary;
    }

    bool FrameCheckRelease()
    {
        if (Input.touchCount <= TouchIndex)
        {
            return false;
        }
        TouchPhase phase = Input.GetTouch(TouchIndex).phase;
        return phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
    }

    /// <summary>
    /// Returns Vector2.zero when the slot is empty.
    /// </summary>
    public Vector2 GetCurrentTouchPosition()
    {
        if (Input.touchCount <= TouchIndex)
        {
            return (Vector2.zero);
        }
        return (Input.GetTouch(TouchIndex).position);
    }

    public Vector2 GetTouchPosition()
    {
        if (Input.touchCount <= TouchIndex)
        {
            return (Vector2.zero);
        }
        return (Input.GetTouch(GetTouchIndex()).position);
    }

    /// <summary>
    /// 滑动起点是否在给定的矩形区域内
    /// </summary>
    /// <returns></returns>
    public bool IsStartWithin(Vector2 min, Vector2 max)
    {
        // Bounds are strict, and the test holds only while a swipe direction is set; the point
        // checked is the latest anchor, not necessarily the first contact.
        return IsSwiping()
            && min.x < m_lastPress.x && m_lastPress.x < max.x
            && min.y < m_lastPress.y && m_lastPress.y < max.y;
    }

    /// <summary>
    /// 按下
    /// </summary>
    /// <returns></returns>
    public bool IsTriggered()
    {
        return GameHelper.HasFlag(m_inputs, (uint)TouchStateFlags.Trigger);
    }

    public bool IsDown()
    {
        return GameHelper.HasFlag(m_inputs, (uint)TouchStateFlags.Down);
    }

    /// <summary>
    /// Reads the same flag as IsDown.
    /// </summary>
    public bool IsDownActive()
    {
        return GameHelper.HasFlag(m_inputs, (uint)TouchStateFlags.Down);
    }

    public bool IsReleased()
    {
        return GameHelper.HasFlag(m_inputs, (uint)TouchStateFlags.Release);
    }

    public bool IsDoubleTapped()
    {
        return GameHelper.HasFlag(m_inputs, (uint)TouchStateFlags.DoubleTap);
    }

    public bool IsRepeating()
    {
        return GameHelper.HasFlag(m_inputs, (uint)TouchStateFlags.Repeat);
    }

    /// <summary>
    /// 获取在屏幕上滑动的方向
    /// </summary>
    /// <returns></returns>
    public SwipeDirection GetDirection()
    {
        return m_direction;
    }

    public SwipeDirection GetCurrentDirection()
    {
        return m_direction;
    }

    /// <summary>
    /// True after a release of at least 80 units, until the direction is cleared again.
    /// </summary>
    public bool IsSwiping()
    {
        return m_direction != SwipeDirection.None;
    }

    public bool HasSwipeDirection()
    {
        return m_direction != SwipeDirection.None;
    }

    /// <summary>
    /// 获取我们滑动的向量
    /// </summary>
    /// <returns></returns>
    public Vector2 GetSwipeVector()
    {
        // Unit-length vector from the anchor to the release point, set only on a long enough
        // release.
        return m_swipeVec;
    }

    public Vector2 GetSwipeDelta()
    {
        return m_swipeVec;
    }

    public int GetTouchIndex()
    {
        return TouchIndex;
    }

    public int GetTouchIndexRaw()
    {
        return TouchIndex;
    }

    public int GetTouchIndexValue()
    {
        return TouchIndex;
    }

    public int GetTouchIndexCurrent()
    {
        return TouchIndex;
    }

    /// <summary>
    /// The new interval takes effect the next time the long-press countdown is reloaded.
    /// </summary>
    public void SetRepeatIntervalSeconds(float touchVal)
    {
        RepeatInterval = touchVal;
    }

    public void SetRepeatIntervalRaw(float touchVal)
    {
        RepeatInterval = touchVal;
    }

    public void SetRepeatIntervalValue(float touchVal)
    {
        RepeatInterval = touchVal;
    }

    /// <summary>
    /// Applies from the next release onward.
    /// </summary>
    public void SetReleaseCooldown(float touchVal)
    {
        ReleaseCooldown = touchVal;
    }

    public float GetReleaseCooldown()
    {
        return ReleaseCooldown;
    }
}
