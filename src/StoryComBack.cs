/*
 * Shows story backgrounds and stills on two UI images that swap between an active and an inactive
 * role. InitBG or InitCG first loads sprites into a name-to-sprite table and records their
 * resource keys. Show then reads a name and an effect, and either swaps the image instantly,
 * cross-fades between the two images, or runs a zoomed pan coroutine. Each path ends in EndCall,
 * which fires the stored callback once. OnTouchTextEnd cuts a running effect short, and OnDestroy
 * or OnDestroyResouce releases the recorded keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryComBack : StoryComBase
{
	private enum BackgroundKind
	{
		BG = 0, 
		Still
	}

	private enum DisplayState
	{
		None = 0, 
		Show
	}

	[SerializeField]
	private Image m_Image1;

	[SerializeField]
	private Image m_Image2;

	/// <summary>
	/// Show sets this during an effect; it returns to None only when a cross-fade finishes or an
	/// instant show ends, so OnTouchTextEnd can tell whether there is anything to finish.
	/// </summary>
	private DisplayState m_state;

	private Image m_ActiveImage;

	private Image m_InactiveImage;

	private UtilObjectMove m_ActiveMove;

	private UtilObjectMove m_InactiveMove;

	private Action m_callback;

	private Coroutine m_MoveCaro;

	private static readonly float BIG_UP_SIZE = 1.5f;

	/// <summary>
	/// Sprites by scenario "name"; a duplicate name makes Dictionary.Add throw during loading.
	/// </summary>
	private Dictionary<string, Sprite> m_bg = new Dictionary<string, Sprite>();

	/// <summary>
	/// Resource keys to release; OnDestroyResouce clears it, so OnDestroy releases only keys added
	/// after that.
	/// </summary>
	private List<ulong> m_uKeyList = new List<ulong>();

	private void OnDestroy()
	{
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKeyList[i]);
		}
	}

	private void Start()
	{
		m_state = DisplayState.None;
		// Image1 starts as the active image, and CrossMove swaps the pair from then on.
		m_ActiveMove = m_Image1.GetComponent<UtilObjectMove>();
		m_InactiveMove = m_Image2.GetComponent<UtilObjectMove>();
		m_ActiveImage = m_Image1;
		m_InactiveImage = m_Image2;
	}

	public void InitBG(List<ScenarioEntry> _charalist, Action _callback)
	{
		StartCoroutine(LoadBG(_charalist, BackgroundKind.BG, _callback));
	}

	public void InitCG(List<ScenarioEntry> _charalist, Action _callback)
	{
		StartCoroutine(LoadBG(_charalist, BackgroundKind.Still, _callback));
	}

	/// <summary>
	/// Loads are awaited one after another, and the completion callback fires only once every
	/// entry's delegate has incremented count.
	/// </summary>
	private IEnumerator LoadBG(List<ScenarioEntry> _charalist, BackgroundKind type, Action _callback)
	{
		int count = 0;
		for (int i = 0; i < _charalist.Count; i++)
		{
			switch (type)
			{
			case BackgroundKind.BG:
				yield return StartCoroutine(SpriteLoader.LoadBGSprite(_charalist[i].Arguments["storage"].ToString(), delegate(ulong key, AssetHandle handle, Sprite sprite)
				{
					m_uKeyList.Add(key);
					m_bg.Add(_charalist[i].Arguments["name"].ToString(), sprite);
					count++;
				}));
				break;
			case BackgroundKind.Still:
				yield return StartCoroutine(SpriteLoader.LoadStillSprite(_charalist[i].Arguments["storage"].ToString(), delegate(ulong key, AssetHandle handle, Sprite sprite)
				{
					m_bg.Add(_charalist[i].Arguments["name"].ToString(), sprite);
					m_uKeyList.Add(key);
					count++;
				}));
				break;
			}
		}
		// If a load never invokes its delegate, this loop keeps waiting and _callback is never
		// called.
		while (count < _charalist.Count)
		{
			yield return null;
		}
		if (_callback != null)
		{
			_callback();
		}
	}

	public void Show(Dictionary<string, object> _param, Action _callback, Action<bool> _touchActive)
	{
		m_callback = _callback;
		string text = ParamReader.ReadOrDefault<string>(_param, "name", string.Empty);
		string text2 = ParamReader.ReadOrDefault<string>(_param, "effect", string.Empty);
		float time = ParamReader.ReadOrDefault<float>(_param, "effect_param", 0f);
		Color color = ParamReader.ReadOrDefault<Color>(_param, "color", Color.white);
		// An empty name is allowed and shows a null sprite; an unknown name logs and returns,
		// leaving the display and m_state unchanged.
		if (string.Empty != text && !m_bg.ContainsKey(text))
		{
			GameLogger.LogErrorMessage13(text + "が背景配列に入っていません。");
			return;
		}
		Sprite tex = ((!(string.Empty != text)) ? null : m_bg[text]);
		m_state = DisplayState.Show;
		switch (text2)
		{
		case "cross":
			CrossMove(tex, time, color);
			break;
		case "bigup":
			m_MoveCaro = StartCoroutine(BigUp(time, tex, color, _touchActive));
			break;
		default:
			NomalShow(tex, color);
			break;
		}
	}

	private void CrossMove(Sprite tex, float time, Color color)
	{
		time *= StoryScenario.PlaySpeed;
		// Swaps the roles, so the previously hidden image receives the new sprite and the old one
		// fades out over it.
		ActiveSet(m_InactiveImage, m_ActiveImage, m_InactiveMove, m_ActiveMove);
		m_ActiveImage.sprite = tex;
		m_ActiveImage.SetNativeSize();
		m_ActiveImage.rectTransform.anchoredPosition = Vector3.zero;
		m_ActiveImage.enabled = true;
		m_ActiveImage.color = color;
		m_InactiveImage.enabled = true;
		m_InactiveMove.FadeOut(time, delegate
		{
			m_InactiveImage.enabled = false;
			m_state = DisplayState.None;
		});
		m_ActiveMove.FadeIn(time);
		// The callback fires right away, before the fades finish.
		EndCall();
	}

	private void NomalShow(Sprite tex, Color color)
	{
		m_ActiveImage.color = color;
		m_ActiveImage.sprite = tex;
		m_ActiveImage.SetNativeSize();
		m_ActiveMove.SetAlpha(1f);
		m_InactiveImage.enabled = false;
		// The swap is instant, so the Show state set by Show ends here.
		m_state = DisplayState.None;
		EndCall();
	}

	private IEnumerator BigUp(float _param, Sprite tex, Color color, Action<bool> _touchActive)
	{
		m_ActiveImage.color = color;
		m_InactiveImage.color = color;
		StoryScenario.isTextFull(false);
		m_ActiveImage.sprite = tex;
		m_InactiveImage.sprite = tex;
		m_ActiveImage.SetNativeSize();
		m_ActiveImage.rectTransform.localScale = new Vector3(1.002f, 1.002f, 1.002f);
		m_InactiveImage.SetNativeSize();
		m_ActiveImage.rectTransform.anchoredPosition = Vector3.zero;
		m_InactiveImage.rectTransform.anchoredPosition = Vector3.zero;
		m_InactiveImage.enabled = true;
		m_ActiveMove.SetAlpha(1f);
		m_InactiveMove.SetAlpha(1f);
		_touchActive(true);
		// As first sibling the active image draws behind the enlarged inactive one.
		m_ActiveImage.rectTransform.SetAsFirstSibling();
		// Enlarges the top image by 1.5. For a native size of 1000x600 it becomes 1500x900, so num
		// = 1500/6/5 = 50 and num2 = 900/6 = 150.
		Vector2 size = new Vector2(m_InactiveImage.rectTransform.sizeDelta.x * BIG_UP_SIZE, m_InactiveImage.rectTransform.sizeDelta.y * BIG_UP_SIZE);
		m_InactiveImage.rectTransform.sizeDelta = size;
		float num = m_InactiveImage.rectTransform.sizeDelta.x / 6f / 5f;
		float num2 = m_InactiveImage.rectTransform.sizeDelta.y / 6f;
		// _param picks the horizontal start: with _param 2 and the sizes above, x = 50 * 3 = 150
		// and y = 150; the pan target is y = 150 - 300 = -150.
		m_InactiveImage.rectTransform.anchoredPosition = new Vector2(num * (5f - _param), num2);
		if (_param <= 0f)
		{
			m_InactiveImage.rectTransform.anchoredPosition = new Vector2(m_InactiveImage.rectTransform.anchoredPosition.x - 1.5f, num2);
		}
		else if (_param >= 10f)
		{
			m_InactiveImage.rectTransform.anchoredPosition = new Vector2(m_InactiveImage.rectTransform.anchoredPosition.x + 1.5f, num2);
		}
		float y = m_InactiveImage.rectTransform.anchoredPosition.y - num2 * 2f;
		Vector2 vector = new Vector2(m_InactiveImage.rectTransform.anchoredPosition.x, y);
		ScreenManager.FadeIn(2f * StoryScenario.PlaySpeed, Color.black);
		yield return new WaitForSeconds(1f * StoryScenario.PlaySpeed);
		bool isWait = false;
		// Pans the enlarged image vertically over 5 seconds scaled by PlaySpeed; isWait flips when
		// the move finishes.
		m_InactiveMove.MoveObj(m_InactiveImage.rectTransform.anchoredPosition, vector, 5f * StoryScenario.PlaySpeed, delegate
		{
			isWait = true;
		});
		while (!isWait)
		{
			yield return null;
		}
		isWait = false;
		m_InactiveMove.FadeOut(2f * StoryScenario.PlaySpeed, delegate
		{
			m_InactiveImage.rectTransform.anchoredPosition = Vector3.zero;
			// Restores the inactive image to the active image's size and centre so later effects
			// start from the normal layout.
			m_InactiveImage.rectTransform.sizeDelta = m_ActiveImage.rectTransform.sizeDelta;
			m_InactiveImage.enabled = false;
			isWait = true;
		});
		while (!isWait)
		{
			yield return null;
		}
		yield return new WaitForSeconds(1f * StoryScenario.PlaySpeed);
		StoryScenario.isTextFull(true);
		EndCall();
	}

	private void ActiveSet(Image active, Image inactive, UtilObjectMove activeM, UtilObjectMove inactiveM)
	{
		m_ActiveMove = activeM;
		m_ActiveImage = active;
		m_InactiveMove = inactiveM;
		m_InactiveImage = inactive;
	}

	public void Shake(float _x, float _y, float _time)
	{
		m_ActiveMove.ShakeObj(_x, _y, _time, delegate
		{
			m_ActiveMove.transform.localPosition = Vector3.zero;
		});
	}

	/// <summary>
	/// Clearing after the call makes sure the callback runs only once per Show.
	/// </summary>
	private void EndCall()
	{
		if (m_callback != null)
		{
			m_callback();
			m_callback = null;
		}
	}

	public override void OnTouchTextEnd()
	{
		// Dropped first so nothing started by the interrupted effect can fire the callback later.
		m_callback = null;
		m_ActiveMove.StopMove();
		m_InactiveMove.StopMove();
		switch (m_state)
		{
		case DisplayState.None:
			break;
		case DisplayState.Show:
			m_InactiveMove.SetAlpha(0f);
			m_InactiveImage.enabled = false;
			m_ActiveMove.SetAlpha(1f);
			m_ActiveMove.StopMove();
			m_InactiveMove.StopMove();
			// Only the bigup path stores a coroutine here, and it is stopped only in the Show
			// state.
			if (m_MoveCaro != null)
			{
				StopCoroutine(m_MoveCaro);
				m_MoveCaro = null;
			}
			m_InactiveImage.rectTransform.anchoredPosition = Vector3.zero;
			// Undoes the bigup enlargement and offset, matching what the coroutine's own fade-out
			// callback would have done.
			m_InactiveImage.rectTransform.sizeDelta = m_ActiveImage.rectTransform.sizeDelta;
			StoryScenario.isTextFull(true);
			break;
		default:
			break;
		}
	}

	public void OnDestroyResouce()
	{
		m_Image1.sprite = null;
		m_Image2.sprite = null;
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKeyList[i]);
		}
		// Emptied so that OnDestroy does not release the same keys again.
		m_uKeyList.Clear();
	}
}
