using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An outline around a text, drawn all round it in one colour (the text labels of shop items,
/// card skills and toggles).
/// </summary>
public class CircleOutline : Outline
{
	[SerializeField]
	private Color m_EffectColor = Color.black;

	public void SetColor(Color color)
	{
		m_EffectColor = color;
	}
}
