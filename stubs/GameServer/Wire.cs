// The request side of the wire format (shared/endpoints.md §W): form fields p and h, p being
// GameHelper.EncryptText of "k1 α v1 β k2 α v2 … β h α HashString(v1+v2+…+signingKey)" and h
// being HashString(v1+v2+…). The game's own GameHelper decodes it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace GameServer
{
	public static class Wire
	{
		/// <summary>The key that Server signs the payload with (no setter is ever called).</summary>
		public const string SigningKey = "YOUR_SIGNING_KEY";

		/// <summary>The form fields of a POST body, else of the query string.</summary>
		public static Dictionary<string, string> ReadFields(HttpListenerRequest request)
		{
			string text = request.Url.Query.TrimStart('?');
			if (request.HasEntityBody)
			{
				using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
				{
					text = reader.ReadToEnd();
				}
			}
			var fields = new Dictionary<string, string>();
			foreach (string part in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = part.IndexOf('=');
				string key = eq < 0 ? part : part.Substring(0, eq);
				string value = eq < 0 ? "" : part.Substring(eq + 1);
				fields[Uri.UnescapeDataString(key)] = Uri.UnescapeDataString(value);
			}
			return fields;
		}

		/// <summary>
		/// Decodes p into its pairs, in the order the client wrote them, without the trailing "h"
		/// pair, and checks both hashes. Returns null when the request is sound, else what is wrong.
		/// No p at all is an empty table (the client sends those as a plain GET).
		/// </summary>
		public static string Decode(Dictionary<string, string> fields, out List<KeyValuePair<string, string>> pairs)
		{
			pairs = new List<KeyValuePair<string, string>>();
			string p;
			if (!fields.TryGetValue("p", out p))
			{
				return null;
			}
			string plain;
			try
			{
				// Base64 has no spaces: a '+' that a query string turned into ' ' is put back.
				plain = GameHelper.DecryptText(p.Replace(' ', '+'));
			}
			catch (Exception e) when (e is FormatException || e is System.Security.Cryptography.CryptographicException)
			{
				return "p does not decrypt";
			}
			string innerHash = null;
			foreach (string item in plain.Split(GameHelper.TokenBeta))
			{
				int at = item.IndexOf(GameHelper.TokenAlpha, StringComparison.Ordinal);
				if (at < 0)
				{
					return "a pair without a key";
				}
				string key = item.Substring(0, at);
				string value = item.Substring(at + GameHelper.TokenAlpha.Length);
				if (key == "h" && innerHash == null)
				{
					innerHash = value;
					continue;
				}
				if (innerHash != null)
				{
					return "pairs after the hash";
				}
				pairs.Add(new KeyValuePair<string, string>(key, value));
			}
			var values = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in pairs)
			{
				values.Append(pair.Value);
			}
			if (innerHash != GameHelper.HashString(values + SigningKey))
			{
				return "bad inner hash";
			}
			string h;
			if (fields.TryGetValue("h", out h) && h != GameHelper.HashString(values.ToString()))
			{
				return "bad h";
			}
			return null;
		}
	}

	/// <summary>
	/// An error answer: code≠0 with result.popupData (shown by Api.GameStart) and result.retryFlag
	/// (1 = the client sends the request again). Codes 11001 and 11002 send the client to Title.
	/// </summary>
	public sealed class ApiError : Exception
	{
		public const int BadRequestCode = 10001;
		public const int InvalidInputCode = 10002;
		public const int SessionCode = 11001;

		public int Code { get; private set; }
		public string Title { get; private set; }
		public string Text { get; private set; }
		public int RetryFlag { get; private set; }

		public ApiError(int code, string title, string text, int retryFlag = 0) : base(text)
		{
			Code = code;
			Title = title;
			Text = text;
			RetryFlag = retryFlag;
		}

		public static ApiError BadRequest(string why)
		{
			return new ApiError(BadRequestCode, "エラー", "不正なリクエストです。(" + why + ")");
		}

		public static ApiError Invalid(string text)
		{
			return new ApiError(InvalidInputCode, "エラー", text);
		}

		public static ApiError Session()
		{
			return new ApiError(SessionCode, "エラー", "ユーザー情報を確認できませんでした。\nタイトルに戻ります。");
		}
	}

	/// <summary>One request as the handlers see it.</summary>
	public sealed class Call
	{
		/// <summary>Endpoints under these folders never raise downloadFlg (they run before or during a download).</summary>
		private static readonly string[] NoDownloadCheckFolders = { "common/", "download/", "migration/", "tutorial/" };

		public ServerHost Host { get; private set; }

		/// <summary>The endpoint, e.g. "common/userLogin".</summary>
		public string Path { get; private set; }

		/// <summary>The decoded pairs (userID, ulh, appAccessToken… included), in the client's order.</summary>
		public List<KeyValuePair<string, string>> Pairs { get; private set; }

		/// <summary>"http://HOST/" as the client reached this server.</summary>
		public string BaseUrl { get; private set; }

		public DateTime Now { get; private set; }

		/// <summary>The user that userID names, when one exists, not checked against ulh.</summary>
		public User Claimed { get; private set; }

		/// <summary>
		/// The user of this request once RequireUser has checked it, or the one a handler created
		/// or switched to. Its data then goes into the answer (userData, userCardDataList, … as
		/// Api.ApplyUserData reads them).
		/// </summary>
		public User User { get; set; }

		/// <summary>Set by a handler to leave the user's data out of the answer.</summary>
		public bool SkipUserData { get; set; }

		/// <summary>
		/// Set by a handler whose answer's result is a JSON array (a client that reads result
		/// itself as a list); it then stands for the dictionary the handler returns.
		/// </summary>
		public List<object> ResultList { get; set; }

		/// <summary>True for the folders that never raise downloadFlg.</summary>
		public bool NoDownloadCheck { get; set; }

		public State State { get { return Host.State; } }

		public DataFiles Files { get { return Host.Files; } }

		internal Call(ServerHost host, string path, List<KeyValuePair<string, string>> pairs, string baseUrl)
		{
			Host = host;
			Path = path;
			Pairs = pairs;
			BaseUrl = baseUrl;
			Now = host.Clock();
			uint id;
			if (uint.TryParse(Str("userID"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
			{
				Claimed = host.State.Find(id);
				if (Claimed != null) Claimed.Recover(Now);
			}
			foreach (string folder in NoDownloadCheckFolders)
			{
				if (path.StartsWith(folder, StringComparison.Ordinal)) NoDownloadCheck = true;
			}
		}

		public bool Has(string key)
		{
			return Str(key) != null;
		}

		public string Str(string key, string defaultValue = null)
		{
			foreach (KeyValuePair<string, string> pair in Pairs)
			{
				if (pair.Key == key) return pair.Value;
			}
			return defaultValue;
		}

		public long Long(string key, long defaultValue = 0)
		{
			long value;
			return long.TryParse(Str(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public int Int(string key, int defaultValue = 0)
		{
			return (int)Long(key, defaultValue);
		}

		public uint UInt(string key, uint defaultValue = 0)
		{
			return (uint)Long(key, defaultValue);
		}

		/// <summary>
		/// The user of this request, checked: userID must name a user and ulh must be that user's
		/// login hash. Otherwise the session error (code 11001: popup, then Title).
		/// </summary>
		public User RequireUser()
		{
			if (Claimed == null || string.IsNullOrEmpty(Claimed.LoginHash) || Str("ulh") != Claimed.LoginHash)
			{
				throw ApiError.Session();
			}
			User = Claimed;
			return User;
		}
	}
}
