/*
 * Sends a breakaway release request for the current card and routes the server's answer. The
 * request carries the user id and the context's card id; a success response goes to
 * Owner.BreakAwayReleaseRequestSuccess, and a failure runs Owner.BreakAwayReleaseRequestFailed as
 * a coroutine. The closure class shares one scene argument dictionary across its scene loaders,
 * and the iterator yields one step.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class CardSelectBase : CharaSelectBase
{
	private sealed partial class ApiCallbackHandler
	{
		internal void ReleaseBreakawayCallback(object data)
		{
			// Passes the raw response unchanged to the owning select screen.
			Owner.BreakAwayReleaseRequestSuccess(data);
		}
		
		
		internal void RequestReleaseBreakaway()
		{ 
			Hashtable parameters = new Hashtable();
			parameters["userID"] = GameDataHub.UserId;
			parameters["mstCardID"] = Context.MstCardId;
			
			// The failure handler is given as a method returning an IEnumerator, so the failure
			// path runs as a coroutine.
			Api.Request("skinship/releaseBreakaway", parameters, new Action<object>(ReleaseBreakawayCallback), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), true);
		}
	}
	
	
	private sealed class BreakAwayReleaseSuccessClosure
	{
		/// <summary>
		/// Every load method below reads this, so it must be set before any of them is called.
		/// </summary>
		internal Dictionary<string, object> sceneArgs;
		
		internal void LoadDownloadScene()
		{
			UnitySceneManager.LoadScene(SceneName.Download, sceneArgs, false);
		}
		
		internal void LoadTestIphoneMenu()
		{
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, sceneArgs, true);
		}
		
		internal void LoadTitleScene()
		{
			UnitySceneManager.LoadScene(SceneName.Title, sceneArgs, true);
		}
		
		internal void LoadMainMenuScene()
		{
			UnitySceneManager.LoadScene(SceneName.MainMenu, sceneArgs, true);
		}
		
		internal void LoadBootSceneAsync()
		{
			UnitySceneManager.LoadScene(SceneName.Boot, sceneArgs, true);
		}
		
		internal void LoadBattleScene()
		{
			UnitySceneManager.LoadScene(SceneName.Battle, sceneArgs, true);
		}
		
		internal void LoadTitleSceneNoFlag()
		{
			// Unlike LoadTitleScene, this passes false as the last LoadScene argument.
			UnitySceneManager.LoadScene(SceneName.Title, sceneArgs, false);
		}
		
		internal void LoadStorySceneAsync()
		{
			UnitySceneManager.LoadScene(SceneName.Story, sceneArgs, true);
		}
	}
	
	
	private sealed partial class BreakAwayReleaseFailedIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object Current;
		internal bool Stopped;
		internal int State;
		
		/// <summary>
		/// From state 0 it yields one null step and moves to state 1, unless Stopped is set; the
		/// next call then returns false.
		/// </summary>
		public bool MoveNext()
		{
			int previousState = State;
			State = -1;
			switch (previousState)
			{
				case 0:
					Current = null;
					if (!Stopped)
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
		
		public void Dispose()
		{
			// With State at -1, any later MoveNext returns false.
			Stopped = true;
			State = -1;
		}
		
		public void Reset()
		{
			// The iterator cannot be restarted, so a new instance is needed to run it again.
			throw new NotSupportedException();
		}
		
		object IEnumerator<object>.Current
		{
			get
			{
				return Current;
			}
		}
		
		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}
	}
}
