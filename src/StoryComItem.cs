/*
 * Shows item pictures during a story scenario: Init loads one sprite per entry's "storage"
 * argument, and Show displays the one named in its parameters. Two image slots form an
 * active/inactive pair, so showing while already open cross-fades into the idle slot and swaps the
 * pair, while showing from closed fades in the whole container. When a show finishes, the caller's
 * callback runs. A text-end touch either completes a running fade at once or hides the item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryComItem : StoryComBase
{
	[SerializeField] private UtilObjectMove m_Move;

	[SerializeField] private Image m_Image1;
	[SerializeField] private UtilObjectMove m_Image1Move;

	[SerializeField] private Image m_Image2;
	[SerializeField] private UtilObjectMove m_Image2Move;

	private Dictionary<string, Sprite> m_ImageDic;
	private bool m_isOpen;
	private bool m_isEnable;
	/// <summary>
	/// Loader keys of every loaded sprite, released one by one in OnDestroy.
	/// </summary>
	private List<ulong> m_uKeyList = new List<ulong>();
	private Action m_ShowCall;

	private Image m_ActiveImage;
	private Image m_InactiveImage;
	private UtilObjectMove m_ActiveMove;
	private UtilObjectMove m_InactiveMove;

	private enum DisplayState
	{
		None = 0,
		Show = 1,
		Hide = 2,
	}

	/// <summary>
	/// Show lasts from a Show call until ShowEnd finishes or a touch skips the fade.
	/// </summary>
	private DisplayState m_State = DisplayState.None;

	private void OnDestroy()
	{
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKeyList[i]);
		}
	}

	private void Start()
	{
		SetActiveObj(m_Image1Move, m_Image1, m_Image2Move, m_Image2);
		Hide(true);
		m_State = DisplayState.None;
	}

	public void Init(List<ScenarioEntry> _charalist, System.Action _callback)
	{
		m_ImageDic = new Dictionary<string, Sprite>();

		StartCoroutine(LoadItemTexture(_charalist, _callback));
	}

	// アイテム画像初期化
	private IEnumerator LoadItemTexture(List<ScenarioEntry> _charalist, System.Action _callback)
	{
		int loadedCount = 0;

		for (int i = 0; i < _charalist.Count; i++)
		{
			string itemKey = _charalist[i].Arguments["storage"].ToString();
			yield return StartCoroutine(SpriteLoader.LoadItemSprite(uint.Parse(itemKey), (_key, _handle, _sprite) =>
			{
				// A duplicate storage key keeps the latest sprite; every loaded key is still recorded.
				m_ImageDic[itemKey] = _sprite;
				m_uKeyList.Add(_key);
				loadedCount++;
			}));
		}

		// Counts callbacks, not loop passes, so this waits for any sprite whose callback has not
		// run yet.
		while (loadedCount < _charalist.Count)
		{
			yield return null;
		}

		if (_callback != null)
		{
			_callback();
		}
	}

	// 表示
	public void Show(Dictionary<string, object> _param, System.Action _callback)
	{
		string _name = ParamReader.ReadOrDefault<string>(_param, "name", string.Empty);
		// Throws if no sprite was loaded under this name.
		Sprite _sprite = m_ImageDic[_name];
		// For example, time 0.5 at PlaySpeed 2 passes 1.0 to the fades.
		float speed = ParamReader.ReadOrDefault<float>(_param, "time", 0f) * StoryScenario.PlaySpeed;

		m_isEnable = ParamReader.ReadOrDefault<bool>(_param, "enable", false);
		m_ShowCall = _callback;
		m_State = DisplayState.Show;

		// すでに表示状態の場合
		if (m_isOpen)
		{
			m_InactiveImage.sprite = _sprite;
			m_InactiveMove.FadeIn(speed);
			m_ActiveMove.FadeOut(speed, () =>
			{
				StartCoroutine(ShowEnd());
			});

			// Swaps the pair so the slot just faded in is active for the next show.
			SetActiveObj(m_ActiveMove, m_ActiveImage, m_InactiveMove, m_InactiveImage);
		}
		else
		{
			m_ActiveImage.sprite = _sprite;
			m_ActiveMove.SetAlpha(1f);
			m_Move.FadeIn(speed, () =>
			{
				StartCoroutine(ShowEnd());
			});
		}

		m_isOpen = true;
	}

	private IEnumerator ShowEnd()
	{
		// For example, PlaySpeed 1.5 waits 3 seconds; the wait is skipped when enable was set.
		float delay = 2f * StoryScenario.PlaySpeed;

		if (!m_isEnable)
		{
			yield return new WaitForSeconds(delay);
		}

		// A Hide during the wait clears m_isOpen, so the callback is dropped.
		if (m_ShowCall != null && m_isOpen)
		{
			m_ShowCall();
		}
		
		m_State = DisplayState.None;
	}

	public void Hide(bool fade = true)
	{
		m_isOpen = false;

		if (!fade)
		{
			m_Move.SetAlpha(0f);
		}
		else
		{
			m_ActiveMove.FadeOut(0.5f);
		}

		// Resets the pair so the second image is active again, as in Start.
		SetActiveObj(m_Image1Move, m_Image1, m_Image2Move, m_Image2);
	}

	/// <summary>
	/// The first pair passed becomes inactive and the second becomes active, which is what lets
	/// Show swap the slots.
	/// </summary>
	private void SetActiveObj(UtilObjectMove _activeMove, Image _activeImage, UtilObjectMove _inactiveMove, Image _inactiveImage)
	{
		m_ActiveMove = _inactiveMove;
		m_ActiveImage = _inactiveImage;

		m_InactiveMove = _activeMove;
		m_InactiveImage = _activeImage;
	}

	public override void OnTouchTextEnd()
	{
		switch (m_State)
		{
			// Snaps both slots and the container to their final alphas.
			case DisplayState.Show:
				m_ActiveMove.StopMove();
				m_ActiveMove.SetAlpha(1f);

				m_InactiveMove.StopMove();
				m_InactiveMove.SetAlpha(0f);

				m_Move.StopMove();
				m_Move.SetAlpha(1f);

				m_State = DisplayState.None;
				break;
			case DisplayState.None:
				// Once idle, a touch hides the item at once unless it was shown with enable.
				if (!m_isEnable)
				{
					Hide(false);
				}
				break;
			default:
				break;
		}
		base.OnTouchTextEnd();
	}
}
