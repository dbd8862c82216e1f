/*
 * Builds an on/off option row: Init localizes both state labels and the title, sets the slider
 * from a bool, then forwards later slider changes to the caller's callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameOptionOnOffSlider : MonoBehaviour
{
	[SerializeField]
	[Header("--タイトル")]
	private Text m_TextTitle;

	[Header("--スライダー")]
	[SerializeField]
	private UtilSlider m_Slider;

	[Header("--テキスト")]
	[SerializeField]
	private Text[] m_Texts;

	private static readonly string[] TextKeys = new string[]
	{
		"option_gameoption_on",
		"option_gameoption_off"
	};

	private static readonly string[] DefaultTexts = new string[]
	{
		"ON",
		"OFF"
	};

	public void Init(string titleKey, bool isOn, Action<float> onValueChanged, string defaultTitle = "")
	{
		// Labels pair with TextKeys and DefaultTexts by index, so m_Texts may hold at most two
		// entries.
		for (int i = this.m_Texts.Length, j = 0; j < i; j++)
		{
			this.m_Texts[j].text = TextCatalog.GetText(GameOptionOnOffSlider.TextKeys[j], GameOptionOnOffSlider.DefaultTexts[j]);
		}
		this.m_TextTitle.text = TextCatalog.GetText(titleKey, defaultTitle);
		// Set before the listener is added, so this initial value never reaches onValueChanged.
		this.m_Slider.Slider.value = MathUtility.BoolToFloat(isOn);
		this.m_Slider.Slider.onValueChanged.AddListener(delegate(float value)
		{
			onValueChanged(value);
		});
	}

	public float SliderValue
	{
		set
		{
			this.m_Slider.SeOffValueChange(value);
		}
	}

	public void setSe(uint seId)
	{
		this.m_Slider.SeId = seId;
	}
}
