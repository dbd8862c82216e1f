/*
 * Tweens the menu canvas alpha, plays a reward sound, then fades in the letter with the given
 * sprite, keeping touches blocked until the letter's fade-in callback fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class LoginBonusMenu : BaseMenu
{
    IEnumerator MyPageInCoroutine(Sprite _Sprite)
    {
        ScreenManager.TouchGuardEnabled = true;

        yield return StartCoroutine(TweenHelper.IenFloat(1f, (float start) =>
        {
            m_CanvasGroup.alpha = (1f - start);
        }, null));

        // Cleared by the FadeIn callback; the WaitWhile below polls it each frame, so the touch
        // guard stays on until then.
        var contents = 1.0f;
        SoundManager.PlaySE((SoundManager.SE.SE_UI_REWARD));
        m_Letter.FadeIn(_Sprite, () =>
        {
            contents = 0.0f;
        });
        yield return new WaitWhile(() => contents > 0);

        ScreenManager.TouchGuardEnabled = false;
        yield break;
    }
}
