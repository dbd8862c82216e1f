/*
 * Reports clicks on a Unity Button as this component's stored number: Awake grabs the required
 * Button and hooks its click, and Init supplies the callback that receives the number. The label
 * is read and written through the first child Text, which is found on first use and cached.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MenuContentsの情報とボタンを掴むクラス
/// </summary>
[RequireComponent(typeof(Button))]
public class MenuButtonContents : MonoBehaviour
{
    [SerializeField] private int m_ButtonNum;

    private Text m_ButtonText;

    private Action<int> m_OnClick;

	public int buttonNum
	{
		get
		{
			return m_ButtonNum;
		}
		set
		{
			m_ButtonNum = value;
		}
	}

	public Button button
	{
		get; private set;
	}

	public string buttonText
	{
		get
		{
			var t = TryGetButtonText();
			return t != null
				? t.text
				: String.Empty;
		}
		set
		{
			var t = TryGetButtonText();
			if (t != null)
				t.text = value;
		}
	}

    private void Awake()
	{
		button = GetComponent<Button>();
		button.onClick.AddListener(OnClick);
	}

    private Text TryGetButtonText()
    {
        // While no child Text exists, the lookup repeats on every access; reading then yields an
        // empty string and writing is ignored.
        if (m_ButtonText == null)
        {
            m_ButtonText = GetComponentInChildren<Text>();
        }
        return m_ButtonText;
    }

    public void Init(Action<int> onClick)
    {
        m_OnClick = onClick;
    }

    private void OnClick()
    {
        (m_OnClick ?? (_ => { }))(m_ButtonNum);
    }
}
