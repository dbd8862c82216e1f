using UnityEngine;



/// <summary>
/// Holds the owner's count up while layer 0's current state is short of its end, releasing its share
/// once normalizedTime reaches 1.
/// </summary>
public class ADC_Animator : AutoDestructChecker {


	public Animator checkTarget;		// my target to increment/drecriment count for destroy Gameobject

	bool _UpdateCheck;


	// Use this for initialization
	public override void AdTargetInit () {
	  // The flag starts true only with a target; it then means this checker holds one unit of the
	  // owner's count.
	  _UpdateCheck = checkTarget != null;
	  if ( owner != null && _UpdateCheck )
	  owner.count++;

	}

	// Update is called once per frame
	void Update () {
	    if (  owner == null )
	    return;
	if ( checkTarget == null )
	return;
	    
		// normalizedTime reaches 1.0 at the end of one pass and keeps growing on a looping state;
		// the flag lets this branch run only once.
		if ( _UpdateCheck && checkTarget.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f ){
		
		_UpdateCheck =  !_UpdateCheck;		
		// Adds one when the flag turns true and removes one when it turns false, so a single
		// checker never moves the count by more than one.
		owner.count  += _UpdateCheck == true ? 1 : -1;
		}
	}

    public override void ResetTargetState()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
            owner.count += 0;
    }

    public override void SyncTargetState()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
            owner.count += 0;
    }

    public override void OnCountUp()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count++;
    }

    public override void RefreshTargetState()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count++;
    }

    public override void OnTargetCountUp()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count++;
    }

    public override void OnFrameCountUp()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
        owner.count++;
    }

    public override void OnLateCountUp()
    {
        _UpdateCheck = checkTarget != null;
        if (owner != null && _UpdateCheck)
	owner.count++;
    }
}
