/*
 * Shows selection by tinting the button image white when selected and grey when not.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabItem : BaseTabItem
{
	public override void OnChangeState(bool isSelected)
	{
		if (isSelected)
		{
			m_ButtonImage.color = new Color32(0xFF, 0xFF, 0xFF, 0xff);
		}
		else
		{
			m_ButtonImage.color = new Color32(0x96, 0x96, 0x96, 0xff);
		}
		// The base class handles its own state change after the tint is applied.
		base.OnChangeState(isSelected);
	}

	[SerializeField]
	private Image	m_ButtonImage;
}
