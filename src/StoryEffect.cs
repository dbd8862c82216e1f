/*
 * Plays a story effect that is driven by an Animator or by child particle systems, plays timed
 * sound effects alongside it, and runs an end callback when it finishes. Show (or ShowBlur, which
 * first renders a character into a texture) places and activates the object, then starts a
 * coroutine that waits for the animation or the particles to finish and calls EffectEnd. EffectEnd
 * stops the listed SE groups, runs and clears the callback, destroys any render object and
 * deactivates the object. Pause and Resume go through ChangeSpeed, which scales the animator and
 * the simulation speed of each tracked particle system. Awake deactivates the object, so nothing
 * plays until Show is called.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// エフェクトの自動消滅以外に明示的に消さないとい
/// けない時間がある時に使用したい
/// </summary>
public class StoryEffect : MonoBehaviour
{
    private static readonly string ANIM_NEXT_BOOL_NAME = "next";
    private static readonly float SPEED_NORMAL_TIME = 1.0f;
    private static readonly float SPEED_UP_TIME = 3.0f;
    //テキストを再生し終わってからオートに移行する場合は状態によるここを弄る
	private static readonly float AUT_NEXT_TIME = 3.0f;


#pragma warning disable 0649
    [SerializeField, Header("--SE再生IDリスト")]
    private uint[] m_SeID;

    /// <summary>
    /// Times are counted from Show, and each entry pairs with the same index in m_SeID. GetWaitTime
    /// waits for the gap between entries, so {0.5, 2.0} waits 0.5s, plays the first SE, then waits
    /// 1.5s and plays the second.
    /// </summary>
    [SerializeField, Header("--SE再生時間リスト")]
    private float[] m_SETime;

    [SerializeField, Header("--動作パーティクルの親")]
    private GameObject m_ParticleRoot;

    [SerializeField, Header("--ステートをまたぐ終了演出があるか")]
    private bool m_EnactiveEffect;

    [SerializeField, Header("--終了演出名")]
    private string m_EnactiveAnimHash;

    /// <summary>
    /// When true, AutNext runs the end callback after AUT_NEXT_TIME in auto mode, and the effect
    /// keeps playing.
    /// </summary>
    [SerializeField, Header("--明示的に消さないといけないかフラグ")] private bool m_NotDisappear;
#pragma warning restore 0649

    /// <summary>
    /// AnimFlow sets this every frame. Without an exit effect it equals the current state's hash,
    /// so the check only tests whether normalizedTime has reached 1.
    /// </summary>
    private int HASH_HIDE;

    private List<ParticleSystem> m_Particles;
    private List<UtilImageBlink> m_Blinks;
    private Animator m_Anim;
    private int m_NowSeCnt;
    private Action m_EndCallback;
    private GameObject m_RenderObj;

    private bool IsAnimation
    {
        get { return null != m_Anim; }
    }

    void Awake()
    {
        gameObject.SetActive(false);

        m_Anim = GetComponent<Animator>();

        GameObject particle_root = (m_ParticleRoot != null) ? m_ParticleRoot : gameObject;
        m_Particles = new List<ParticleSystem>(particle_root.GetComponentsInChildren<ParticleSystem>());

        // GetComponentsInChildren also returns the root's own component. Removing it means only
        // the children decide when ParticleFlow ends and which systems ChangeSpeed touches.
        ParticleSystem paticle_trush = particle_root.GetComponent<ParticleSystem>();
        if (null != paticle_trush)
        {
            m_Particles.Remove(paticle_trush);
        }

        m_Blinks = new List<UtilImageBlink>(particle_root.GetComponentsInChildren<UtilImageBlink>());
    }

    /// <summary>
    /// forを回すと処理が重いのでやはる
    /// </summary>
    /// <param name="_callback">コールバック</param>
    private void ActionAllParticle(Action<ParticleSystem> _callback)
    {
        for (int i = 0; i < m_Particles.Count; i++)
        {
            _callback(m_Particles[i]);
        }
    }

    public virtual void Show(Vector3 pos, Action _endcallback)
    {
        // Deactivating first stops coroutines left over from an earlier Show before new ones
        // start.
        gameObject.SetActive(false);
        m_EndCallback = _endcallback;
        transform.localPosition = pos;
        gameObject.SetActive(true);

        // The Animator takes priority. If there is no animator and no particles, no flow runs, and
        // the effect ends only through Hide.
        if (IsAnimation)
        {
            StartCoroutine(AnimFlow());
        }
        else if (!m_Particles.IsNullOrEmpty())
        {
            StartCoroutine(ParticleFlow());
        }

        StartCoroutine(PlaySE());

        if (m_NotDisappear)
        {
            StartCoroutine(AutNext());
        }
        ChangeSpeed(StoryScenario.IsSpeedUp ? SPEED_UP_TIME : SPEED_NORMAL_TIME);
    }


    public void ShowBlur(GameObject _chara, Action _endcallback)
    {
        m_EndCallback = _endcallback;
        if (null != m_RenderObj)
        {
            Destroy(m_RenderObj.gameObject);
            m_RenderObj = null;
        }

        // The first callback puts the texture on every RawImage and shows the effect at the
        // character's x with y set to 0. The second sets the x of the object it receives to 0.
        RenderTextureCreate.CreateRenderTexture(_chara, (rendertexture, obj, size) =>
        {
            m_RenderObj = obj;
            RawImage[] images = GetComponentsInChildren<RawImage>();
            for (int i = 0; i < images.Length; i++)
            {
                images[i].texture = rendertexture;
                images[i].rectTransform.sizeDelta = size;
            }

            Vector3 temp_pos = _chara.transform.localPosition;
            temp_pos.y = 0f;
            Show(temp_pos, m_EndCallback);
        }, (_obj) =>
        {
            var pos = _obj.transform.localPosition;
            pos.x = 0f;
            _obj.transform.localPosition = pos;
        });
    }

    public void Hide()
    {
        // Setting "next" moves the animator to its exit state. AnimFlow then finishes once that
        // named state reaches its end.
        if (IsAnimation && m_EnactiveEffect)
        {
            m_Anim.SetBool(ANIM_NEXT_BOOL_NAME, true);
        }
        else
        {
            EffectEnd();
        }
    }

    private IEnumerator AnimFlow()
    {
        // The state is read only after at least two frames have passed.
        yield return null;
        while (true)
        {
            yield return null;
            AnimatorStateInfo state = m_Anim.GetCurrentAnimatorStateInfo(0);
            HASH_HIDE = (m_EnactiveEffect) ? Animator.StringToHash("Base Layer." + m_EnactiveAnimHash) : state.fullPathHash;
            if (state.fullPathHash == HASH_HIDE && 1f <= state.normalizedTime)
            {
                break;
            }
        }
        EffectEnd();
    }

    private IEnumerator ParticleFlow()
    {
        int alive_count = 0;
        // do-while polls at least once and yields one frame per pass. It ends on the first pass
        // where no particle system is alive.
        do
        {
            alive_count = 0;
            ActionAllParticle((pars) =>
            {
                if (pars.IsAlive())
                {
                    alive_count++;
                }
            });

            yield return null;
        } while (alive_count > 0);

        EffectEnd();
    }

    private IEnumerator PlaySE()
    {
        m_NowSeCnt = 0;
        // Indexes m_SeID with the same counter, so m_SeID must hold at least as many entries as
        // m_SETime.
        while (m_SETime.Length > m_NowSeCnt)
        {
            // A zero gap skips the wait, so SEs scheduled for the same time play in the same
            // frame.
            if (false == Mathf.Approximately(0f, GetWaitTime()))
            {
                yield return new WaitForSeconds(GetWaitTime());
            }
            SoundManager.PlaySE(m_SeID[m_NowSeCnt], false);
            m_NowSeCnt++;
        }
    }

    private IEnumerator AutNext()
    {
        yield return new WaitForSeconds(AUT_NEXT_TIME);
        if (null != m_EndCallback && StoryScenario.IsAut)
        {
            // The field is cleared before the call, so a later EffectEnd does not run the callback
            // again.
            Action callback = m_EndCallback;
            m_EndCallback = null;
            callback();
        }
    }

    private float GetWaitTime()
    {
        float time = 0.0f;

        if (0 != m_NowSeCnt)
        {
            time = m_SETime[m_NowSeCnt - 1];
        }

        return m_SETime[m_NowSeCnt] - time;
    }

    private void EffectEnd()
    {
        // Stops the group of every listed SE, including ones not yet played.
        for (int i = 0; i < m_SeID.Length; i++)
        {
            SoundManager.StopSEGroup(m_SeID[i], false);
        }

        if (null != m_EndCallback)
        {
            m_EndCallback();
            m_EndCallback = null;
        }

        if (null != m_RenderObj)
        {
            Destroy(m_RenderObj.gameObject);
            m_RenderObj = null;
        }

        gameObject.SetActive(false);
    }

    public void Pause()
    {
        ChangeSpeed(0f);
        for (int i = 0; i < m_Blinks.Count; i++)
        {
            m_Blinks[i].Pause();
        }
    }


    public void Resume()
    {
        ChangeSpeed(StoryScenario.IsSpeedUp ? SPEED_UP_TIME : SPEED_NORMAL_TIME);
        for (int i = 0; i < m_Blinks.Count; i++)
        {
            m_Blinks[i].Resume();
        }
    }

    private void ChangeSpeed(float _PlaySpeed)
    {
        if (IsAnimation)
        {
            m_Anim.speed = _PlaySpeed;
        }
        ActionAllParticle((particle) =>
        {
            ParticleSystem.MainModule main = particle.main;
            main.simulationSpeed = _PlaySpeed;
        });
    }

    public void OnTouchTextEnd()
    {
        // Clearing the callback means neither EffectEnd nor AutNext will run it, while the effect
        // itself keeps playing.
        m_EndCallback = null;
    }
}
