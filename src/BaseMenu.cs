/*
 * Base class for menu screens: Init reads the menu type from optional parameters, connects the
 * shared Back and Top buttons to overridable handlers, and marks the menu initialized. OnBack and
 * OnMoveTop both lock the back key first.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BaseMenu : MonoBehaviour
{
    public bool IsInitialized { get; private set; }

    public ScreenId MenuType { get; private set; }

    public virtual void Init(Dictionary<string, object> parameters)
    {
        if (parameters != null)
        {
            // When parameters is null, MenuType keeps its current value.
            MenuType = ParamReader.ReadOrDefault(parameters, "menu_type", ScreenId.None);
        }

        CommonUI.SetDefaultButtonLayout();

        CommonUI.SetButtonCallback(CommonUI.ButtonKind.Back, OnBack);
        CommonUI.SetButtonCallback(CommonUI.ButtonKind.Top, OnMoveTop);

        CommonUI.HideFooter();

        // The back key stack is cleared and set to OnBack only when the tutorial is not
        // incomplete.
        if (!TutorialManager.IsTutorialIncomplete)
        {
            InputManager.BackKeyEventLock(false);
            InputManager.BackKeyEventClear();
            InputManager.BackKeyEventPush(OnBack);
        }

        IsInitialized = true;
    }

    public virtual void OnExit()
    {

    }

    protected virtual void OnBack()
    {
        InputManager.BackKeyEventLock(true);
    }

    protected virtual void OnMoveTop()
    {
        InputManager.BackKeyEventLock(true);

        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
        });
    }
}
