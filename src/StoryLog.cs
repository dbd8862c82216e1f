/*
 * Fills one story-log entry with a speaker name, line text and optional voice, then lets its voice
 * button play that voice and its owner stop it. SetLog must run first, since OnTouchVoice reads
 * the stored voice name and callback; the returned voice id is kept so StopVoice and HideLog can
 * stop playback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


/**********************************
 * 
 * ストーリーログプレハブ制御クラス
 * 
 * ************************/
public class StoryLog : MonoBehaviour
{
	//発言テキスト
	[SerializeField]
	private Text m_Text;
	//発言者名
	[SerializeField]
	private Text m_SpeakName;
	/// <summary>
	/// Speech-bubble object, hidden when the speaker name is null or empty.
	/// </summary>
	[SerializeField]
	private GameObject m_SpeachNameObj;
	//ボイスボタンオブジェクト
	[SerializeField]
	private GameObject m_VoiceObj;
	//親オブジェクト
	[SerializeField]
	private Transform m_Parent;

	//ボイスのファイル名
	private string m_VoiceName;
	//再生中のボイスID
	private uint m_VoiceId = 0;
	//ボイス再生された時のコールバック
	private Action m_TouchVoice;

	//ストーリーログの内容を設定
	public void SetLog(string _name, string _text, string _voice,Action _touchVoice)
	{
		this.gameObject.SetActive(true);

		//親オブジェクトの配下に配置する
		this.transform.SetParent(m_Parent);
		// SetParent keeps the world position by default, so the local position and scale are reset
		// afterwards to sit the entry at the parent's origin.
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = Vector3.one;

		//ボイス再生コールバック
		m_TouchVoice = _touchVoice;

		//発言者名のセット
		m_SpeakName.text = _name;
		//発言者名が空だったら、吹き出しの部分を非表示
		m_SpeachNameObj.SetActive(!string.IsNullOrEmpty(_name));
		//テキストのセット
		m_Text.text = _text;

		//ボイス名のセット
		m_VoiceName = _voice;
		//ボイスボタンの制御
		m_VoiceObj.SetActive(m_VoiceName != string.Empty);
	}

	//非表示
	public void HideLog()
	{
		//ボイスの停止
		StopVoice();
	}

	//ボイスボタン押下時
	public void OnTouchVoice()
	{
		SoundManager.PlaySE (1u);

		//ボイス再生コールバック
        if(null != m_TouchVoice)
        {
            // The callback runs before the new voice starts.
            m_TouchVoice();
        }
        //ボイス再生
		m_VoiceId = SoundManager.PlayStoryVoice(m_VoiceName);
	}

	//ボイスの停止
	public void StopVoice()
	{
		if(m_VoiceId != 0)
		{
			SoundManager.StopVoice(m_VoiceId);
		}
		// Zeroing the id means a second StopVoice or HideLog call stops nothing.
		m_VoiceId = 0;
	}
}
