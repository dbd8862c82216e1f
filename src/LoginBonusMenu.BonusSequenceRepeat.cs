/*
 * Holds read accessors for a bonus record's name, index and description, and a hand-driven step
 * sequence that runs work on the owning menu one step per call. Each Advance method reads State,
 * sets it to -1, and runs one case. Cases 0 to 2 start a coroutine on Owner over a list taken from
 * Owner.pendingResponse with a fixed Difficulty. Case 3 yields a screen fade-out unless the fade
 * is already in a given state, and case 4, or case 3 with no fade needed, loads a scene. The
 * GetCurrent methods all return CurrentYield, so a caller reads the yielded value after each
 * advance. MarkDisposed methods set StopRequested, ResetState methods clear it, both set State to
 * -1, and the RejectOperation methods throw NotSupportedException on every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class LoginBonusMenu : BaseMenu
{
	public partial class BonusRecord
	{
		/// <summary>
		/// Returns nameValue unchanged; GetDisplayTitle and GetCaption below return the same field,
		/// so all three give identical text.
		/// </summary>
		public string GetTitle()
		{
			return nameValue;
		}

		public string GetDisplayTitle()
		{
			return nameValue;
		}

		/// <summary>
		/// Private writer for nameValue, the one field behind GetTitle, GetDisplayTitle and
		/// GetCaption, so a change here shows in all three.
		/// </summary>
		private void SetTitle(string value)
		{
			nameValue = value;
		}

		/// <summary>
		/// Returns idValue, which in this class is written only through the private SetIndex.
		/// </summary>
		public uint GetIndex()
		{
			return idValue;
		}

		private void SetIndex(uint value)
		{
			idValue = value;
		}

		public string GetCaption()
		{
			return nameValue;
		}

		/// <summary>
		/// Returns the description field exactly as stored, with no substitute when it is null or
		/// empty.
		/// </summary>
		public string GetDescription()
		{
			return description;
		}
	}

	private sealed partial class BonusSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Menu that hosts the coroutines and supplies pendingResponse; every step case
		/// dereferences it, so it has to be assigned before the first Advance call.
		/// </summary>
		internal LoginBonusMenu Owner;

		/// <summary>
		/// Last value produced by a step: a Coroutine from Owner.StartCoroutine or whatever
		/// ScreenManager.FadeOut returns. A step that only loads a scene does not write it, so it
		/// keeps the earlier value then.
		/// </summary>
		internal object CurrentYield;

		/// <summary>
		/// When true, a step still starts its work and returns, but skips storing its next state,
		/// so State stays -1 and the following Advance call falls into default.
		/// </summary>
		internal bool StopRequested;

		/// <summary>
		/// Selects the case for the next Advance call; -1 means nothing is pending. A new instance
		/// starts at the int default of 0, so its first call runs case 0.
		/// </summary>
		internal int State;

		/// <summary>
		/// Clears the stop flag and sets State to -1. Because -1 matches no case, an Advance call
		/// right after this lands in default and does nothing until State is set to a value from 0
		/// to 4.
		/// </summary>
		public void ResetState()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Returns CurrentYield as written by the last Advance call.
		/// </summary>
		private object GetCurrent()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Runs one step and reports whether the sequence continues. State is taken and reset to -1
		/// first, so a stopped step leaves nothing pending; each case that yields writes its own
		/// next state back only when StopRequested is false.
		/// </summary>
		public bool AdvanceFirstStep()
		{
			// The cast sends negative values past the case list: -1 becomes 4294967295 and reaches
			// default, so an idle or stopped sequence returns without side effects.
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				// Starts BuildGroupListRoutine on Owner with a list from pendingResponse and
				// Beginner, and yields that coroutine. The next state written is 0, so each
				// further call starts this case again while StopRequested stays false.
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.MEJNJPMCDOM(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 0;
				}
				// Returns true even when StopRequested kept the next state from being stored, so
				// the caller still receives this step's yield.
				return true;
			case 1u:
				// Writes 7 as the next state; 7 matches no case, so the call after this one
				// returns true from default.
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.GAENDBKJHMA(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 7;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListIterator(Owner.pendingResponse.IIAPDCAMBGO(), Difficulty.Master));
				if (!StopRequested)
				{
					State = 4;
				}
				return true;
			case 3u:
				// The fade-out is yielded only when the fade is not already Covered; if it is,
				// control breaks to the scene load below within the same call.
				if (ScreenManager.CurrentFadeState != ScreenManager.FadeState.Covered)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 6;
					}
					return true;
				}
				break;
			case 4u:
				break;
			// Any state outside 0 to 4, including -1, returns true without touching CurrentYield
			// or State.
			default:
				return true;
			}
			// Reached from case 4 directly, or from case 3 when no fade is needed. The load runs
			// once and State goes back to -1, so later calls go to default.
			UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
			State = -1;
			return true;
		}

		private object GetCurrentSecond()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Throws NotSupportedException on every call and changes no state.
		/// </summary>
		public void RejectOperation()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentThird()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Sets StopRequested and State to -1, so the next Advance call reaches default; the flag
		/// stays set until a ResetState method clears it, and until then no step stores its next
		/// state.
		/// </summary>
		public void MarkDisposed()
		{
			StopRequested = true;
			State = -1;
		}

		private object GetCurrentFourth()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Same effect as ResetState: stop flag cleared, State set to -1.
		/// </summary>
		public void ResetStateSecond()
		{
			StopRequested = false;
			State = -1;
		}

		private object GetCurrentFifth()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Same effect as MarkDisposed: stop flag set, State set to -1.
		/// </summary>
		public void MarkDisposedSecond()
		{
			StopRequested = true;
			State = -1;
		}

		public void ResetStateThird()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Same shape as AdvanceFirstStep with other lists, difficulties and next states. Case 1
		/// reads GMFAOHBAONK as a member rather than calling it, case 2 uses GroupListLoader, and
		/// the closing load goes through HHMAKJKMGKN with SceneName.Battle.
		/// </summary>
		public bool AdvanceSecondStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			// Trace from State 0: case 0 yields and writes 1, then the next call runs case 1,
			// which writes 0, so the two cases alternate while StopRequested stays false.
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.NMEFAHGIOIC(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.GMFAOHBAONK, Difficulty.Normal));
				if (!StopRequested)
				{
					State = 0;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListLoader(Owner.pendingResponse.IIAPDCAMBGO(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 2;
				}
				return true;
			case 3u:
				// The fade is skipped only when GetFadeState() reports FadeIn; any other state
				// yields FadeOut and writes 1 as the next state.
				if (ScreenManager.GetFadeState() != ScreenManager.FadeState.FadeIn)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 4u:
				break;
			default:
				return true;
			}
			UnitySceneManager.HHMAKJKMGKN(SceneName.Battle, null, false);
			State = -1;
			return true;
		}

		private object GetCurrentSixth()
		{
			return CurrentYield;
		}

		public void RejectOperationSecond()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Third variant: cases 0 to 2 use LoadListRoutine, PlanListRoutine and GroupListLoader
		/// with Beginner, Normal and Event, case 3 compares CurrentFadeState with Revealed, and the
		/// final load targets SceneName.Boot.
		/// </summary>
		public bool AdvanceThirdStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.LoadListRoutine(Owner.pendingResponse.DIAHJALPIBC(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 0;
				}
				return true;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.PlanListRoutine(Owner.pendingResponse.JDOFIOFAFMH(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 3;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListLoader(Owner.pendingResponse.HNMLLGDJHAG(), Difficulty.Event));
				if (!StopRequested)
				{
					State = 6;
				}
				return true;
			case 3u:
				if (ScreenManager.CurrentFadeState != ScreenManager.FadeState.Revealed)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 4u:
				break;
			default:
				return true;
			}
			UnitySceneManager.HHMAKJKMGKN(SceneName.Boot, null, false);
			State = -1;
			return true;
		}

		public void RejectOperationThird()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as ResetState.
		/// </summary>
		public void ResetStateFourth()
		{
			StopRequested = false;
			State = -1;
		}

		private object GetCurrentSeventh()
		{
			return CurrentYield;
		}

		private object GetCurrentEighth()
		{
			return CurrentYield;
		}

		private object GetCurrentNinth()
		{
			return CurrentYield;
		}

		private object GetCurrentTenth()
		{
			return CurrentYield;
		}

		public void RejectOperationFourth()
		{
			throw new NotSupportedException();
		}

		public void RejectOperationFifth()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Cases 0 to 3 return true when they yield, but default and the path after the Download
		/// scene load return false, so a caller that stops on false ends after the load or when
		/// State is outside 0 to 4.
		/// </summary>
		public bool AdvanceFourthStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListLoader(Owner.pendingResponse.HIIKDPECJDM(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 0;
				}
				return true;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListIterator(Owner.pendingResponse.NOCJHKPKOCN(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 8;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListIterator(Owner.pendingResponse.IIAPDCAMBGO(), Difficulty.Expert));
				if (!StopRequested)
				{
					State = 3;
				}
				return true;
			case 3u:
				// Here the fade is skipped only when GetFadeState() is Idle.
				if (ScreenManager.GetFadeState() != ScreenManager.FadeState.Idle)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 5;
					}
					return true;
				}
				break;
			case 4u:
				break;
			default:
				return false;
			}
			UnitySceneManager.LoadScene(SceneName.Download, null, false);
			State = -1;
			return false;
		}

		public void RejectOperationSixth()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentEleventh()
		{
			return CurrentYield;
		}

		private object GetCurrentTwelfth()
		{
			return CurrentYield;
		}

		private object GetCurrentThirteenth()
		{
			return CurrentYield;
		}

		public void RejectOperationSeventh()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentFourteenth()
		{
			return CurrentYield;
		}

		private object GetCurrentFifteenth()
		{
			return CurrentYield;
		}

		public void RejectOperationEighth()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentSixteenth()
		{
			return CurrentYield;
		}

		private object GetCurrentSeventeenth()
		{
			return CurrentYield;
		}

		private object GetCurrentEighteenth()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Fifth variant: case 0 reads CNHAOILPGGG as a member, case 2 passes Special, case 3
		/// compares with FinishFadeOut, and the load targets SceneName.Battle. Every path returns
		/// true.
		/// </summary>
		public bool AdvanceFifthStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListLoader(Owner.pendingResponse.CNHAOILPGGG, Difficulty.Normal));
				if (!StopRequested)
				{
					State = 0;
				}
				return true;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.PlanListRoutine(Owner.pendingResponse.NOCJHKPKOCN(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 2;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.HNMLLGDJHAG(), Difficulty.Special));
				if (!StopRequested)
				{
					State = 8;
				}
				return true;
			case 3u:
				if (ScreenManager.CurrentFadeState != ScreenManager.FadeState.FinishFadeOut)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 5;
					}
					return true;
				}
				break;
			case 4u:
				break;
			default:
				return true;
			}
			UnitySceneManager.LoadScene(SceneName.Battle, null, false);
			State = -1;
			return true;
		}

		/// <summary>
		/// Leaves all fields at their defaults: Owner and CurrentYield null, StopRequested false
		/// and State 0. Owner must therefore be assigned before the first Advance call.
		/// </summary>
		[DebuggerHidden]
		public BonusSequence()
		{
		}

		/// <summary>
		/// Sixth variant; its closing LoadScene for MainMenu passes true as the third argument,
		/// where AdvanceFirstStep passes false.
		/// </summary>
		public bool AdvanceSixthStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			// Trace from State 0: case 0 writes 1, case 1 writes 8, and 8 is outside the case
			// list, so the third call returns true from default and does nothing more.
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.PNEJJFPBBOC(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.LoadListRoutine(Owner.pendingResponse.NOCJHKPKOCN(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 8;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.PlanListRoutine(Owner.pendingResponse.LPGDEMCPPNA, Difficulty.Normal));
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 3u:
				if (ScreenManager.GetFadeState() != ScreenManager.FadeState.Revealed)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 5;
					}
					return true;
				}
				break;
			case 4u:
				break;
			default:
				return true;
			}
			UnitySceneManager.LoadScene(SceneName.MainMenu, null, true);
			State = -1;
			return true;
		}

		private object GetCurrentNineteenth()
		{
			return CurrentYield;
		}

		public void RejectOperationNinth()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentTwentieth()
		{
			return CurrentYield;
		}

		public void ResetStateFifth()
		{
			StopRequested = false;
			State = -1;
		}

		private object GetCurrentTwentyFirst()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Seventh variant: the fade is skipped only when GetFadeState() is FadeOut, and the load
		/// goes to SceneName.Boot through HHMAKJKMGKN.
		/// </summary>
		public bool AdvanceSeventhStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListLoader(Owner.pendingResponse.EGKOLLJCFID(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 0;
				}
				return true;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.LoadListRoutine(Owner.pendingResponse.OJCNHIEIAOK(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 5;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.PlanListRoutine(Owner.pendingResponse.IIAPDCAMBGO(), Difficulty.Master));
				if (!StopRequested)
				{
					State = 4;
				}
				return true;
			case 3u:
				if (ScreenManager.GetFadeState() != ScreenManager.FadeState.FadeOut)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 7;
					}
					return true;
				}
				break;
			case 4u:
				break;
			default:
				return true;
			}
			UnitySceneManager.HHMAKJKMGKN(SceneName.Boot, null, false);
			State = -1;
			return true;
		}

		public void ResetStateSixth()
		{
			StopRequested = false;
			State = -1;
		}

		private object GetCurrentTwentySecond()
		{
			return CurrentYield;
		}

		public void ResetStateSeventh()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Same effect as MarkDisposed.
		/// </summary>
		public void MarkDisposedThird()
		{
			StopRequested = true;
			State = -1;
		}

		private object GetCurrentTwentyThird()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Every return in this variant is false, including those right after a coroutine or
		/// fade-out is yielded.
		/// </summary>
		public bool AdvanceEighthStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListIterator(Owner.pendingResponse.EGKOLLJCFID(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 0;
				}
				return false;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.GAENDBKJHMA(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 8;
				}
				return false;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.LoadListRoutine(Owner.pendingResponse.HNMLLGDJHAG(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 3;
				}
				return false;
			case 3u:
				// Compares against FadeState.Holding; only that state skips the fade and goes
				// straight to the Boot load.
				if (ScreenManager.GetFadeState() != ScreenManager.FadeState.Holding)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 1;
					}
					return false;
				}
				break;
			case 4u:
				break;
			default:
				return false;
			}
			UnitySceneManager.HHMAKJKMGKN(SceneName.Boot, null, false);
			State = -1;
			return false;
		}

		public void ResetStateEighth()
		{
			StopRequested = false;
			State = -1;
		}

		private object GetCurrentTwentyFourth()
		{
			return CurrentYield;
		}

		public void ResetStateNinth()
		{
			StopRequested = false;
			State = -1;
		}

		public void RejectOperationThirteenth()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentTwentyFifth()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Ninth variant: case 2 runs GroupListIterator with Event, and the load goes to
		/// SceneName.Battle with true as the third argument.
		/// </summary>
		public bool AdvanceNinthStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.PNEJJFPBBOC(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.LoadListRoutine(Owner.pendingResponse.BHLCHJEJIDI(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 4;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListIterator(Owner.pendingResponse.IIAPDCAMBGO(), Difficulty.Event));
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 3u:
				if (ScreenManager.GetFadeState() != ScreenManager.FadeState.FadeOut)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 7;
					}
					return true;
				}
				break;
			case 4u:
				break;
			default:
				return true;
			}
			UnitySceneManager.HHMAKJKMGKN(SceneName.Battle, null, true);
			State = -1;
			return true;
		}

		private object GetCurrentTwentySixth()
		{
			return CurrentYield;
		}

		public void ResetStateTenth()
		{
			StopRequested = false;
			State = -1;
		}

		public void ResetStateEleventh()
		{
			StopRequested = false;
			State = -1;
		}

		private object GetCurrentTwentySeventh()
		{
			return CurrentYield;
		}

		public void RejectOperationFourteenth()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentTwentyEighth()
		{
			return CurrentYield;
		}

		/// <summary>
		/// Reverses the return pattern of AdvanceFourthStep: cases 0 to 3 return false after
		/// yielding, while default and the path after the Title load return true.
		/// </summary>
		public bool AdvanceTenthStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.PlanListRoutine(Owner.pendingResponse.CNHAOILPGGG, Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 1;
				}
				return false;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListLoader(Owner.pendingResponse.OJCNHIEIAOK(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 6;
				}
				return false;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListLoader(Owner.pendingResponse.LPGDEMCPPNA, Difficulty.Extreme));
				if (!StopRequested)
				{
					State = 2;
				}
				return false;
			case 3u:
				if (ScreenManager.CurrentFadeState != ScreenManager.FadeState.Covered)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 4;
					}
					return false;
				}
				break;
			case 4u:
				break;
			default:
				return true;
			}
			UnitySceneManager.HHMAKJKMGKN(SceneName.Title, null, true);
			State = -1;
			return true;
		}

		/// <summary>
		/// Eleventh variant loads SceneName.Story. Cases 1 and 2 both write 8 as the next state, so
		/// either one leads to default on the following call, which returns true.
		/// </summary>
		public bool AdvanceEleventhStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.PNEJJFPBBOC(), Difficulty.Beginner));
				if (!StopRequested)
				{
					State = 0;
				}
				return true;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.BuildGroupListRoutine(Owner.pendingResponse.OJCNHIEIAOK(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 8;
				}
				return true;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.PlanListRoutine(Owner.pendingResponse.DCIKCDJEBOL(), Difficulty.Master));
				if (!StopRequested)
				{
					State = 8;
				}
				return true;
			case 3u:
				if (ScreenManager.CurrentFadeState != ScreenManager.FadeState.FadeIn)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 7;
					}
					return true;
				}
				break;
			case 4u:
				break;
			default:
				return true;
			}
			UnitySceneManager.LoadScene(SceneName.Story, null, true);
			State = -1;
			return true;
		}

		/// <summary>
		/// Returns false on every path, like AdvanceEighthStep, and ends with HHMAKJKMGKN for
		/// SceneName.Download with true as the third argument.
		/// </summary>
		public bool AdvanceTwelfthStep()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				CurrentYield = Owner.StartCoroutine(Owner.PlanListRoutine(Owner.pendingResponse.MEJNJPMCDOM(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 0;
				}
				return false;
			case 1u:
				CurrentYield = Owner.StartCoroutine(Owner.GroupListIterator(Owner.pendingResponse.OJCNHIEIAOK(), Difficulty.Normal));
				if (!StopRequested)
				{
					State = 8;
				}
				return false;
			case 2u:
				CurrentYield = Owner.StartCoroutine(Owner.LoadListRoutine(Owner.pendingResponse.LPGDEMCPPNA, Difficulty.Extreme));
				if (!StopRequested)
				{
					State = 6;
				}
				return false;
			case 3u:
				if (ScreenManager.GetFadeState() != ScreenManager.FadeState.Idle)
				{
					CurrentYield = ScreenManager.FadeOut(null);
					if (!StopRequested)
					{
						State = 1;
					}
					return false;
				}
				break;
			case 4u:
				break;
			default:
				return false;
			}
			UnitySceneManager.HHMAKJKMGKN(SceneName.Download, null, true);
			State = -1;
			return false;
		}

		/// <summary>
		/// Throws NotSupportedException on every call, as each RejectOperation method does.
		/// </summary>
		public void RejectOperationTenth()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentTwentyNinth()
		{
			return CurrentYield;
		}

		public void RejectOperationEleventh()
		{
			throw new NotSupportedException();
		}

		public void RejectOperationTwelfth()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns CurrentYield, the same field every GetCurrent method in this class reads.
		/// </summary>
		private object GetCurrentThirtieth()
		{
			return CurrentYield;
		}
	}
}
