/*
 * Forwards file operations to FileHelper without keeping any state of its own. Each Dispatch
 * method hands a write to FileHelper.WriteFile and each Publish method hands a read to
 * FileHelper.ReadFile, choosing a text or binary adapter as the generic argument and passing
 * either DefaultTimeout or -1 as the timeout. Path, callbacks and the runInBackground flag pass
 * through unchanged. The exists, delete, move and listing helpers forward to FileHelper too,
 * except ListFileNames, which walks the directory itself through DirectoryInfo.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;

public static class TransferHelper
{
	/// <summary>
	/// The one shared timeout value, passed whenever a caller asks for a timeout; every other
	/// method passes -1 in its place.
	/// </summary>
	private static readonly int DefaultTimeout = 160521356;

	public static void DispatchWithOptions (string path, Action<FileHelper.IFileWriter> onWrite, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false, bool binary = false, bool useTimeout = false) {
		// useTimeout false maps to -1 and true to DefaultTimeout, the same two values the fixed
		// variants below pass.
		int timeout = ((!useTimeout) ? (-1) : DefaultTimeout);
		// For example, binary true with useTimeout false calls WriteFile<BinaryWriterAdapter> with
		// -1, exactly as DispatchTypedNoTimeout does.
		if (binary)
		{
			FileHelper.WriteFile<BinaryWriterAdapter>(path, timeout, onWrite, onError, onComplete, runInBackground);
		}
		else
		{
			FileHelper.WriteFile<StreamTextWriter>(path, timeout, onWrite, onError, onComplete, runInBackground);
		}
	}

	public static void DispatchWithTimeout(string path, Action<FileHelper.IFileWriter> onWrite, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false)
	{
		FileHelper.WriteFile<StreamTextWriter>(path, DefaultTimeout, onWrite, onError, onComplete, runInBackground);
	}

	public static void DispatchNoTimeout(string path, Action<FileHelper.IFileWriter> onWrite, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false)
	{
		FileHelper.WriteFile<StreamTextWriter>(path, -1, onWrite, onError, onComplete, runInBackground);
	}

	public static void DispatchTypedWithTimeout(string path, Action<FileHelper.IFileWriter> onWrite, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false) {
		FileHelper.WriteFile<BinaryWriterAdapter>(path, DefaultTimeout, onWrite, onError, onComplete, runInBackground);
	}

	public static void DispatchTypedNoTimeout(string path, Action<FileHelper.IFileWriter> onWrite, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false) {
		FileHelper.WriteFile<BinaryWriterAdapter>(path, -1, onWrite, onError, onComplete, runInBackground);
	}

	/// <summary>
	/// The Publish methods mirror the Dispatch ones for reading: TextStreamReader for text, and
	/// BinaryReaderAdapter for the Typed variants.
	/// </summary>
	public static void PublishWithTimeout(string path, Action<FileHelper.IFileReader> onRead, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false) {
		FileHelper.ReadFile<TextStreamReader>(path, DefaultTimeout, onRead, onError, onComplete, runInBackground);
	}

	public static void PublishNoTimeout(string path, Action<FileHelper.IFileReader> onRead, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false) {
		FileHelper.ReadFile<TextStreamReader>(path, -1, onRead, onError, onComplete, runInBackground);
	}

	public static void PublishTypedWithTimeout(string path, Action<FileHelper.IFileReader> onRead, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false) {
		FileHelper.ReadFile<BinaryReaderAdapter>(path, DefaultTimeout, onRead, onError, onComplete, runInBackground);
	}

	public static void PublishTypedNoTimeout(string path, Action<FileHelper.IFileReader> onRead, Action<FileHelper.FileError> onError = null, Action onComplete = null, bool runInBackground = false) {
		FileHelper.ReadFile<BinaryReaderAdapter>(path, -1, onRead, onError, onComplete, runInBackground);
	}

	public static bool PathExists(string path)
	{
		return FileHelper.FileExists(path);
	}

	public static bool DeleteFile(string path)
	{
		return FileHelper.DeleteFile(path);
	}

	public static void MoveItem(string source, string destination)
	{
		FileHelper.MoveFile(source, destination);
	}

	/// <summary>
	/// The caller must supply the list, which is passed by ref to FileHelper.CollectFiles.
	/// </summary>
	public static void ListFiles(string directory, string searchPattern, ref ArrayList results, bool recursive = false)
	{
		FileHelper.CollectFiles(directory, searchPattern, ref results, recursive);
	}

	public static bool DirectoryExists(string directory)
	{
		return FileHelper.DirectoryExists(directory);
	}
	
	public static bool DeleteDirectory(string path)
	{
		return FileHelper.DeleteDirectory(path);
	}

	/// <summary>
	/// Only bare file names are added, not paths, and results is appended to without being cleared.
	/// With recursive set, files sharing a name in different subfolders therefore appear more than
	/// once.
	/// </summary>
	public static void ListFileNames(string directory, string searchPattern, ref ArrayList results, bool recursive = false)
	{
		DirectoryInfo directoryInfo = new DirectoryInfo(directory);
		// DirectoryInfo.GetFiles throws DirectoryNotFoundException when the directory does not
		// exist, so nothing is added in that case.
		FileInfo[] files = directoryInfo.GetFiles(searchPattern, (!recursive) ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories);
		int num = files.Length;
		for (int i = 0; i < num; i++)
		{
			results.Add(files[i].Name);
		}
	}
}
