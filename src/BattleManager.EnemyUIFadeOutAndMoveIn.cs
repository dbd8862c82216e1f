/*
 * Two coroutines start enemy UI animations on m_BattleUIMgr, passing m_IsSkip, then wait frame by
 * frame until the completion callback clears a local flag.
 */
using System.Collections;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager> {

   IEnumerator FadeOutEnemyUI() {
      m_BattleUIMgr.InitMove();
      bool isContinue = true;
      m_BattleUIMgr.FadeOutEnemy(()=> { isContinue = false; },m_IsSkip);
      // Always waits at least one frame, even if the callback clears the flag during the call.
      yield return null;
      while (isContinue ) yield return null;
   }

   IEnumerator MoveInEnemyUI() {
      bool isContinue = true;
      m_BattleUIMgr.MoveInEnemyUI(() => { isContinue = false; }, m_IsSkip);
      yield return null;
      while (isContinue) yield return null;
   }

}
