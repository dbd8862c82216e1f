/*
 * Tab button that, once selected, disables its Button and passes its serialized m_TabIndex to the
 * callback given to SetOnClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseTabItem : MonoBehaviour
{
	[SerializeField]
	private Button m_Button;

	[SerializeField]
	private int m_TabIndex;

	private StatusCallback m_ClickCallback;

	public int TabIndex
	{
		get;
		set;
	}

	public void SetOnClick(StatusCallback callback)
	{
		m_ClickCallback = callback;
	}

	public virtual void OnChangeState(bool isSelected)
	{
		m_Button.enabled = !isSelected;
		if (isSelected)
		{
			m_ClickCallback(m_TabIndex);
		}
	}
}
