/*
 * Runs the in-battle menu popup. Open stores a close callback and a back-key callback, and shows
 * the retire button only for one battle type. Each button handler subscribes its follow-up action
 * to Destroyed before calling Close, so that action runs only once this popup is torn down.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupBattleMenu : PopupBase
{
	[SerializeField]
	private GameObject m_RetireButtonObj;
	private Action m_CloseCallback;
	private Action m_BackKeyCallback;

	public void OnGameOption()
	{
		base.Destroyed += (PopupBase popup) =>
		{
			PopupManager.ShowPopupGameOption(this.m_CloseCallback);
		};
		this.Close();
	}

	public void Open(BattleManager.BattleType battleType, Action onClose, Action onBackKey)
	{
		this.m_CloseCallback = onClose;
		this.m_BackKeyCallback = onBackKey;
		// The retire button shows only when the battle type's underlying value is 0.
		if ((int)battleType == 0)
		{
			this.m_RetireButtonObj.SetActive(true);
		}
		else
		{
			this.m_RetireButtonObj.SetActive(false);
		}
		string emptyMessage = string.Empty;
		// OnScreen is passed in as the open callback, and it closes the menu and then runs the
		// close callback.
		base.Open(emptyMessage, new Action(this.OnScreen));
	}

	public void OnRetire()
	{
		// When this check returns true, retire is ignored and the menu stays open.
		if (SingletonMonoBehaviour<BattleManager>.Instance.CheckLastTurnLater())
		{
			return;
		}
		base.Destroyed += new Action<PopupBase>(this.ShowRetireConfirm);
		this.Close();
	}

	public void OnScreen()
	{
		this.CloseAndInvoke();
	}

	public void OnSkip()
	{
		// When this check returns true, the skip is not done, but the menu still closes.
		if (SingletonMonoBehaviour<BattleManager>.Instance.CheckLastTurnLater())
		{
			this.CloseAndInvoke();
			return;
		}
		SingletonMonoBehaviour<BattleManager>.Instance.Skip();
		this.CloseAndInvoke();
	}

	public void OnHiSpeed()
	{
		SingletonMonoBehaviour<BattleManager>.Instance.ChangeHiSpeedFlag();
		this.CloseAndInvoke();
		// After closing, the back-key callback from Open is pushed again and back-key input is
		// unlocked.
		InputManager.BackKeyEventPush(this.m_BackKeyCallback);
		InputManager.BackKeyEventLock(false);
	}

	private void CloseAndInvoke()
	{
		base.Destroyed += new Action<PopupBase>(this.InvokeCloseCallback);
		this.Close();
	}

	private void InvokeCloseCallback(PopupBase popup)
	{
		// Open must have run first so that this callback is set.
		this.m_CloseCallback.Invoke();
	}

	private void ShowRetireConfirm(PopupBase popup)
	{
		// The confirm popup gets the retire action, an empty second action and the stored close
		// callback.
		PopupManager.ShowPopupBattleRetireConf(new Action(PopupBattleMenu.OnRetireConfirmed), () => { }, this.m_CloseCallback);
	}

	private static void OnRetireConfirmed()
	{
		SingletonMonoBehaviour<BattleManager>.Instance.Retire();
	}
}
