/*
 * Fetches the scenario's entry list through a callback, loads its resources, then runs it and
 * releases the loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour
{
    /// <summary>
    /// シナリオリストを取得するコルーチン
    /// </summary>
    public IEnumerator GetScenarioList()
    {

        m_scenario_list = new List<ScenarioEntry>();


        // Only the callback sets this flag, and the loop below checks it once per frame, so a
        // callback that never fires keeps this coroutine waiting.
        bool done = false;

        m_master.GetScenarioList(m_scenario_Name, (list) =>
        {
            m_scenario_list = list;
            done = true;
        });

        //レスポンスが返って来るまで待つ
        while (!done)
        {
            yield return null;
        }

        // A null list skips loading and running, but still calls m_callback and decrements the
        // loading count.
        if (m_scenario_list == null)
        {
            m_callback(true);
            ScreenManager.LoadingScreen.SubCount();
            yield break;
        }

        //今のコマンドが始めのコマンド
        m_nowCommand_cnt = 0;

        //ロードする関数を呼ぶ
        yield return StartCoroutine(LoadResource());

        yield return null;

        this.Run();

        ScreenManager.LoadingScreen.SubCount();
        ScreenManager.LoadingScreen.HideCanvas();
        ScreenManager.TouchGuardEnabled = false;
    }
}
