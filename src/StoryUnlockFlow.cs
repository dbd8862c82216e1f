/*
 * Runs the main-story unlock dialog as a coroutine: it offers stone or key payment, checks the
 * user's balance for the chosen cost, performs the unlock, then calls onNext or shows a shortage
 * popup. Each private helper wraps a callback-based call in a WaitWhile over a local flag so the
 * routine can yield on it. Touch input is blocked only while requests run and is released before
 * any popup or exit.
 */
using System;
using System.Collections;
using UnityEngine;

public static class StoryUnlockFlow
{
    /// <summary>
    /// The numeric values are sent as the request's openType field, so reordering members changes
    /// what is sent.
    /// </summary>
    enum UnlockCost
    {
        None,
        Key,
        Stone
    }

    /// <summary>
    /// Takes the amount still missing, not the full cost.
    /// </summary>
    static CustomYieldInstruction ShowOK(int keyNum)
    {
        return PopupManager.ShowPopupLackCube(TextCatalog.GetText("mainstory_unlock_title", string.Empty),
                                              keyNum)
                           .WaitClose();
    }

    static CustomYieldInstruction ShowKeyNG()
    {
        return PopupManager.ShowMessage(
            TextCatalog.GetText(TextCategory.Menu, "mainstory_unlock_title", string.Empty),
            TextCatalog.GetText(TextCategory.Menu, "mainstory_unlock_key_lack", string.Empty), (close) =>
            {
                close();
            }, (string)null).WaitClose();
    }

    /// <summary>
    /// On success, replaces the session's DataRefs with the returned mainStory list, runs
    /// onComplete, and only then clears the wait flag.
    /// </summary>
    static CustomYieldInstruction Execute(uint unionID, uint mainStoryID, UnlockCost type, Action onComplete)
    {
        bool isWait = true;
        Hashtable hash = new Hashtable();
        hash["userID"] = GameDataHub.UserId;
        hash["mstUnionID"] = unionID;
        hash["mstMainStoryID"] = mainStoryID;
        hash["openType"] = (int)type;
        Api.Request("story/openMain", hash,
            result => {
                ObjectReader reader = new ObjectReader(result);
                GameDataHub.UserSession.DataRefs = reader.GetObjectList<StoryMenuInfo>("mainStory", null);
                if (onComplete != null)
                {
                    onComplete();
                }
                isWait = false;
            },
            () => null);
        return new WaitWhile(() => isWait);
    }

    /// <summary>
    /// Passes the stone count as the area argument with the StoryOpen boost type; the flag is
    /// cleared before onComplete runs.
    /// </summary>
    static CustomYieldInstruction ExecuteTutorial(int area, Action onComplete)
    {
        bool isWait = true;
        PurchaseFlow.RestorePurchases((uint)area, PurchaseFlow.GameBoostType.StoryOpen, () =>
        {
            isWait = false;
            if (onComplete != null)
            {
                onComplete();
            }
        }, null);
        return new WaitWhile(() => isWait);
    }

    public static IEnumerator UnlockStoryRoutine(uint unionID, uint mainStoryID, Action onNext)
    {
        UnlockCost choiceKind = UnlockCost.None;
        StoryChapterMaster storyData = MasterDataTable<StoryChapterMaster>.GetRecord(mainStoryID.ToString());

        yield return PopupManager.ShowUnlockStory(storyData.OpenStoneCount,
                                                  storyData.OpenKeyCount,
                                                  () => choiceKind = UnlockCost.Stone,
                                                  () => choiceKind = UnlockCost.Key).WaitClose();

        // None means the popup closed without either choice callback firing.
        if (choiceKind == UnlockCost.None)
        {
            yield break;
        }

        ScreenManager.TouchGuardEnabled = true;

        bool shouldWait = true;
        // Example: a stone cost of 5 with TotalCount 3 skips all requests and later shows a
        // shortage of 2.
        if ((choiceKind == UnlockCost.Stone && GameDataHub.TotalCount < storyData.OpenStoneCount)
            || (choiceKind == UnlockCost.Key && GameDataHub.Tier < storyData.OpenKeyCount))
        {
            shouldWait = false;
            ScreenManager.TouchGuardEnabled = false;
        }

        if (shouldWait)
        {
            bool continueNow = true;

            if (choiceKind == UnlockCost.Stone)
            {
                continueNow = false;
                yield return ExecuteTutorial(storyData.OpenStoneCount, () => continueNow = true);
            }

            // While the tutorial is incomplete, Execute is skipped and continueNow keeps its
            // earlier value, so a key choice reaches onNext without a server call.
            if (continueNow && !TutorialManager.IsTutorialIncomplete)
            {
                continueNow = false;
                yield return Execute(unionID, mainStoryID, choiceKind, () => continueNow = true);
            }

            ScreenManager.TouchGuardEnabled = false;

            // If continueNow is still false here, the code falls through to the shortage popups
            // below.
            if (continueNow)
            {
                if (onNext != null)
                {
                    onNext();
                }
                yield break;
            }
        }

        if (choiceKind == UnlockCost.Stone)
        {
            // Uses the current TotalCount, read after any requests have finished.
            int remainingAmount = storyData.OpenStoneCount - GameDataHub.TotalCount;
            yield return ShowOK(remainingAmount);
        }
        else if (choiceKind == UnlockCost.Key)
        {
            yield return ShowKeyNG();
        }
    }
}
