/*
 * Drives part of a heal cut-in's UI. Nested callback classes write values into fields of the
 * enclosing BattleCutInHeal, and a hand-written enumerator fades in the text area.
 * CharaViewCallbacks reaches the host through OwnerSequence, so OwnerSequence and its host must be
 * set before any callback runs. Every SetCharaAlpha method writes the same character CanvasGroup
 * alpha, and every Show or Hide texture method updates the same RawImage and records the character
 * object. OpenTextAreaSequence shows the text area, then starts two alpha tweens one after another
 * through the host's StartCoroutine, yielding each returned Coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInHeal : BattleCutInBase
{
  private sealed partial class CharaBackHideSequence
  {
    private sealed partial class CharaViewCallbacks
    {
      /// <summary>
      /// Path to the host component. Every callback dereferences OwnerSequence.host, so a null here
      /// throws on the first call.
      /// </summary>
      internal CharaBackHideSequence OwnerSequence;

      /// <summary>
      /// Last character object passed to any Show or Hide texture callback. Each such call
      /// overwrites it, whichever numbered variant fired.
      /// </summary>
      internal GameObject CharaObject;

      /// <summary>
      /// Alpha setter meant to be passed as a float callback. CanvasGroup alpha scales the opacity
      /// of everything under the character parent, so 0.5 shows the character at half opacity.
      /// </summary>
      internal void SetCharaAlpha1(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      internal void SetCharaAlpha2(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      internal void SetCharaAlpha3(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      /// <summary>
      /// Deactivates the RawImage first and still assigns the texture and size, so the image is
      /// already configured when a show callback activates it. For example, a size of (512, 512)
      /// goes into sizeDelta even while the image is hidden.
      /// </summary>
      internal void HideCharaTexture1(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(false);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      /// <summary>
      /// Works like the hide variants except that the RawImage is activated, so the texture becomes
      /// visible at the given sizeDelta.
      /// </summary>
      internal void ShowCharaTexture1(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(true);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void HideCharaTexture2(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(false);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void HideCharaTexture3(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(false);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void SetCharaAlpha4(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      internal void HideCharaTexture4(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(false);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void ShowCharaTexture2(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(true);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void ShowCharaTexture3(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(true);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void SetCharaAlpha5(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      internal void SetCharaAlpha6(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      internal void SetCharaAlpha7(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      internal void ShowCharaTexture4(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(true);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void HideCharaTexture5(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(false);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void SetCharaAlpha8(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      internal void SetCharaAlpha9(float alpha)
      {
        this.OwnerSequence.host.m_CharaParentGroup.alpha = alpha;
      }

      internal void HideCharaTexture6(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(false);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      internal void HideCharaTexture7(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(false);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }

      /// <summary>
      /// Like every hide variant, this differs from the show variants only in passing false to
      /// SetActive.
      /// </summary>
      internal void HideCharaTexture8(RenderTexture texture, GameObject character, Vector2 size)
      {
        this.OwnerSequence.host.m_CharaRawImg.gameObject.SetActive(false);
        this.OwnerSequence.host.m_CharaRawImg.texture = texture;
        this.OwnerSequence.host.m_CharaRawImg.rectTransform.sizeDelta = size;
        this.CharaObject = character;
      }
    }
  }

  private sealed partial class OpenTextAreaSequence : IEnumerator, IDisposable, IEnumerator<object>
  {
    /// <summary>
    /// Host whose CanvasGroups and StartCoroutine the sequence uses. It must be set before the
    /// first MoveNext.
    /// </summary>
    internal BattleCutInHeal Owner;
    /// <summary>
    /// Holds the Coroutine most recently started, which both Current properties return. It is null
    /// before the first MoveNext.
    /// </summary>
    internal object CurrentItem;
    /// <summary>
    /// Set by Dispose and checked after each step, so a disposal during a step keeps State at -1
    /// and ends the sequence.
    /// </summary>
    internal bool IsDisposing;
    /// <summary>
    /// Step to run on the next MoveNext: 0 starts, 1 runs the second fade, 2 finishes. The value -1
    /// means finished or currently running.
    /// </summary>
    internal int State;

    /// <summary>
    /// Callback for the first tween. It writes the text area CanvasGroup alpha.
    /// </summary>
    internal void SetTextAreaAlphaInner(float alpha)
    {
      this.Owner.m_TextAreaGroup.alpha = alpha;
    }

    /// <summary>
    /// Callback for the second tween. It writes the text mask CanvasGroup alpha.
    /// </summary>
    internal void SetTextMaskAlpha2(float alpha)
    {
      this.Owner.m_TextMaskGroup.alpha = alpha;
    }

    object IEnumerator.Current
    {
      [DebuggerHidden]
      get
      {
        return this.CurrentItem;
      }
    }

    public bool MoveNext()
    {
      // State is cleared to -1 before the step runs, so an exception inside a step leaves the
      // enumerator finished instead of repeating that step.
      int step = this.State;
      this.State = -1;
      switch (step)
      {
        case 0:
          // The area is displayed before its alpha tween starts.
          this.Owner.DispTextArea();
          // Passes 0, 1 and 0.2 with the alpha setter to UtilBattle.ChangeValue. Yielding the
          // returned Coroutine makes a Unity caller wait for it before the mask tween in step 1
          // begins.
          this.CurrentItem = this.Owner.StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, new Action<float>(this.SetTextAreaAlphaInner), null));
          if (!this.IsDisposing)
            this.State = 1;
          return true;
        case 1:
          // Runs only after the first tween's Coroutine has been yielded, so the mask tween
          // follows the area tween and does not overlap it.
          this.CurrentItem = this.Owner.StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, new Action<float>(this.SetTextMaskAlpha2), null));
          if (!this.IsDisposing)
            this.State = 2;
          return true;
        // Reached on the MoveNext after the second yield. It ends the sequence by returning false.
        case 2:
          this.State = -1;
          break;
      }
      // Any state other than 0 or 1, including -1 after disposal, falls through to here.
      return false;
    }

    object IEnumerator<object>.Current
    {
      [DebuggerHidden]
      get
      {
        return this.CurrentItem;
      }
    }

    [DebuggerHidden]
    public void Dispose()
    {
      // Marks disposal and sets State to -1, so any later MoveNext returns false.
      this.IsDisposing = true;
      this.State = -1;
    }

    [DebuggerHidden]
    public void Reset()
    {
      throw new NotSupportedException();
    }
  }
}
