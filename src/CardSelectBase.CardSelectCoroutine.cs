/*
 * Builds the card selection list as a Unity coroutine, waiting on a server request first when the
 * tutorial is incomplete. MoveNext runs in at most two steps. It can yield a WaitUntil for the
 * "breakawayCardIDs" response, and on resume it collects every card ID, sorts and filters the
 * user's cards, and decides whether the second separation tutorial applies. CreateCardList then
 * receives a TutorialStepCallbacks method that restores the saved horizontal scroll, fades the
 * screen in and hands off to a handler. Each handler branches on m_Type and the tutorial state to
 * start a tutorial step, a second tutorial, or the break-away popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>カード一覧を表示する処理プロセスクラス</summary>
public partial class CardSelectBase : CharaSelectBase {
	private sealed partial class CardSelectCoroutine : IEnumerator, IDisposable, IEnumerator<object> {
		/// <summary>
		/// Screen this coroutine fills in; every step and every callback reads and writes its
		/// fields through this reference, so it must be set before the first MoveNext.
		/// </summary>
		internal CardSelectBase cardSelect;
		/// <summary>
		/// Resume point: 0 on the first call, 1 after the yield for the server response, and -1
		/// while running or once finished, so any later call returns false.
		/// </summary>
		private int state;
		/// <summary>
		/// Value handed to the coroutine runner through Current; the only value ever stored is the
		/// WaitUntil from the first step.
		/// </summary>
		private object current;
		/// <summary>
		/// Checked before storing state 1; when set, the state stays -1 and the call after the
		/// yield returns false instead of building the list.
		/// </summary>
		private bool isDisposed;
		/// <summary>
		/// Callback holder created on the first step; it carries IsSecondTutorial from MoveNext
		/// into the fade-in handlers and reaches the screen through its Parent link.
		/// </summary>
		private TutorialStepCallbacks closure;
		/// <summary>
		/// Response holder for the tutorial-time request; the yielded WaitUntil polls its
		/// IsDataReady.
		/// </summary>
		private ApiResponseHandlers requestClosure;
		private string breakawayRequestName;
		/// <summary>
		/// Built lazily from GetCardIdSelect and used to project each UnitCard to its MstCardId
		/// before filtering.
		/// </summary>
		private Func<UnitCard, uint> cardIdSelector;

		/// <summary>
		/// The filter works on master card IDs, not on UnitCard objects, so this projection feeds
		/// it.
		/// </summary>
		private static uint GetCardIdSelect (UnitCard card) {
			return card.MstCardId;
		}

		/// <summary>
		/// Returns true only when yielding the WaitUntil for server data; every other path queues
		/// the card list build and returns false.
		/// </summary>
		public bool MoveNext () {
			int currentState = state;
			// Cleared before the switch so a repeated call cannot rerun a step; only the yield
			// path stores a new state.
			state = -1;
			switch (currentState) {
			case 0:
				closure = new TutorialStepCallbacks ();
				// The callbacks reach cardSelect only through Parent, so the link is made before
				// any of them can be passed out.
				closure.Parent = this;
				// Outside the tutorial no request is made, and the list is built on this same
				// call.
				if (TutorialManager.IsTutorialIncomplete) {
					requestClosure = new ApiResponseHandlers ();
					// Starts as false so IsDataReady keeps the wait going until HandleRaidEvent
					// has handled the response.
					requestClosure.Loaded = false;
					breakawayRequestName = "breakawayCardIDs";
					// The response goes to HandleRaidEvent; this method never reads it and only
					// waits on requestClosure.
					Api.Request (breakawayRequestName, null, new Action<object> (requestClosure.HandleRaidEvent), null);
					// Unity resumes the coroutine once IsDataReady returns true, which re-enters
					// MoveNext with state 1.
					current = new WaitUntil (new Func<bool> (requestClosure.IsDataReady));
					if (!isDisposed) {
						state = 1;
					}
					return true;
				}
				break;
			// Resumed after the wait; breaks out of the switch into the shared list-building code
			// below.
			case 1:
				break;
			default:
				return false;
			}

			// Rebuilt from scratch on each run. The card IDs of all entries in GameDataHub.Cards
			// are concatenated in order with duplicates kept, so entries holding [3, 5] and [7]
			// give [3, 5, 7].
			cardSelect.m_EditingCardsAll = new List<uint> ();
			for (int i = 0; i < GameDataHub.Cards.Count; i++) {
				cardSelect.m_EditingCardsAll.AddRange (GameDataHub.Cards[i].CardIds.ToArray ());
			}
			// The sorted result is what the Separation check below scans, so it is assigned first.
			cardSelect.userCardList = PopupCardSort.Sort (GameDataHub.CardList);
			if (cardIdSelector == null) {
				cardIdSelector = new Func<UnitCard, uint> (GetCardIdSelect);
			}
			// Filtering takes the master card IDs of the unsorted GameDataHub.CardList, not
			// userCardList.
			cardSelect.Filtering (PopupCardFilter.Filtering (GameDataHub.CardList.Select (cardIdSelector).ToList ()));
			// Both flags are set before CreateCardList so the list is built with them in place.
			cardSelect.m_FilterInit = false;
			cardSelect.isSelectMode = true;
			// Reset on each run; it can only become true in the Separation branch below.
			closure.IsSecondTutorial = false;
			// The second tutorial applies only to Separation, and only while the second separation
			// tutorial has not progressed.
			if (cardSelect.m_Type == CardSelectKind.Separation && !TutorialManager.IsSeccondProgress (TutorialManager.EventCondition.SkinshipSeparation)) {
				// The loop does not stop at a match; any card with BreakawayState 1 sets the flag.
				// For example, states 0, 1, 0 give true and all zeros give false.
				for (int i = 0; i < cardSelect.userCardList.Count; i++) {
					if (cardSelect.userCardList[i].BreakawayState == 1) {
						closure.IsSecondTutorial = true;
					}
				}
			}
			// Once the list exists, the callback restores the saved scroll, fades in and runs
			// OnScrollStartType5Separation; returning false ends the coroutine while that chain
			// runs later.
			cardSelect.CreateCardList (new Action (closure.RestoreScrollThenShowFromFadeIn));
			return false;
		}

		/// <summary>
		/// Calling Reset, Dispose or ResetState throws NotSupportedException, so the enumerator
		/// only moves forward.
		/// </summary>
		public void Reset () {
			throw new NotSupportedException ();
		}

		public void Dispose () {
			throw new NotSupportedException ();
		}

		private object GetCurrentValue () {
			return current;
		}

		/// <summary>
		/// Both Current implementations and the private getters return the same field, which holds
		/// null or the last yielded WaitUntil.
		/// </summary>
		object IEnumerator.Current {
			get {
				return current;
			}
		}

		object IEnumerator<object>.Current {
			get {
				return current;
			}
		}

		private object GetGenericCurrent () {
			return current;
		}

		public void ResetState () {
			throw new NotSupportedException ();
		}

		private object GetCurrentBoxed () {
			return current;
		}

		private object GetCurrentObject () {
			return current;
		}

		internal sealed partial class TutorialStepCallbacks {
			/// <summary>
			/// Set by MoveNext, where only the Separation branch can make it true; handlers read it
			/// to choose SeccondTutorialRun over the plain popup.
			/// </summary>
			internal bool IsSecondTutorial;
			/// <summary>
			/// Back-link to the coroutine; every member reaches the screen through
			/// Parent.cardSelect.
			/// </summary>
			internal CardSelectCoroutine Parent;

			/// <summary>
			/// Copies the saved m_HorizontalScrollValue onto the list's scroll rect and runs
			/// OnScrollEndType8Tutorial as the fade-in's completion callback.
			/// </summary>
			internal void RestoreScrollThenShowCardList () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollEndType8Tutorial));
			}

			/// <summary>
			/// Opens the break-away popup only for UnitEdit. The ClosePopupIf methods below follow
			/// this pattern, each for one kind, and several are completion callbacks for
			/// SeccondTutorialRun.
			/// </summary>
			internal void ClosePopupIfUnitEdit () {
				if (Parent.cardSelect.m_Type == CardSelectKind.UnitEdit) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Same restore step, but the fade-in completes into HandleScrollEndTypeSix.
			/// </summary>
			internal void RestoreScrollThenShowAfterScroll () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (HandleScrollEndTypeSix));
			}

			/// <summary>
			/// Switches scroll listening off and then acts only for LimitBreak. During the tutorial
			/// it points at the first item; in the second tutorial it finishes with
			/// ClosePopupIfType4Beta; otherwise it opens the popup and calls
			/// BackKeyEventLock(false).
			/// </summary>
			internal void HandleScrollEndTypeSix () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = false;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.LimitBreak) {
					if (TutorialManager.IsTutorialIncomplete) {
						// Index 0 needs at least one created grid item; clearing the long-click
						// callback means a long press on it does nothing during the tutorial step.
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[0];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipSeparation, new Action (ClosePopupIfType4Beta));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (false);
					}
				}
			}

			/// <summary>
			/// Separation variant of the popup check.
			/// </summary>
			internal void ClosePopupIfType4 () {
				if (Parent.cardSelect.m_Type == CardSelectKind.Separation) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Switches listening on and acts for SkinShipAwaking; the tutorial targets index 1, so
			/// at least two items must exist.
			/// </summary>
			internal void OnScrollStartTypeSeven () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = true;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.SkinShipAwaking) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[1];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipAwaking, new Action (ClosePopupIfType4));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (false);
					}
				}
			}

			/// <summary>
			/// LimitBreak variant of the popup check.
			/// </summary>
			internal void ClosePopupIfType6 () {
				if (Parent.cardSelect.m_Type == CardSelectKind.LimitBreak) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// The fade target is OnScrollStartSkinShipTutorial, which several other restore
			/// variants also use.
			/// </summary>
			internal void RestoreScrollThenShowCardStory () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				// Every variant sets the scroll position before any fade starts.
				ScreenManager.FadeIn (new Action (OnScrollStartSkinShipTutorial));
			}

			internal void ClosePopupIfCardStory () {
				if (Parent.cardSelect.m_Type == CardSelectKind.CardStory) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			internal void ClosePopupIfSkinShip () {
				if (Parent.cardSelect.m_Type == CardSelectKind.SkinShip) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// SkinShip handler that turns listening off, targets index 1 during the tutorial, and
			/// finishes the second tutorial with ClosePopupIfCardStory.
			/// </summary>
			internal void OnScrollEndSkinShipTutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = false;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.SkinShip) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[1];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipAwaking, new Action (ClosePopupIfCardStory));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (false);
					}
				}
			}

			internal void ClosePopupIfUnitEditTwo () {
				if (Parent.cardSelect.m_Type == CardSelectKind.UnitEdit) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Evolution handler that passes true to BackKeyEventLock in its fallback; the value
			/// differs from handler to handler, so check each one before changing it.
			/// </summary>
			internal void OnScrollStartType5Tutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = true;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.Evolution) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[0];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipAwaking, new Action (ClosePopupIfType4Alt));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (true);
					}
				}
			}

			internal void ClosePopupIfType5 () {
				if (Parent.cardSelect.m_Type == CardSelectKind.Evolution) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Fades in to OnScrollStartType5Separation, the same target as
			/// RestoreScrollThenShowFromFadeIn.
			/// </summary>
			internal void RestoreScrollThenShowCardListTwo () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollStartType5Separation));
			}

			/// <summary>
			/// SkinShip handler that turns listening on, targets index 0, and calls
			/// BackKeyEventLock(true) in its fallback.
			/// </summary>
			internal void OnScrollStartSkinShipTutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = true;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.SkinShip) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[0];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipAwaking, new Action (ClosePopupIfUnitEditAlt));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (true);
					}
				}
			}

			/// <summary>
			/// Fades in to OnScrollEndUnitEditTutorial.
			/// </summary>
			internal void RestoreScrollThenShowHandleEnd () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollEndUnitEditTutorial));
			}

			internal void ClosePopupIfType7 () {
				if (Parent.cardSelect.m_Type == CardSelectKind.SkinShipAwaking) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			internal void ClosePopupIfType8 () {
				if (Parent.cardSelect.m_Type == CardSelectKind.Transfer) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			internal void ClosePopupIfType4Alt () {
				if (Parent.cardSelect.m_Type == CardSelectKind.Separation) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Fades in to ProcessSkinShipTutorial.
			/// </summary>
			internal void RestoreScrollThenFadeInDone () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (ProcessSkinShipTutorial));
			}

			internal void ClosePopupIfUnitEditAlt () {
				if (Parent.cardSelect.m_Type == CardSelectKind.UnitEdit) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Handler reached from MoveNext's CreateCardList callback; it acts only for
			/// Separation. For example, with the tutorial done, separation progress not reached and
			/// one card at BreakawayState 1, IsSecondTutorial is true and SeccondTutorialRun ends
			/// in ClosePopupIfType4Beta. Without such a card, the popup opens with
			/// BackKeyEventLock(false).
			/// </summary>
			internal void OnScrollStartType5Separation () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = true;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.Separation) {
					if (TutorialManager.IsTutorialIncomplete) {
						// Requires at least one item in the created list.
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[0];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipSeparation, new Action (ClosePopupIfType4Beta));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (false);
					}
				}
			}

			internal void ClosePopupIfType3 () {
				if (Parent.cardSelect.m_Type == CardSelectKind.Awakening) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			internal void ClosePopupIfType6Alt () {
				if (Parent.cardSelect.m_Type == CardSelectKind.LimitBreak) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			internal void RestoreScrollThenShowHandleStart () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollStartSkinShipTutorial));
			}

			/// <summary>
			/// Separation handler whose second tutorial uses the SkinshipAwaking condition and
			/// ClosePopupIfUnitEditTwo, and whose fallback passes true to BackKeyEventLock.
			/// </summary>
			internal void OnScrollStartType4Tutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = true;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.Separation) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[0];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipAwaking, new Action (ClosePopupIfUnitEditTwo));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (true);
					}
				}
			}

			internal void ClosePopupIfSkinShipAlt () {
				if (Parent.cardSelect.m_Type == CardSelectKind.SkinShip) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Evolution handler that turns listening off, targets index 1, and finishes the second
			/// tutorial with PopupIfTypeSeven.
			/// </summary>
			internal void OnScrollEndType5Tutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = false;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.Evolution) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[1];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipAwaking, new Action (PopupIfTypeSeven));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (false);
					}
				}
			}

			/// <summary>
			/// Target of MoveNext's CreateCardList call, so it reads m_HorizontalScrollValue only
			/// after the list exists.
			/// </summary>
			internal void RestoreScrollThenShowFromFadeIn () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollStartType5Separation));
			}

			/// <summary>
			/// LimitBreak handler that uses SkinshipSeparation with ClosePopupIfCardStory in the
			/// second tutorial and BackKeyEventLock(true) in its fallback.
			/// </summary>
			internal void OnScrollEndType6Tutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = false;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.LimitBreak) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[1];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipSeparation, new Action (ClosePopupIfCardStory));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (true);
					}
				}
			}

			/// <summary>
			/// UnitEdit handler; index 1 needs at least two items, and the second tutorial ends
			/// with ClosePopupIfType4Alt.
			/// </summary>
			internal void OnScrollEndUnitEditTutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = false;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.UnitEdit) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[1];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipSeparation, new Action (ClosePopupIfType4Alt));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (false);
					}
				}
			}

			/// <summary>
			/// Fades in to HandleScrollEndTypeSix, as RestoreScrollThenShowAfterScroll does.
			/// </summary>
			internal void FadeInThenShowHandleFade () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (HandleScrollEndTypeSix));
			}

			/// <summary>
			/// Transfer handler reached from RestoreScrollThenShowCardList; it targets index 1 and
			/// finishes the second tutorial with ClosePopupIfType6Alt.
			/// </summary>
			internal void OnScrollEndType8Tutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = false;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.Transfer) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[1];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipAwaking, new Action (ClosePopupIfType6Alt));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (false);
					}
				}
			}

			internal void ClosePopupIfType5Alt () {
				if (Parent.cardSelect.m_Type == CardSelectKind.Evolution) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			internal void ClosePopupIfSkinShipBeta () {
				if (Parent.cardSelect.m_Type == CardSelectKind.SkinShip) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			internal void RestoreScrollThenShowEndAlt () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollEndUnitEditTutorial));
			}

			internal void ClosePopupIfCardStoryAlt () {
				if (Parent.cardSelect.m_Type == CardSelectKind.CardStory) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Fades in to OnScrollEndType6Tutorial.
			/// </summary>
			internal void RestoreScrollThenShowOdafStart () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollEndType6Tutorial));
			}

			internal void ClosePopupIfCardStoryBeta () {
				if (Parent.cardSelect.m_Type == CardSelectKind.CardStory) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Fades in to OnScrollStartSkinShipTutorial.
			/// </summary>
			internal void RestoreScrollThenShowBhcnStart () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollStartSkinShipTutorial));
			}

			/// <summary>
			/// Fades in to OnScrollStartType5Tutorial.
			/// </summary>
			internal void RestoreScrollThenShowCjenEnd () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollStartType5Tutorial));
			}

			/// <summary>
			/// Fades in to ProcessSkinShipTutorial, as RestoreScrollThenFadeInDone does.
			/// </summary>
			internal void RestoreScrollThenFadeInAlt () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (ProcessSkinShipTutorial));
			}

			internal void ClosePopupIfType3Alt () {
				if (Parent.cardSelect.m_Type == CardSelectKind.Awakening) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			internal void RestoreScrollThenShowBhcnAlt () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollStartSkinShipTutorial));
			}

			internal void ClosePopupIfType4Beta () {
				if (Parent.cardSelect.m_Type == CardSelectKind.Separation) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Fades in to OnScrollEndType6Tutorial, as RestoreScrollThenShowOdafStart does.
			/// </summary>
			internal void RestoreScrollThenShowOdafAlt () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollEndType6Tutorial));
			}

			internal void ClosePopupIfType6Beta () {
				if (Parent.cardSelect.m_Type == CardSelectKind.LimitBreak) {
					Parent.cardSelect.PopupBreakAwayList ();
				}
			}

			/// <summary>
			/// Fades in to OnScrollStartType4Tutorial.
			/// </summary>
			internal void RestoreScrollThenShowMkngEnd () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollStartType4Tutorial));
			}

			/// <summary>
			/// Transfer handler that turns listening on, targets index 0, and finishes the
			/// SkinshipSeparation second tutorial with PopupIfCardStory.
			/// </summary>
			internal void OnScrollStartType8Tutorial () {
				if (Parent.cardSelect.m_CardList != null) {
					Parent.cardSelect.m_CardList.GetScrollRectSe.IsListening = true;
				}
				if (Parent.cardSelect.m_Type == CardSelectKind.Transfer) {
					if (TutorialManager.IsTutorialIncomplete) {
						CardGridItem item = Parent.cardSelect.m_CardList.GetItemList ()[0];
						item.SetOnLongClickCallback (null);
						TutorialManager.TutorialProcessRun (new object[] { item.normalObj });
					} else if (IsSecondTutorial) {
						TutorialManager.SeccondTutorialRun (TutorialManager.EventCondition.SkinshipSeparation, new Action (PopupIfCardStory));
					} else {
						Parent.cardSelect.PopupBreakAwayList ();
						InputManager.BackKeyEventLock (false);
					}
				}
			}

			/// <summary>
			/// Fades in to OnScrollStartType5Separation.
			/// </summary>
			internal void RestoreScrollThenShowFiaaAlt () {
				Parent.cardSelect.m_CardList.GetItemListCreator.GetScrollRectEx ().horizontalNormalizedPosition = Parent.cardSelect.m_HorizontalScrollValue;
				ScreenManager.FadeIn (new Action (OnScrollStartType5Separation));
			}
		}
	}
}
