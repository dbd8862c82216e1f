/*
 * Starts and runs the coroutines that apply a name or nickname change on ProfilePageMenu.
 * NameChangeRequest holds an owner menu and a NameChangeMode. Each of its RunStep methods passes
 * its callback data and that mode to one of four owner factories, then starts the result with
 * StartCoroutine. ActionRoutine is an IEnumerator state machine. In state 0 it reads the response
 * through ObjectReader, writes values into GameDataHub, calls ReloadData and yields a WaitUntil
 * that polls a StepCallbacks flag; in state 1 or 2 it copies a value into the matching profile
 * input, refreshes a button and shows a confirm popup.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
    private sealed partial class EmptyCoroutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        public EmptyCoroutine()
        {
        }

        /// <summary>
        /// Returns whatever the last advance call stored. Every advance method here stores null,
        /// which a Unity coroutine treats as a one-frame wait.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Rewinding is not supported, so a finished instance cannot be restarted through Reset and
        /// a new one is needed.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every path returns true. State 0 yields null and keeps state at 0 unless disposed, so
        /// each call yields again. State 1 drops to -1, and any other state also returns true.
        /// </summary>
        public bool MoveNext98()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    current = null;
                    if (!disposed)
                    {
                        state = 0;
                    }
                    return true;
                case 1:
                    state = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// State 0 stores null and keeps state at 0 when not disposed, yet returns false, so no
        /// yield is taken. State 1 and unknown states return true after dropping to -1.
        /// </summary>
        public bool AdvanceStep2()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    current = null;
                    if (!disposed)
                    {
                        state = 0;
                    }
                    return false;
                case 1:
                    state = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same branches and results as AdvanceStep2: false from state 0, true from state 1 or any
        /// other state.
        /// </summary>
        public bool AdvanceStep3()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    current = null;
                    if (!disposed)
                    {
                        state = 0;
                    }
                    return false;
                case 1:
                    state = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// From state 0 it yields null and moves to state 1 unless disposed. Both later states also
        /// return true, so this method never reports the end of the sequence.
        /// </summary>
        public bool AdvanceStep4()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    current = null;
                    if (!disposed)
                    {
                        state = 1;
                    }
                    return true;
                case 1:
                    state = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns false from every state. State 0 still clears current and keeps state at 0 when
        /// not disposed.
        /// </summary>
        public bool AdvanceStep5()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    current = null;
                    if (!disposed)
                    {
                        state = 0;
                    }
                    return false;
                case 1:
                    state = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Yields exactly once. Trace: state 0 stores null, moves to 1 and returns true; the next
        /// call sees 1, sets -1 and returns false; later calls hit the default path and return
        /// false. If disposed before the first call, state stays -1, so the second call also
        /// returns false.
        /// </summary>
        public bool AdvanceStep6()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    current = null;
                    if (!disposed)
                    {
                        state = 1;
                    }
                    return true;
                case 1:
                    state = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// From state 0 it yields null, stays in state 0 unless disposed, and returns true. State 1
        /// and other states return false.
        /// </summary>
        public bool AdvanceStep7()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    current = null;
                    if (!disposed)
                    {
                        state = 0;
                    }
                    return true;
                case 1:
                    state = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Like Reset, these throw NotSupportedException unconditionally, so calling any of them is
        /// an error for this type.
        /// </summary>
        public void ThrowNotSupported1()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported2()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported3()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported4()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported5()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported6()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported7()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Marks the instance disposed and forces state to -1, so any later advance call skips the
        /// numbered cases and takes the path after the switch.
        /// </summary>
        public void Dispose87()
        {
            disposed = true;
            state = -1;
        }

        /// <summary>
        /// Same effect as Dispose87.
        /// </summary>
        public void MarkDisposed2()
        {
            disposed = true;
            state = -1;
        }

        public void MarkDisposed32()
        {
            disposed = true;
            state = -1;
        }

        public void MarkDisposed4()
        {
            disposed = true;
            state = -1;
        }

        public void MarkDisposed52()
        {
            disposed = true;
            state = -1;
        }

        /// <summary>
        /// Clears the disposed flag but leaves state at -1, so this does not rewind the sequence to
        /// case 0.
        /// </summary>
        public void ClearDisposed1()
        {
            disposed = false;
            state = -1;
        }

        public void ClearDisposed2()
        {
            disposed = false;
            state = -1;
        }
    }

    /// <summary>
    /// Binds a NameChangeMode to the menu that owns it. A method taking only the callback data can
    /// then still start a routine for the right mode and menu.
    /// </summary>
    private sealed class NameChangeRequest
    {
        /// <summary>
        /// Passed unchanged into every routine factory, where it decides which branch the routine
        /// takes.
        /// </summary>
        internal NameChangeMode action;
        /// <summary>
        /// Must be set before any RunStep call, since each one dereferences it to call the factory
        /// and StartCoroutine. The coroutine is started on this menu.
        /// </summary>
        internal ProfilePageMenu owner;

        public NameChangeRequest()
        {
        }

        /// <summary>
        /// The RunStep methods differ only in which owner factory they call: CreateActionRoutine,
        /// CreateActionRoutineB, CreateActionRoutineC or CreateActionRoutineAlt. The data object is
        /// forwarded as-is, with no check here.
        /// </summary>
        internal void RunStep01(object data)
        {
            // StartCoroutine runs the routine up to its first yield before returning, so the
            // routine's state 0 work happens inside this call.
            owner.StartCoroutine(owner.CreateActionRoutineB(data, action));
        }

        internal void RunStep02(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineB(data, action));
        }

        internal void RunStep03(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutine(data, action));
        }

        internal void RunStep04(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineB(data, action));
        }

        internal void RunStep05(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutine(data, action));
        }

        internal void RunStep06(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineC(data, action));
        }

        internal void RunStep07(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutine(data, action));
        }

        internal void RunStep08(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineAlt(data, action));
        }

        internal void RunStep09(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineC(data, action));
        }

        internal void RunStep10(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineC(data, action));
        }

        internal void RunStep11(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineC(data, action));
        }

        internal void RunStep12(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineAlt(data, action));
        }

        internal void RunStep13(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineAlt(data, action));
        }

        internal void RunStep14(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineB(data, action));
        }

        internal void RunStep15(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineAlt(data, action));
        }

        internal void RunStep16(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineAlt(data, action));
        }

        internal void RunStep17(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineC(data, action));
        }

        internal void RunStep18(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutine(data, action));
        }

        internal void RunStep19(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineAlt(data, action));
        }

        internal void RunStep20(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineAlt(data, action));
        }

        internal void RunStep21(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutineC(data, action));
        }

        internal void RunStep22(object data)
        {
            owner.StartCoroutine(owner.CreateActionRoutine(data, action));
        }
    }

    private sealed partial class ActionRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Raw response object. When it is null, state 0 ends the routine before anything is
        /// written.
        /// </summary>
        internal object sourceData;
        /// <summary>
        /// Reader over sourceData, built in state 0. It must contain the checked key, or the
        /// routine ends.
        /// </summary>
        internal ObjectReader userData;
        /// <summary>
        /// Nested reader kept across the yield, because states 1 and 2 read the display value from
        /// it after the reload finishes.
        /// </summary>
        internal ObjectReader simpleData;
        /// <summary>
        /// Fetched in state 0 and reused by the final popup, which may run on a later frame.
        /// </summary>
        internal string popupTitle;
        /// <summary>
        /// Selects which branch state 0 takes. A mode that matches neither branch of a given method
        /// skips the reload and goes straight to the popup.
        /// </summary>
        internal NameChangeMode fieldType;
        internal ProfilePageMenu profileMenu;
        /// <summary>
        /// Value handed back to the coroutine runner. It is a WaitUntil while a reload is pending.
        /// </summary>
        internal object current;
        /// <summary>
        /// When true, state 0 does not store 1 or 2, so after the WaitUntil the routine sits at -1.
        /// </summary>
        internal bool disposed;
        /// <summary>
        /// 0 on entry. 1 means the resume writes the user-name input, 2 means it writes the
        /// nickname input, and -1 means finished or between steps.
        /// </summary>
        internal int state;
        /// <summary>
        /// Created fresh in state 0 with Flow pointing back here. The ReloadData completion
        /// callback and the WaitUntil predicate are both its methods, so they share its flags.
        /// </summary>
        private StepCallbacks callbacks;

        /// <summary>
        /// Nothing is set up here. State starts at the int default of 0, so the first advance call
        /// runs case 0 using whatever sourceData, fieldType and profileMenu the caller assigned.
        /// </summary>
        public ActionRoutine()
        {
        }

        /// <summary>
        /// Returns true on every path, including failed checks and after the popup. NICKNAME trace:
        /// the first call writes Nickname and Label, starts ReloadData, yields a WaitUntil and sets
        /// state 1. Once the predicate holds, the second call fills m_UserNameInput, calls
        /// RefreshUserNameButton2 and shows the popup, leaving state at -1.
        /// </summary>
        public bool AdvanceUserCard()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    // Missing data ends this step with no popup and no UI change.
                    if (sourceData == null)
                    {
                        return true;
                    }
                    userData = new ObjectReader(sourceData);
                    // The key named here must be present before the nested object is read.
                    if (userData == null || !userData.HasKey("WhiteoutStCb"))
                    {
                        return true;
                    }
                    simpleData = new ObjectReader(userData.GetValue<object>("userCardList"));
                    if (simpleData == null)
                    {
                        return true;
                    }
                    // Read before branching because the popup after the resume needs it, and
                    // locals of this step do not survive the yield.
                    popupTitle = TextCatalog.GetText(TextKeys.DLCGFDBDPHI, string.Empty);
                    callbacks = new StepCallbacks();
                    // Flow lets the callback methods reach this routine's fields.
                    callbacks.Flow = this;
                    if (fieldType == NameChangeMode.NICKNAME)
                    {
                        GameDataHub.Nickname = simpleData.GetValue<string>("scenario/");
                        GameDataHub.GetUserSession().Label = simpleData.GetValue<string>("nextMenu");
                        // The flag is set before ReloadData so the polled predicate starts from a
                        // known value, whatever the callback does later.
                        callbacks.ChoiceSelected = false;
                        GameDataHub.ReloadData(new Action<bool>(callbacks.ClearChoiceOnNo));
                        current = new WaitUntil(new Func<bool>(callbacks.IsChoiceUnanswered));
                        // A disposed routine keeps state at -1, so the resume skips the UI update
                        // and returns from the default branch.
                        if (!disposed)
                        {
                            state = 1;
                        }
                        return true;
                    }
                    // This mode writes language and region instead, then waits on the confirm flag
                    // and resumes in state 2.
                    if (fieldType == NameChangeMode.ADD_HELPER_MAX_MSG)
                    {
                        GameDataHub.CurrentLanguage = simpleData.GetValue<string>("limit_add_max_level");
                        GameDataHub.GetUserSession().SetRegion(simpleData.GetValue<string>("targetUserId"));
                        callbacks.ConfirmDone = false;
                        GameDataHub.ReloadData(new Action<bool>(callbacks.MarkConfirmOnApply));
                        current = new WaitUntil(new Func<bool>(callbacks.IsConfirmOpen));
                        if (!disposed)
                        {
                            state = 2;
                        }
                        return true;
                    }
                    // Any other fieldType leaves the switch with no reload and goes straight to
                    // the popup.
                    break;
                // Reached only after the WaitUntil predicate held. simpleData still holds the
                // reader built in state 0.
                case 1:
                    profileMenu.m_UserProfileUI.m_UserNameInput.text = simpleData.GetValue<string>("common_filter");
                    profileMenu.RefreshUserNameButton2();
                    break;
                case 2:
                    profileMenu.m_UserProfileUI.m_UserNickNameInput.text = simpleData.GetValue<string>("menu_com_title_skinship");
                    profileMenu.RefreshUnitEditButton();
                    break;
                default:
                    return true;
            }
            // Shown after case 1, after case 2 or on the fall-through, using the title fetched in
            // state 0.
            PopupManager.ShowPopupConfirmMessageFlag(TextCatalog.GetText(TextKeys.CMKBDBHDLPD, string.Empty), popupTitle, null, false);
            return true;
        }

        /// <summary>
        /// Same flow as AdvanceUserCard, but it returns false on failed checks and after the popup,
        /// so the runner stops there. Only the WaitUntil yields return true. NICKNAME example: the
        /// first call returns true with state 1; the second writes m_UserNameInput, calls
        /// RefreshUserNameButton, shows ShowCommonConfirm and returns false.
        /// </summary>
        public bool AdvanceUserId()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    if (sourceData == null)
                    {
                        return false;
                    }
                    userData = new ObjectReader(sourceData);
                    if (userData == null || !userData.HasKey("userID"))
                    {
                        return false;
                    }
                    simpleData = new ObjectReader(userData.GetValue<object>("stone"));
                    if (simpleData == null)
                    {
                        return false;
                    }
                    popupTitle = TextCatalog.GetText(TextKeys.DLCGFDBDPHI, string.Empty);
                    callbacks = new StepCallbacks();
                    callbacks.Flow = this;
                    if (fieldType == NameChangeMode.NICKNAME)
                    {
                        GameDataHub.Nickname = simpleData.GetValue<string>("end_scenario_id");
                        GameDataHub.GetUserSession().Label = simpleData.GetValue<string>("overlapping load coroutine");
                        // Unlike AdvanceUserCard, the flag starts true here before the reload.
                        callbacks.ChoiceSelected = true;
                        GameDataHub.ReloadData(new Action<bool>(callbacks.ClearChoiceOnNo));
                        current = new WaitUntil(new Func<bool>(callbacks.IsChoiceUnanswered));
                        if (!disposed)
                        {
                            state = 1;
                        }
                        return true;
                    }
                    if (fieldType == NameChangeMode.ADD_HELPER_MAX_MSG)
                    {
                        GameDataHub.CurrentLanguage = simpleData.GetValue<string>("Title");
                        GameDataHub.GetUserSession().SetRegion(simpleData.GetValue<string>("num"));
                        callbacks.ConfirmDone = false;
                        GameDataHub.ReloadData(new Action<bool>(callbacks.MarkConfirmOnApply));
                        // The state 2 wait polls IsConfirmPendingFlag instead of IsConfirmOpen.
                        current = new WaitUntil(new Func<bool>(callbacks.IsConfirmPendingFlag));
                        if (!disposed)
                        {
                            state = 2;
                        }
                        return true;
                    }
                    break;
                case 1:
                    profileMenu.m_UserProfileUI.m_UserNameInput.text = simpleData.GetValue<string>("id_token");
                    profileMenu.RefreshUserNameButton();
                    break;
                case 2:
                    profileMenu.m_UserProfileUI.m_UserNickNameInput.text = simpleData.GetValue<string>("story/selectEvent");
                    profileMenu.RefreshNickNameButton();
                    break;
                default:
                    return false;
            }
            PopupManager.ShowCommonConfirm(TextCatalog.GetText(TextKeys.CMKBDBHDLPD, string.Empty), popupTitle, null, true);
            return false;
        }

        /// <summary>
        /// Returns true on every path. It tests the key with HasKeyOrEmpty rather than HasKey, and
        /// its branches test USERNAME then NICKNAME, so ADD_HELPER_MAX_MSG goes straight to the
        /// popup.
        /// </summary>
        public bool AdvanceBpMessage()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    if (sourceData == null)
                    {
                        return true;
                    }
                    userData = new ObjectReader(sourceData);
                    if (userData == null || !userData.HasKeyOrEmpty("reward_type_value"))
                    {
                        return true;
                    }
                    simpleData = new ObjectReader(userData.GetValue<object>("bpFullMessage"));
                    if (simpleData == null)
                    {
                        return true;
                    }
                    popupTitle = TextCatalog.GetText(TextKeys.DLCGFDBDPHI, string.Empty);
                    callbacks = new StepCallbacks();
                    callbacks.Flow = this;
                    if (fieldType == NameChangeMode.USERNAME)
                    {
                        GameDataHub.Nickname = simpleData.GetValue<string>("start_time");
                        GameDataHub.GetUserSession().Label = simpleData.GetValue<string>("new_flg");
                        callbacks.ChoiceSelected = false;
                        // This branch uses SetChoiceOnConfirm and IsChoiceAnswered, not the
                        // ClearChoiceOnNo and IsChoiceUnanswered pair used by the other methods.
                        GameDataHub.ReloadData(new Action<bool>(callbacks.SetChoiceOnConfirm));
                        current = new WaitUntil(new Func<bool>(callbacks.IsChoiceAnswered));
                        if (!disposed)
                        {
                            state = 1;
                        }
                        return true;
                    }
                    if (fieldType == NameChangeMode.NICKNAME)
                    {
                        GameDataHub.CurrentLanguage = simpleData.GetValue<string>("Boot");
                        GameDataHub.GetUserSession().SetRegion(simpleData.GetValue<string>("PopupSkinShipBreakAwayList"));
                        callbacks.ConfirmDone = false;
                        GameDataHub.ReloadData(new Action<bool>(callbacks.MarkConfirmOnApply));
                        current = new WaitUntil(new Func<bool>(callbacks.IsConfirmPendingFlag));
                        if (!disposed)
                        {
                            state = 2;
                        }
                        return true;
                    }
                    break;
                case 1:
                    profileMenu.m_UserProfileUI.m_UserNameInput.text = simpleData.GetValue<string>("skinshipCardList");
                    profileMenu.RefreshUserNameButton();
                    break;
                // Reached after the NICKNAME branch here, which still fills the nickname input as
                // state 2 does in the other methods.
                case 2:
                    profileMenu.m_UserProfileUI.m_UserNickNameInput.text = simpleData.GetValue<string>("vsChara");
                    profileMenu.RefreshUnitEditButton();
                    break;
                default:
                    return true;
            }
            PopupManager.ShowPopupCommonConfirmMessage(TextCatalog.GetText(TextKeys.CMKBDBHDLPD, string.Empty), popupTitle, null, true);
            return true;
        }

        /// <summary>
        /// Returns false on failed checks and after the popup, and true only when yielding a
        /// WaitUntil. It writes through SetStoredText, SetCurrentLanguage and the Region property
        /// rather than the property setters and SetRegion the other methods use.
        /// </summary>
        public bool AdvanceDebugMessage()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    if (sourceData == null)
                    {
                        return false;
                    }
                    userData = new ObjectReader(sourceData);
                    if (userData == null || !userData.HasKey("message"))
                    {
                        return false;
                    }
                    simpleData = new ObjectReader(userData.GetValue<object>("Debug"));
                    if (simpleData == null)
                    {
                        return false;
                    }
                    popupTitle = TextCatalog.GetText(TextKeys.DLCGFDBDPHI, string.Empty);
                    callbacks = new StepCallbacks();
                    callbacks.Flow = this;
                    if (fieldType == NameChangeMode.USERNAME)
                    {
                        GameDataHub.SetStoredText(simpleData.GetValue<string>("ミッション達成"));
                        GameDataHub.GetUserSession().Label = simpleData.GetValue<string>("common_yameru");
                        callbacks.ChoiceSelected = false;
                        GameDataHub.ReloadData(new Action<bool>(callbacks.ClearChoiceOnNo));
                        current = new WaitUntil(new Func<bool>(callbacks.IsChoiceUnanswered));
                        if (!disposed)
                        {
                            state = 1;
                        }
                        return true;
                    }
                    if (fieldType == NameChangeMode.NICKNAME)
                    {
                        GameDataHub.SetCurrentLanguage(simpleData.GetValue<string>("common/getUserGameData"));
                        GameDataHub.GetUserSession().Region = simpleData.GetValue<string>("charaMessage");
                        callbacks.ConfirmDone = false;
                        GameDataHub.ReloadData(new Action<bool>(callbacks.MarkConfirmOnApply));
                        current = new WaitUntil(new Func<bool>(callbacks.IsConfirmPendingFlag));
                        if (!disposed)
                        {
                            state = 2;
                        }
                        return true;
                    }
                    break;
                case 1:
                    profileMenu.m_UserProfileUI.m_UserNameInput.text = simpleData.GetValue<string>("story_name");
                    profileMenu.RefreshUserNameButton();
                    break;
                case 2:
                    profileMenu.m_UserProfileUI.m_UserNickNameInput.text = simpleData.GetValue<string>("story_title");
                    profileMenu.RefreshUnitEditButton();
                    break;
                default:
                    return false;
            }
            // Each advance method ends with a different PopupManager call, passing the same
            // message key, the stored title, a null third argument and a flag.
            PopupManager.ShowPopupCommonConfirmSimple(TextCatalog.GetText(TextKeys.CMKBDBHDLPD, string.Empty), popupTitle, null, true);
            return false;
        }

        /// <summary>
        /// These throw NotSupportedException unconditionally, so calling any of them is an error
        /// for this type.
        /// </summary>
        public void ThrowNotSupported8()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported9()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported10()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported11()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported12()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported13()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported14()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets disposed and forces state to -1, so any later advance call takes its default branch
        /// and returns without work.
        /// </summary>
        public void MarkSuspended1()
        {
            disposed = true;
            state = -1;
        }

        public void MarkSuspended2()
        {
            disposed = true;
            state = -1;
        }

        public void MarkSuspended3()
        {
            disposed = true;
            state = -1;
        }

        public void MarkSuspended4()
        {
            disposed = true;
            state = -1;
        }

        /// <summary>
        /// Clears disposed but leaves state at -1, so the routine does not restart from case 0.
        /// </summary>
        public void ClearDisposed3()
        {
            disposed = false;
            state = -1;
        }

        public void ClearDisposed4()
        {
            disposed = false;
            state = -1;
        }

        public void ClearDisposed5()
        {
            disposed = false;
            state = -1;
        }
    }
}
