using System;
using System.Runtime.InteropServices;

/// <summary>
/// What the device reports about itself at registration and account link (deviceName,
/// deviceVersion).
/// </summary>
public static class DeviceInfo
{
	/// <summary>
	/// The device's model name.
	/// </summary>
	public static string DeviceModel
	{
		get
		{
			return Environment.MachineName;
		}
	}

	/// <summary>
	/// The operating system and its version.
	/// </summary>
	public static string OperatingSystem
	{
		get
		{
			return RuntimeInformation.OSDescription;
		}
	}
}
