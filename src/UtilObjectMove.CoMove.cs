/*
 * Linearly tweens this object's local scale, Euler rotation and position toward targets over
 * aDuration. Start values and deltas are captured once, then TweenHelper.CO_Coroutine's callback
 * sets each property to its start plus delta times t, and the optional aCoroutine runs after that
 * inner coroutine ends.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public partial class UtilObjectMove : MonoBehaviour
{
    public IEnumerator CO_Move( Vector3 aSize, Vector3 aRota, Vector3 aMove, Vector3 aStart, float aDuration, Action aCoroutine)
    {
        Vector3 DeltaScal = aSize - this.gameObject.transform.localScale                         ;
        Vector3 OldSize   = this.gameObject.transform.localScale                                 ;

        // Euler angles read back in the 0–360 range, so going from 350 to a target of 10 gives a
        // delta of -340.
        Vector3 DeltaRota = aRota - this.gameObject.transform.localEulerAngles                   ;
        Vector3 OldRota   = this.gameObject.transform.localEulerAngles                           ;

        // Position starts from aStart, not the current localPosition.
        Vector3 OldMove   = aStart                                                               ;
        Vector3 DeltaMove = aMove - OldMove                                                      ;

        Coroutine loop = this.StartCoroutine(TweenHelper.CO_Coroutine(aDuration,(t)=>
           { 
              this.gameObject.transform.localScale     = OldSize  + DeltaScal  * t               ;
              this.gameObject.transform.localEulerAngles = OldRota  + DeltaRota  * t             ;
              this.gameObject.transform.localPosition  = OldMove  + DeltaMove  * t               ;
           }, null));
        // Waits for the tween to finish, so aCoroutine runs after its last update.
        yield return loop                                                                        ;
        if (aCoroutine != null) aCoroutine();
        yield return null                                                                        ;
    }
}
