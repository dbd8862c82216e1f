/*
 * Holds nested types for the gacha result animation: enums for battle mode and animation phase, an
 * enumerator that plays three sound effects on a timer, and a helper that removes a render texture
 * and then loads the result menu. Each MoveNext call on the enumerator returns true with a
 * WaitForSeconds in Current until the last effect has played.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
    public enum BattleMode
    {
        None,
        Single,
        Multi,
        Unknown
    }

    private enum AnimationPhase
    {
        NONE,
        PLAYING = 1,
        END = 2,
        /// <summary>
        /// Implicitly 3, following END.
        /// </summary>
        END_TAP
    }

    private sealed class IdleState : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object CurrentValue;
        internal bool IsDisposed;
        /// <summary>
        /// Step to run on the next MoveNext; -1 means finished or disposed.
        /// </summary>
        internal int State;

        object IEnumerator<object>.Current
        {
            get { return CurrentValue; }
        }

        object IEnumerator.Current
        {
            get { return CurrentValue; }
        }

        public bool MoveNext()
        {
            int step = State;
            // Cleared first so a step outside 0 to 3 falls through to return false.
            State = -1;
            switch (step)
            {
                case 0:
                    CurrentValue = new WaitForSeconds(0.2f);
                    // Once Dispose has run, State stays -1, so the next MoveNext returns false.
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    SoundManager.PlaySE(1016u, false);
                    CurrentValue = new WaitForSeconds(0.2f);
                    if (!IsDisposed)
                    {
                        State = 2;
                    }
                    return true;
                case 2:
                    SoundManager.PlaySE(1017u, false);
                    CurrentValue = new WaitForSeconds(0.1f);
                    if (!IsDisposed)
                    {
                        State = 3;
                    }
                    return true;
                case 3:
                    SoundManager.PlaySE(1018u, false);
                    // Timeline: 0.2 s, 1016, 0.2 s, 1017, 0.1 s, 1018, about 0.5 s in all.
                    break;
            }
            return false;
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }

    private sealed class NavigateState
    {
        internal Dictionary<string, object> SceneArgs;

        internal void GoToGachaResult()
        {
            RenderTextureCreate.DeleteRenderTexture();
            UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
            // SceneArgs is handed on unchanged, so it should be set before this call.
            UnitySceneManager.LoadMenu(ScreenId.GachaResult, SceneArgs, true);
        }
    }
}
