/*
 * Pauses a coroutine while an Animator layer stays in the state captured at construction and that
 * state has not played through once.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class AnimatorStateWait : CustomYieldInstruction
{
	private Animator animator;

	private int stateHash;

	private int layerIndex;

	public override bool keepWaiting
	{
		get
		{
			AnimatorStateInfo currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(layerIndex);
			// Waiting ends when the layer leaves that state or normalizedTime reaches 1: 0.4 keeps
			// waiting, 1.0 stops.
			return currentAnimatorStateInfo.fullPathHash == stateHash && currentAnimatorStateInfo.normalizedTime < 1f;
		}
	}

	private void Initialize(Animator targetAnimator, int layer, int hash)
	{
		layerIndex = layer;
		animator = targetAnimator;
		stateHash = hash;
	}

	public AnimatorStateWait(Animator targetAnimator, int layer)
	{
		Initialize(targetAnimator, layer, targetAnimator.GetCurrentAnimatorStateInfo(layer).fullPathHash);
	}
}
