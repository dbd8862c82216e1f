/*
 * Defines a private enum of button kinds, visible only within this partial menu class.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCoopMain : BaseMenu
{
    private enum ButtonType
    {
        Rule,
        Story,
        Quest,
        Boss,
        RankingReward,
        PersonReward,
        PersonRanking,
        Home,
        Banner,
        AllReward
    }
}
