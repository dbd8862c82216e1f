/*
 * Runs one server request per call sequence as a hand-written state machine that a caller steps
 * repeatedly, like a coroutine. A step with state 0 builds a fresh CallbackState, raises the
 * shared isCheckingPurchases flag, fills Parameters with the user id and platform code, and passes
 * one of the CallbackState setters to Api.Request. While the flag stays raised, each later step
 * yields null and re-arms state. Once a setter clears the flag, the next step hands the stored
 * ResponseData to OnComplete, provided Failed is false, and parks state at -1. The many small Set,
 * Clear, Throw and CurrentValue helpers only toggle finished and state, throw, or return Current.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class PurchaseFlow
{
  private sealed partial class RequestIterator : IEnumerator, IDisposable, IEnumerator<object>
  {
    /// <summary>
    /// Receives the ResponseData built by StoreResult, typed as object; it is called at most once
    /// per request, and only when Failed is false at the end.
    /// </summary>
    internal Action<object> OnComplete;
    /// <summary>
    /// Not called here; each start step passes it straight to Api.Request together with the result
    /// setter.
    /// </summary>
    internal Func<IEnumerator> Continuation;
    /// <summary>
    /// Replaced with a new table on every start step, so keys from an earlier request never carry
    /// over.
    /// </summary>
    internal Hashtable Parameters;
    /// <summary>
    /// Backs both explicit Current properties; the request steps only ever assign null to it while
    /// waiting.
    /// </summary>
    internal object Current;
    /// <summary>
    /// When true, a waiting step leaves state at -1, so the next call falls into the default branch
    /// instead of polling again.
    /// </summary>
    internal bool finished;
    /// <summary>
    /// Step selector: 0 sends a request, 1 only re-checks the flag, and any other value, normally
    /// -1, hits the default branch.
    /// </summary>
    internal int state;
    /// <summary>
    /// Recreated by every start step, so each request has its own Result and Failed pair.
    /// </summary>
    private CallbackState callbackState;

    object IEnumerator.Current
    {
      get
      {
        return Current;
      }
    }

    object IEnumerator<object>.Current
    {
      get
      {
        return Current;
      }
    }

    /// <summary>
    /// Sets finished as well as state, so even a step that is still waiting cannot re-arm itself
    /// after disposal.
    /// </summary>
    public void Dispose()
    {
      finished = true;
      state = -1;
    }

    /// <summary>
    /// Rewinding is not supported; a finished sequence cannot be replayed through this object.
    /// </summary>
    public void Reset()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Receives the server's answer: the reply is kept as ResponseData, marked delivered, and the
    /// wait in MoveNext is released.
    /// </summary>
    private sealed class CallbackState
    {
      /// <summary>
      /// Null until a setter runs; StoreResult wraps the raw response in a new ResponseData.
      /// </summary>
      internal ResponseData Result;
      /// <summary>
      /// Request steps seed this with true or false, and StoreResult always clears it, so the seed
      /// only matters when no reply has been stored.
      /// </summary>
      internal bool Failed;
      internal RequestIterator Owner;

      /// <summary>
      /// Clearing isCheckingPurchases is what releases the waiting step. The flag is a static
      /// member of the enclosing static class, so it is shared by every iterator and not owned by
      /// this Owner.
      /// </summary>
      private void StoreResult(object response)
      {
        Result = new ResponseData(response);
        Failed = false;
        isCheckingPurchases = false;
      }

      /// <summary>
      /// All twelve setters forward to StoreResult, so the choice of setter passed to Api.Request
      /// does not change what is stored.
      /// </summary>
      internal void SetBattleRaidResult(object response) { StoreResult(response); }
      internal void SetCommonArmyResult(object response) { StoreResult(response); }
      internal void SetResultAborted(object response) { StoreResult(response); }
      internal void SetResultCancelled(object response) { StoreResult(response); }
      internal void SetResultCleared(object response) { StoreResult(response); }
      internal void SetResultClosed(object response) { StoreResult(response); }
      internal void SetResultDone(object response) { StoreResult(response); }
      internal void SetResultEmpty(object response) { StoreResult(response); }
      internal void SetResultErrored(object response) { StoreResult(response); }
      internal void SetResultRetrying(object response) { StoreResult(response); }
      internal void SetResultSkipped(object response) { StoreResult(response); }
      internal void SetResultStale(object response) { StoreResult(response); }
    }

    /// <summary>
    /// Returns true while waiting and false once done; a state other than 0 or 1 returns false at
    /// once.
    /// </summary>
    public bool RequestCommonSymbolCross()
    {
      // Reads state and resets it to -1 before branching, so a step that throws or falls through
      // leaves the machine in its terminal state.
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            // Raised before Api.Request so that a reply delivered during that call can lower it;
            // raising it afterwards would overwrite such a reply and the step would wait forever.
            isCheckingPurchases = true;
            callbackState.Result = null;
            // Starting with Failed set means OnComplete fires only if a setter actually ran.
            callbackState.Failed = true;
            Parameters = new Hashtable();
            Parameters["receiveRewardFlg"] = GameDataHub.UserId;
            Parameters["time"] = GameHelper.GetPlatformCode();
            // Passes SetResultSkipped as the reply handler; the step itself does not look at what
            // Api.Request returns.
            Api.Request("common_symbol_cross", Parameters, callbackState.SetResultSkipped, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return false;
      }
      // Waiting branch: it is taken when no setter has cleared the shared flag since it was
      // raised.
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          // Re-arms state to 0, so the next call runs the start branch again and sends another
          // request. Example: the first call sends and returns true, and a second call with the
          // flag still raised builds a new CallbackState and sends again.
          state = 0;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      // Parks the machine so that later calls hit the default branch and return false.
      state = -1;
      return false;
    }

    /// <summary>
    /// The return values are the reverse of MoveNext: false while waiting, true once done or when
    /// state is out of range.
    /// </summary>
    public bool RequestUniteditNotSaveText()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            // Seeded as not failed, so if this step is reached with the flag already lowered and
            // no reply stored, OnComplete receives a null Result.
            callbackState.Failed = false;
            Parameters = new Hashtable();
            Parameters["mst_card_id"] = GameDataHub.UserId;
            Parameters["common_week_sunday"] = GameHelper.GetPlatformCode();
            Api.Request("unitedit_not_save_text", Parameters, callbackState.SetResultClosed, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return true;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 0;
        }
        return false;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return true;
    }

    /// <summary>
    /// Clears finished, which lets waiting steps re-arm state again; it also parks state at -1, so
    /// a caller must still set state before stepping.
    /// </summary>
    public void ClearReuseFlag()
    {
      finished = false;
      state = -1;
    }

    private object CurrentValueA()
    {
      return Current;
    }

    /// <summary>
    /// Same effect as Dispose: ends the sequence and stops waiting steps from re-arming.
    /// </summary>
    public void SetReuseFlag()
    {
      finished = true;
      state = -1;
    }

    /// <summary>
    /// Throws in the same way as Reset.
    /// </summary>
    public void ThrowResetA()
    {
      throw new NotSupportedException();
    }

    public void ThrowResetB()
    {
      throw new NotSupportedException();
    }

    public void ThrowResetC()
    {
      throw new NotSupportedException();
    }

    private object CurrentValueB()
    {
      return Current;
    }

    public void ThrowResetD()
    {
      throw new NotSupportedException();
    }

    public void SetReuseFlagB()
    {
      finished = true;
      state = -1;
    }

    public void ThrowResetE()
    {
      throw new NotSupportedException();
    }

    public void ClearReuseFlagB()
    {
      finished = false;
      state = -1;
    }

    /// <summary>
    /// Returns true on every path, so the return value does not tell waiting apart from done; a
    /// caller has to use state or OnComplete instead.
    /// </summary>
    public bool RequestEventRaid()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = false;
            Parameters = new Hashtable();
            Parameters["skinshipCardList"] = GameDataHub.UserId;
            Parameters["skinshipPoint2"] = GameHelper.GetPlatformCode();
            Api.Request("mstEventRaidID", Parameters, callbackState.SetResultCancelled, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return true;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 0;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return true;
    }

    public void ClearReuseFlagC()
    {
      finished = false;
      state = -1;
    }

    /// <summary>
    /// Same flow as MoveNext: it waits by re-arming state to 1, so no second request is sent.
    /// </summary>
    public bool RequestRaidBossCard()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = true;
            Parameters = new Hashtable();
            Parameters["raid_boss_type"] = GameDataHub.UserId;
            Parameters["user_nickname"] = GameHelper.GetPlatformCode();
            // Sends with SetResultStale as the handler; RequestPreboxReceive passes the same
            // setter.
            Api.Request("mst_card_id", Parameters, callbackState.SetResultStale, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return false;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          // State 1 lands on the empty case 1 next time, which skips straight to the flag check.
          // Example: the first call sends and returns true, and a second call with the flag still
          // raised just returns true again.
          state = 1;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return false;
    }

    public void ThrowResetF()
    {
      throw new NotSupportedException();
    }

    public void SetReuseFlagC()
    {
      finished = true;
      state = -1;
    }

    public void ClearReuseFlagD()
    {
      finished = false;
      state = -1;
    }

    public void ClearReuseFlagE()
    {
      finished = false;
      state = -1;
    }

    public void SetReuseFlagD()
    {
      finished = true;
      state = -1;
    }

    public void ThrowResetG()
    {
      throw new NotSupportedException();
    }

    private object CurrentValueC()
    {
      return Current;
    }

    public void SetReuseFlagE()
    {
      finished = true;
      state = -1;
    }

    public void ClearReuseFlagF()
    {
      finished = false;
      state = -1;
    }

    private object CurrentValueD()
    {
      return Current;
    }

    public void ThrowResetH()
    {
      throw new NotSupportedException();
    }

    public void ThrowResetI()
    {
      throw new NotSupportedException();
    }

    private object CurrentValueE()
    {
      return Current;
    }

    private object CurrentValueF()
    {
      return Current;
    }

    /// <summary>
    /// The IEnumerator entry point: true means yield Current (null) and call again, and false means
    /// the reply has been handled or the sequence has ended.
    /// </summary>
    public bool MoveNext()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            // Only the start branch allocates; a resumed step reuses callbackState from the
            // earlier call.
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = true;
            Parameters = new Hashtable();
            // Both values are read at send time, so a user or platform change after this point
            // does not affect the request in flight.
            Parameters["userID"] = GameDataHub.UserId;
            Parameters["deviceCd"] = GameHelper.GetPlatformCode();
            // Sends with SetResultEmpty; whichever setter runs, it stores the response and lowers
            // the flag.
            Api.Request("shop/getGalnetorItem", Parameters, callbackState.SetResultEmpty, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return false;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 1;
        }
        return true;
      }
      // The success path: Failed is false only after StoreResult, because this step seeded it with
      // true.
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      // Terminal state; Dispose or SetReuseFlag would lead to the same default branch.
      state = -1;
      return false;
    }

    public void ClearReuseFlagG()
    {
      finished = false;
      state = -1;
    }

    /// <summary>
    /// Lowers the flag instead of raising it at the start. So unless a setter raises it again, the
    /// first call skips the waiting branch and, with Failed seeded false, calls OnComplete with a
    /// null Result in the same call.
    /// </summary>
    public bool RequestTipsText()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            // The flag is already lowered here; a reply arriving later still runs StoreResult, but
            // by then this iterator has finished.
            isCheckingPurchases = false;
            callbackState.Result = null;
            callbackState.Failed = false;
            Parameters = new Hashtable();
            Parameters["tips_desc"] = GameDataHub.UserId;
            Parameters["white"] = GameHelper.GetPlatformCode();
            Api.Request("\\n", Parameters, callbackState.SetResultClosed, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return false;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 0;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return false;
    }

    public void ClearReuseFlagH()
    {
      finished = false;
      state = -1;
    }

    /// <summary>
    /// Same shape as RequestCommonSymbolCross: it waits by re-arming state to 0 and returns true
    /// while waiting.
    /// </summary>
    public bool RequestQuestListType()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = true;
            Parameters = new Hashtable();
            Parameters["com_btn_tab_on_{0}"] = GameDataHub.UserId;
            Parameters["mst_card_id"] = GameHelper.GetPlatformCode();
            Api.Request("questListType", Parameters, callbackState.SetResultErrored, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return false;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 0;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return false;
    }

    /// <summary>
    /// Also starts with the flag lowered, but with Failed seeded true, so the first call ends
    /// without calling OnComplete unless the setter ran during Api.Request; it returns true on
    /// every path.
    /// </summary>
    public bool RequestGachaButtonTab()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = false;
            callbackState.Result = null;
            callbackState.Failed = true;
            Parameters = new Hashtable();
            Parameters["fade"] = GameDataHub.UserId;
            Parameters["getCanonicalPath"] = GameHelper.GetPlatformCode();
            Api.Request("gch_btn_tab_{0}", Parameters, callbackState.SetResultCleared, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return true;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 1;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return true;
    }

    private object CurrentValueG()
    {
      return Current;
    }

    private object CurrentValueH()
    {
      return Current;
    }

    private object CurrentValueI()
    {
      return Current;
    }

    private object CurrentValueJ()
    {
      return Current;
    }

    private object CurrentValueK()
    {
      return Current;
    }

    private object CurrentValueL()
    {
      return Current;
    }

    /// <summary>
    /// Returns true on every path and waits with state 0, so each waiting call sends a fresh
    /// request.
    /// </summary>
    public bool RequestTargetTeam()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = true;
            Parameters = new Hashtable();
            Parameters["pvp/result"] = GameDataHub.UserId;
            Parameters["helpCardID"] = GameHelper.GetPlatformCode();
            Api.Request("targetTeam", Parameters, callbackState.SetResultRetrying, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return true;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 0;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return true;
    }

    public void ClearReuseFlagI()
    {
      finished = false;
      state = -1;
    }

    public void ClearReuseFlagJ()
    {
      finished = false;
      state = -1;
    }

    /// <summary>
    /// Waits with state 1, so only one request is sent. Failed is seeded false, but this makes no
    /// difference once the flag drops, because only a setter lowers it.
    /// </summary>
    public bool RequestScenario()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = false;
            Parameters = new Hashtable();
            Parameters["gachaResultList"] = GameDataHub.UserId;
            Parameters["min_level"] = GameHelper.GetPlatformCode();
            Api.Request("scenario", Parameters, callbackState.SetCommonArmyResult, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return true;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 1;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return true;
    }

    public void ThrowResetJ()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Uses SetBattleRaidResult as the reply handler; the outcome is the same as with any other
    /// setter.
    /// </summary>
    public bool RequestEventRank()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = true;
            Parameters = new Hashtable();
            Parameters["rank"] = GameDataHub.UserId;
            Parameters["/movie"] = GameHelper.GetPlatformCode();
            Api.Request("mstEventID", Parameters, callbackState.SetBattleRaidResult, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return false;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 0;
        }
        return true;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return false;
    }

    /// <summary>
    /// Returns false while waiting and true when done or out of range, the reverse of MoveNext.
    /// </summary>
    public bool RequestCharaMessage()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = true;
            Parameters = new Hashtable();
            Parameters["mstCardID1"] = GameDataHub.UserId;
            Parameters["charaID"] = GameHelper.GetPlatformCode();
            Api.Request("chara_message", Parameters, callbackState.SetResultDone, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return true;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          // Re-arming to 0 means that a caller who keeps stepping sends the request again on each
          // call.
          state = 0;
        }
        return false;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return true;
    }

    private object CurrentValueM()
    {
      return Current;
    }

    private object CurrentValueN()
    {
      return Current;
    }

    /// <summary>
    /// One of several identical helpers: it clears finished and parks state at -1.
    /// </summary>
    public void ClearReuseFlagK()
    {
      finished = false;
      state = -1;
    }

    public void SetReuseFlagF()
    {
      finished = true;
      state = -1;
    }

    public void ClearReuseFlagL()
    {
      finished = false;
      state = -1;
    }

    private object CurrentValueO()
    {
      return Current;
    }

    public void ThrowResetK()
    {
      throw new NotSupportedException();
    }

    private object CurrentValueP()
    {
      return Current;
    }

    /// <summary>
    /// Returns false while waiting and true once done; the waiting branch re-arms state to 0.
    /// </summary>
    public bool RequestPreboxReceive()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            callbackState.Failed = true;
            Parameters = new Hashtable();
            Parameters["none scene"] = GameDataHub.UserId;
            Parameters["eventstory_error_event_get"] = GameHelper.GetPlatformCode();
            Api.Request("menu_prebox_btn_recieve", Parameters, callbackState.SetResultStale, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return true;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          state = 0;
        }
        return false;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return true;
    }

    /// <summary>
    /// Identical to SetReuseFlag: it marks the iterator finished and parks state.
    /// </summary>
    public void SetReuseFlagG()
    {
      finished = true;
      state = -1;
    }

    public void ThrowResetL()
    {
      throw new NotSupportedException();
    }

    public void SetReuseFlagH()
    {
      finished = true;
      state = -1;
    }

    public void SetReuseFlagI()
    {
      finished = true;
      state = -1;
    }

    /// <summary>
    /// Returns Current, which the request steps leave as null.
    /// </summary>
    private object CurrentValueQ()
    {
      return Current;
    }

    public void SetReuseFlagJ()
    {
      finished = true;
      state = -1;
    }

    private object CurrentValueR()
    {
      return Current;
    }

    public void ThrowResetM()
    {
      throw new NotSupportedException();
    }

    private object CurrentValueS()
    {
      return Current;
    }

    public void SetReuseFlagK()
    {
      finished = true;
      state = -1;
    }

    /// <summary>
    /// Returns false on every path, so a loop driven by this return value stops after the first
    /// call even while the reply is still pending.
    /// </summary>
    public bool RequestStillStoryText()
    {
      int step = state;
      state = -1;
      switch (step)
      {
        case 0:
          {
            callbackState = new CallbackState();
            callbackState.Owner = this;
            isCheckingPurchases = true;
            callbackState.Result = null;
            // Seeded as not failed; once the shared flag drops, OnComplete runs with whatever
            // Result holds, which may be null.
            callbackState.Failed = false;
            Parameters = new Hashtable();
            Parameters["get_item_list"] = GameDataHub.UserId;
            Parameters["common_no"] = GameHelper.GetPlatformCode();
            Api.Request("stillstory_non_text", Parameters, callbackState.SetResultAborted, Continuation);
            break;
          }
        case 1:
          break;
        default:
          return false;
      }
      if (isCheckingPurchases)
      {
        Current = null;
        if (!finished)
        {
          // Waiting re-arms state to 0, so a caller who keeps stepping re-sends the request.
          state = 0;
        }
        return false;
      }
      if (!callbackState.Failed && OnComplete != null)
      {
        OnComplete(callbackState.Result);
      }
      state = -1;
      return false;
    }

    public void ThrowResetN()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Clears finished so that later waiting steps can re-arm state.
    /// </summary>
    public void ClearReuseFlagM()
    {
      finished = false;
      state = -1;
    }

    public void SetReuseFlagL()
    {
      finished = true;
      state = -1;
    }

    /// <summary>
    /// Same as the other CurrentValue helpers: it returns the Current field unchanged.
    /// </summary>
    private object CurrentValueT()
    {
      return Current;
    }
  }
}
