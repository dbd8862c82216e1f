/*
 * Defines one queued HTTP request as a record with both WWW and UnityWebRequest callbacks beside a
 * UseWebRequest flag, plus a hand-written iterator that yields one WaitForSeconds and then ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
public partial class Server : MonoBehaviour
{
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
    public bool UseWebRequest;
    public System.Action<UnityWebRequest> OnWebRequestComplete;
  }

  /// <summary>
  /// Run by the queue worker after a run of failed attempts in place of the retry step: it
  /// waits retryDelay seconds before the worker tries the request again.
  /// </summary>
  private sealed class DelayedResultRoutine : System.Collections.IEnumerator, IDisposable, IEnumerator<object>
  {
    internal object CurrentValue;
    internal bool IsDisposed;
    internal int State;

    public bool MoveNext()
    {
      int state = State;
      // State is cleared before the switch, so any call after the sequence ends, or with an
      // unknown state, returns false.
      State = -1;
      switch (state)
      {
        case 0:
          // retryDelay is read on the first MoveNext, not when the routine is created.
          CurrentValue = new WaitForSeconds(retryDelay);
          // If Dispose already ran, State stays -1 and the next call ends the sequence.
          if (!IsDisposed)
          {
            State = 1;
          }
          return true;
        case 1:
          State = -1;
          break;
      }
      return false;
    }

    object System.Collections.IEnumerator.Current
    {
      get { return CurrentValue; }
    }

    object IEnumerator<object>.Current
    {
      get { return CurrentValue; }
    }

    public void Reset()
    {
      // The routine cannot restart; a new instance is needed for another wait.
      throw new NotSupportedException();
    }

    public void Dispose()
    {
      IsDisposed = true;
      State = -1;
    }
  }
}
