/*
 * Sets up one event story row: stores the story ID and, when a sprite is given, places it on the
 * Image under banner_frame/image.
 */
using UnityEngine;
using UnityEngine.UI;

#region MenuEventStoryItem
/////////////////////////////////////////////////////////
/// <summary>
/// MenuEventStoryItem
/// </summary>
public class MenuEventStoryItem : MenuItem{

	private uint m_ID;						//!< ID
    /// <summary>
    /// 	初期化
    /// </summary>
    /// <param name="index">Index.</param>
	public void Init(int index, EventStory2 _data,Sprite _sprite = null) {

		// データ代入
		m_ID = _data.MstEventStoryId;

		// A null sprite leaves the row's current banner unchanged.
		if(_sprite!=null){
			Image image = this.transform.FindChild("banner_frame/image").GetComponent<Image>();
			if(image!=null){
				image.sprite = _sprite;
			}
		}
	}

}
#endregion // MenuEventStoryItem
