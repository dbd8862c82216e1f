// Stand-in for CRI ADX2 (CRIWARE audio): CriAtom (cue sheets), CriAtomEx (ACF, cue info) and
// CriAtomExAcb. Nothing is heard. A cue sheet is added whether its ACB/AWB files exist or not (their
// content is never read); its ACB holds no cue list, so every non-empty cue name counts as present,
// each lasting CriAtomExAcb.CueLengthMs.
using System.Collections.Generic;
using UnityEngine;

public class CriAtom : MonoBehaviour
{
    private static readonly Dictionary<string, CriAtomExAcb> cueSheets = new Dictionary<string, CriAtomExAcb>();

    public static void AddCueSheet(string name, string acbFile, string awbFile, CriFsBinder binder = null)
    {
        cueSheets[name ?? string.Empty] = new CriAtomExAcb(acbFile, awbFile);
        Debug.Log("[CriAtom stand-in] cue sheet added: " + name + " (" + acbFile + ", nothing is heard)");
    }

    public static CriAtomExAcb GetAcb(string cueSheetName)
    {
        CriAtomExAcb acb;
        return cueSheetName != null && cueSheets.TryGetValue(cueSheetName, out acb) ? acb : null;
    }

    public static void RemoveCueSheet(string name)
    {
        if (name != null)
            cueSheets.Remove(name);
    }
}

public static class CriAtomEx
{
    public struct CueInfo
    {
        public string name;
        /// <summary>Length in milliseconds.</summary>
        public long length;
    }

    private static string acfPath;

    public static void RegisterAcf(CriFsBinder binder, string acfPath)
    {
        CriAtomEx.acfPath = acfPath;
    }

    public static void UnregisterAcf()
    {
        acfPath = null;
    }
}

public class CriAtomExAcb
{
    /// <summary>The length every cue reports (and plays for), in milliseconds.</summary>
    public const long CueLengthMs = 1000;

    private readonly string acbPath;
    private readonly string awbPath;

    internal CriAtomExAcb(string acbPath, string awbPath)
    {
        this.acbPath = acbPath;
        this.awbPath = awbPath;
    }

    public bool Exists(string cueName)
    {
        return !string.IsNullOrEmpty(cueName);
    }

    public bool GetCueInfo(string cueName, out CriAtomEx.CueInfo info)
    {
        info = default(CriAtomEx.CueInfo);
        if (!Exists(cueName))
            return false;
        info.name = cueName;
        info.length = CueLengthMs;
        return true;
    }
}
