using UnityEngine;




/// <summary>
/// Base for checkers that add to the owner's count while their effect runs and take it back when it
/// ends; every hook does nothing by default.
/// </summary>
public class AutoDestructChecker : MonoBehaviour {

	/// <summary>
	/// Null until one of the assign methods runs; subclasses skip all counting while it is null.
	/// </summary>
	protected AutoDestruct owner;		// autodesturct

    public virtual void OnCountUp() { }

    public virtual void RefreshTargetState() { }

    public virtual void UpdateTargetFlag() { }

    public virtual void ResetTargetState() { }

    public virtual void OnPreCheck() { }

    /// <summary>
    /// Each of these setters only stores the owner and counts nothing, so an init hook must run
    /// afterwards for the checker's unit to be added.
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

    public virtual void AdTargetInit() { }

    public virtual void OnCheckEnd() { }

    public virtual void OnLateCountUp() { }

    public virtual void OnTargetCountUp() { }

    public virtual void OnFrameCountUp() { }

    public virtual void OnTargetCountOnce() { }

    public virtual void OnTargetHold() { }

    public virtual void OnTargetPause() { }

    public virtual void OnTargetIdle() { }

    public virtual void OnTargetAlive() { }
}
