/*
 * Lays out one credits entry from a RecordParser: a centered text block, then left and right
 * columns placed below it. CurrentHeight accumulates the entry's vertical extent.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CreditItem : MonoBehaviour
{
	private const float MarginTop = 24f;

	private const float LineHeight = 34f;

	private const float ColumnSpacing = 9f;

	private Vector3 m_position = default(Vector3);

	[SerializeField]
	private Text m_txtCenter;

	[SerializeField]
	private Text m_txtLeft;

	[SerializeField]
	private Text m_txtRight;

	private float m_currentHeight;

	public float CurrentHeight
	{
		get
		{
			return m_currentHeight;
		}
		private set
		{
			m_currentHeight = value;
		}
	}

	public void Set(RecordParser lotGameMultiItem)
	{
		m_txtCenter.text = lotGameMultiItem.Text;
		m_txtLeft.text = lotGameMultiItem.Keys;
		m_txtRight.text = lotGameMultiItem.Values;
		if (!string.IsNullOrEmpty(lotGameMultiItem.Text))
		{
			// Height is the top margin plus one line step per newline, e.g. two newlines give 24 +
			// 2*34 = 92.
			CurrentHeight = 24f + (float)lotGameMultiItem.Text.Count((char c) => c == '\n') * 34f;
			m_txtCenter.gameObject.SetActive(true);
		}
		if (!string.IsNullOrEmpty(lotGameMultiItem.Keys))
		{
			CurrentHeight += 9f;
			// A negative local y moves the columns down past the centered block plus the column
			// spacing.
			m_position.Set(m_txtLeft.transform.localPosition.x, 0f - CurrentHeight, m_txtLeft.transform.localPosition.z);
			m_txtLeft.transform.localPosition = m_position;
		}
		if (!string.IsNullOrEmpty(lotGameMultiItem.Values))
		{
			m_position.Set(m_txtRight.transform.localPosition.x, 0f - CurrentHeight, m_txtRight.transform.localPosition.z);
			m_txtRight.transform.localPosition = m_position;
		}
		if (!string.IsNullOrEmpty(lotGameMultiItem.Keys))
		{
			// Keys with three newlines add 24 + 2*34 = 92; with none, 24 - 34 = -10.
			CurrentHeight += 24f + (float)(lotGameMultiItem.Keys.Count((char c) => c == '\n') - 1) * 34f;
		}
	}
}
