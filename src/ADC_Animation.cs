/// <summary>
/// Keeps the owner's shared count in step with whether the assigned Unity Animation is playing.
/// Every override first resets isChecking to whether a target is assigned. Some then add one to
/// owner.count, the rest add nothing, and none touch count when owner is null. Update then compares
/// isChecking with the target's isPlaying each frame and moves count by one toward the real state,
/// so a reset that assumed the target was playing is corrected on the next frame.
/// </summary>
public class ADC_Animation : AutoDestructChecker
{
	/// <summary>
	/// The Animation being watched; while it is null, Update does nothing and every override sets
	/// isChecking to false and leaves count alone.
	/// </summary>
	public UnityEngine.Animation checkTarget;
	
	/// <summary>
	/// Whether Update treats this component's one unit as present in owner.count; any override sets
	/// it true when a target exists, even the ones that add nothing to count.
	/// </summary>
	private bool isChecking;

	public override void CaptureStartState ()
	{
		// Assumes the target is playing whenever one is assigned; Update flips this on the next
		// frame if isPlaying disagrees.
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				// Adds nothing, yet isChecking is now true, so if the target is not playing the
				// next Update flips isChecking to false and subtracts one from count.
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureEnableState ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void OnTimerCount ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureResumeState ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateAndCountPlay ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				// Example: count 0 becomes 1 here; if the target is stopped, the next Update sets
				// isChecking false and count returns to 0, and when the animation later starts,
				// count goes back to 1.
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountUp ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	/// <summary>
	/// Counts exactly like the Count overrides: one unit when both owner and target exist.
	/// </summary>
	public override void AdTargetInit ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void OnCountUp ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountLift ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountTick ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateHoldCount ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				// The Hold overrides only reset isChecking and leave count as it is; the returns
				// end the method early but change nothing.
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateHoldTally ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateHoldLevel ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStatePauseTally ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStatePauseLevel ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateCountBeat ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountPulse ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	/// <summary>
	/// Unity calls this once per frame; it is the only place that lowers count, and only by undoing
	/// a unit this component's state says is present.
	/// </summary>
	private void Update ()
	{
		// With no owner there is no count to adjust, and isChecking is also left as the last
		// override set it.
		if (this.owner == null)
		{
			return;
		}
		if (this.checkTarget == null)
		{
			return;
		}
		// Acts only on a change, so a steady play state leaves count alone and each start or stop
		// moves it by exactly one.
		if (this.checkTarget.isPlaying != this.isChecking)
		{
			this.isChecking = !this.isChecking;
			// The sign comes from the new value: becoming true adds one, becoming false subtracts
			// one.
			this.owner.count += ((!this.isChecking) ? -1 : 1);
		}
	}

	public override void CaptureStateCountSwell ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountDrift ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountSettle ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	/// <summary>
	/// Adds one like the Count overrides, so calling it twice without a stop in between adds two,
	/// while isChecking records only one.
	/// </summary>
	public override void OnPreCheck ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateHoldRelay ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateCountStep ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStatePauseStep ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				// The Pause overrides behave the same as the Hold ones: reset isChecking, count
				// unchanged.
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateCountSwing ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateHoldSwing ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStatePauseSwing ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateCountNudge ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountFlick ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountSpin ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateCountRoll ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateHoldRoll ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStatePauseRoll ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateHoldDrift ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStatePauseDrift ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStateCountLatch ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count++;
			}
		}
	}

	public override void CaptureStateHoldLatch ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void CaptureStatePauseLatch ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				this.owner.count += 0;
				return;
			}
		}
	}

	public override void OnLateCheck ()
	{
		this.isChecking = (this.checkTarget != null);
		if (this.owner != null)
		{
			if (this.isChecking)
			{
				// As with the other zero-adding overrides, a target that is not playing costs one
				// from count on the next Update.
				this.owner.count += 0;
				return;
			}
		}
	}
}
