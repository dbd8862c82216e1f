/*
 * Base component for checkers that share an AutoDestruct's count. It keeps the owner reference,
 * which several equivalent setter methods store, and declares virtual hooks with empty bodies.
 * Subclasses override the hooks they need and read owner to raise or lower the count. Their
 * overrides check owner for null first, because it stays null until a setter runs.
 */
using UnityEngine;




public class AutoDestructChecker : MonoBehaviour {

	/// <summary>
	/// Null until one of the setter methods below runs; nothing else in this class assigns it.
	/// </summary>
	protected AutoDestruct owner;		// autodesturct

    public virtual void OnCountUp() { }

    public virtual void RefreshTargetState() { }

    public virtual void UpdateTargetFlag() { }

    public virtual void ResetTargetState() { }

    public virtual void OnPreCheck() { }

    /// <summary>
    /// This setter and AssignAutoDestructOwner, BindAutoDestruct, LinkAutoDestruct,
    /// ConnectAutoDestruct, RegisterAutoDestruct, AttachAutoDestruct and SetAutoDestruct all write
    /// the same field, so whichever runs last decides the owner.
    /// </summary>
    public void AssignDestructor(AutoDestruct autoDestruct) { owner = autoDestruct; }


    public virtual void OnLateCheck() { }




    public void AssignAutoDestructOwner(AutoDestruct autoDestruct) { owner = autoDestruct; }


    public virtual void OnTimerCount() { }

    public void BindAutoDestruct(AutoDestruct autoDestruct) { owner = autoDestruct; }


    public void LinkAutoDestruct(AutoDestruct autoDestruct) { owner = autoDestruct; }


    public virtual void ApplyTargetState() { }

    public void ConnectAutoDestruct(AutoDestruct autoDestruct) { owner = autoDestruct; }


    public virtual void OnDestructStart() { }


    public void RegisterAutoDestruct(AutoDestruct autoDestruct) { owner = autoDestruct; }


    public virtual void SyncTargetState() { }


    public void AttachAutoDestruct(AutoDestruct autoDestruct) { owner = autoDestruct; }



    public void SetAutoDestruct(AutoDestruct autoDestruct) { owner = autoDestruct; }

    /// <summary>
    /// Empty here; the checker subclasses override it to add one to the owner's count when their
    /// target condition holds at start.
    /// </summary>
    public virtual void AdTargetInit() { }

    public virtual void OnCheckEnd() { }

    /// <summary>
    /// Empty in the base; overrides add one to the count under their own condition, and nothing in
    /// this class takes it back.
    /// </summary>
    public virtual void OnLateCountUp() { }

    public virtual void OnTargetCountUp() { }

    public virtual void OnFrameCountUp() { }

    public virtual void OnTargetCountOnce() { }

    public virtual void OnTargetHold() { }

    public virtual void OnTargetPause() { }

    public virtual void OnTargetIdle() { }

    public virtual void OnTargetAlive() { }

    /// <summary>
    /// The Capture hooks from here down have empty bodies, so calling one on a checker that does
    /// not override it changes nothing.
    /// </summary>
    public virtual void CaptureStartState() { }

    public virtual void CaptureEnableState() { }

    public virtual void CaptureResumeState() { }

    public virtual void CaptureStateAndCountPlay() { }

    public virtual void CaptureStateCountUp() { }

    public virtual void CaptureStateCountLift() { }

    public virtual void CaptureStateCountTick() { }

    public virtual void CaptureStateHoldCount() { }

    public virtual void CaptureStateHoldTally() { }

    public virtual void CaptureStateHoldLevel() { }

    public virtual void CaptureStatePauseTally() { }

    public virtual void CaptureStatePauseLevel() { }

    public virtual void CaptureStateCountBeat() { }

    public virtual void CaptureStateCountPulse() { }

    public virtual void CaptureStateCountSwell() { }

    public virtual void CaptureStateCountDrift() { }

    public virtual void CaptureStateCountSettle() { }

    public virtual void CaptureStateHoldRelay() { }

    public virtual void CaptureStateCountStep() { }

    public virtual void CaptureStatePauseStep() { }

    public virtual void CaptureStateCountSwing() { }

    public virtual void CaptureStateHoldSwing() { }

    public virtual void CaptureStatePauseSwing() { }

    public virtual void CaptureStateCountNudge() { }

    public virtual void CaptureStateCountFlick() { }

    public virtual void CaptureStateCountSpin() { }

    public virtual void CaptureStateCountRoll() { }

    public virtual void CaptureStateHoldRoll() { }

    public virtual void CaptureStatePauseRoll() { }

    public virtual void CaptureStateHoldDrift() { }

    public virtual void CaptureStatePauseDrift() { }

    public virtual void CaptureStateCountLatch() { }

    public virtual void CaptureStateHoldLatch() { }

    public virtual void CaptureStatePauseLatch() { }
}
