/*
 * Drives a UI Toggle. On each value change it passes the new state, the previous state and the ID
 * to a registered callback, plays the on or off sound only on a real transition, hides the
 * toggle's target graphic while on, and switches the on and off object sets. Init must run first:
 * it subscribes the handler and runs it once without sound to sync the visuals. The IsOn setter
 * also mutes sound around its assignment.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// トグルコンテンツスクリプト
/// </summary>
[RequireComponent(typeof(Toggle))]
public class ToggleContents : MonoBehaviour {
	[SerializeField]
	[Header("--ID")]
	private int m_Id = 0;

	[SerializeField]
	[Header("--ONオブジェクト")]
	GameObject[] m_OnObjects;

	[SerializeField]
	[Header("--OFFオブジェクト")]
	GameObject[] m_OffObjects;

	[SerializeField]
	[Header("--ON SE")]
	uint m_OnSeID = 0;

	[SerializeField]
	[Header("--OFF SE (トグルグループで使う場合は0指定(使用しない)推奨)")]
	uint m_OffSeID = 0;

	/// <summary>
	/// ID
	/// </summary>
	public int Id { get { return m_Id; } set { m_Id = value; } }

	/// <summary>
	/// トグル
	/// </summary>
	private Toggle m_Toggle = null;
	public Toggle ToggleControl { get { return m_Toggle ?? (m_Toggle = GetComponent<Toggle>()); } set { m_Toggle = value; } }

	/// <summary>
	/// テキスト
	/// </summary>
	private Text m_Text = null;
	public Text Label { get { return m_Text ?? (m_Text = GetComponentInChildren<Text>()); } set { m_Text = value; } }
	/// <summary>
	/// Reads the cached field rather than Label, so it returns empty until Label has been read or
	/// set.
	/// </summary>
	public string LabelText { get { return m_Text != null ? m_Text.text : string.Empty; } }

	/// <summary>
	/// 円アウトライン
	/// </summary>
	private CircleOutline m_CircleOutline = null;
	/// <summary>
	/// Looks only on the label's own GameObject, and only once the label field is set.
	/// </summary>
	public CircleOutline Outline { get { if (m_CircleOutline == null && m_Text) m_CircleOutline = m_Text.gameObject.GetComponent<CircleOutline>(); return m_CircleOutline; } set { m_CircleOutline = value; } }

	/// <summary>
	/// 直前のON/OFF状態
	/// </summary>
	private bool m_IsRecentOn = false;

	/// <summary>
	/// 処理を実行
	/// </summary>
	private System.Action<bool, bool, int> m_Process = null;

	/// <summary>
	/// SEを鳴らすかどうか
	/// </summary>
	private bool m_IsDoProcess = false;

	/// <summary>
	/// Toggleの値が変わった時の処理
	/// </summary>
	public void OnValueChanged(bool isOn)
	{
		if (m_Process != null)
		{
			m_Process(isOn, m_IsRecentOn, m_Id);
		}

		if (m_IsDoProcess)
		{
			if (m_OnSeID != 0)
			{
				// Compares against the previous state, so re-sending the same value plays nothing.
				if (isOn && !m_IsRecentOn)
				{
					SoundManager.PlaySE(m_OnSeID, false);
				}
			}

			if (m_OffSeID != 0)
			{
				if (!isOn && m_IsRecentOn)
				{
					SoundManager.PlaySE(m_OffSeID, false);
				}
			}
		}

		if (this.ToggleControl.targetGraphic)
		{
			this.ToggleControl.targetGraphic.enabled = !isOn;
		}

		int onObjLen = m_OnObjects.Length;
		for (int idx = 0; idx < onObjLen; ++idx)
		{
			m_OnObjects[idx].SetActive(isOn);
		}

		int offObjLen = m_OffObjects.Length;
		for (int idx = 0; idx < offObjLen; ++idx)
		{
			m_OffObjects[idx].SetActive(!isOn);
		}

		// Stored last, so the callback above received the prior state.
		m_IsRecentOn = isOn;
	}

	/// <summary>
	/// 値の取得/セット
	/// </summary>
	public bool IsOn { get { return ToggleControl.isOn; } set { m_IsDoProcess = false; ToggleControl.isOn = value; m_IsDoProcess = true; } }

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Init(System.Action<bool, bool, int> process)
	{
		ToggleControl.onValueChanged.AddListener(this.OnValueChanged);

		if (ToggleControl.targetGraphic)
		{
			ToggleControl.targetGraphic.enabled = !ToggleControl.isOn;
		}

		m_IsDoProcess = false;
		m_Process = process;
		// Sound is muted here, and the previous state is still false, so the callback sees a start
		// from off.
		this.OnValueChanged(ToggleControl.isOn);
		m_IsDoProcess = true;
	}
}
