/*
 * Forwards face changes to its serialized CharaFace; the lip-sync methods here do nothing.
 */
using UnityEngine;

public class CharaForm : MonoBehaviour
{
	[SerializeField]
	private CharaFace		m_Face;

	public void SetFace(UnityUI.AlphaSplitAtlas _atlas, uint _charaID, int _faceType)
	{
		m_Face.SetFace(_atlas, _charaID, _faceType);
	}

	public void StartLipSync()
	{
	}
	public void StopLipSync()
	{
	}
}
