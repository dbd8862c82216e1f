/*
 * Sets up tutorial button callbacks, step completion and scene loads for TutorialManager.
 * ButtonSetupRoutine is stepped like an iterator: it removes the MenuButtonContents and Button
 * components from a GameObject, yields once, then adds a new Button whose click runs a stored
 * action through ButtonClickContext. TutorialRunContext holds a step id, an optional callback and
 * the manager. Its start methods pass SetSeccondProgress one of the same instance's completion
 * methods. Each completion method runs the callback and then either calls TutorialProcessRun or
 * hides the touch guard. MenuOpenContext builds a fresh parameter dictionary on every call, writes
 * EventType into its shared Payload, nests that Payload in the parameters and passes them to
 * UnitySceneManager.LoadScene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {

	private sealed partial class ButtonSetupRoutine {
		/// <summary>
		/// Steps the button setup as a state machine. State 0 swaps out the old components, and
		/// state 1 attaches a new Button. State 0 yields once, so state 1 runs on the next step,
		/// after the deferred destroy has taken effect.
		/// </summary>
		public bool MoveNext87() {
			// Casting to uint turns any negative state, such as the -1 left after finishing or
			// disposal, into a very large value that matches no case. The switch then does nothing
			// and the method falls through to the final return.
			uint currentState = (uint)state;
			// The state is cleared before any work is done. If a step throws, the routine stays at
			// -1 instead of re-running that step on the next call.
			state = -1;
			switch( currentState ) {
			case 0:
				// A new context is made on each run, and it copies onClickAction as it is now. The
				// listener added in state 1 therefore calls this captured action even if the field
				// is reassigned between steps.
				closureState = new ButtonClickContext();
				closureState.onComplete = onClickAction;
				// The as cast yields null when sourceObject is not a GameObject, and the
				// GetComponent call below would then throw NullReferenceException.
				buttonObject = sourceObject as GameObject;
				// Because these are Unity objects, null != uses Unity's overloaded equality. The
				// lookup runs once for the check and again for the destroy.
				if( null != buttonObject.GetComponent<MenuButtonContents>() ) {
					// Object.Destroy only schedules removal, so the component is still attached
					// when the Button check on the next lines runs.
					UnityEngine.Object.Destroy( buttonObject.GetComponent<MenuButtonContents>() );
				}
				if( null != buttonObject.GetComponent<Button>() ) {
					UnityEngine.Object.Destroy( buttonObject.GetComponent<Button>() );
				}
				// The yielded value is null. A Unity coroutine runner treats null as waiting one
				// frame before calling MoveNext87 again.
				current = null;
				// The routine moves on to state 1 only while it has not been disposed. After
				// Dispose76 the state stays at -1.
				if( !disposed ) {
					state = 1;
				}
				// This returns true even when disposal kept the state at -1; the next call then
				// matches no case.
				return true;
			case 1:
				// The new Button goes on the same object whose previous Button was scheduled for
				// destruction in state 0.
				button = buttonObject.AddComponent<Button>();
				// RemoveAllListeners clears script-added listeners on the new Button, so exactly
				// one click listener is registered below.
				button.onClick.RemoveAllListeners();
				// A click calls InvokeAction04 on the context from state 0, which calls the
				// captured onComplete without a null check. A null action throws on click.
				button.onClick.AddListener( closureState.InvokeAction04 );
				// Setting -1 again ends the routine, so any further call falls into no case.
				state = -1;
				break;
			}
			// Every path returns true, so a caller can tell the routine has finished only from the
			// state being -1, not from the return value.
			return true;
		}

		/// <summary>
		/// Sets both flags so that a disposal before state 0 runs keeps the routine from starting.
		/// A disposal during state 0 is also covered, because the disposed check stops the move to
		/// state 1.
		/// </summary>
		public void Dispose76() {
			disposed = true;
			state = -1;
		}

		/// <summary>
		/// Both getters return the same field; after state 0 it holds null.
		/// </summary>
		private object GetCurrent() {
			return current;
		}

		private object GetCurrentGeneric() {
			return current;
		}

		/// <summary>
		/// Holds one action. All twenty Invoke methods below make the same call, and MoveNext87
		/// binds InvokeAction04.
		/// </summary>
		private sealed class ButtonClickContext {
			/// <summary>
			/// Set once in state 0 and never cleared, so the Button keeps a reference to the action
			/// for as long as the listener exists.
			/// </summary>
			internal System.Action onComplete;

			/// <summary>
			/// Calls the action directly with no null check. The same holds for every Invoke method
			/// in this class.
			/// </summary>
			internal void InvokeAction01() {
				onComplete();
			}
			internal void InvokeAction02() {
				onComplete();
			}
			internal void InvokeAction03() {
				onComplete();
			}
			internal void InvokeAction04() {
				onComplete();
			}
			internal void InvokeAction05() {
				onComplete();
			}
			internal void InvokeAction06() {
				onComplete();
			}
			internal void InvokeAction07() {
				onComplete();
			}
			internal void InvokeAction08() {
				onComplete();
			}
			internal void InvokeAction09() {
				onComplete();
			}
			internal void InvokeAction10() {
				onComplete();
			}
			internal void InvokeAction11() {
				onComplete();
			}
			internal void InvokeAction12() {
				onComplete();
			}
			internal void InvokeAction13() {
				onComplete();
			}
			internal void InvokeAction14() {
				onComplete();
			}
			internal void InvokeAction15() {
				onComplete();
			}
			internal void InvokeAction16() {
				onComplete();
			}
			internal void InvokeAction17() {
				onComplete();
			}
			internal void InvokeAction18() {
				onComplete();
			}
			internal void InvokeAction19() {
				onComplete();
			}
			internal void InvokeAction20() {
				onComplete();
			}
		}
	}

	/// <summary>
	/// Bundles a tutorial step id, an optional callback and the manager. Its methods fall into two
	/// groups: start methods that call SetSeccondProgress, and completion methods that run the
	/// callback and then advance or hide the guard.
	/// </summary>
	private sealed class TutorialRunContext {
		/// <summary>
		/// Converted with an int cast, so SetSeccondProgress receives the underlying numeric value
		/// of the condition. Only the start methods read it.
		/// </summary>
		internal TutorialManager.EventCondition stepId;
		/// <summary>
		/// Optional. Every completion method checks it for null and skips the call when it is
		/// unset.
		/// </summary>
		internal System.Action onComplete;
		/// <summary>
		/// Must be set before any start or HideGuard method runs, since both dereference it. The
		/// Advance methods call TutorialProcessRun statically and never read it.
		/// </summary>
		internal TutorialManager manager;

		/// <summary>
		/// The callback runs before TutorialProcessRun. If the callback throws, the process run is
		/// not reached.
		/// </summary>
		internal void CompleteAndAdvance01() {
			if( onComplete != null ) {
				onComplete();
			}
			// A static call: it does not depend on the manager field, so it works even when
			// manager is unset.
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance02() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Same order as the Advance methods, but it finishes by hiding the touch guard on the
		/// stored manager instead of running the tutorial process.
		/// </summary>
		internal void CompleteAndHideGuard03() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void StartStepWithCallback04() {
			// Passes the step id, with CompleteAndAdvance24 as the callback. If SetSeccondProgress
			// invokes it, this instance's onComplete runs and then TutorialProcessRun is called.
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance24 );
		}
		internal void CompleteAndAdvance05() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndHideGuard06() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void StartStepWithCallback07() {
			// Uses the same completion target as SetProgressStepCallback20. Both end by running
			// onComplete and then HideTouchGuard.
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard30 );
		}
		internal void CompleteAndHideGuard08() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void SetProgressStepCallback09() {
			// CompleteAndHideGuard45 is also the target of StartStepWithCallback28 and
			// StartStepWithCallback51, so these three start methods behave identically.
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard45 );
		}
		internal void SetProgressStepCallback10() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard56 );
		}
		internal void StartStepWithCallback11() {
			// Same target as SetProgressStepCallback47, so both end with the callback and then
			// TutorialProcessRun.
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance49 );
		}
		internal void CompleteAndAdvance12() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void StartStepWithCallback13() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance31 );
		}
		internal void CompleteAndAdvance14() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance15() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void SetProgressStepCallback16() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance55 );
		}
		internal void SetProgressStepCallback17() {
			// Shares CompleteAndHideGuard58 with StartStepWithCallback76.
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard58 );
		}
		internal void SetProgressStepCallback18() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance62 );
		}
		internal void CompleteAndAdvance19() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void SetProgressStepCallback20() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard30 );
		}
		internal void CompleteAndHideGuard21() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void CompleteAndAdvance22() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance23() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance24() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance25() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance26() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndHideGuard27() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void StartStepWithCallback28() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard45 );
		}
		internal void SetProgressStepCallback29() {
			// CompleteAndAdvance33 is also passed by StartStepWithCallback67.
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance33 );
		}
		internal void CompleteAndHideGuard30() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void CompleteAndAdvance31() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void SetProgressStepCallback32() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard36 );
		}
		internal void CompleteAndAdvance33() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndHideGuard34() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void SetProgressStepCallback35() {
			// Passes CompleteAndHideGuard06, a completion method defined earlier in this class.
			// The order of definition has no effect on which method a start method uses.
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard06 );
		}
		internal void CompleteAndHideGuard36() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void CompleteAndHideGuard37() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void CompleteAndAdvance38() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void StartStepWithCallback39() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance15 );
		}
		internal void SetProgressStepCallback40() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard03 );
		}
		internal void SetProgressStepCallback41() {
			// CompleteAndHideGuard08 is also the target of SetProgressStepCallback65.
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard08 );
		}
		internal void CompleteAndAdvance42() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance43() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndHideGuard44() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void CompleteAndHideGuard45() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void SetProgressStepCallback46() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard27 );
		}
		internal void SetProgressStepCallback47() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance49 );
		}
		internal void CompleteAndHideGuard48() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void CompleteAndAdvance49() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndHideGuard50() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void StartStepWithCallback51() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard45 );
		}
		internal void SetProgressStepCallback52() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard50 );
		}
		internal void CompleteAndHideGuard53() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void CompleteAndHideGuard54() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void CompleteAndAdvance55() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndHideGuard56() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void StartStepWithCallback57() {
			// Hands over CompleteAndHideGuard34, so finishing this step hides the touch guard
			// instead of advancing the tutorial.
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard34 );
		}
		internal void CompleteAndHideGuard58() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void SetProgressStepCallback59() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard56 );
		}
		internal void CompleteAndAdvance60() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void SetProgressStepCallback61() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance12 );
		}
		internal void CompleteAndAdvance62() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance63() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndHideGuard64() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void SetProgressStepCallback65() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard08 );
		}
		internal void CompleteAndHideGuard66() {
			if( onComplete != null ) {
				onComplete();
			}
			manager.HideTouchGuard();
		}
		internal void StartStepWithCallback67() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance33 );
		}
		internal void SetProgressStepCallback68() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance26 );
		}
		internal void StartStepWithCallback69() {
			// Passes CompleteAndAdvance77, the last method in the class. It runs the callback and
			// then TutorialProcessRun like the other Advance methods.
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance77 );
		}
		internal void StartStepWithCallback70() {
			// Passes CompleteAndAdvance72, which behaves the same as every other Advance method.
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance72 );
		}
		internal void CompleteAndAdvance71() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void CompleteAndAdvance72() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
		internal void SetProgressStepCallback73() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance22 );
		}
		internal void SetProgressStepCallback74() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndAdvance31 );
		}
		internal void StartStepWithCallback75() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard36 );
		}
		internal void StartStepWithCallback76() {
			manager.SetSeccondProgress( (int)stepId, CompleteAndHideGuard58 );
		}
		/// <summary>
		/// Like the other Advance methods, an unset onComplete is skipped and TutorialProcessRun
		/// still runs.
		/// </summary>
		internal void CompleteAndAdvance77() {
			if( onComplete != null ) {
				onComplete();
			}
			TutorialManager.TutorialProcessRun();
		}
	}

	private sealed partial class MenuOpenContext {
		/// <summary>
		/// Stored as a boxed int value in each parameter dictionary built below.
		/// </summary>
		internal int UserId;
		/// <summary>
		/// Written into Payload by every load method, each time under a different key.
		/// </summary>
		internal ScreenId EventType;
		/// <summary>
		/// Must be non-null before any load method runs, since each one writes to it through the
		/// indexer. The same instance is shared by every call and keeps growing.
		/// </summary>
		internal Dictionary<string, object> Payload;

		/// <summary>
		/// Each load method follows the same order: it makes new parameters, stores a SceneName,
		/// UserId and a DisplayMode, writes EventType into Payload, nests Payload, then loads a
		/// scene.
		/// </summary>
		internal void BuildUnitEditSellScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			// The parameters hold a SceneName value, which can differ from the scene passed to
			// LoadScene; here it is Download, while MainMenu's test variant is loaded.
			sceneParam["unitedit_sell_popup_text"] = SceneName.Download;
			sceneParam["status_rank"] = UserId;
			sceneParam["user_level"] = DownloadMenu.DisplayMode.Random;
			// This writes into the shared Payload instead of a copy. Setting an existing key
			// overwrites it without throwing.
			Payload["unitedit_menu_title"] = EventType;
			// Payload is stored by reference, so any later change to it is visible through this
			// parameter dictionary as well.
			sceneParam["userID"] = Payload;
			// The third argument is false here, while other methods in this class pass true.
			UnitySceneManager.LoadScene( SceneName.TestIphone5MainMenu, sceneParam, false );
		}

		internal void LoadCardFrameScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["mstUnionID"] = SceneName.Download;
			sceneParam["card_frame_name/s_card/ca_name_s_001012001"] = UserId;
			sceneParam["charaMessage"] = DownloadMenu.DisplayMode.Random;
			// Worked trace: after BuildUnitEditSellScene and then this method, Payload holds two
			// keys, each mapped to EventType, because entries from earlier calls are never
			// removed.
			Payload["voice_all_union"] = EventType;
			sceneParam["start_time"] = Payload;
			// Loads MainMenu with the flag true, using a parameter dictionary that is new for this
			// call.
			UnitySceneManager.LoadScene( SceneName.MainMenu, sceneParam, true );
		}

		internal void LoadStoryOptionScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam[" instance"] = SceneName.Story;
			sceneParam["on"] = UserId;
			sceneParam["open_menu"] = DownloadMenu.DisplayMode.Random;
			Payload["off"] = EventType;
			sceneParam["chara_message_weight"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Download, sceneParam, true );
		}

		internal void SwitchToDataLinkScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["データ連携"] = SceneName.Boot;
			sceneParam["unionDisplayIndex"] = UserId;
			// Unlike most methods here, this stores DisplayMode.Chara, and it loads the Boot
			// scene.
			sceneParam["dllist/"] = DownloadMenu.DisplayMode.Chara;
			Payload["0000000"] = EventType;
			sceneParam["rare_rate"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Boot, sceneParam, true );
		}

		internal void LoadPresentBoxScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["chara_desc"] = SceneName.TestIphone5MainMenu;
			sceneParam["000"] = UserId;
			sceneParam["face"] = DownloadMenu.DisplayMode.Random;
			Payload["presentBox/receivePresent"] = EventType;
			sceneParam["stone"] = Payload;
			UnitySceneManager.LoadScene( SceneName.MainMenu, sceneParam, false );
		}

		internal void LoadAuthorizationScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["https://platform.example/publisher/authorization"] = SceneName.Battle;
			sceneParam["raidBossData"] = UserId;
			sceneParam["battle_effect/"] = DownloadMenu.DisplayMode.Chara;
			Payload["="] = EventType;
			sceneParam["shop_name"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Boot, sceneParam, true );
		}

		internal void LoadNextSceneWithTips() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["nextScene"] = SceneName.MainMenu;
			sceneParam["dlType"] = UserId;
			sceneParam["tipsType"] = DownloadMenu.DisplayMode.Chara;
			// Writes EventType into Payload under the same key that LoadStoryOptionScene uses for
			// its DisplayMode entry, but in a different dictionary, so the two do not collide.
			Payload["open_menu"] = EventType;
			sceneParam["passHash"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Download, sceneParam, true );
		}

		internal void ShowTitleLineScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["mst_union_id"] = SceneName.Download;
			sceneParam["line_text"] = UserId;
			sceneParam["chara_face"] = DownloadMenu.DisplayMode.Random;
			Payload["/"] = EventType;
			sceneParam["yellow"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Title, sceneParam, true );
		}

		internal void ShowMultiStartScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["name"] = SceneName.Boot;
			sceneParam["00"] = UserId;
			// This key also appears in BuildUnitEditSellScene, but each call builds its own
			// dictionary, so there is no conflict.
			sceneParam["userID"] = DownloadMenu.DisplayMode.Chara;
			Payload["multi_start"] = EventType;
			sceneParam["EventStoryVoiceMenu"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Download, sceneParam, false );
		}

		internal void LoadStillCacheScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			// Stores SceneName.Length as the scene value, while LoadScene itself receives Boot.
			sceneParam["still/"] = SceneName.Length;
			sceneParam["PopupBattleContinue"] = UserId;
			sceneParam["userID"] = DownloadMenu.DisplayMode.Random;
			Payload["https://stg-cdn-game.example"] = EventType;
			sceneParam["face"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Boot, sceneParam, false );
		}

		internal void ShowPvpVictoryScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["mst_card_id"] = SceneName.Battle;
			sceneParam["scriptName"] = UserId;
			sceneParam["日"] = DownloadMenu.DisplayMode.Chara;
			Payload["pvp_icon_victory"] = EventType;
			sceneParam["appIdToken"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Story, sceneParam, true );
		}

		internal void ShowNewStoryScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["newStoryNames"] = SceneName.MainMenu;
			sceneParam["dlType"] = UserId;
			sceneParam["userID"] = DownloadMenu.DisplayMode.Chara;
			Payload["{0:#,0}"] = EventType;
			sceneParam["mstCardID"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Story, sceneParam, false );
		}

		internal void ShowPresentListScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["-"] = SceneName.MainMenu;
			sceneParam["presentList"] = UserId;
			sceneParam["jingle"] = DownloadMenu.DisplayMode.Random;
			Payload["option_help_title"] = EventType;
			sceneParam["."] = Payload;
			// Loads Battle with the flag false, though the scene value stored in the parameters is
			// MainMenu.
			UnitySceneManager.LoadScene( SceneName.Battle, sceneParam, false );
		}

		internal void ReloadCacheScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["保存されたデータを一旦消去して\n再度ダウンロードします。\n\n※プレイ中に強制終了が頻発するなど、\nデータの破損が考えられる場合は、改善する可能性があります。\n※データの再ダウンロードには時間がかかるため、\nWi-Fi環境での実行をおすすめします。\n※お客様のプレイデータは削除されません。\n\nキャッシュを消去しますか？"] = SceneName.TestIphone5MainMenu;
			sceneParam["card_frame_name/ca_name_0100101"] = UserId;
			sceneParam["PopupCommonConfirmMessage"] = DownloadMenu.DisplayMode.Random;
			Payload["quest_title"] = EventType;
			sceneParam["friend_search_result_popup_title"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Download, sceneParam, true );
		}

		internal void LoadProgHeapScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["-"] = SceneName.Story;
			sceneParam["main"] = UserId;
			sceneParam["_"] = DownloadMenu.DisplayMode.Chara;
			Payload["Used Prog Heap:"] = EventType;
			sceneParam["OptionCredit"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Battle, sceneParam, true );
		}

		internal void LoadCardSelectScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			// Again stores SceneName.Length in the parameters and loads Battle with the flag true.
			sceneParam["skillEff"] = SceneName.Length;
			sceneParam["."] = UserId;
			sceneParam["developerPayload"] = DownloadMenu.DisplayMode.Chara;
			Payload["cardSelectBase"] = EventType;
			sceneParam["back_menu"] = Payload;
			UnitySceneManager.LoadScene( SceneName.Battle, sceneParam, true );
		}

		internal void ShowBeginnerMissionScene() {
			Dictionary<string, object> sceneParam = new Dictionary<string, object>();
			sceneParam["MenuCardStorySelect"] = SceneName.Battle;
			sceneParam["evolution_raid_boss_image"] = UserId;
			sceneParam["still/"] = DownloadMenu.DisplayMode.Random;
			// Adds one more entry to the shared Payload, which by now may hold keys from every
			// load method called earlier on this instance.
			Payload["bgm_play"] = EventType;
			sceneParam["mst_beginner_mission_id"] = Payload;
			// Loads MainMenu with the flag false, passing the parameters that contain the
			// accumulated Payload.
			UnitySceneManager.LoadScene( SceneName.MainMenu, sceneParam, false );
		}
	}
}
