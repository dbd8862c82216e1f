/*
 * Plays a battle cut-in as one coroutine, TimeLine, which subclasses override. Initialize stores
 * the end callback and stops any running timeline; Show activates the object and starts TimeLine;
 * End runs the callback, then Hide stops the coroutine and deactivates. Move, ChangeScale and
 * ChangeAlpha are tweens driven by BattleManager.masterDeltaTime.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;

public class BattleCutInBase : MonoBehaviour {
	
	protected Action m_endCallback;
	
	protected Coroutine coroutine;
	
	public virtual void FirstInitialize() {
		
		coroutine = null;
	}
	
	public virtual void Release() {}
	
	public virtual void Initialize( Hashtable hash, Action endCallback = null ){
		
		Initialize( endCallback );
	}
	
	public virtual void Initialize( Action endCallback = null )
	{
		m_endCallback = endCallback;
		
		if( coroutine != null ){
			StopCoroutine( coroutine );
		}
		
		coroutine = null;
	}
	
	public virtual void Show()
	{
		gameObject.SetActive( true );
		
		// While a timeline handle is held, a second Show does not start a parallel TimeLine.
		if( coroutine == null ){
			coroutine = StartCoroutine( TimeLine() );
		}
	}
	
	public virtual void Hide()
	{
		if( coroutine != null ){
			StopCoroutine( coroutine );
			coroutine = null;
		}
		
		gameObject.SetActive( false );
	}
	
	public virtual void Skip()
	{
		
	}
	
	protected virtual IEnumerator TimeLine()
	{
		yield return null;
	}
	
	protected virtual void End()
	{
		if( m_endCallback != null ){
			m_endCallback();
		}
		
		Hide();
	}
	
	/// <summary>
	/// Unlike End, the callback fires only when the component is active and enabled, so an inactive
	/// cut-in is hidden without notifying.
	/// </summary>
	public void StopEnd()
	{
		if( isActiveAndEnabled )
		{
			if( m_endCallback != null ) m_endCallback();
		}

		Hide();
	}
	
	public virtual void Stop()
	{
		// The handle is not cleared here, so a later Show does not restart TimeLine until
		// Initialize or Hide resets it.
		if( coroutine != null ){
			StopCoroutine( coroutine );
		}
	}
	
	public virtual void Pause()
	{
		
	}
	
	
	protected IEnumerator Move( GameObject targetObj, Vector3 startPos, Vector3 endPos, float endTime )
	{
		var time = 0f;
		
		var rectTrans = targetObj.transform as RectTransform;
		
		while( time < endTime )
		{
			time += BattleManager.masterDeltaTime;
			
			// With endTime 0.5 and a delta of 0.2, t runs 0.4, then 0.8, then 1.2, which is
			// clamped to 1.
			var t = time / endTime;
			
			t = Mathf.Min( 1f,  t );
			
			rectTrans.anchoredPosition3D = Vector3.Lerp( startPos, endPos, t );
			
			yield return null;
		}
		
		// Snaps exactly to endPos, even when endTime is zero or less and the loop never runs.
		rectTrans.anchoredPosition3D = Vector3.Lerp( startPos, endPos, 1f );
	}
	
	
	protected IEnumerator ChangeScale( GameObject targetObj, Vector3 startScale, Vector3 endScale, float endTime )
	{
		yield return StartCoroutine( UtilBattle.ChangeValue( startScale, endScale, endTime, (scale) => {
			
			targetObj.transform.localScale = scale;
			
		}, null ));
	}
	
	
	protected IEnumerator ChangeAlpha( float startAlpha, float endAlpha, float endTime, Action<float> callback, Action endCallback )
	{
		var time = 0f;
		
		while( time < endTime )
		{
			time += BattleManager.masterDeltaTime;
			
			var t = time / endTime;
			
			// The interpolated alpha, not the time fraction, is capped at 1 before it reaches the
			// callback.
			t = Mathf.Lerp( startAlpha, endAlpha, t );
			t = Mathf.Min( 1f,  t );
			
			
			if( callback != null ){			
				callback( t );
			}
			
			yield return null;
		}
		
		
		if( endCallback != null ){
			endCallback();
		}
	}
}
