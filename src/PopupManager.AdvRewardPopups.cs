/*
 * Gives three nested context classes of PopupManager one method per popup variant. Each method
 * builds a popup from a string key through the shared InstantiatePopup helper, hands it data the
 * context already holds, and records it in the shared openPopups collection. Callers first fill
 * the context's fields: title, message, items and close callback; or initial index with select and
 * cancel callbacks; or text and mission filter. They then call one Show method, which leaves the
 * created popup in the context's Popup field. The variants differ only in the key, the boolean
 * passed to InstantiatePopup and, for help selection, which of four opening methods runs.
 */
using UnityEngine;
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class AdvRewardContext
    {
        /// <summary>
        /// Every Show method in this class runs the same three steps in this order: instantiate,
        /// open, register. Because Open runs before Add, a popup whose Open call throws is never
        /// added to openPopups. Popup is replaced on each call, so calling two Show methods on one
        /// context leaves only the latest instance in Popup, while both instances are in
        /// openPopups.
        /// </summary>
        internal void ShowYellowPopup(PopupManager manager)
        {
            // InstantiatePopup and openPopups are used without a qualifier from inside a nested
            // class, so both are static members reached through PopupManager. Every context object
            // of every class here therefore adds to the same collection.
            Popup = InstantiatePopup<PopupADVReward>("yellow", manager, true);
            // Title, Message, Items and OnClose are read at this point, after the popup exists, so
            // they must already be set on the context when the Show method is called.
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// This uses the same key and the same true flag as ShowSecondCautionPopup, so the two
        /// methods make identical calls.
        /// </summary>
        internal void ShowCautionPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("注意", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// This passes false as the third argument where ShowYellowPopup passes true. Apart from
        /// the key, that flag is the only input that varies among the methods of this class.
        /// </summary>
        internal void ShowBattleUserDataPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("battleUserData", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowAppIdTokenPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("appIdToken", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowEmotionPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("emotion_show", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// The key is passed to InstantiatePopup as one literal string. The underscore and mixed
        /// case are part of the key itself.
        /// </summary>
        internal void ShowBillingProductPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("TempBillingData_ProductCode", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowGachaEmissionPopup(PopupManager manager)
        {
            // Keys containing slashes, here and in ShowPresentThumbPopup, ShowBeginnerMissionPopup
            // and ShowUserUpdatePopup, are still passed as a single string argument.
            Popup = InstantiatePopup<PopupADVReward>("gacha/gachaEmissions", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowDoubleAttackPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("DoubleAttack_022", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowOkPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("OK", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowFailedIdPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("Failed to ID", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowBattleRetreatPopup(PopupManager manager)
        {
            // Here the key is a full multi-line sentence, including a leading dash and a newline
            // escape. It is passed exactly like the short keys, so any edit to this text changes
            // the key.
            Popup = InstantiatePopup<PopupADVReward>("- バトルから撤退しますか？\n今まで獲得した報酬はすべて失われます。", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowHelpCardPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("helpCardID", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowPresentThumbPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("present/present_thum_", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowZeroPopup(PopupManager manager)
        {
            // The key is the one-character string "0", not a number or an index. Compare
            // ShowZeroHelpPopup, which uses "00" with a different popup type.
            Popup = InstantiatePopup<PopupADVReward>("0", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowCorrelationTitlePopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("correlation_title", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowRewardPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("reward", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowMovieNotPlayingPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("Movie not Playing", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowStartTimePopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("start_time", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// The userID key appears twice in this class: here with true, and in ShowUserIdSecondPopup
        /// with false. The two methods differ only in that flag.
        /// </summary>
        internal void ShowUserIdPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("userID", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowAdvRewardPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("PopupADVReward", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowLoginBonusPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("eventLoginBonusDataList", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowBackgroundImagePopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("backgroundImage", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowBeginnerMissionPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("mission/receiveBeginnerMissionReward", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowProtagonistPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("<主人公>", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowBreakawayCardsPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("breakawayCardIDs", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowDebugPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("Debug", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowConstantKeyPopup(PopupManager manager)
        {
            // This is the only method in this class whose key comes from a member, OkSpriteName,
            // rather than a literal. The popup it creates therefore depends on whatever value that
            // member holds.
            Popup = InstantiatePopup<PopupADVReward>(OkSpriteName, manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowSecondCautionPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("注意", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowUserIdSecondPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("userID", manager, false);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowUserUpdatePopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("download/userUpdate", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowMenuTextPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupADVReward>("menu_text", manager, true);
            Popup.Open(Title, Message, Items, OnClose);
            openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// Holds the inputs for a PopupHelpSelect. Callers set InitialIndex, OnSelect and OnCancel,
    /// then call one Show method. The class is not partial, so these four fields make up its entire
    /// state.
    /// </summary>
    private sealed class HelpSelectContext
    {
        /// <summary>
        /// This is null until the first Show method runs, and each later call overwrites it.
        /// </summary>
        internal PopupHelpSelect Popup;
        /// <summary>
        /// Forwarded unchanged as the first argument of whichever opening method the chosen variant
        /// calls.
        /// </summary>
        internal int InitialIndex;
        /// <summary>
        /// Receives a MasterDataEntry when the popup reports a choice. The context only forwards
        /// this delegate and never invokes it itself.
        /// </summary>
        internal Action<MasterDataEntry> OnSelect;
        internal Action OnCancel;

        internal void ShowPagePopup(PopupManager manager)
        {
            // The methods in this class call one of four opening methods on the popup: Init,
            // OpenHelpList, OpenOptionHelp or OpenEnemyHelp, always with the same three arguments.
            // Choosing a Show method therefore fixes the key, the flag and which opening method
            // runs.
            Popup = InstantiatePopup<PopupHelpSelect>("page", manager, false);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowMovieHelpPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("/movie", manager, false);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// Four methods here use the userID key. This one uses true with Init,
        /// ShowUserIdFilterPopup uses false with OpenEnemyHelp, ShowUserIdConfirmPopup uses true
        /// with OpenHelpList, and ShowUserIdDetailPopup uses false with OpenHelpList.
        /// </summary>
        internal void ShowUserIdHelpPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("userID", manager, true);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowBattleSelectPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("バトル選択", manager, true);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowMstCardPopup(PopupManager manager)
        {
            // This is the first variant in this class to open through OpenHelpList instead of
            // Init. The popup is still registered in openPopups only after that call returns.
            Popup = InstantiatePopup<PopupHelpSelect>("mstCardId", manager, false);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowZeroHelpPopup(PopupManager manager)
        {
            // OpenOptionHelp is called here and in ShowSkillNamePopup and ShowRarePopup. Those
            // three differ only in key and flag.
            Popup = InstantiatePopup<PopupHelpSelect>("00", manager, false);
            Popup.OpenOptionHelp(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowFileTypeInvalidPopup(PopupManager manager)
        {
            // The key is a full lowercase phrase ending in a period, and the period is part of the
            // string passed.
            Popup = InstantiatePopup<PopupHelpSelect>("file type invalid.", manager, true);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowSkillNamePopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("skillName", manager, false);
            Popup.OpenOptionHelp(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowRarePopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("rare", manager, true);
            Popup.OpenOptionHelp(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowBattleHelpSelectPopup(PopupManager manager)
        {
            // The key matches a class-like name but is passed as an ordinary string, like
            // ShowBattleMenuPopup's key.
            Popup = InstantiatePopup<PopupHelpSelect>("PopupBattleHelpSelect", manager, false);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowUserIdFilterPopup(PopupManager manager)
        {
            // OpenEnemyHelp is used by five methods in this class: this one and the bg, user_id,
            // presentList and mst_union_id variants. All five pass the same three fields.
            Popup = InstantiatePopup<PopupHelpSelect>("userID", manager, false);
            Popup.OpenEnemyHelp(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowBackgroundPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("bg", manager, false);
            Popup.OpenEnemyHelp(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowResultRewardPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("result_reward_cammaformat", manager, true);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowUserNamePopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("userName", manager, false);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowUserIdRequiredPopup(PopupManager manager)
        {
            // user_id differs from userID in spelling, so it is a separate key and not a duplicate
            // of the four userID variants.
            Popup = InstantiatePopup<PopupHelpSelect>("user_id", manager, true);
            Popup.OpenEnemyHelp(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowCommonItemCountPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("common_item_count_ko", manager, false);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowBattleMenuPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("PopupBattleMenu", manager, false);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowTenThousandPopup(PopupManager manager)
        {
            // A single-character key, passed with true and opened through Init.
            Popup = InstantiatePopup<PopupHelpSelect>("万", manager, true);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowPresentListPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("presentList", manager, false);
            Popup.OpenEnemyHelp(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowSkillIconPopup(PopupManager manager)
        {
            // Same shape as ShowAttackEffectPopup: a true flag with OpenHelpList, differing only
            // in the key.
            Popup = InstantiatePopup<PopupHelpSelect>("skill_icon_id", manager, true);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowEffectHelpPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("effect", manager, false);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowUserIdConfirmPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("userID", manager, true);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowUnionIdPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("mst_union_id", manager, false);
            Popup.OpenEnemyHelp(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowBracketPopup(PopupManager manager)
        {
            // A lone opening bracket is the key here. InstantiatePopup receives it like any other
            // string.
            Popup = InstantiatePopup<PopupHelpSelect>("[", manager, true);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowBattleHelpPopup(PopupManager manager)
        {
            // The capitalised Battle key is distinct from any other key in this file, since the
            // keys are compared as plain strings.
            Popup = InstantiatePopup<PopupHelpSelect>("Battle", manager, true);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowUserIdDetailPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("userID", manager, false);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowAttackEffectPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("atkEff", manager, true);
            Popup.OpenHelpList(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowSkillTypePopup(PopupManager manager)
        {
            // The last help variant, opened with Init and a false flag. Like every method in this
            // class, it reads InitialIndex and both callbacks at call time.
            Popup = InstantiatePopup<PopupHelpSelect>("skillType", manager, false);
            Popup.Init(InitialIndex, OnSelect, OnCancel);
            openPopups.Add(Popup);
        }
    }

    private sealed partial class BattleMissionClosure
    {
        /// <summary>
        /// Set by each Show method in this class and overwritten on every call. It holds the most
        /// recently created mission popup.
        /// </summary>
        internal PopupBattleMissionDic Popup;
        /// <summary>
        /// Passed as the first argument to PopupBattleMissionDic.Open. It must be set before a Show
        /// method is called.
        /// </summary>
        internal string Text;
        /// <summary>
        /// The MissionData passed alongside Text. Every variant here forwards both fields
        /// unchanged.
        /// </summary>
        internal MissionData Filter;

        /// <summary>
        /// Each method here instantiates a PopupBattleMissionDic from its key, opens it with Text
        /// and Filter, and then adds it to the same static openPopups collection the other contexts
        /// use.
        /// </summary>
        internal void ShowMissionDicPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupBattleMissionDic>("?", manager, false);
            Popup.Open(Text, Filter);
            openPopups.Add(Popup);
        }

        internal void ShowPersonalMapPopup(PopupManager manager)
        {
            // The key contains a dot and a space and is passed whole. This is the only variant in
            // this class that passes true.
            Popup = InstantiatePopup<PopupBattleMissionDic>("Base Layer.PersonalMAP", manager, true);
            Popup.Open(Text, Filter);
            openPopups.Add(Popup);
        }

        internal void ShowNewFlagPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupBattleMissionDic>("new_flg", manager, false);
            Popup.Open(Text, Filter);
            openPopups.Add(Popup);
        }

        internal void ShowCharaThumbPopup(PopupManager manager)
        {
            // The key ends with an underscore, and nothing is appended before it is passed.
            Popup = InstantiatePopup<PopupBattleMissionDic>("chara_thum/chara_thum_", manager, false);
            Popup.Open(Text, Filter);
            openPopups.Add(Popup);
        }

        internal void ShowKeyedMissionPopup(PopupManager manager)
        {
            // The literal is passed to InstantiatePopup exactly as written, with the same false
            // flag and the same Open call as the other mission variants.
            Popup = InstantiatePopup<PopupBattleMissionDic>("wYgkYPjTHDsY2gAhFDWdES", manager, false);
            Popup.Open(Text, Filter);
            openPopups.Add(Popup);
        }
    }
}
