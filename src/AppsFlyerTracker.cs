/*
 * Wraps static calls on the AppsFlyer plugin in three groups. Init methods each set a fixed key,
 * currency code and app ID, then call init with a fixed string. SetCustomerUserId variants all
 * pass GameDataHub.UserId as text. Track methods turn one TrackingEvent and one string into a new
 * parameter dictionary and send it through trackRichEvent under the enum member's name. They share
 * one shape and differ only in which event maps to which parameter key and which fixed strings
 * fill their three-entry case. Optional-value wrappers forward with an empty string, and the class
 * holds no state beyond its read-only key names.
 */
using UnityEngine;
public class AppsFlyerTracker
{
    /// <summary>
    /// Parameter key names used in every dictionary the Track methods build. Each switch case
    /// writes either one of these keys or the trio af_currency, af_revenue and af_quantity.
    /// Changing a value here renames that parameter in every event this class sends.
    /// </summary>
    private static readonly string ParamLevel = "af_level";
    private static readonly string ParamContentId = "af_content_id";
    private static readonly string ParamStage = "af_stage";
    private static readonly string ParamStone = "af_stone";
    private static readonly string ParamValue = "af_value";
    private static readonly string ParamCurrency = "af_currency";
    private static readonly string ParamRevenue = "af_revenue";
    private static readonly string ParamQuantity = "af_quantity";
 
    /// <summary>
    /// Events are sent by name through ToString, so trackRichEvent receives the member's spelling,
    /// not its number, and renaming a member changes the event name sent. The same member goes to a
    /// different parameter key depending on which Track method is called.
    /// </summary>
    public enum TrackingEvent
    {
        af_level_achieved,
        af_patchdl,
        af_accountmake,
        af_charactormake,
        af_tutorial,
        af_tutorial_end,
        af_stage_archieved,
        af_stone_use,
        af_purchase,
    }
 
    /// <summary>
    /// Each initializer makes the same four calls in the same order, three setters and then init,
    /// and passes only fixed literals. None of them reads game data, and nothing here prevents more
    /// than one initializer from running.
    /// </summary>
    public static void InitAppsFlyerUnionGachaKey()
    {
        AppsFlyer.setAppsFlyerKey("unionGachaList");
        AppsFlyer.setCurrencyCode("slideU");
        AppsFlyer.setAppID("message");
        AppsFlyer.init("PopupNews");
    }

    /// <summary>
    /// Same four-call pattern as the other initializers, with its own fixed literals.
    /// </summary>
    public static void InitAppsFlyerDebugKey()
    {
        AppsFlyer.setAppsFlyerKey("Debug_AdvCheck");
        AppsFlyer.setCurrencyCode("card_nickname");
        AppsFlyer.setAppID("00");
        AppsFlyer.init("000000000");
    }

 
    /// <summary>
    /// Forwards to TrackGchTabEvent. With value left out, the empty string is sent, so
    /// TrackGchTabAlternate(af_patchdl) reaches the default case and sends "af_patchdl" with
    /// {af_value: ""}.
    /// </summary>
    public static void TrackGchTabAlternate (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackGchTabEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// af_stage_archieved gets the three-entry set, with value as af_revenue between two fixed
    /// strings. af_level_achieved goes to af_level, af_accountmake to af_content_id, af_tutorial to
    /// af_stage and af_tutorial_end to af_stone, and any other member to af_value. For example,
    /// (af_tutorial, "3") sends "af_tutorial" with {af_stage: "3"}.
    /// </summary>
    public static void TrackEventStoryEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        // A new dictionary is made on each call and every case adds distinct keys, so Add never
        // meets an existing key. The value is stored unchanged, with no parsing or trimming.
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_stage_archieved:
                // The currency and quantity entries are fixed literals; only af_revenue carries
                // the caller's value.
                eventValues.Add(ParamCurrency, "イベントストーリー");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "levelUpReward");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_accountmake:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial_end:
                eventValues.Add(ParamStone, value);
                break;
            // Members with no case of their own, and any integer cast to TrackingEvent that
            // matches no member, land here and carry the value under af_value.
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        // ToString gives the member name, such as "af_stage_archieved". For an integer cast that
        // matches no member it gives the number's digits instead, and those digits become the
        // event name.
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Same shape as TrackEventStoryEvent but routed differently. af_stone_use gets the three-entry
    /// set, af_charactormake goes to af_content_id, af_tutorial_end to af_stage and
    /// af_stage_archieved to af_stone. af_accountmake and af_tutorial fall through to af_value.
    /// </summary>
    public static void TrackStoneUseEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_stone_use:
                eventValues.Add(ParamCurrency, "_");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "coopBattleData");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_charactormake:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial_end:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_stage_archieved:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Forwards to TrackPaymentRetryEvent, passing an empty string when no value is given.
    /// </summary>
    public static void TrackPaymentRetryWithDefault (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackPaymentRetryEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Every SetCustomerUserIdVariant method has this same single call, so any of them passes the
    /// same ID. That ID is whatever GameDataHub.UserId holds at the moment of the call, converted
    /// with ToString.
    /// </summary>
    public static void SetCustomerUserIdVariant1 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Identical to the other SetCustomerUserIdVariant methods.
    /// </summary>
    public static void SetCustomerUserIdVariant8 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Fixed literals only. One of them contains a {0} format item, and since no formatting is
    /// applied the braces reach setCurrencyCode as written.
    /// </summary>
    public static void InitAppsFlyerStoryKey ()
    {
        AppsFlyer.setAppsFlyerKey("story_name");
        AppsFlyer.setCurrencyCode("×{0}");
        AppsFlyer.setAppID("charaID");
        AppsFlyer.init("battle_result_eventpoint_format");
    }
 
    /// <summary>
    /// Sets currency code "JPY", the same currency TrackPurchaseEvent writes under af_currency for
    /// af_purchase. The string passed to setAppsFlyerKey is also the one given to init.
    /// </summary>
    public static void InitAppsFlyerJpKey ()
    {
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setCurrencyCode("JPY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");
    }
 
    /// <summary>
    /// Forwards to TrackPurchaseEvent. TrackPurchaseAlternate(af_purchase) with no value sends
    /// af_revenue as the empty string.
    /// </summary>
    public static void TrackPurchaseAlternate (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackPurchaseEvent (trackingEvent, value);
    }

 
     /// <summary>
     /// Same four-call pattern as the other initializers, with fixed literals.
     /// </summary>
     public static void InitAppsFlyerMstInfoKey ()
    {
        AppsFlyer.setAppsFlyerKey("mst_info_id");
        AppsFlyer.setCurrencyCode("open_menu");
        AppsFlyer.setAppID("user_id");
        AppsFlyer.init("=");
    }
 
    /// <summary>
    /// Unlike most Track methods, no case here writes af_level. af_level_achieved goes to
    /// af_content_id, af_tutorial gets the three-entry set, af_accountmake goes to af_stage and
    /// af_charactormake to af_stone. So (af_level_achieved, "20") sends {af_content_id: "20"}.
    /// </summary>
    public static void TrackUnitSkillInfoEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_tutorial:
                eventValues.Add(ParamCurrency, "unit_skill_info");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "achive_type");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_accountmake:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_charactormake:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Same four-call pattern; its currency code is a fixed literal like the others.
    /// </summary>
    public static void InitAppsFlyerSkillKey ()
    {
        AppsFlyer.setAppsFlyerKey("skill");
        AppsFlyer.setCurrencyCode("Directory not Exists[");
        AppsFlyer.setAppID("common_ok");
        AppsFlyer.init("PopupEventRule");
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant9 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Same four-call pattern. Its currency code is one full-width character, passed on unchanged.
    /// </summary>
    public static void InitAppsFlyerIdKey ()
    {
        AppsFlyer.setAppsFlyerKey("id");
        AppsFlyer.setCurrencyCode("｛");
        AppsFlyer.setAppID("skinship/process");
        AppsFlyer.init("userID");
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant5 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Same four-call pattern; the string given to init ends with a space and is passed on as
    /// written.
    /// </summary>
    public static void InitAppsFlyerUnitEditKey ()
    {
        AppsFlyer.setAppsFlyerKey("UnitEdit");
        AppsFlyer.setCurrencyCode("mstEventRaidID");
        AppsFlyer.setAppID("banner/banner_01");
        AppsFlyer.init("OnAutoEditEnd : ");
    }
 
    /// <summary>
    /// Forwards to TrackWaveRewardEvent. With no value, af_tutorial_end sends af_revenue "" beside
    /// its two fixed strings.
    /// </summary>
    public static void TrackWaveRewardWithDefault (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackWaveRewardEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant2 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Same four-call pattern; every argument is a string literal, including the one given to init.
    /// </summary>
    public static void InitAppsFlyerZeroKey ()
    {
        AppsFlyer.setAppsFlyerKey("0.00");
        AppsFlyer.setCurrencyCode("raid_title");
        AppsFlyer.setAppID("status_lvl2");
        AppsFlyer.init("null");
    }
 
    /// <summary>
    /// Has no three-entry case, so it never sends af_currency, af_revenue or af_quantity.
    /// af_level_achieved goes to af_level, af_stage_archieved to af_content_id, af_purchase to
    /// af_stage, and everything else to af_value. As a result, (af_purchase, "980") sends
    /// {af_stage: "980"} rather than a revenue entry.
    /// </summary>
    public static void TrackBootEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_stage_archieved:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_purchase:
                eventValues.Add(ParamStage, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant12 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Forwards to TrackGchTabEvent exactly as TrackGchTabAlternate and TrackGchTabWithDefault do.
    /// </summary>
    public static void TrackGchTabSecondary (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackGchTabEvent (trackingEvent, value);
    }
 
    public static void TrackGchTabWithDefault (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackGchTabEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant13 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Same four-call pattern. The app ID string contains a {0} format item that is not filled in.
    /// </summary>
    public static void InitAppsFlyerBytesKey ()
    {
        AppsFlyer.setAppsFlyerKey(".bytes");
        AppsFlyer.setCurrencyCode("userID");
        AppsFlyer.setAppID("cdf_icon_type_s_{0}");
        AppsFlyer.init("skinshipCardList");
    }
 
    /// <summary>
    /// Routes events exactly as TrackStoneUseEvent does, with af_stone_use getting the three-entry
    /// set; only the two fixed strings of that case differ.
    /// </summary>
    public static void TrackMovieEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_stone_use:
                eventValues.Add(ParamCurrency, "/movie");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "userID");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_charactormake:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial_end:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_stage_archieved:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        // The event name comes from the enum, so the same payload can go out under any member that
        // reaches the default case.
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant4 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Forwards to TrackUnitSkillInfoEvent, passing an empty string when value is left out.
    /// </summary>
    public static void TrackUnitSkillInfoAlternate (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackUnitSkillInfoEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant7 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// af_tutorial_end gets the three-entry set. af_level_achieved goes to af_level, af_patchdl to
    /// af_content_id, af_charactormake to af_stage and af_tutorial to af_stone. TrackTimelineEvent
    /// and TrackWaveRewardEvent use this same routing with other fixed strings.
    /// </summary>
    public static void TrackPaymentRetryEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_tutorial_end:
                // af_currency here is a fixed multi-line Japanese text with embedded line breaks,
                // sent unchanged as a parameter value.
                eventValues.Add(ParamCurrency, "決済処理が完了できませんでした。\n時間をおいて再度、同額の「購入」ボタンをタップしてください。\n※決済処理再開による新たな課金は発生いたしません。");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "00");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_patchdl:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_charactormake:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Only af_purchase carries a currency: af_currency "JPY", af_revenue the caller's value and
    /// af_quantity "1". The value is not parsed, so (af_purchase, "480") sends {af_currency: "JPY",
    /// af_revenue: "480", af_quantity: "1"}, and any text, including an empty one, goes out as
    /// given. af_tutorial goes to af_content_id, af_stage_archieved to af_stage and af_stone_use to
    /// af_stone.
    /// </summary>
    public static void TrackPurchaseEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_purchase:
                eventValues.Add(ParamCurrency, "JPY");
                eventValues.Add(ParamRevenue, value);
                // Quantity is always "1", whatever value is passed.
                eventValues.Add(ParamQuantity, "1");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_stage_archieved:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_stone_use:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Forwards to TrackUnitSkillInfoEvent, the same as the Alternate and WithDefault wrappers.
    /// </summary>
    public static void TrackUnitSkillInfoSecondary (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackUnitSkillInfoEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant6 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Has only two explicit cases: af_level_achieved goes to af_level and af_stone_use to
    /// af_content_id. Every other member, including af_purchase, falls through to af_value.
    /// </summary>
    public static void TrackOpenMenuEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_stone_use:
                eventValues.Add(ParamContentId, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Same four-call pattern. Its currency code is Japanese text, passed on unchanged.
    /// </summary>
    public static void InitAppsFlyerNextMenuKey ()
    {
        AppsFlyer.setAppsFlyerKey("next_menu");
        AppsFlyer.setCurrencyCode("ミュート");
        AppsFlyer.setAppID("battle/recovery");
        AppsFlyer.init("mstCardID");
    }
 
    /// <summary>
    /// Same four-call pattern as the other initializers, with fixed literals.
    /// </summary>
    public static void InitAppsFlyerFormKey ()
    {
        AppsFlyer.setAppsFlyerKey("form");
        AppsFlyer.setCurrencyCode("next_menu");
        AppsFlyer.setAppID("goldsp");
        AppsFlyer.init("PopupSelectPeriod");
    }
 
    /// <summary>
    /// Same four-call pattern as the other initializers, with fixed literals.
    /// </summary>
    public static void InitAppsFlyerSkinshipKey ()
    {
        AppsFlyer.setAppsFlyerKey("skinship_magic_quartz_yellow");
        AppsFlyer.setCurrencyCode("count");
        AppsFlyer.setAppID("common_symbol_slash");
        AppsFlyer.init("targetTeam");
    }
 
    /// <summary>
    /// Same routing as TrackUnitSkillInfoEvent and differs only in the two fixed strings of its
    /// af_tutorial case, so af_level_achieved goes to af_content_id here as well.
    /// </summary>
    public static void TrackSkillEffectEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_tutorial:
                eventValues.Add(ParamCurrency, "skill_effect1");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "masterVersion");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_accountmake:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_charactormake:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Same routing as TrackPaymentRetryEvent; only the fixed af_currency and af_quantity strings
    /// of the af_tutorial_end case differ.
    /// </summary>
    public static void TrackTimelineEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_tutorial_end:
                eventValues.Add(ParamCurrency, "SETimeline");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "readFlg");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_patchdl:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_charactormake:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Same four-call pattern. Here the key passed is a colour-like string, used as the literal it
    /// is.
    /// </summary>
    public static void InitAppsFlyerColorKey ()
    {
        AppsFlyer.setAppsFlyerKey("#3c3c3cff");
        AppsFlyer.setCurrencyCode("common/userLogin");
        AppsFlyer.setAppID("master/");
        AppsFlyer.init("mst_area_mission");
    }
 
    /// <summary>
    /// Forwards to TrackPurchaseEvent in the same way as TrackPurchaseAlternate.
    /// </summary>
    public static void TrackPurchaseWithDefault (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackPurchaseEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant3 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Forwards to TrackUnitSkillInfoEvent, passing an empty string when value is left out.
    /// </summary>
    public static void TrackUnitSkillInfoWithDefault (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackUnitSkillInfoEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Forwards to TrackTimelineEvent. With no value, af_tutorial_end sends an empty af_revenue.
    /// </summary>
    public static void TrackTimelineWithDefault (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackTimelineEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Same routing as TrackPaymentRetryEvent, with af_tutorial_end carrying two other fixed
    /// strings around the caller's revenue value.
    /// </summary>
    public static void TrackWaveRewardEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_tutorial_end:
                eventValues.Add(ParamCurrency, "waveReward");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "prefab is null");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_patchdl:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_charactormake:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Forwards to TrackOpenMenuEvent. With no value, af_level_achieved sends {af_level: ""}.
    /// </summary>
    public static void TrackOpenMenuWithDefault (AppsFlyerTracker.TrackingEvent trackingEvent, string value = "")
    {
        TrackOpenMenuEvent (trackingEvent, value);
    }
 
    /// <summary>
    /// Same routing as TrackPurchaseEvent. af_purchase gets the three-entry set, af_tutorial goes
    /// to af_content_id, af_stage_archieved to af_stage and af_stone_use to af_stone.
    /// </summary>
    public static void TrackGchTabEvent (AppsFlyerTracker.TrackingEvent trackingEvent, string value)
    {
        var eventValues = new System.Collections.Generic.Dictionary<string, string>();
        switch (trackingEvent)
        {
            case AppsFlyerTracker.TrackingEvent.af_purchase:
                // The {0} format items in the currency and quantity strings are never filled in
                // here, so the text is sent with its braces.
                eventValues.Add(ParamCurrency, "gch_btn_tab_{0}");
                eventValues.Add(ParamRevenue, value);
                eventValues.Add(ParamQuantity, "+{0}");
                break;
            case AppsFlyerTracker.TrackingEvent.af_level_achieved:
                eventValues.Add(ParamLevel, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_tutorial:
                eventValues.Add(ParamContentId, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_stage_archieved:
                eventValues.Add(ParamStage, value);
                break;
            case AppsFlyerTracker.TrackingEvent.af_stone_use:
                eventValues.Add(ParamStone, value);
                break;
            default:
                eventValues.Add(ParamValue, value);
                break;
        }
        AppsFlyer.trackRichEvent (trackingEvent.ToString (), eventValues);
    }
 
    /// <summary>
    /// Same single call as every other SetCustomerUserIdVariant method.
    /// </summary>
    public static void SetCustomerUserIdVariant10 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
 
    /// <summary>
    /// Last of the identical SetCustomerUserIdVariant methods; it sets the same ID as the others.
    /// </summary>
    public static void SetCustomerUserIdVariant11 ()
    {
        AppsFlyer.setCustomerUserID (GameDataHub.UserId.ToString ());
    }
}
