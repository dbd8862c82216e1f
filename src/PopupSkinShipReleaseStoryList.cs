/*
 * Shows a confirmation popup that names a story and, when the popup is destroyed, runs one of two
 * caller-supplied callbacks chosen by how it was dismissed. Each open method sets the label text,
 * stores the enter and close callbacks, and passes a handler to the inherited two-argument Open.
 * Each button handler plays a sound effect, records Enter or Close in m_click and calls Close.
 * OnDestroy then reads m_click: Enter turns the touch guard on before the enter callback, and
 * Close runs the close callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupSkinShipReleaseStoryList : PopupBase 
{
  /// <summary>
  /// Close is the first member, so it is also the value m_click holds before any handler sets it.
  /// </summary>
  private enum PopupResult { Close, Enter };

  [SerializeField]
  Text m_StoryNameLbl;

  /// <summary>
  /// Records how the popup was dismissed so that OnDestroy can read it. Because it starts as Close,
  /// destroying the popup before any handler runs still calls the close callback.
  /// </summary>
  PopupResult m_click;

  /// <summary>
  /// Runs from OnDestroy only when m_click is Enter. If it is null, nothing runs and the touch
  /// guard is left unchanged.
  /// </summary>
  System.Action m_enterCallback;
  System.Action m_closeCallback;

  /// <summary>
  /// This is the accept handler: it plays sound 2 and records Enter, so the enter callback fires
  /// when the popup is destroyed.
  /// </summary>
  public void YesPopup()
  {
    SoundManager.PlaySE(2u, false);
    m_click = PopupResult.Enter;
    Close();
  }

  public void OpenStory(string title, string storyName, System.Action enterCallback, System.Action closeCallback)
  {
    this.m_StoryNameLbl.text = storyName;
    this.m_enterCallback = enterCallback;
    this.m_closeCallback = closeCallback;
    // Every open variant calls this once, after storing the callbacks and before opening.
    ScreenManager.LoadingSubCount();
    // ConfirmWithLoopSound5 is the action handed to the inherited Open, so invoking that action
    // records Enter rather than Close.
    this.Open(title, new System.Action(this.ConfirmWithLoopSound5));
  }

  protected override void OnDestroy()
  {
    // Base teardown runs first, and then the recorded result picks the callback. At most one of
    // the two callbacks runs per call.
    base.OnDestroy();

    if (this.m_click == PopupResult.Enter)
    {
      if (this.m_enterCallback != null)
      {
        // The touch guard is switched on only on the enter path, just before the callback runs.
        // The close path leaves it unchanged.
        ScreenManager.TouchGuardEnabled = true;
        this.m_enterCallback();
      }
    }
    else if (this.m_click == PopupResult.Close)
    {
      if (this.m_closeCallback != null)
      {
        this.m_closeCallback();
      }
    }
  }

  public void Open(string title, string storyName, System.Action enterCallback, System.Action closeCallback)
  {
    this.m_StoryNameLbl.text = storyName;
    this.m_enterCallback = enterCallback;
    this.m_closeCallback = closeCallback;
    ScreenManager.LoadingSubCount();
    // This does the same setup as OpenStory, but it hands ClosePopup to the inherited Open, so
    // invoking that action plays sound 6 and records Close.
    this.Open(title, new System.Action(this.ClosePopup));
  }

  public void CancelPopup()
  {
    SoundManager.PlaySE(7u, false);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  public void DismissLooped()
  {
    SoundManager.PlaySE(2u, true);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  protected void InvokeEnterCallbackKeepScreen()
  {
    // This repeats OnDestroy's dispatch but can be called directly. Calling it in addition to a
    // real destruction runs base.OnDestroy and a callback a second time.
    base.OnDestroy();

    if (this.m_click == PopupResult.Enter)
    {
      if (this.m_enterCallback != null)
      {
        ScreenManager.TouchGuardEnabled = true;
        this.m_enterCallback();
      }
    }
    else if (this.m_click == PopupResult.Close)
    {
      if (this.m_closeCallback != null)
      {
        this.m_closeCallback();
      }
    }
  }

  public void CloseWithSound3()
  {
    SoundManager.PlaySE(3u, false);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  protected void InvokeEnterCallback()
  {
    base.OnDestroy();

    if (this.m_click == PopupResult.Enter)
    {
      if (this.m_enterCallback != null)
      {
        ScreenManager.TouchGuardEnabled = true;
        this.m_enterCallback();
      }
    }
    else if (this.m_click == PopupResult.Close)
    {
      if (this.m_closeCallback != null)
      {
        this.m_closeCallback();
      }
    }
  }

  public void CloseWithSound8()
  {
    SoundManager.PlaySE(8u, false);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  /// <summary>
  /// It uses the same sound and result as CancelPopup.
  /// </summary>
  public void DeclinePopup()
  {
    SoundManager.PlaySE(7u, false);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  public void CloseWithSound2()
  {
    SoundManager.PlaySE(2u, false);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  public void OpenWithCloseCallback(string title, string storyName, System.Action enterCallback, System.Action closeCallback)
  {
    this.m_StoryNameLbl.text = storyName;
    this.m_enterCallback = enterCallback;
    this.m_closeCallback = closeCallback;
    ScreenManager.LoadingSubCount();
    // CloseWithLoopSound5 is handed to the inherited Open, so that action records Close.
    this.Open(title, new System.Action(this.CloseWithLoopSound5));
  }

  public void CloseWithLoopSound5()
  {
    SoundManager.PlaySE(5u, true);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  public void ConfirmWithSound1()
  {
    // This works like YesPopup but plays sound 1 and passes true as the second PlaySE argument.
    SoundManager.PlaySE(1u, true);
    this.m_click = PopupResult.Enter;
    this.Close();
  }

  protected void InvokeEnterCallbackNotify()
  {
    base.OnDestroy();

    if (this.m_click == PopupResult.Enter)
    {
      if (this.m_enterCallback != null)
      {
        ScreenManager.TouchGuardEnabled = true;
        this.m_enterCallback();
      }
    }
    else if (this.m_click == PopupResult.Close)
    {
      if (this.m_closeCallback != null)
      {
        this.m_closeCallback();
      }
    }
  }

  public void ClosePopup()
  {
    SoundManager.PlaySE(6u, false);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  public void CloseWithLoopSound6()
  {
    SoundManager.PlaySE(6u, true);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  public void ConfirmWithLoopSound6()
  {
    SoundManager.PlaySE(6u, true);
    this.m_click = PopupResult.Enter;
    this.Close();
  }

  public void DismissWithLoopSound6()
  {
    SoundManager.PlaySE(6u, true);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  public void ConfirmWithLoopSound5()
  {
    SoundManager.PlaySE(5u, true);
    this.m_click = PopupResult.Enter;
    this.Close();
  }

  protected void InvokeCloseCallback()
  {
    base.OnDestroy();

    if (this.m_click == PopupResult.Close)
    {
      if (this.m_enterCallback != null)
      {
        ScreenManager.TouchGuardEnabled = true;
        this.m_enterCallback();
      }
    }
  }

  public void OpenWithConfirmCallback(string title, string storyName, System.Action enterCallback, System.Action closeCallback)
  {
    this.m_StoryNameLbl.text = storyName;
    this.m_enterCallback = enterCallback;
    this.m_closeCallback = closeCallback;
    ScreenManager.LoadingSubCount();
    // ConfirmWithLoopSound6 is handed to the inherited Open, so that action records Enter.
    this.Open(title, new System.Action(this.ConfirmWithLoopSound6));
  }

  protected void InvokeEnterCallbackNoFlag()
  {
    base.OnDestroy();

    if (this.m_click == PopupResult.Enter)
    {
      if (this.m_enterCallback != null)
      {
        // Unlike OnDestroy, this turns the touch guard off before the enter callback runs.
        ScreenManager.TouchGuardEnabled = false;
        this.m_enterCallback();
      }
    }
    else if (this.m_click == PopupResult.Close)
    {
      if (this.m_closeCallback != null)
      {
        this.m_closeCallback();
      }
    }
  }

  public void ConfirmWithLoopSound3()
  {
    SoundManager.PlaySE(3u, true);
    this.m_click = PopupResult.Enter;
    this.Close();
  }

  public void OpenWithConfirmSound3(string title, string storyName, System.Action enterCallback, System.Action closeCallback)
  {
    this.m_StoryNameLbl.text = storyName;
    this.m_enterCallback = enterCallback;
    this.m_closeCallback = closeCallback;
    ScreenManager.LoadingSubCount();
    // ConfirmWithLoopSound3 is handed to the inherited Open, so that action records Enter with
    // sound 3.
    this.Open(title, new System.Action(this.ConfirmWithLoopSound3));
  }

  public void DismissWithSound3()
  {
    SoundManager.PlaySE(3u, false);
    this.m_click = PopupResult.Close;
    this.Close();
  }

  public void OpenWithConfirmSound5(string title, string storyName, System.Action enterCallback, System.Action closeCallback)
  {
    this.m_StoryNameLbl.text = storyName;
    this.m_enterCallback = enterCallback;
    this.m_closeCallback = closeCallback;
    ScreenManager.LoadingSubCount();
    // The setup is the same as OpenStory, with ConfirmWithLoopSound5 as the handed-in action.
    this.Open(title, new System.Action(this.ConfirmWithLoopSound5));
  }
}
