/*
 * Init writes the damage as plain digits, without thousands commas, and moves the popup to a
 * parent-relative position.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトル中のダメージ数値のポップアップ
/// </summary>
public class DamagePopup : MonoBehaviour
{
	[SerializeField]
	private Text m_DamageText;

	/// <summary>
	/// 表示するダメージと位置を設定する
	/// </summary>
	public void Init( long damage, Vector3 localPosition )
	{
		m_DamageText.text = damage.ToString();
		transform.localPosition = localPosition;
	}
}
