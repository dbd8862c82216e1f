/*
 * Displays one album character entry by writing a given name and sprite into two UI components
 * assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlbumCharaItem : MonoBehaviour
{
	[SerializeField][Header("--武将名")] Text	m_CharaName;

	[SerializeField][Header("--立ち絵")] Image	m_CharaImage;


	/// <summary>
	/// Both fields must be assigned in the Inspector before either setter is called.
	/// </summary>
	public void SetCharaName( string text)
	{
		m_CharaName.text = text;
	}


	public void SetCharaImage( Sprite sprite)
	{
		m_CharaImage.sprite = sprite;
	}
}
