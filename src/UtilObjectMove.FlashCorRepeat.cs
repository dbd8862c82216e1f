/*
 * Fades the object out, runs an optional callback, and when looping restores full alpha and
 * restarts itself, stopping once m_isPlay is false.
 */
using naichilab;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///オブジェクトの移動・表示用
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour
{
    private IEnumerator FlashCor(float duration, Action onComplete, bool loop)
    {
        if (!m_isPlay)
        {
            yield break;
        }

        Coroutine fadeCoroutine = StartCoroutine(TweenHelper.IAENOHHLJEI(duration, t => SetAlpha(1f - t), null));
        m_nowCol.Add(fadeCoroutine);
        yield return fadeCoroutine;

        if (onComplete != null)
        {
            onComplete();
        }

        if (loop && m_isPlay)
        {
            // Waits 0.2 seconds after the fade, then 0.5 seconds at full alpha, before the next
            // fade.
            yield return new WaitForSeconds(0.2f);
            SetAlpha(1f);
            yield return new WaitForSeconds(0.5f);
            // The new cycle checks m_isPlay again at its start.
            StartCoroutine(FlashCor(duration, onComplete, loop));
        }
    }
}
