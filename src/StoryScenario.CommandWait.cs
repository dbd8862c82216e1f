/*
 * Coroutine that waits a given time, then for as long as IsOpenMenu holds, and calls Run only if
 * the command counter has not moved meanwhile.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
//シナリオを生成する。
public partial class StoryScenario : MonoBehaviour
{
    private IEnumerator CommandWait(float waitSeconds)
    {
        int lastCommandCount = m_nowCommand_cnt;
        // A zero wait skips the timed delay.
        if (!Mathf.Approximately(waitSeconds, 0f))
        {
            yield return new WaitForSeconds(waitSeconds);
        }
        while (IsOpenMenu)
        {
            yield return null;
        }
        // If m_nowCommand_cnt changed during the wait, Run is skipped.
        if (lastCommandCount == m_nowCommand_cnt)
        {
            Run();
        }
    }
}
