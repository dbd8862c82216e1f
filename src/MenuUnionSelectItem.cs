/*
 * Fills one menu entry with an army's localized name, description and key sprite, and runs the
 * stored callback when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class MenuUnionSelectItem : MonoBehaviour
{
    private static readonly string ARMY_NAME_FORMAT = "{0}<size=30>軍</size>";

    [SerializeField, Header("--キー画像")]
    private Image m_KeyImage;
    [SerializeField, Header("--軍名")]
    private Text m_ArmyNameText;
    [SerializeField, Header("--軍説明")]
    private Text m_DiscText;

    private Action m_Callback;

    public void Init(uint _armyID, Sprite _keySprite, Action _callback)
    {
        m_Callback = _callback;

        // Both lookups key on the army ID, so ID 3 reads common_union_3 and union_description_3.
        string text = TextCatalog.GetText("common_union_" + _armyID.ToString(), string.Empty);
        m_ArmyNameText.text = string.Format(ARMY_NAME_FORMAT, text);
        m_DiscText.text = TextCatalog.GetText("union_description_" + _armyID.ToString(), string.Empty);
        m_KeyImage.sprite = _keySprite;
    }
    public void OnClickButton()
    {
        // A click before Init, or with a null callback, does nothing.
        if (m_Callback != null)
        {
            m_Callback();
        }
    }
}
