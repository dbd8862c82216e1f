public partial class Api : SingletonMonoBehaviour<Api>
{
    private sealed partial class ErrorRecoveryEnumerator
    {
        private sealed partial class ErrorContext
        {
            /// <summary>
            /// Button 0 checks PrimaryText. When it is non-empty, the handler calls
            /// CatchTransMessageSB and skips Continuation.
            /// </summary>
            internal string PrimaryText;
            /// <summary>
            /// Plays the same role as PrimaryText, but for button 1 in the two handlers that treat
            /// button 1 separately.
            /// </summary>
            internal string LeftButtonUrl;
            /// <summary>
            /// Set only on the text branch, and its value differs by handler and button, so check
            /// each handler before relying on it.
            /// </summary>
            internal bool RetryFlag;
            internal string ApplicationLayer;
            /// <summary>
            /// Fallback used when the checked text is null or empty. When it is null, nothing runs.
            /// The IEnumerator it returns is discarded here.
            /// </summary>
            internal System.Func<System.Collections.IEnumerator> Continuation;
            /// <summary>
            /// Each handler compares this against its own two codes. A match loads a scene after
            /// the text or Continuation branch, whichever branch ran.
            /// </summary>
            internal ulong ModeCode;

            /// <summary>
            /// Button 0 uses PrimaryText and button 1 uses LeftButtonUrl, and both end with the
            /// touch guard off. For example, button 0 with an empty PrimaryText, a non-null
            /// Continuation and ModeCode 68 invokes Continuation, loads Boot and turns the guard
            /// off.
            /// </summary>
            internal void HandleBootReload(int buttonIndex)
            {
                switch (buttonIndex)
                {
                    case 0:
                        // IsNullOrEmpty<char> treats the string as a char sequence, so null and ""
                        // both take the Continuation branch.
                        if (!ArrayUtility.IsNullOrEmpty<char>(PrimaryText))
                        {
                            RetryFlag = false;
                            ApplicationLayerManager.CatchTransMessageSB(ApplicationLayer, null);
                        }
                        else if (Continuation != null)
                        {
                            Continuation();
                        }
                        if (ModeCode == 68ul || ModeCode == 181ul)
                        {
                            UnitySceneManager.LoadScene(SceneName.Boot, null, true);
                        }
                        ScreenManager.TouchGuardEnabled = false;
                        break;
                    // Button 1 never loads a scene, whatever ModeCode holds.
                    case 1:
                        if (!ArrayUtility.IsNullOrEmpty<char>(LeftButtonUrl))
                        {
                            RetryFlag = false;
                            ApplicationLayerManager.CatchTransMessageSB(ApplicationLayer, null);
                        }
                        else if (Continuation != null)
                        {
                            Continuation();
                        }
                        ScreenManager.TouchGuardEnabled = false;
                        break;
                    // Any other index, for example 2 or -1, changes nothing except turning the
                    // touch guard on.
                    default:
                        ScreenManager.TouchGuardEnabled = true;
                        break;
                }
            }

            /// <summary>
            /// Only index 0 acts. The text branch sets RetryFlag to true, and the touch guard ends
            /// up on for every index.
            /// </summary>
            internal void HandleTitleReturn(int buttonIndex)
            {
                if (buttonIndex == 0)
                {
                    if (!ArrayUtility.IsNullOrEmpty<char>(PrimaryText))
                    {
                        RetryFlag = true;
                        ApplicationLayerManager.CatchTransMessageSB(ApplicationLayer, null);
                    }
                    else if (Continuation != null)
                    {
                        Continuation();
                    }
                    // A match loads Title, passing true as the third argument.
                    if (ModeCode == 18446744073709551494ul || ModeCode == 45ul)
                    {
                        UnitySceneManager.LoadScene(SceneName.Title, null, true);
                    }
                    ScreenManager.TouchGuardEnabled = true;
                }
                else
                {
                    ScreenManager.TouchGuardEnabled = true;
                }
            }

            /// <summary>
            /// Differs from HandleBootReload: button 0 leaves the guard on, button 1 sets RetryFlag
            /// to true, and any other index turns the guard off.
            /// </summary>
            internal void HandleBootSwitch(int buttonIndex)
            {
                switch (buttonIndex)
                {
                    case 0:
                        if (!ArrayUtility.IsNullOrEmpty<char>(PrimaryText))
                        {
                            RetryFlag = false;
                            ApplicationLayerManager.CatchTransMessageSB(ApplicationLayer, null);
                        }
                        else if (Continuation != null)
                        {
                            Continuation();
                        }
                        if (ModeCode == 168ul || ModeCode == 18446744073709551545ul)
                        {
                            UnitySceneManager.LoadScene(SceneName.Boot, null, true);
                        }
                        ScreenManager.TouchGuardEnabled = true;
                        break;
                    case 1:
                        if (!ArrayUtility.IsNullOrEmpty<char>(LeftButtonUrl))
                        {
                            RetryFlag = true;
                            ApplicationLayerManager.CatchTransMessageSB(ApplicationLayer, null);
                        }
                        else if (Continuation != null)
                        {
                            Continuation();
                        }
                        ScreenManager.TouchGuardEnabled = false;
                        break;
                    default:
                        ScreenManager.TouchGuardEnabled = false;
                        break;
                }
            }

            /// <summary>
            /// The only handler that passes false as LoadScene's third argument. The touch guard
            /// ends off for every index.
            /// </summary>
            internal void HandleTitleRetry(int buttonIndex)
            {
                if (buttonIndex == 0)
                {
                    if (!ArrayUtility.IsNullOrEmpty<char>(PrimaryText))
                    {
                        RetryFlag = true;
                        ApplicationLayerManager.CatchTransMessageSB(ApplicationLayer, null);
                    }
                    else if (Continuation != null)
                    {
                        Continuation();
                    }
                    if (ModeCode == 90ul || ModeCode == 113ul)
                    {
                        UnitySceneManager.LoadScene(SceneName.Title, null, false);
                    }
                    ScreenManager.TouchGuardEnabled = false;
                }
                else
                {
                    ScreenManager.TouchGuardEnabled = false;
                }
            }

            /// <summary>
            /// Same flow as HandleTitleRetry, but a match loads Boot with true, and the guard ends
            /// off for every index.
            /// </summary>
            internal void HandleBootExit(int buttonIndex)
            {
                if (buttonIndex == 0)
                {
                    if (!ArrayUtility.IsNullOrEmpty<char>(PrimaryText))
                    {
                        RetryFlag = true;
                        ApplicationLayerManager.CatchTransMessageSB(ApplicationLayer, null);
                    }
                    else if (Continuation != null)
                    {
                        Continuation();
                    }
                    if (ModeCode == 18446744073709551483ul || ModeCode == 18446744073709551430ul)
                    {
                        UnitySceneManager.LoadScene(SceneName.Boot, null, true);
                    }
                    ScreenManager.TouchGuardEnabled = false;
                }
                else
                {
                    ScreenManager.TouchGuardEnabled = false;
                }
            }

            /// <summary>
            /// The text branch sets RetryFlag to false. Button 0 leaves the guard off, and any
            /// other index turns it on.
            /// </summary>
            internal void HandleTitleRestart(int buttonIndex)
            {
                if (buttonIndex == 0)
                {
                    if (!ArrayUtility.IsNullOrEmpty<char>(PrimaryText))
                    {
                        RetryFlag = false;
                        ApplicationLayerManager.CatchTransMessageSB(ApplicationLayer, null);
                    }
                    else if (Continuation != null)
                    {
                        Continuation();
                    }
                    if (ModeCode == 18446744073709551544ul || ModeCode == 95ul)
                    {
                        UnitySceneManager.LoadScene(SceneName.Title, null, true);
                    }
                    ScreenManager.TouchGuardEnabled = false;
                }
                else
                {
                    ScreenManager.TouchGuardEnabled = true;
                }
            }
        }
    }
}
