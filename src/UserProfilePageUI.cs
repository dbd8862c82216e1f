/*
 * Holds serializable Unity UI references for the user's editable name and nickname inputs plus
 * read-only birthday, level and last-login labels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class UserProfilePageUI
{
    public InputField m_UserNameInput;
    public InputField m_UserNickNameInput;
    public Text m_UserBirthDayLbl;
    public Text m_UserLevelLbl;
    public Text m_LastLoginLbl;

    /// <summary>
    /// Each change button has a matching image and label field below.
    /// </summary>
    public Button m_UserNameChangeBtn;
    public Button m_UserNickNameChangeBtn;
    public Image m_UserNameChangeBtnImg;
    public Image m_UserNickNameChangeBtnImg;
    public Text m_UserNameChangeBtnlbl;
    public Text m_UserNickNameChangeBtnlbl;
}
