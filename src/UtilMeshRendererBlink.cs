using UnityEngine;

public class UtilMeshRendererBlink : MonoBehaviour {
    [SerializeField]
    private float m_Time;
    [SerializeField]
    private float m_MaxAlpha = 1f;
    [SerializeField]
    private float m_MinAlpha;
    private MeshRenderer m_Renderer;
    private Color m_Color;
    private float m_Alpha;
    private float m_Elapsed;
    private float m_Rate;
    private string m_ColorProperty;

    void LateUpdate() {
        m_Elapsed += GameTime.DeltaTime;
        // PingPong moves elapsed time back and forth between 0 and m_Time, and dividing by m_Time
        // maps it to 0..1; e.g. m_Time 2 and elapsed 3 give 1, so a rate of 0.5.
        m_Rate = Mathf.PingPong(m_Elapsed, m_Time);
        m_Rate = m_Rate / m_Time;
        m_Alpha = Mathf.Lerp(m_MinAlpha, m_MaxAlpha, m_Rate);
        m_Color.a = m_Alpha;
        m_Renderer.material.SetColor(m_ColorProperty, m_Color);
        // Wraps the counter so it stays below 1000 seconds.
        if (m_Elapsed >= 1000f) {
            m_Elapsed -= 1000f;
        }
    }

    private void Start() {
        m_Renderer = GetComponent<MeshRenderer>();
        // Prefers _TintColor and falls back to _Color, keeping that color's RGB so only alpha
        // blinks.
        if (m_Renderer.material.HasProperty("_TintColor")) {
            m_Color = m_Renderer.material.GetColor("_TintColor");
            m_ColorProperty = "_TintColor";
        } else if (m_Renderer.material.HasProperty("_Color")) {
            m_Color = m_Renderer.material.GetColor("_Color");
            m_ColorProperty = "_Color";
        }
        m_Alpha = 0f;
        m_Color.a = m_Alpha;
    }
}
