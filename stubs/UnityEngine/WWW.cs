// Stand-in for the Unity engine: WWW and WWWForm, real HTTP through the shared client in Networking.cs.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
	/// <summary>A GET, or a POST of a form; the coroutine that yields it resumes when the answer is in.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private readonly WebTransfer transfer = new WebTransfer();
		private Texture2D loadedTexture;

		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			WebTraffic.Start(transfer, "GET", url, null, null, null);
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			WebTraffic.Start(transfer, "POST", url, form.data, "application/x-www-form-urlencoded", null);
		}

		public bool isDone { get { return transfer.isDone; } }
		public override bool keepWaiting { get { return !transfer.isDone; } }
		public float progress { get { return transfer.progress; } }
		public float uploadProgress { get { return transfer.uploadProgress; } }

		/// <summary>Null on success; the status line ("404 Not Found") on an HTTP error; the failure's message otherwise.</summary>
		public string error { get { return transfer.Error ?? transfer.StatusLine; } }

		/// <summary>The body, kept also on an HTTP error status; empty until done.</summary>
		public byte[] bytes { get { return transfer.Bytes ?? new byte[0]; } }

		/// <summary>The body as UTF-8 text, without a byte-order mark.</summary>
		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		/// <summary>A texture that loaded the body as an image.</summary>
		public Texture2D texture
		{
			get
			{
				if (loadedTexture == null && isDone)
				{
					loadedTexture = new Texture2D(2, 2);
					loadedTexture.LoadImage(bytes);
				}
				return loadedTexture ?? new Texture2D(2, 2);
			}
		}

		/// <summary>Stops a transfer still in flight.</summary>
		public void Dispose() { transfer.Abort(); }

		/// <summary>URL-encodes as Unity does: UTF-8, spaces as '+', reserved and non-ASCII bytes as lower-case %xx.</summary>
		public static string EscapeURL(string s)
		{
			return s == null ? null : WWWForm.Encode(s, "+");
		}
	}

	/// <summary>Form fields in the order added, sent as application/x-www-form-urlencoded (UTF-8; spaces as %20).</summary>
	public class WWWForm
	{
		private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }

		public byte[] data
		{
			get
			{
				var sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(Encode(f.Key, "%20")).Append('=').Append(Encode(f.Value, "%20"));
				}
				return Encoding.ASCII.GetBytes(sb.ToString());
			}
		}

		private const string Forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";

		internal static string Encode(string s, string space)
		{
			var sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(s))
			{
				if (b == ' ') sb.Append(space);
				else if (b < 32 || b > 126 || Forbidden.IndexOf((char)b) >= 0) sb.Append('%').Append(b.ToString("x2"));
				else sb.Append((char)b);
			}
			return sb.ToString();
		}
	}
}
