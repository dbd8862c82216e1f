/*
 * Loads and unloads Unity scenes, mostly through coroutines that stream a scene in the background,
 * hold it just short of activation and give the caller a callback that lets it in. Each public
 * method that starts a coroutine picks one of the private load routines and runs it on a lazily
 * created MonoBehaviour that persists across loads and is kept in the shared runner field. It
 * returns the Coroutine so callers can yield on it. The caller must invoke the Action handed to
 * its onLoaded callback before the scene activates. The unload methods and the synchronous load
 * methods call SceneManager directly, and the one instance method opens a menu with that
 * instance's parameters.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader
{
    /// <summary>
    /// Single component shared by every runner property below. Whichever property is read first
    /// creates it and fixes its hide flags, and later reads through any property return that same
    /// component. Unity's overloaded null check also treats a destroyed component as null, so the
    /// next read after the holder is destroyed builds a fresh one.
    /// </summary>
    private static MonoBehaviour runner;

    /// <summary>
    /// Concrete component type used to host the shared runner's coroutines.
    /// </summary>
    private class CoroutineRunner : MonoBehaviour
    {
    }

    /// <summary>
    /// Arguments for the menu that an instance opens from a fade callback.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, object> SceneParameters;

    public void LoadProfilePageMenu()
    {
        // Passes this instance's SceneParameters, which stay null unless something assigns them,
        // to the menu loader together with the fixed flag true.
        UnitySceneManager.LoadMenu(ScreenId.ProfilePageMenu, SceneParameters, true);
    }

    public static void UnloadScene(string sceneName)
    {
        // The AsyncOperation returned by the unload is discarded, so callers cannot wait for or
        // observe it. The scene is removed on a later frame, and every other Unload variant here
        // behaves the same way.
        SceneManager.UnloadSceneAsync(sceneName);
    }

    /// <summary>
    /// Each LoadSceneRoutine variant has this same body. The public wrappers differ only in which
    /// routine, mode and runner property they name.
    /// </summary>
    private static IEnumerator LoadSceneRoutineOne(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        // With activation switched off, Unity stops reporting progress at 0.9 and keeps the loaded
        // scene inactive until this flag is set back to true.
        operation.allowSceneActivation = false;

        // Polls once per frame. For example, a progress of 0.45 yields and is checked again next
        // frame, while 0.9 ends the loop. The loop relies on activation being off, because with it
        // on the operation would finish and switch scenes before onLoaded could run.
        while (operation.progress < 0.9f)
        {
            yield return null;
        }

        // onLoaded is called once, on the frame loading reaches 0.9, and receives an activation
        // callback rather than the operation itself. The scene activates only when the caller
        // invokes that callback, possibly many frames later. A null onLoaded throws here, after
        // the load has already started.
        onLoaded(() => operation.allowSceneActivation = true);
    }

    /// <summary>
    /// The returned Coroutine finishes right after onLoaded returns, not when the scene activates.
    /// Yielding on it therefore waits only until the scene is ready to activate.
    /// </summary>
    public static YieldInstruction LoadSceneAdditiveCoroutine(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunner.StartCoroutine(LoadSceneRoutineOne(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    public static void LoadSceneByIndex(int sceneIndex)
    {
        // Loads by build index in Single mode, replacing all loaded scenes. The switch happens on
        // the next frame rather than inside this call.
        SceneManager.LoadScene(sceneIndex);
    }

    private static IEnumerator LoadSceneRoutineTwo(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;

        while (operation.progress < 0.9f)
        {
            yield return null;
        }

        onLoaded(() => operation.allowSceneActivation = true);
    }

    public static YieldInstruction LoadSceneAdditiveRunnerOne(string sceneName, Action<Action> onLoaded)
    {
        // Every wrapper runs on the same shared component, so the choice of HiddenRunnerAlt only
        // matters if this is the first runner property read.
        return HiddenRunnerAlt.StartCoroutine(LoadSceneRoutineEight(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    public static YieldInstruction LoadSceneAdditiveRunnerTwo(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunner.StartCoroutine(LoadSceneRoutineSix(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    public static YieldInstruction LoadSceneAdditiveRunnerThree(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunnerAlt.StartCoroutine(LoadSceneRoutineEight(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    public static void UnloadSceneAlt(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    public static YieldInstruction LoadSceneAdditiveHelperOne(string sceneName, Action<Action> onLoaded)
    {
        // Additive mode, so after activation the new scene sits alongside those already loaded.
        return VisibleRunnerAlt.StartCoroutine(LoadSceneRoutine(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    private static IEnumerator LoadSceneRoutineThree(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;

        while (operation.progress < 0.9f)
        {
            yield return null;
        }

        onLoaded(() => operation.allowSceneActivation = true);
    }
    public static void UnloadSceneSecond(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    public static void UnloadSceneThird(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    public static YieldInstruction LoadSceneWithModeRunner(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        return HiddenRunnerAlt.StartCoroutine(LoadSceneRoutineTwo(sceneName, loadMode, onLoaded));
    }

    public static YieldInstruction LoadSceneHelperTwo(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunnerSecond.StartCoroutine(LoadSceneRoutineFour(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    public static void LoadSceneByIndexAlt(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public static void UnloadSceneFourth(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    private static IEnumerator LoadSceneRoutineFour(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;

        while (operation.progress < 0.9f)
        {
            yield return null;
        }

        onLoaded(() => operation.allowSceneActivation = true);
    }

    public static void UnloadSceneFifth(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    /// <summary>
    /// A holder created through this property has no hide flags, so it appears in the Hierarchy
    /// window while the game runs.
    /// </summary>
    private static MonoBehaviour VisibleRunner
    {
        get
        {
            if (runner == null)
            {
                GameObject holder = new GameObject();
                // Keeps the holder alive through Single-mode loads. Otherwise such a load would
                // destroy it and stop the very coroutine that is driving the load.
                UnityEngine.Object.DontDestroyOnLoad(holder);
                holder.hideFlags = HideFlags.None;
                // The component is stored rather than the GameObject, because StartCoroutine is
                // called on the component.
                runner = holder.AddComponent<CoroutineRunner>();
            }

            return runner;
        }
    }

    public static YieldInstruction LoadSceneSingleCoroutine(string sceneName, Action<Action> onLoaded)
    {
        // Single mode means activation unloads every other loaded scene. The coroutine survives
        // this only because its holder was marked DontDestroyOnLoad.
        return HiddenRunner.StartCoroutine(LoadSceneRoutineFive(sceneName, LoadSceneMode.Single, onLoaded));
    }

    public static void UnloadSceneSixth(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    public static void LoadSceneByIndexThird(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    private static MonoBehaviour HiddenRunnerAlt
    {
        get
        {
            if (runner == null)
            {
                GameObject holder = new GameObject();
                UnityEngine.Object.DontDestroyOnLoad(holder);
                // HideInHierarchy only keeps the holder out of the Hierarchy window; it still
                // exists and runs coroutines normally.
                holder.hideFlags = HideFlags.HideInHierarchy;
                runner = holder.AddComponent<CoroutineRunner>();
            }

            return runner;
        }
    }

    public static YieldInstruction LoadSceneAdditiveHelperThree(string sceneName, Action<Action> onLoaded)
    {
        return VisibleRunner.StartCoroutine(LoadSceneRoutineSeven(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    private static IEnumerator LoadSceneRoutineFive(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;

        while (operation.progress < 0.9f)
        {
            yield return null;
        }

        onLoaded(() => operation.allowSceneActivation = true);
    }

    private static MonoBehaviour HiddenRunnerSecond
    {
        get
        {
            if (runner == null)
            {
                GameObject holder = new GameObject();
                UnityEngine.Object.DontDestroyOnLoad(holder);
                holder.hideFlags = HideFlags.HideInHierarchy;
                runner = holder.AddComponent<CoroutineRunner>();
            }

            return runner;
        }
    }

    public static void LoadSceneByIndexFourth(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public static YieldInstruction LoadSceneWithModeCoroutine(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        // The mode comes from the caller. Additive keeps current scenes loaded after activation,
        // while Single replaces them.
        return HiddenRunner.StartCoroutine(LoadSceneRoutine(sceneName, loadMode, onLoaded));
    }

    public static YieldInstruction LoadSceneSingleRunner(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunnerAlt.StartCoroutine(LoadSceneRoutineSeven(sceneName, LoadSceneMode.Single, onLoaded));
    }

    public static YieldInstruction LoadSceneSingleCoroutineAlt(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunner.StartCoroutine(LoadSceneRoutine(sceneName, LoadSceneMode.Single, onLoaded));
    }

    public static void UnloadSceneSeventh(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    private static MonoBehaviour VisibleRunnerAlt
    {
        get
        {
            if (runner == null)
            {
                GameObject holder = new GameObject();
                UnityEngine.Object.DontDestroyOnLoad(holder);
                holder.hideFlags = HideFlags.None;
                runner = holder.AddComponent<CoroutineRunner>();
            }

            return runner;
        }
    }

    public static void UnloadSceneEighth(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    public static YieldInstruction LoadSceneSingleHelper(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunner.StartCoroutine(LoadSceneRoutine(sceneName, LoadSceneMode.Single, onLoaded));
    }

    public static YieldInstruction LoadSceneWithModeHelper(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        return HiddenRunner.StartCoroutine(LoadSceneRoutineSix(sceneName, loadMode, onLoaded));
    }

    public static YieldInstruction LoadSceneWithModeVisible(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        return VisibleRunner.StartCoroutine(LoadSceneRoutineThree(sceneName, loadMode, onLoaded));
    }

    public static void UnloadSceneNinth(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    public static void LoadSceneByName(string sceneName)
    {
        // Loads by name in Single mode, taking effect on the next frame. The scene must be listed
        // in the build's scene settings for Unity to find it.
        SceneManager.LoadScene(sceneName);
    }

    public static YieldInstruction LoadSceneSingleHelperAlt(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunnerAlt.StartCoroutine(LoadSceneRoutine(sceneName, LoadSceneMode.Single, onLoaded));
    }

    public static YieldInstruction LoadSceneSingleRunnerAlt(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunner.StartCoroutine(LoadSceneRoutineEight(sceneName, LoadSceneMode.Single, onLoaded));
    }

    private static MonoBehaviour HiddenRunner
    {
        get
        {
            if (runner == null)
            {
                GameObject holder = new GameObject();
                UnityEngine.Object.DontDestroyOnLoad(holder);
                holder.hideFlags = HideFlags.HideInHierarchy;
                runner = holder.AddComponent<CoroutineRunner>();
            }

            return runner;
        }
    }

    public static void LoadSceneByIndexFifth(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public static void LoadSceneByIndexSixth(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public static void LoadSceneByIndexSeventh(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public static void UnloadSceneTenth(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    public static YieldInstruction LoadSceneWithModeRunnerAlt(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        return VisibleRunner.StartCoroutine(LoadSceneRoutineTwo(sceneName, loadMode, onLoaded));
    }

    public static YieldInstruction LoadSceneWithModeHelperAlt(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        // Same pattern as the other mode-taking wrappers: the caller's mode is passed through
        // unchanged to the routine.
        return HiddenRunnerSecond.StartCoroutine(LoadSceneRoutineFive(sceneName, loadMode, onLoaded));
    }

    public static void LoadSceneByIndexEighth(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    private static IEnumerator LoadSceneRoutineSix(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;

        while (operation.progress < 0.9f)
        {
            yield return null;
        }

        onLoaded(() => operation.allowSceneActivation = true);
    }

    public static void LoadSceneByNameAlt(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public static void UnloadSceneEleventh(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    public static void LoadSceneByIndexNinth(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    private static IEnumerator LoadSceneRoutineSeven(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;

        while (operation.progress < 0.9f)
        {
            yield return null;
        }

        onLoaded(() => operation.allowSceneActivation = true);
    }

    public static YieldInstruction LoadSceneSingleRunnerThird(string sceneName, Action<Action> onLoaded)
    {
        return HiddenRunnerAlt.StartCoroutine(LoadSceneRoutineSix(sceneName, LoadSceneMode.Single, onLoaded));
    }

    /// <summary>
    /// Starts the load immediately when the coroutine first runs. That is the same frame
    /// StartCoroutine is called, because Unity runs a coroutine up to its first yield at once.
    /// </summary>
    private static IEnumerator LoadSceneRoutine(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;

        while (operation.progress < 0.9f)
        {
            yield return null;
        }

        onLoaded(() => operation.allowSceneActivation = true);
    }

    public static void LoadSceneByNameSecond(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public static void UnloadSceneTwelfth(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    private static IEnumerator LoadSceneRoutineEight(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;

        while (operation.progress < 0.9f)
            yield return null;

        // If the caller never invokes the callback it receives, the operation stays held at 0.9
        // and the scene never activates.
        onLoaded(() => operation.allowSceneActivation = true);
    }

    public static void LoadSceneByIndexTenth(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public static YieldInstruction LoadSceneSingleHelperThree(string sceneName, Action<Action> onLoaded)
    {
        // Passes LoadSceneMode.Additive, so the scenes already loaded remain after activation.
        return VisibleRunner.StartCoroutine(LoadSceneRoutineTwo(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    public static YieldInstruction LoadSceneSingleVisible(string sceneName, Action<Action> onLoaded)
    {
        // Also passes LoadSceneMode.Additive, and runs on the shared runner through
        // VisibleRunnerAlt.
        return VisibleRunnerAlt.StartCoroutine(LoadSceneRoutineFive(sceneName, LoadSceneMode.Additive, onLoaded));
    }

    public static YieldInstruction LoadSceneWithModeVisibleAlt(string sceneName, LoadSceneMode loadMode, Action<Action> onLoaded)
    {
        // The caller's mode is forwarded unchanged. The returned Coroutine completes once onLoaded
        // has run.
        return VisibleRunnerAlt.StartCoroutine(LoadSceneRoutineFour(sceneName, loadMode, onLoaded));
    }

    public static void LoadSceneByIndexEleventh(int sceneIndex)
    {
        // Like the other by-index loads, this uses Single mode and applies on the next frame, with
        // no way for the caller to wait on it.
        SceneManager.LoadScene(sceneIndex);
    }
}
