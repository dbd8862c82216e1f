// The download endpoints of AssetDownloader. The list is read by MenuState (url, downloadVersion,
// downloadList); each entry by AssetDownloader/DownloadItem (path, file_version, kind). The files
// themselves are served by ServerHost under /assets/ (DataFiles holds the conventions).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public static partial class Endpoints
	{
		[Endpoint("download/fileList")]
		private static Dictionary<string, object> DownloadFileList(Call call)
		{
			call.RequireUser();
			int type = call.Int("downloadType");
			return new Dictionary<string, object>
			{
				{ "url", call.BaseUrl + ServerHost.AssetsPath },
				{ "downloadVersion", call.Files.Version(type) },
				{ "downloadList", call.Files.List(type).Select(e => (object)e.Wire()).ToList() },
			};
		}

		/// <summary>The client reports the version it has finished downloading.</summary>
		[Endpoint("download/userUpdate")]
		private static Dictionary<string, object> DownloadUserUpdate(Call call)
		{
			User user = call.RequireUser();
			int version = call.Int("downloadVersion");
			if (call.Int("downloadType") != DataFiles.VoiceDownloadType)
			{
				user.DownloadVersion = version;
			}
			return new Dictionary<string, object>
			{
				{ "downloadVersion", version },
			};
		}
	}
}
