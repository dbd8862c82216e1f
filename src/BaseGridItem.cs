/*
 * Holds a grid cell's icon, highlight and selection flags and a subclass-writable index, plus
 * empty virtual hooks for selection, taps, recycling, visibility and binding to override.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BaseGridItem : MonoBehaviour
{
	protected bool IsHighlighted;

	[SerializeField]
	protected Image m_Icon;

	[field: NonSerialized]
	public bool IsSelected
	{
		get;
		set;
	}

	[field: NonSerialized]
	public int ItemIndex
	{
		get;
		protected set;
	}

	public virtual void OnItemSelect()
	{
	}

	public virtual void OnItemTap()
	{
	}

	public virtual void OnItemDeselect()
	{
	}

	public virtual void OnItemLongTap()
	{
	}

	public virtual void OnItemRecycle()
	{
	}

	public virtual void OnItemShow()
	{
	}

	public virtual void OnItemHide()
	{
	}

	public virtual void OnItemBind()
	{
	}
}
