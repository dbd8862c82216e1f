/*
 * Runs an authorization round trip in a web browser, either to link the current account (REGIST)
 * or to take over another account's data (CONNECT). PageOpen stores the mode, a fresh nonce and
 * the completion callback in static fields, makes sure a URL receiver object exists, and opens the
 * authorization page. The URL that comes back through MyUrlReceiver is passed to
 * RecieveDataConnect, which reads the tokens from its query and posts them to one of two server
 * endpoints. The response is written into the user session, and that session goes to the stored
 * callback, whose continuation shows the result. PageOpen must run first, because the receive path
 * reads the state it sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Elnotec;

public class IxnetecConnect : MonoBehaviour
{
    public enum AuthorizeMode
    {
        REGIST,
        CONNECT,
    }
    private static readonly string DORDAREN_CONNECT_RELEASE_URL = "https://auth.example/connect/authorization";
    private static readonly string DORDAREN_CONNECT_STG_URL = "https://stg.auth.example/connect/authorization";
    private static readonly string DORDAREN_CONNECT_DEV_URL = "https://dev.auth.example/connect/authorization";
    private static readonly string REDIRECT_URL_FORMAT = "{0}://connect";
    private static readonly string APP_CLIENT_ID = "YOUR_CLIENT_ID";
    private static readonly string RESPONSE_TYPE = "id_token%20token";
    private static readonly string SCOPE = "openid";
    private static readonly string URL_RECEIVE_OBJ_PATH = "Util/MyUrlReceiver";
    private static readonly string URL_RECEIVE_OBJ_NAME = "MyUrlReceiver";
    private static readonly int NONCE_LENGTH= 10;

    /// <summary>
    /// Set by PageOpen and read by RecieveDataConnect to choose between the userLink and dataLink
    /// requests.
    /// </summary>
    private static AuthorizeMode s_AuthorizeState;
    private static GameObject m_URLReceiveObj;
    /// <summary>
    /// Nonce placed in the authorization URL and sent again with whichever migration request
    /// follows.
    /// </summary>
    private static string s_Nonce;
    /// <summary>
    /// Receives the updated session and a continuation that shows the result. When it is null, the
    /// server response is still written to the session, but no popup or scene change follows.
    /// </summary>
    private static Action<ActivationHost, Action> s_SaveEndCallback;

    private static bool s_isSafariOpen;
    /// <summary>
    /// Stops more than one returned URL being handled per PageOpen; PageOpen clears it and the
    /// first RecieveDataConnect sets it.
    /// </summary>
    private static bool s_isRecived;
    public static void PageOpen(AuthorizeMode state, Action<ActivationHost, Action> _endCallback = null, bool isSfSafariOpen = false)
    {
        s_isRecived = false;
        s_isSafariOpen = isSfSafariOpen;
        s_SaveEndCallback = null;
        s_SaveEndCallback = _endCallback;

        if (m_URLReceiveObj == null)
        {
            // Created only once and kept in a static field. The name is reset because Instantiate
            // appends "(Clone)" to it.
            m_URLReceiveObj = Instantiate(Resources.Load(URL_RECEIVE_OBJ_PATH)) as GameObject;
            m_URLReceiveObj.name = URL_RECEIVE_OBJ_NAME;
        }

        s_Nonce = GameDataHub.GenerateRandomCode(NONCE_LENGTH, string.Empty);
        s_AuthorizeState = state;

        Hashtable param = new Hashtable();
        param["client_id"] = APP_CLIENT_ID;
        param["nonce"] = s_Nonce;
        // The redirect URI's scheme comes from AppStrings.GetDebugSaveKey, and the URI is
        // percent-escaped before it is added.
        param["redirect_uri"] = Uri.EscapeDataString(string.Format(REDIRECT_URL_FORMAT, AppStrings.GetDebugSaveKey()));
        param["response_type"] = RESPONSE_TYPE;
        param["scope"] = SCOPE;

        // 登録アップと紐づけアップでURLを分ける
        if (s_AuthorizeState == AuthorizeMode.REGIST)
        {
            // 引き継ぎしている場合
            ActivationHost PlayerData = GameDataHub.GetUserSession();
            // The stored tokens are sent only when both are present; these are the Email and
            // Format values that ApiUserRegist stores on success.
            if (!string.IsNullOrEmpty(PlayerData.Email) && !string.IsNullOrEmpty(PlayerData.Format))
            {
                param["access_token"] = PlayerData.Email;
                param["id_token"] = PlayerData.Format;
            }
        }

        string connect_url = string.Empty;
        // Release uses the production URL, Staging and InReview use the staging one, and every
        // other build type uses the development one.
        if (GameDataHub.CurrentBuildType == BuildEnvironment.Release) {
            connect_url = DORDAREN_CONNECT_RELEASE_URL;
        }
        else if( GameDataHub.CurrentBuildType == BuildEnvironment.Staging ||  GameDataHub.CurrentBuildType == BuildEnvironment.InReview) {
            connect_url = DORDAREN_CONNECT_STG_URL;
        }
        else
        {
            connect_url = DORDAREN_CONNECT_DEV_URL;
        }
        string url = Server.DirectParameterAdd(connect_url, param);

        if(s_isSafariOpen) {
        }
        else {
            // The page is opened only when isSfSafariOpen was false.
            Browser.OpenUrl(url);
        }
    }

    public static void RecieveDataConnect(string data)
    {
        // Only the first URL after a PageOpen is handled; later ones return here until PageOpen
        // clears the flag. The flag is set before parsing, so a URL that fails still uses it up.
        if (s_isRecived)
        {
            return;
        }
        s_isRecived = true;

        // new Uri throws UriFormatException for a string that isn't a valid absolute URI.
        Uri uri = new Uri(data);
        string query = uri.Query;
        if (!string.IsNullOrEmpty(query))
        {
            Dictionary<string, string> paramsDictionary = GameDataHub.ParseQueryString(query);
            // When the query lacks either token the method ends with no popup; only an empty query
            // shows the failure message.
            if (paramsDictionary.ContainsKey("access_token") && paramsDictionary.ContainsKey("id_token"))
            {
                string access_token = paramsDictionary["access_token"];
                string id_token = paramsDictionary["id_token"];

                // 登録アプか紐づけアプかで処理を分ける
                if (s_AuthorizeState == AuthorizeMode.REGIST)
                {
                    Hashtable param = new Hashtable();
                    param["userID"] = GameDataHub.UserId;
                    param["accessToken"] = access_token;
                    param["IDToken"] = id_token;
                    // Sends the stored Avatar as the password; ApiUserRegist replaces it with the
                    // password from the response.
                    param["password"] = GameDataHub.GetUserSession().Avatar;
                    param["nonce"] = s_Nonce;

                    ApiUserRegist(param);
                }
                else
                {
                    Hashtable param = new Hashtable();

                    param["userID"] = GameDataHub.UserId;
                    param["accessToken"] = access_token;
                    param["IDToken"] = id_token;
                    param["nonce"] = s_Nonce;

                    param["loginHash"] = GameDataHub.SessionStatus;
                    param["appVersion"] = AppStrings.GetVersionString();

                    param["deviceCode"] = GameHelper.GetPlatformCode();
                    param["deviceName"] = DeviceInfo.DeviceModel;
                    param["deviceVersion"] = DeviceInfo.OperatingSystem;

                    ApiHandOverData(param);
                }
            }
        }
        else
        {
            if (s_AuthorizeState == AuthorizeMode.REGIST)
            {
                PopupManager.ShowPopupCommonConfirmMessage(TextCatalog.GetText(TextKeys.LinkFailedTitle, string.Empty), TextCatalog.GetText(TextKeys.LinkFailedMessage, string.Empty), null, true);
            }
            else
            {
                PopupManager.ShowPopupCommonConfirmMessage(TextKeys.TransferFailedTitle, TextKeys.TransferFailedMessage, null, true);
            }
        }
    }

    private static void ApiUserRegist(Hashtable hash)
    {
        Api.Request("migration/userLink", hash, (result) =>
        {
            // A null result is ignored, which leaves the session unchanged and shows no popup.
            if (result == null)
            {
                return;
            }

            ObjectReader json = new ObjectReader(result);

            if (json != null)
            {
                ActivationHost PlayerData = GameDataHub.GetUserSession();
                // Email and Format become the access and ID tokens that PageOpen sends on the next
                // REGIST.
                PlayerData.Avatar = json.GetValue<string>("password");
                PlayerData.Email = json.GetValue<string>("accessToken");
                PlayerData.Format = json.GetValue<string>("IDToken");

                if (s_SaveEndCallback != null)
                {
                    s_SaveEndCallback(PlayerData, () =>
                    {
                        PopupManager.ShowPopupCommonConfirmMessage(TextCatalog.GetText(TextKeys.LinkCompletedTitle, string.Empty), TextCatalog.GetText(TextKeys.LinkCompletedMessage, string.Empty), null, true);
                    });
                }
            }

        }, null, true);
    }

    private static void ApiHandOverData(Hashtable hash)
    {
        Api.Request("migration/dataLink", hash, (result) =>
        {
            if (result == null)
            {
                return;
            }

            ObjectReader json = new ObjectReader(result);

            if (json != null)
            {
                ActivationHost PlayerData = GameDataHub.GetUserSession();

                // Replaces the session's identity, login and token fields with the account data
                // returned by dataLink.
                PlayerData.Coins = json.GetValue<uint>("userID");
                PlayerData.Guild = json.GetValue<string>("playerID");
                PlayerData.Label = json.GetValue<string>("userName");
                PlayerData.Region = json.GetValue<string>("userNickname");
                PlayerData.UserId = json.GetValue<string>("loginHash");

                PlayerData.Avatar = json.GetValue<string>("password");
                PlayerData.Parallelism = json.GetValue<int>("downloadVersion");
                PlayerData.Email = json.GetValue<string>("accessToken");
                PlayerData.Format = json.GetValue<string>("IDToken");

                // All PlayerPrefsStore keys are deleted before the callback is invoked, and they
                // are deleted even when no callback is set.
                PlayerPrefsStore.DeleteAllKeys();

                if (s_SaveEndCallback != null)
                {
                    s_SaveEndCallback(PlayerData, () =>
                    {
                        // After the callback finishes, the counters are reset. Confirming the
                        // popup then fades out and loads the Title scene.
                        GameDataHub.ResetCounters();

                        PopupManager.ShowPopupCommonConfirmMessage(TextKeys.TransferCompletedTitle, TextKeys.TransferCompletedMessage, () =>
                        {
                            ScreenManager.FadeOut(() =>
                            {
                                UnitySceneManager.LoadScene(SceneName.Title, null, false);
                            });
                        }, true);

                    });
                }
            }

        }, null, true);
    }
}
