/*
 * Two hand-written iterator state machines for Unity coroutines hide the character during the heal
 * cut-in. Each one starts a RenderTexture capture of the character and polls once per frame until
 * the capture callback hands back the rendered object. It then hides the live character, fades the
 * parent group's alpha from 1 to 0 and waits for that fade, then passes the rendered object to
 * HideCharaRenderTex. CharaHideSequence also slides the group left during its fade. A callback
 * object links the capture result to the sequence that owns it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 回復カットイン
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase
{
    /// <summary>
    /// キャラを横へ移動させながらフェードアウトさせる処理
    /// </summary>
    private sealed partial class CharaHideSequence : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Must be assigned before the first MoveNext, because every UI field and StartCoroutine
        /// call goes through it.
        /// </summary>
        internal BattleCutInHeal Owner;
        /// <summary>
        /// Null while polling, so Unity resumes next frame; later the fade Coroutine, so Unity
        /// resumes only once the fade has finished.
        /// </summary>
        internal object Current;
        internal bool Disposing;
        /// <summary>
        /// 0 starts the capture (a new instance is already 0), 1 polls for the rendered object, 2
        /// cleans up, and -1 means finished.
        /// </summary>
        internal int State;
        private HealCallbacks Capture;

        public CharaHideSequence()
        {
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        /// <summary>
        /// Setting -1 makes any later MoveNext fall into default and return false.
        /// </summary>
        public void Dispose()
        {
            Disposing = true;
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public bool MoveNext()
        {
            // State is cleared to -1 before the switch, so any path that sets no new state ends
            // the iteration.
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    // RenderTextureを作成して表示開始
                    Capture = new HealCallbacks();
                    Capture.Parent = this;
                    Capture.CharaObject = null;
                    // The callback may fire later; until it sets CharaObject, case 1 breaks into
                    // the per-frame wait below.
                    RenderTextureCreate.CreateRenderTexture(Owner.m_Chara.gameObject, Capture.ShowCharaTextureB, null);
                    break;
                case 1:
                    // キャラが正しく作成出来た場合演出開始
                    if (Capture.CharaObject != null)
                    {
                        // Hides the live character, which is safe only now that the rendered image
                        // has taken its place.
                        Owner.m_Chara.Hide(null, null);

                        // 全体移動から演出開始
                        Owner.StartCoroutine(Owner.Move(Owner.m_CharaParentGroup.gameObject,
                            new Vector3(0f, 0f, 0f),
                            new Vector3(-302.5f, 0f, 0f),
                            0.5f));
                        // The slide started above is not waited on; both last 0.5 seconds, so
                        // waiting on this fade also covers the slide (x moves from 0 to -302.5).
                        Current = Owner.StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.5f, Capture.SetCharaAlphaE, (Action)null));
                        if (!Disposing)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    break;
                case 2:
                    // RenderTexture破棄
                    Owner.HideCharaRenderTex(Capture.CharaObject);
                    State = -1;
                    return false;
                default:
                    return false;
            }

            // キャラの作成を待つ
            Current = null;
            // Stays in state 1, so the rendered object is polled every frame until the callback
            // supplies it.
            if (!Disposing)
            {
                State = 1;
            }
            return true;
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return Current;
            }
        }

        /// <summary>
        /// Lets the capture callback and the fade callback reach the owning sequence and its UI
        /// fields.
        /// </summary>
        private sealed class HealCallbacks
        {
            internal GameObject CharaObject;
            internal CharaHideSequence Parent;

            /// <summary>
            /// Shows the RawImage with the captured texture and size; setting CharaObject is what
            /// lets state 1 begin the fade.
            /// </summary>
            internal void ShowCharaTextureB(RenderTexture tex, GameObject go, Vector2 size)
            {
                Parent.Owner.m_CharaRawImg.gameObject.SetActive(true);
                Parent.Owner.m_CharaRawImg.texture = tex;
                Parent.Owner.m_CharaRawImg.rectTransform.sizeDelta = size;
                CharaObject = go;
            }

            internal void SetCharaAlphaE(float alpha)
            {
                // Alpha goes on the parent group, the same object the slide moves, so the whole
                // group fades together.
                Parent.Owner.m_CharaParentGroup.alpha = alpha;
            }
        }
    }

    /// <summary>
    /// キャラをその場でフェードアウトさせる処理
    /// </summary>
    private sealed partial class CharaBackHideSequence : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal BattleCutInHeal host;
        internal object Current;
        internal bool Disposing;
        internal int State;
        private CharaViewCallbacks activeRender;

        /// <summary>
        /// Same steps as CharaHideSequence, but there is no slide and the fade lasts only 0.2
        /// seconds.
        /// </summary>
        public bool MoveNext()
        {
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    // RenderTextureを作成して表示開始
                    activeRender = new CharaViewCallbacks();
                    activeRender.OwnerSequence = this;
                    activeRender.CharaObject = null;
                    RenderTextureCreate.CreateRenderTexture(host.m_Chara.gameObject, activeRender.ShowCharaTexture3, null);
                    break;
                case 1:
                    // キャラが正しく作成出来た場合演出開始
                    if (activeRender.CharaObject != null)
                    {
                        host.m_Chara.Hide(null, null);
                        // Yielding this Coroutine delays state 2's cleanup until the alpha reaches
                        // 0.
                        Current = host.StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.2f, activeRender.SetCharaAlpha7, (Action)null));
                        if (!Disposing)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    break;
                case 2:
                    // RenderTexture破棄
                    host.HideCharaRenderTex(activeRender.CharaObject);
                    State = -1;
                    return false;
                default:
                    return false;
            }

            // キャラの作成を待つ
            Current = null;
            if (!Disposing)
            {
                State = 1;
            }
            return true;
        }

        public void Dispose()
        {
            Disposing = true;
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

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
    }
}
