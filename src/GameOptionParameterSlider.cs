/*
 * Drives one option row: a slider whose value is shown as a formatted percentage and mirrored into
 * a mute switch, plus two buttons that toggle the slider between 0 and 100. Init loads the percent
 * format that OnSlider uses, then sets the starting value. Start makes the slider refresh the
 * display and makes both buttons call OnMove.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOptionParameterSlider : MonoBehaviour {

	//==========================================================================
	// メンバー変数.
	//==========================================================================
	[HeaderAttribute("--タイトル")]
	[SerializeField]
	private Text m_TextTitle;
	[HeaderAttribute("--スライダー")]
	[SerializeField]
	private UtilSlider m_Slider;
	[HeaderAttribute("--ボタン")]
	[SerializeField]
	private UtilButton m_Button;
	[HeaderAttribute("--ボタン")]
	[SerializeField]
	private UtilButton m_Button2;
	[HeaderAttribute("--ボタンテキスト")]
	[SerializeField]
	private Text m_TextButton;
	[HeaderAttribute("--ボタンテキスト")]
	[SerializeField]
	private Text m_TextOffButton;
	[HeaderAttribute("--パラメータテキスト")]
	[SerializeField]
	private Text m_TextParcent;
	[HeaderAttribute("--消音ボタン")]
	[SerializeField]
	private SwitchObject m_MuteSwichObj;

	private const string TEXT_BUTTON = "option_gameoption_button_mute";
	private const string TEXT_PARCENT = "option_gameoption_parcent";
	private const string CONSTANT_TEXT_BUTTON = "ミュート";
	private const string CONSTANT_TEXT_PARCENT = "{0}<size=16>%</size>";

	private string m_CharaParcentFormat;

	/// <summary>
	/// スライダ値変更時.
	/// f - 値
	/// </summary>
	private void OnSlider( float f ){
		//テキスト
		m_TextParcent.text = string.Format(m_CharaParcentFormat , f.ToString());
		
		//アイコン
		if( null != m_MuteSwichObj ){
			// The switch turns on only when the value is 0 within float tolerance; 0 turns it on,
			// 0.5 turns it off.
			m_MuteSwichObj.IsOn = ( Mathf.Approximately( f , 0.0f) ) ? true : false;
		}
	}

	/// <summary>
	/// ボタンクリック時
	/// </summary>
	private void OnMove(){
		if( null != m_MuteSwichObj ){
			// When the switch is on, the value is 0, so a click restores 100; otherwise the click
			// drops it to 0.
			SliderPosition = ( m_MuteSwichObj.IsOn ) ? 100.0f : 0.0f;
		}else{			
			SliderPosition = 0.0f;
		}
	}

	/// <summary>
	/// Initializes the slider.
	/// </summary>
	/// <param name="title">テキストのキー</param>
	/// <param name="val">値</param>
	/// <param name="moveAction">スライダーから値が変わると呼ばれるアクション</param>
	/// <param name="safety">テキストのオプション文字列</param>
	public void Init(string title, float val, System.Action<float> moveAction, string safety = "") {
		m_TextButton.text = TextCatalog.GetText(TEXT_BUTTON, CONSTANT_TEXT_BUTTON);
		if(m_TextOffButton != null){
			m_TextOffButton.text = m_TextButton.text;
		}
		m_TextTitle.text = TextCatalog.GetText(title,safety);
		// OnSlider below formats with this; with the built-in fallback, 42 becomes
		// "42<size=16>%</size>".
		m_CharaParcentFormat = TextCatalog.GetText(TEXT_PARCENT , CONSTANT_TEXT_PARCENT);

		OnSlider(val);
		
		// The value is set before moveAction is added as a listener, so this first assignment does
		// not reach moveAction.
		m_Slider.Slider.value = val;
		m_Slider.Slider.onValueChanged.AddListener((param) => {
			moveAction(param);
		});
	}

	private void Start(){
		m_Slider.Slider.onValueChanged.AddListener((f) => {
			OnSlider(f);
		});
		m_Button.m_OnClick.AddListener(OnMove);
		m_Button2.m_OnClick.AddListener(OnMove);
	}

	/// <summary>
	/// Write-only; it goes through the slider's SeOffValueChange instead of assigning Slider.value.
	/// </summary>
	public float SliderPosition{ set{ m_Slider.SeOffValueChange(value);} }

	/// <summary>
	/// Sets the se.
	/// </summary>
	/// <param name="uiValue">Ui value.</param>
	public void setSe(uint uiValue) {
		m_Slider.SeId = uiValue;
	}
}
