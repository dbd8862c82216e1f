/*
 * A Selectable that responds to a pointer click when interactable: it may play a sound effect
 * chosen by ID, then invokes m_OnClick. Submit events are accepted but ignored.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class UtilButton : Selectable, IEventSystemHandler, IPointerClickHandler, ISubmitHandler
{
	[Serializable]
	public class ButtonClickedEvent : UnityEvent
	{
	}

	[SerializeField]
	[Header("SEの番号")]
	private uint m_SEID;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ButtonClickedEvent clickedEvent;

	public UnityEvent m_OnClick = new UnityEvent();

	public ButtonClickedEvent ClickedEvent
	{
		get
		{
			return clickedEvent;
		}
		set
		{
			clickedEvent = value;
		}
	}

	protected UtilButton()
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!IsInteractable())
		{
			return;
		}
		// An m_SEID of zero plays no sound, but m_OnClick is still invoked.
		if (m_SEID != 0)
		{
			SoundManager.PlaySE(m_SEID, false);
		}
		m_OnClick.Invoke();
	}

	public virtual void OnSubmit(BaseEventData eventData)
	{
	}
}
