// The game data the server hands out: the files of data/, listed by download/fileList and served
// under /assets/. Conventions (the client's side: AssetDownloader, DownloadItem, MenuState):
// - a file's download path is its path under data/ with '/' separators; the client saves it as
//   GameHelper.GetCachePath() + path (so data/ has the layout of the client's cache);
// - data/StreamingAssets/, data/Resources/ (shipped with the app) and data/server/ (tables for
//   the server stand-in itself), dot files and README files are not downloads;
// - the voice download (downloadType 5, AssetDownloader.DownloadMode.Voice) lists the files
//   with a "voice" folder in their path, every other download type the rest;
// - file_version is taken from the file's content, downloadVersion from the whole list, so both
//   change when a file does;
// - every file is served encrypted with GameHelper.EncryptBytes: DownloadItem decrypts sound and
//   movie files before saving them, and the loaders (AssetHandle) decrypt the others on reading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
	public sealed class DataFiles
	{
		/// <summary>AssetDownloader.DownloadMode.Voice.</summary>
		public const int VoiceDownloadType = 5;

		private static readonly string[] NotDownloaded = { "StreamingAssets/", "Resources/", "server/" };

		private readonly object gate = new object();
		private readonly Dictionary<string, Tuple<long, DateTime, uint>> versions = new Dictionary<string, Tuple<long, DateTime, uint>>();

		public string Root { get; private set; }

		public DataFiles(string root)
		{
			Root = Path.GetFullPath(root);
		}

		public sealed class Entry
		{
			public string Path;
			public uint FileVersion;
			public long Size;

			/// <summary>DownloadItem.PayloadFormat: 1 text, 2 binary.</summary>
			public int Kind;

			public Dictionary<string, object> Wire()
			{
				return new Dictionary<string, object>
				{
					{ "path", Path },
					{ "file_version", FileVersion },
					{ "size", Size },
					{ "kind", Kind },
				};
			}
		}

		/// <summary>The download list of one download type, sorted by path.</summary>
		public List<Entry> List(int downloadType)
		{
			var list = new List<Entry>();
			if (!Directory.Exists(Root)) return list;
			foreach (string full in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
			{
				string path = Path.GetRelativePath(Root, full).Replace('\\', '/');
				if (!IsDownload(path)) continue;
				bool voice = ("/" + path).Contains("/voice/", StringComparison.Ordinal);
				if (voice != (downloadType == VoiceDownloadType)) continue;
				var info = new FileInfo(full);
				string ext = Path.GetExtension(path).ToLowerInvariant();
				list.Add(new Entry
				{
					Path = path,
					FileVersion = FileVersion(path, info),
					Size = info.Length,
					Kind = ext == ".json" || ext == ".csv" || ext == ".txt" ? 1 : 2,
				});
			}
			list.Sort((a, b) => string.CompareOrdinal(a.Path, b.Path));
			return list;
		}

		/// <summary>The version of a download type's whole list; never 0 (a new user's version).</summary>
		public int Version(int downloadType)
		{
			var text = new StringBuilder();
			foreach (Entry entry in List(downloadType))
			{
				text.Append(entry.Path).Append('\n').Append(entry.FileVersion).Append('\n');
			}
			int version = (int)(Hash(Encoding.UTF8.GetBytes(text.ToString())) & 0x7fffffff);
			return version == 0 ? 1 : version;
		}

		/// <summary>A download file as served (encrypted), or null.</summary>
		public byte[] Read(string path)
		{
			string full = FullPath(path);
			if (full == null || !IsDownload(path) || !File.Exists(full)) return null;
			byte[] bytes = File.ReadAllBytes(full);
			return GameHelper.EncryptBytes(bytes);
		}

		/// <summary>Any file of data/ as text (server tables included), or null when missing.</summary>
		public string ReadText(string path)
		{
			string full = FullPath(path);
			return full != null && File.Exists(full) ? File.ReadAllText(full) : null;
		}

		private static bool IsDownload(string path)
		{
			string name = Path.GetFileName(path);
			if (name.StartsWith(".", StringComparison.Ordinal) || name.StartsWith("README", StringComparison.OrdinalIgnoreCase)) return false;
			return !NotDownloaded.Any(folder => path.StartsWith(folder, StringComparison.Ordinal));
		}

		private string FullPath(string path)
		{
			string full = Path.GetFullPath(Path.Combine(Root, path));
			return full.StartsWith(Root + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full : null;
		}

		private uint FileVersion(string path, FileInfo info)
		{
			lock (gate)
			{
				Tuple<long, DateTime, uint> known;
				if (versions.TryGetValue(path, out known) && known.Item1 == info.Length && known.Item2 == info.LastWriteTimeUtc)
				{
					return known.Item3;
				}
				uint version = (Hash(File.ReadAllBytes(info.FullName)) & 0x7fffffff) | 1;
				versions[path] = Tuple.Create(info.Length, info.LastWriteTimeUtc, version);
				return version;
			}
		}

		private static uint Hash(byte[] bytes)
		{
			return BitConverter.ToUInt32(SHA256.HashData(bytes), 0);
		}
	}
}
