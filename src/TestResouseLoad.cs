/*
 * A test component that draws IMGUI buttons to load, show and release an effect asset, log the
 * resource manager's count, and register or remove a log handler whose messages pile up in a text
 * field. Loading runs as nested coroutines: LoadEffect builds the key and path, LoadAsset picks
 * the folder from the load type and loads through ResourceManager, and callbacks pass the handle
 * back up. The create and delete buttons share the handle in m_effectRes and the clone in effect.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class TestResouseLoad : MonoBehaviour
{
    private string strDebug = string.Empty;
    private string strDebug2 = string.Empty;
    GameObject effect;
    /// <summary>
    /// Handle from the latest load; the delete button releases it and sets it to null.
    /// </summary>
    private AssetHandle m_effectRes;

    private void Awake()
    {
        effect = null;
        m_effectRes = null;
    }

    private void OnGUI()
    {
        if (GUI.Button( new Rect(0, 150, 150, 100), "Create Effect"))
        {
            // The load finishes in later frames, so the handle is stored and the prefab cloned
            // only inside the callback.
            StartCoroutine(LoadEffect("ef_020000001_01",
                delegate (ulong ukey, AssetHandle effectResouse, GameObject effectObject)
                {
                    Debug.Log("ukey : " + ukey);
        
                    m_effectRes = effectResouse;
                    effect = Instantiate(effectObject);
                }));
        }

        //エフェクトを消す
        if (GUI.Button(new Rect(150, 150, 150, 100), "Delete Effect"))
        {
            Destroy(effect);
            effect = null;

            // Without a stored handle, delete only destroys the clone and skips the release.
            if (m_effectRes != null)
            {
                Debug.Log("effuKey : " + m_effectRes.Key);
                Debug.Log("effectResouse : " + m_effectRes);
                ResourceManager.Release(m_effectRes, false);
                m_effectRes = null;
            }
        }
        
        //リソースの状態
        if (GUI.Button(new Rect(300, 150, 150, 100), "read count"))
        {
            Debug.Log("resource read count" + ResourceManager.GetCount());
        }

        //log表示登録
        if (GUI.Button(new Rect(0, 250, 150, 100), "Log Register"))
        {
            Browser.AddLogMessageHandler(LogCallback);
        }

        //log表示
        if (GUI.Button(new Rect(150, 250, 150, 100), "LoG"))
        {
            Debug.Log("Log");
        }

        //log表示を取消し
        if (GUI.Button(new Rect(300, 250, 150, 100), "Log Delete"))
        {
            Browser.RemoveLogMessageHandler(LogCallback);
        }

        //Log表示
        GUI.TextField(new Rect(0, 350, 450, 500), strDebug + "  "+ strDebug2);
    }

    /// <summary>
    /// Both strings grow with every message while the handler is registered, and nothing shortens
    /// them.
    /// </summary>
    private void LogCallback(string condition, string stackTrace, LogType type)
    {
        strDebug += condition;
        strDebug2 += stackTrace;
    }

    public IEnumerator LoadEffect(string name, System.Action<ulong, AssetHandle, GameObject> callback)
    {
        uint lotsId = 1;
        // The packed key goes through the whole load and comes back to the callback as ukey.
        uint key = (uint)AssetHandle.PackKey(17, 0, lotsId, 3, 2);
        Debug.Log("ukey : " + key);
        name = "effect/" + name;
        // Waiting on the inner coroutine keeps LoadEffect running until the load is done; the "as"
        // cast gives null when the asset is not a GameObject.
        yield return StartCoroutine(LoadAsset(name, key,
            delegate (ulong ukey, AssetHandle resouse, Object asset)
            {
                callback(ukey, resouse, asset as GameObject);
            }));
    }

    private IEnumerator LoadAsset(string path, uint key, System.Action<ulong, AssetHandle, Object> callback)
    {
        string filePath = path;
        string dirPath = string.Empty;
        // For path "effect/x": Local gives "download/effect/x" with no folder, Downloaded keeps
        // "effect/x" under the cache path, and InternalData gives "download/effect/x" under the
        // streaming assets path.
        if (ResourceManager.loadType == ResourceManager.LoadType.Local)
        {
            filePath = "download/" + path;
        }
        else if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
        {
            dirPath = GameHelper.GetCachePath();
        }
        else if (ResourceManager.loadType == ResourceManager.LoadType.InternalData)
        {
            dirPath = Browser.StreamingAssetsPath;
            filePath = "download/" + path;
        }
        Debug.Log("filePath [ " + filePath);
        Debug.Log("dirPath [ " + dirPath);

        if (ResourceManager.IsFileExists(filePath, key, dirPath))
        {
            yield return StartCoroutine(ResourceManager.LoadFormWWW(filePath, key, dirPath,
                delegate (AssetHandle resouse)
                {
                    if (callback != null)
                    {
                        // Local and InternalData hand back the raw asset itself; otherwise it is
                        // read as an AssetBundle and the asset named by the last path part, "x"
                        // for "effect/x", is loaded.
                        if (ResourceManager.loadType == ResourceManager.LoadType.Local || ResourceManager.loadType == ResourceManager.LoadType.InternalData)
                        {
                            callback(key, resouse, (Object)resouse.LoadRawAssetAlt(0));
                        }
                        else
                        {
                            AssetBundle bundle = resouse.LoadRawAssetAlt(0) as AssetBundle;
                            callback(key, resouse, bundle.LoadAsset(Path.GetFileName(path)));
                        }
                    }
                }));
        }
        else
        {
            Debug.Log("no file");
            if (callback != null)
            {
                // A missing file is reported as key 0 with a null handle and a null asset.
                callback(0, null, null);
            }
        }
    }
}
