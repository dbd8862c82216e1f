/*
 * Drives the tutorial: SetFirstProgress records a progress value, raises a tracking event when it
 * changes, and for values whose decimal text ends in "01" (or End) reports it through Api.Request
 * and hands back a WaitUntil, otherwise storing it at once and running the callback. The other
 * helpers mostly wrap SetFirstProgress, pass context-object methods to ShowProgressDescription, or
 * send other tutorial API requests. Static callback fields are filled in on first use and then
 * reused. The nested ButtonSetupRoutine is an enumerator that strips a GameObject's existing
 * button components and then adds a fresh Button wired to a click context.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Coroutine = System.Collections.IEnumerator;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	void SetupInitialProgress()
	{
		// Both values are raw casts and each goes through the full SetFirstProgress path. Traced:
		// "122" and "-133" do not end in "01", so unless one of them equals End, each is stored
		// locally. The second call then leaves CurrentProgress at -133.
		SetFirstProgress ((TutorialManager.TutorialProgress)122);
		SetFirstProgress ((TutorialManager.TutorialProgress)(-133));
	}

	void StartUnionSelectTutorial()
	{
		// TutorialProcessRun runs as the progress callback. On the local path that happens
		// immediately; on the server path the callback travels inside the context object.
		SetFirstProgress (TutorialManager.TutorialProgress.UnionSelectStart, delegate{
			TutorialProcessRun ();
		});
	}

	// 使い回すコールバック
	static Func<IEnumerator> EventRewardCallback;
	/// <summary>
	/// Like EventRewardCallback, these are static and assigned on first use. The same delegate
	/// instance is then shared by every later call.
	/// </summary>
	static Action BeginnerMissionEndAction;
	static Func<IEnumerator> CardWaitRoutine;
	static Action OpenSkinshipAction;

	/// <summary>
	/// Returns no routine. It is handed to Api.Request where no follow-up coroutine is needed.
	/// </summary>
	static Coroutine EmptyRoutine()
	{
		return null;
	}

	void ShowBattleEndTutorial()
	{
		// Order matters: when both take the local path, CurrentProgress ends at
		// BattleResultLevelUp.
		SetFirstProgress (TutorialManager.TutorialProgress.BattleEnd);
		SetFirstProgress (TutorialManager.TutorialProgress.BattleResultLevelUp);
	}

	void ShowSkinshipCardMapTutorial()
	{
		// The canvas components are removed from CardSelectTarget before the progress advances.
		RemoveCanvasComponents(CardSelectTarget);
		SetFirstProgress (TutorialManager.TutorialProgress.SkinshipCardMap);
	}

	void ExecuteGachaTutorial (object[] args)
	{
		SetFirstProgress (TutorialManager.TutorialProgress.GachaResultMenu);
		RefreshHeaderUI();
		// Only args[0] is read, and null args fall back to "0". Failed parsing also leaves 0:
		// {"12"} gives 12, {"abc"} gives 0.
		string value = args != null ? args [0].ToString () : "0";
		int mstUnionID = 0;
		int.TryParse (value, out mstUnionID);
		Hashtable value2 = new Hashtable {
			{ "mstUnionID" , mstUnionID }
		};
		if (EventRewardCallback == null) {
			EventRewardCallback = EmptyRoutine;
		}
		// GachaList handles the response and the cached EventRewardCallback is passed as the
		// routine.
		Api.Request ("tutorial/gachaExec", value2, GachaList, EventRewardCallback);
	}

	void RunDeferredTutorialStep (object[] args)
	{
		// The context captures args and this manager. Its method is called later by
		// ShowProgressDescription.
		MainStoryVoiceContext context = new MainStoryVoiceContext ();
		context.Arguments = args;
		context.Owner = this;
		ShowProgressDescription(context.PlaceFirstOnFirstSmallD);
		SetFirstProgress2 ((TutorialManager.TutorialProgress)(-31), null, true);
	}

	public static bool TryCloseTutorial ()
	{
		// Returns false when no manager exists or an end was already requested. Because the flag
		// is set below, a second call returns false and never fades again.
		if (!SingletonMonoBehaviour<TutorialManager>.HasInstance || (SingletonMonoBehaviour<TutorialManager>.HasInstance && SingletonMonoBehaviour<TutorialManager>.Instance.BeginnerMissionEndRequested)) {
			return false;
		}
		if (BeginnerMissionEndAction == null) {
			BeginnerMissionEndAction = LoadEmptyMainMenu;
		}
		// The flag is set right after the fade starts. LoadEmptyMainMenu is the cached default.
		ScreenManager.FadeOut (BeginnerMissionEndAction);
		SingletonMonoBehaviour<TutorialManager>.Instance.BeginnerMissionEndRequested = true;
		return true;
	}

	public static void Init (int progressId, bool[] stepFlags, bool extraFlag)
	{
		// flag stays true when stepFlags is null, empty or all true. A single false entry clears
		// it.
		bool flag = true;
		if (stepFlags != null) {
			for (int i = 0; i < stepFlags.Length; i++) {
				if (!stepFlags [i]) {
					flag = false;
				}
			}
		}
		// Creation is skipped only when progressId is 999999 and flag is true. Instance is read
		// right after Instantiate, so the prefab's Awake, which runs during Instantiate for an
		// active object, must have registered it.
		if (progressId != 999999 || !flag) {
			Object.Instantiate (Resources.Load ("MenuPrefabs/TutorialManager"));
			SingletonMonoBehaviour<TutorialManager>.Instance.InitSetProgress (progressId, stepFlags, extraFlag);
		}
	}

	void ShowStoryChapterSelectTutorial (object[] args)
	{
		MainStoryVoiceContext context = new MainStoryVoiceContext ();
		context.Arguments = args;
		context.Owner = this;
		ShowProgressDescription (context.PlaceFirstOnFirstSmallC);
		SetFirstProgress (TutorialManager.TutorialProgress.StoryChapterSelect);
	}

	/// <summary>
	/// The server is sent tutorialNo + 1 (for example, 0 is sent as 1). The context's
	/// EnableNextToggle handles the reply and holds onComplete.
	/// </summary>
	public void SetSeccondProgress (int tutorialNo, Action onComplete)
	{
		DialogProgressContext context = new DialogProgressContext ();
		context.Index = tutorialNo;
		context.ChangedCallback = onComplete;
		context.Manager = this;
		Hashtable notData = new Hashtable {
			{ "tutorialNo" , context.Index + 1 }
		};
		if (CardWaitRoutine == null) {
			CardWaitRoutine = EmptyRoutine;
		}
		Api.Request ("tutorial/dialogProgress", notData, context.EnableNextToggle, CardWaitRoutine);
	}

	void RequestSkinshipProcess (Action<SkinshipResult2, UnitCard> callback)
	{
		SkinshipContext context = new SkinshipContext ();
		context.Callback = callback;
		context.Owner = this;
		// Every skinship value is sent as zero. The inline routine returns null, so no extra
		// coroutine runs.
		Hashtable notData = new Hashtable {
			{ "userCardID" , 0 },
			{ "mstCardID" , 0 },
			{ "skinshipPoint1" , 0 },
			{ "skinshipPoint2" , 0 },
			{ "skinshipPoint3" , 0 },
			{ "skinshipPoint4" , 0 }
		};
		Api.Request ("tutorial/skinshipProcess", notData, context.ShowNumberedEntry, delegate {
			return null;
		}, true);
	}

	void QueueTutorialCallback (object[] args)
	{
		CallbackContext context = new CallbackContext ();
		context.Args = args;
		context.Owner = this;
		// ShowMiddleHintThenSetBattleStartOK on the context runs once the description flow calls
		// it.
		ShowProgressDescription (context.ShowMiddleHintThenSetBattleStartOK);
	}

	static void FadeOutScreen ()
	{
		// Cached separately from BeginnerMissionEndAction, but also defaults to LoadEmptyMainMenu.
		if (OpenSkinshipAction == null) {
			OpenSkinshipAction = LoadEmptyMainMenu;
		}
		ScreenManager.FadeOut (OpenSkinshipAction);
	}

	void ShowDownloadMenu (Action onComplete)
	{
		DownloadMenuContext context = new DownloadMenuContext ();
		context.OnComplete = onComplete;
		context.Owner = this;
		// The guard is turned off before the menu is made. The menu is created hidden and parented
		// to the scene root. It is then initialised with two context callbacks in Chara mode.
		IsGuardActive = false;
		ActiveDownloadMenu = Object.Instantiate (m_DownloadMenuPrefab);
		UnitySceneManager.SetObjParentRoot (ActiveDownloadMenu.gameObject);
		ActiveDownloadMenu.Hide ();
		ActiveDownloadMenu.Init (context.SetOwnerReadyOne, context.ShowGuideStyleShortThenComplete, DownloadMenu.DisplayMode.Chara);
	}

	void QueueTutorialAction (object[] args)
	{
		CardSelectContext context = new CardSelectContext ();
		context.Args = args;
		context.Owner = this;
		ShowProgressDescription (context.ChainArgZeroMiddleBattleStageOk);
	}

	void ShowTutorialDescription (string key, Action onComplete = null)
	{
		// The same key selects both the title and the sequential texts.
		string descriptionKey = key;
		PopupManager.ShowDescription (GetProgressTitle (descriptionKey), onComplete, GetSequentialTexts (descriptionKey));
	}

	void ShowDownloadPopup (Action onComplete)
	{
		PopupManager.PopupDLStart (onComplete);
	}

	void ShowStoryEndTutorial ()
	{
		SetFirstProgress (TutorialManager.TutorialProgress.Story_0_1_End);
	}

	void ApplyQuestData (object payload)
	{
		ObjectReader reader = new ObjectReader (payload);
		// The list is applied to GameDataHub first, because BeginnerMissionProgress is read from
		// GameDataHub.Tier only after that.
		List<ItemRecord> list = reader.GetObjectList<ItemRecord> ("quest_mission_detail", null);
		GameDataHub.ApplyEntryList (list);
		BeginnerMissionProgress = GameDataHub.Tier;
		EditingCardIndex = reader.GetValue<int> ("option_gameoption_button_dcision");
		maxBattlePoints = reader.GetValue<int> ("userID");
		battlePoints = reader.GetValue<int> ("Up");
		// Runs last so the header shows all the values just assigned.
		RefreshHeaderUI();
	}

	static void LoadMainMenuScene ()
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object> ();
		// Asks the MainMenu scene load to open ArmySelect.
		dictionary ["open_menu"] = ScreenId.ArmySelect;
		UnitySceneManager.LoadScene (SceneName.MainMenu, dictionary, true);
	}

	void QueuePopupTutorial (object[] args)
	{
		PopupCallbackContext context = new PopupCallbackContext ();
		context.Steps = args;
		context.Owner = this;
		ShowProgressDescription (context.SetFirstSkinshipItemTransferPrimaryMiddle);
	}

	static void RunTutorialProcess2 ()
	{
		// A static wrapper, usable where a static method is required.
		TutorialProcessRun ();
	}

	public CustomYieldInstruction SetFirstProgress (TutorialProgress progress, Action onComplete = null, bool sendToServer = true)
	{
		ProgressContext context = new ProgressContext ();
		context.OnComplete = onComplete;
		context.Manager = this;
		context.MinimumProgress = (int)progress;
		// The tracking event fires only when the value differs from CurrentProgress.
		if (CurrentProgress != context.MinimumProgress) {
			AppsFlyerTracker.TrackPurchaseEvent (AppsFlyerTracker.TrackingEvent.af_tutorial, context.MinimumProgress.ToString ());
		}
		if (progress == TutorialManager.TutorialProgress.End) {
			AppsFlyerTracker.TrackPurchaseAlternate (AppsFlyerTracker.TrackingEvent.af_tutorial_end, string.Empty);
		}
		// The test is on decimal text: 1201 gives "1201" and is reported, 1202 is not, and -101
		// gives "-101" and also matches. With sendToServer false, nothing is ever sent.
		if ((context.MinimumProgress.ToString ().EndsWith ("01") || progress == TutorialManager.TutorialProgress.End) && sendToServer) {
			CompletionState completion = new CompletionState ();
			completion.Context = context;
			completion.Completed = false;
			Hashtable sendData = new Hashtable {
				{ "progress" , context.MinimumProgress }
			};
			// CurrentProgress is not assigned on this path. The caller may yield the WaitUntil,
			// which finishes once completion.IsAnimating returns true.
			Api.Request ("tutorial/progress", sendData, completion.OnMaskApplied, completion.ShowRoutine, false);
			return new WaitUntil (completion.IsAnimating);
		}
		// Local path: store the value, call OnComplete synchronously and return null. A coroutine
		// yielding null waits one frame.
		CurrentProgress = context.MinimumProgress;
		if (context.OnComplete != null) {
			context.OnComplete ();
		}
		return null;
	}

	void Awake ()
	{
		// HasInstance is captured before base.Awake, so only the object that becomes the instance
		// is kept across scene loads. A later duplicate is not.
		bool flag = SingletonMonoBehaviour<TutorialManager>.HasInstance;
		base.Awake ();
		if (!flag && SingletonMonoBehaviour<TutorialManager>.HasInstance) {
			Object.DontDestroyOnLoad (this);
		}
	}

	void SetScreenInputEnabled (bool enabled)
	{
		ScreenManager.TutorialTapGuardEnabled = enabled;
	}

	static void ResetTouchGuard ()
	{
		// Sends DefaultProgressId + 1 with no callback, then hides the guard. It needs an existing
		// instance.
		SingletonMonoBehaviour<TutorialManager>.Instance.SetSeccondProgress(DefaultProgressId, null);
		SingletonMonoBehaviour<TutorialManager>.Instance.HideTouchGuard ();
	}

	sealed partial class ButtonSetupRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// sourceObject is cast with "as" to GameObject in step 0. The button fields are filled
		/// during the steps.
		/// </summary>
		internal object sourceObject;
		internal GameObject buttonObject;
		internal Button button;
		internal Action onClickAction;
		internal object current;
		internal bool disposed;
		/// <summary>
		/// 0 means strip the old components, 1 means add the new Button, and -1 means finished or
		/// stopped.
		/// </summary>
		internal int state;
		/// <summary>
		/// Holds onClickAction for the listener that is added in step 1.
		/// </summary>
		ButtonClickContext closureState;

		[DebuggerHidden]
		public void Reset ()
		{
			throw new NotSupportedException ();
		}

		[DebuggerHidden]
		public ButtonSetupRoutine ()
		{
		}

		/// <summary>
		/// This getter and the similar ones all return current, which is null after step 0.
		/// </summary>
		object GetPendingValue ()
		{
			return current;
		}

		public void RestartRoutine ()
		{
			// Sets state to -1, not 0, so later step calls do no work and fall through to their
			// final return.
			disposed = false;
			state = -1;
		}

		public void NotSupportedCall ()
		{
			throw new NotSupportedException ();
		}

		object IEnumerator<object>.Current {
			[DebuggerHidden]
			get {
				return current;
			}
		}

		object GetResultObject ()
		{
			return current;
		}

		public bool StepButtonSetupPending ()
		{
			// Setting -1 before the switch means any state other than 0 or 1 does no work.
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				// Destroy only takes effect at the end of the frame. That is why the new Button is
				// added in the next step, which a coroutine runs on a later frame.
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				// Once disposed, the routine stays at -1 and never reaches step 1.
				if (!disposed) {
					state = 1;
				}
				// This variant returns false after step 0, so a driver that stops on false never
				// calls it again for step 1.
				return false;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				// The listeners are cleared first, so the only listener is the context's
				// InvokeAction12.
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction12);
				state = -1;
				break;
			}
			return true;
		}

		public void NotSupportedPending ()
		{
			throw new NotSupportedException ();
		}

		object GetButtonResult ()
		{
			return current;
		}

		object GetDeferredValue ()
		{
			return current;
		}

		public bool StepButtonSetupReady ()
		{
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				if (!disposed) {
					state = 1;
				}
				// Same steps as above, but it returns true after both steps and wires
				// InvokeAction17.
				return true;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction17);
				state = -1;
				break;
			}
			return true;
		}

		object GetCachedValue ()
		{
			return current;
		}

		object IEnumerator.Current {
			[DebuggerHidden]
			get {
				return current;
			}
		}

		public void RequestStop ()
		{
			disposed = true;
			state = -1;
		}

		public bool StepButtonSetupLoop ()
		{
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				if (!disposed) {
					state = 1;
				}
				// Returns true throughout and wires InvokeAction03.
				return true;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction03);
				state = -1;
				break;
			}
			return true;
		}

		public bool StepButtonSetupNoWait ()
		{
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				if (!disposed) {
					state = 1;
				}
				// Returns true throughout and wires InvokeAction05.
				return true;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction05);
				state = -1;
				break;
			}
			return true;
		}

		object GetNextValue ()
		{
			return current;
		}

		object GetOutputValue ()
		{
			return current;
		}

		public bool StepButtonSetupDone ()
		{
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				if (!disposed) {
					state = 1;
				}
				// Returns false after either step and wires InvokeAction14.
				return false;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction14);
				state = -1;
				break;
			}
			return false;
		}

		public bool StepButtonSetupCancel ()
		{
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				if (!disposed) {
					// This variant sets state back to 0, so each call repeats the stripping step
					// and never adds the Button.
					state = 0;
				}
				return false;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction11);
				state = -1;
				break;
			}
			return true;
		}

		public bool StepButtonSetupFinish ()
		{
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				if (!disposed) {
					// Also returns to state 0, so InvokeAction20 is never wired through repeated
					// calls.
					state = 0;
				}
				return true;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction20);
				state = -1;
				break;
			}
			return true;
		}

		[DebuggerHidden]
		public void Dispose ()
		{
			// Marks the routine stopped: an in-progress step 0 will not advance, and later calls
			// do nothing.
			disposed = true;
			state = -1;
		}

		object GetStoredValue ()
		{
			return current;
		}

		public bool StepButtonSetupSkip ()
		{
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				if (!disposed) {
					// Returns false after either step and wires InvokeAction08.
					state = 1;
				}
				return false;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction08);
				state = -1;
				break;
			}
			return false;
		}

		public void RequestAbort ()
		{
			// Same effect as Dispose.
			disposed = true;
			state = -1;
		}

		public void NotSupportedWait ()
		{
			throw new NotSupportedException ();
		}

		public void MarkStopped ()
		{
			// Same effect as Dispose.
			disposed = true;
			state = -1;
		}

		/// <summary>
		/// As the IEnumerator entry, step 0 yields null (returns true) and step 1 adds the Button
		/// with InvokeAction06 and returns false, ending the routine.
		/// </summary>
		public bool MoveNext ()
		{
			int currentState = state;
			state = -1;
			switch (currentState) {
			case 0:
				closureState = new ButtonClickContext ();
				closureState.onComplete = onClickAction;
				buttonObject = sourceObject as GameObject;
				if (null != buttonObject.GetComponent<MenuButtonContents> ()) {
					Destroy (buttonObject.GetComponent<MenuButtonContents> ());
				}
				if (null != buttonObject.GetComponent<Button> ()) {
					Destroy (buttonObject.GetComponent<Button> ());
				}
				current = null;
				if (!disposed) {
					state = 1;
				}
				return true;
			case 1:
				button = buttonObject.AddComponent<Button> ();
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (closureState.InvokeAction06);
				state = -1;
				break;
			}
			return false;
		}

		object GetYieldValue ()
		{
			return current;
		}

		object GetReturnValue ()
		{
			return current;
		}
	}
}
