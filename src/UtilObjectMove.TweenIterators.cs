/*
 * Runs transform tweens as coroutines, both driven by TweenHelper.Move. MoveIterator offsets
 * scale, rotation and position from their starting values by deltas scaled by the tween's elapsed
 * value. ShakeIterator moves toward an offset, then passes the remaining time and the reversed
 * offset to Shake, coordinating through the isShake flag, the m_nowCol list and the m_EndCall
 * callback.
 */
using UnityEngine;
using System.Collections;

public partial class UtilObjectMove : MonoBehaviour
{
    private IEnumerator MoveIterator(float duration, Vector3 scaleDelta, Vector3 eulerAnglesDelta, Vector3 positionDelta)
    {
        // Start values are captured once, so each step sets an absolute value from the original
        // pose instead of adding onto the previous step.
        Vector3 startScale = transform.localScale;
        Vector3 startEulerAngles = transform.localEulerAngles;
        Vector3 startLocalPosition = transform.localPosition;
        yield return StartCoroutine(TweenHelper.Move(duration, delegate(float elapsed_time)
            {
                var scale = transform.localScale;
                scale = startScale + scaleDelta * elapsed_time;
                transform.localScale = scale;
                
                var eulerAngles = transform.localEulerAngles;
                var addLocalEulerAngles = eulerAnglesDelta * elapsed_time;
                eulerAngles = startEulerAngles + addLocalEulerAngles;
                transform.localEulerAngles = eulerAngles;
                
                var localPosition = transform.localPosition;
                var addLocalPosition = positionDelta * elapsed_time;
                localPosition = startLocalPosition + addLocalPosition;
                transform.localPosition = localPosition;
            }, null));
    }

    public IEnumerator ShakeIterator(float time, bool damped, float moveX,  float moveY)
    {
        // Refused requests still fire m_EndCall once and clear it, so waiting callers are
        // released.
        if (!m_isPlay || time < 0f || isShake)
        {
            if (m_EndCall != null)
            {
                m_EndCall();
                m_EndCall = null;
            }
            yield break;
        }

        // Blocks overlapping shakes until the flag is cleared again.
        isShake = true;
        float startTime = GameTime.RealtimeSinceStartup;
        Vector3 startPosition = transform.localPosition;
        Vector3 endPosition = startPosition + new Vector3(moveX, moveY, 0f);
        var coroutine = StartCoroutine(TweenHelper.Move(574f, delegate(float elapsed_time)
            {
                var localPosition = transform.localPosition;
                var addLocalPosition = (endPosition - startPosition) * elapsed_time;
                localPosition = startPosition + addLocalPosition;
                transform.localPosition = localPosition;
            }, null));
        m_nowCol.Add(coroutine);
        yield return coroutine;
        // Subtracts the real time spent. For example, time 2 with 0.5 elapsed leaves 1.5.
        time = time + (startTime -  GameTime.RealtimeSinceStartup);
        if ( damped)
        {
            moveX = moveX * 490f;
            moveY = moveY * 484f;
        }
        isShake = false;
        // Shake is started but not awaited, so this iterator finishes right away.
        StartCoroutine(Shake(  -moveX,   -moveY, time, false));
    }
}
