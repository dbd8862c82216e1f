/*
 * Fills a level-up panel with the new user level, the before and after values and gains for max BP
 * and follow capacity, a BP-heal message and a reward line. Init sets the text, and disp and hide
 * toggle the object's active state and keep isDisp in step. disp also triggers tutorial
 * processing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleResultLevelUp : MonoBehaviour {

	[SerializeField]
	private Text m_Title;
	[SerializeField]
	private Text m_UserLvText;
	
	[SerializeField]
	private Text m_BPTitleText;
	[SerializeField]
	private Text m_BeforeBPText;
	[SerializeField]
	private Text m_AfterBPText;
	[SerializeField]
	private Text m_UpBPText;
	
	[SerializeField]
	private Text m_FollowTitleText;
	[SerializeField]
	private Text m_BeforeFollowText;
	[SerializeField]
	private Text m_AfterFollowText;
	[SerializeField]
	private Text m_UpFollowText;

	[SerializeField]
	private Text m_BPHealMsgText;
	[SerializeField]
	private Text m_RewardMsgText;
	
	private const string TXT_KEY_PLUS = "result_busho_plus_lv";
	
	private const string TXT_KEY_TITLE = "result_lvup_title";
	private const string TXT_KEY_UPBP = "result_lvup_upbp_info";
	private const string TXT_KEY_UPFOLLOW = "result_lvup_upfollow_info";
	private const string TXT_KEY_BPHEAL = "result_lvup_bpheal_info";
	private const string TXT_KEY_GET = "result_lvup_get_num";
	
	
	/// <summary>
	/// Tracks visibility through disp and hide; Awake resets it to false.
	/// </summary>
	public bool isDisp
	{
		get;
		private set;
	}
	
	// Use this for initialization
	void Awake () {
		isDisp = false;
	}
	
	public void Init(uint userLv, uint beforeMaxBP, uint afterMaxBP, uint beforeMaxFallow, uint afterMaxFallow, uint keyNum)
	{
		// This is unsigned subtraction. In the default unchecked context, an after value below the
		// before value wraps around, so 10 - 12 gives 4294967294.
		uint upBPNum = afterMaxBP - beforeMaxBP;
		uint upFallowNum = afterMaxFallow - beforeMaxFallow;
		
		m_Title.text = TextCatalog.GetText( TXT_KEY_TITLE, string.Empty );
		
		m_UserLvText.text = userLv.ToString();
		
		// One catalog format string serves both gain labels, with the gain as {0}. For example, a
		// max BP going from 50 to 55 formats 5.
		string plus_text = TextCatalog.GetText( TXT_KEY_PLUS, string.Empty );
		
		m_BPTitleText.text = TextCatalog.GetText( TXT_KEY_UPBP, string.Empty );
		m_BeforeBPText.text = beforeMaxBP.ToString();
		m_AfterBPText.text = afterMaxBP.ToString();
		m_UpBPText.text = string.Format( plus_text, upBPNum ); 
		
		m_FollowTitleText.text = TextCatalog.GetText( TXT_KEY_UPFOLLOW, string.Empty );
		m_BeforeFollowText.text = beforeMaxFallow.ToString();
		m_AfterFollowText.text = afterMaxFallow.ToString();
		m_UpFollowText.text = string.Format( plus_text, upFallowNum );
		
		m_BPHealMsgText.text = TextCatalog.GetText( TXT_KEY_BPHEAL, string.Empty );
		
		// A nonzero keyNum shows the count, so 3 becomes "× 3". Zero shows catalog text instead.
		if( keyNum != 0 )
		{
			m_RewardMsgText.text = "× " + keyNum.ToString();	
		}
		else
		{
			m_RewardMsgText.text = TextCatalog.GetText( TXT_KEY_GET, string.Empty );
		}
		
	}
	
	public void disp()
	{
	    gameObject.SetActive(true);
		
		isDisp = true;
		
		// Tutorial processing runs after the panel is active and isDisp is true.
		TutorialManager.TutorialProcessRun();
	}
	
	public void hide()
	{
        gameObject.SetActive(false);
		
		isDisp = false;
	}
}
