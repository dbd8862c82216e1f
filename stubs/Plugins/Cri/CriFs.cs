// Stand-in for the CRI File System plugin: CriFsBinder, CriFsUtility.BindCpk and CriFsBindRequest.
// No CPK archive is read: a bind finishes at once and succeeds when the CPK file exists on disk
// (bindId from 1 up), else it fails with an error text. Files are never looked up through a binder.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CriFsBinder : System.IDisposable
{
    private static readonly HashSet<uint> binds = new HashSet<uint>();
    private static uint lastBindId;

    internal static uint NewBind()
    {
        uint id = ++lastBindId;
        binds.Add(id);
        return id;
    }

    public static void Unbind(uint bindId)
    {
        binds.Remove(bindId);
    }

    public void Dispose()
    {
    }
}

public class CriFsBindRequest
{
    public string path { get; private set; }
    public uint bindId { get; private set; }
    public string error { get; private set; }
    public bool isDone { get; private set; }

    internal CriFsBindRequest(string path, uint bindId, string error)
    {
        this.path = path;
        this.bindId = bindId;
        this.error = error;
        isDone = true;
    }

    public Coroutine WaitForDone(MonoBehaviour mb)
    {
        return mb.StartCoroutine(CheckDone());
    }

    private IEnumerator CheckDone()
    {
        while (!isDone)
            yield return null;
    }
}

public static class CriFsUtility
{
    public static CriFsBindRequest BindCpk(CriFsBinder targetBinder, string srcPath)
    {
        if (targetBinder == null || string.IsNullOrEmpty(srcPath) || !File.Exists(srcPath))
        {
            Debug.Log("[CriFs stand-in] bind failed, no CPK file: " + srcPath);
            return new CriFsBindRequest(srcPath, 0, "CPK file not found: " + srcPath);
        }
        return new CriFsBindRequest(srcPath, CriFsBinder.NewBind(), null);
    }
}
