/*
 * Runs sprite loads as small state machines, each making a first attempt and then, if needed, a
 * fallback. Each step method reads State and resets it to -1. On step 0 it may trim Source, parses
 * EntryId from it, packs AssetKey, builds AssetName and starts SpriteLoader.LoadSprite on
 * SpriteLoader.CoroutineRunner, keeping the handle in CurrentHandle. On the next call, a null
 * Callbacks.LastSprite starts a second load with a fixed name, passing Callbacks.Callback
 * directly. RequestStop and ClearStop methods set or clear IsDisposed, which decides whether a
 * step advances State, and every Current getter returns CurrentHandle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadEnumerator4 : IEnumerator, IDisposable, IEnumerator<object>
    {
        public SpriteLoadEnumerator4()
        {
        }

        /// <summary>
        /// Each call runs the step selected by State. It returns true after starting a load and
        /// false when the run is over, either because a sprite arrived or because both attempts
        /// were made.
        /// </summary>
        public bool MoveNext64()
        {
            // State is set to -1 before the step runs, so an exception from Substring or
            // uint.Parse leaves the machine finished instead of rerunning step 0 on the next call.
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    // A fresh holder for each run: Owner links it back to this enumerator, and
                    // Callback is the handler given to the fallback load in step 1.
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    // Survives only if a line below throws before the key is rebuilt from EntryId.
                    AssetKey = 1uL;
                    if (Source.IndexOf("mstDailyMissionDetailID") != -1)
                    {
                        // Keeps a slice that starts at the last first-marker and is Source.Length
                        // minus the last second-marker's index long. For example, length 40 with
                        // indexes 5 and 25 gives start 5, length 15, chars 5–19. An absent marker
                        // makes LastIndexOf return -1, and Substring then throws
                        // ArgumentOutOfRangeException, as it also does when start plus length
                        // passes the end.
                        Source = Source.Substring(Source.LastIndexOf("correlation_union_format") + 0, Source.Length - Source.LastIndexOf("receive_type") - 0);
                    }

                    if (Source.IndexOf("x") != -1)
                    {
                        // Keeps everything before the last occurrence of the marker; if the marker
                        // is absent the length is -1 and Substring throws.
                        Source = Source.Substring(0, Source.LastIndexOf("selected_card"));
                    }

                    // Offset 0 keeps the marker's own characters in the parsed text. uint.Parse
                    // throws FormatException on text that isn't a number and OverflowException
                    // above 4294967295.
                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("mst_card_skill_id") + 0));
                    // The key is built from EntryId, so the parse above must come first; AssetName
                    // and this key travel together into LoadSprite.
                    AssetKey = AssetHandle.PackHeader(4294967236u, 9u, EntryId, 3u, 2u);
                    AssetName = "{0}%" + Source;
                    // Cleared just before the first load, so the check in step 1 sees only what
                    // this load reports.
                    Callbacks.LastSprite = null;
                    // The first attempt reports through the ForwardSpriteLoaded14 forwarder rather
                    // than Callbacks.Callback; the Coroutine returned by StartCoroutine becomes
                    // Current.
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded14));
                    // When a stop was requested, State stays -1: this call still returns true, but
                    // the next one lands on default and the fallback never runs.
                    if (!IsDisposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1:
                    // A still-null LastSprite after the first load is the cue for the fallback; a
                    // recorded sprite ends the run here with false.
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = "coop_ranking_myrank";
                        // Offset +1 skips the marker's first character; if the marker is absent,
                        // -1 + 1 gives 0 and the whole Source is parsed.
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("Custom/ToonCharacter Lit") + 1));
                        AssetKey = AssetHandle.PackHeader(4294967219u, uint.MaxValue, EntryId, 2u, 8u);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            // State 8 has no case, so the following call falls to default and
                            // returns false, ending the run the same way case 2 does.
                            State = 8;
                        }

                        return true;
                    }

                    State = -1;
                    return false;
                // Finished state: State stays -1 and no more work is reported.
                case 2:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the Coroutine from the most recent StartCoroutine, or CurrentHandle's earlier
        /// value if no load has started yet.
        /// </summary>
        private object GetCurrentHandle1()
        {
            return CurrentHandle;
        }

        /// <summary>
        /// Clears the stop flag but also parks State at -1, so it does not restart a run; a later
        /// step call only reaches default.
        /// </summary>
        public void ClearStop1()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Same two-attempt sequence as MoveNext64 with its own markers, constants and
        /// ForwardSpriteLoaded29 forwarder; its fallback moves to State 2, which is handled
        /// explicitly as the end.
        /// </summary>
        public bool LoadFriendTypeSprite()
        {
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 1uL;
                    if (Source.IndexOf("friendType") != -1)
                    {
                        // Same slice rule as in MoveNext64: the start is the last first-marker,
                        // and the length is Source.Length minus the last second-marker's index; an
                        // absent first marker gives start -1 and throws.
                        Source = Source.Substring(Source.LastIndexOf("処理済みのデータがあるので削除を行います。") + 0, Source.Length - Source.LastIndexOf("chara_spr") - 0);
                    }

                    if (Source.IndexOf("mst_personal_status_id") != -1)
                    {
                        Source = Source.Substring(0, Source.LastIndexOf("Failed"));
                    }

                    // Offset 0 leaves the marker's characters at the front of the text given to
                    // uint.Parse.
                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("usrId") + 0));
                    AssetKey = AssetHandle.PackHeader(4294967223u, 4294967284u, EntryId, 5u, 3u);
                    AssetName = "color" + Source;
                    Callbacks.LastSprite = null;
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded29));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1:
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = "hp";
                        // With offset +1 and no marker found, parsing begins at index 0.
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("userItemList") + 1));
                        // Unlike the first attempt, the fallback key comes from PackKey rather
                        // than PackHeader.
                        AssetKey = AssetHandle.PackKey(4294967263u, 110u, EntryId, 3u, 2u);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            State = 2;
                        }

                        return true;
                    }

                    State = -1;
                    return false;
                case 2:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the same handle as every other Current getter.
        /// </summary>
        private object GetCurrentHandle2()
        {
            return CurrentHandle;
        }

        /// <summary>
        /// Sets IsDisposed and ends the run at once, since the next step call hits default. While
        /// the flag stays set, any step that starts a load leaves State at -1.
        /// </summary>
        public void RequestStop1()
        {
            IsDisposed = true;
            State = -1;
        }

        private object GetCurrentHandle3()
        {
            return CurrentHandle;
        }

        private object GetCurrentHandle4()
        {
            return CurrentHandle;
        }

        private object GetCurrentHandle5()
        {
            return CurrentHandle;
        }

        /// <summary>
        /// A run can't be rewound to step 0 through this method; it always throws
        /// NotSupportedException.
        /// </summary>
        public void Reset63()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// AssetKey starts at 0 here, and both attempts pack their keys with PackKey; the fallback
        /// moves to State 3, which no case handles.
        /// </summary>
        public bool LoadUserLevelSprite()
        {
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 0uL;
                    if (Source.IndexOf("cardStatus") != -1)
                    {
                        // Start is the last " × " index plus 1, so an absent separator gives start
                        // 0 without throwing. An absent second marker makes the length
                        // Source.Length + 1, which Substring rejects.
                        Source = Source.Substring(Source.LastIndexOf(" × ") + 1, Source.Length - Source.LastIndexOf("option_news_title") - 0);
                    }

                    if (Source.IndexOf("status") != -1)
                    {
                        // Keeps the text before the last "="; throws when there is none.
                        Source = Source.Substring(0, Source.LastIndexOf("="));
                    }

                    // +1 skips the marker's first character; if the marker is absent, the whole
                    // Source is parsed.
                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("item/item_thum_") + 1));
                    AssetKey = AssetHandle.PackKey(26u, 43u, EntryId, 1u, 2u);
                    AssetName = "user_level" + Source;
                    Callbacks.LastSprite = null;
                    // Shares the ForwardSpriteLoaded22 forwarder with LoadPopupCorrelationSprite.
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded22));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1:
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = ".";
                        // Offset 0 keeps the marker's characters in the parsed text.
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("atkEff") + 0));
                        AssetKey = AssetHandle.PackKey(4294967269u, 98u, EntryId, 1u, 1u);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            State = 3;
                        }

                        return true;
                    }

                    State = -1;
                    return false;
                case 2:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        private object GetCurrentHandle6()
        {
            return CurrentHandle;
        }

        /// <summary>
        /// Same two-attempt pattern with the ForwardSpriteLoaded06 forwarder; both keys come from
        /// PackHeader, and the fallback moves to State 7, which falls to default.
        /// </summary>
        public bool LoadFriendReleaseSprite()
        {
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 0uL;
                    if (Source.IndexOf("next_menu") != -1)
                    {
                        // Start skips the first character of the last "back"; the length is
                        // Source.Length minus the last "price_count" index minus 1. For example,
                        // length 30 with indexes 4 and 20 gives start 5, length 9, chars 5–13.
                        Source = Source.Substring(Source.LastIndexOf("back") + 1, Source.Length - Source.LastIndexOf("price_count") - 1);
                    }

                    if (Source.IndexOf("green") != -1)
                    {
                        // Drops the first character and takes as many characters as the marker's
                        // last index. For example, index 8 yields chars 1–8; an absent marker
                        // gives length -1 and throws.
                        Source = Source.Substring(1, Source.LastIndexOf("next"));
                    }

                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("maintenance") + 0));
                    AssetKey = AssetHandle.PackHeader(4294967233u, 115u, EntryId, 7u, 0u);
                    AssetName = "friend_follower_release_success" + Source;
                    Callbacks.LastSprite = null;
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded06));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1:
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = "atk_type";
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("battle_result_eventpoint_text") + 0));
                        AssetKey = AssetHandle.PackHeader(75u, 4294967184u, EntryId, 5u, 5u);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            State = 7;
                        }

                        return true;
                    }

                    State = -1;
                    return false;
                case 2:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ThrowNotSupported1()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same pattern; the first key uses PackKey and the fallback uses PackHeader, moving to
        /// State 4, which has no case.
        /// </summary>
        public bool LoadPopupCorrelationSprite()
        {
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 1uL;
                    if (Source.IndexOf("userItemList") != -1)
                    {
                        // Start is the last first-marker index plus 1, so an absent first marker
                        // gives 0; the length still depends on the second marker being present.
                        Source = Source.Substring(Source.LastIndexOf("SkinshipItemTransfer_Error_Title") + 1, Source.Length - Source.LastIndexOf("storyID") - 0);
                    }

                    if (Source.IndexOf("battlemenu_helpselect_title") != -1)
                    {
                        // Starts at index 1 and takes the last marker's index as the length; an
                        // absent marker throws.
                        Source = Source.Substring(1, Source.LastIndexOf("gacha/gachaExec"));
                    }

                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("end") + 0));
                    AssetKey = AssetHandle.PackKey(57u, 4294967262u, EntryId, 8u, 1u);
                    AssetName = "PopupCorrelationRead" + Source;
                    Callbacks.LastSprite = null;
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded22));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1:
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = "com_chara_frame_bright";
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("PopupFriendListSort") + 0));
                        AssetKey = AssetHandle.PackHeader(4294967216u, 4294967260u, EntryId, 6u, 3u);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            // State 4 falls to default on the next call, which returns false.
                            State = 4;
                        }

                        return true;
                    }

                    State = -1;
                    return false;
                case 2:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same effect as ClearStop1: the flag is cleared and the run is left finished.
        /// </summary>
        public void ClearStop2()
        {
            IsDisposed = false;
            State = -1;
        }

        private object GetCurrentHandle7()
        {
            return CurrentHandle;
        }

        public void ThrowNotSupported2()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same effect as RequestStop1.
        /// </summary>
        public void RequestStop2()
        {
            IsDisposed = true;
            State = -1;
        }

        private object GetCurrentHandle16()
        {
            return CurrentHandle;
        }

        public void ClearStop3()
        {
            IsDisposed = false;
            State = -1;
        }

        public void ThrowNotSupported3()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported4()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// AssetKey starts at 0 and both keys come from PackKey; the first attempt reports through
        /// ForwardSpriteLoaded11, and the fallback moves to State 3.
        /// </summary>
        public bool LoadPaidOnlySprite()
        {
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 0uL;
                    if (Source.IndexOf("raid_boss_type") != -1)
                    {
                        Source = Source.Substring(Source.LastIndexOf("menu_prebox_btn_tab_list") + 0, Source.Length - Source.LastIndexOf("gacha_consume_item_ko") - 0);
                    }

                    if (Source.IndexOf("targetState") != -1)
                    {
                        // Drops the first character; the length is the last marker's index, so an
                        // absent marker throws.
                        Source = Source.Substring(1, Source.LastIndexOf("download_url"));
                    }

                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("card") + 0));
                    AssetKey = AssetHandle.PackKey(15u, 10u, EntryId, 3u, 2u);
                    AssetName = "paid_only" + Source;
                    Callbacks.LastSprite = null;
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded11));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1:
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = "common_start";
                        // Offset +1: an absent marker means parsing starts at index 0.
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("PopupEvolutionConfirmation") + 1));
                        AssetKey = AssetHandle.PackKey(117u, 4294967251u, EntryId, 8u, 1u);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            State = 3;
                        }

                        return true;
                    }

                    State = -1;
                    return false;
                case 2:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        public void ThrowNotSupported5()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentHandle8()
        {
            return CurrentHandle;
        }

        /// <summary>
        /// Same effect as RequestStop1.
        /// </summary>
        public void RequestStop3()
        {
            IsDisposed = true;
            State = -1;
        }

        private object GetCurrentHandle9()
        {
            return CurrentHandle;
        }

        private object GetCurrentHandle10()
        {
            return CurrentHandle;
        }

        /// <summary>
        /// Same effect as ClearStop1.
        /// </summary>
        public void ClearStop4()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Follows the same steps but reports with opposite values: false after starting either
        /// load, and true when a sprite is present, in State 2 and for any unknown state.
        /// </summary>
        public bool LoadLastLoginSprite()
        {
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 0uL;
                    if (Source.IndexOf("id_token") != -1)
                    {
                        // Both offsets are 1. For example, length 30 with indexes 3 and 20 gives
                        // start 4, length 9, chars 4–12.
                        Source = Source.Substring(Source.LastIndexOf("user_follow") + 1, Source.Length - Source.LastIndexOf("ribbonText") - 1);
                    }

                    if (Source.IndexOf("SkinShipCardStatus") != -1)
                    {
                        Source = Source.Substring(1, Source.LastIndexOf("ミュート"));
                    }

                    // +1 skips the marker's first character; an absent marker parses the whole
                    // Source.
                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("userID") + 1));
                    AssetKey = AssetHandle.PackKey(4294967289u, 4294967177u, EntryId, 3u, 2u);
                    AssetName = "日" + Source;
                    Callbacks.LastSprite = null;
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded25));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }

                    return false;
                case 1:
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = "last_login_time";
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("user_name") + 0));
                        AssetKey = AssetHandle.PackHeader(126u, 20u, EntryId, 6u, 6u);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            // State 2 is handled explicitly and returns true here.
                            State = 2;
                        }

                        return false;
                    }

                    State = -1;
                    return true;
                case 2:
                    State = -1;
                    return true;
                default:
                    return true;
            }
        }

        public void ThrowNotSupported6()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentHandle11()
        {
            return CurrentHandle;
        }

        private object GetCurrentHandle12()
        {
            return CurrentHandle;
        }

        private object GetCurrentHandle13()
        {
            return CurrentHandle;
        }

        public void ThrowNotSupported7()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same effect as RequestStop1.
        /// </summary>
        public void RequestStop4()
        {
            IsDisposed = true;
            State = -1;
        }

        private object GetCurrentHandle14()
        {
            return CurrentHandle;
        }

        /// <summary>
        /// Same two-attempt pattern with the ForwardSpriteLoaded37 forwarder; both keys come from
        /// PackKey, and the fallback moves to State 5, which falls to default.
        /// </summary>
        public bool LoadBlankSprite()
        {
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 1uL;
                    if (Source.IndexOf("emissions_list") != -1)
                    {
                        Source = Source.Substring(Source.LastIndexOf("name") + 0, Source.Length - Source.LastIndexOf("receipt") - 0);
                    }

                    // Checks the same marker used as the slice start above, so a Source that
                    // passed the first trim normally also goes through this one.
                    if (Source.IndexOf("name") != -1)
                    {
                        Source = Source.Substring(1, Source.LastIndexOf("result_busho_exp_format"));
                    }

                    // Offset 0 keeps the space, and uint.Parse accepts it because its default
                    // style allows leading white space: " 42" parses to 42.
                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf(" ") + 0));
                    AssetKey = AssetHandle.PackKey(4294967235u, 4294967186u, EntryId, 3u, 2u);
                    AssetName = "Blank" + Source;
                    Callbacks.LastSprite = null;
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded37));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1:
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = "billing_purchase_error_message";
                        // Offset 0 keeps the marker's characters in the parsed text.
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("com_btn_m_off_white") + 0));
                        AssetKey = AssetHandle.PackKey(107u, 4294967209u, EntryId, 3u, 0u);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            State = 5;
                        }

                        return true;
                    }

                    State = -1;
                    return false;
                case 2:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        public void ThrowNotSupported8()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentHandle15()
        {
            return CurrentHandle;
        }

        /// <summary>
        /// If a Unity coroutine runs this enumerator, a Coroutine returned here makes it wait for
        /// that load before the next step.
        /// </summary>
        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentHandle;
            }
        }

        /// <summary>
        /// The non-generic Current returns the same handle, so both interfaces see one value.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return CurrentHandle;
            }
        }
    }
}
