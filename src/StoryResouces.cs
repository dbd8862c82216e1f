/*
 * Loads assets from Resources asynchronously and reports each result through a callback, with all
 * coroutines run on one hidden, persistent GameObject created by the static constructor. Each
 * public sprite method wraps LoadAsync and pairs the loaded sprite with the caller's key.
 * LoadAsync starts LoadRoutine on the shared runner component, and LoadRoutine waits for the
 * ResourceRequest before invoking the callback.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public partial class StoryResouces : MonoBehaviour
{
	/// <summary>
	/// Holds the component that starts every load coroutine. It is assigned once in the static
	/// constructor and is hidden from debugger variable views.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static MonoBehaviour coroutineRunner;

	/// <summary>
	/// Has no members and exists only so there is a component to add to the runner object, since
	/// coroutines need a MonoBehaviour to run on.
	/// </summary>
	private sealed class RunnerBehaviour : MonoBehaviour
	{
	}

	/// <summary>
	/// The key plays no part in loading. The closure captures it and passes it back so the caller
	/// can tell requests apart; for example, LoadSpriteWithCallback01("a", "b", cb) later calls
	/// cb("a", sprite).
	/// </summary>
	public static void LoadSpriteWithCallback01(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback02(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback03(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback04(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback05(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback06(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback07(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback08(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback09(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback10(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback11(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback12(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback13(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback14(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback15(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	/// <summary>
	/// Behaves exactly like the numbered LoadSpriteWithCallback methods.
	/// </summary>
	public static void LoadSprite(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback16(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	public static void LoadSpriteWithCallback17(string key, string path, Action<string, Sprite> onLoaded)
	{
		LoadAsync(path, delegate(Sprite sprite)
		{
			onLoaded(key, sprite);
		});
	}

	private static MonoBehaviour CoroutineRunner
	{
		get
		{
			return coroutineRunner;
		}
		set
		{
			coroutineRunner = value;
		}
	}

	/// <summary>
	/// Returns the started Coroutine so callers can yield on it. onComplete runs only once the
	/// request finishes, when the coroutine resumes.
	/// </summary>
	public static YieldInstruction LoadAsync<T>(string path, Action<T> onComplete) where T : UnityEngine.Object
	{
		return CoroutineRunner.StartCoroutine(LoadRoutine(path, onComplete));
	}

	/// <summary>
	/// Loads the asset at path from Resources without blocking and hands it to onComplete (null when
	/// there is none of type T).
	/// </summary>
	private static System.Collections.IEnumerator LoadRoutine<T>(string path, Action<T> onComplete) where T : UnityEngine.Object
	{
		ResourceRequest request = Resources.LoadAsync<T>(path);
		// Yielding the request suspends the coroutine until the asynchronous load completes, so
		// request.asset is set by the time it is read.
		yield return request;
		onComplete(request.asset as T);
	}

	/// <summary>
	/// A static constructor runs before any static member is used, so the runner exists before the
	/// first LoadAsync call. DontDestroyOnLoad keeps the runner alive through scene loads, so
	/// coroutines still in progress are not stopped by a scene change. HideInHierarchy keeps the
	/// object out of the editor's Hierarchy window.
	/// </summary>
	static StoryResouces()
	{
		GameObject val = new GameObject();
		UnityEngine.Object.DontDestroyOnLoad(val);
		val.hideFlags = HideFlags.HideInHierarchy;
		CoroutineRunner = val.AddComponent<RunnerBehaviour>();
	}
}
