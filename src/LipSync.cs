/*
 * Animates a character's mouth by switching between three lip images while it speaks. SetLip loads
 * a sprite for each image from the face type's row in m_MouceID and hides them all. StartSync then
 * lets Update redraw the mouth after a random real-time wait of 0.05 to 0.15 seconds, and StopSync
 * halts it. If any slot's sprite number is 0, SetSprite clears m_IsSpeekOK, which blocks the
 * animation until the next SetLip.
 */
using UnityEngine;

public class LipSync : MonoBehaviour {
    private static readonly float m_WaitTimeMin = 0.05f;
    private static readonly float m_WaitTimeMax = 0.15f;

    private static readonly string FACE_FORMAT = "chara_{0}_{1}_00_{2}";
    private static readonly int MAX_LIP = 3;

    [SerializeField]
    private UnityUI.AlphaSplitImage m_AlphaLip_1;
    [SerializeField]
    private UnityUI.AlphaSplitImage m_AlphaLip_2;
    [SerializeField]
    private UnityUI.AlphaSplitImage m_AlphaLip_3;

    [SerializeField]
    private Vector3[] m_MouceID;

    private float m_delay;
    private bool m_isPlay;

    private int m_LipCnt;

    private bool m_IsSpeekOK = true;

    void Awake() {
        m_delay = 0;
        m_isPlay = false;
    }

    void Update() {
        // Nothing changes while a story menu is open or before m_delay passes, so the mouth holds
        // its last shape.
        if (m_isPlay && m_IsSpeekOK && m_delay <= GameTime.RealtimeSinceStartup && !StoryScenario.IsOpenMenu) {
            for (var i = 0; i < MAX_LIP; i++) {
                m_AlphaLip_1.enabled = true;
                // m_LipCnt runs 0, 1, 2 and back to 0. Image 1 is always on, image 2 shows only on
                // count 1 with a one-in-two chance, and image 3 shows only on count 2.
                m_AlphaLip_2.enabled = (m_LipCnt == 1 && (0 != Random.Range(0, 2)));
                m_AlphaLip_3.enabled = (m_LipCnt == 2);
            }

            m_LipCnt++;
            if (MAX_LIP <= m_LipCnt) {
                m_LipCnt = 0;
            }

            m_delay = GameTime.RealtimeSinceStartup + Random.Range(m_WaitTimeMin, m_WaitTimeMax);
        }
    }

    public void SetLip(UnityUI.AlphaSplitAtlas _atlas, uint _charaId, int _formType, int _faceType) {
        m_IsSpeekOK = true;
        // lipパターン数だけ繰り返す
        SetSprite(m_AlphaLip_1, LipImageSlot.First, _atlas, _charaId, _formType, _faceType);
        SetSprite(m_AlphaLip_2, LipImageSlot.Second, _atlas, _charaId, _formType, _faceType);
        SetSprite(m_AlphaLip_3, LipImageSlot.Third, _atlas, _charaId, _formType, _faceType);
        // The freshly loaded images stay hidden until StartSync.
        m_isPlay = false;
        if (null != m_AlphaLip_1) {
            m_AlphaLip_1.enabled = false;
            m_AlphaLip_1.ShowingImage.enabled = false;
        }
        if (null != m_AlphaLip_2) {
            m_AlphaLip_2.enabled = false;
            m_AlphaLip_2.ShowingImage.enabled = false;
        }
        if (null != m_AlphaLip_3) {
            m_AlphaLip_3.enabled = false;
            m_AlphaLip_3.ShowingImage.enabled = false;
        }
    }

    private void SetSprite(UnityUI.AlphaSplitImage image, LipImageSlot type, UnityUI.AlphaSplitAtlas _atlas, uint _charaId, int _formType, int _faceType) {

        // Face types past the end of the table are skipped; with 4 rows, face type 5 returns here.
        // Face type 0 is read as row 1.
        if (null == image || m_MouceID.Length < _faceType) {
            return;
        }
        if (0 == _faceType)
            _faceType = 1;

        image.Atlas = _atlas;

        int n = 0;
        switch (type) {
        case LipImageSlot.First: n = (int)m_MouceID[_faceType - 1].x; break;
        case LipImageSlot.Second: n = (int)m_MouceID[_faceType - 1].y; break;
        case LipImageSlot.Third: n = (int)m_MouceID[_faceType - 1].z; break;
        }

        if (0 == n) {
            m_IsSpeekOK = false;
        }

        var chara_id = _charaId.ToString("00000");
        var form_id = _formType.ToString("00");
        var name_id = n.ToString();
        // For example, chara 12, form 3 and sprite number 7 give "chara_00012_03_00_7".
        var back = string.Format(FACE_FORMAT, chara_id, form_id, name_id);

        image.SetSprite(back, false);

        // Slots with no sprite number have their object turned off. Update only toggles the
        // image's enabled flag.
        image.gameObject.SetActive(0 != n);
        image.enabled = false;
    }

    public void StartSync() {
        // Playing requires all three images, because Update uses them without null checks.
        if (null == m_AlphaLip_1 || null == m_AlphaLip_2 || null == m_AlphaLip_3) {
            return;
        }

        m_isPlay = true;
    }

    /// <summary>
    /// Image 1 keeps whatever state Update last gave it.
    /// </summary>
    public void StopSync() {
        m_isPlay = false;

        if (null != m_AlphaLip_2) {
            m_AlphaLip_2.enabled = false;
            m_AlphaLip_2.ShowingImage.enabled = false;
        }
        if (null != m_AlphaLip_3) {
            m_AlphaLip_3.enabled = false;
            m_AlphaLip_3.ShowingImage.enabled = false;
        }
    }

    private enum LipImageSlot {
        First,
        Second,
        Third,
    }
}
