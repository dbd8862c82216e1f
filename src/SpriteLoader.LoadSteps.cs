/*
 * Runs sprite loads as resumable step methods on a nested class, with the shared NextStep field
 * choosing what each call does. On a call with NextStep 0, a step method creates a fresh
 * LoadCallbackHolder, parses a numeric id out of BaseName, packs it into AssetKey and starts
 * SpriteLoader.LoadSprite on SpriteLoader.CoroutineRunner with a handler chosen for that step. On
 * the resumed call (NextStep 1) it reads Context.LoadedSprite and, if that is null, starts one
 * fallback load with another lookup key and packed key, reporting to Context.Callback. Every step
 * method and every stop, clear or dispose helper sets NextStep to -1, so a step that is not
 * re-armed falls into its default branch. IsStopped, set by the stop helpers and Dispose, keeps a
 * step from arming its next state after it starts a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class AssetLoadEnumerator6 {
        
        /// <summary>
        /// Unlike most step methods here, this one returns false while a load is pending and true
        /// once it has finished. The state is read and NextStep is then reset to -1, so the step
        /// stays alive only through a branch that assigns NextStep again.
        /// </summary>
        public bool LoadSkinshipTitleStep() {
            // Casting to uint turns -1 into 4294967295, which matches no case and lands in
            // default; any other negative value does the same, so only 0, 1 and 2 reach a named
            // case.
            uint a = (uint)NextStep;
            NextStep = -1;
            switch (a) {
                case 0:
                    Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    Context.Callback = OnLoaded;
                    AssetKey = 0;
                    // With + 0 the substring starts at the marker's own position, so the marker's
                    // characters are part of the text given to uint.Parse. That call throws
                    // FormatException unless the whole remainder is an unsigned integer. If the
                    // marker is absent, LastIndexOf returns -1 and Substring(-1) throws
                    // ArgumentOutOfRangeException before any load starts.
                    ParsedId = uint.Parse(BaseName.Substring(BaseName.LastIndexOf("skinship_evolution_confirm_popup_title") + 0));
                    // This replaces the 0 set just above; the key passed to LoadSprite is built by
                    // PackHeader from the two constants, ParsedId and the two small values.
                    AssetKey = AssetHandle.PackHeader(33, 91, ParsedId, 4, 8);
                    // The lookup key is a fixed prefix followed by the whole BaseName, not only
                    // the parsed digits.
                    LookupKey = "ミュート" + BaseName;
                    // Cleared before the load starts, so the check on resume sees only what this
                    // load leaves in the holder.
                    Context.LoadedSprite = null;
                    // The first load reports to the holder's SpriteLoadHandler15, while the
                    // fallback below reports to Context.Callback, which was set to OnLoaded. The
                    // started coroutine is stored in CoroutineHandle, which the ReadHandle methods
                    // return.
                    CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(Context.SpriteLoadHandler15)));
                    // If a stop helper or Dispose has set IsStopped, NextStep stays at -1 and the
                    // next call ends in default instead of resuming.
                    if (!IsStopped) {
                        NextStep = 1;
                    }
                    return false;
                // Resuming: break out of the switch and inspect the result of the first load.
                case 1:
                    break;
                // State 2 ends the step; this method itself only ever sets 1 and 4.
                case 2:
                    NextStep = -1;
                    return true;
                default:
                    return true;
            }
            // A null sprite after the first load starts a single fallback load; there is no retry
            // after it.
            if (Context.LoadedSprite == null) {
                LookupKey = "description";
                AssetKey = AssetHandle.PackHeader(89u, 41u, ParsedId, 5u, 5u);
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.Callback));
                if (!IsStopped) {
                    // No case handles 4, so the call after the fallback reaches default and
                    // returns true, which ends the step.
                    NextStep = 4;
                }
                return false;
            }
            // The first load left a sprite, so no fallback is needed.
            NextStep = -1;
            return true;
        }
        
        /// <summary>
        /// Has the same two-load shape as LoadSkinshipTitleStep, but returns true while a load is
        /// pending and false once done. Its first key comes from PackHeader and its fallback key
        /// from PackKey.
        /// </summary>
        public bool LoadUserCardStep() {
            uint a = (uint)NextStep;
            NextStep = -1;
            switch (a) {
                case 0:
                    Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    Context.Callback = OnLoaded;
                    AssetKey = 0;
                    // For example, a BaseName of card_000123 has its last 000 at index 5, so the
                    // substring is 000123 and ParsedId becomes 123; with card_0000123 the last
                    // match is at index 6 and the result is again 123.
                    ParsedId = uint.Parse(BaseName.Substring(BaseName.LastIndexOf("000") + 0));
                    AssetKey = AssetHandle.PackHeader(26u, 4294967185u, ParsedId, 2u, 2u);
                    LookupKey = "userCardID" + BaseName;
                    Context.LoadedSprite = null;
                    // The first result goes to SpriteLoadHandler01.
                    CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(Context.SpriteLoadHandler01)));
                    if (!IsStopped) {
                        NextStep = 1;
                    }
                    // true here means this step still has a load running.
                    return true;
                case 1:
                    break;
                case 2:
                    NextStep = -1;
                    return false;
                default:
                    return false;
            }
            // The fallback lookup key is a fixed string without BaseName, and its key is packed
            // with PackKey rather than PackHeader.
            if (Context.LoadedSprite == null) {
                LookupKey = "battle_num";
                AssetKey = AssetHandle.PackKey(18u, 53u, ParsedId, 4u, 4u);
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.Callback));
                if (!IsStopped) {
                    // State 2 sends the next call to case 2, which resets NextStep to -1 and
                    // returns false.
                    NextStep = 2;
                }
                return true;
            }
            NextStep = -1;
            return false;
        }
        
        /// <summary>
        /// Returns whatever the latest step stored in CoroutineHandle, as object. Every step method
        /// writes that one field, so the value reflects the most recent load started by any of
        /// them.
        /// </summary>
        private object ReadHandle1() {
            return CoroutineHandle;
        }
        
        /// <summary>
        /// Back-menu step, returning true while a load is pending. AssetKey starts at 1 here
        /// instead of 0, but the packed key replaces it before it is used.
        /// </summary>
        public bool LoadBackMenuStep() {
            uint a = (uint)NextStep;
            NextStep = -1;
            switch (a) {
                case 0:
                    Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    Context.Callback = OnLoaded;
                    AssetKey = 1;
                    // As in the other + 0 steps, the parsed text begins with the marker's own
                    // characters.
                    ParsedId = uint.Parse(BaseName.Substring(BaseName.LastIndexOf("silver") + 0));
                    AssetKey = AssetHandle.PackHeader(4294967291u, 118u, ParsedId, 7u, 1u);
                    LookupKey = "back_menu" + BaseName;
                    Context.LoadedSprite = null;
                    // The first result goes to SpriteLoadHandler02.
                    CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(Context.SpriteLoadHandler02)));
                    if (!IsStopped) {
                        NextStep = 1;
                    }
                    return true;
                case 1:
                    break;
                case 2:
                    NextStep = -1;
                    return false;
                default:
                    return false;
            }
            // The fallback uses a fixed lookup key with no BaseName and a key built by PackKey.
            if (Context.LoadedSprite == null) {
                LookupKey = "イベントストーリー";
                AssetKey = AssetHandle.PackKey(4u, 53u, ParsedId, 8u, 4u);
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.Callback));
                if (!IsStopped) {
                    // No case handles 8, so the next call falls to default and returns false.
                    NextStep = 8;
                }
                return true;
            }
            NextStep = -1;
            return false;
        }
        
        /// <summary>
        /// Marks the enumerator stopped and parks NextStep at -1. Every step method then returns
        /// from default until NextStep is set back to 0.
        /// </summary>
        public void SetStopped1() {
            this.IsStopped = true;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Same two-load shape, returning true while a load is pending. Both the first key and the
        /// fallback key come from PackKey.
        /// </summary>
        public bool LoadElnotecToituAwbStep() {
            uint a = (uint) this.NextStep;
            this.NextStep = -1;
            switch (a)
            {
                case 0U:
                    this.Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    this.Context.Callback = this.OnLoaded;
                    this.AssetKey = 0UL;
                    // + 0 keeps the marker's characters at the start of the text given to
                    // uint.Parse.
                    this.ParsedId = uint.Parse(this.BaseName.Substring(this.BaseName.LastIndexOf("mstCardId") + 0));
                    this.AssetKey = AssetHandle.PackKey(4294967188U, 4294967205U, this.ParsedId, 4U, 4U);
                    this.LookupKey = "ElnotecToitu.awb" + this.BaseName;
                    this.Context.LoadedSprite = null;
                    // The first result goes to SpriteLoadHandler13.
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.SpriteLoadHandler13)));
                    if (!this.IsStopped)
                        this.NextStep = 1;
                    return true;
                case 1U:
                    break;
                case 2U:
                    this.NextStep = -1;
                    return false;
                default:
                    return false;
            }
            if (this.Context.LoadedSprite == null)
            {
                // The fallback lookup key is a fixed string and does not include BaseName.
                this.LookupKey = "skinshipPoint3";
                this.AssetKey = AssetHandle.PackKey(107U, 44U, this.ParsedId, 7U, 8U);
                this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, this.Context.Callback));
                if (!this.IsStopped)
                    this.NextStep = 4;
                return true;
            }
            this.NextStep = -1;
            return false;
        }
        
        /// <summary>
        /// Has the same effect as SetStopped1.
        /// </summary>
        public void SetStopped2() {
            this.IsStopped = true;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Clears IsStopped so later step calls may arm their next state again. It also parks
        /// NextStep at -1, so a step runs again only after NextStep is set back to 0.
        /// </summary>
        public void ClearStopped1() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Has the same effect as ClearStopped1.
        /// </summary>
        public void ClearStopped2() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Has the same effect as SetStopped1.
        /// </summary>
        public void SetStopped3() {
            this.IsStopped = true;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Like ReadHandle1; every ReadHandle method reads the same CoroutineHandle field.
        /// </summary>
        private object ReadHandle2() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle3() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle4() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle5() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle6() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle7() {
            return this.CoroutineHandle;
        }
        
        /// <summary>
        /// Always throws NotSupportedException, so the step state cannot be rewound through this
        /// method; each ResetNotSupported method behaves the same way.
        /// </summary>
        public void ResetNotSupported1() {
            throw new NotSupportedException();
        }
        
        public void ResetNotSupported2() {
            throw new NotSupportedException();
        }
        
        private object ReadHandle8() {
            return this.CoroutineHandle;
        }
        
        /// <summary>
        /// Has the same effect as SetStopped1.
        /// </summary>
        public void SetStopped4() {
            this.IsStopped = true;
            this.NextStep = -1;
        }
        
        private object ReadHandle9() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle10() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle11() {
            return this.CoroutineHandle;
        }
        
        /// <summary>
        /// Has the same effect as ClearStopped1.
        /// </summary>
        public void ClearStopped3() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        public void ResetNotSupported3() {
            throw new NotSupportedException();
        }
        
        public void ClearStopped4() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        private object ReadHandle12() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle13() {
            return this.CoroutineHandle;
        }
        
        public void ClearStopped5() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        public void ResetNotSupported4() {
            throw new NotSupportedException();
        }
        
        private object ReadHandle14() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle15() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle16() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle17() {
            return this.CoroutineHandle;
        }
        
        public void SetStopped5() {
            this.IsStopped = true;
            this.NextStep = -1;
        }
        
        public void ResetNotSupported5() {
            throw new NotSupportedException();
        }
        
        public void ResetNotSupported6() {
            throw new NotSupportedException();
        }
        
        public void ResetNotSupported7() {
            throw new NotSupportedException();
        }
        
        private object ReadHandle18() {
            return this.CoroutineHandle;
        }
        
        public void ClearStopped6() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Troop-select step, returning true while a load is pending. Its first key comes from
        /// PackKey and its fallback key from PackHeader.
        /// </summary>
        public bool LoadTroopSelectStep() {
            uint a = (uint) this.NextStep;
            this.NextStep = -1;
            switch (a)
            {
                case 0U:
                    this.Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    this.Context.Callback = this.OnLoaded;
                    this.AssetKey = 0UL;
                    // With + 1, a missing marker makes LastIndexOf return -1, so Substring(0)
                    // hands the whole BaseName to uint.Parse. A marker found at index i starts the
                    // text at i + 1, which leaves the rest of the marker in it.
                    this.ParsedId = uint.Parse(this.BaseName.Substring(this.BaseName.LastIndexOf("wait") + 1));
                    this.AssetKey = AssetHandle.PackKey(4294967248U, 59U, this.ParsedId, 0U, 5U);
                    this.LookupKey = "battlemenu_troopselect_missiondetails" + this.BaseName;
                    this.Context.LoadedSprite = null;
                    // The first result goes to SpriteLoadHandler18.
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.SpriteLoadHandler18)));
                    if (!this.IsStopped)
                        this.NextStep = 1;
                    return true;
                case 1U:
                    break;
                case 2U:
                    this.NextStep = -1;
                    return false;
                default:
                    return false;
            }
            if (this.Context.LoadedSprite == null)
            {
                this.LookupKey = "open_menu";
                this.AssetKey = AssetHandle.PackHeader(4294967233U, 4294967234U, this.ParsedId, 5U, 6U);
                this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, this.Context.Callback));
                // No case handles 5, so the call after the fallback returns false from default.
                if (!this.IsStopped)
                    this.NextStep = 5;
                return true;
            }
            this.NextStep = -1;
            return false;
        }
        
        public void ResetNotSupported8() {
            throw new NotSupportedException();
        }
        
        public void ResetNotSupported9() {
            throw new NotSupportedException();
        }
        
        public void ResetNotSupported10() {
            throw new NotSupportedException();
        }
        
        public void ClearStopped7() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        public void ResetNotSupported11() {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Card-status step, returning true while a load is pending. Like LoadBackMenuStep, it
        /// starts AssetKey at 1 before the packed key replaces it.
        /// </summary>
        public bool LoadCardStatusStep() {
            uint a = (uint) this.NextStep;
            this.NextStep = -1;
            switch (a)
            {
                case 0U:
                    this.Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    this.Context.Callback = this.OnLoaded;
                    this.AssetKey = 1UL;
                    this.ParsedId = uint.Parse(this.BaseName.Substring(this.BaseName.LastIndexOf("0.00") + 0));
                    this.AssetKey = AssetHandle.PackKey(4294967281U, 4294967278U, this.ParsedId, 8U, 0U);
                    this.LookupKey = "cardStatus" + this.BaseName;
                    this.Context.LoadedSprite = null;
                    // The first result goes to SpriteLoadHandler03, the same handler that
                    // LoadBattleHelpStep uses.
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.SpriteLoadHandler03)));
                    if (!this.IsStopped)
                        this.NextStep = 1;
                    return true;
                case 1U:
                    break;
                case 2U:
                    this.NextStep = -1;
                    return false;
                default:
                    return false;
            }
            if (this.Context.LoadedSprite == null)
            {
                this.LookupKey = "masterVersion";
                this.AssetKey = AssetHandle.PackHeader(62U, 17U, this.ParsedId, 7U, 2U);
                this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, this.Context.Callback));
                // No case handles 8, so the next call ends in default and returns false.
                if (!this.IsStopped)
                    this.NextStep = 8;
                return true;
            }
            this.NextStep = -1;
            return false;
        }
        
        public void ResetNotSupported12() {
            throw new NotSupportedException();
        }
        
        public void ResetNotSupported13() {
            throw new NotSupportedException();
        }
        
        public void ClearStopped8() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        public void ResetNotSupported14() {
            throw new NotSupportedException();
        }
        
        private object ReadHandle19() {
            return this.CoroutineHandle;
        }
        
        /// <summary>
        /// Special-skill step, returning true while a load is pending. Both keys are built with
        /// PackKey.
        /// </summary>
        public bool LoadSpecialSkillStep() {
            uint a = (uint) this.NextStep;
            this.NextStep = -1;
            switch (a)
            {
                case 0U:
                    this.Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    this.Context.Callback = this.OnLoaded;
                    this.AssetKey = 0UL;
                    // + 1 drops the marker's first character; if the marker is missing, the whole
                    // BaseName is parsed.
                    this.ParsedId = uint.Parse(this.BaseName.Substring(this.BaseName.LastIndexOf("blue") + 1));
                    this.AssetKey = AssetHandle.PackKey(96U, 94U, this.ParsedId, 4U, 0U);
                    this.LookupKey = "specialSkillInfo" + this.BaseName;
                    this.Context.LoadedSprite = null;
                    // The first result goes to SpriteLoadHandler10.
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.SpriteLoadHandler10)));
                    if (!this.IsStopped)
                        this.NextStep = 1;
                    return true;
                case 1U:
                    break;
                case 2U:
                    this.NextStep = -1;
                    return false;
                default:
                    return false;
            }
            if (this.Context.LoadedSprite == null)
            {
                this.LookupKey = "mstMainStoryID";
                this.AssetKey = AssetHandle.PackKey(4294967214U, 2U, this.ParsedId, 4U, 1U);
                this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, this.Context.Callback));
                // No case handles 4, so the next call returns false from default.
                if (!this.IsStopped)
                    this.NextStep = 4;
                return true;
            }
            this.NextStep = -1;
            return false;
        }
        
        /// <summary>
        /// Has the same effect as SetStopped1.
        /// </summary>
        public void SetStopped6() {
            this.IsStopped = true;
            this.NextStep = -1;
        }
        
        private object ReadHandle20() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle21() {
            return this.CoroutineHandle;
        }
        
        /// <summary>
        /// Has the same effect as ClearStopped1.
        /// </summary>
        public void ClearStopped9() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        public void ClearStopped10() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        public void ResetNotSupported15() {
            throw new NotSupportedException();
        }
        
        public void ClearStopped11() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Battle-help step. Like LoadSkinshipTitleStep, it returns false while a load is pending
        /// and true when finished.
        /// </summary>
        public bool LoadBattleHelpStep() {
            uint a = (uint) this.NextStep;
            this.NextStep = -1;
            switch (a)
            {
                case 0U:
                    this.Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    this.Context.Callback = this.OnLoaded;
                    this.AssetKey = 0UL;
                    // + 1 skips the marker's first character, or parses the whole BaseName when
                    // the marker is missing.
                    this.ParsedId = uint.Parse(this.BaseName.Substring(this.BaseName.LastIndexOf("main_color") + 1));
                    this.AssetKey = AssetHandle.PackKey(4294967271U, 84U, this.ParsedId, 8U, 5U);
                    this.LookupKey = "PopupBattleHelpSelect" + this.BaseName;
                    this.Context.LoadedSprite = null;
                    // Shares SpriteLoadHandler03 with LoadCardStatusStep.
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.SpriteLoadHandler03)));
                    if (!this.IsStopped)
                        this.NextStep = 1;
                    return false;
                case 1U:
                    break;
                case 2U:
                    this.NextStep = -1;
                    return true;
                default:
                    return true;
            }
            if (this.Context.LoadedSprite == null)
            {
                this.LookupKey = "set_title";
                this.AssetKey = AssetHandle.PackHeader(4294967283U, 4294967195U, this.ParsedId, 0U, 8U);
                this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, this.Context.Callback));
                // State 2 sends the next call to case 2, which parks NextStep at -1 and returns
                // true.
                if (!this.IsStopped)
                    this.NextStep = 2;
                return false;
            }
            this.NextStep = -1;
            return true;
        }
        
        private object ReadHandle22() {
            return this.CoroutineHandle;
        }
        
        public void ClearStopped12() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Correlation-diagram step, returning true while a load is pending. Its first key comes
        /// from PackKey and its fallback key from PackHeader.
        /// </summary>
        public bool LoadCorrelationDiagramStep() {
            uint a = (uint) this.NextStep;
            this.NextStep = -1;
            switch (a)
            {
                case 0U:
                    this.Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    this.Context.Callback = this.OnLoaded;
                    this.AssetKey = 1UL;
                    // As in the other + 1 steps, a missing marker gives Substring(0), so the whole
                    // BaseName is parsed.
                    this.ParsedId = uint.Parse(this.BaseName.Substring(this.BaseName.LastIndexOf("this path is unavailable.check CPKFileNeme : \n") + 1));
                    this.AssetKey = AssetHandle.PackKey(4294967252U, 4294967250U, this.ParsedId, 1U, 0U);
                    this.LookupKey = "option_menu_button_correlationDiagram" + this.BaseName;
                    this.Context.LoadedSprite = null;
                    // The first result goes to SpriteLoadHandler05.
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.SpriteLoadHandler05)));
                    if (!this.IsStopped)
                        this.NextStep = 1;
                    return true;
                case 1U:
                    break;
                case 2U:
                    this.NextStep = -1;
                    return false;
                default:
                    return false;
            }
            if (this.Context.LoadedSprite == null)
            {
                this.LookupKey = "ElnotecToitu.acb";
                this.AssetKey = AssetHandle.PackHeader(3U, 4294967200U, this.ParsedId, 3U, 7U);
                this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, this.Context.Callback));
                // No case handles 5, so the next call returns false from default.
                if (!this.IsStopped)
                    this.NextStep = 5;
                return true;
            }
            this.NextStep = -1;
            return false;
        }
        
        public void ClearStopped13() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        public void ResetNotSupported16() {
            throw new NotSupportedException();
        }
        
        private object ReadHandle23() {
            return this.CoroutineHandle;
        }
        
        public void ClearStopped14() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        private object ReadHandle24() {
            return this.CoroutineHandle;
        }
        
        private object ReadHandle25() {
            return this.CoroutineHandle;
        }
        
        /// <summary>
        /// Marks the enumerator stopped and parks NextStep at -1, the same as the SetStopped
        /// helpers. It does not call StopCoroutine on CoroutineHandle, so a load that has already
        /// started keeps running on CoroutineRunner.
        /// </summary>
        [DebuggerHiddenAttribute]
        public void Dispose() {
            this.IsStopped = true;
            this.NextStep = -1;
        }
        
        private object ReadHandle26() {
            return this.CoroutineHandle;
        }
        
        public void SetStopped7() {
            this.IsStopped = true;
            this.NextStep = -1;
        }
        
        /// <summary>
        /// Has the same effect as ClearStopped1.
        /// </summary>
        public void ClearStopped15() {
            this.IsStopped = false;
            this.NextStep = -1;
        }
        
        public void ResetNotSupported17() {
            throw new NotSupportedException();
        }
        
        public void ResetNotSupported18() {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Battle-text step, returning true while a load is pending. Its first key comes from
        /// PackKey and its fallback key from PackHeader.
        /// </summary>
        public bool LoadBattleTextStep() {
            uint a = (uint) this.NextStep;
            this.NextStep = -1;
            switch (a)
            {
                case 0U:
                    this.Context = new SpriteLoader.AssetLoadEnumerator6.LoadCallbackHolder();
                    this.Context.Callback = this.OnLoaded;
                    this.AssetKey = 0UL;
                    // + 1 drops the marker's first character, or parses the whole BaseName when
                    // the marker is missing.
                    this.ParsedId = uint.Parse(this.BaseName.Substring(this.BaseName.LastIndexOf("skill_info") + 1));
                    this.AssetKey = AssetHandle.PackKey(4294967171U, 102U, this.ParsedId, 6U, 2U);
                    this.LookupKey = "battlemenu_text" + this.BaseName;
                    this.Context.LoadedSprite = null;
                    // The first result goes to SpriteLoadHandler24.
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.SpriteLoadHandler24)));
                    if (!this.IsStopped)
                        this.NextStep = 1;
                    return true;
                case 1U:
                    break;
                case 2U:
                    this.NextStep = -1;
                    return false;
                default:
                    return false;
            }
            if (this.Context.LoadedSprite == null)
            {
                // The fallback lookup key is a fixed string and is not combined with BaseName.
                this.LookupKey = "{0}/";
                this.AssetKey = AssetHandle.PackHeader(8U, 76U, this.ParsedId, 2U, 3U);
                this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.LookupKey, this.AssetKey, this.Context.Callback));
                if (!this.IsStopped)
                    this.NextStep = 4;
                return true;
            }
            this.NextStep = -1;
            return false;
        }
    }

}
