/*
 * Plays the reveal of the first gacha result as a hand-written coroutine, with State holding the
 * next step. It looks up the first card, plays its voice at rarity 5, sets the rarity animator
 * flag and rare icons, and may wait on a routine for the character's UnionId. It then fades in and
 * yields each frame until IsStateDone reports the result state, then sets playback to END.
 * RevealContext carries the card into the fade-in callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class GachaPlaybackIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal GachaResultAnimation Owner;

		internal string AnimatorKey;

		internal CharaRecord Animation;

		internal object current;

		internal bool Disposed;

		internal int State;

		private GachaResultAnimation.GachaPlaybackIterator.RevealContext context;

		object IEnumerator.Current
		{
			get
			{
				return this.current;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// With State at -1, the next MoveNext falls to the default case and returns false.
			this.Disposed = true;
			this.State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			// A finished iterator cannot be rewound; a new one is needed to replay.
			throw new NotSupportedException();
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is cleared before work so an exception ends the iterator; each later step is
			// stored only while not disposed.
			this.State = -1;
			switch (num)
			{
			case 0u:
				// An empty id list ends playback at once, leaving the animator untouched.
				if (this.Owner.gachaIds.Count == 0)
				{
					return false;
				}
				this.context = new GachaResultAnimation.GachaPlaybackIterator.RevealContext
				{
					Enumerator = this
				};
				this.Owner.currentStateHash = 0;
				// Only the first id is revealed here.
				this.context.Busho = MasterDataTable<CardData>.GetRecord(this.Owner.gachaIds[0].ToString());
				if (this.context.Busho == null)
				{
					return false;
				}
				if (this.context.Busho.CardRare == 5)
				{
					this.Owner.ShowBushoVoice(this.context.Busho);
				}
				this.current = null;
				if (!this.Disposed)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				this.AnimatorKey = this.Owner.GetRarityKey(this.context.Busho.CardRare);
				this.Owner.m_GachaResultAnimator.SetBool(this.AnimatorKey, true);
				for (int i = 0; i < this.Owner.m_RareIcons.Length; i++)
				{
					// Rarity 3 shows icons 0 to 2, since 3 - 1 >= i, and hides the rest.
					this.Owner.m_RareIcons[i].SetActive(this.context.Busho.CardRare - 1 >= i);
				}
				this.Animation = MasterDataTable<CharaRecord>.GetRecord(this.context.Busho.CharaId.ToString());
				if (this.Animation != null)
				{
					// The caller waits on this routine before the fade-in; with no character
					// record the fade-in starts in this same step.
					this.current = this.Owner.CreateMultiRoutine(0, this.Animation.UnionId);
					if (!this.Disposed)
					{
						this.State = 2;
					}
					return true;
				}
				return this.StartFadeIn();
			case 2u:
				return this.StartFadeIn();
			case 3u:
				this.Owner.isReady = false;
				// Points polling at the result state, with isReady cleared so step 4 waits for it.
				this.Owner.currentStateHash = GachaResultAnimation.resultHash;
				return this.PollResultState();
			case 4u:
				if (!this.Owner.isReady)
				{
					// Yields null and re-enters step 4 each frame until the check succeeds.
					return this.PollResultState();
				}
				this.Owner.playbackState = GachaResultAnimation.AnimationPhase.END;
				return false;
			default:
				return false;
			}
		}

		private bool StartFadeIn()
		{
			this.Owner.m_GachaResultAnimator.enabled = true;
			this.current = ScreenManager.FadeIn(new Action(this.context.PlayRevealBgmStopSeJ));
			if (!this.Disposed)
			{
				this.State = 3;
			}
			return true;
		}

		private bool PollResultState()
		{
			if (this.Owner.IsStateDone(this.Owner.currentStateHash, 0))
			{
				this.Owner.isReady = true;
			}
			this.current = null;
			if (!this.Disposed)
			{
				this.State = 4;
			}
			return true;
		}

		[DebuggerHidden]
		public GachaPlaybackIterator()
		{
		}

		private sealed partial class RevealContext
		{
			internal CardData Busho;

			internal GachaResultAnimation.GachaPlaybackIterator Enumerator;

			/// <summary>
			/// Passed to ScreenManager.FadeIn as its callback.
			/// </summary>
			internal void PlayRevealBgmStopSeJ()
			{
				ScreenManager.TouchGuardEnabled = false;
				this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
				this.Enumerator.Owner.canSkip = true;
				SoundManager.StopBGM(false);
				SoundManager.PlayJingle(1u);
				this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
				SoundManager.PlaySE(1009u, false);
			}
		}
	}
}
