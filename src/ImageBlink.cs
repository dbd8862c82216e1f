/*
 * Blinks an Image by advancing a timer each frame by GameTime.UnscaledDeltaTime, folding it into a
 * 0-to-1-to-0 ping-pong and easing that into the image's alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageBlink : MonoBehaviour
{
    [SerializeField] Image m_TargetImg = default;

    float m_AlphaValue;
    float m_Time;

    void Start()
    {
        m_AlphaValue = 0.0f;
        m_Time = 1.0f;
    }

    void Update()
    {
        m_Time += GameTime.UnscaledDeltaTime;

        float t = Mathf.PingPong(m_Time, 1.0f);

        //E-out easing
        m_AlphaValue = UtilBattle.Ease_Cubic_Out(t, 0, 1, 1);

        UtilBattle.ChangeAlpha(m_TargetImg, m_AlphaValue);

        // 10000 is a multiple of the ping-pong period of 2, so wrapping keeps the blink phase
        // unchanged while the timer stays small.
        if (m_Time >= 10000)
        {
            m_Time -= 10000;
        }
    }
}
