using UnityEngine;

public class AlbumRequester
{
    /// <summary>
    /// Shared across all callers; only a successful RunAPI fills it and DeleteCache clears it.
    /// </summary>
    private static ResponseDataLoader s_Cache;

    public static CustomYieldInstruction RunAPI(System.Action<ResponseDataLoader> onSuccess = null, System.Action onFailed = null)
    {
        // Captured by both callbacks and the WaitWhile predicate, so a coroutine yielding the
        // result resumes once either callback clears it.
        var isPlaying = true;
        var hashtable = new System.Collections.Hashtable
        {
            ["userID"] = GameDataHub.UserId
        };
        Api.Request("album/albumList", hashtable,
                (response) =>
                {
                    // The cache is stored before the flag clears, so GetCache already returns it
                    // when the waiting coroutine resumes.
                    s_Cache = new ResponseDataLoader(response);
                    isPlaying = false;
                    onSuccess?.Invoke(s_Cache);
                },
                () =>
                {
                    isPlaying = false;
                    onFailed?.Invoke();
                    return null;
                });

        return new WaitWhile(() => isPlaying);
    }

    public static ResponseDataLoader GetCache()
    {
        return s_Cache;
    }

    public static CustomYieldInstruction GetCacheOrRunAPI(System.Action<ResponseDataLoader> onSuccess = null, System.Action onFailed = null)
    {
        if (s_Cache != null)
        {
            onSuccess?.Invoke(s_Cache);

            // onSuccess has already run synchronously, so there is nothing to wait for.
            return null;
        }

        return RunAPI(onSuccess, onFailed);
    }

    public static void DeleteCache()
    {
        s_Cache = null;
    }
}
