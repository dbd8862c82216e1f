/*
 * Shows one enemy that will appear in battle: sets its attribute icon through
 * SpriteExtensions.SetSprite and writes its name into the text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 子供/戦闘画面:出現する敵の情報
/// </summary>
public class AppearEnemyItem : MonoBehaviour
{
	// 属性アイコン
	[SerializeField]
	private Image m_AttrIconImg = null;

	// 敵名称テキスト
	[SerializeField]
	private Text m_EnemyNameTxt = null;

	public void Init(Sprite elementSpr, string enemyName)
	{
		SpriteExtensions.SetSprite(m_AttrIconImg, elementSpr, false);
		m_EnemyNameTxt.text = enemyName;
	}
}
