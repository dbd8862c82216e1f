// The startup part's endpoints: review check, registration, login, push token, user data, login
// bonus, account link (migration/*) and the tutorial's progress and header.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public static partial class Endpoints
	{
		/// <summary>The normal login bonus: free stones by day of a 7-day cycle.</summary>
		private static readonly int[] LoginBonusStones = { 5, 5, 5, 10, 5, 5, 30 };

		/// <summary>The cycle's day that also brings a character's letter (EffectData effectType 1, letterID a mst_chara_id).</summary>
		private const int LoginBonusLetterDay = 7;
		private const int LoginBonusLetterChara = 101;

		/// <summary>AppStrings.ItemCategory.Billing: a stone reward.</summary>
		private const int RewardTypeStone = 1;

		/// <summary>The free stone's mst_item_id: a stone reward's reward_type_value (the client looks its item up).</summary>
		private const int FreeStoneItemId = 1;

		/// <summary>The red perfumes a new player holds for the tutorial's skinship (4 of item_value 10 open the first bonus, at 30).</summary>
		private const int TutorialPerfumes = 4;

		/// <summary>Boot/Startup: in_review_status 1 for an app version under review.</summary>
		[Endpoint("common/checkInReview")]
		private static Dictionary<string, object> CheckInReview(Call call)
		{
			return new Dictionary<string, object>
			{
				{ "in_review_status", call.Host.ReviewVersions.Contains(call.Str("appVersion", "")) ? 1 : 0 },
			};
		}

		/// <summary>StartupFlow.SendUserRegist: a new user; the answer is read by UserRecord.</summary>
		[Endpoint("common/userRegist")]
		private static Dictionary<string, object> UserRegist(Call call)
		{
			string userName = call.Str("userName", "").Trim();
			string nickname = call.Str("userNickname", "").Trim();
			if (userName.Length == 0 || nickname.Length == 0)
			{
				throw ApiError.Invalid("名前を入力してください。");
			}
			User user = call.State.Create(call.Now);
			user.UserName = userName;
			user.UserNickname = nickname;
			user.Birthday = call.Str("birthday", "");
			user.AppVersion = call.Str("appVersion", "");
			user.DeviceCode = call.Int("deviceCode");
			user.DeviceName = call.Str("deviceName", "");
			user.DeviceVersion = call.Str("deviceVersion", "");
			// The tutorial's skinship uses every red perfume held (TutorialManager.OnSkinshipItemCheck), enough to open a personal bonus.
			user.AddItem(CardBook.PerfumeItem, TutorialPerfumes);
			call.User = user;
			return Account(call, user);
		}

		/// <summary>The account record that UserRecord (regist) and migration/dataLink read.</summary>
		private static Dictionary<string, object> Account(Call call, User user)
		{
			return new Dictionary<string, object>
			{
				{ "userID", user.UserId },
				{ "playerID", user.PlayerId },
				{ "userName", user.UserName },
				{ "userNickname", user.UserNickname },
				{ "exp", user.Exp },
				{ "level", user.Level },
				{ "userMaxAp", user.MaxSp },
				{ "userAp", user.Sp },
				{ "userMaxBp", user.MaxBp },
				{ "userBp", user.Bp },
				{ "loginHash", user.LoginHash },
				{ "password", user.Password },
				{ "masterVersion", call.Files.Version(0) },
				{ "downloadVersion", user.DownloadVersion },
			};
		}

		/// <summary>StartupFlow.RequestUserLogin: what to open after login.</summary>
		[Endpoint("common/userLogin")]
		private static Dictionary<string, object> UserLogin(Call call)
		{
			User user = call.RequireUser();
			user.LastLoginTime = call.Now;
			user.AppVersion = call.Str("appVersion", user.AppVersion);
			user.DeviceVersion = call.Str("deviceVersion", user.DeviceVersion);
			string pushToken = call.Str("devicePushToken", "");
			if (pushToken.Length > 0)
			{
				user.PushToken = pushToken;
			}
			return new Dictionary<string, object>
			{
				{ "isLoginBonusFlg", LoginBonusDue(call, user) ? 1 : 0 },
				{ "battleComeBackID", user.BattleComeBackId },
				{ "tutorialProgress", user.TutorialProgress },
				{ "dialogTurtorialProgress", user.DialogFlags() },
				{ "beginnerMissionFlg", user.BeginnerMissionFlag ? 1 : 0 },
				{ "fileList", user.DownloadVersion != call.Files.Version(0) ? 1 : 0 },
			};
		}

		/// <summary>NativeAttachManager: stores the device's push token.</summary>
		[Endpoint("common/registPushToken")]
		private static Dictionary<string, object> RegistPushToken(Call call)
		{
			User user = call.RequireUser();
			user.PushToken = call.Str("devicePushToken", "");
			user.DeviceCode = call.Int("deviceCode", user.DeviceCode);
			return new Dictionary<string, object>();
		}

		/// <summary>MainMenuScene, StartupFlow: the whole user (added to every answer anyway).</summary>
		[Endpoint("common/getUserGameData")]
		private static Dictionary<string, object> GetUserGameData(Call call)
		{
			User user = call.RequireUser();
			return new Dictionary<string, object>
			{
				{ "battleComeBackID", user.BattleComeBackId },
			};
		}

		private static bool LoginBonusDue(Call call, User user)
		{
			return user.LoginBonusDate != User.Day(call.Now);
		}

		/// <summary>
		/// LoginBonusMenu: on the first call of a day the next day of the cycle is given (free
		/// stones); the answer lists the cycle with the days received (LoginBonusGroups).
		/// </summary>
		[Endpoint("common/loginBonus")]
		private static Dictionary<string, object> LoginBonus(Call call)
		{
			User user = call.RequireUser();
			if (LoginBonusDue(call, user))
			{
				user.FreeStone += LoginBonusStones[user.LoginBonusCount % LoginBonusStones.Length];
				user.LoginBonusCount++;
				user.LoginBonusDate = User.Day(call.Now);
			}
			int day = (user.LoginBonusCount - 1) % LoginBonusStones.Length + 1;
			var bonuses = new List<object>();
			for (int i = 0; i < LoginBonusStones.Length; i++)
			{
				bonuses.Add(new Dictionary<string, object>
				{
					{ "day", i + 1 },
					{ "reward_type", RewardTypeStone },
					{ "reward_type_value", FreeStoneItemId },
					{ "reward_count", LoginBonusStones[i] },
					{ "effectType", i + 1 == LoginBonusLetterDay ? 1 : 0 },
					{ "letterID", i + 1 == LoginBonusLetterDay ? LoginBonusLetterChara : 0 },
				});
			}
			var normal = new Dictionary<string, object>
			{
				{ "loginBonusName", "ログインボーナス" },
				{ "description", string.Format("{0}日目のボーナスを受け取りました。", day) },
				{ "backgroundImage", "" },
				{ "loginBonusCount", user.LoginBonusCount == 0 ? 0 : day },
				{ "bonusDataList", bonuses },
			};
			return new Dictionary<string, object>
			{
				{ "rookieLoginBonusDataList", new List<object>() },
				{ "normalLoginBonusDataList", new List<object> { normal } },
				{ "eventLoginBonusDataList", new List<object>() },
			};
		}

		/// <summary>IxnetecConnect: links the account to the provider's id token.</summary>
		[Endpoint("migration/userLink")]
		private static Dictionary<string, object> UserLink(Call call)
		{
			User user = call.RequireUser();
			string idToken = call.Str("IDToken", "");
			if (idToken.Length == 0 || call.Str("accessToken", "").Length == 0)
			{
				throw ApiError.Invalid("連携に失敗しました。");
			}
			User other = call.State.Users.FirstOrDefault(u => u.LinkedIdToken == idToken && u != user);
			if (other != null)
			{
				throw ApiError.Invalid("このアカウントは既に他のデータと連携しています。");
			}
			user.LinkedIdToken = idToken;
			user.LinkedAccessToken = call.Str("accessToken");
			return new Dictionary<string, object>
			{
				{ "password", user.Password },
				{ "accessToken", user.LinkedAccessToken },
				{ "IDToken", user.LinkedIdToken },
			};
		}

		/// <summary>IxnetecConnect: hands the account linked to the id token over to this device.</summary>
		[Endpoint("migration/dataLink")]
		private static Dictionary<string, object> DataLink(Call call)
		{
			string idToken = call.Str("IDToken", "");
			User user = idToken.Length == 0 ? null : call.State.Users.FirstOrDefault(u => u.LinkedIdToken == idToken);
			if (user == null)
			{
				throw ApiError.Invalid("連携されたデータが見つかりませんでした。");
			}
			// A new login hash: the device that had the account before loses its session.
			user.LoginHash = State.RandomHex(16);
			user.LinkedAccessToken = call.Str("accessToken", user.LinkedAccessToken);
			user.AppVersion = call.Str("appVersion", user.AppVersion);
			user.DeviceCode = call.Int("deviceCode", user.DeviceCode);
			user.DeviceName = call.Str("deviceName", user.DeviceName);
			user.DeviceVersion = call.Str("deviceVersion", user.DeviceVersion);
			call.User = user;
			Dictionary<string, object> result = Account(call, user);
			result["accessToken"] = user.LinkedAccessToken;
			result["IDToken"] = user.LinkedIdToken;
			return result;
		}

		/// <summary>TutorialManager.SetFirstProgress: the tutorial step reached.</summary>
		[Endpoint("tutorial/progress")]
		private static Dictionary<string, object> TutorialProgress(Call call)
		{
			User user = call.RequireUser();
			if (!call.Has("progress"))
			{
				throw ApiError.BadRequest("no progress");
			}
			user.TutorialProgress = call.Int("progress");
			StoryBook.TutorialProgressed(call, user);
			return new Dictionary<string, object>
			{
				{ "tutorialProgress", user.TutorialProgress },
			};
		}

		/// <summary>TutorialManager.SetSeccondProgress: one of the dialog tutorials seen (tutorialNo is 1-based).</summary>
		[Endpoint("tutorial/dialogProgress")]
		private static Dictionary<string, object> TutorialDialogProgress(Call call)
		{
			User user = call.RequireUser();
			int number = call.Int("tutorialNo");
			if (number < 1 || number > 1000)
			{
				throw ApiError.BadRequest("tutorialNo " + number);
			}
			while (user.DialogProgress.Count < number)
			{
				user.DialogProgress.Add(false);
			}
			user.DialogProgress[number - 1] = true;
			// 99 is no dialog: the beginner missions' explanation, after which the login no longer opens them.
			user.BeginnerMissionFlag |= number == 99;
			return new Dictionary<string, object>
			{
				{ "dialogTurtorialProgress", user.DialogFlags() },
			};
		}

		/// <summary>TutorialManager.UpdateHeaderAPI: the header's items, stones and BP.</summary>
		[Endpoint("tutorial/userHeader")]
		private static Dictionary<string, object> TutorialUserHeader(Call call)
		{
			User user = call.RequireUser();
			return new Dictionary<string, object>
			{
				{ "stone", user.PaymentStone + user.FreeStone },
				{ "user_max_bp", user.MaxBp },
				{ "user_bp", user.Bp },
			};
		}
	}
}
