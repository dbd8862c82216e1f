/*
 * Drives the end of a skin ship card awakening animation and the jumps from this menu to other
 * screens. AnimationSequence is a hand-written enumerator: its first step plays a sound effect,
 * and each later step polls the owning menu's animation until it reports finished. It then shows
 * the evolution button label and stops. MenuSceneNavigator and MenuSceneKeyNavigator each hold one
 * sceneArgs dictionary and pass it to UnitySceneManager.LoadMenu with a fixed ScreenId and bool.
 * The key navigator calls CommonUI.ShowKey before every load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class SkinShipCardStatusMenu : BaseMenu
{
	private sealed partial class AnimationSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Owning menu whose animation and label each step reads; it must be set before the first
		/// MoveNext, because even the first step dereferences it at the poll.
		/// </summary>
		internal SkinShipCardStatusMenu menu;
		/// <summary>
		/// 0 means not started, 1 means polling, and -1 means finished or disposed.
		/// </summary>
		private int state;
		private object current;
		/// <summary>
		/// Holds the result of the previous step's poll, so the label appears on the step after the
		/// poll first reports true, not on the same step.
		/// </summary>
		private bool isAnimFinished;
		/// <summary>
		/// Lets Dispose, if it runs while a step is in progress, stop that step from re-arming
		/// state 1.
		/// </summary>
		private bool isDisposing;

		object IEnumerator.Current
		{
			get
			{
				return this.current;
			}
		}

		public void Dispose()
		{
			// With state at -1, any later MoveNext falls to the default case and returns false.
			this.isDisposing = true;
			this.state = -1;
		}

		public void Reset()
		{
			// The sequence cannot be rewound; a fresh instance is needed to replay it.
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
			// The unsigned cast sends -1 and any other negative state to the default case: -1
			// becomes 4294967295, which matches neither 0 nor 1.
			uint num = (uint)this.state;
			// Clearing state first means an exception thrown mid-step leaves the sequence finished
			// instead of repeating that step.
			this.state = -1;
			switch (num)
			{
			case 0U:
				// The sound plays only on the first step, since state 0 is never entered again.
				SoundManager.PlaySE(1028u, false);
				this.isAnimFinished = false;
				break;
			case 1U:
				// A true flag from the last poll ends the sequence here, before polling again.
				if (this.isAnimFinished)
				{
					this.menu.m_EvolutionBtnNameLbl.SetActive(true);
					this.state = -1;
					return false;
				}
				break;
			default:
				return false;
			}
			// Both the start and an unfinished poll reach this point, so the animation is checked
			// once per step, starting on the very first one.
			this.isAnimFinished = GameDataHub.IsAnimationFinished(this.menu.m_PersonalMapAwakeAnim, SkinShipCardStatusMenu.PERSONAL_MAP_ANIM_HASH, 1);
			// A null current means, under a Unity coroutine, waiting one frame before the next
			// step.
			this.current = null;
			if (!this.isDisposing)
			{
				// Returning true with state 1 makes the next call poll again. For example, if the
				// poll first reports finished on step 3, step 4 shows the label and returns false.
				this.state = 1;
			}
			return true;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}
	}

	/// <summary>
	/// Each method sends the stored sceneArgs to one target screen. sceneArgs must be assigned
	/// before any method is called. The methods differ only in the target screen and the bool
	/// they pass.
	/// </summary>
	private sealed class MenuSceneNavigator
	{
		/// <summary>
		/// Every method passes this same dictionary unchanged; none of them reads, copies or checks
		/// it.
		/// </summary>
		internal Dictionary<string, object> sceneArgs;

		internal void OpenMainStorySelect()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, false);
		}

		internal void OpenPresentBox()
		{
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, this.sceneArgs, true);
		}

		internal void OpenArmySelect()
		{
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, this.sceneArgs, true);
		}

		internal void OpenStoryMenuSelect()
		{
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, this.sceneArgs, true);
		}

		internal void OpenMainMenu()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, this.sceneArgs, false);
		}

		/// <summary>
		/// Has the same effect as OpenArmySelectPlain, OpenArmySelectQuick and
		/// OpenArmySelectNoFade: ArmySelect with false.
		/// </summary>
		internal void OpenArmySelectDirect()
		{
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, this.sceneArgs, false);
		}

		internal void OpenMenuCardStorySelect()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, this.sceneArgs, true);
		}

		internal void OpenSkinShipCardStatus()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, this.sceneArgs, false);
		}

		internal void OpenSkinShipTransferPerfume()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, this.sceneArgs, false);
		}

		/// <summary>
		/// Has the same effect as OpenArmySelect: ArmySelect with true.
		/// </summary>
		internal void OpenArmySelectAfterFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, this.sceneArgs, true);
		}

		internal void OpenStoryMenuSelectDirect()
		{
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, this.sceneArgs, true);
		}

		internal void OpenArmySelectPlain()
		{
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, this.sceneArgs, false);
		}

		internal void OpenLoginBonus()
		{
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, this.sceneArgs, false);
		}

		internal void OpenMainStorySelectAfterFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, true);
		}

		internal void OpenSkinShipCardStatusAfterFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, this.sceneArgs, true);
		}

		internal void OpenSkinShipTransferPerfumeAlt()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, this.sceneArgs, false);
		}

		internal void OpenMainStorySelectNoWait()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, false);
		}

		internal void OpenMenuCardStorySelectPlain()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, this.sceneArgs, false);
		}

		internal void OpenLoginBonusQuick()
		{
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, this.sceneArgs, false);
		}

		internal void OpenSkinShipTransferPerfumeNow()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, this.sceneArgs, true);
		}

		internal void OpenSkinShipCardStatusQuick()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, this.sceneArgs, false);
		}

		internal void OpenMainStorySelectNow()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, true);
		}

		/// <summary>
		/// Together with OpenMainStorySelectAfterFade, OpenMainStorySelectNow and the other true
		/// MainStorySelect methods, this makes the same call.
		/// </summary>
		internal void OpenMainStorySelectFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, true);
		}

		internal void OpenMainMenuNow()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, this.sceneArgs, true);
		}

		internal void OpenSkinShipCardStatusDelayed()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, this.sceneArgs, true);
		}

		internal void OpenSkinShipTransferPerfumeDirect()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, this.sceneArgs, false);
		}

		internal void OpenSkinShipCardStatusDirect()
		{
			UnitySceneManager.LoadMenu(ScreenId.SkinShipCardStatus, this.sceneArgs, false);
		}

		internal void OpenStoryMenuSelectFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, this.sceneArgs, true);
		}

		internal void OpenMainStorySelectDelayed()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, true);
		}

		internal void OpenArmySelectQuick()
		{
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, this.sceneArgs, false);
		}

		internal void OpenMenuCardStorySelectAlt()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, this.sceneArgs, false);
		}

		internal void OpenMainMenuWithFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, this.sceneArgs, true);
		}

		internal void OpenArmySelectNoFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.ArmySelect, this.sceneArgs, false);
		}

		internal void OpenMainMenuAlt()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, this.sceneArgs, true);
		}

		internal void OpenLoginBonusFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, this.sceneArgs, true);
		}

		internal void OpenLoginBonusDelayed()
		{
			UnitySceneManager.LoadMenu(ScreenId.LoginBonus, this.sceneArgs, true);
		}

		internal void OpenPresentBoxAlt()
		{
			UnitySceneManager.LoadMenu(ScreenId.PresentBox, this.sceneArgs, false);
		}

		internal void OpenMainStorySelectDelayedAlt()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, true);
		}

		internal void OpenMainStorySelectWithFade()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, true);
		}

		internal void OpenMainStorySelectAlt()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainStorySelect, this.sceneArgs, false);
		}
	}

	private sealed partial class MenuSceneKeyNavigator
	{
		/// <summary>
		/// Passed unchanged to every load below, just as in MenuSceneNavigator; it must be assigned
		/// before any method runs.
		/// </summary>
		internal Dictionary<string, object> sceneArgs;

		internal void ShowKeyThenOpenFriendList()
		{
			// ShowKey runs before LoadMenu in every method here, so it happens before the screen
			// change is requested.
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.FriendListMenu, this.sceneArgs, false);
		}

		internal void ShowKeyThenOpenSkinShipEvolutionResult()
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.SkinShipEvolutionResult, this.sceneArgs, true);
		}

		internal void ShowKeyThenOpenMenuEmpty()
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.MenuEmpty, this.sceneArgs, false);
		}

		internal void ShowKeyThenOpenProfilePage()
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.ProfilePageMenu, this.sceneArgs, true);
		}

		internal void ShowKeyThenOpenCardStatus()
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.CardStatus, this.sceneArgs, false);
		}

		internal void ShowKeyThenOpenMenuMovie()
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.MenuMovie, this.sceneArgs, true);
		}

		internal void ShowKeyThenOpenCardSelectBase()
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.CardSelectBase, this.sceneArgs, false);
		}

		internal void ShowKeyThenOpenMainStoryVoice()
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.MainStoryVoiceMenu, this.sceneArgs, false);
		}

		internal void ShowKeyThenOpenSkinShipTransferPerfume()
		{
			CommonUI.ShowKey();
			// Unlike the MenuSceneNavigator methods for this screen, this one also calls ShowKey
			// first.
			UnitySceneManager.LoadMenu(ScreenId.SkinShipTransferPerfume, this.sceneArgs, true);
		}

		internal void ShowKeyThenOpenUnitEdit()
		{
			// Same pattern as the methods above: ShowKey, then UnitEdit with false.
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(ScreenId.UnitEdit, this.sceneArgs, false);
		}
	}
}
