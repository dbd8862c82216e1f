/*
 * Tracks an owner, a current item, a disposing flag and a state index, and can switch on the
 * owner's tap button object.
 */
using System; 
using System.Collections; 
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI; 
public partial class BattleCutInHeal : BattleCutInBase
{
	private sealed partial class CloseTextAreaSequence
	{
		internal BattleCutInHeal Owner;

		internal object CurrentItem;

		internal bool IsDisposing;

		internal int StateIndex;

		public void Dispose13()
		{
			this.IsDisposing = true;
			// Reset14 sets the same -1 index, so only IsDisposing tells a disposed instance from a
			// reset one.
			this.StateIndex = -1;
		}

		private object GetCurrent()
		{
			return this.CurrentItem;
		}

		public void Reset14()
		{
			this.IsDisposing = false;
			this.StateIndex = -1;
		}

		internal void ShowTapButton2()
		{
			((Component)this.Owner.m_TapButton).gameObject.SetActive(true);
		}

		/// <summary>
		/// Same effect as ShowTapButton2: both activate the owner's m_TapButton game object.
		/// </summary>
		internal void ShowTapButtonLater()
		{
			((Component)this.Owner.m_TapButton).gameObject.SetActive(true);
		}
	}

}
