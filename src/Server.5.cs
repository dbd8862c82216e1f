using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
public partial class Server : MonoBehaviour
{
  /// <summary>
  /// Pending server request; UseWebRequest picks whether the UnityWebRequest callback or the WWW
  /// callbacks apply to it.
  /// </summary>
  private struct RequestEntry
  {
    public string Url;
    public System.Collections.Hashtable FormData;
    public System.Action<uint> OnResponseCode;
    public System.Action<WWW> OnWwwComplete;
    public System.Action<WWW> OnWwwProgress;
    public System.Func<string, System.Collections.IEnumerator> NextStep;
    public bool IsOptional;
    public uint Priority;
    /// <summary>
    /// When true, OnWebRequestComplete is the completion callback instead of OnWwwComplete.
    /// </summary>
    public bool UseWebRequest;
    public System.Action<UnityWebRequest> OnWebRequestComplete;
  }
}
