// Stand-in for the AppsFlyer Unity SDK (the AppsFlyer class of the attribution service). Nothing is
// sent and nothing is recorded: each call writes one Debug.Log line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("[AppsFlyer stand-in] setAppsFlyerKey " + key);
    }

    public static void setAppID(string appleAppId)
    {
        Debug.Log("[AppsFlyer stand-in] setAppID " + appleAppId);
    }

    public static void setCurrencyCode(string currencyCode)
    {
        Debug.Log("[AppsFlyer stand-in] setCurrencyCode " + currencyCode);
    }

    public static void init(string devKey)
    {
        Debug.Log("[AppsFlyer stand-in] init " + devKey);
    }

    public static void setCustomerUserID(string id)
    {
        Debug.Log("[AppsFlyer stand-in] setCustomerUserID " + id);
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        string values = eventValues == null ? "" : string.Join(", ", eventValues.Select(p => p.Key + "=" + p.Value));
        Debug.Log("[AppsFlyer stand-in] trackRichEvent " + eventName + " {" + values + "}");
    }
}
