using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu
{
    private sealed partial class FriendListLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Hand-built iterator: each yield stores the next state, and the next MoveNext resumes
        /// there; follow list loads before follower list, then the final step.
        /// </summary>
        public bool MoveNext()
        {
            int state = State;
            // Marks the routine as running or finished, so a throw or a disposal mid-step never
            // resumes an old state.
            State = -1;
            switch (state)
            {
                case 0:
                    if (Source == null)
                    {
                        return false;
                    }
                    Owner.NKPEDDENOPB = new SocialDataContainer(Source);
                    if (Owner.NKPEDDENOPB == null)
                    {
                        return false;
                    }
                    Owner.DGIDAINECBK = new List<ulong>();
                    if (Owner.NKPEDDENOPB.FollowList != null)
                    {
                        Owner.MANFIIFMFFN = new Sprite[Owner.NKPEDDENOPB.FollowList.Count];
                        CurrentValue = Owner.CMJJDHBKAKJ(AFPKLGIFIKI, Owner.FCLEALDFFNE(Owner.NKPEDDENOPB.FollowList));
                        // If disposal began during the step, State stays -1 and the next MoveNext
                        // returns false.
                        if (!IsDisposing)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    // With no follow list, falls through to the follower check below.
                    break;
                case 1:
                    Owner.StartCoroutine(Owner.JMOBDJKMOMH(AFPKLGIFIKI, Owner.FCLEALDFFNE(Owner.NKPEDDENOPB.FollowList)));
                    break;
                case 2:
                    Owner.StartCoroutine(Owner.HNNEOPPCNBE(AFPKLGIFIKI, Owner.FCLEALDFFNE(Owner.NKPEDDENOPB.FollowerList)));
                    break;
                default:
                    return false;
            }

            // After the follower step (state 2) this is skipped so the follower list is not loaded
            // twice.
            if (state != 2 && Owner.NKPEDDENOPB.FollowerList != null)
            {
                Owner.LBAPJGFPJAN = new Sprite[Owner.NKPEDDENOPB.FollowerList.Count];
                CurrentValue = Owner.GIBGKGOOEPP(AFPKLGIFIKI, Owner.FCLEALDFFNE(Owner.NKPEDDENOPB.FollowerList));
                if (!IsDisposing)
                {
                    State = 2;
                }
                return true;
            }

            // Reached when no list remains to load; state 3 then ends the routine by the default
            // branch.
            CurrentValue = Owner.KHMLOIAAMGJ(new Action(LJMOKEHGAHJ));
            if (!IsDisposing)
            {
                State = 3;
            }
            return true;
        }

        [System.Diagnostics.DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
