/*
 * Drives the option menu popup. Open(Action) shows it, hides the SNS and question buttons in the
 * in-review build, and registers the actions for buttons that open another popup. Start fills in
 * the button labels and makes the outside-of-screen button close the popup. Each press reaches
 * OnButtonClicked, which plays a sound and then does one of four things: fades out to a menu
 * screen taken from MenuScreens, opens a URL, plays the opening movie, or defers an action until
 * this popup is destroyed. It then closes the popup. While the tutorial is incomplete, no close
 * callback is passed and the tutorial is driven from the credit button once opening ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupOptionMain : PopupBase
{
    //=========================================================================
    // フィールド変数
    //=========================================================================
    private static readonly ScreenId[] MenuScreens =
    {
        ScreenId.None,
        ScreenId.OptionGameOption,
        ScreenId.ProfilePageMenu,
        ScreenId.None,
        ScreenId.OptionItemList,
        ScreenId.AlbumCharaSelect,
        ScreenId.MenuStoryCorrelation,
        ScreenId.FriendListMenu,
        ScreenId.OptionCredit,
        ScreenId.None,
        ScreenId.None,
        ScreenId.None,
        ScreenId.None,
        ScreenId.None,
        ScreenId.VoiceManageMenu,
        ScreenId.None,
        ScreenId.None,
    };

    [SerializeField]
    [Header("--画面外タッチ操作ボタン")]
    private Button m_ScreenButton = default;

    [Header("--テキスト")]
    [SerializeField]
    private Text[] m_Texts = default;
    [SerializeField]
    GameObject m_CreditButton = default;

    /// <summary>
    /// Values double as button indices for ButtonGroup.GetContent and OnButtonClicked, so their
    /// order must match the button layout and MenuScreens.
    /// </summary>
    private enum OptionMenuItem
    {
        eClose,
        eGameOption,
        eUserProfile,
        eShop,
        eItemList,
        eAlbum,
        eCorrelationDiagram,
        eFriend,
        eCredit,
        eNews,
        eHelp,
        eQuestion,
        eOfficialSite,
        eDataTakeOver,
        eVoiceControl,
        Sns,
        eOpening,

        eLength
    }


    /// <summary>
    /// Starts empty and is filled in Open(Action) with the actions run after this popup is
    /// destroyed.
    /// </summary>
    private Dictionary<OptionMenuItem, Action> m_MenuActions = new Dictionary<OptionMenuItem, Action>()
    {
    };

    const string TitleTextKey = "option_menu_popuptitel";

    ScreenId m_SelectedScreen;

    /// <summary>
    /// Applied to m_Texts by position in Start, not in OptionMenuItem order, so m_Texts needs at
    /// least these 16 entries in the same order.
    /// </summary>
    private static readonly string[] ButtonTextKeys =
    {
        "option_menu_button_gameoption",
        "option_menu_button_profile",
        "option_menu_button_friend",
        "option_menu_button_sns",
        "option_menu_button_correlationDiagram",
        "option_menu_button_album",
        "option_menu_button_shop",
        "option_menu_button_itemlist",
        "option_menu_button_voicecontrol",
        "option_menu_button_news",
        "option_menu_button_help",
        "option_menu_button_credit",
        "option_menu_button_question",
        "option_menu_button_officialsite",
        "option_menu_button_datatakeover",
        "option_menu_button_opening",
    };

    private static readonly string OpeningMovieFile = "op.usm";

    /// <summary>
    /// Stored by Open(Action) and handed to the SNS popup by ShowSns.
    /// </summary>
    Action m_SnsCloseCallback;


    //=========================================================================
    // ユニティ標準関数
    //=========================================================================
    public void Open(Action onSnsClosed)
    {
        m_SnsCloseCallback = onSnsClosed;

        // In the in-review build, the SNS and question buttons are hidden.
        ButtonGroup.GetContent((int)OptionMenuItem.Sns).gameObject.SetActive(GameDataHub.CurrentBuildType != Elnotec.BuildEnvironment.InReview);

        ButtonGroup.GetContent((int)OptionMenuItem.eQuestion).gameObject.SetActive(GameDataHub.CurrentBuildType != Elnotec.BuildEnvironment.InReview);

        // While the tutorial is incomplete, null is passed instead of Close as the close callback.
        Open(TextCatalog.GetText(TitleTextKey), TutorialManager.IsTutorialIncomplete ? null : new Action(Close));

        // The indexer overwrites existing keys, so calling Open(Action) again does not throw on
        // duplicates.
        m_MenuActions[OptionMenuItem.eShop] = OpenShop;
        m_MenuActions[OptionMenuItem.eNews] = ShowNews;
        m_MenuActions[OptionMenuItem.eHelp] = ShowHelp;
        m_MenuActions[OptionMenuItem.eDataTakeOver] = ShowDataTakeOver;
        m_MenuActions[OptionMenuItem.Sns] = ShowSns;
        m_MenuActions[OptionMenuItem.eOpening] = PlayOpening;
        if (TutorialManager.IsTutorialIncomplete)
        {
            SingletonMonoBehaviour<TutorialManager>.Instance.CreditOptionOpen();
        }
    }

    /// <summary>
    /// クレジットの走るタイミング
    /// </summary>
    public override void OpenEnd()
	{
		base.OpenEnd();

		if (TutorialManager.IsTutorialIncomplete)
		{
            // Runs after base.OpenEnd and hands the credit button to the tutorial.
            TutorialManager.TutorialProcessRun(this.m_CreditButton);
        }
	}

    private void Start()
    {
        m_ScreenButton.onClick.AddListener(Close);
        // Loops over all 16 keys, reading m_Texts at the same index.
        for (int i = 0; i < ButtonTextKeys.Length; ++i)
        {
            m_Texts[i].text = TextCatalog.GetText(ButtonTextKeys[i]);
        }

    }
    protected override void OnButtonClicked(int index)
    {
        base.OnButtonClicked(index);

        // The index is cast directly, so a value outside the named items falls to the default
        // case.
        OptionMenuItem item = (OptionMenuItem)index;

        // Closing uses a different sound effect id from every other button.
        if (item == OptionMenuItem.eClose)
        {
            SoundManager.PlaySE(3u, false);
        }
        else
        {
            SoundManager.PlaySE(2u, false);
        }

        switch (item)
        {
            case OptionMenuItem.eClose:
                break;
            case OptionMenuItem.eGameOption:
            case OptionMenuItem.eUserProfile:
            case OptionMenuItem.eItemList:
            case OptionMenuItem.eAlbum:
            case OptionMenuItem.eCorrelationDiagram:
            case OptionMenuItem.eFriend:
            case OptionMenuItem.eCredit:
            case OptionMenuItem.eVoiceControl:
                // The touch guard is enabled before the fade-out starts.
                ScreenManager.TouchGuardEnabled = true;
                if (item == OptionMenuItem.eCorrelationDiagram)
                {
                    // Only the correlation diagram screen gets a "back" entry pointing to
                    // MainMenu; the other screens get null.
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    param.Add("back", ScreenId.MainMenu);
                    // MenuScreens[index] is read inside the fade-out callback. For example, index
                    // 6 loads MenuStoryCorrelation.
                    ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(MenuScreens[index], param, false));
                }
                else
                {
                    ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(MenuScreens[index], null, false));
                }
                break;
            case OptionMenuItem.eQuestion:
                GameDataHub.OpenLoginUrl();
                break;
            case OptionMenuItem.eOfficialSite:
                {
                    Browser.OpenUrl(AppStrings.SiteUrl);
                }
                break;
            case OptionMenuItem.eShop:
            case OptionMenuItem.eNews:
            case OptionMenuItem.eHelp:
            case OptionMenuItem.eDataTakeOver:
            case OptionMenuItem.Sns:
                {
                    // The action runs only once this popup is destroyed, after the Close below. It
                    // looks up m_MenuActions, which Open(Action) must have filled first, or the
                    // lookup throws KeyNotFoundException.
                    void OnDestroyed(PopupBase popup)
                    {
                        m_MenuActions[item]();
                    }

                    Destroyed += OnDestroyed;
                }
                break;
            case OptionMenuItem.eOpening:
                {
                    // Called directly rather than deferred, even though it is also registered in
                    // m_MenuActions.
                    PlayOpening();
                }
                break;
            default:
                break;
        }

        // Every case reaches this line, so every button, eClose included, closes the popup.
        Close();
    }

    private void OpenShop()
    {
        ShopManager.OpenShop();
    }

    private void ShowNews()
    {
        PopupManager.ShowPopupNews(null);
    }

    private void ShowHelp()
    {
        PopupManager.ShowPopupOptionHelp();
    }

    private void ShowSns()
    {
        PopupManager.ShowPopupOptionSns(m_SnsCloseCallback);
    }

    private void ShowDataTakeOver()
    {
        // Both confirm callbacks pass SaveData and differ only in which confirm popup method they
        // call; the last argument is null.
        PopupManager.ShowPopupTakeOver(
            TextCatalog.GetText(TextKeys.DataTakeOverTitle),
            TextCatalog.GetText(TextKeys.DataTakeOverMessage),
            () => GameDataHub.ShowConfirmPopup(SaveData, false),
            () => GameDataHub.ShowConfirmPopup2(SaveData, false),
            null);
    }

    private static void SaveData(ActivationHost host, Action onComplete)
    {
        // Forwards the host and completion callback unchanged to the main manager.
        SingletonMonoBehaviour<MainManager>.Instance.DataSaveCallback(host, onComplete);
    }

    private void PlayOpening()
    {
        // A first fade-out with 0 and black is issued before the second fade-out, whose callback
        // loads the movie menu.
        ScreenManager.FadeOut(0f, Color.black, (Action)null);
        Dictionary<string, object> param = new Dictionary<string, object>();
        // The movie menu receives the menu to go to next, a false "bgm_play" flag and the file to
        // play.
        param["next_menu"] = ScreenId.MainMenu;
        param["bgm_play"] = false;
        param["file_name"] = OpeningMovieFile;
        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(ScreenId.MenuMovie, param, true));
    }
}
