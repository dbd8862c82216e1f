/*
 * Mirrors whether a ParticleSystem is still alive in the owner's shared count. While it is alive,
 * this checker holds one unit of the count, and Update gives that unit back when IsAlive turns
 * false or takes it again if the system revives. Every override hook resets the flag to whether a
 * target is assigned; some then add one to the count, others add zero and so only refresh the
 * flag.
 */
using UnityEngine;


public class ADC_Particle : AutoDestructChecker {




	public ParticleSystem checkTarget;		// my target to increment/drecriment count for destroy Gameobject

	/// <summary>
	/// True while this checker holds a unit of the owner's count; Update compares it with IsAlive
	/// each frame.
	/// </summary>
	bool _UpdateCheck;

    public override void RefreshTargetState()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count += 0;
    }


    public override void OnTargetHold()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count += 0;
    }



    public override void OnTargetIdle()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count += 0;
    }

    public override void OnTargetPause()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
        owner.count += 0;
    }

    public override void OnTargetCountOnce()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
        owner.count++;
    }

    public override void ApplyTargetState()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
        owner.count += 0;
    }

    public override void OnTargetAlive()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count++;
    }

    public override void OnFrameCountUp()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count += 0;
    }

    public override void UpdateTargetFlag()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
        owner.count += 0;
    }

    public override void OnLateCountUp()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count++;
    }

    public override void AdTargetInit()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
            owner.count++;
    }

    void Update()
    {
        if (owner == null)
            return;
        if (checkTarget == null)
            return;
        // Example: after AdTargetInit the flag is true and count rose by 1. When the particles
        // die, IsAlive is false, so the flag flips and count drops by 1. Later frames change
        // nothing until IsAlive differs from the flag again.
        if (checkTarget.IsAlive() != _UpdateCheck)
        {
            _UpdateCheck = !_UpdateCheck;
            owner.count += _UpdateCheck ? 1 : -1;
        }
    }
}
