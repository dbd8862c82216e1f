/*
 * Shakes this object around the world position it had in Start, using two independent UtilShake
 * instances. The damage shake is built in Start from the inspector fields. The effect shake exists
 * only after InitEffectShake. Update samples each active shake: a nonzero offset moves x and y
 * away from basePos, and a zero offset ends that shake and resets anchoredPosition3D to initPos
 * when a RectTransform is present.
 */
using UnityEngine;

public class BattleMoveEffect : MonoBehaviour {
    [Header("シェイク")]
    public Vector2 m_Cycle;
    public Vector2 m_Magnitude;
    private UtilShake damageShake;
    private UtilShake effectShake;
    private bool m_DamageShakeStart;
    private bool m_EffectShakeStart;
    private Vector3 basePos;
    private Vector3 initPos;
    private Vector3 shakePos;

    RectTransform thisRectTrans;

    // 初期化
    void Awake()
    {
        thisRectTrans = null;
        m_DamageShakeStart = false;
        m_EffectShakeStart = false;
    }

	void Start() {
        damageShake = new UtilShake( m_Cycle.x , m_Cycle.y , m_Magnitude.x , m_Magnitude.y );
		// Captured once, so any later movement of the object is overridden whenever a shake writes
		// its position.
		basePos = transform.position;

        thisRectTrans = GetComponent<RectTransform>();
        if( null != thisRectTrans )
        {
            initPos = thisRectTrans.anchoredPosition3D;
        }
    }

    void Update() {
        // シェイクの更新
        shakePos = Vector3.zero;
        if ( m_DamageShakeStart )
        {
            // A zero offset counts as the end of the shake. For example, offset (2,-1,0) with
            // basePos (100,50,5) gives position (102,49,z), with z left as it was.
            if( ( shakePos = damageShake.SampleShakeOffset11() ) != Vector3.zero )
            {
                Vector3 pos = transform.position;

                pos.x = basePos.x + shakePos.x;
                pos.y = basePos.y + shakePos.y;

                transform.position = pos;
            }
            else
            {
                if( null != thisRectTrans )
                {
                    thisRectTrans.anchoredPosition3D = initPos;
                }

                m_DamageShakeStart = false;
            }
        }

        // The effect shake runs after the damage shake. When both are active, its position is the
        // one kept this frame, because both are computed from basePos.
        if( effectShake != null && m_EffectShakeStart )
        {
            shakePos = Vector3.zero;
            if( ( shakePos = effectShake.SampleShakeOffset11() ) != Vector3.zero )
            {
                Vector3 pos = transform.position;

                pos.x = basePos.x + shakePos.x;
                pos.y = basePos.y + shakePos.y;

                transform.position = pos;
            }
            else
            {
                if( null != thisRectTrans )
                {
                    thisRectTrans.anchoredPosition3D = initPos;
                }

                m_EffectShakeStart = false;
            }
        }

    }

    public void shakeForDamage( float shakeTime )
    {
        m_DamageShakeStart = true;
        // damageShake is created in Start, so calling this before Start hits a null reference.
        damageShake.ExtendShakeTime1( shakeTime );
    }

    public void InitEffectShake( Vector2 cycle , Vector2 magnitude )
    {
        effectShake = new UtilShake( cycle.x , cycle.y , magnitude.x , magnitude.y );
    }

    public void ShakeForEffect( float shakeTime )
    {
        m_EffectShakeStart = true;
        // InitEffectShake must run first; otherwise effectShake is null and this call throws.
        effectShake.ExtendShakeTime1( shakeTime );
    }
}
