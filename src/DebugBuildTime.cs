/*
 * Once at startup, writes the string from BuildtimeInfo.DateTimeString into a UI label, if one is
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugBuildTime : MonoBehaviour
{
    [SerializeField]
    private Text m_TimeLabel;

    private void Start()
    {
        if (this.m_TimeLabel != null)
        {
            this.m_TimeLabel.text = BuildtimeInfo.DateTimeString();
        }
    }
}
