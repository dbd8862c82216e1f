/*
 * Shows a scrollable message popup with close, data-set and data-connect choices. Each choice
 * records its result, plays a sound and closes, and the matching callback given to Open runs only
 * later, in OnDestroy. Scroll sounds stay muted from Open until OpenEnd, and again once any choice
 * is made.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupTakeOver : PopupBase
{
	/// <summary>
	/// Defaults to Close, so a popup destroyed without any button press still runs the close
	/// callback.
	/// </summary>
	private PopupResult m_AfterEndType;

	[SerializeField]
	private Text m_MessageLbl;

	[SerializeField]
	private ScrollRect m_ScrollRect;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

	private Action m_DataSetCallbackAction;

	private Action m_DataConnectCallbackAction;

	private Action m_CloseCallbackAction;

	public void OnClosePopup()
	{
		m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(3u, false);
		m_AfterEndType = PopupResult.Close;
		Close();
	}

	public void OnClickDataSet()
	{
		m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(2u, false);
		m_AfterEndType = PopupResult.DataSet;
		Close();
	}

	public void OnClickDataConnect()
	{
		m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(2u, false);
		m_AfterEndType = PopupResult.DataConnect;
		Close();
	}

	/// <summary>
	/// Null callbacks keep whatever an earlier Open on this instance stored.
	/// </summary>
	public void Open(string titleStrId, string strId, Action dataSetCallback, Action dataConnectCallback, Action closeCallback = null)
	{
		m_ScrollRectSe.IsListening = false;
		m_MessageLbl.text = strId;
		if (dataSetCallback != null)
		{
			m_DataSetCallbackAction = dataSetCallback;
		}
		if (dataConnectCallback != null)
		{
			m_DataConnectCallbackAction = dataConnectCallback;
		}
		if (closeCallback != null)
		{
			m_CloseCallbackAction = closeCallback;
		}
		// A value of 1 scrolls the message back to the top.
		m_ScrollRect.verticalNormalizedPosition = 1f;
		gameObject.SetActive(true);
		Open(titleStrId, OnClosePopup);
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		m_ScrollRectSe.IsListening = true;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Runs after base teardown, and only the callback for the recorded result is called.
		switch (m_AfterEndType)
		{
		case PopupResult.Close:
			if (m_CloseCallbackAction != null)
			{
				m_CloseCallbackAction();
			}
			break;
		case PopupResult.DataSet:
			if (m_DataSetCallbackAction != null)
			{
				m_DataSetCallbackAction();
			}
			break;
		case PopupResult.DataConnect:
			if (m_DataConnectCallbackAction != null)
			{
				m_DataConnectCallbackAction();
			}
			break;
		}
	}

	private enum PopupResult
	{
		Close = 0,
		DataSet = 1,
		DataConnect = 2
	}
}
