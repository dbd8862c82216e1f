/*
 * Shrinks a Text's best-fit minimum font size in fixed steps while its preferred height exceeds
 * its rect height, stopping at the configured minimum. Start resets the state, then either the
 * coroutine steps until done or Update applies one step per frame while isAuto is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UtilTextAdjustSize : MonoBehaviour
{
	[SerializeField,Header("--表示する最大フォントサイズ")]
	private int m_TextMaxSize = 55;
	[SerializeField, Header("--表示する最小フォントサイズ")]
	private int m_TextMinSize = 35;
	[SerializeField, Header("--縮小フォント変化値")]
	private int m_TextAdjustSize = 10;
	public bool isAuto = true;
	private Text _target;
	/// <summary>
	/// Current lower font bound; Start sets it to m_TextMaxSize and each step lowers it.
	/// </summary>
	private int _fontSize = 0;

	public IEnumerator ConvertCoroutine(System.Action _action = null)
	{
		// Resets _fontSize to the maximum so every conversion starts from the largest size.
		Start();
		if (_target != null)
		{

			bool isEnd = false;
			do
			{
				if (_target.preferredHeight > _target.rectTransform.sizeDelta.y)
				{
					// With defaults, sizes go 55, 45, 35; 35 minus 10 is 25, below 35, so the loop
					// ends.
					if (_fontSize - m_TextAdjustSize >= m_TextMinSize)
					{
						_fontSize = _fontSize - m_TextAdjustSize;
						_target.resizeTextMinSize = _fontSize;
						_target.resizeTextForBestFit = true;
					}
					else
					{
						isEnd = true;
					}
				}
				else
				{
					isEnd = true;
				}
			} while (isEnd == false);

		}
		if (_action != null)
		{
			_action();
		}
		yield break;
	}

	void Start()
	{
		_target = GetComponent<Text>();
		if(_target != null)
		{
			_fontSize = m_TextMaxSize;
			_target.resizeTextMaxSize = m_TextMaxSize;
			_target.verticalOverflow = VerticalWrapMode.Truncate;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Takes at most one shrink step per frame.
		if (isAuto == false) return;
		if (_target != null)
		{
			if (_target.preferredHeight > _target.rectTransform.sizeDelta.y)
			{
				if (_fontSize - m_TextAdjustSize >= m_TextMinSize)
				{
					_fontSize = _fontSize - m_TextAdjustSize;
					_target.resizeTextMinSize = _fontSize;
					_target.resizeTextForBestFit = true;
				}
			}
		}
	}

}
