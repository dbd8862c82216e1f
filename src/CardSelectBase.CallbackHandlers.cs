/*
 * Holds the small callback objects that card selection hands to asynchronous steps.
 * TutorialStepCallbacks runs after the list is built: its scroll helpers restore the saved
 * horizontal position and fade the screen in, then the chosen step picks between the first
 * tutorial, the SkinshipSeparation second tutorial and the breakaway list. ApiResponseHandlers
 * replaces GameDataHub.Cards and GameDataHub.CardList from a response, applies item records when a
 * key check passes, and only then raises Loaded, which its many bool getters return.
 * BackMenuNavigator reopens Owner.m_BackMenu with MenuArgs. DispChangeHandler runs a completion
 * action before it sets the list's display mode and isChangeSortOrder.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class CardSelectBase : CharaSelectBase
{
    private sealed partial class CardSelectCoroutine : IDisposable, IEnumerator<object>, IEnumerator
    {
        internal sealed partial class TutorialStepCallbacks
        {
            /// <summary>
            /// Reached through ScrollAndRunTutorial's fade-in. It makes the same three-way choice
            /// as ProcessSkinShipTutorial and differs only in switching the list's scroll listener
            /// off rather than on.
            /// </summary>
            internal void ProcessType7Tutorial()
            {
                if (Parent.cardSelect.m_CardList != null)
                {
                    // Within this class only ProcessSkinShipTutorial sets IsListening back to
                    // true, so listening stays off after this path.
                    Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = false;
                }
                // Every other card select kind ends here with no popup, no tutorial and no change
                // to the back-key lock.
                if (Parent.cardSelect.m_Type == CardSelectKind.SkinShip)
                {
                    // Checks run in priority order: an unfinished first tutorial wins, then the
                    // second tutorial when IsSecondTutorial is set, and only otherwise the
                    // breakaway list.
                    if (TutorialManager.IsTutorialIncomplete)
                    {
                        // The tutorial targets the first grid cell, so the list must hold at least
                        // one cell at this point or the index throws.
                        CardGridItem cardGridItem = Parent.cardSelect.m_CardList.GetItemList()[0];
                        // The cell's long-click callback is replaced with null before the tutorial
                        // starts, dropping the long-press action set when the cell was bound.
                        cardGridItem.SetOnLongClickCallback(null);
                        // The tutorial receives the cell's normalObj as the only element of its
                        // parameter array.
                        object[] param = new object[1] { cardGridItem.normalObj };
                        TutorialManager.TutorialProcessRun(param);
                    }
                    else if (IsSecondTutorial)
                    {
                        // PopupIfTypeSeven is passed as the callback; because this branch is
                        // reached only when m_Type is SkinShip, that callback opens the breakaway
                        // list whenever it runs, unless m_Type has changed by then.
                        TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.SkinshipSeparation, PopupIfTypeSeven);
                    }
                    else
                    {
                        // With no tutorial pending, the breakaway list opens at once.
                        Parent.cardSelect.PopupBreakAwayList();
                        // Only this branch releases the back-key lock; both tutorial branches
                        // leave it as it is.
                        InputManager.BackKeyEventLock(false);
                    }
                }
            }

            /// <summary>
            /// Opens the breakaway list only on the HPEnhance screen; the body is the same as
            /// PopupIfTypeFiveAgain.
            /// </summary>
            internal void PopupIfTypeFive()
            {
                if (Parent.cardSelect.m_Type == CardSelectKind.HPEnhance)
                {
                    Parent.cardSelect.PopupBreakAwayList();
                }
            }

            /// <summary>
            /// Fade-in callback used by ScrollAndShowScreen and ScrollAndFadeIn. It follows the
            /// same decision as ProcessType7Tutorial but turns the scroll listener back on first.
            /// </summary>
            internal void ProcessSkinShipTutorial()
            {
                if (Parent.cardSelect.m_CardList != null)
                {
                    // Set before the branch below, so listening is restored whichever of the three
                    // paths runs next, tutorial included.
                    Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = true;
                }
                if (Parent.cardSelect.m_Type == CardSelectKind.SkinShip)
                {
                    if (TutorialManager.IsTutorialIncomplete)
                    {
                        CardGridItem cardGridItem = Parent.cardSelect.m_CardList.GetItemList()[0];
                        cardGridItem.SetOnLongClickCallback(null);
                        TutorialManager.TutorialProcessRun(new object[] { cardGridItem.normalObj });
                    }
                    else if (IsSecondTutorial)
                    {
                        TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.SkinshipSeparation, PopupIfTypeSeven);
                    }
                    else
                    {
                        Parent.cardSelect.PopupBreakAwayList();
                        InputManager.BackKeyEventLock(false);
                    }
                }
            }

            /// <summary>
            /// The saved horizontal position is restored before the fade starts, so the list
            /// already sits at its earlier place when the fade-in begins. The chain ends in
            /// ProcessSkinShipTutorial.
            /// </summary>
            internal void ScrollAndShowScreen()
            {
                Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
                ScreenManager.FadeIn(ProcessSkinShipTutorial);
            }

            /// <summary>
            /// Same HPEnhance check as PopupIfTypeFive.
            /// </summary>
            internal void PopupIfTypeFiveAgain()
            {
                if (Parent.cardSelect.m_Type == CardSelectKind.HPEnhance)
                {
                    Parent.cardSelect.PopupBreakAwayList();
                }
            }

            /// <summary>
            /// Same scroll restore as ScrollAndShowScreen, but the fade ends in
            /// ProcessType7Tutorial, so the scroll listener is left off afterwards.
            /// </summary>
            internal void ScrollAndRunTutorial()
            {
                Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
                ScreenManager.FadeIn(ProcessType7Tutorial);
            }

            /// <summary>
            /// Used above as the second-tutorial callback. m_Type is read when the callback runs,
            /// so the popup opens only if the screen is still SkinShip at that moment.
            /// </summary>
            internal void PopupIfTypeSeven()
            {
                if (Parent.cardSelect.m_Type == CardSelectKind.SkinShip)
                {
                    Parent.cardSelect.PopupBreakAwayList();
                }
            }

            /// <summary>
            /// Opens the breakaway list only on the CardStory screen.
            /// </summary>
            internal void PopupIfCardStory()
            {
                if (Parent.cardSelect.m_Type == CardSelectKind.CardStory)
                {
                    Parent.cardSelect.PopupBreakAwayList();
                }
            }

            /// <summary>
            /// Does exactly what ScrollAndShowScreen does: restore the scroll position, then fade
            /// in into ProcessSkinShipTutorial.
            /// </summary>
            internal void ScrollAndFadeIn()
            {
                Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
                ScreenManager.FadeIn(ProcessSkinShipTutorial);
            }

            /// <summary>
            /// Opens the breakaway list only on the UnitEdit screen.
            /// </summary>
            internal void PopupIfUnitEdit()
            {
                if (Parent.cardSelect.m_Type == CardSelectKind.UnitEdit)
                {
                    Parent.cardSelect.PopupBreakAwayList();
                }
            }
        }

        /// <summary>
        /// Response handlers that share one Loaded flag. Each handler overwrites GameDataHub.Cards
        /// and GameDataHub.CardList, applies item records only when its key check passes, and sets
        /// Loaded last. The bool methods all return Loaded unchanged whatever their names say, so
        /// IsPending and IsBusy also turn true once a handler has finished.
        /// </summary>
        private sealed class ApiResponseHandlers
        {
            /// <summary>
            /// Starts false and nothing in this class resets it, so one instance can signal only a
            /// single handled response.
            /// </summary>
            internal bool Loaded;

            /// <summary>
            /// Fits a polling wait such as WaitUntil(IsLoaded), in the same way Filtering2Routine
            /// waits on its local flag.
            /// </summary>
            internal bool IsLoaded()
            {
                return Loaded;
            }

            /// <summary>
            /// Assigns Cards directly, while some handlers call SetCards instead; records, when
            /// present, go through ApplyEntryList.
            /// </summary>
            internal void HandleCardLimit(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                // Both lists are overwritten rather than merged, so whatever they held before this
                // response is replaced.
                GameDataHub.Cards = reader.GetObjectList<ResponseModel>("com_btn_m_off_white", null);
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("union_description_", null);
                // The gate here is HasKeyOrEmpty; several other handlers gate on HasKey instead,
                // so the two kinds can decide differently for the same response.
                if (reader.HasKeyOrEmpty("card_limit_id"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("Down", null);
                    GameDataHub.ApplyEntryList(resultAction);
                    // Runs after the records are applied, in every handler that applies them, so
                    // the refresh sees the updated values.
                    GameDataHub.ApplyQuartzToUi();
                }
                // Set last so a caller polling Loaded finds both lists already replaced; if any
                // step above throws, Loaded stays false and the caller keeps waiting.
                Loaded = true;
            }

            /// <summary>
            /// Passes the list through SetCards rather than assigning Cards, and applies records
            /// with ApplyUserUpdates.
            /// </summary>
            internal void HandleBackData(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.SetCards(reader.GetObjectList<ResponseModel>("back_data", null));
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("MyUrlReceiver", null);
                if (reader.HasKeyOrEmpty("menu_prebox_btn_sort_new"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("popup_autoedit_title", null);
                    GameDataHub.ApplyUserUpdates(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            /// <summary>
            /// Assigns Cards directly, gates on HasKey and applies records with ApplyUserUpdates.
            /// </summary>
            internal void HandleOptionHelp(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.Cards = reader.GetObjectList<ResponseModel>("option_help_title", null);
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("九", null);
                if (reader.HasKey("start"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("effuKey : ", null);
                    GameDataHub.ApplyUserUpdates(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            internal bool HasLoaded()
            {
                return Loaded;
            }

            /// <summary>
            /// Assigns Cards directly, gates on HasKeyOrEmpty and applies records with
            /// ApplyEntryList.
            /// </summary>
            internal void HandleVoiceCard(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.Cards = reader.GetObjectList<ResponseModel>("0.00", null);
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("option_menu_button_datatakeover", null);
                if (reader.HasKeyOrEmpty("voice/card/"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("00000", null);
                    GameDataHub.ApplyEntryList(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            internal bool CanContinue()
            {
                return Loaded;
            }

            /// <summary>
            /// Uses SetCards, gates on HasKey and applies records with ApplyEntryList.
            /// </summary>
            internal void HandleRaidEvent(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.SetCards(reader.GetObjectList<ResponseModel>("mstEventRaidID", null));
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("type", null);
                if (reader.HasKey("overlapping "))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("com_btn_l_{0}", null);
                    GameDataHub.ApplyEntryList(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            /// <summary>
            /// Uses SetCards, gates on HasKey and applies records with ApplyUserUpdates.
            /// </summary>
            internal void HandleRaidDefeat(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.SetCards(reader.GetObjectList<ResponseModel>("back_data", null));
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("ur", null);
                if (reader.HasKey(","))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("- レイドボスに敗北しました。\nボス出現画面より再挑戦することができます。\n※再挑戦時、フレンドのデッキを借りて戦うことも\n可能です。", null);
                    GameDataHub.ApplyUserUpdates(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            internal bool IsFinished()
            {
                return Loaded;
            }

            internal bool IsDataReady()
            {
                return Loaded;
            }

            internal bool WasLoaded()
            {
                return Loaded;
            }

            internal bool IsSettled()
            {
                return Loaded;
            }

            internal bool IsAvailable()
            {
                return Loaded;
            }

            /// <summary>
            /// Uses SetCards, gates on HasKeyOrEmpty and applies records with ApplyUserUpdates.
            /// </summary>
            internal void HandleCardStatus(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.SetCards(reader.GetObjectList<ResponseModel>("mstCardID", null));
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("hp", null);
                if (reader.HasKeyOrEmpty("chapter_id"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("open_menu", null);
                    GameDataHub.ApplyUserUpdates(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            /// <summary>
            /// Uses SetCards, gates on HasKey and applies records with ApplyEntryList.
            /// </summary>
            internal void HandleSettlement(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.SetCards(reader.GetObjectList<ResponseModel>("settlementID", null));
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("common_filter", null);
                if (reader.HasKey("(（[｛〔〈《「『【〘〖〝‘“｟«"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("developerPayload", null);
                    GameDataHub.ApplyEntryList(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            internal bool IsComplete()
            {
                return Loaded;
            }

            /// <summary>
            /// Returns Loaded, so it is true after a response has been handled and false while none
            /// has been.
            /// </summary>
            internal bool IsPending()
            {
                return Loaded;
            }

            /// <summary>
            /// Assigns Cards directly, gates on HasKey and applies records with ApplyEntryList.
            /// </summary>
            internal void HandleOutOfBounds(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.Cards = reader.GetObjectList<ResponseModel>(" OutOfBounds", null);
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("img_thum_{0:D2}", null);
                if (reader.HasKey("billingNotSupportedEvent: "))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("se_", null);
                    GameDataHub.ApplyEntryList(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            /// <summary>
            /// Uses SetCards, gates on HasKey and applies records with ApplyEntryList.
            /// </summary>
            internal void HandleGachaResult(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.SetCards(reader.GetObjectList<ResponseModel>("userID", null));
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("Play", null);
                if (reader.HasKey("gachaDisplayId"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("story_id", null);
                    GameDataHub.ApplyEntryList(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            internal bool IsActive()
            {
                return Loaded;
            }

            /// <summary>
            /// Assigns Cards directly, gates on HasKey and applies records with ApplyEntryList.
            /// </summary>
            internal void HandleDeckList(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.Cards = reader.GetObjectList<ResponseModel>("]", null);
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("getWindow", null);
                if (reader.HasKey("mst_chara_id"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("userDeckDataList", null);
                    GameDataHub.ApplyEntryList(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            /// <summary>
            /// Assigns Cards directly and applies records with ApplyUserUpdates. Here the key
            /// tested and the key read are the same, so records are read only from a key already
            /// known to exist.
            /// </summary>
            internal void HandleUserItems(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.Cards = reader.GetObjectList<ResponseModel>("userDeckDataList", null);
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("userCardDataList", null);
                if (reader.HasKey("userItemDataList"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("userItemDataList", null);
                    GameDataHub.ApplyUserUpdates(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            /// <summary>
            /// Assigns Cards directly, gates on HasKeyOrEmpty and applies records with
            /// ApplyUserUpdates.
            /// </summary>
            internal void HandleBattleChara(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.Cards = reader.GetObjectList<ResponseModel>("battle_chara", null);
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("receipt", null);
                if (reader.HasKeyOrEmpty(""))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("multi", null);
                    GameDataHub.ApplyUserUpdates(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            /// <summary>
            /// Uses SetCards, gates on HasKey and applies records with ApplyEntryList.
            /// </summary>
            internal void HandleRaidTitle(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.SetCards(reader.GetObjectList<ResponseModel>("battle_raid_title", null));
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("com_btn_s_gray", null);
                if (reader.HasKey("requestHash"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("rule_image", null);
                    GameDataHub.ApplyEntryList(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }

            /// <summary>
            /// Like IsPending, it returns Loaded, so it reads true once handling is done.
            /// </summary>
            internal bool IsBusy()
            {
                return Loaded;
            }

            /// <summary>
            /// Assigns Cards directly, gates on HasKey and applies records with ApplyUserUpdates.
            /// </summary>
            internal void HandleSkinshipMap(object response)
            {
                ObjectReader reader = new ObjectReader(response);
                GameDataHub.Cards = reader.GetObjectList<ResponseModel>("skp_btn_skpmap_{0}_on", null);
                GameDataHub.CardList = reader.GetObjectList<UnitCard>("1.1.2", null);
                if (reader.HasKey("skinship_magic_quartz_green"))
                {
                    List<ItemRecord> resultAction = reader.GetObjectList<ItemRecord>("option_gameoption_section_notice_BP", null);
                    GameDataHub.ApplyUserUpdates(resultAction);
                    GameDataHub.ApplyQuartzToUi();
                }
                Loaded = true;
            }
        }
    }

    /// <summary>
    /// Each method reopens Owner.m_BackMenu with MenuArgs, and they differ only in the third
    /// LoadMenu argument. Names containing Overlay, Immediate or ClearHistory pass true; names
    /// containing Inline, Deferred or KeepHistory pass false.
    /// </summary>
    private sealed class BackMenuNavigator
    {
        /// <summary>
        /// Read when a method runs, not when the navigator is created, so changes made to this
        /// dictionary before the call are passed along.
        /// </summary>
        internal Dictionary<string, object> MenuArgs;

        /// <summary>
        /// Must be set before any method runs; Owner.m_BackMenu is also read at call time, so it
        /// reflects the owner's current target.
        /// </summary>
        internal CardSelectBase Owner;

        /// <summary>
        /// Passes false, like every KeepHistory, Deferred and Inline method.
        /// </summary>
        internal void PushMenuKeepHistory1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void LoadMenuDeferred1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void PushMenuClearHistory1()
        {
            // Passes true, like every ClearHistory, Overlay and Immediate method.
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void LoadMenuDeferred2()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void ShowMenuOverlay1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ShowMenuOverlay2()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ShowMenuOverlay3()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void PushMenuClearHistory2()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void LoadMenuImmediate1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ShowMenuOverlay4()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void PushMenuKeepHistory2()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void LoadMenuImmediate2()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ReplaceMenuInline1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void ShowMenuInline1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void ShowMenuOverlay5()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void LoadMenuImmediate3()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ShowMenuInline2()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void ShowMenuOverlay6()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ShowMenuOverlay7()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ReplaceMenuOverlay1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ShowMenuInline3()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void ShowMenuInline4()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void LoadMenuImmediate4()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ShowMenuOverlay8()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void OpenMenuInline1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void OpenMenuInline2()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void OpenMenuOverlay1()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ShowMenuOverlay9()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ReplaceMenuOverlay2()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void LoadMenuImmediate5()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void OpenMenuInline3()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void PushMenuKeepHistory3()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void ShowMenuOverlay10()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void ReplaceMenuOverlay3()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void LoadMenuDeferred3()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void LoadMenuImmediate6()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }

        internal void OpenMenuInline4()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, false);
        }

        internal void ReplaceMenuOverlay4()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, MenuArgs, true);
        }
    }

    private sealed partial class DispChangeHandler
    {
        /// <summary>
        /// Invoked first in every method, before the list display or the sort flag changes, so it
        /// sees the earlier state. It may be null and is then skipped.
        /// </summary>
        internal System.Action OnComplete;

        /// <summary>
        /// Its m_CardList must be set, since every method calls OnDispChange on it after the
        /// completion action.
        /// </summary>
        internal CardSelectBase Owner;

        /// <summary>
        /// The method names match the code: Show passes true and Hide passes false to OnDispChange,
        /// and SetSort sets isChangeSortOrder to true while ClearSort sets it to false.
        /// </summary>
        internal void HideListAndClearSort1()
        {
            if (OnComplete != null)
            {
                // If this throws, the display change and the sort flag below are both skipped.
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            // Assigned after the display change, so OnDispChange runs while isChangeSortOrder
            // still holds its earlier value.
            Owner.isChangeSortOrder = false;
        }

        internal void HideListAndSetSort1()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            // Hides the list but marks the sort order as changed; HideListAndSetSort2 and
            // HideListAndSetSort3 do the same.
            Owner.isChangeSortOrder = true;
        }

        internal void HideListAndSetSort2()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            Owner.isChangeSortOrder = true;
        }

        internal void ShowListAndSetSort1()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(true);
            // Both list display and the sort flag end up true, as in every ShowListAndSetSort
            // method.
            Owner.isChangeSortOrder = true;
        }

        internal void ShowListAndSetSort2()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(true);
            Owner.isChangeSortOrder = true;
        }

        internal void HideListAndSetSort3()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            Owner.isChangeSortOrder = true;
        }

        internal void HideListAndClearSort2()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            Owner.isChangeSortOrder = false;
        }

        /// <summary>
        /// Shows the list yet clears the sort flag; ShowListAndClearSort2 does the same.
        /// </summary>
        internal void ShowListAndClearSort1()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(true);
            Owner.isChangeSortOrder = false;
        }

        internal void ShowListAndSetSort3()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(true);
            Owner.isChangeSortOrder = true;
        }

        internal void ShowListAndSetSort4()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(true);
            Owner.isChangeSortOrder = true;
        }

        internal void HideListAndClearSort3()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            Owner.isChangeSortOrder = false;
        }

        internal void ShowListAndSetSort5()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(true);
            Owner.isChangeSortOrder = true;
        }

        internal void HideListAndClearSort4()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            Owner.isChangeSortOrder = false;
        }

        internal void HideListAndClearSort5()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            Owner.isChangeSortOrder = false;
        }

        internal void HideListAndClearSort6()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(false);
            Owner.isChangeSortOrder = false;
        }

        internal void ShowListAndClearSort2()
        {
            if (OnComplete != null)
            {
                OnComplete();
            }
            Owner.m_CardList.OnDispChange(true);
            Owner.isChangeSortOrder = false;
        }
    }
}
