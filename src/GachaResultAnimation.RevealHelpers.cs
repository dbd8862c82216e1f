public partial class GachaResultAnimation : BaseMenu {
    private sealed partial class GachaPlaybackIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        private sealed partial class RevealContext {
            /// <summary>
            /// Puts the owner in the NONE phase with the touch guard off and skipping allowed, then
            /// stops BGM with true, plays jingle 1 and SE 166 with true. Every Apply method in this
            /// class writes the guard and the owner flags before any sound call, so if a
            /// SoundManager call throws, the new state is already in place.
            /// </summary>
            internal void ApplyDefaultStopBgmTrue() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = true;
                SoundManager.StopBGM(true);
                SoundManager.PlayJingle(1u);
                // A new routine is built from the current Busho.CardRare and overwrites the
                // owner's playCoroutine. Nothing here stops or disposes the routine that was
                // stored before.
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(166u, true);
            }
            /// <summary>
            /// Sets the PLAYING phase with the guard on and skipping blocked, and goes through
            /// PauseMusic(false) rather than StopBGM. It differs from ApplyShowIecmOffSe169 only in
            /// using jingle 1 and its own SE id.
            /// </summary>
            internal void ApplyPlayingJingleStopOff() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.PauseMusic(false);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967281u, false);
            }
            /// <summary>
            /// Sets NONE with the guard on and no skipping, and calls PauseBgm(true).
            /// ApplyDefaultHideKjanOff keeps the same guard, phase and skip values but calls
            /// PauseBgm(false) and plays a different SE with true.
            /// </summary>
            internal void ApplyDefaultKjanOff() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.PauseBgm(true);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(150u, false);
            }
            /// <summary>
            /// Sets NONE with the guard off and no skipping, then StopBGM(false), jingle 1 and its
            /// SE with true. ApplyDefaultStopAcpfSe293 and ApplyDefaultStopBgmSe137 make the same
            /// calls and differ from this method only in the SE id.
            /// </summary>
            internal void ApplyDefaultStopBgmFalse() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopBGM(false);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967256u, true);
            }

            /// <summary>
            /// Does nothing. Enumerator, its Owner and Busho must hold usable references before any
            /// Apply method runs, because each one dereferences all three.
            /// </summary>
            public RevealContext() {
            }
            /// <summary>
            /// Sets PLAYING with the guard off and skipping allowed, then StopBGM(false) and jingle
            /// 0. ApplyPlayingStopBgmSe210 is identical apart from the SE id.
            /// </summary>
            internal void ApplyPlayingStopBgmFlagOn() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = true;
                SoundManager.StopBGM(false);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(60u, false);
            }
            /// <summary>
            /// Sets PLAYING with the guard off and no skipping. It is the only method here that
            /// calls PauseMusic with true.
            /// </summary>
            internal void ApplyPlayingIecmjOn() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.PauseMusic(true);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967276u, false);
            }
            /// <summary>
            /// Sets PLAYING with the guard on and no skipping, then StopMainBgm(true).
            /// ApplyPlayingAkjleeSe242 makes the same audio calls up to the SE but leaves the guard
            /// off.
            /// </summary>
            internal void ApplyPlayingAkjleeOn() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopMainBgm(true);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(131u, true);
            }
            /// <summary>
            /// No method in this class shows or hides anything; words in the names such as Hide or
            /// Show match no visibility change. This one sets NONE with the guard on and calls
            /// PauseBgm(false) followed by jingle 1.
            /// </summary>
            internal void ApplyDefaultHideKjanOff() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.PauseBgm(false);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967184u, true);
            }
            /// <summary>
            /// Sets PLAYING with the guard off and skipping blocked, then StopBGM(false), jingle 1
            /// and SE 160 with false.
            /// </summary>
            internal void ApplyPlayingStopBgmSe160() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopBGM(false);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(160u, false);
            }
            /// <summary>
            /// Sets PLAYING with both the guard on and skipping allowed, then PauseBgm(false) and
            /// jingle 0. ApplyPlayingKjanOffAcpfSe279 differs from it in guard, SE id and SE flag.
            /// </summary>
            internal void ApplyPlayingKjanOffSe9() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = true;
                SoundManager.PauseBgm(false);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(9u, true);
            }
            /// <summary>
            /// Same guard, phase, skip and PauseBgm(false) as ApplyDefaultHideKjanOff, but it uses
            /// jingle 0 and passes false to PlaySE.
            /// </summary>
            internal void ApplyDefaultHideKjanSe205() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.PauseBgm(false);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967205u, false);
            }
            /// <summary>
            /// Sets NONE with the guard on and skipping allowed, then calls PauseBgm(true) and
            /// jingle 0.
            /// </summary>
            internal void ApplyDefaultShowKjanAcpf() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = true;
                SoundManager.PauseBgm(true);
                SoundManager.PlayJingle(0u);
                // This variant stores the play routine as well. It still goes by the same card
                // rarity.
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(170u, true);
            }
            /// <summary>
            /// Sets NONE with the guard off and skipping allowed. It is the only method here that
            /// calls StopMainBgm with false.
            /// </summary>
            internal void ApplyDefaultAkjleeAcpf() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = true;
                SoundManager.StopMainBgm(false);
                SoundManager.PlayJingle(0u);
                // This variant also stores the play routine, with the touch guard off and
                // skipping allowed.
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(135u, true);
            }
            /// <summary>
            /// Matches ApplyPlayingStopBgmFlagOn call for call, except for the SE id.
            /// </summary>
            internal void ApplyPlayingStopBgmSe210() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = true;
                SoundManager.StopBGM(false);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967210u, false);
            }
            /// <summary>
            /// Sets PLAYING with the guard off and no skipping, then StopMainBgm(true). It differs
            /// from ApplyPlayingAkjleeSe242 in using jingle 1 and its SE id.
            /// </summary>
            internal void ApplyPlayingAkjleeAcpfSe143() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopMainBgm(true);
                SoundManager.PlayJingle(1u);
                // The phase is PLAYING and the stored routine is the play routine; phase and
                // routine kind are set independently.
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967143u, false);
            }
            /// <summary>
            /// One of three NONE setups with the guard off, StopBGM(false), jingle 1 and
            /// PlaySE(true) that differ only in the SE id.
            /// </summary>
            internal void ApplyDefaultStopAcpfSe293() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopBGM(false);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967293u, true);
            }
            /// <summary>
            /// Despite sharing name parts with ApplyHideStopBgmSe121, this sets PLAYING rather than
            /// NONE and calls StopBGM(true) instead of false.
            /// </summary>
            internal void ApplyHideStopBgmAcpfSe193() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopBGM(true);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967193u, true);
            }
            /// <summary>
            /// Sets PLAYING with the guard off and no skipping, then StopBGM(true) and jingle 0,
            /// with false passed to PlaySE.
            /// </summary>
            internal void ApplyPlayingStopBgmAcpfSe173() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopBGM(true);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967173u, false);
            }
            /// <summary>
            /// Has the same calls as ApplyDefaultStopBgmFalse and ApplyDefaultStopAcpfSe293; only
            /// the SE id differs.
            /// </summary>
            internal void ApplyDefaultStopBgmSe137() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopBGM(false);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967137u, true);
            }
            /// <summary>
            /// Sets PLAYING with the guard off and skipping allowed, then PauseBgm(false) and
            /// jingle 0.
            /// </summary>
            internal void ApplyPlayingKjanOffAcpfSe279() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = true;
                SoundManager.PauseBgm(false);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967279u, false);
            }
            /// <summary>
            /// Sets NONE with the guard off and skipping allowed, then PauseBgm(true) and jingle 1.
            /// </summary>
            internal void ApplyDefaultKjanOnSe101() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = true;
                SoundManager.PauseBgm(true);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(101u, true);
            }
            /// <summary>
            /// Keeps the StopBGM(false), jingle 1 and PlaySE(true) pattern of
            /// ApplyDefaultStopBgmFalse but turns the guard on.
            /// </summary>
            internal void ApplyHideStopBgmSe121() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.NONE;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopBGM(false);
                SoundManager.PlayJingle(1u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967121u, true);
            }
            /// <summary>
            /// Sets PLAYING with the guard on and no skipping, then PauseMusic(false) and jingle 0.
            /// </summary>
            internal void ApplyShowIecmOffSe169() {
                ScreenManager.TouchGuardEnabled = true;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.PauseMusic(false);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967169u, false);
            }
            /// <summary>
            /// Sets PLAYING with the guard off and no skipping, then StopMainBgm(true) and jingle
            /// 0, with false passed to PlaySE.
            /// </summary>
            internal void ApplyPlayingAkjleeSe242() {
                ScreenManager.TouchGuardEnabled = false;
                this.Enumerator.Owner.playbackState = GachaResultAnimation.AnimationPhase.PLAYING;
                this.Enumerator.Owner.canSkip = false;
                SoundManager.StopMainBgm(true);
                SoundManager.PlayJingle(0u);
                this.Enumerator.Owner.playCoroutine = this.Enumerator.Owner.CreatePlayRoutine(this.Busho.CardRare);
                SoundManager.PlaySE(4294967242u, false);
            }
        }
    }

    /// <summary>
    /// A one-step enumerator. On its first MoveNext it points the owner's stand, blur, name and
    /// crest images at the entries picked by Index and BushoId, and then it ends.
    /// </summary>
    private sealed class MultiRoutineState : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// Used as an index into kamonSprites, blurTextures and kamonBlurSprites. If it is out of
        /// range for any of them, MoveNext throws part way through, and the images already set stay
        /// changed.
        /// </summary>
        internal int Index;

        /// <summary>
        /// Formatted with defaultSuffix to build both crest sprite names that are looked up in the
        /// atlas.
        /// </summary>
        internal uint BushoId;

        internal GachaResultAnimation Owner;

        internal object CurrentValue;

        internal bool Done;

        /// <summary>
        /// 0 means the body has not run yet; MoveNext sets it to -1 before doing any work.
        /// </summary>
        internal int State;
        public bool MoveNext() {
            // Traced: with State 0, num is 0 and the body runs. On the next call State is -1, num
            // becomes 4294967295, and only the empty branch is taken.
            uint num = (uint)this.State;
            this.State = -1;
            if (num == 0u) {
                SpriteExtensions.SetSprite(this.Owner.m_BushoStandMaskImg, this.Owner.kamonSprites[this.Index], false);
                SpriteExtensions.SetSprite(this.Owner.m_BushoStandImge, this.Owner.kamonSprites[this.Index], false);
                // The explicit cast throws if the element is not a Texture. The same texture goes
                // to all three blur raw images.
                this.Owner.m_BushoStandBlurRawImg1.texture = (UnityEngine.Texture)this.Owner.blurTextures[this.Index];
                this.Owner.m_BushoStandBlurRawImg2.texture = (UnityEngine.Texture)this.Owner.blurTextures[this.Index];
                this.Owner.m_BushoStandBlurRawImg3.texture = (UnityEngine.Texture)this.Owner.blurTextures[this.Index];
                // The name image gets the kamonBlurSprites entry at the same Index used for the
                // stand sprites.
                SpriteExtensions.SetSprite(this.Owner.m_BushoNameImg, this.Owner.kamonBlurSprites[this.Index], false);
                // The sprite name is BushoId formatted with defaultSuffix and then placed into
                // kamonFormat. Whatever GetSprite returns is passed to SetSprite as is.
                SpriteExtensions.SetSprite(this.Owner.m_BushoCrestImg, this.Owner.m_GachaCrestAtlas.GetSprite(string.Format(GachaResultAnimation.kamonFormat, this.BushoId.ToString(GachaResultAnimation.defaultSuffix))), false);
                // Builds the same id string again but places it into kamonBlurFormat for the
                // blurred crest.
                SpriteExtensions.SetSprite(this.Owner.m_BushoCrestBlurImg, this.Owner.m_GachaCrestAtlas.GetSprite(string.Format(GachaResultAnimation.kamonBlurFormat, this.BushoId.ToString(GachaResultAnimation.defaultSuffix))), false);
            } else {
            }
            // Returns false even on the call that did the work, so whatever drives it sees the
            // sequence end after one step. CurrentValue is not set here.
            return false;
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset() {
            // Replaying is not supported; build a new instance and set its fields instead.
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Both Current implementations read CurrentValue, so generic and non-generic callers see
        /// the same object.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return this.CurrentValue;
            }
        }
        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return this.CurrentValue;
            }
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose() {
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public MultiRoutineState() {
        }
    }

    private sealed partial class AnimationSequence : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        internal int Index;

        internal CardData Busho;

        /// <summary>
        /// Holds a list of ints; none of the members in this class read it.
        /// </summary>
        internal System.Collections.Generic.List<int> Indices;

        internal string BoolParameter;

        internal bool Enabled;

        internal GachaResultAnimation Owner;

        /// <summary>
        /// This field has the same name as the interface properties, and both explicit Current
        /// implementations return it.
        /// </summary>
        internal object Current;

        internal bool Disposed;

        internal int State;

        /// <summary>
        /// CallbackHolder has no members, so this field carries no data of its own.
        /// </summary>
        private GachaResultAnimation.AnimationSequence.CallbackHolder Callbacks;

        private sealed class CallbackHolder {
        }

        /// <summary>
        /// Ends at once: sets State to -1 and returns false without reading any other field, so
        /// iterating this sequence yields nothing.
        /// </summary>
        public bool MoveNext() {
            this.State = -1;
            return false;
        }

        public void Dispose() {
            // Leaves the same State as MoveNext does, so a MoveNext call after Dispose also
            // returns false.
            this.Disposed = true;
            this.State = -1;
        }

        public void Reset() {
            throw new System.NotSupportedException();
        }

        object System.Collections.Generic.IEnumerator<object>.Current {
            get {
                return this.Current;
            }
        }

        /// <summary>
        /// Static, so one delegate is shared by every AnimationSequence; it stays null until
        /// something assigns it.
        /// </summary>
        private static System.Comparison<int> IndexComparison;
        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return this.Current;
            }
        }
    }
}
