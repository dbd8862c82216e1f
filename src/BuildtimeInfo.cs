using System;
using System.IO;

/// <summary>
/// Build time of the running game, shown by the debug label.
/// </summary>
public static class BuildtimeInfo
{
	public static string DateTimeString()
	{
		return File.GetLastWriteTime(typeof(BuildtimeInfo).Assembly.Location).ToString("yyyy/MM/dd HH:mm:ss");
	}
}
