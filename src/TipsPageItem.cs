/*
 * Fills one tips page from a TipsMaster record. Init writes its text fields, tints the title and
 * sets the crest; SetCharaImage assigns the portrait sprite on its own. Optional fields are
 * skipped when unassigned, but the title and tips texts must always be set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsPageItem : MonoBehaviour
{
	/// <summary>
	/// Title tints, picked by UnionId minus one.
	/// </summary>
	private static readonly Color[] UnionColors = new Color[6]
	{
		ColorUtility2.ColorFromHex(0x8744A0u),
		ColorUtility2.ColorFromHex(0xA26A21u),
		ColorUtility2.ColorFromHex(0x006EA5u),
		ColorUtility2.ColorFromHex(0xAE3050u),
		ColorUtility2.ColorFromHex(0xA2511Eu),
		ColorUtility2.ColorFromHex(0x495BA3u)
	};

	[SerializeField]
	private Text m_TitleText;

	[SerializeField]
	private Text m_CVText;

	[SerializeField]
	private Text m_IllustratorText;

	[SerializeField]
	private Text m_AgeText;

	[SerializeField]
	private Text m_HeightText;

	[SerializeField]
	private Text m_FavoriteFoodText;

	[SerializeField]
	private Text m_TipsText;

	[SerializeField]
	private Image m_CharaImage;

	[SerializeField]
	private Image m_FamilyCrest;

	[SerializeField]
	private UnityUIAtlas m_CrestAtlas;

	public void SetCharaImage(Sprite sprite)
	{
		if ((bool)m_CharaImage)
		{
			m_CharaImage.sprite = sprite;
		}
	}

	/// <summary>
	/// When Type2 is 1, the character name and description replace Title and Description, and the
	/// title is tinted.
	/// </summary>
	public void Init(TipsMaster tips)
	{
		m_TitleText.text = ((tips.Type2 == 1) ? tips.CharaName : tips.Title);
		if ((bool)m_CVText)
		{
			m_CVText.text = tips.VoiceActor;
		}
		if ((bool)m_IllustratorText)
		{
			m_IllustratorText.text = tips.Illustrator;
		}
		if ((bool)m_AgeText)
		{
			m_AgeText.text = tips.Age;
		}
		if ((bool)m_HeightText)
		{
			m_HeightText.text = tips.Height;
		}
		if ((bool)m_FavoriteFoodText)
		{
			m_FavoriteFoodText.text = tips.FavoriteFood;
		}
		m_TipsText.text = ((tips.Type2 == 1) ? tips.CharaDescription : tips.Description);
		if (tips.Type2 == 1)
		{
			// Out-of-range ids are clamped to the ends: UnionId 0 gives -1, then index 0; UnionId
			// 9 gives 8, then index 5.
			int a = (int)Mathf.Clamp(tips.UnionId - 1, 0f, UnionColors.Length - 1);
			m_TitleText.color = UnionColors[a];
		}
		// This runs for every Type2, using UnionId, and the crest is then drawn at half alpha.
		if ((bool)m_FamilyCrest)
		{
			GameDataHub.ApplyAtlasSprite(m_CrestAtlas, m_FamilyCrest, tips.UnionId, true);
			ArrayUtility.SetAlpha(m_FamilyCrest, 0.5f);
		}
	}
}
