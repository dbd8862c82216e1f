/*
 * Declares two enums nested in CardSelectBase: a private set of commands and a public set of
 * selection kinds.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CardSelectBase : CharaSelectBase
{
    private enum SelectCommand
    {
        Sort,
        SortOrder,
        Filter,
        SwitchDisp,
        Run,        
        Leave,
        Album
    }

    /// <summary>
    /// Public, unlike SelectCommand, so code outside the class can name these kinds.
    /// </summary>
    public enum CardSelectKind
    {
        UnitEdit,
        CardStory,
        SkinShip,
        Separation,
        LimitBreak,
        Evolution,
        SkinShipAwaking,
        Transfer,
        Awakening,
        HPEnhance
    }
}
