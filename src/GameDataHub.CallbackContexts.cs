/*
 * Bundles callback state with groups of small handler methods, so a caller can fill in a few
 * fields once and then pass one of the methods on as a delegate. ResourceLoadContext turns a
 * three-argument sprite notification into a call on a stored callback that also receives a stored
 * asset name. PairMatchContext holds two expected numbers and offers predicates that compare a
 * CardData2's level and rarity readings against them. ScreenTransitionContext runs an optional
 * pre-step and then asks UnitySceneManager.LoadMenu for a fixed screen with stored parameters.
 * FollowRequestContext passes a response plus its stored fields to
 * GameDataHub.ShowConfirmErrorPopup.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public partial class GameDataHub
{
    private sealed partial class ResourceLoadContext
    {
        /// <summary>
        /// Every RaiseSpriteEvent method calls this without a null check, so it must be assigned
        /// before any of them runs; calling a null delegate throws NullReferenceException.
        /// </summary>
        internal System.Action<string, ulong, UnityEngine.Sprite> callback;
        /// <summary>
        /// The handlers read this field when they run, not when they are bound, so reassigning it
        /// before a handler fires changes the name the callback receives.
        /// </summary>
        internal string assetName;
        /// <summary>
        /// The parameter list matches a (ulong, AssetHandle, Sprite) delegate so the method can be
        /// bound directly, but the AssetHandle argument is dropped and never reaches the callback.
        /// </summary>
        internal void RaiseSpriteEvent01(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            // Argument order changes here: the stored name goes first, then the id and sprite
            // exactly as received.
            callback(assetName, id, sprite);
        }
        /// <summary>
        /// Each numbered RaiseSpriteEvent method from 01 to 28 has this same body, so whichever one
        /// is bound, the callback gets the same three values.
        /// </summary>
        internal void RaiseSpriteEvent02(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent03(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent04(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent05(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent06(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent07(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent08(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent09(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent10(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent11(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent12(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent13(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent14(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent15(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent16(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent17(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent18(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent19(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent20(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent21(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent22(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent23(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent24(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent25(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent26(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent27(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            callback(assetName, id, sprite);
        }
        internal void RaiseSpriteEvent28(ulong id, AssetHandle handle, UnityEngine.Sprite sprite)
        {
            // The sprite is forwarded without any check, so whatever the caller passes, null
            // included, reaches the callback as it is.
            callback(assetName, id, sprite);
        }
    }

    /// <summary>
    /// Each predicate here has one of two shapes. A MatchFirstOrSecond method returns true when the
    /// card's level differs from ExpectedFirst or its rarity equals ExpectedSecond. A
    /// MatchBothFirstAndSecond method returns true only when both equal their expected values. The
    /// numbered variants differ only in which CardData2 reader or property supplies each value.
    /// </summary>
    private sealed class PairMatchContext
    {
        /// <summary>
        /// Compared against the level value read from the card; it is 0 until the caller assigns
        /// it.
        /// </summary>
        internal uint ExpectedFirst;
        /// <summary>
        /// Compared against the rarity value read from the card; it is 0 until the caller assigns
        /// it.
        /// </summary>
        internal uint ExpectedSecond;
        /// <summary>
        /// Sets neither field, so a context used before assignment compares against 0 and 0.
        /// </summary>
        public PairMatchContext() { }
        /// <summary>
        /// Worked example with ExpectedFirst 3 and ExpectedSecond 2. A card with level 4 and rarity
        /// 5 gives true, because the level differs. A card with level 3 and rarity 5 gives false,
        /// because the level matches and 5 is not 2. A card with level 3 and rarity 2 gives true.
        /// </summary>
        internal bool MatchFirstOrSecond01(CardData2 card)
        {
            // The || stops at the first true operand, so the rarity reader is only called when the
            // level equals ExpectedFirst; any side effect in that reader happens only for those
            // cards.
            return card.ReadLevelForSlot() != ExpectedFirst || card.ReadRarityForFilter() == ExpectedSecond;
        }
        /// <summary>
        /// With ExpectedFirst 3 and ExpectedSecond 2, only a card reading level 3 and rarity 2
        /// passes; level 3 with rarity 5, or level 4 with rarity 2, both fail.
        /// </summary>
        internal bool MatchBothFirstAndSecond01(CardData2 card)
        {
            // Reads the Level property directly, not a reader method; && skips the rarity read
            // whenever the level does not match.
            return card.Level == ExpectedFirst && card.ReadRarityForFilter() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond02(CardData2 card)
        {
            // Same or-shape as MatchFirstOrSecond01, but the level comes from ReadLevelForList and
            // the rarity from ReadRarityForCheck.
            return card.ReadLevelForList() != ExpectedFirst || card.ReadRarityForCheck() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond02(CardData2 card)
        {
            return card.ReadLevelForSlot() == ExpectedFirst && card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond03(CardData2 card)
        {
            return card.ReadLevelForSort() != ExpectedFirst || card.ReadRarityForSort() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond03(CardData2 card)
        {
            return card.ReadLevelForEdit() == ExpectedFirst && card.ReadRarityForCheck() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond04(CardData2 card)
        {
            return card.ReadLevelForSort() != ExpectedFirst || card.ReadRarityForBox() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond04(CardData2 card)
        {
            return card.ReadLevelForList() == ExpectedFirst && card.ReadRarityForTile() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond05(CardData2 card)
        {
            return card.ReadLevelForSave() == ExpectedFirst && card.ReadRarityForSlot() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond06(CardData2 card)
        {
            // Mixes a reader method for the level with the Rarity property for the second
            // comparison.
            return card.ReadLevelForList() == ExpectedFirst && card.Rarity == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond05(CardData2 card)
        {
            // Uses ReadLevel, the reader with no suffix, for the level side of the or-shape.
            return card.ReadLevel() != ExpectedFirst || card.ReadRarityForSlot() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond07(CardData2 card)
        {
            return card.ReadLevelForTile() == ExpectedFirst && card.ReadRarityForTile() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond06(CardData2 card)
        {
            return card.ReadLevelForEdit() != ExpectedFirst || card.ReadRarityForSort() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond07(CardData2 card)
        {
            return card.ReadLevelForSlot() != ExpectedFirst || card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond08(CardData2 card)
        {
            return card.ReadLevelForFilter() != ExpectedFirst || card.ReadRarityForSort() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond09(CardData2 card)
        {
            return card.ReadLevel() != ExpectedFirst || card.ReadRarityForSort() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond10(CardData2 card)
        {
            // Both sides use the Check readers; the rarity side is evaluated only when
            // ReadLevelForCheck equals ExpectedFirst.
            return card.ReadLevelForCheck() != ExpectedFirst || card.ReadRarityForCheck() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond11(CardData2 card)
        {
            return card.ReadLevelForSort() != ExpectedFirst || card.ReadRarityForDisplay() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond12(CardData2 card)
        {
            return card.ReadLevelForDisplay() != ExpectedFirst || card.ReadRarityForSlot() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond08(CardData2 card)
        {
            return card.ReadLevelForCheck() == ExpectedFirst && card.ReadRarityForDisplay() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond13(CardData2 card)
        {
            return card.ReadLevel() != ExpectedFirst || card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond09(CardData2 card)
        {
            return card.ReadLevelForCheck() == ExpectedFirst && card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond14(CardData2 card)
        {
            return card.ReadLevelForList() != ExpectedFirst || card.ReadRarityForSlot() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond10(CardData2 card)
        {
            // Pairs ReadLevel with ReadRarityForList, so a card passes only when both readings hit
            // their expected values.
            return card.ReadLevel() == ExpectedFirst && card.ReadRarityForList() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond15(CardData2 card)
        {
            return card.ReadLevelForSort() != ExpectedFirst || card.ReadRarityForSlot() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond16(CardData2 card)
        {
            return card.ReadLevelForList() != ExpectedFirst || card.ReadRarityForTile() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond17(CardData2 card)
        {
            return card.ReadLevelForFilter() != ExpectedFirst || card.ReadRarityForDisplay() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond11(CardData2 card)
        {
            return card.ReadLevelForList() == ExpectedFirst && card.ReadRarityForSort() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond12(CardData2 card)
        {
            return card.ReadLevelForDisplay() == ExpectedFirst && card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond18(CardData2 card)
        {
            return card.ReadLevelForSort() != ExpectedFirst || card.ReadRarityForTile() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond13(CardData2 card)
        {
            return card.ReadLevelForSort() == ExpectedFirst && card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond19(CardData2 card)
        {
            return card.ReadLevelForSlot() != ExpectedFirst || card.ReadRarityForSlot() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond20(CardData2 card)
        {
            // Uses the Rarity property, not a reader method, on the rarity side of the or-shape.
            return card.ReadLevelForDisplay() != ExpectedFirst || card.Rarity == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond14(CardData2 card)
        {
            return card.Level == ExpectedFirst && card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond15(CardData2 card)
        {
            return card.ReadLevelForCheck() == ExpectedFirst && card.ReadRarityForList() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond16(CardData2 card)
        {
            // The only predicate here that uses the Level and Rarity properties for both sides,
            // with no reader method involved.
            return card.Level == ExpectedFirst && card.Rarity == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond17(CardData2 card)
        {
            return card.ReadLevelForSlot() == ExpectedFirst && card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond21(CardData2 card)
        {
            return card.ReadLevel() != ExpectedFirst || card.ReadRarityForEdit() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond18(CardData2 card)
        {
            // Pairs the Check level reader with the Check rarity reader in the and-shape;
            // MatchFirstOrSecond10 uses the same pair in the or-shape.
            return card.ReadLevelForCheck() == ExpectedFirst && card.ReadRarityForCheck() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond19(CardData2 card)
        {
            return card.ReadLevelForList() == ExpectedFirst && card.ReadRarityForSort() == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond20(CardData2 card)
        {
            return card.ReadLevelForEdit() == ExpectedFirst && card.Rarity == ExpectedSecond;
        }
        internal bool MatchBothFirstAndSecond21(CardData2 card)
        {
            return card.ReadLevelForSlot() == ExpectedFirst && card.ReadRarityForCheck() == ExpectedSecond;
        }
        internal bool MatchFirstOrSecond22(CardData2 card)
        {
            // Evaluates the same expression as MatchFirstOrSecond16, so the two give the same
            // result for the same card and expected values.
            return card.ReadLevelForList() != ExpectedFirst || card.ReadRarityForTile() == ExpectedSecond;
        }
    }

    /// <summary>
    /// Each Navigate method runs BeforeNavigate if it is set, then calls UnitySceneManager.LoadMenu
    /// with one fixed ScreenId, the stored SceneParameters and a fixed bool. Only the screen and
    /// the bool differ between methods; the bool is true in NavigateScene01, 04, 05, 08, 09, 12, 13
    /// and in NavigateToMissionDaily.
    /// </summary>
    private sealed class ScreenTransitionContext
    {
        /// <summary>
        /// Optional hook: every Navigate method checks it for null before calling it, so leaving it
        /// unset just skips this step.
        /// </summary>
        internal System.Action BeforeNavigate;
        /// <summary>
        /// Passed to LoadMenu as the same dictionary object, without a copy or null check here, so
        /// changes made before a Navigate call are seen by the load.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, object> SceneParameters;
        internal void NavigateScene01()
        {
            // The null test keeps an unset hook from throwing; because it runs first, the hook
            // always finishes before LoadMenu is called.
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            // Casting an integer to an enum does not check that a named member exists, so this
            // passes the numeric value through as it is.
            UnitySceneManager.LoadMenu((ScreenId)(-72), SceneParameters, true);
        }
        internal void NavigateScene02()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            // Same sequence as NavigateScene01, but with a different fixed screen value and false
            // as the last argument.
            UnitySceneManager.LoadMenu((ScreenId)(-60), SceneParameters, false);
        }
        internal void NavigateScene03()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-18), SceneParameters, false);
        }
        internal void NavigateScene04()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)122, SceneParameters, true);
        }
        internal void NavigateScene05()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-33), SceneParameters, true);
        }
        internal void NavigateScene06()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-70), SceneParameters, false);
        }
        internal void NavigateScene07()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)97, SceneParameters, false);
        }
        internal void NavigateToMenuCoopReward()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            // Uses a named ScreenId member, not a cast integer, with false as the last argument.
            UnitySceneManager.LoadMenu(ScreenId.MenuCoopReward, SceneParameters, false);
        }
        internal void NavigateToMissionDaily()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            // One of the named-member targets that passes true as the last argument.
            UnitySceneManager.LoadMenu(ScreenId.MissionDaily, SceneParameters, true);
        }
        internal void NavigateToCardStatus()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu(ScreenId.CardStatus, SceneParameters, false);
        }
        internal void NavigateScene08()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)77, SceneParameters, true);
        }
        internal void NavigateScene09()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-88), SceneParameters, true);
        }
        internal void NavigateScene10()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-39), SceneParameters, false);
        }
        internal void NavigateScene11()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-13), SceneParameters, false);
        }
        internal void NavigateScene12()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-35), SceneParameters, true);
        }
        internal void NavigateToMenuEventSelect()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu(ScreenId.MenuEventSelect, SceneParameters, false);
        }
        /// <summary>
        /// Parameterless constructor that sets no field, so BeforeNavigate and SceneParameters stay
        /// null until the caller assigns them.
        /// </summary>
        public ScreenTransitionContext() { }
        internal void NavigateScene13()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            // Positive cast value with true as the last argument; the hook still runs first.
            UnitySceneManager.LoadMenu((ScreenId)57, SceneParameters, true);
        }
        internal void NavigateScene14()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)93, SceneParameters, false);
        }
        internal void NavigateToProfilePageMenu()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu(ScreenId.ProfilePageMenu, SceneParameters, false);
        }
        internal void NavigateScene15()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)95, SceneParameters, false);
        }
        internal void NavigateScene16()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-113), SceneParameters, false);
        }
        internal void NavigateScene17()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)66, SceneParameters, false);
        }
        internal void NavigateScene18()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)(-124), SceneParameters, false);
        }
        internal void NavigateScene19()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu((ScreenId)65, SceneParameters, false);
        }
        internal void NavigateToMenuCoopMain()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            UnitySceneManager.LoadMenu(ScreenId.MenuCoopMain, SceneParameters, false);
        }
        internal void NavigateScene20()
        {
            if (BeforeNavigate != null)
            {
                BeforeNavigate();
            }
            // Last handler in the group: same hook-then-load order, with a fixed cast value and
            // false as the last argument.
            UnitySceneManager.LoadMenu((ScreenId)108, SceneParameters, false);
        }
    }

    private sealed partial class FollowRequestContext
    {
        /// <summary>
        /// Passed unchanged as the second argument of ShowConfirmErrorPopup; it defaults to 0 if
        /// never set.
        /// </summary>
        internal int ChannelId;
        /// <summary>
        /// Passed unchanged as the third argument; it stays null if never assigned.
        /// </summary>
        internal string BindingKey;
        /// <summary>
        /// Not called in this class; it is handed on as the last argument, and
        /// ShowConfirmErrorPopup decides what to do with it.
        /// </summary>
        internal System.Action<FriendStatus> Callback;
        /// <summary>
        /// Every handler goes to ShowConfirmErrorPopup. The letter and number suffixes do not change
        /// behaviour, so the handlers are interchangeable.
        /// </summary>
        internal void ForwardBindingA01(object response)
        {
            // The response arrives as object and is forwarded without a cast or check, together
            // with the three fields read at call time, not at bind time.
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
        internal void ForwardBindingB01(object response)
        {
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
        internal void ForwardBindingC01(object response)
        {
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
        /// <summary>
        /// The B handlers run the same call as the A and C ones; the suffix does not change the
        /// arguments or their order.
        /// </summary>
        internal void ForwardBindingB02(object response)
        {
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
        internal void ForwardBindingC02(object response)
        {
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
        internal void ForwardBindingC03(object response)
        {
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
        internal void ForwardBindingA02(object response)
        {
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
        internal void ForwardBindingC04(object response)
        {
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
        internal void ForwardBindingB03(object response)
        {
            // Last handler: the same four-argument forward, so reassigning a field before the
            // response arrives changes what ShowConfirmErrorPopup receives.
            GameDataHub.ShowConfirmErrorPopup(response, ChannelId, BindingKey, Callback);
        }
    }
}
