/*
 * Shows a string as vertical text by making each character its own child Text under a
 * GridLayoutGroup with a fixed row count, so characters fill top to bottom and then move to the
 * next column. Start and the text setter both rebuild every child from scratch and then apply the
 * row limit from m_LineNum. Some punctuation is shifted within its cell, and some dashes and
 * brackets are rotated to lie along the column.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[RequireComponent(typeof(GridLayoutGroup))]
public class UIVerticalText : MonoBehaviour
{
	[Multiline(4)]
	[SerializeField]
	private string m_Text;

	[SerializeField]
	private int m_LineNum;

	[SerializeField]
	private Font m_Font;

	[SerializeField]
	private FontStyle m_FontStyle;

	[SerializeField]
	private int m_FontSize;

	private GridLayoutGroup m_GridLayoutGroup;

	[SerializeField]
	private Color m_Color = Color.black;

	private Text[] m_TextList = new Text[0];

	public GridLayoutGroup grid
	{
		get
		{
			// Looks up the GridLayoutGroup the first time and keeps it in m_GridLayoutGroup for
			// later calls.
			return m_GridLayoutGroup ?? (m_GridLayoutGroup = GetComponent<GridLayoutGroup>());
		}
	}

	public string text
	{
		get
		{
			return m_Text;
		}
		set
		{
			SetText(value);
		}
	}

	private void Start()
	{
		SetText(m_Text);
	}

	private void GridSetting()
	{
		grid.constraint = GridLayoutGroup.Constraint.FixedRowCount;
		grid.constraintCount = m_LineNum;
	}

	private void SetText(string txt)
	{
		m_Text = txt;
		// Children are removed from the last index down so the remaining indices stay valid.
		// DestroyImmediate takes effect at once, so the padding count below sees only the cells
		// added in this loop.
		for (int num = base.transform.childCount - 1; num >= 0; num--)
		{
			UnityEngine.Object.DestroyImmediate(base.transform.GetChild(num).gameObject);
		}
		m_TextList = new Text[txt.Length];
		for (int i = 0; i < m_TextList.Length; i++)
		{
			if (txt[i] == '\n')
			{
				// A newline pads the current column with empty cells up to the row count, so the
				// next character starts a new column. With 5 rows and 7 cells placed, 3 blanks are
				// added. If the column is already full, a whole blank column is added. A zero
				// m_LineNum adds no padding.
				if (m_LineNum > 0)
				{
					AddSpace(m_LineNum - base.transform.childCount % m_LineNum);
				}
			}
			else
			{
				// Each character cell's GameObject is named after the character it shows.
				Text text = new GameObject(txt[i].ToString()).AddComponent<Text>();
				text.raycastTarget = false;
				SetTextSettings(text, txt[i].ToString());
			}
		}
		// The row limit is applied after the cells are built. A zero m_LineNum is passed to the
		// grid unchanged.
		GridSetting();
	}

	private void SetTextSettings(Text text, string txt)
	{
		text.text = txt;
		text.transform.SetParent(base.transform, false);
		text.font = m_Font;
		text.fontStyle = m_FontStyle;
		text.fontSize = m_FontSize;
		text.alignment = TextAnchor.UpperRight;
		text.horizontalOverflow = HorizontalWrapMode.Overflow;
		text.verticalOverflow = VerticalWrapMode.Overflow;
		text.color = m_Color;
		// Sentence-ending marks get a leading newline and spaces, which pushes them down and to
		// the right within the cell. Dashes and brackets are turned 270 degrees about Z.
		switch (txt)
		{
		case "。":
		case "、":
		case ",":
		case ".":
			text.alignment = TextAnchor.MiddleLeft;
			text.text = "\n    " + txt;
			text.lineSpacing = -0.6f;
			break;
		case "ー":
		case "〜":
		case "（":
		case "）":
		case "「":
		case "」":
		case "-":
		case "(":
		case ")":
		case "[":
		case "]":
		case "｛":
		case "｝":
		case "{":
		case "}":
		case "＜":
		case "＞":
		case "<":
		case ">":
		case "＝":
		case "=":
			text.rectTransform.eulerAngles = new Vector3(0f, 0f, 270f);
			text.text = "\n" + txt;
			text.lineSpacing = 0.19f;
			text.alignment = TextAnchor.MiddleCenter;
			break;
		}
	}

	private void AddSpace(int num)
	{
		for (int i = 0; i < num; i++)
		{
			// Padding cells are Text components with no text. Each one still takes up a grid slot.
			GameObject gameObject = new GameObject("|");
			Text component = gameObject.AddComponent<Text>();
			component.transform.SetParent(base.transform, false);
		}
	}
}
