/*
 * Fades a letter image in and out by tweening a CanvasGroup's alpha over one second, blocks
 * touches during each fade, and passes an OK press to the callback stored at fade-in.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RewardLetter : MonoBehaviour
{
	[SerializeField][Header("--手紙画像")]
	Image	m_LetterImage;

	[SerializeField][Header("--CanvasGroup")]
	CanvasGroup	m_CanvasGroup;

	Action				m_okCallBak;

	public void Hide()
	{
		m_CanvasGroup.alpha = 0.0f;
	}

	public YieldInstruction FadeIn( Sprite letterSprite, Action okCallBak )
	{
		m_LetterImage.SetSprite( letterSprite, false );
		m_okCallBak = okCallBak;

		// The touch guard stays on until the one-second tween's completion callback clears it.
		ScreenManager.TouchGuardEnabled = true;

		return  StartCoroutine( TweenHelper.Make( 1.0f
												 , ( p ) => { m_CanvasGroup.alpha = p; }
												 , () => { ScreenManager.TouchGuardEnabled = false; }) );
	}

	public YieldInstruction FadeOut()
	{
		ScreenManager.TouchGuardEnabled = true;

		// Maps tween progress p to alpha 1 - p, so p = 0.25 gives alpha 0.75.
		return  StartCoroutine( TweenHelper.Make( 1.0f
												 , ( p ) => { m_CanvasGroup.alpha = 1.0f - p; }
												 , () => { ScreenManager.TouchGuardEnabled = false; }
												 ) );
	}

	public void OnOK()
	{
		// Null until FadeIn stores a callback, so an OK press before any fade-in does nothing.
		if ( m_okCallBak != null )
		{
			m_okCallBak();
		}
	}
}
