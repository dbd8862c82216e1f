/*
 * Nested helper classes of TutorialManager, each method carrying out one fixed tutorial action.
 * SceneLoader switches scenes through UnitySceneManager.LoadScene, passing a scene, its shared
 * SceneParameters dictionary and a flag. DescriptionContext, PopupCallbackContext and
 * SecondStepProgressActions each hold an Owner and a Steps array, and every method first records a
 * progress value on Owner and then calls Owner.FocusTarget on the first or second step with an
 * effect size. ActionThenSoundCallbacks runs an action supplied by the caller, then focuses one of
 * its Arguments and plays a sound effect. Owner and the arrays must be assigned before any of
 * these methods run.
 */
using System;
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class SceneLoader
	{
		/// <summary>
		/// Passed unchanged as the second argument of every load call in this class. It is read
		/// only when each method runs, so it must be assigned before the call, and no method here
		/// checks it for null.
		/// </summary>
		internal System.Collections.Generic.Dictionary<string, object> SceneParameters;

		/// <summary>
		/// MainMenu with the flag true. StackMainMenu makes exactly the same call, and only the
		/// flag separates these two from LoadMainMenu and StackMainMenuPlain.
		/// </summary>
		internal void LoadMainMenuKeepingScene()
		{
			UnitySceneManager.LoadScene(SceneName.MainMenu, this.SceneParameters, true);
		}

		/// <summary>
		/// TestIphone5MainMenu with the flag false. StackTestIphone5MainMenuAlt and
		/// StackTestIphone5MainMenuAlt2 issue the identical call, so the three can be swapped for
		/// one another.
		/// </summary>
		internal void StackTestIphone5MainMenu2()
		{
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, this.SceneParameters, false);
		}

		/// <summary>
		/// MainMenu with the flag false, the same call that StackMainMenuPlain makes despite its
		/// different prefix.
		/// </summary>
		internal void LoadMainMenu()
		{
			UnitySceneManager.LoadScene(SceneName.MainMenu, this.SceneParameters, false);
		}

		/// <summary>
		/// Length with the flag true, whereas LoadLengthSceneAlt passes false for the same scene.
		/// </summary>
		internal void LoadLengthScene()
		{
			UnitySceneManager.LoadScene(SceneName.Length, this.SceneParameters, true);
		}

		/// <summary>
		/// Story with the flag false. StackStoryScene passes the same false value, so the two calls
		/// behave alike whatever their names suggest.
		/// </summary>
		internal void LoadStoryScene()
		{
			UnitySceneManager.LoadScene(SceneName.Story, this.SceneParameters, false);
		}

		internal void StackMainMenu()
		{
			UnitySceneManager.LoadScene(SceneName.MainMenu, this.SceneParameters, true);
		}

		/// <summary>
		/// Battle with the flag true, identical to StackBattleSceneAlt. No method here loads Battle
		/// with false.
		/// </summary>
		internal void StackBattleScene()
		{
			UnitySceneManager.LoadScene(SceneName.Battle, this.SceneParameters, true);
		}

		/// <summary>
		/// Title with the flag true. LoadTitleScene and LoadTitleSceneAlt are the two variants that
		/// pass false.
		/// </summary>
		internal void LoadTitleKeepingScene()
		{
			UnitySceneManager.LoadScene(SceneName.Title, this.SceneParameters, true);
		}

		internal void LoadTitleScene()
		{
			UnitySceneManager.LoadScene(SceneName.Title, this.SceneParameters, false);
		}

		internal void StackStoryScene()
		{
			UnitySceneManager.LoadScene(SceneName.Story, this.SceneParameters, false);
		}

		internal void StackTestIphone5MainMenuAlt()
		{
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, this.SceneParameters, false);
		}

		internal void StackTestIphone5MainMenuAlt2()
		{
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, this.SceneParameters, false);
		}

		internal void StackBattleSceneAlt()
		{
			UnitySceneManager.LoadScene(SceneName.Battle, this.SceneParameters, true);
		}

		internal void LoadTitleSceneAlt()
		{
			UnitySceneManager.LoadScene(SceneName.Title, this.SceneParameters, false);
		}

		internal void StackMainMenuPlain()
		{
			UnitySceneManager.LoadScene(SceneName.MainMenu, this.SceneParameters, false);
		}

		internal void LoadLengthSceneAlt()
		{
			UnitySceneManager.LoadScene(SceneName.Length, this.SceneParameters, false);
		}

		/// <summary>
		/// Boot with the flag true. LoadBootSceneAlt makes the same call, and no Boot variant
		/// passes false.
		/// </summary>
		internal void LoadBootScene()
		{
			UnitySceneManager.LoadScene(SceneName.Boot, this.SceneParameters, true);
		}

		internal void LoadBootSceneAlt()
		{
			UnitySceneManager.LoadScene(SceneName.Boot, this.SceneParameters, true);
		}

		/// <summary>
		/// Download is loaded only here, with the flag true.
		/// </summary>
		internal void StackDownloadScene()
		{
			UnitySceneManager.LoadScene(SceneName.Download, this.SceneParameters, true);
		}
	}

	/// <summary>
	/// Pairs a progress update on Owner with a focus on one entry of Steps. Methods whose names
	/// start with ApplyFlag call SetFirstProgress2 and those starting with SetFirstProgress call
	/// SetFirstProgress. Each passes null as the middle argument and ends by focusing Steps[0] or
	/// Steps[1].
	/// </summary>
	private sealed class DescriptionContext
	{
		/// <summary>
		/// Read only at index 0 or 1. A method that uses index 1 throws IndexOutOfRangeException if
		/// the array has fewer than two entries, and every method throws NullReferenceException
		/// while the array is unset.
		/// </summary>
		internal object[] Steps;

		/// <summary>
		/// Receiver of every call in this class. Left null, each method fails on its first line
		/// before any state changes.
		/// </summary>
		internal TutorialManager Owner;

		internal void ApplyFlagAndRunFirstStepSix()
		{
			// A numeric cast keeps the raw value even when no named TutorialProgress or EffectSize
			// member has it. Constant casts of negative values, used further down, compile only
			// because the enum's underlying type is signed.
			this.Owner.SetFirstProgress2((TutorialProgress)119, null, false);
			// Focus runs after the progress call, so it sees whatever state that call leaves on
			// Owner. If the progress call throws, no focus happens.
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)6);
		}

		internal void SetFirstProgressAndRunFirstStepBig()
		{
			// One of the few calls here that uses named members for both the progress value and
			// the size, with true as the flag.
			this.Owner.SetFirstProgress(TutorialProgress.SkinshipCardSelectOK, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Big);
		}

		internal void ApplyFlagAndRunSecondStepSmall()
		{
			// Reads Steps[1], so this method needs at least two steps, unlike the Steps[0] methods
			// around it.
			this.Owner.SetFirstProgress2((TutorialProgress)168, null, false);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Small);
		}

		internal void SetFirstProgressAndRunFirstStepThree()
		{
			this.Owner.SetFirstProgress((TutorialProgress)34, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)3);
		}

		internal void ApplyFlagAndRunSecondStepBig()
		{
			// Passes a negative progress value to SetFirstProgress2 with the flag true, then
			// focuses the second step at EffectSize.Big.
			this.Owner.SetFirstProgress2((TutorialProgress)(-106), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Big);
		}

		internal void ApplyFlagAndRunFirstStepSeven()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-67), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)7);
		}

		internal void ApplyFlagAndRunSecondStepSix()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-169), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)6);
		}

		internal void ApplyFlagAndRunFirstStepSevenLate()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-80), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)7);
		}

		internal void ApplyFlagAndRunFirstStepThree()
		{
			// Uses the same step and size as SetFirstProgressAndRunFirstStepThree but calls
			// SetFirstProgress2 instead, with the flag true rather than false.
			this.Owner.SetFirstProgress2((TutorialProgress)87, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)3);
		}

		internal void SetFirstProgressAndRunFirstStepThreeLate()
		{
			// Shares its step and size with the two other ...FirstStepThree... SetFirstProgress
			// methods. Only the progress value and the flag, here -162 and true, set them apart.
			this.Owner.SetFirstProgress((TutorialProgress)(-162), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)3);
		}

		internal void SetFirstProgressAndRunSecondStepMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)140, null, false);
			// The only DescriptionContext method that uses EffectSize.Middle, and it applies it to
			// the second step.
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void ApplyFlagAndRunSecondStepSeven()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-137), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)7);
		}

		internal void SetFirstProgressAndRunFirstStepThreeEarly()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-157), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)3);
		}
	}

	/// <summary>
	/// Same shape as DescriptionContext, but every size is the named Small or Middle. The names
	/// spell out each call: SetFirst means SetFirstProgress and Mark means SetFirstProgress2, the
	/// number is the progress value with Neg for a minus sign, and Primary or Secondary picks
	/// Steps[0] or Steps[1]. The third argument is not in the name and has to be read from each
	/// body.
	/// </summary>
	private sealed class PopupCallbackContext
	{
		internal object[] Steps;

		internal TutorialManager Owner;

		/// <summary>
		/// For example, SetFirstNeg164PrimarySmall decodes to SetFirstProgress(-164, null, true)
		/// followed by FocusTarget(Steps[0], null, Small).
		/// </summary>
		internal void SetFirstNeg164PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-164), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void SetFirstNeg58PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-58), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void MarkNeg74PrimarySmall()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-74), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		/// <summary>
		/// Secondary means Steps[1], so the array needs two entries before this method is called.
		/// </summary>
		internal void SetFirstNeg6SecondaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-6), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirstNeg150PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-150), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void SetFirst63PrimaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)63, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		/// <summary>
		/// Mark144 sends 144 through SetFirstProgress2. A method with the same number but a
		/// SetFirst prefix would go through SetFirstProgress instead, so the prefix decides which
		/// method runs.
		/// </summary>
		internal void Mark144PrimaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)144, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		internal void SetFirstNeg56SecondaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-56), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void MarkNeg76PrimaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-76), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		internal void SetFirst115PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)115, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void Mark74SecondaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)74, null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirst170SecondaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)170, null, false);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirstNeg151PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-151), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void MarkNeg63SecondaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-63), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirst26SecondaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)26, null, false);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void Mark68SecondaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)68, null, false);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		/// <summary>
		/// Mark115PrimarySmall and SetFirst115PrimarySmall pass the same value, step and size and
		/// the same false flag. They differ only in which owner method receives the value.
		/// </summary>
		internal void Mark115PrimarySmall()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)115, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void SetFirst83PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)83, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void SetFirstNeg25SecondarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-25), null, false);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Small);
		}

		internal void SetFirst44SecondaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)44, null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirstNeg135PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-135), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void Mark52PrimarySmall()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)52, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void Mark197PrimaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)197, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		/// <summary>
		/// MarkNeg170SecondarySmall and SetFirstNeg170SecondarySmall further down differ only in
		/// the owner method called; both pass true and focus Steps[1] at Small.
		/// </summary>
		internal void MarkNeg170SecondarySmall()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-170), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Small);
		}

		internal void SetFirstNeg182PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-182), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void SetFirst80PrimaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)80, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		internal void MarkNeg43PrimaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-43), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		internal void SetFirstNeg15PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-15), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void MarkNeg30SecondaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-30), null, false);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirst162PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)162, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void SetFirstNeg170SecondarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-170), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Small);
		}

		internal void SetFirstNeg161SecondarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-161), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Small);
		}

		internal void SetFirst134PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)134, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void SetFirstNeg85SecondaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-85), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirstNeg97PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-97), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void Mark8PrimarySmall()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)8, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void SetFirst89SecondarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)89, null, false);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Small);
		}

		internal void Mark40SecondaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)40, null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void Mark128PrimarySmall()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)128, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void Mark39PrimaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)39, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		internal void SetFirst16SecondaryMiddle()
		{
			this.Owner.SetFirstProgress((TutorialProgress)16, null, false);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirst130SecondarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)130, null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Small);
		}

		internal void MarkNeg104PrimaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-104), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		internal void Mark36PrimarySmall()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)36, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		internal void MarkNeg66PrimaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-66), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}

		internal void Mark35PrimarySmall()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)35, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		/// <summary>
		/// The last method uses a named progress member instead of a number, so its name carries
		/// the member name in place of a value.
		/// </summary>
		internal void SetFirstSkinshipItemTransferPrimaryMiddle()
		{
			this.Owner.SetFirstProgress(TutorialProgress.SkinshipItemTransfer, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Middle);
		}
	}

	/// <summary>
	/// Follows the same naming scheme, with Size plus a number where the size is a numeric cast,
	/// such as Size5 for (EffectSize)5. Its methods target Steps[0] or Steps[1], and Big and the
	/// cast sizes appear here alongside Small and Middle.
	/// </summary>
	private sealed class SecondStepProgressActions
	{
		internal object[] Steps;

		internal TutorialManager Owner;

		/// <summary>
		/// Decodes as SetFirstProgress2(-36, null, true), then a focus on Steps[1] at size 5.
		/// </summary>
		internal void MarkNeg36SecondarySize5()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-36), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)5);
		}

		internal void Mark102SecondaryMiddle()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)102, null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Middle);
		}

		internal void SetFirst98PrimaryBig()
		{
			this.Owner.SetFirstProgress((TutorialProgress)98, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Big);
		}

		/// <summary>
		/// PrimarySize8 sends the focus to Steps[0] with the cast size 8, after a negative value
		/// goes through SetFirstProgress2.
		/// </summary>
		internal void MarkNeg38PrimarySize8()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-38), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)8);
		}

		internal void SetFirstNeg107SecondarySize3()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-107), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)3);
		}

		/// <summary>
		/// Shares its step and size with SetFirstNeg107SecondarySize3 but calls SetFirstProgress2
		/// with the flag false instead of SetFirstProgress with true.
		/// </summary>
		internal void MarkNeg129SecondarySize3()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-129), null, false);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)3);
		}

		internal void SetFirstNeg93PrimarySize5()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-93), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)5);
		}

		internal void SetFirstNeg168PrimarySize7()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-168), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)7);
		}

		internal void SetFirstNeg15SecondarySize8()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-15), null, false);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)8);
		}

		internal void Mark87PrimarySize8()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)87, null, false);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)8);
		}

		internal void SetFirst185SecondarySize7()
		{
			this.Owner.SetFirstProgress((TutorialProgress)185, null, true);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)7);
		}

		internal void SetFirst199PrimarySmall()
		{
			this.Owner.SetFirstProgress((TutorialProgress)199, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Small);
		}

		/// <summary>
		/// The named member SkinshipItemTransferBef_1 appears in the method name as
		/// SkinshipItemTransferBefore1.
		/// </summary>
		internal void SetFirstSkinshipItemTransferBefore1PrimaryBig()
		{
			this.Owner.SetFirstProgress(TutorialProgress.SkinshipItemTransferBef_1, null, true);
			this.Owner.FocusTarget(this.Steps[0], null, EffectSize.Big);
		}

		internal void SetFirstNeg161SecondarySize3()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-161), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)3);
		}

		internal void MarkNeg181PrimarySize4()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-181), null, true);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)4);
		}

		internal void MarkNeg49SecondarySize8()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-49), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)8);
		}

		internal void SetFirstNeg32SecondaryBig()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-32), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, EffectSize.Big);
		}

		internal void MarkNeg56SecondarySize7()
		{
			this.Owner.SetFirstProgress2((TutorialProgress)(-56), null, true);
			this.Owner.FocusTarget(this.Steps[1], null, (EffectSize)7);
		}

		/// <summary>
		/// Passes false to SetFirstProgress and then focuses the first step at the cast size 8, the
		/// same step and size as Mark87PrimarySize8 and MarkNeg38PrimarySize8.
		/// </summary>
		internal void SetFirstNeg92PrimarySize8()
		{
			this.Owner.SetFirstProgress((TutorialProgress)(-92), null, false);
			this.Owner.FocusTarget(this.Steps[0], null, (EffectSize)8);
		}
	}

	private sealed partial class ActionThenSoundCallbacks
	{
		/// <summary>
		/// Read at index 0 or 1 after the supplied action has run, so anything the action stores in
		/// the array is visible to the focus call.
		/// </summary>
		internal object[] Arguments;

		internal TutorialManager Owner;

		/// <summary>
		/// The action runs first, then the focus and the sound. If the action is null or throws,
		/// neither the focus nor the sound happens. The sound call receives an unsigned id and a
		/// boolean flag.
		/// </summary>
		internal void InvokeThenSecondarySize3Sound6(System.Action action)
		{
			action();
			this.Owner.FocusTarget(this.Arguments[1], null, (EffectSize)3);
			SoundManager.PlaySE(6u, true);
		}

		/// <summary>
		/// Same order as the method above, but Arguments[1] is focused at EffectSize.Big and sound
		/// 2 plays with the flag false.
		/// </summary>
		internal void InvokeThenSecondaryBigSound2(System.Action action)
		{
			action();
			this.Owner.FocusTarget(this.Arguments[1], null, EffectSize.Big);
			SoundManager.PlaySE(2u, false);
		}

		/// <summary>
		/// Uses Arguments[0], so a one-element array is enough here.
		/// </summary>
		internal void InvokeThenPrimarySize6Sound7(System.Action action)
		{
			action();
			this.Owner.FocusTarget(this.Arguments[0], null, (EffectSize)6);
			SoundManager.PlaySE(7u, false);
		}

		internal void InvokeThenPrimaryMiddleSound3(System.Action action)
		{
			action();
			this.Owner.FocusTarget(this.Arguments[0], null, EffectSize.Middle);
			SoundManager.PlaySE(3u, false);
		}

		/// <summary>
		/// Matches InvokeThenSecondarySize3Sound6 in step and size and also passes true, but plays
		/// sound id 1 instead of 6.
		/// </summary>
		internal void InvokeThenSecondarySize3Sound1(System.Action action)
		{
			action();
			this.Owner.FocusTarget(this.Arguments[1], null, (EffectSize)3);
			SoundManager.PlaySE(1u, true);
		}
	}
}
