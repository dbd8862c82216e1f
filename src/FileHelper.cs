/// <summary>
/// Reads and writes files through caller-chosen reader and writer types, and wraps the file stream
/// in an encrypting or decrypting stream from the shared cipher provider when keyIndex is zero or
/// more. WriteFile and ReadFile check the path, pack their arguments into a five-element object
/// array, and then either start a new thread on the worker or call the worker directly. The worker
/// unpacks the array by position, builds T through its Stream constructor by reflection and passes
/// it to the callback. It then closes the reader or writer, the wrapping stream and the file stream
/// in that order, and finally calls onComplete. Failures reach the caller only as FileError values
/// through onError, and small delete, move, existence, directory and file-collection helpers sit
/// alongside.
/// </summary>
public static class FileHelper {
	/// <summary>
	/// ファイル書き込み
	/// </summary>
	public static void WriteFile<T>(string path, int keyIndex, System.Action<IFileWriter> onWrite, System.Action<FileError> onError, System.Action onComplete, bool useThread) where T : IFileWriter {
		// When the path is rejected here, onError runs on the caller's thread and onComplete is
		// never called, unlike worker failures, which are always followed by onComplete.
		if (IsPathTooLong(path)) {
			if (onError != null) {
				onError(FileError.FILE_PATH_IS_OVER_LENGTH);
			}
			return;
		}

		// Thread.Start takes a single object, so the arguments travel in this array, and their
		// order must match indices 0 to 4 as read back in WriteFileProc.
		object[] threadStateObject = new object[5] {
			path,
			keyIndex,
			onWrite,
			onError,
			onComplete,
		};

		// With useThread set, WriteFile returns before writing ends, and every callback then runs
		// on the new thread.
		if (useThread) {
			System.Threading.Thread thread = new System.Threading.Thread(WriteFileProc<T>);
			thread.Start(threadStateObject);
		} else {
			WriteFileProc<T>(threadStateObject);
		}
	}

	/// <summary>
	/// ファイル書き込み
	/// </summary>
	private static void WriteFileProc<T>(object state) where T : IFileWriter {
		object[] args = (object[])state;
		string path = (string)args[0];
		int keyIndex = (int)args[1];
		System.Action<IFileWriter> onWrite = (System.Action<IFileWriter>)args[2];
		System.Action<FileError> onError = (System.Action<FileError>)args[3];
		System.Action onComplete = (System.Action)args[4];

		System.IO.Stream fileStream = null;
		System.IO.Stream stream = null;
		IFileWriter writer = null;
		try {
			// GetDirectoryName gives an empty or null result for a bare file name, and then no
			// directory is created.
			string directoryName = System.IO.Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(directoryName) && !System.IO.Directory.Exists(directoryName)) {
				System.IO.Directory.CreateDirectory(directoryName);
			}

			// FileMode.Create truncates any existing file, and FileShare.None blocks other opens
			// while it is written; even with a null onWrite the file is still created empty.
			stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None, 8, true);

			// A negative keyIndex writes plain bytes; otherwise the raw stream is kept in
			// fileStream so it can be closed on its own after the cipher stream.
			if (0 <= keyIndex) {
				fileStream = stream;
				stream = cipherProvider.CreateEncryptStream(fileStream, keyIndex);
			}

			if (onWrite != null) {
				// T needs a public constructor taking exactly one Stream; without one
				// GetConstructor returns null, Invoke throws, and the catch below reports Other.
				writer = (T)typeof(T).GetConstructor(new System.Type[] { typeof(System.IO.Stream) }).Invoke(new object[] { stream });

				onWrite(writer);
			}
		} catch (System.Exception exp) {
			// Any exception, whether from directory creation, opening, encryption or the onWrite
			// callback itself, is reduced to FileError.Other.
			if (onError != null) {
				onError(FileError.Other);
			}
			LogError("Write", path, exp);
		} finally {
			// The writer is closed first so its buffered data reaches the cipher stream, which
			// must close before the file so its final block is written.
			if (writer != null) {
				writer.Close2();
			}
			if (stream != null) {
				stream.Close();
			}
			if (fileStream != null) {
				fileStream.Close();
			}
			// Because this runs in finally, onComplete follows onError on failure and also runs on
			// success.
			if (onComplete != null) {
				onComplete();
			}
		}
	}

	/// <summary>
	/// ファイル読み込み
	/// </summary>
	public static void ReadFile<T>(string path, int keyIndex, System.Action<IFileReader> onRead, System.Action<FileError> onError, System.Action onComplete, bool useThread) where T : IFileReader {
		// Unlike writing, reading also requires the file to exist, so the caller gets
		// FILE_NOT_FOUND or FILE_PATH_IS_OVER_LENGTH without the worker or onComplete running.
		FileError error = CheckFilePathError(path, "ReadFile");
		if (error != FileError.NONE) {
			if (onError != null) {
				onError(error);
			}
			return;
		}

		object[] threadStateObject = new object[5] {
			path,
			keyIndex,
			onRead,
			onError,
			onComplete,
		};
		if (useThread) {
			System.Threading.Thread thread = new System.Threading.Thread(ReadFileProc<T>);
			thread.Start(threadStateObject);
		} else {
			ReadFileProc<T>(threadStateObject);
		}
	}
	/// <summary>
	/// Mirrors WriteFileProc, reading the same argument indices that ReadFile packed.
	/// </summary>
	private static void ReadFileProc<T>(object state) where T : IFileReader {
		object[] args = (object[])state;
		string path = (string)args[0];
		int keyIndex = (int)args[1];
		System.Action<IFileReader> onRead = (System.Action<IFileReader>)args[2];
		System.Action<FileError> onError = (System.Action<FileError>)args[3];
		System.Action onComplete = (System.Action)args[4];

		System.IO.Stream fileStream = null;
		System.IO.Stream stream = null;
		IFileReader reader = null;
		try {
			// FileShare.Read lets other readers open the file at the same time; a file removed
			// after the existence check makes this throw, which is reported as Other.
			stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8, true);

			if (0 <= keyIndex) {
				fileStream = stream;
				// The keyIndex must be the one used when the file was written, or the decrypt
				// stream yields wrong data or throws.
				stream = cipherProvider.CreateDecryptStream(fileStream, keyIndex);
			}


			if (onRead != null) {
				reader = (T)typeof(T).GetConstructor(new System.Type[] { typeof(System.IO.Stream) }).Invoke(new object[] { stream });
				onRead(reader);
			}
		} catch (System.Exception exp) {
			if (onError != null) {
				onError(FileError.Other);
			}
			LogError("Read", path, exp);
		} finally {
			if (reader != null) {
				reader.Close3();
			}
			if (stream != null) {
				stream.Close();
			}
			if (fileStream != null) {
				fileStream.Close();
			}
			if (onComplete != null) {
				onComplete();
			}
		}
	}

	/// <summary>
	/// ファイルパスの長さが規定を超えていないかどうか
	/// OBB領域以外にデータを配置して512文字以上のパスになった場合、
	/// Androidのcpp相当の処理でフリーズしてしまうので事前にチェック
	/// </summary>
	private static bool IsPathTooLong(string path) {
		// The limit is exclusive, counted in UTF-16 characters: a 256-character path passes, while
		// 257 is too long.
		if (256 < path.Length) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// ファイル読み書きで共通で使われるエラーチェック処理
	/// </summary>
	private static FileError CheckFilePathError(string path, string caller) {
		// The length check takes precedence, and existence is checked only for a path of
		// acceptable length.
		System.Collections.Generic.List<string> errorText = new System.Collections.Generic.List<string>();
		FileError error = FileError.NONE;
		
		if (IsPathTooLong(path)) {
			errorText.Add("path.Length > 256");
			error = FileError.FILE_PATH_IS_OVER_LENGTH;
		} else if (!System.IO.File.Exists(path)) {
			errorText.Add("File not Exists[" + path + "]");
			error = FileError.FILE_NOT_FOUND;
		}

		if (0 < errorText.Count) {
			LogError("CheckFilePathError", path, null, errorText.ToArray());
		}

		return error;
	}

	/// <summary>
	/// ファイルの削除
	/// </summary>
	public static bool DeleteFile(string path) {
		System.Collections.Generic.List<string> errorText = new System.Collections.Generic.List<string>();

		// Both checks run here independently, so a long, missing path logs two lines, and either
		// one returns false without deleting anything.
		if (256 < path.Length) {
			errorText.Add("path.Length > 256");
		}
		if (!System.IO.File.Exists(path)) {
			errorText.Add("File not Exists[" + path + "]");
		}

		if (0 < errorText.Count) {
			LogError("DeleteFile", path, null, errorText.ToArray());
			return false;
		}

		try {
			System.IO.File.Delete(path);
		} catch (System.Exception exp) {
			LogError("DeleteFile", path, exp);
			return false;
		}
		return true;
	}

	/// <summary>
	/// ファイルの移動
	/// </summary>
	public static void MoveFile(string sourcePath, string destPath) {
		// A missing source is only logged, and the caller gets no signal.
		if (!FileExists(sourcePath)) {
			LogError("MoveFile", sourcePath, null, new string[] { "File Not Found." });
			return;
		}

		// File.Move throws when the destination exists, so it is deleted first; if that deletion
		// fails, Move throws to the caller.
		if (FileExists(destPath)) {
			DeleteFile(destPath);
		}

		System.IO.File.Move(sourcePath, destPath);
	}

	public static bool FileExists(string path) {
		return System.IO.File.Exists(path);
	}

	/// <summary>
	/// Results are appended to files, which must be non-null, in depth-first order: with a/x.txt
	/// and a/b/y.txt and recursive set, the list gets a/x.txt and then a/b/y.txt.
	/// </summary>
	public static void CollectFiles(string directory, string searchPattern, ref System.Collections.ArrayList files, bool recursive = false) {
		string[] foundFiles = System.IO.Directory.GetFiles(directory, searchPattern);
		files.AddRange(foundFiles);

		if (!recursive) {
			return;
		}

		string[] subDirectories = System.IO.Directory.GetDirectories(directory);
		foreach (string subDirectory in subDirectories) {
			CollectFiles(subDirectory, searchPattern, ref files, recursive);
		}
		return;
	}

	public static bool DirectoryExists(string directory) {
		return System.IO.Directory.Exists(directory);
	}

	/// <summary>
	/// CreateDirectory also creates any missing parent directories.
	/// </summary>
	public static void EnsureDirectory(string directory) {
		if (!DirectoryExists(directory)) {
			System.IO.Directory.CreateDirectory(directory);
		}
	}

	/// <summary>
	/// フォルダを物理削除
	/// </summary>
	public static bool DeleteDirectory(string path) {
		System.Collections.Generic.List<string> errorText = new System.Collections.Generic.List<string>();

		if (256 < path.Length) {
			errorText.Add("path.Length > 256");
		}
		if (!System.IO.Directory.Exists(path)) {
			errorText.Add("Directory not Exists[" + path + "]");
		}

		if (0 < errorText.Count) {
			LogError("DeleteDirectory", path, null, errorText.ToArray());
			return false;
		}

		try {
			// The true argument removes all files and subdirectories along with the directory
			// itself.
			System.IO.Directory.Delete(path, true);
		} catch (System.Exception exp) {
			LogError("DeleteDirectory", path, exp);
			return false;
		}
		return true;
	}

		/// <summary>
	/// Debugログ
	/// </summary>
	private static void LogError(
		  string methodName
		, string path
		, System.Exception exception
		, string[] messages = null
	) {
		// Builds text of the form FileIO::Read(path=...), followed by the exception message and
		// each extra message on its own line.
		string message = string.Format("FileIO::{0}(path={1})", methodName, path);
		if (exception != null) {
			message = message + "\n" + exception.Message;
		}
		if (messages != null) {
			foreach (string error in messages) {
				message = message + "\n" + error;
			}
		}
	}

	/// <summary>
	/// One provider instance is shared by every read and write, including those on separate
	/// threads.
	/// </summary>
	static private FileHelper.ICipherProvider cipherProvider = new TripleDesStreamFactory();

    /// <summary>
    /// NONE means the path check passed, and Other covers any exception caught inside a worker.
    /// </summary>
    public enum FileError : int {
        NONE = 0,
        FILE_NOT_FOUND = 1,
        FILE_PATH_IS_OVER_LENGTH = 2,
        Other = 3,
    }

    /// <summary>
    /// A writer type given to WriteFile must implement this and have a Stream constructor; Close2
    /// is the call the worker makes in finally.
    /// </summary>
    public interface IFileWriter {
        void Write26(bool value);
        void WriteFormat(string format, object arg0);
        void WriteFormat(string format, object[] args);
        void WriteFormat(string format, object arg0, object arg1);
        void WriteFormat(string format, object arg0, object arg1, object arg2);
        void Write24(char value);
        void Write23(char[] buffer);
        void WriteRange(char[] buffer, int index, int count);
        void Write25(byte[] buffer);
        void Write22(decimal value);
        void Write21(double value);
        void Write19(int value);
        void Write18(long value);
        void Write17(object value);
        void Write20(float value);
        void Write16(string value);
        void Write15(uint value);
        void Write14(ulong value);
        void Close2();
    }

    /// <summary>
    /// A reader type given to ReadFile needs a Stream constructor, and the worker calls Close3 on
    /// it after onRead returns.
    /// </summary>
    public interface IFileReader {
        bool ReadBoolean();
        byte ReadByte();
        byte[] ReadBytes(int count);
        byte[] ReadBytes();
        char ReadChar();
        char[] ReadChars(int count);
        decimal ReadDecimal();
        double ReadDouble();
        short ReadInt16();
        int ReadInt32();
        long ReadInt64();
        sbyte ReadSByte();
        float ReadSingle();
        string ReadString();
        ushort ReadUInt16();
        uint ReadUInt32();
        ulong ReadUInt64();
        string ReadToEnd2();
        void Close3();
        long PeekInt64();
    }

    /// <summary>
    /// The two Create stream methods wrap an open stream for the workers and receive the caller's
    /// keyIndex unchanged.
    /// </summary>
    public interface ICipherProvider {
        System.Security.Cryptography.CryptoStream CreateEncryptStream(System.IO.Stream stream, int keyIndex);
        System.Security.Cryptography.CryptoStream CreateDecryptStream(System.IO.Stream stream, int keyIndex);
        System.Security.Cryptography.SymmetricAlgorithm CreateAlgorithm();
    }
}
