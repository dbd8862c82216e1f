/*
 * Sets up one army button. It counts the chapters whose first story is Open or NextOpen, gives the
 * button its index, and loads the thumbnail and army-name sprites by MenuStoryId. It then shows
 * that many chapter-number images in their enabled style and the rest in their disabled style.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmySelectItem : MonoBehaviour
{
	/// <summary>
	/// {0:D2} pads numbers to two digits, so id 3 gives "img_thum_03".
	/// </summary>
	private const string CHARA_FORMAT		= "img_thum_{0:D2}";
	private const string ARMY_NAME_FORMAT	= "img_obi_{0:D2}";
	private const string ENBALE_NUM_FORMAT	= "img_fontact_{0:D2}";
	private const string DISABLE_NUM_FORMAT	= "img_font_{0:D2}";

	[SerializeField, Header("--キャラサムネ")]
	private Image m_CharaImage;

	[SerializeField, Header("--軍名画像")]
	private Image m_ArmyName;

	[SerializeField, Header("--話数の親オブジェ")]
	private Transform m_NumsRoot;
	private Image[] m_NumImages; 
	private UnityUIAtlas m_Atlas;

	public int progressLength{get; private set;}

	public void Init (int _index, StoryMenuInfo data, UnityUIAtlas _atlas)
	{
		for (int i = 0; i < data.Chapters.Count; i++) {
			if (data.Chapters[i].Stories[0].LockState == StoryMenuInfo.StoryLockType.Open || data.Chapters[i].Stories[0].LockState == StoryMenuInfo.StoryLockType.NextOpen) {
				progressLength++;
			}
		}
		m_Atlas = _atlas;

		GetComponent<MenuButtonContents> ().buttonNum = _index;
		if (m_NumImages == null) {
			// The child Image lookup runs only on the first Init and is reused afterwards.
			m_NumImages = m_NumsRoot.GetComponentsInChildren<Image> ();
		}

		//キャラサムネ
		SpriteExtensions.SetSprite (m_CharaImage, m_Atlas, string.Format (CHARA_FORMAT, data.MenuStoryId), false);
		//軍名画像
		SpriteExtensions.SetSprite (m_ArmyName, m_Atlas, string.Format (ARMY_NAME_FORMAT, data.MenuStoryId), false);

		//章数
		for (int i = 0; i < m_NumImages.Length; i++) {
			// With progressLength 3 and five images, images 1 to 3 get "img_fontact_01" to
			// "img_fontact_03", and images 4 and 5 get "img_font_04" and "img_font_05".
			string key = (i < progressLength) ? ENBALE_NUM_FORMAT : DISABLE_NUM_FORMAT;
			SpriteExtensions.SetSprite (m_NumImages[i], m_Atlas, string.Format (key, i + 1), false);
		}
	}
}
