/*
 * On start, writes GameDataHub's current build type and, on a second line, "Start" into the
 * assigned UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugBoot : MonoBehaviour {
    public Text m_UserText;
    public string GetServerCdText() {
        return GameDataHub.CurrentBuildType.ToString();
    }
    public void Start() {
        m_UserText.text = GetServerCdText() + "\nStart";
    }
}
