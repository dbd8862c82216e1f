/*
 * Plays every ParticleSystem on this object and its children together, one frame after Play; with
 * a root assigned, Awake loops, replaying all of them every root duration, otherwise they play
 * once.
 */
using System;
using System.Collections;
using UnityEngine;

public class EffectGroup : MonoBehaviour
{
	[SerializeField] private ParticleSystem m_ParticleRoot;
	private ParticleSystem[] m_Particles;
	/// <summary>
	/// Loop index shared by all ForEach calls, so nesting ForEach would corrupt it.
	/// </summary>
	private int m_I;
	private Coroutine m_Coroutine;

	private void ForEach(Action<ParticleSystem> _Action)
	{
		for (m_I = 0; m_I < m_Particles.Length; m_I++)
			_Action(m_Particles[m_I]);
	}

	public void SetSize(float _Size)
	{
		ForEach(p => p.transform.localScale = new Vector3(_Size, _Size, _Size));
	}

	public void Play(bool _Loop = false)
	{
		// Cancels any running sequence so loops never stack.
		if (null != m_Coroutine)
			StopCoroutine(m_Coroutine);

		m_Coroutine = StartCoroutine(Coroutine_Play(_Loop));
	}

	public EffectGroup()
	{
	}

	private void Awake()
	{
		m_Particles = GetComponentsInChildren<ParticleSystem>();
		Play(null != m_ParticleRoot);
	}

	IEnumerator Coroutine_Play(bool _Loop)
	{
		yield return null;

		do
		{
			ForEach(p => p.Play());

			if (null != m_ParticleRoot)
				yield return new WaitForSeconds(m_ParticleRoot.main.duration);
		}
		while (_Loop && null != m_ParticleRoot);
	}
}
