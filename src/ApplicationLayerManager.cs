/*
 * Turns slash-separated command strings from web pages and banners into game actions. Both entry
 * points hand a path to CatchTransMessageSB, which acts on the first segment. Some commands act at
 * once, such as playing a sound, setting a title or opening a URL. Navigation commands instead set
 * a scene, a screen and parameters, which run after LoadNext has faded the screen out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ApplicationLayerManager
{
	public static void WebMediatorTransMessage(WebMediatorMessage message)
	{
		CatchTransMessageSB(message.path, message.args);
	}

	/// <summary>
	/// The raw string is parsed into a WebMediatorMessage, so banners and web views share the same
	/// command routing.
	/// </summary>
	public void BannerTransMessage(string rawMessage)
	{
		WebMediatorMessage webMediatorMessage = new WebMediatorMessage(rawMessage);
		CatchTransMessageSB(webMediatorMessage.path, webMediatorMessage.args);
	}

	public static void CatchTransMessageSB(string message, Hashtable data = null)
	{
		if (string.IsNullOrEmpty(message))
		{
			return;
		}
		ScreenId menuTarget = ScreenId.None;
		SceneName sceneKind = SceneName.None;
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		bool flag = false;
		// A leading slash is trimmed so that "/story" and "story" both give "story" as segment 0.
		message = message.TrimStart('/');
		string[] array = message.Split('/');
		bool useMenuLoad = false;
		if (array.Length >= 1 && !string.IsNullOrEmpty(array[0]))
		{
			switch (array[0])
			{
			case "wevbiew_close":
				SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
				break;
			// Expects the sound id in the third segment, as in "se_play/x/123", which plays sound
			// 123.
			case "se_play":
			{
				uint num2 = uint.Parse(array[2]);
				SoundManager.PlaySE(num2, false);
				break;
			}
			case "set_title":
				SingletonMonoBehaviour<WebviewManager>.Instance.UpdateTitle(array[2]);
				break;
			case "story":
				flag = true;
				sceneKind = SceneName.MainMenu;
				menuTarget = ScreenId.StoryMenuSelect;
				break;
			case "load_scene":
				flag = true;
				// For "load_scene/3/load_menu/12", sceneKind becomes 3 and menuTarget becomes 12.
				// Without the "load_menu" segments, menuTarget stays None.
				sceneKind = (SceneName)int.Parse(array[1]);
				if (array.Length >= 4 && !string.IsNullOrEmpty(array[2]) && array[2] == "load_menu")
				{
					menuTarget = (ScreenId)int.Parse(array[3]);
				}
				useMenuLoad = true;
				break;
			case "menu_pvpbattleselect":
				flag = true;
				sceneKind = SceneName.MainMenu;
				menuTarget = ScreenId.MenuPvPBattleSelect;
				useMenuLoad = true;
				break;
			case "menu_gacha":
				flag = true;
				sceneKind = SceneName.MainMenu;
				menuTarget = ScreenId.GachaMenu;
				if (array.Length >= 2)
				{
					parameters["gachaDisplayId"] = uint.Parse(array[1]);
				}
				useMenuLoad = true;
				break;
			case "skinshipcardstatus":
				flag = true;
				sceneKind = SceneName.MainMenu;
				menuTarget = ScreenId.CardSelectBase;
				parameters["type"] = CardSelectBase.CardSelectKind.SkinShip;
				break;
			case "open_URL":
			{
				// Keeps everything after the first slash, so the URL's own slashes survive the
				// split. With no slash, IndexOf gives -1, the index becomes 0 and the whole
				// message is opened.
				int startIndex = message.IndexOf("/") + 1;
				string url = message.Substring(startIndex);
				Browser.OpenUrl(url);
				break;
			}
			case "open_URL_Question":
			{
				int startIndex = message.IndexOf("/") + 1;
				string url = message.Substring(startIndex);
				Hashtable hashtable = new Hashtable();
				hashtable["id_token"] = GameDataHub.GetUserSession().Locale;
				hashtable["access_token"] = GameDataHub.GetUserSession().Notes;
				// The tokens go only to the game's own hosts; any other address opens without them.
				string url2 = (IsOwnHost(url) ? Server.DirectParameterAdd(url, hashtable) : url);
				Browser.OpenUrl(url2);
				break;
			}
			case "return_title":
				flag = true;
				sceneKind = SceneName.Title;
				break;
			case "menu_coopmain":
				flag = true;
				parameters["id"] = uint.Parse(array[1]);
				sceneKind = SceneName.MainMenu;
				menuTarget = ScreenId.MenuCoopMain;
				useMenuLoad = true;
				break;
			}
		}
		// Only navigation commands set flag. The other commands have already done their work here.
		if (!flag)
		{
			return;
		}
		// With no UnitySceneManager instance, navigation is dropped, and neither the fade nor the
		// loading-screen reset happens.
		if (!CommonBehaviour<UnitySceneManager>.IsHaveInstance())
		{
			return;
		}
		ScreenManager.LoadingScreen.Reset();
		LoadNext(delegate
		{
			PopupManager.OnPopupAllClose();
			// When CheckSceneNo accepts sceneKind, only the menu is loaded. Otherwise the whole
			// scene loads, and any menu target travels in parameters as "open_menu".
			if (UnitySceneManager.CheckSceneNo(sceneKind))
			{
				UnitySceneManager.LoadMenu(menuTarget, parameters, useMenuLoad);
			}
			else
			{
				if (menuTarget != ScreenId.None)
				{
					parameters.Add("open_menu", menuTarget);
				}
				UnitySceneManager.LoadScene(sceneKind, parameters, true);
			}
			SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		});
	}

	private static bool IsOwnHost(string url)
	{
		Uri uri;
		// Relative or unparseable URLs count as foreign. Matching uses the host only, ignoring
		// case, scheme and port.
		if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
		{
			return false;
		}
		// The current build's server and CDN hosts and the support site, as Api, WebviewManager and AppStrings name them.
		string[] ownUrls = new string[] { Api.GetURL(), WebviewManager.CdnBaseUrl, AppStrings.FaqUrl, AppStrings.TestFaqUrl };
		foreach (string ownUrl in ownUrls)
		{
			Uri ownUri;
			if (Uri.TryCreate(ownUrl, UriKind.Absolute, out ownUri) && string.Equals(uri.Host, ownUri.Host, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// If the screen is already faded out, the callback runs at once instead of waiting for a
	/// second fade.
	/// </summary>
	private static void LoadNext(Action callback)
	{
		if (!ScreenManager.IsFadeout())
		{
			ScreenManager.FadeOut(delegate
			{
				callback();
			});
		}
		else
		{
			callback();
		}
	}
}
