/*
 * Handles the results of tutorial progress callbacks. A CompletionState holds a ProgressContext.
 * Each of its handlers ignores its argument and calls Finish with true or false. Finish records
 * that flag, raises the manager's CurrentProgress to the context's minimum, and then runs the
 * optional completion action. Each DialogProgressContext sets or clears one entry of the manager's
 * ProgressFlags and then notifies a callback, doing nothing when its index is the default id.
 */
using System;
using System.Collections;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
  /// <summary>
  /// 進行度の保存要求: 保存後に反映する進行度と完了時の処理
  /// </summary>
  private sealed class ProgressContext
  {
    /// <summary>
    /// Optional, because Finish checks for null before invoking it, and it runs only after the
    /// progress floor is applied.
    /// </summary>
    internal Action OnComplete;
    internal TutorialManager Manager;
    /// <summary>
    /// Floor for Manager.CurrentProgress; Finish can raise progress to this value but never lowers
    /// it.
    /// </summary>
    internal int MinimumProgress;
  }

  private sealed partial class CompletionState
  {
    /// <summary>
    /// Must be set, with a non-null Manager, before any handler runs, since Finish dereferences it
    /// without a check.
    /// </summary>
    internal ProgressContext Context;
    /// <summary>
    /// Written by Finish, and IsAnimating and IsCursorLocked read it back, so those two always
    /// return opposite values.
    /// </summary>
    internal bool Completed;

    /// <summary>保存の応答で Completed が立ったら true</summary>
    internal bool IsAnimating() => this.Completed;

    /// <summary>保存の応答で Completed が下りたら true</summary>
    internal bool IsCursorLocked() => !this.Completed;

    /// <summary>通信エラー時の続き処理(なし)</summary>
    internal IEnumerator ShowRoutine() => null;

    internal IEnumerator ScrollRoutine() => null;

    private void Finish(bool completed)
    {
      this.Completed = completed;
      // For example, a CurrentProgress of 3 with a MinimumProgress of 5 becomes 5, while a
      // CurrentProgress of 7 stays 7.
      if (this.Context.Manager.CurrentProgress < this.Context.MinimumProgress)
        this.Context.Manager.CurrentProgress = this.Context.MinimumProgress;
      if (this.Context.OnComplete != null)
        this.Context.OnComplete.Invoke();
    }

    /// <summary>
    /// Every handler from here to the end of the class discards its argument and differs only in
    /// the flag it passes to Finish.
    /// </summary>
    internal void OnStepReverted(object arg) => this.Finish(false);

    internal void OnStepAdvanced(object arg) => this.Finish(true);

    internal void OnPanelOpened(object arg) => this.Finish(true);

    internal void OnPanelClosed(object arg) => this.Finish(false);

    internal void OnDialogDismissed(object arg) => this.Finish(false);

    internal void OnDialogShown(object arg) => this.Finish(true);

    internal void OnHintRevealed(object arg) => this.Finish(true);

    internal void OnHintHidden(object arg) => this.Finish(false);

    internal void OnMenuCollapsed(object arg) => this.Finish(false);

    internal void OnMenuExpanded(object arg) => this.Finish(true);

    internal void OnOverlayFadedIn(object arg) => this.Finish(true);

    internal void OnArrowShown(object arg) => this.Finish(true);

    internal void OnTooltipShown(object arg) => this.Finish(true);

    internal void OnArrowReset(object arg) => this.Finish(false);

    internal void OnOverlayFaded(object arg) => this.Finish(false);

    internal void OnTooltipCleared(object arg) => this.Finish(false);

    internal void OnBubbleDeactivated(object arg) => this.Finish(false);

    internal void OnHighlightRemoved(object arg) => this.Finish(false);

    internal void OnFocusLost(object arg) => this.Finish(false);

    internal void OnGuideSuspended(object arg) => this.Finish(false);

    internal void OnCursorHidden(object arg) => this.Finish(false);

    /// <summary>
    /// This handler passes false while OnCardRevealed passes true, so the two leave Completed in
    /// opposite states.
    /// </summary>
    internal void OnCardFlipped(object arg) => this.Finish(false);

    internal void OnBubbleActivated(object arg) => this.Finish(true);

    internal void OnSpotlightDimmed(object arg) => this.Finish(false);

    internal void OnHighlightApplied(object arg) => this.Finish(true);

    internal void OnFocusGained(object arg) => this.Finish(true);

    internal void OnMaskCleared(object arg) => this.Finish(false);

    internal void OnGuideResumed(object arg) => this.Finish(true);

    internal void OnCursorShown(object arg) => this.Finish(true);

    internal void OnCardRevealed(object arg) => this.Finish(true);

    internal void OnPulseStopped(object arg) => this.Finish(false);

    internal void OnBannerRetracted(object arg) => this.Finish(false);

    internal void OnSpotlightLit(object arg) => this.Finish(true);

    internal void OnCalloutHidden(object arg) => this.Finish(false);

    internal void OnMaskApplied(object arg) => this.Finish(true);

    internal void OnPulseStarted(object arg) => this.Finish(true);

    internal void OnSkipDisabled(object arg) => this.Finish(false);

    internal void OnBannerExtended(object arg) => this.Finish(true);

    internal void OnCalloutShown(object arg) => this.Finish(true);
  }

  private sealed partial class DialogProgressContext
  {
    /// <summary>
    /// Index into Manager.ProgressFlags; when it equals DefaultProgressId, all four methods skip
    /// both the write and the callback.
    /// </summary>
    internal int Index;
    /// <summary>
    /// Invoked without a null check, so it must be set whenever Index is not DefaultProgressId.
    /// </summary>
    internal Action ChangedCallback;
    internal TutorialManager Manager;

    internal void DeactivateEntry(object arg)
    {
      if (this.Index != TutorialManager.DefaultProgressId)
      {
        // The flag is written before the callback runs, so the callback sees the new value.
        this.Manager.ProgressFlags[this.Index] = false;
        this.ChangedCallback.Invoke();
      }
    }

    internal void ActivateEntry(object arg)
    {
      if (this.Index != TutorialManager.DefaultProgressId)
      {
        this.Manager.ProgressFlags[this.Index] = true;
        this.ChangedCallback.Invoke();
      }
    }

    /// <summary>
    /// Has the same effect as DeactivateEntry, and ActivateSlot matches ActivateEntry in the same
    /// way.
    /// </summary>
    internal void DeactivateSlot(object arg)
    {
      if (this.Index != TutorialManager.DefaultProgressId)
      {
        this.Manager.ProgressFlags[this.Index] = false;
        this.ChangedCallback.Invoke();
      }
    }

    internal void ActivateSlot(object arg)
    {
      if (this.Index != TutorialManager.DefaultProgressId)
      {
        this.Manager.ProgressFlags[this.Index] = true;
        this.ChangedCallback.Invoke();
      }
    }
  }
}
