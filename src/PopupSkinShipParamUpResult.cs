/*
 * Shows a result popup with a message and a sound. Its close button plays a sound, applies
 * tutorial-step handling and closes it, and the stored callback runs only when the object is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupSkinShipParamUpResult : PopupBase
{

	[SerializeField]
	private Text m_MessageLbl;

	private System.Action m_closeAction;

	private static System.Action<PopupBase> s_unlockBackKeyAction;
	/// <summary>
	/// A null closeAction keeps any callback stored earlier. The base Open receives ClosePopup as
	/// its close handler.
	/// </summary>
	public void Open(string title, string message, System.Action closeAction = null){if((object)closeAction != null) { m_closeAction = closeAction; } m_MessageLbl.text = message; base.gameObject.SetActive(true); Open(title, new System.Action(ClosePopup)); SoundManager.PlaySE(66, false); }

	protected override void OnDestroy()
	{
		base.OnDestroy();

		if(null != m_closeAction)
		{
			m_closeAction();
		}
	}

#region ボタンイベント処理
	public void ClosePopup()
	{
		SoundManager.PlaySE(2, false);

		if(TutorialManager.IsFirstProgress(TutorialManager.TutorialProgress.SkinshipResultMapDesc))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();	// チュートリアルメッセージ設置
		}else
		if(TutorialManager.IsSeccondProgress(TutorialManager.EventCondition.SkinshipSeparation))
		{
			// The delegate is created once and cached statically, so every subscription reuses the
			// same instance.
			if((object)s_unlockBackKeyAction == null) { s_unlockBackKeyAction=new System.Action<PopupBase>(UnlockBackKey); }
			Destroyed += s_unlockBackKeyAction;	// 閉じたときにBackKeyLockを解除
		}

		Close();
	}
	/// <summary>
	/// Lifts the back-key lock once the popup reports its destruction.
	/// </summary>
	private static void UnlockBackKey(PopupBase popup){InputManager.BackKeyEventLock(false);}
#endregion
}
