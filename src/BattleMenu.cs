/*
 * Opens and closes the in-battle menu and slows or restores the battle around it. OnMenu shows the
 * menu popup and flips the open flag, which stops the battle. When the popup closes,
 * ClosedMenuPopup flips the flag back, restores high speed, and re-registers OnMenu on the back
 * key. Init must run first, because the speed calls go through the manager it stores.
 */
using UnityEngine;

public class BattleMenu : MonoBehaviour
{
	//-------------------------
    //UI
	//-------------------------
    [SerializeField]
	private GameObject	m_MenuButton;

    [SerializeField]
    private GameObject  m_StopButton;
	
	//-------------------------
	//プライベート
	//-------------------------
	private bool m_IsMenu;				//メニューがアクティブ中

	private BattleManager m_BtlMgr;
    private BattleManager.BattleType m_BattleType;

	//------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	//-------------------------------------
	public void Init( BattleManager btlMgr , BattleManager.BattleType battletype )
	{
		m_IsMenu = false;
		m_BtlMgr    = btlMgr;
        m_BattleType = battletype;
        m_MenuButton.SetActive( true );
        m_StopButton.SetActive( false );
	}

	//------------------------------------
	/// <summary>
	/// メニュー開閉
	/// </summary>
	//------------------------------------
	public void OnMenu()
	{
        // During an incomplete tutorial nothing happens: no popup and no speed change.
        if (TutorialManager.IsTutorialIncomplete == true) {
            return;
        }
        
		PopupManager.ShowPopupBattleMenu( m_BattleType , ClosedMenuPopup , OnHiSpeed );

		ChangeMenu();
	}

    //------------------------------------
    /// <summary>
    /// メニュー開閉
    /// </summary>
    //------------------------------------
    private void ChangeMenu()
    {
        // The flag is toggled rather than set, so it stays correct only if each OnMenu is paired
        // with one ClosedMenuPopup. Two opens without a close would flip it back to false.
        m_IsMenu = !m_IsMenu;

        if( m_IsMenu )
        {
            m_BtlMgr.ChangeSpeed( BattleConfig.s_READONLY_STOPSPEED );
        }
        else
        {
            m_BtlMgr.ChangeHiSpeed();
        }
    }

	//------------------------------------
	/// <summary>
	/// バトルメニュー閉じた時
	/// </summary>
	//------------------------------------
    private void ClosedMenuPopup()
    {
        ChangeMenu();

        // Registers OnMenu again as the back-key handler and unlocks the key, so that back reopens
        // the menu.
        InputManager.BackKeyEventPush( OnMenu );
		InputManager.BackKeyEventLock(false);
    }

    //------------------------------------
    /// <summary>
    /// ボタンのレベル切り替え
    /// </summary>
    //------------------------------------
    public void ChangeButton(bool hiSpeedFlag)
    {
        // true shows the stop button and hides the menu button; false does the reverse, so exactly
        // one is visible.
        if( hiSpeedFlag )
        {
            m_MenuButton.SetActive( false );
            m_StopButton.SetActive( true );
        }
        else
        {
            m_MenuButton.SetActive( true );
            m_StopButton.SetActive( false );
        }
    }

    //------------------------------------
    /// <summary>
    /// 戦闘速度切り替え
    /// </summary>
    //------------------------------------
    public void OnHiSpeed()
    {
        m_BtlMgr.ChangeHiSpeedFlag();
    }

    public bool IsActiveMenu()
	{
        return m_IsMenu;
    }

    //------------------------------------
    /// <summary>
    /// メニューの表示非表示
    /// </summary>
    //------------------------------------
    public void ChangeActive(bool active)
    {
        this.gameObject.SetActive(active);
    }
}
