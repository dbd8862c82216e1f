/*
 * Fills one story list entry from an EventStory2 record, putting the index on the button, the
 * subtitle and title in text fields, the sprite in the background, and showing a blinking marker
 * for new stories.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuEventStoryItem : MonoBehaviour
{
	[SerializeField, Header("--話数")]
	private Text m_Num;

	[SerializeField, Header("--タイトル")]
	private Text m_Title;
	
	[SerializeField, Header("--背景")]
	private Image m_BG;

	[SerializeField, Header("--ボタン")]
	private MenuButtonContents m_Button;

	[SerializeField, Header("--ボタン")]
	private UtilObjectMove m_NewObj;

	//----------------------------------------------------------------------

	public void Init( int _index, EventStory2 _data, Sprite _sprite )
	{
		m_Button.buttonNum	= _index;
		m_Num.text			= _data.StorySubTitle;
		m_Title.text		= _data.StoryTitle;
		m_BG.sprite			= _sprite;

		// The marker is switched off when the story is not new, and Blink is started only after it
		// has been made visible.
		m_NewObj.gameObject.SetActive( _data.IsNew );
		
		if( _data.IsNew )
		{
			m_NewObj.Blink( 0.5f, null );
		}
	}
}
