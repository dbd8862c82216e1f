/*
 * Drives one gacha tab button by showing its name in a normal or event label, toggling a new-item
 * badge, and swapping the tab sprite while blocking clicks on the selected tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaGroupBtn : MonoBehaviour
{
	[SerializeField] private Text m_GachaNameLbl;
	[SerializeField] private Text m_GachaEventNameLbl;
	[SerializeField] private GameObject m_NewIcon;
	[SerializeField] private Image m_BtnImg;
	[SerializeField] private Button m_BtnComponent;
	[SerializeField] private UnityUIAtlas m_GachaUIAtlas;

	private bool m_HasNewIcon;

	public bool NewIconVisible
	{
		get{ return m_HasNewIcon;}
		private set{ m_HasNewIcon = value;}
	}

	/// <summary>
	/// Only one label is active at a time; the hidden label keeps its old text.
	/// </summary>
	public void SetBtn(string gachaName, bool gachaEvent = false)
	{
		m_GachaNameLbl.gameObject.SetActive (!gachaEvent);
		m_GachaEventNameLbl.gameObject.SetActive (gachaEvent);

		if (gachaEvent) {
			m_GachaEventNameLbl.text = gachaName;
		} else {
			m_GachaNameLbl.text = gachaName;
		}

	}

	public void SetNewIcon(bool haveNew)
	{
		m_NewIcon.SetActive (haveNew);
		// Caches the badge state so callers can read NewIconVisible.
		NewIconVisible = haveNew;
	}

	private const string GACHA_BTN_LOCK_FILE = "gch_btn_tab_{0}";
	/// <summary>
	/// true gives sprite "gch_btn_tab_on" and disables the Button component, so the current tab
	/// can't be clicked; false gives "gch_btn_tab_off" and re-enables it.
	/// </summary>
	public void SetActiveImg(bool switchStatus)
	{
		if (switchStatus == true) 
		{
			SpriteExtensions.SetSprite (m_BtnImg, m_GachaUIAtlas, string.Format (GACHA_BTN_LOCK_FILE, "on"), false);
			m_BtnComponent.enabled = false;
		} 
		else 
		{
			SpriteExtensions.SetSprite (m_BtnImg, m_GachaUIAtlas, string.Format (GACHA_BTN_LOCK_FILE, "off"), false);
			m_BtnComponent.enabled = true;

		}
	}
}
