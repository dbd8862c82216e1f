// The game-server stand-in: HTTP on 127.0.0.1 (System.Net.HttpListener). It answers the
// endpoints of the Endpoints registry in the wire format the client speaks, keeps each user's
// state in memory and in a JSON file, and serves the files of data/ under /assets/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
	/// <summary>
	/// One running server. Tests start one in-process with <see cref="Start"/> on a free loopback
	/// port and stop it with Dispose; the console program starts one on the port it is given.
	/// </summary>
	public sealed class ServerHost : IDisposable
	{
		/// <summary>The folder under which the download files are served.</summary>
		public const string AssetsPath = "assets/";

		private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		private readonly HttpListener listener;
		private readonly object gate = new object();
		private readonly Task loop;

		/// <summary>"http://127.0.0.1:PORT", with no trailing '/': the value for env GAME_SERVER.</summary>
		public string Url { get; private set; }

		public int Port { get; private set; }

		/// <summary>The folder of the state file (state.json).</summary>
		public string DataDir { get; private set; }

		/// <summary>The game data that the server hands out (the repository's data/).</summary>
		public DataFiles Files { get; private set; }

		/// <summary>Every user's state; it is saved after each request.</summary>
		public State State { get; private set; }

		/// <summary>While set, every request but common/checkInReview is answered with maintenance 1.</summary>
		public bool Maintenance { get; set; }

		public string MaintenanceMessage { get; set; } = "ただいまメンテナンス中です。\nしばらくお待ちください。";

		/// <summary>App versions that common/checkInReview reports as in review.</summary>
		public HashSet<string> ReviewVersions { get; private set; } = new HashSet<string>();

		/// <summary>The server's clock (serverTime, login days, timestamps). Tests may replace it.</summary>
		public Func<DateTime> Clock { get; set; } = () => DateTime.Now;

		/// <summary>Where the one line per request goes; null for silence.</summary>
		public TextWriter Log { get; set; } = Console.Out;

		private ServerHost(int port, string dataDir, string assetsDir)
		{
			DataDir = Path.GetFullPath(dataDir ?? DefaultDataDir());
			Directory.CreateDirectory(DataDir);
			Files = new DataFiles(assetsDir ?? UnityEngine.Application.dataPath);
			State = State.Load(Path.Combine(DataDir, "state.json"));
			Port = port == 0 ? FreePort() : port;
			Url = "http://127.0.0.1:" + Port;
			listener = new HttpListener();
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			loop = Task.Run(Serve);
		}

		/// <summary>
		/// Starts a server on 127.0.0.1. port 0 picks a free port. dataDir holds the state file
		/// (default: a folder under the temp dir); assetsDir is the data/ folder to serve (default:
		/// env GAME_ASSETS_DIR, else the repository's data/).
		/// </summary>
		public static ServerHost Start(int port = 0, string dataDir = null, string assetsDir = null)
		{
			return new ServerHost(port, dataDir, assetsDir);
		}

		public static string DefaultDataDir()
		{
			return Path.Combine(Path.GetTempPath(), "GameServer");
		}

		public void Dispose()
		{
			try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
			try { loop.Wait(2000); } catch (AggregateException) { }
		}

		private static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync().ConfigureAwait(false);
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					break;
				}
				_ = Task.Run(() => Answer(context));
			}
		}

		private void Answer(HttpListenerContext context)
		{
			try
			{
				string path = context.Request.Url.AbsolutePath.TrimStart('/');
				if (path.StartsWith(AssetsPath, StringComparison.Ordinal))
				{
					ServeFile(context, Uri.UnescapeDataString(path.Substring(AssetsPath.Length)));
					return;
				}
				string body;
				int status;
				lock (gate)
				{
					status = Handle(context.Request, path, out body);
				}
				Send(context, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(body));
			}
			catch (Exception e)
			{
				Write("error: " + e);
				try { Send(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); } catch (Exception) { }
			}
		}

		private void ServeFile(HttpListenerContext context, string path)
		{
			byte[] bytes = Files.Read(path);
			Write("GET " + AssetsPath + path + (bytes == null ? " -> 404" : ""));
			if (bytes == null)
			{
				Send(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
				return;
			}
			Send(context, 200, "application/octet-stream", bytes);
		}

		private static void Send(HttpListenerContext context, int status, string type, byte[] body)
		{
			context.Response.StatusCode = status;
			context.Response.ContentType = type;
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.OutputStream.Close();
		}

		/// <summary>One API call: decode, run the handler, wrap its result. Returns the HTTP status.</summary>
		private int Handle(HttpListenerRequest request, string path, out string body)
		{
			Func<Call, Dictionary<string, object>> handler;
			if (!Endpoints.TryGet(path, out handler))
			{
				Write(request.HttpMethod + " " + path + " -> 404 (no such endpoint)");
				body = "{}";
				return 404;
			}
			Dictionary<string, string> fields = Wire.ReadFields(request);
			List<KeyValuePair<string, string>> pairs;
			string error = Wire.Decode(fields, out pairs);
			var call = new Call(this, path, pairs, "http://" + request.Headers["Host"] + "/");
			Dictionary<string, object> answer;
			if (error != null)
			{
				answer = Envelope(call, ApiError.BadRequest(error));
			}
			else if (Maintenance && path != "common/checkInReview")
			{
				answer = Envelope(call, null);
				answer["maintenance"] = 1;
				answer["result"] = new Dictionary<string, object> { { "popupData", Popup("メンテナンス", MaintenanceMessage) } };
			}
			else
			{
				try
				{
					Dictionary<string, object> result = handler(call) ?? new Dictionary<string, object>();
					answer = Envelope(call, null);
					if (call.User != null && !call.SkipUserData)
					{
						CardBook.Refresh(call, call.User);
						foreach (KeyValuePair<string, object> pair in call.User.Wire(call.Now, Files))
						{
							if (!result.ContainsKey(pair.Key)) result[pair.Key] = pair.Value;
						}
					}
					answer["result"] = call.ResultList != null ? (object)call.ResultList : result;
					if (call.User != null && Files.Version(0) != call.User.DownloadVersion && !call.NoDownloadCheck)
					{
						answer["downloadFlg"] = 1;
					}
				}
				catch (ApiError e)
				{
					answer = Envelope(call, e);
				}
			}
			State.Save();
			Write(request.HttpMethod + " " + path + " user=" + (call.User != null ? call.User.UserId.ToString() : call.Str("userID", "-"))
				+ " code=" + answer["code"] + (error != null ? " (" + error + ")" : ""));
			body = JsonSerializer.Serialize(answer, JsonOptions);
			return 200;
		}

		private Dictionary<string, object> Envelope(Call call, ApiError error)
		{
			var answer = new Dictionary<string, object>();
			answer["code"] = error == null ? 0 : error.Code;
			answer["maintenance"] = 0;
			answer["serverTime"] = call.Now.ToString("yyyy-MM-dd HH:mm:ss");
			answer["masterVersion"] = Files.Version(0);
			answer["downloadFlg"] = 0;
			if (error != null)
			{
				answer["result"] = new Dictionary<string, object>
				{
					{ "popupData", Popup(error.Title, error.Text) },
					{ "retryFlag", error.RetryFlag },
				};
			}
			else
			{
				answer["result"] = new Dictionary<string, object>();
			}
			return answer;
		}

		/// <summary>The server popup that Api.GameStart shows: the right button (index 0) closes it. A
		/// button without a link has a null url (GameStart takes any string, "" too, for a link and
		/// then skips the request's follow-up).</summary>
		public static Dictionary<string, object> Popup(string title, string message)
		{
			return new Dictionary<string, object>
			{
				{ "title", title },
				{ "message", message },
				{ "rightBtnName", "OK" },
				{ "rightBtnUrl", null },
				{ "leftBtnName", "" },
				{ "leftBtnUrl", null },
				{ "applicationLayer", "" },
			};
		}

		internal void Write(string line)
		{
			TextWriter log = Log;
			if (log == null) return;
			lock (log)
			{
				log.WriteLine("[GameServer] " + line);
				log.Flush();
			}
		}
	}
}
