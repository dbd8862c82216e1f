/*
 * Animates this object's transform and its CanvasGroup alpha over time using per-frame coroutines.
 * Each public method captures start values, builds a step callback that maps a progress value from
 * 0 to 1 onto the transform or alpha, and hands it to the shared Tweener loop. Tweener advances by
 * Time.deltaTime and calls onComplete once the loop ends. Most overloads return the Coroutine
 * handle so callers can yield on it. The IEnumerator overload must itself be started with
 * StartCoroutine.
 */
using UnityEngine;

using System.Collections;

[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour {
    private IEnumerator                 CurrentMoveObjectCoroutine;
private IEnumerator Tweener(float duration, System.Action<float> step, System.Action onComplete) {
            // A null callback becomes a no-op so the final call needs no check.
            if (onComplete == null)
                onComplete = () => { };

            float                           elapsed  = 0;
            // With a duration of zero or less the loop never runs, step is never called and the
            // transform stays where it was, but onComplete still fires.
            while (elapsed < duration) {
                // Time is added before progress is computed, so the first step is already past 0.
                elapsed                        += Time.deltaTime;
                // InverseLerp clamps to 0..1, so an overshoot lands exactly on 1. For example,
                // duration 2 and elapsed 2.1 give progress 1 and the exact target values.
                float                           progress = Mathf.InverseLerp(0, duration, elapsed);
                step(progress);
                yield return                    null;
            }
            onComplete();
        }
    

    public Coroutine MoveObject(Vector3 targetScale, Vector3 targetEulerAngles, Vector3 targetPosition, float duration, System.Action onComplete = null) {
        // Deltas are taken from the transform at call time, so a tween started while another is
        // running interpolates from mid-animation values.
        Vector3                         scaleDelta = targetScale - transform.localScale;
        Vector3                         startScale = transform.localScale;

        // localEulerAngles reads back in the 0..360 range and the delta is not wrapped. With 350
        // current and 10 target, the delta is -340, so the rotation takes the long way round.
        Vector3                         eulerAnglesDelta = targetEulerAngles - transform.localEulerAngles;
        Vector3                         startEulerAngles = transform.localEulerAngles;

        Vector3                         positionDelta = targetPosition - transform.localPosition;
        Vector3                         startPosition = transform.localPosition;

        return                          StartCoroutine(Tweener(duration, (t) => {
                                            transform.localScale            = startScale + (scaleDelta * t);
                                            transform.localEulerAngles      = startEulerAngles + (eulerAnglesDelta * t);
                                            transform.localPosition         = startPosition + (positionDelta * t);
                                        }, onComplete));
    }

    public Coroutine MoveObjectPosition(float fromX, float toX, float expfinisher, float duration, System.Action onComplete) {

        return  StartCoroutine(Tweener(duration, n => {
            float eased = Mathf.SmoothStep(0, 1, Use.easeOutQuint(n));

            // Only x moves. The world position is pinned to y 0 and z -51 on every frame.
            transform.position = Use.Vector3Lerp(eased, new Vector3(fromX, 0, -51f), new Vector3(toX, 0, -51f));
            // Alpha depends only on expfinisher and not on progress, so it holds one value for the
            // whole tween.
            GetComponent<CanvasGroup>().alpha = Use.easeOutQuint(expfinisher);

        },onComplete));
    }

    public Coroutine MoveObjectTransparancy(float fromAlpha, float toAlpha, float duration, System.Action onComplete) {
        return StartCoroutine(Tweener(duration, n => GetComponent<CanvasGroup>().alpha = Mathf.Lerp(fromAlpha, toAlpha,n), onComplete));
    }

    public Coroutine MoveObjectPositionEaseOutCubic(float fromX, float toX, float expfinisher, float duration, System.Action onComplete) {
        return StartCoroutine(Tweener(duration, (n) => {
            float eased = Mathf.SmoothStep(0, 1, Use.easeOutCubic(n));

            transform.position = Use.Vector3Lerp(eased, new Vector3(fromX, 0, -51f), new Vector3(toX, 0, -51f));
            GetComponent<CanvasGroup>().alpha = Use.easeOutCubic(expfinisher);
        }, onComplete));
    }

    public Coroutine MoveObjectScale(Vector3 fromScale, Vector3 toScale, float expfinisher, float duration, System.Action onComplete) {

        return StartCoroutine(Tweener(duration, (n) => {
            float eased = Mathf.SmoothStep(0, 1, Use.easeOutCubic(n));

            transform.localScale = Use.Vector3Lerp(eased, fromScale, toScale);
            GetComponent<CanvasGroup>().alpha = Use.easeOutCubic(expfinisher);
        },onComplete));
    }

    public Coroutine MoveObjectRotation(Vector3 targetEulerAngles, float expfinisher, float duration, System.Action onComplete) {

        return StartCoroutine(Tweener(duration, (n) => {
            float eased = Mathf.SmoothStep(0, 1, Use.easeOutCubic(n));

            // X and y are set straight to the target each frame. Quaternion.identity.z is 0, so z
            // sweeps from 0 toward the target by the shortest angle.
            transform.rotation = Quaternion.Euler(targetEulerAngles.x, targetEulerAngles.y, Mathf.LerpAngle(Quaternion.identity.z, targetEulerAngles.z, eased));

            GetComponent<CanvasGroup>().alpha = Use.easeOutCubic(expfinisher);
        },onComplete));
    }

    public Coroutine MoveObject(Vector3 startPosition, float positionScale, Vector3 targetScale, Vector3 targetEulerAngles, Vector3 targetPosition, float expfinisher, float duration, System.Action onComplete) {
        // The tween starts from this scaled point rather than from the current localPosition.
        Vector3 startLocalPosition = positionScale * startPosition;
        

        Vector3 scaleDelta = targetScale - transform.localScale;
        Vector3 startScale = transform.localScale;
        Vector3 eulerAnglesDelta = targetEulerAngles - transform.localEulerAngles;
        Vector3 startEulerAngles = transform.localEulerAngles;
        Vector3 positionDelta = targetPosition - startLocalPosition;

        return StartCoroutine(Tweener(duration, (t) =>
        {
            transform.localScale = startScale + (scaleDelta * t);
            transform.localEulerAngles = startEulerAngles + (eulerAnglesDelta * t);
            transform.localPosition = startLocalPosition + (positionDelta * t);

            // expfinisher is written as raw alpha each frame, unlike the eased overloads.
            GetComponent<CanvasGroup>().alpha = expfinisher;
        }, onComplete));
    }

    public IEnumerator MoveObject(Vector3 startPosition, float duration, Vector3 targetScale, Vector3 targetEulerAngles, Vector3 targetPosition, System.Action onComplete) {
        Vector3 scaleDelta = targetScale - transform.localScale;
        Vector3 startScale = transform.localScale;
        Vector3 eulerAnglesDelta = targetEulerAngles - transform.localEulerAngles;
        Vector3 startEulerAngles = transform.localEulerAngles;
        Vector3 positionDelta = targetPosition - startPosition;

        // The inner tween gets a null callback so that onComplete runs here, after the yield, and
        // only once.
        Coroutine moveCoroutine = StartCoroutine(Tweener(duration, (t) => {
            transform.localScale = startScale + (scaleDelta * t);
            transform.localEulerAngles = startEulerAngles + (eulerAnglesDelta * t);
            transform.localPosition = startPosition + (positionDelta * t);
        }, null));
        yield return moveCoroutine;

        if (onComplete != null)
            onComplete();
        // Waits one more frame before the outer coroutine finishes.
        yield return null;
    }
}
