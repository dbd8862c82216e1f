/*
 * Drives a character portrait's face overlay and body sprite. SetFace builds a sprite name from
 * the character id, stand type and face number, shows that sprite on the face image when the atlas
 * has it, and passes the same values to the wink and lip-sync components. SetForm picks the body
 * atlas by index and applies the ADV scale and position. m_FaceType keeps the face number as
 * requested, before range clamping, and StartWink later checks it against m_LipSyncFaceID, so
 * SetFace should run before StartWink.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityUI;

public class CharaFace : MonoBehaviour
{
	private enum StandType
	{
		First = 1,
		Second,
		Third,
		Fourth,
		Fifth,
		Sixth,
	}

	private readonly string FACE_FORMAT = "chara_{0}_{1}_{2}_1";

	[SerializeField]
	private LipSync			m_LipSync;
	[SerializeField]
	private EyeWink			m_EyeWink;

	[SerializeField]
	[Header("--目パチがある顔の番号")]
	private int[]	m_LipSyncFaceID;

	[SerializeField]
	[Header("--表情数")]
	private int		m_Max;

	[Header("--立ち絵タイプ")]
	[SerializeField]
	private StandType	m_eType;

	[SerializeField]
	[Header("--顔画像")]
	private AlphaSplitImage		m_FaceImage;
	[SerializeField]
	[Header("--立ち絵画像")]
	private AlphaSplitAtlas[]	m_FormAtlas;

	//ADV
	[SerializeField]
	[Header("ADVでの表示サイズ")]
	private Vector2			m_ADVSize = Vector2.one;
	[SerializeField]
	[Header("ADVでの表示位置")]
	private Vector2			m_ADVPosition;

	private Image			m_StandImage;
	private AlphaSplitImage	m_FormImage;

	private int				m_FaceType;

	private void Awake()
	{
		// Lip sync starts stopped until StartLipSync is called.
		StopLipSync();
	}

	public void SetFace(AlphaSplitAtlas _atlas, uint _charaId, int _faceType)
	{
		if(_atlas == null)
			return;

		if(null == m_StandImage)
			m_StandImage = GetComponent<Image>();

		//_faceTypeが書き換えられ、wink、リップシンクチャックの判定が合わない不具合を修正
		m_FaceType = _faceType;

		// Face numbers outside 1..m_Max fall back to 1; for example, with m_Max 5, face 7 becomes
		// face 1.
		if(_faceType > m_Max || _faceType <= 0)
			_faceType = 1;

		m_FaceImage.Atlas		= _atlas;

		// For example, character 12 with stand type Third and face 3 gives "chara_00012_03_03_1".
		string resID = string.Format(FACE_FORMAT, _charaId.ToString("00000"), ((int)m_eType).ToString("00"), _faceType.ToString("00"));

		// The overlay is hidden when the stand image already shows this sprite or when the atlas
		// lacks it.
		if (m_StandImage.sprite.name != resID && _atlas.Contains(resID))
		{
			m_FaceImage.SetSprite(resID, false);
			m_FaceImage.gameObject.SetActive(true);
		}else{//スプライトがnullの場合、アトラスからユニット画像が見つからず叩かれることがある
			m_FaceImage.gameObject.SetActive(false);
		}

		// Wink is set up only for face numbers listed in m_LipSyncFaceID, compared after clamping.
		if(Array.IndexOf(m_LipSyncFaceID, _faceType) != -1 && null != m_EyeWink)
			m_EyeWink.SetWink(_atlas, _charaId, (int)m_eType, _faceType);
		if (null != m_LipSync)
			m_LipSync.SetLip(_atlas, _charaId, (int)m_eType, _faceType);
	}

	public void SetForm(int _formType, bool _isADV, bool _isBig)
	{
		if(null != m_FormAtlas && 0 < m_FormAtlas.Length)
		{
			if(null == m_FormImage)
				m_FormImage	= GetComponent<AlphaSplitImage>();

			// An index beyond the array leaves the current body atlas unchanged.
			if(m_FormAtlas.Length > _formType)
				m_FormImage.Atlas = m_FormAtlas[_formType];
		}

		transform.localScale = _isADV ? (Vector3)m_ADVSize : Vector3.one;
		// A big ADV display keeps the ADV scale but is placed at the origin.
		transform.localPosition = _isADV && !_isBig ? (Vector3)m_ADVPosition : Vector3.zero;
	}

	public void StartLipSync()
	{
		if (null != m_LipSync)
		{
			m_LipSync.StartSync();
		}
	}

	public void StopLipSync()
	{
		if(null != m_LipSync)
		{
			m_LipSync.StopSync();
		}
	}

	public void StartWink()
	{
		// This check uses the face number stored by the last SetFace call.
		if (Array.IndexOf(m_LipSyncFaceID, m_FaceType) != -1 && null != m_EyeWink)
		{
			m_EyeWink.StartWink();
		}
		else
		{
			StopWink();
		}
	}

	public void StopWink()
	{
		if(null != m_EyeWink)
		{
			m_EyeWink.StopWink();
		}
	}

	/// <summary>
	/// 目パチ顔かどうか.
	/// </summary>
	public bool IsEyeWinkFace()
	{
		return m_LipSyncFaceID != null && 0 < m_LipSyncFaceID.Length;
	}

	/// <summary>
	/// 目パチする顔に変更.
	/// </summary>
	public void SetFaceEyeWink(AlphaSplitAtlas _atlas, uint _charaId)
	{
		if (m_LipSyncFaceID == null || 0 >= m_LipSyncFaceID.Length)
		{
			return;
		}

		// The first listed wink face is used; lip sync is then stopped, so only the wink animates.
		SetFace(_atlas, _charaId, m_LipSyncFaceID[0]);
		StartWink();
		StopLipSync();
	}
}
