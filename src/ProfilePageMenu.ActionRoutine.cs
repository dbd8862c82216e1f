/*
 * Applies a profile name change from response data as a step-by-step coroutine. The first step
 * reads the nested "simpleUserData" object, writes the new value into GameDataHub and the user
 * session, then starts a data reload. It yields a WaitUntil that polls a flag, and the reload
 * callback sets that flag. The resume step copies the value into the matching profile input field
 * and runs its check. A confirmation popup then ends the routine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class ProfilePageMenu : BaseMenu
{
    private sealed partial class ActionRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        public bool MoveNext()
        {
            // Setting state to -1 before running a step means a step that returns false or throws
            // is never re-entered. Only paths that yield set the next state.
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    // Missing source data, user data without "simpleUserData", or an unreadable
                    // nested object all end the routine at once, with no popup.
                    if (sourceData == null)
                    {
                        return false;
                    }
                    userData = new ObjectReader(sourceData);
                    if (userData == null || !userData.HasKey("simpleUserData"))
                    {
                        return false;
                    }
                    simpleData = new ObjectReader(userData.GetValue<object>("simpleUserData"));
                    if (simpleData == null)
                    {
                        return false;
                    }
                    // The title is fetched now and kept in a field because the popup is only shown
                    // after the wait.
                    popupTitle = TextCatalog.GetText(TextKeys.DLCGFDBDPHI, string.Empty);
                    // One callbacks object is shared by the reload callback, which sets a flag,
                    // and the WaitUntil predicate, which reads it.
                    callbacks = new ProfilePageMenu.ActionRoutine.StepCallbacks();
                    callbacks.Flow = this;
                    switch (fieldType)
                    {
                        case NameChangeMode.USERNAME:
                            GameDataHub.Nickname = simpleData.GetValue<string>("user_name");
                            GameDataHub.GetUserSession().Label = simpleData.GetValue<string>("user_name");
                            // The flag is false while the reload runs, so the wait cannot pass
                            // before the callback fires.
                            callbacks.ChoiceSelected = false;
                            GameDataHub.ReloadData(new Action<bool>(callbacks.SetChoiceOnConfirm));
                            // The callback sets the flag whatever bool the reload reports, so the
                            // wait ends on failure as well as on success.
                            current = new WaitUntil(new Func<bool>(callbacks.IsChoiceAnswered));
                            // If the routine was disposed, state stays -1 and the next MoveNext
                            // returns false instead of resuming.
                            if (!disposed)
                            {
                                state = 1;
                            }
                            return true;
                        case NameChangeMode.USERNICKNAME:
                            GameDataHub.CurrentLanguage = simpleData.GetValue<string>("user_nickname");
                            GameDataHub.GetUserSession().Region = simpleData.GetValue<string>("user_nickname");
                            callbacks.ConfirmDone = false;
                            GameDataHub.ReloadData(new Action<bool>(callbacks.MarkConfirmOnApply));
                            current = new WaitUntil(new Func<bool>(callbacks.IsConfirmOpen));
                            if (!disposed)
                            {
                                state = 2;
                            }
                            return true;
                    }
                    // Any other fieldType skips the wait and goes straight to the popup.
                    break;
                case 1:
                    // This step runs after the username reload and re-reads the value from
                    // simpleData.
                    profileMenu.m_UserProfileUI.m_UserNameInput.text = simpleData.GetValue<string>("user_name");
                    profileMenu.OnUserNameValueCheck();
                    break;
                case 2:
                    profileMenu.m_UserProfileUI.m_UserNickNameInput.text = simpleData.GetValue<string>("user_nickname");
                    profileMenu.OnUserNickNameValueCheck();
                    break;
                default:
                    return false;
            }
            // Case 1, case 2 and an unmatched mode all reach this popup, and each then ends the
            // iteration.
            PopupManager.ShowPopupCommonConfirmMessage(TextCatalog.GetText(TextKeys.CMKBDBHDLPD, string.Empty), popupTitle, null, true);
            return false;
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        [DebuggerHidden]
        public void Dispose()
        {
            // Once disposed, state is -1, so any later MoveNext returns false.
            disposed = true;
            state = -1;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Holds the refresh flags that the WaitUntil steps poll. The refresh callbacks set them.
        /// </summary>
        private sealed class StepCallbacks
        {
            internal ActionRoutine Flow;
            internal bool ChoiceSelected;
            internal bool ConfirmDone;

            /// <summary>
            /// The reload result is ignored; only completion matters.
            /// </summary>
            internal void SetChoiceOnConfirm(bool result)
            {
                ChoiceSelected = true;
            }

            internal void ClearChoiceOnNo(bool result)
            {
                ChoiceSelected = false;
            }

            internal void MarkConfirmOnApply(bool result)
            {
                ConfirmDone = true;
            }

            internal bool IsChoiceAnswered()
            {
                return ChoiceSelected;
            }

            internal bool IsChoiceUnanswered()
            {
                return !ChoiceSelected;
            }

            internal bool IsConfirmOpen()
            {
                return ConfirmDone;
            }

            internal bool IsConfirmPendingFlag()
            {
                return !ConfirmDone;
            }
        }
    }
}
