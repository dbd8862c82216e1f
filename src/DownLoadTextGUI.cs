/*
 * Fills the attached Text with the catalog string for a stored key, once at start and again
 * whenever SetText gives a different key.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Text))]
public class DownLoadTextGUI : MonoBehaviour {

	[Header("--テキストキー")]
	[SerializeField] string m_Key;
	
	Text _text;
	
	public string Key{
		get{
			return m_Key;
		}
		set{
			m_Key = value;
		}
	}
	
	public Text TextComponent{
		get{
			return _text ?? (_text = GetComponent<Text>());
		}
	}
	
	//-----------------------------------------------
	void Start () {
		UpdatText();
	}

	//-----------------------------------------------
	public void SetText( string key ){
		// The same key skips both the catalog lookup and the text rewrite.
		if( m_Key == key ) return;
			
		m_Key = key;
		UpdatText();
	}
	

	//-----------------------------------------------
	public void UpdatText () {
		if( TextComponent == null ) return;
		
		// An unknown key leaves the current text unchanged.
		if( TextCatalog.HasText( m_Key ) == false ) return;
			
		string str = TextCatalog.GetText( m_Key, string.Empty );
		if( str != string.Empty ){
			TextComponent.text = str;
		}
		
		// Runs even for an empty string, clearing the label.
		TextComponent.text = str;
	}
}
