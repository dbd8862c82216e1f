// Stand-in for the Unity engine: HTTP (WWW, UnityWebRequest) over one shared HttpClient.
// Hosts ending in ".example" go to env GAME_SERVER when it is set; file:// URLs and local paths read the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	/// <summary>The traffic of WWW and UnityWebRequest: the shared client, the host rewrite, frame pacing.</summary>
	public static class WebTraffic
	{
		/// <summary>Raised on the calling (frame loop) thread as each request starts: method and URL as the
		/// game wrote it (the host prints the requests sent).</summary>
		public static event Action<string, string> Sent;

		private static readonly HttpClient client = new HttpClient(new SocketsHttpHandler
		{
			UseProxy = false,
			UseCookies = false,
			AutomaticDecompression = DecompressionMethods.All,
			PooledConnectionIdleTimeout = TimeSpan.FromSeconds(5),
		}) { Timeout = Timeout.InfiniteTimeSpan };

		private static readonly object gate = new object();
		private static int inFlight;
		private static long finished;
		private static long lastPace;

		/// <summary>Called by the frame loop each frame: while a request is in flight, a frame takes at
		/// least its game time in real time, so timeouts measured in game time stay real. It returns
		/// early when a request completes.</summary>
		internal static void PaceFrame(float seconds)
		{
			long now = Environment.TickCount64;
			long since = lastPace == 0 ? 0 : now - lastPace;
			long wait = Math.Min((long)(seconds * 1000f), Math.Max(0L, (long)(seconds * 1000f) - since));
			lock (gate)
			{
				long seen = finished, until = now + wait;
				while (inFlight > 0 && finished == seen)
				{
					long left = until - Environment.TickCount64;
					if (left <= 0) break;
					Monitor.Wait(gate, (int)left);
				}
			}
			lastPace = Environment.TickCount64;
		}

		/// <summary>Points a URL whose host ends in ".example" at GAME_SERVER (read per request), keeping
		/// path and query as written.</summary>
		internal static string Route(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server) || url == null) return url;
			int scheme = url.IndexOf("://", StringComparison.Ordinal);
			if (scheme <= 0) return url;
			int start = scheme + 3, end = url.IndexOfAny(new[] { '/', '?', '#' }, start);
			if (end < 0) end = url.Length;
			string authority = url.Substring(start, end - start);
			int at = authority.LastIndexOf('@');
			string host = authority.Substring(at + 1);
			int colon = host.LastIndexOf(':');
			if (colon >= 0 && !host.EndsWith("]", StringComparison.Ordinal)) host = host.Substring(0, colon);
			if (!host.EndsWith(".example", StringComparison.OrdinalIgnoreCase)) return url;
			return server.TrimEnd('/') + url.Substring(end);
		}

		/// <summary>The local file that a file:// URL or a plain path names, or null for a network URL.</summary>
		private static string LocalPath(string url)
		{
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				try { return new Uri(url).LocalPath; } catch (UriFormatException) { return Uri.UnescapeDataString(url.Substring(7)); }
			}
			if (url.Contains("://")) return null;
			return Path.IsPathRooted(url) || File.Exists(url) ? url : null;
		}

		/// <summary>Starts a transfer: a local file completes at once, anything else runs on the thread pool.</summary>
		internal static void Start(WebTransfer t, string method, string url, byte[] body, string contentType, Dictionary<string, string> headers)
		{
			Sent?.Invoke(method, url);
			string path = url == null ? null : LocalPath(url);
			if (path != null)
			{
				try { t.Finish(File.ReadAllBytes(path), 200, null, null); }
				catch (Exception e) { t.Finish(new byte[0], 404, null, e.Message); }
				return;
			}
			HttpRequestMessage message;
			try
			{
				message = new HttpRequestMessage(new HttpMethod(method), Route(url));
				if (body != null)
				{
					message.Content = new ByteArrayContent(body);
					if (contentType != null) message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
				}
				if (headers != null)
					foreach (KeyValuePair<string, string> h in headers)
						if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
							message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
			}
			catch (Exception e)
			{
				t.Finish(new byte[0], 0, null, e.Message);
				return;
			}
			lock (gate) inFlight++;
			Task.Run(() => Run(t, message));
		}

		private static async Task Run(WebTransfer t, HttpRequestMessage message)
		{
			try
			{
				using (message)
				using (HttpResponseMessage response = await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, t.cancel.Token))
				{
					t.uploadProgress = 1f;
					long? length = response.Content.Headers.ContentLength;
					var buffer = new MemoryStream();
					using (Stream stream = await response.Content.ReadAsStreamAsync(t.cancel.Token))
					{
						byte[] chunk = new byte[81920];
						int n;
						while ((n = await stream.ReadAsync(chunk, 0, chunk.Length, t.cancel.Token)) > 0)
						{
							buffer.Write(chunk, 0, n);
							if (length > 0) t.progress = Math.Min(0.99f, (float)buffer.Length / length.Value);
						}
					}
					int code = (int)response.StatusCode;
					string line = code >= 400 ? code + " " + (response.ReasonPhrase ?? response.StatusCode.ToString()) : null;
					t.Finish(buffer.ToArray(), code, line, null);
				}
			}
			catch (Exception e)
			{
				string text = e is OperationCanceledException && t.cancel.IsCancellationRequested ? "Request aborted" : e.Message;
				t.Finish(new byte[0], 0, null, text);
			}
			finally
			{
				lock (gate) { inFlight--; finished++; Monitor.PulseAll(gate); }
			}
		}
	}

	/// <summary>One request's state, written by the worker and published by the volatile <see cref="done"/>.</summary>
	internal sealed class WebTransfer
	{
		internal readonly CancellationTokenSource cancel = new CancellationTokenSource();
		/// <summary>Run once on the finishing thread; it may only hand work to the main thread.</summary>
		internal Action onFinish;
		internal volatile float progress;
		internal volatile float uploadProgress;
		private volatile bool done;
		private byte[] bytes;
		private long status;
		private string statusLine;
		private string error;

		internal bool isDone { get { return done; } }
		internal byte[] Bytes { get { return done ? bytes : null; } }
		internal long Status { get { return done ? status : 0; } }
		internal string StatusLine { get { return done ? statusLine : null; } }
		internal string Error { get { return done ? error : null; } }

		internal void Finish(byte[] data, long code, string line, string failure)
		{
			if (done) return;
			bytes = data;
			status = code;
			statusLine = line;
			error = failure;
			progress = 1f;
			uploadProgress = 1f;
			done = true;
			onFinish?.Invoke();
		}

		internal void Abort()
		{
			try { cancel.Cancel(); } catch (ObjectDisposedException) { }
		}
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		private readonly WebTransfer transfer = new WebTransfer();
		private UnityWebRequestAsyncOperation operation;

		public string url { get; set; }
		public string method { get; set; }

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
		public static UnityWebRequest GetAssetBundle(string uri) { return new UnityWebRequest(uri, "GET"); }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (operation != null) return operation;
			var op = new UnityWebRequestAsyncOperation { webRequest = this };
			op.doneWhen = () => transfer.isDone;
			operation = op;
			transfer.onFinish = () => EngineHost.Post(op.Complete);
			WebTraffic.Start(transfer, method, url, null, null, null);
			return op;
		}

		public AsyncOperation Send() { return SendWebRequest(); }

		public bool isDone { get { return transfer.isDone; } }
		public float downloadProgress { get { return transfer.progress; } }
		public float uploadProgress { get { return transfer.uploadProgress; } }
		public long responseCode { get { return transfer.Status; } }

		/// <summary>Null on success; "HTTP/1.1 404 Not Found" on an HTTP error status; the failure's message otherwise.</summary>
		public string error
		{
			get
			{
				if (transfer.Error != null) return transfer.Error;
				return transfer.StatusLine == null ? null : "HTTP/1.1 " + transfer.StatusLine;
			}
		}

		internal byte[] data { get { return transfer.Bytes; } }

		public void Dispose() { transfer.Abort(); }
	}

	public sealed class DownloadHandlerAssetBundle
	{
		public static AssetBundle GetContent(UnityWebRequest www)
		{
			byte[] data = www == null ? null : www.data;
			if (data == null || !string.IsNullOrEmpty(www.error)) return null;
			AssetBundle bundle = AssetBundle.LoadFromMemory(data);
			string path = www.url ?? "";
			int q = path.IndexOfAny(new[] { '?', '#' });
			if (q >= 0) path = path.Substring(0, q);
			bundle.name = Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1));
			return bundle;
		}
	}
}
