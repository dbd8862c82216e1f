/*
 * Holds nested helper classes whose parameterless methods run single tutorial steps against a
 * TutorialManager in Owner, and sometimes an object array in Args. FadeOutContext methods record a
 * tutorial progress value with no continuation and then load a scene, passing a fresh one-entry
 * parameter dictionary. Its relay methods only forward to Callback. ProgressSoundHandlers methods
 * either play a sound effect, change how the card-select target takes input and record progress
 * with a continuation from a static delegate cache, or only focus one Args element.
 * CardSelectContext and BattleSupportContext focus an Args element and then record progress, and
 * Owner and Args must be assigned before any of these methods run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {
	private sealed partial class FadeOutContext {
		/// <summary>
		/// Progress 193 goes to SetFirstProgress2 before the scene load starts, and null is passed
		/// where a continuation delegate could go. The same record-then-load order holds for every
		/// loader in this class.
		/// </summary>
		internal void LoadIphone5MenuWithProduct(){
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)193, null, false);
			// A new dictionary is built on each call, so no scene receives a map that an earlier
			// call filled. It holds one entry whose value is a boxed ScreenId.
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			// Casting -17 to ScreenId does no range check, so the entry keeps that number whether
			// or not ScreenId declares a member for it.
			playabilityRequiredSceneParams["productID"] = (ScreenId)(-17);
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, playabilityRequiredSceneParams, true);
		}
		/// <summary>
		/// Every relay method in this class has the same body: it invokes Callback with no
		/// arguments and adds no step of its own.
		/// </summary>
		internal void RelayCallback01(){
			Callback();
		}
		internal void RelayCallback02(){
			Callback();
		}
		/// <summary>
		/// Follows the same pattern as LoadIphone5MenuWithProduct, but passes true to both
		/// SetFirstProgress2 and LoadScene and targets SceneName.Length with progress 47.
		/// </summary>
		internal void LoadBillingReceiptDeleteScene(){
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)47, null, true);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["billing_ill_rcpt_del_conf_ttl"] = (ScreenId)(-70);
			UnitySceneManager.LoadScene(SceneName.Length, playabilityRequiredSceneParams, true);
		}
		internal void RelayCallback03(){
			Callback();
		}
		internal void RelayCallback04(){
			Callback();
		}
		internal void RelayCallback05(){
			Callback();
		}
		internal void RelayCallback06(){
			Callback();
		}
		internal void RelayCallback07(){
			Callback();
		}
		internal void RelayCallback08(){
			Callback();
		}
		/// <summary>
		/// Records progress 101, then loads the Download scene with one entry keyed by the string
		/// literal below. That key appears nowhere else in these methods.
		/// </summary>
		internal void LoadMissingStoryMasterScene(){
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)101, null, false);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["メインストーリーマスタは読み込まれていない"] = (ScreenId)(-113);
			UnitySceneManager.LoadScene(SceneName.Download, playabilityRequiredSceneParams, true);
		}
		internal void RelayCallback09(){
			Callback();
		}
		internal void RelayCallback10(){
			Callback();
		}
		/// <summary>
		/// Here the stored value is the named ScreenId.MenuMovie rather than a cast number, and
		/// LoadScene gets false.
		/// </summary>
		internal void LoadTitleWithSkinTransfer(){
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)152, null, false);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["SkinShipTransferPerfume"] = ScreenId.MenuMovie;
			UnitySceneManager.LoadScene(SceneName.Title, playabilityRequiredSceneParams, false);
		}
		/// <summary>
		/// Uses SetFirstProgress rather than SetFirstProgress2. The value (TutorialProgress)(-57)
		/// is passed as is, because an enum cast from int is never checked against the declared
		/// members.
		/// </summary>
		internal void OpenMainMenuFromProgress(){
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-57), null, false);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["common_symbol_colon_half"] = (ScreenId)87;
			UnitySceneManager.LoadScene(SceneName.MainMenu, playabilityRequiredSceneParams, false);
		}
		/// <summary>
		/// Both calls get true here. Progress -50 is recorded before the Title scene loads with the
		/// single "wait" entry mapped to (ScreenId)(-20).
		/// </summary>
		internal void LoadTitleAfterWait(){
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-50), null, true);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["wait"] = (ScreenId)(-20);
			UnitySceneManager.LoadScene(SceneName.Title, playabilityRequiredSceneParams, true);
		}
		/// <summary>
		/// Loads the Boot scene after SetFirstProgress with -136 and false. The key is only used as
		/// a dictionary key here and is not parsed by this code.
		/// </summary>
		internal void LoadBootScene(){
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-136), null, false);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["0.00"] = (ScreenId)(-91);
			UnitySceneManager.LoadScene(SceneName.Boot, playabilityRequiredSceneParams, false);
		}
		/// <summary>
		/// Same forwarding body as the other relay methods.
		/// </summary>
		internal void RelayCallback11(){
			Callback();
		}
		internal void RelayCallback12(){
			Callback();
		}
		/// <summary>
		/// Shares the TestIphone5MainMenu target with LoadIphone5MenuWithProduct, but records -63
		/// and uses a different key and value, with false for the load.
		/// </summary>
		internal void LoadRaidBossIphone5Menu(){
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-63), null, false);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["raidBossData"] = (ScreenId)(-29);
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, playabilityRequiredSceneParams, false);
		}
		/// <summary>
		/// Like LoadBillingReceiptDeleteScene, this targets SceneName.Length with true for both
		/// calls. Only the progress (112), key and value differ.
		/// </summary>
		internal void LoadShopTopScene(){
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)112, null, true);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["shop/top"] = (ScreenId)(-62);
			UnitySceneManager.LoadScene(SceneName.Length, playabilityRequiredSceneParams, true);
		}
		/// <summary>
		/// Progress -176 is recorded with true, then the Battle scene loads with one entry whose
		/// value is (ScreenId)120.
		/// </summary>
		internal void LoadCharaLetterBattle(){
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-176), null, true);
			Dictionary<string, object> playabilityRequiredSceneParams = new Dictionary<string, object>();
			playabilityRequiredSceneParams["chara_letter/chara_letter_"] = (ScreenId)120;
			UnitySceneManager.LoadScene(SceneName.Battle, playabilityRequiredSceneParams, true);
		}
		/// <summary>
		/// Same forwarding body as the other relay methods.
		/// </summary>
		internal void RelayCallback13(){
			Callback();
		}
		internal void RelayCallback14(){
			Callback();
		}
		internal void RelayCallback15(){
			Callback();
		}
		internal void RelayCallback16(){
			Callback();
		}
		internal void RelayCallback17(){
			Callback();
		}
		internal void RelayCallback18(){
			Callback();
		}
		internal void RelayCallback19(){
			Callback();
		}
		internal void RelayCallback20(){
			Callback();
		}
		internal void RelayCallback21(){
			Callback();
		}
	}
	/// <summary>
	/// Each instance carries the Owner and Args for one step. Sound handlers always play a sound
	/// first, then pass Owner.CardSelectTarget to SetObjectTouch or RemoveCanvasComponents, and
	/// record progress last with a continuation. Focus handlers make one FocusTarget call on an
	/// Args element, with null as the second argument and a fixed EffectSize.
	/// </summary>
	private sealed class ProgressSoundHandlers {
		/// <summary>
		/// Read only by the focus handlers. The ArgOne handlers need at least two elements and the
		/// ArgZero ones at least one, or indexing throws IndexOutOfRangeException. A null array
		/// throws NullReferenceException.
		/// </summary>
		internal object[] Args;
		/// <summary>
		/// Every handler dereferences Owner, so it must be assigned before any handler runs.
		/// </summary>
		internal TutorialManager Owner;
		/// <summary>
		/// One static delegate shared by every handler in this class and by every instance.
		/// Whichever handler runs first stores its target here, and every later handler that passes
		/// the cache on reuses that same delegate, whatever target its own null check names.
		/// </summary>
		private static Action cachedContinue;
		/// <summary>
		/// Every private static method in this class has this same body, a call to the static
		/// TutorialProcessRun. Whichever one ends up in cachedContinue, the continuation does the
		/// same thing.
		/// </summary>
		private static void ResumeTutorialFlowB(){
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// The cache is filled before the progress call, so a non-null delegate is passed even on
		/// the very first run. On later runs the cache is reused as it stands. For example, after
		/// PlaySeOneLoopProgress has filled it, this method passes a delegate to
		/// ResumeTutorialFlowM, not ResumeTutorialFlowF.
		/// </summary>
		internal void StartProgressSeTwo(){
			SoundManager.PlaySE(2u, false);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			// 403001 is cast to TutorialProgress without a check. The enum keeps that number even
			// if no member is declared for it.
			int progress = 403001;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowF);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		/// <summary>
		/// Focuses Args[1] with EffectSize cast from 3 and records no progress. The remaining focus
		/// handlers differ only in index and size.
		/// </summary>
		internal void ApplyArgOneKindThree(){
			Owner.FocusTarget(Args[1], null, (TutorialManager.EffectSize)3);
		}
		private static void AdvanceTutorialStepF(){
			TutorialManager.TutorialProcessRun();
		}
		internal void ApplyArgOneKindEight(){
			Owner.FocusTarget(Args[1], null, (TutorialManager.EffectSize)8);
		}
		private static void AdvanceTutorialStepK(){
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Fills the cache when it is empty, but gives SetFirstProgress a new delegate to
		/// AdvanceTutorialStepK. This call's continuation therefore never depends on what the cache
		/// holds, while a later handler may still find the cache set by this one.
		/// </summary>
		internal void PlaySeEightProgress(){
			SoundManager.PlaySE(8u, false);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = 53;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.AdvanceTutorialStepK);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, new Action(TutorialManager.ProgressSoundHandlers.AdvanceTutorialStepK), false);
		}
		/// <summary>
		/// Passes true to PlaySE where StartProgressSeTwo passes false. The target change and the
		/// final true to SetFirstProgress are the same, with progress -43.
		/// </summary>
		internal void PlaySeThreeLoopProgress(){
			SoundManager.PlaySE(3u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -43;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowF);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		/// <summary>
		/// Records through SetFirstProgress2. If PlaySeThreeLoopProgress ran first, the cached
		/// delegate still targets ResumeTutorialFlowF, not ResumeTutorialFlowD.
		/// </summary>
		internal void PlaySeSixMenuTrigger(){
			SoundManager.PlaySE(6u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = 159;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowD);
			}
			owner.SetFirstProgress2((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, false);
		}
		/// <summary>
		/// Same sound and target steps as PlaySeSixMenuTrigger. It differs in progress -105, a true
		/// flag and a different cache target used only when the cache is empty.
		/// </summary>
		internal void PlaySeSixNegativeMenu(){
			SoundManager.PlaySE(6u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -105;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowO);
			}
			owner.SetFirstProgress2((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		private static void ResumeTutorialFlowD(){
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Calls RemoveCanvasComponents on Owner.CardSelectTarget where the non-linked handlers
		/// call SetObjectTouch. The order of sound, target change and progress is unchanged.
		/// </summary>
		internal void PlaySeSixLinkedProgress(){
			SoundManager.PlaySE(6u, false);
			Owner.RemoveCanvasComponents(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -173;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowK);
			}
			owner.SetFirstProgress2((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		/// <summary>
		/// Only Args[0] is read, so a one-element Args is enough here.
		/// </summary>
		internal void ApplyArgZeroKindSeven(){
			Owner.FocusTarget(Args[0], null, (TutorialManager.EffectSize)7);
		}
		/// <summary>
		/// Identical in effect to ApplyArgOneKindEight and ApplyArgOneKindEightBeta: Args[1] with
		/// EffectSize cast from 8.
		/// </summary>
		internal void ApplyArgOneKindEightAlt(){
			Owner.FocusTarget(Args[1], null, (TutorialManager.EffectSize)8);
		}
		private static void AdvanceTutorialStepG(){
			TutorialManager.TutorialProcessRun();
		}
		private static void ResumeTutorialFlowJ(){
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Uses the named EffectSize.Big, where most focus handlers cast a number.
		/// ApplyArgZeroBigAlt does the same.
		/// </summary>
		internal void ApplyArgZeroBig(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Big);
		}
		private static void ResumeTutorialFlowK(){
			TutorialManager.TutorialProcessRun();
		}
		internal void ApplyArgZeroKindFive(){
			Owner.FocusTarget(Args[0], null, (TutorialManager.EffectSize)5);
		}
		private static void ResumeTutorialFlowL(){
			TutorialManager.TutorialProcessRun();
		}
		internal void ApplyArgZeroBigAlt(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Big);
		}
		private static void ResumeTutorialFlowM(){
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Plays sound 1 with true, then records -44 with true. PlaySeOneProgress differs by
		/// passing false to both calls and using -150.
		/// </summary>
		internal void PlaySeOneLoopProgress(){
			SoundManager.PlaySE(1u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -44;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowM);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		private static void ResumeTutorialFlowF(){
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Records -147 through SetFirstProgress with false. ResumeTutorialFlowL is cached only if
		/// no earlier handler has filled the cache.
		/// </summary>
		internal void PlaySeFiveLinkedProgress(){
			SoundManager.PlaySE(5u, false);
			Owner.RemoveCanvasComponents(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -147;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowL);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, false);
		}
		internal void PlaySeThreeLoopMenu(){
			SoundManager.PlaySE(3u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = 70;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowN);
			}
			owner.SetFirstProgress2((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, false);
		}
		internal void ApplyArgOneMiddle(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
		}
		/// <summary>
		/// Sets nothing, so Owner and Args stay null until the creator assigns them.
		/// </summary>
		public ProgressSoundHandlers(){
			
		}
		/// <summary>
		/// Same sequence as PlaySeOneLoopProgress but with false in both flag positions and
		/// progress -150.
		/// </summary>
		internal void PlaySeOneProgress(){
			SoundManager.PlaySE(1u, false);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -150;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowM);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, false);
		}
		internal void ApplyArgOneKindEightBeta(){
			Owner.FocusTarget(Args[1], null, (TutorialManager.EffectSize)8);
		}
		private static void ResumeTutorialFlowN(){
			TutorialManager.TutorialProcessRun();
		}
		internal void ApplyArgZeroKindFour(){
			Owner.FocusTarget(Args[0], null, (TutorialManager.EffectSize)4);
		}
		private static void ResumeTutorialFlowO(){
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Passes false to PlaySE and true to SetFirstProgress2, with progress 125.
		/// </summary>
		internal void PlaySeSevenLoopMenu(){
			SoundManager.PlaySE(7u, false);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = 125;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowO);
			}
			owner.SetFirstProgress2((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		internal void ApplyArgZeroKindSevenBeta(){
			Owner.FocusTarget(Args[0], null, (TutorialManager.EffectSize)7);
		}
		/// <summary>
		/// Linked variant: sound 7 with false, RemoveCanvasComponents, then progress -20 with
		/// false.
		/// </summary>
		internal void PlaySeSevenLinkedProgress(){
			SoundManager.PlaySE(7u, false);
			Owner.RemoveCanvasComponents(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -20;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.AdvanceTutorialStepG);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, false);
		}
		/// <summary>
		/// Sound 2 with true, SetObjectTouch, then progress -29 through SetFirstProgress with
		/// false.
		/// </summary>
		internal void PlaySeTwoLoopProgress(){
			SoundManager.PlaySE(2u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -29;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowJ);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, false);
		}
		internal void ApplyArgOneKindFour(){
			Owner.FocusTarget(Args[1], null, (TutorialManager.EffectSize)4);
		}
		/// <summary>
		/// Only linked handler here that passes true to PlaySE. It records 76 through
		/// SetFirstProgress2 with false.
		/// </summary>
		internal void PlaySeFourLinkedMenu(){
			SoundManager.PlaySE(4u, true);
			Owner.RemoveCanvasComponents(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = 76;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowD);
			}
			owner.SetFirstProgress2((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, false);
		}
		/// <summary>
		/// Sound 0 with true, then progress 137 through SetFirstProgress2 with true.
		/// </summary>
		internal void PlaySeZeroLoopMenu(){
			SoundManager.PlaySE(0u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = 137;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowO);
			}
			owner.SetFirstProgress2((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		internal void ApplyArgOneKindFive(){
			Owner.FocusTarget(Args[1], null, (TutorialManager.EffectSize)5);
		}
		/// <summary>
		/// Records progress 5 with true. AdvanceTutorialStepF is cached only when the cache is
		/// still empty.
		/// </summary>
		internal void PlaySeFiveLoopProgress(){
			SoundManager.PlaySE(5u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = 5;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.AdvanceTutorialStepF);
			}
			owner.SetFirstProgress((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		/// <summary>
		/// Sound 7 with true, SetObjectTouch, then -190 through SetFirstProgress2 with true.
		/// </summary>
		internal void PlaySeSevenLoopLinked(){
			SoundManager.PlaySE(7u, true);
			Owner.SetObjectTouch(Owner.CardSelectTarget);
			TutorialManager owner = Owner;
			int progress = -190;
			if(ProgressSoundHandlers.cachedContinue == null){
				ProgressSoundHandlers.cachedContinue = new Action(TutorialManager.ProgressSoundHandlers.ResumeTutorialFlowB);
			}
			owner.SetFirstProgress2((TutorialManager.TutorialProgress)progress, ProgressSoundHandlers.cachedContinue, true);
		}
		/// <summary>
		/// Small size on Args[0], so it needs only one element.
		/// </summary>
		internal void ApplyArgZeroSmall(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Small);
		}
	}
	/// <summary>
	/// Each method calls FocusTarget on one Args element and then records progress with a null
	/// continuation, always in that order. Where a name ends in a number, that number is the
	/// progress value passed. The One or Zero and Small or Middle parts of each name match the
	/// index and size used.
	/// </summary>
	private sealed class CardSelectContext {
		/// <summary>
		/// Methods read index 0 or 1, so the array must be long enough for the index a method uses.
		/// </summary>
		internal object[] Args;
		/// <summary>
		/// Must be set before any method runs, since every method calls into it twice.
		/// </summary>
		internal TutorialManager Owner;
		internal void ChainArgOneMiddleTrue184(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)184, null, true);
		}
		internal void ChainArgOneMiddle94(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)94, null, true);
		}
		internal void ChainArgZeroSmallMinus66(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-66), null, false);
		}
		/// <summary>
		/// Assigns nothing, so Owner and Args are null until set by the creator.
		/// </summary>
		public CardSelectContext(){
			
		}
		internal void ChainArgOneMiddle24(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)24, null, false);
		}
		internal void ChainArgOneMiddle38(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)38, null, true);
		}
		internal void ChainArgOneMiddle162(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)162, null, true);
		}
		internal void ChainArgOneMiddleMinus180(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-180), null, false);
		}
		internal void ChainArgOneMiddle99(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)99, null, false);
		}
		internal void ChainArgZeroSmall61(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)61, null, true);
		}
		internal void ChainArgZeroMiddle185(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)185, null, true);
		}
		internal void ChainArgZeroSmallMinus187(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-187), null, false);
		}
		internal void ChainArgOneSmallMinus183(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-183), null, true);
		}
		/// <summary>
		/// Passes the named BattleStageSelectOK member rather than a cast number.
		/// </summary>
		internal void ChainArgZeroMiddleBattleStageOk(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress(TutorialManager.TutorialProgress.BattleStageSelectOK, null, true);
		}
		internal void ChainArgOneSmall189(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)189, null, true);
		}
		internal void ChainArgZeroSmall181(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)181, null, true);
		}
		/// <summary>
		/// Negative progress values such as -103 pass through the enum cast unchanged.
		/// </summary>
		internal void ChainArgZeroMiddleMinus103(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-103), null, false);
		}
		internal void ChainArgOneMiddleMinus93(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-93), null, true);
		}
		internal void ChainArgOneSmallMinus79(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-79), null, false);
		}
		internal void ChainArgOneSmall125(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)125, null, true);
		}
		internal void ChainArgOneMiddle133(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)133, null, true);
		}
		internal void ChainArgZeroMiddleMinus178(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-178), null, false);
		}
		internal void ChainArgZeroSmall78(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)78, null, false);
		}
		internal void ChainArgZeroMiddleMinus28(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-28), null, true);
		}
	}
	private sealed partial class BattleSupportContext {
		/// <summary>
		/// BattleSupportContext follows the same focus-then-record pattern as CardSelectContext,
		/// and its name numbers also match the progress values. Args needs two elements for the
		/// ArgOne (Branch One) methods.
		/// </summary>
		internal object[] Args;
		internal TutorialManager Owner;
		/// <summary>
		/// Focuses Args[1] at Small, then records -147 through SetFirstProgress2 with true and no
		/// continuation.
		/// </summary>
		internal void ChainBranchOneSmallMinus147(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-147), null, true);
		}
		internal void ChainBranchOneSmall176(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)176, null, true);
		}
		/// <summary>
		/// Only reads Args[0], then records -191 through SetFirstProgress with false.
		/// </summary>
		internal void ChainBranchZeroSmallMinus191(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-191), null, false);
		}
		internal void ChainBranchOneSmall50(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)50, null, true);
		}
		internal void ChainBranchOneMiddle153(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)153, null, false);
		}
		internal void ChainBranchZeroSmall181(){
			Owner.FocusTarget(Args[0], null, TutorialManager.EffectSize.Small);
			Owner.SetFirstProgress2((TutorialManager.TutorialProgress)181, null, false);
		}
		/// <summary>
		/// Middle size on Args[1], then progress -10 through SetFirstProgress with false.
		/// </summary>
		internal void ChainBranchOneMiddleMinus10(){
			Owner.FocusTarget(Args[1], null, TutorialManager.EffectSize.Middle);
			Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-10), null, false);
		}
	}
}
