/*
 * Swaps an Image's sprite with a cross-fade: the old sprite and color are copied onto a lazily
 * created child Image that fades toward transparent, while the main Image fades from zero alpha up
 * to the target color's alpha. Two coroutines drive the fades, and each new cross-fade stops any
 * running ones. The main fade's target alpha is kept in a shared field so a fade started mid-way
 * aims at the intended alpha rather than the partly faded one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(Image))]
public class UICrossFade : MonoBehaviour
{
    //===============================================================================

    Coroutine alphaCrossFadeCoroutine;
    Coroutine colorCrossFadeCoroutine;

    // target alpha of the running main image fade
    float? mainTargetAlpha;

    //===============================================================================

    // cache
    Image cache;

    // property
    public Image MainImage { get { return this.cache ?? (this.cache = this.GetComponent<Image>()); } }

    // create image instance
    Image SubImage
    {
        get
        {
            if (this.tempImage == null)
            {
                // The child is built once and reused; anchors 0..1 with zero sizeDelta stretch it
                // over the parent so it covers the main image exactly.
                var GO = new GameObject("SubImage");
                var RT = GO.AddComponent<RectTransform>();
                this.tempImage = GO.AddComponent<Image>();
                RT.SetParent(this.transform);
                RT.pivot = this.MainImage.rectTransform.pivot;
                RT.localScale = Vector3.one;
                RT.anchorMin = Vector2.zero;
                RT.anchorMax = Vector2.one;
                RT.anchoredPosition = Vector2.zero;
                RT.sizeDelta = Vector2.zero;
                this.tempImage.preserveAspect = true;
            }
            return this.tempImage;
        }
    }

    Image tempImage;
    //===============================================================================

    public void CrossFade(Sprite sprite, float duration, Action callback = null)
    {
        // The target is the main image's current color; if a fade is still running, its target
        // alpha is kept.
        var color = this.MainImage.color;
        // If a fade toward alpha 1 is halfway, color.a reads about 0.5; using the stored 1 keeps
        // the new fade from ending at 0.5.
        if (this.mainTargetAlpha.HasValue)
            color.a = this.mainTargetAlpha.Value;
        this.CrossFade(sprite, duration, color, callback);
    }

    /// <summary>
    /// 画像をクロスフェードを適用しながら変更します.
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="duration"></param>
    /// <param name="color"></param>
    /// <param name="callback"></param>
    public void CrossFade(Sprite sprite, float duration, Color color, Action callback = null)
    {
        // Same sprite returns early, so the color is not applied and the callback is not invoked.
        if (this.MainImage.sprite == sprite)
            return;

        // copy
        this.SubImage.sprite = this.MainImage.sprite;
        // Must be copied before the main image is overwritten just below.
        this.SubImage.color = this.MainImage.color;

        // MainImageのクロスフェード先を変更します.
        this.MainImage.sprite = sprite;
        this.MainImage.color = color;

        // copy to started anime
        {
            if (this.alphaCrossFadeCoroutine != null)
                StopCoroutine(alphaCrossFadeCoroutine);

            // Taken from the copied main color, so an interrupted fade continues from the visible
            // alpha.
            float startAlpha = this.SubImage.color.a;

            // tempImageを徐々に透明にする
            this.alphaCrossFadeCoroutine = StartCoroutine(TweenHelper.Loop(duration, (milisec) =>
            {
                ArrayUtility.SetAlpha(this.SubImage, Mathf.Lerp(startAlpha, 0f, milisec));
            }, null));

            if (this.colorCrossFadeCoroutine != null)
                StopCoroutine(colorCrossFadeCoroutine);

            float targetAlpha = color.a;
            this.mainTargetAlpha = targetAlpha;

            // MainImageを徐々に指定色のアルファ値まで表示します
            this.colorCrossFadeCoroutine = StartCoroutine(TweenHelper.Loop(duration, (milisec) =>
            {
                ArrayUtility.SetAlpha(this.MainImage, Mathf.Lerp(0f, targetAlpha, milisec));
            }, () =>
            {
                // Skipped if a later cross-fade stops this coroutine, but that call overwrites the
                // field anyway.
                this.mainTargetAlpha = null;
                if (callback != null)
                    callback();
            }));
        }
    }
}
