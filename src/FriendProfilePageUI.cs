/*
 * Holds serializable Unity UI references that show a friend's name, level, last login and type.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FriendProfilePageUI
{
    public Text m_UserNameLbl;
    public Text m_UserLevelLbl;
    public Text m_LastLoginLbl;
    public Image m_FriendTypeImg;
    public Image[] m_BtnImgs;
    public Text[] m_Labels;
}
