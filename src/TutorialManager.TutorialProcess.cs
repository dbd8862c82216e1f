/*
 * Runs a step-by-step tutorial as a state machine keyed on CurrentProgress. TutorialProcess
 * switches on that value and calls one handler, which usually records the next step through
 * SetFirstProgress and then starts a fade, scene load, server request, coroutine or button
 * highlight. If the callback given to SetFirstProgress calls TutorialProcessRun, the next step
 * runs at once. With a null callback the step waits until other code calls TutorialProcessRun,
 * ProceedTutorial or ContinueTutorial again. The static entry points do nothing when no instance
 * exists, and FocusTarget keeps one shared highlight effect and the last focused object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	// OP動画ファイル名
	private static readonly string movieFileName = "op.usm";

	// 強調エフェクトのsortingOrder
	private static readonly int CanvasSortingOrder = 190;

	// 進行度の既定値
	private static readonly int DefaultProgressId = 99;

	// ビギナーミッション説明のチュートリアルフラグ
	private static readonly string BeginnerMissionTutorialKey = "beginner_mission";

	/// <summary>
	/// チュートリアルの進行
	/// </summary>
	public void TutorialProcess (params object[] _params)
	{
		// 進行状況に応じて分岐
		switch( (TutorialProgress)CurrentProgress ) {
		// Several progress values share a handler, and each case passes the caller's _params
		// through unchanged.
		case TutorialProgress.PrologueADV:				OnOpeningMovieSelect(_params);						break;
		case TutorialProgress.PrologueADVEnd:			OnOpeningMovieSelect(_params);						break;
		case TutorialProgress.OPMovie:					OnOpeningMovieSelect(_params);						break;
		// OPMovie records a fixed id and runs it straight away, so this case chains two steps in
		// one call.
		case TutorialProgress.OPMovieEnd:				OPMovie();										break;
		case TutorialProgress.DateDL:					ShowDownloadStartPopup(_params);				break;
		case TutorialProgress.UnionSelectStart:			DLEnd();										break;
		case TutorialProgress.DLEnd:					StartUnionSelectTutorial();						break;
		case TutorialProgress.UnionSelect:				ShowUnionSelectPopup(_params);					break;
		case TutorialProgress.UnionSelectDesc:			UnionSelectDesc();								break;
		case TutorialProgress.GachaResult:				ExecuteGachaTutorial(_params);					break;
		case TutorialProgress.GachaResultMenu:			OnStoryStart(_params);						break;
		case TutorialProgress.Story_0_1_Start:			FadeToMainStory();								break;
		case TutorialProgress.Story_0_1_Run:			ShowStoryEndTutorial();							break;
		case TutorialProgress.Story_0_1_End:			OnDataDownload2();								break;
		case TutorialProgress.DateDL2:					OnDownloadEnd(_params);								break;
		case TutorialProgress.DLEnd2:					StartSkinshipMenu();							break;
		case TutorialProgress.SkinshipMenuStart:		SkinshipMenuStart();							break;
		case TutorialProgress.SkinshipMenuStartDesc:	SkinshipMenuStartDesc(_params);					break;
		case TutorialProgress.SkinshipCardSelectStart:	OpenSkinShipCardSelect();						break;
		case TutorialProgress.SkinshipCardSelect:		ShowTutorialMessage(_params);					break;
		case TutorialProgress.SkinshipCardSelectOK:		ShowSkinshipCardMapTutorial();					break;
		case TutorialProgress.SkinshipCardMap:			QueuePopupTutorial(_params);					break;
		case TutorialProgress.SkinshipItemTransfer:		OnSkinshipItemTransfer(_params);					break;
		case TutorialProgress.SkinshipItemTransferBef_1:	OnSkinshipItemTransferFinished(_params);	break;
		case TutorialProgress.SkinshipItemTransferAft_4:	OnSkinshipItemCheck(_params);			break;
		case TutorialProgress.SkinshipItemTransferEnd:	OnSkinshipAdvFinished(_params);					break;
		case TutorialProgress.SkinshipADVStart:			SkinshipADVStart();								break;
		case TutorialProgress.SkinshipADVRun:			SkinshipADVRun();								break;
		case TutorialProgress.SkinshipADVEnd:			SkinshipADVEnd();								break;
		case TutorialProgress.SkinshipResult:			SkinshipResult();								break;
		case TutorialProgress.SkinshipResultMapDesc:	ShowBattleTypeSelect();							break;
		case TutorialProgress.BattleTypeSelect:			OnMovieSkipSelect(_params);						break;
		case TutorialProgress.BattleTypeSelectDesc:		StartVoiceDownload(_params);					break;
		case TutorialProgress.BattleStageSelect:		GoToBattleStageSelect();							break;
		case TutorialProgress.BattleStageSelectDesc:	QueueTutorialAction(_params);					break;
		case TutorialProgress.BattleStageSelectOK:		OnBattleSupportSelect(_params);					break;
		case TutorialProgress.BattleSupportSelect:		BattleSupportSelect(_params);					break;
		case TutorialProgress.BattleStartWait:			QueueTutorialCallback(_params);					break;
		case TutorialProgress.BattleStartOK:			StartTutorialBattle();								break;
		case TutorialProgress.BattleStart:				RequestBattleGenerator();						break;
		case TutorialProgress.BattleRun:				ShowBattleEndTutorial();						break;
		case TutorialProgress.BattleEnd:				RequestBattleResult();									break;
		case TutorialProgress.BattleResultLevelUp:		StartBattleResultMission();							break;
		case TutorialProgress.BattleResultMission:		StartGuardedRoutine();							break;
		case TutorialProgress.BattleResultEnd:			BattleResultEnd();								break;
		case TutorialProgress.StoryTypeSelect:			StoryTypeSelect(_params);						break;
		case TutorialProgress.StoryTypeSelectDesc:		OnHomeFirst(_params);					break;
		case TutorialProgress.StoryArmySelect:			StoryArmySelect();								break;
		case TutorialProgress.StoryArmySelectDesc:		OnStoryChapterSelect(_params);					break;
		case TutorialProgress.StoryChapterSelectDesc:	ShowStoryChapterSelectTutorial(_params);		break;
		case TutorialProgress.StoryChapterSelect:		OnStoryChapterOpen(_params);					break;
		case TutorialProgress.StoryChapterOpen:			StoryChapterOpen(_params);						break;
		case TutorialProgress.StoryChapterUnlock:		OnStoryChapterUnlocked();							break;
		case TutorialProgress.StoryChapterUnlockAft:	StoryChapterUnlockAft();						break;
		case TutorialProgress.CreditStart:				CreditStart();									break;
		case TutorialProgress.CreditDesc:				OnCreditOption(_params);							break;
		case TutorialProgress.CreditOptionBtActive:		CreditOptionBtActive(_params);					break;
		case TutorialProgress.CreditMenuDesc:			StartDownloadRoutine(_params);					break;
		case TutorialProgress.CreditEnd:				OnGachaFirst();									break;
		case TutorialProgress.ReviewMenuStart:			ReviewMenuStart();								break;
		case TutorialProgress.ReviewMenuDesc:			ShowEndProgressPopup();							break;
		// End matches but does nothing, so resuming a finished tutorial is ignored rather than
		// logged.
		case TutorialProgress.End:						break;
		default:
			// An unlisted progress value only logs. Progress is not changed, so the next call
			// lands in this branch again.
			GameLogger.LogErrorMessage13("不正なチュートリアル進行度:" + CurrentProgress);
			break;			
		}
	}

	/// <summary>
	/// オーバーレイcanvas設定
	/// </summary>
	public void SetRenderCameraCanvas(GameObject addGameObject)
	{
		// An existing Canvas is reused, so sorting settings are applied to whichever Canvas the
		// object already has.
		Canvas _canvas = addGameObject.GetComponent<Canvas>();
		if (_canvas == null)
		{
			_canvas = addGameObject.AddComponent<Canvas>();
		}

		// A nested canvas that overrides sorting needs its own GraphicRaycaster for its UI to
		// receive pointer events.
		addGameObject.AddComponent<GraphicRaycaster>();
		_canvas.overrideSorting = true;
		// With overrideSorting set, order 190 draws the object above parent canvases that use a
		// lower order.
		_canvas.sortingOrder = CanvasSortingOrder;
	}

	/// <summary>
	/// チュートリアルの進行
	/// </summary>
	public static void ProceedTutorial()
	{
		// This forwards to the parameterless TutorialProcessRun, so the handler receives null
		// _params.
		TutorialProcessRun();
	}

	/// <summary>
	/// 進行度を設定し、次のチュートリアルを起動
	/// </summary>
	void OPMovie()
	{
		// The id is cast directly to TutorialProgress. Passing TutorialProcessRun as the callback
		// makes that step run as soon as the progress is set.
		int tutorialID = 103001;
		SetFirstProgress((TutorialProgress)tutorialID, () => TutorialProcessRun(), true);
	}

	/// <summary>
	/// おまけ話進行
	/// </summary>
	private void SkinshipADVStart()
	{
		// The progress moves to SkinshipADVRun with no callback, so that step waits for a later
		// TutorialProcessRun call.
		SetFirstProgress(TutorialManager.TutorialProgress.SkinshipADVRun, null, true);

		// 再生後メニュー表示
		System.Action<SkinshipResult2, UnitCard> openSkinshipResult
				= (skinshipResult, unitCard) =>
				{
					// The result is stored on SkinShipCardStatusMenu before the story scene loads,
					// and back_menu below names that same status screen as the return target.
					SkinShipCardStatusMenu.SetSkinShipResultData( true, unitCard, skinshipResult);

					Dictionary<string, object> args = new Dictionary<string, object>();
					args.Add("story_name", skinshipResult.ScriptName);
					args.Add("type", StoryScene.StoryCategory.SKINSHIP);
					args.Add("back_menu", ScreenId.SkinShipCardStatus);
					ScreenManager.FadeOut(
						() => UnitySceneManager.LoadScene(SceneName.Story, args)
						);
				};
		// The lambda runs only when RequestSkinshipProcess invokes it with a result and a card.
		RequestSkinshipProcess(openSkinshipResult);
	}

	#region チュートリアル用　static

	/// <summary>
	/// チュートリアルの保存場所を返す
	/// </summary>
	/// <param name="path">チュートリアルフォルダ以下</param>
	public static string GetTutorialPathCombine(string path)
	{
		// Path.Combine inserts the platform separator, e.g. "intro" gives "Tutorial/intro" or
		// "Tutorial\intro". A rooted argument replaces the prefix entirely.
		return System.IO.Path.Combine("Tutorial", path);
	}

	/// <summary>
	/// チュートリアル進行
	/// </summary>
	static void ContinueTutorial()
	{
		// This is the private counterpart of ProceedTutorial and also passes null _params.
		TutorialProcessRun();
	}

	#endregion

	/// <summary>
	/// ビギナーミッションチュートリアル用：通信成功後のシーン遷移
	/// </summary>
	void OPMovieEnd(object response)
	{
		// The touch guard is shown here and stays on through the fade, since nothing in this
		// method hides it.
		ShowTouchGuard();

		// ビギナーミッションのデータ初期化
		GameDataHub.UserSession = new TutorialPageData(response);

		// The same response is read twice: TutorialPageData wraps it for the session, while
		// ObjectReader pulls the mission list and the edit index by key.
		ObjectReader wwwParser = new ObjectReader( response );
		List<ItemRecord> missionData = wwwParser.GetObjectList<ItemRecord>("mst_beginner_mission_id", null);
		GameDataHub.ApplyUserUpdates( missionData );
		// Tier is read after ApplyUserUpdates, so it reflects the mission records just applied.
		BeginnerMissionProgress = GameDataHub.Tier;

		// カード強化用
		EditingCardIndex = wwwParser.GetValue<int>( "editing_card_List" );

		// ビギナー説明に必要な情報保持
		RefreshHeaderUI();

		// フェードアウトシーン遷移
		ScreenManager.FadeOut( new System.Action( LoadMainMenuScene ) );
	}

	void ResumeStartupFlow()
	{
		// The login bonus check starts with a null argument before the header UI is refreshed.
		StartupFlow.BeginLoginBonusCheck(null);
		RefreshHeaderUI();
	}

	/// <summary>
	/// Both static beginner-mission entry points share the same early-exit check on
	/// BeginnerMissionEndRequested.
	/// </summary>
	public static void BeginnerMissionTutorial()
	{
		// ※遷移先で処理を走らせる場合ありのためselfチェック
		if( !HasInstance || ( HasInstance && Instance.BeginnerMissionEndRequested ) )
		{
			return;
		}

		// The guard blocks touches until the description's callback runs.
		Instance.ShowTouchGuard();
		Instance.ShowTutorialDescription( BeginnerMissionTutorialKey, () => {
			// DefaultProgressId - 1 is 98, which is written as the second progress value before
			// the guard is lifted.
			Instance.SetSeccondProgress( DefaultProgressId - 1, null );
			Instance.HideTouchGuard();
		} );
	}

	/// <summary>
	/// クレジット説明開始
	/// </summary>
	void CreditStart()
	{
		// The guard is shown before the fade, and LoadCreditMenu runs only after the fade-out
		// completes.
		ShowTouchGuard();
		ScreenManager.FadeOut( new System.Action( LoadCreditMenu ) );
	}

	/// <summary>
	/// 勢力選択メニューへ遷移
	/// </summary>
	void DLEnd()
	{
		// UnionSelectDesc is recorded before the scene change with no callback, so it runs when
		// the tutorial is resumed from the loaded menu.
		SetFirstProgress(TutorialManager.TutorialProgress.UnionSelectDesc, null, true);

		// フェードアウトシーン遷移
		System.Action move = () => {

			Dictionary<string, object> args = new Dictionary<string, object>();
			args["open_menu"] = ScreenId.MenuUnionSelect;
			args["type"] = 0;
			args["bgm_play"] = false;
			// The scene opens the union-select menu with type 0 and bgm_play false, and
			// isDestroyAllMenu clears any open menus.
			UnitySceneManager.LoadScene(SceneName.MainMenu, args, isDestroyAllMenu:true);
		};

		// 遷移しきっているなら実行してしまう
		if (ScreenManager.CurrentFadeState == ScreenManager.FadeState.FinishFadeOut) {
			move.Invoke ();
		} else {
			ScreenManager.FadeOut (new System.Action (move));
		}
	}

	/// <summary>
	/// ガチャの演出に必要なデータを取得する
	/// </summary>
	void GachaList(object response)
	{
		// The response is wrapped once and handed to the result animation menu under the key
		// "gachaResultList" after the fade.
		CardRewardData _list = new CardRewardData( response );
		var post = new Dictionary<string, object> ()
 		{
			{ "gachaResultList", _list },
		};

		ScreenManager.FadeOut( ()=>UnitySceneManager.LoadMenu (ScreenId.GachaResultAnimation, post, true));
	}

	/// <summary>
	/// 対象のボタンを強調し、タッチ可能にする
	/// </summary>
	void FocusTarget(object target, Transform parent = null, EffectSize size = EffectSize.Small)
	{
		GameObject targetObject = target as GameObject;
		// CardSelectTarget keeps the most recently focused object, and CreditOptionOpen later
		// passes it to RemoveCanvasComponents.
		CardSelectTarget = targetObject;
		ShowButtonEffect(targetObject, parent, size);
		SetObjectTouch(targetObject);
	}

	void StoryChapterOpen(object[] _params)
	{
		// The first parameter is highlighted, and StoryChapterUnlock is recorded without running,
		// so it waits for the next TutorialProcessRun call.
		FocusTarget(_params[0], null, EffectSize.Small);
		SetFirstProgress(TutorialManager.TutorialProgress.StoryChapterUnlock, null, true);
	}

	void ReviewMenuStart()
	{
		ShowTouchGuard();
		ScreenManager.FadeOut( () => {
			// The progress is set inside the fade callback, so ReviewMenuDesc is recorded only
			// after the fade-out, just before the MainMenu scene loads.
			SetFirstProgress(TutorialManager.TutorialProgress.ReviewMenuDesc, null, true);
			Dictionary<string, object> args = new Dictionary<string, object>();
			args["open_menu"] = ScreenId.MainMenu;
			UnitySceneManager.LoadScene(SceneName.MainMenu, args, false);
		} );
	}

	void BattleResultEnd()
	{
		// StoryTypeSelect runs immediately with null _params, so it takes the branch that opens
		// the menu without a fade.
		SetFirstProgress(TutorialManager.TutorialProgress.StoryTypeSelect, () => TutorialProcessRun(), true);
	}

	void ShowDescriptionStep()
	{
		// HideTouchGuard is passed as the close callback, so the guard stays up while the
		// description is shown.
		ShowProgressDescription( new System.Action( HideTouchGuard ) );
	}

	void SkinshipMenuStart()
	{
		ScreenManager.FadeOut( () => {
			// As in ReviewMenuStart, the next progress is recorded only once the fade-out has
			// finished.
			SetFirstProgress(TutorialManager.TutorialProgress.SkinshipMenuStartDesc, null, true);
			Dictionary<string, object> args = new Dictionary<string, object>();
			args["open_menu"] = ScreenId.MainMenu;
			UnitySceneManager.LoadScene(SceneName.MainMenu, args, false);
		} );
	}

	/// <summary>
	/// おまけ話再生終了
	/// </summary>
	void SkinshipADVRun()
	{
		// This only advances the recorded step; SkinshipADVEnd runs on a later resume.
		SetFirstProgress(TutorialManager.TutorialProgress.SkinshipADVEnd, null, true);
	}

	void SkinshipADVEnd()
	{
		// The status screen the story went back to shows the result, so the step moves on to
		// SkinshipResultMapDesc and runs it, not SkinshipResult, which requests and shows the result
		// again (it resumes a saved 305001).
		SetFirstProgress(TutorialManager.TutorialProgress.SkinshipResult, () => SetFirstProgress(TutorialManager.TutorialProgress.SkinshipResultMapDesc, () => TutorialProcessRun(), true), true);
	}

	/// <summary>
	/// ボタン強調エフェクト表示
	/// </summary>
	void ShowButtonEffect(GameObject target, Transform parent, EffectSize size)
	{
		if( null != ButtonEffectInstance )
		{
			// Only one highlight effect exists at a time, so the previous instance is destroyed
			// before a new one is made.
			Destroy( ButtonEffectInstance );
		}
		// Because the instance is parented with worldPositionStays true, the scale and position
		// are reset next so it sits at the target's pivot.
		ButtonEffectInstance = Instantiate<GameObject>( m_ButtonAnimParticle, target.transform, true );
		ButtonEffectInstance.transform.localScale = Vector3.one;
		ButtonEffectInstance.transform.localPosition = Vector3.zero;
		EffectGroup effect = ButtonEffectInstance.AddComponent<EffectGroup>();
		// Small, Middle and Big map to 1, 1.5 and 2. Any other value leaves EffectGroup at its own
		// default size.
		switch( size )
		{
		case EffectSize.Small:	effect.SetSize(1f);		break;
		case EffectSize.Middle:	effect.SetSize(1.5f);	break;
		case EffectSize.Big:	effect.SetSize(2f);		break;
		default:										break;
		}
		effect.Play(true);
	}

	public void CreditOptionOpen()
	{
		// CardSelectTarget is the object last passed to FocusTarget, or null if none has been
		// focused.
		RemoveCanvasComponents(CardSelectTarget);
	}

	void UnionSelectDesc()
	{
		SetFirstProgress(TutorialManager.TutorialProgress.UnionSelect, null, true);
		// The next progress is recorded before the Unforce coroutine starts.
		StartCoroutine(Unforce());
	}

	void StoryArmySelect()
	{
		SetFirstProgress(TutorialManager.TutorialProgress.StoryArmySelectDesc, null, true);
		// Progress is set before the request, ApplyMainStoryData handles the response, and the
		// error handler just returns null.
		Api.Request( "tutorial/mainStoryList", null, ApplyMainStoryData, () => null );
	}

	void StoryChapterUnlockAft()
	{
		// The unlock follow-up work runs in the TutorialRoutine coroutine.
		StartCoroutine(TutorialRoutine());
	}

	void StoryTypeSelect(object[] _params)
	{
		SceneLoadCallbacks callbacks = new SceneLoadCallbacks();
		callbacks.Owner = this;
		ShowTouchGuard();
		callbacks.OnComplete = new System.Action(callbacks.OpenMainMenu);
		// A null or empty _params opens the menu directly. Otherwise _params[0] is parsed with
		// bool.Parse, so "True" fades out first and a non-boolean string throws FormatException.
		if( !ArrayUtility.IsNullOrEmpty<object>(_params) && bool.Parse(_params[0].ToString()) )
		{
			ScreenManager.FadeOut( new System.Action(callbacks.InvokeOnCompleteFinal) );
		}
		else
		{
			callbacks.OnComplete.Invoke();
		}
	}

	void BattleSupportSelect(object[] _params)
	{
		BattleSupportContext context = new BattleSupportContext();
		// The parameters and owner are stored in the context so its method can use them once the
		// progress description closes.
		context.Args = _params;
		context.Owner = this;
		ShowProgressDescription( new System.Action(context.ShowMiddleHintThenSetBattleStartWait) );
	}

	void SkinshipMenuStartDesc(object[] _params)
	{
		ShowProgressDescription(null);
		// _params[0] must exist: it is both the highlighted target and the button WaitButtonClick
		// watches before StartSkinshipCardSelect runs.
		FocusTarget(_params[0], null, EffectSize.Middle);
		ShowTouchGuard();
		StartCoroutine(WaitButtonClick(_params[0], new System.Action(StartSkinshipCardSelect)));
	}

	void CreditOptionBtActive(object[] _params)
	{
		// _params[0] is handed to a coroutine that shows the credit menu description after a
		// delay.
		StartCoroutine(ShowCreditMenuDescAfterDelay(_params[0]));
	}

	void SkinshipResult()
	{
		// Unlike SkinshipADVStart, the result goes straight to ShowSkinshipCardStatus with no
		// story scene in between.
		RequestSkinshipProcess( new System.Action<SkinshipResult2, UnitCard>( ShowSkinshipCardStatus ) );
	}

	#region static method

	/// <summary>
	/// チュートリアルを走らせる(引数指定なし)
	/// </summary>
	public static void TutorialProcessRun()
	{
		// A bare null passed to a params object[] binds as the array itself, so handlers get
		// _params == null, not an array holding null.
		TutorialProcessRun( null );
	}

	/// <summary>
	/// 進行度が引数と同じならtrueを返す
	/// </summary>
	public static bool IsFirstProgress(TutorialManager.TutorialProgress progress)
	{
		// インスタンスを生成していない場合はスルー
		if( !HasInstance )
		{
			// Without an instance every progress compares false, including End.
			return false;
		}
		// CurrentProgress is an int, so the enum is cast before comparing.
		return Instance.CurrentProgress == (int)progress;
	}

	/// <summary> 
	/// チュートリアルを走らせる
	/// </summary>
	public static void TutorialProcessRun(params object[] _params)
	{
		// Without an instance the call does nothing, and no progress is lost or changed.
		if (HasInstance) {
			Instance.TutorialProcess (_params);
		}
	}

	/// <summary>
	/// ビギナーチュートリアル終了
	/// </summary>
	public static bool BeginnerMissionEndTutorial()
	{
		
		// ※遷移先で処理を走らせる場合ありのためselfチェック
		if( !HasInstance || ( HasInstance && Instance.BeginnerMissionEndRequested ) )
		{
			// True means nothing was started, either because no instance exists or because the end
			// was already requested.
			return true;
		}

		System.Action dlScene = () => {

			// The download scene is opened with dlType 4 and the Chara tips display mode.
			var request = new Dictionary<string, object>() {
				{"dlType", 4},
				{"tipsType", DownloadMenu.DisplayMode.Chara}
			};
			UnitySceneManager.LoadScene( SceneName.Download, request, isDestroyAllMenu:true );
		};

		ScreenManager.FadeOut( dlScene );
		// The flag is set as soon as the fade is requested, so a repeat call before the scene
		// loads returns true, and BeginnerMissionTutorial also stops.
		Instance.BeginnerMissionEndRequested = true;
		return false;
	}

	static void FadeToSkinship() {
		// LoadEmptyMainMenu runs only after the fade-out completes.
		ScreenManager.FadeOut (new System.Action (LoadEmptyMainMenu));
	}

	#endregion
}
