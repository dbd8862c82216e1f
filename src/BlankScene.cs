/*
 * Loads the Blank scene, then on its Start runs the stored callback and unloads unused assets
 * before forcing garbage collection.
 */
using System;
using UnityEngine;

public class BlankScene : MonoBehaviour
{
    private static Action markedAction;

    public static void LoadScene(Action onLoaded)
    {
        // Static, so the callback outlives the scene change.
        markedAction = onLoaded;
        SceneLoader.LoadSceneByName("Blank");
    }

    private void Start()
    {
        if (markedAction != null)
        {
            markedAction();
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
}
