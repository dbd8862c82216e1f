/*
 * Drives a cut-in character card. MoveIn and Move2 play an animation, then poll in a coroutine
 * until it finishes and call the callback. The shared corou field lets only one of these
 * coroutines run at a time. FadeBlackColor and FadeWhiteColor toggle the tracked colour and dim or
 * restore the character images.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CutInUnitSkillCharaCard : CutInChild
{
	public RectTransform[] m_CardTransList;
	enum CardColor
	{
		White,
		Black,
	}
	private Coroutine corou;
	private CardColor m_CardColor;

	public void Init()
	{
		hide();
		m_CardColor = CardColor.White;
	}

	/// <summary>
	/// Clearing the handle here lets a later MoveIn or Move2 start a coroutine again after the
	/// object is disabled.
	/// </summary>
	void OnDisable()
	{
		corou = null;
	}

	public void MoveIn(int cnt, float delay, Action endCallback)
	{
		disp(false);
		string animName = string.Empty;
		// Odd counts play "Up" and even counts play "Down", so cnt 3 gives "Up". The animation is
		// paused at its start until the delay passes.
		if( (cnt%2) != 0 )
			animName = "Up";
		else
			animName = "Down";
		PlayAnim(animName, 0f);
		Pause();
		// If a coroutine is already running, the animation still restarts but this endCallback is
		// never called.
		if( corou == null )
			corou = StartCoroutine(_MoveIn(delay, endCallback));
	}

	IEnumerator _MoveIn(float delay, Action endCallback)
	{
		yield return UtilBattle.CreateWaitForSeconds(delay);
		Resume();
		while(CheckEnd()==false)
		{
			yield return null;
		}
		corou = null;
		endCallback();
	}

	public void Move2(Action endCallback = null)
	{
		PlayAnim("In", 0f);
		if( corou == null )
			corou = StartCoroutine(_Move2(endCallback));
	}

	IEnumerator _Move2(Action endCallback)
	{
		yield return null;
		while(CheckEndName("In")==false)
		{
			yield return null;
		}
		corou = null;
		if( endCallback != null )
			endCallback();
	}

	/// <summary>
	/// Fades only when the card is white, otherwise it calls back at once. The colour state flips
	/// before the fade ends.
	/// </summary>
	public void FadeBlackColor(Action endCallback)
	{
		if( m_CardColor == CardColor.White )
		{
			m_CardColor = CardColor.Black;
			FadeColor(1.0f, 0.25f, endCallback);
		}
		else
		{
			endCallback();
		}
	}

	public void FadeWhiteColor(Action endCallback)
	{
		if( m_CardColor == CardColor.Black )
		{
			m_CardColor = CardColor.White;
			FadeColor(0.25f,1.0f,endCallback);
		}
		else
		{
			endCallback();
		}
	}

	/// <summary>
	/// Each image keeps its alpha while r, g and b move from the start value to the end value over
	/// 0.3.
	/// </summary>
	void FadeColor(float startColorValue, float endColorValue, Action endCallback)
	{
		Color[] CharaColor = new Color[CharaImgs.Length];
		for( int i=0;i<CharaImgs.Length;i++ )
		{
			CharaColor[i] = CharaImgs[i].color;
		}
		StartCoroutine(UtilBattle.ChangeValue(startColorValue, endColorValue, 0.3f
		, (float value) =>
		{
			for( int i=0;i<CharaImgs.Length;i++ )
			{
				CharaColor[i].r = CharaColor[i].g = CharaColor[i].b = value;
				CharaImgs[i].color = CharaColor[i];
			}
		}
		, endCallback));
	}

	public void SetMaskSize(Vector2 size)
	{
		for( int i=0;i<m_CardTransList.Length;i++ )
		{
			// Only the width changes; the height is kept.
			Vector3 angles = m_CardTransList[i].sizeDelta;
			angles.x = size.x;
			m_CardTransList[i].sizeDelta = angles;
		}
	}

	public void SetPosition(Vector3 pos)
	{
        var rectTrans = GetComponent<RectTransform>();
        rectTrans.anchoredPosition3D = pos;
	}

	public void SetChara(Sprite chara, float eyePos)
	{
		for( int i=0;i<CharaImgs.Length;i++ )
		{
			SpriteExtensions.SetSprite(CharaImgs[i], chara, true);
			var rectTrans = CharaImgs[i].gameObject.GetComponent<RectTransform>();
			// A width of 400 and an eyePos of 150 give x = 50.
			float x = rectTrans.rect.width/2 - eyePos;
			rectTrans.anchoredPosition3D = new Vector3(x, 0, 0);
		}
	}
}
