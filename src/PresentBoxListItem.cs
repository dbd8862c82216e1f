/*
 * Drives one row of a present box list. Set fills the row's texts from a data object, creates a
 * reward icon copy on first use, and shows the receive button only in one list mode. A coroutine
 * then waits for the data's sprite before filling the icon and the name. Pressing the button
 * passes the stored present id to the callback given by the latest Set call.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PresentBoxListItem : MonoBehaviour
{
    private const string TEXT_NAME_FORMAT = "menu_prebox_name";
    private const string TEXT_BTN = "menu_prebox_btn_recieve";

    [SerializeField, Header("--プレゼントアイコン")]
    private RewardItem m_RewardItem;
    
    [SerializeField,Header("--プレゼントアイコン座標")]
    private RectTransform m_PresentIconTrns;

    [SerializeField, Header("--プレゼント名")]
    private Text m_TxtName;

    [SerializeField, Header("--報酬内容")]
    private Text m_TxtMessage;

    [SerializeField, Header("--日時")]
    private Text m_TxtDate;

    [SerializeField, Header("--受け取りボタン")]
    private Button m_ButtonRecieve;

    [SerializeField, Header("--ボタンテキスト")]
    private Text m_ButtonText;

    private uint m_PresentId;
    private RewardItem m_PresentIcon;
    private Action<uint> m_BtnAction;

    void Start()
    {
        // The listener is added once, so repeated Set calls only swap the id and callback it
        // reads.
        m_ButtonRecieve.onClick.AddListener(OnReceive);
    }

    /// <summary>
    /// セットする
    /// </summary>
    /// <param name="data">Data.</param>
    /// <param name="eListMode">List mode.</param>
    public void Set( PresentBoxListItemData data, PresentBoxList.PresentBoxListMode eListMode )
    {
        // The icon copy is made only on the first Set, so a reused row keeps a single icon; it is
        // created hidden.
        if ( m_PresentIcon == null )
        {
            m_PresentIcon = GameObject.Instantiate( m_RewardItem );
            GameHelper.AttachAndReset( this.gameObject, m_PresentIcon.gameObject );

            RectTransform icon = m_PresentIcon.GetComponent< RectTransform >();
            icon.anchorMin = m_PresentIconTrns.anchorMin;
            icon.anchorMax = m_PresentIconTrns.anchorMax;
            // The placeholder's localPosition becomes the copy's anchored position, matching the
            // placeholder's anchors set just above.
            icon.anchoredPosition = m_PresentIconTrns.localPosition;
            m_PresentIcon.gameObject.SetActive( false );
        }
        // 以下は全画面共通
        m_TxtMessage.text = data.txtMassage;
        m_TxtDate.text = data.txtDate;
        m_PresentId = data.presetnId;
        m_BtnAction = data.btnAction;

        // The receive button is visible only in eLook mode.
        m_ButtonRecieve.gameObject.SetActive( eListMode == PresentBoxList.PresentBoxListMode.eLook );
        m_ButtonText.text = TextCatalog.GetText( TEXT_BTN, string.Empty );
        StartCoroutine( SetRewardIcon( data ) );
    }

    private IEnumerator SetRewardIcon( PresentBoxListItemData data )
    {
        // Polls once per frame, so the icon and name are not written until the sprite is assigned.
        while ( data.sprIcon == null )
        {
            yield return null;
        }
        m_PresentIcon.Init( data.sprIcon, 0, data.ePresentType, data.presentTypeValue );
        m_TxtName.text = string.Format( TextCatalog.GetText( TEXT_NAME_FORMAT, string.Empty ), data.txtName, data.txtCount );
        m_TxtName.gameObject.SetActive( true );
    }

    private void OnReceive()
    {
        // Sends the id from the most recent Set.
        m_BtnAction.Invoke( m_PresentId );
    }
}
