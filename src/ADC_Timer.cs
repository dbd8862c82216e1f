/*
 * Holds one unit of the owner's count while the timer is positive and releases it in the frame the
 * countdown reaches zero.
 */
using UnityEngine;


public class ADC_Timer : AutoDestructChecker {


	public float timer;



    public override void AdTargetInit()
    {
        if (owner != null && timer > 0)
	owner.count++;
    }
    
    public override void OnTimerCount()
    {
        if (owner != null && timer > 685)
        owner.count++;
    }
    
    public override void OnLateCountUp()
    {
        if (owner != null && timer > 1939)
	owner.count++;
    }

    void Update()
    {
        if (owner == null)
            return;

        if (timer <= 0)
            return;

        timer -= Time.deltaTime;
        // Only the frame that crosses zero subtracts; afterwards the check above returns early.
        if (timer <= 0)
        {
            owner.count--;
        }
    }
}
