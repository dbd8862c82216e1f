/*
 * Fetches the story list for a story type and stores the parsed response in
 * GameDataHub.UserSession, which also acts as the cache. RunAPI returns a yield instruction that
 * waits until either callback fires. GetCacheOrRunAPI skips the request while the cache is set,
 * and DeleteCache clears it so the next call requests again.
 */
using System;
using UnityEngine;

public class StoryListRequester
{
    public static CustomYieldInstruction RunAPI(int storyType, Action onSuccess=null, Action onFailed=null)
    {
        // Shared by both callbacks and the WaitWhile predicate; clearing it lets a coroutine
        // yielding on the result resume.
        bool isDoingRequest = true;
        
        var request = new System.Collections.Hashtable();
        request["userID"] = GameDataHub.UserId;
        request["storyType"] = storyType;

        Api.Request("story/storyList", request,
            (response) =>
            {
                GameDataHub.UserSession = new TutorialPageData(response);

                isDoingRequest = false;
                if (onSuccess != null)
                {
                    onSuccess();
                }
            },
            () =>
            {
                isDoingRequest = false;
                if (onFailed != null)
                {
                    onFailed();
                }

                return null;
            });

        return new WaitWhile(() => isDoingRequest);
    }

    public static CustomYieldInstruction GetCacheOrRunAPI(int storyType, Action onSuccess=null, Action onFailed=null)
    {
        if (GameDataHub.UserSession != null)
        {
            if (onSuccess != null)
            {
                onSuccess();
            }

            // With a cached value, onSuccess has already run synchronously, and yielding null in a
            // coroutine waits one frame.
            return null;
        }

        return RunAPI(storyType, onSuccess, onFailed);
    }
    

    public static void DeleteCache()
    {
        GameDataHub.UserSession = null;
    }
}
