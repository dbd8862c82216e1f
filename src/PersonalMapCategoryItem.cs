/*
 * Sets up one bonus row. A reached entry gets opaque label colors and the enabled icon, while an
 * unreached one gets the same colors at alpha 127 and the disabled icon. Both cases then fill the
 * labels with the point text plus the point sign, and the name.
 */
using UnityEngine;
using UnityEngine.UI;

public class PersonalMapCategoryItem : MonoBehaviour {

	[SerializeField] private GameObject m_EnableIcon;
	[SerializeField] private GameObject m_DisableIcon;
	[SerializeField] private Text m_PointLbl;
	[SerializeField] private Text m_ParamNameLbl;
	/// <summary>
	/// Each reached color differs from its unreached counterpart only in alpha.
	/// </summary>
	private static readonly Color32 GET_POINT_LBL_COLOR = new Color32 (255, 255, 255, 255);
	private static readonly Color32 GET_POINT_NAMELBL_COLOR = new Color32 (50, 50, 50, 255);
	private static readonly Color32 NOT_GET_POINT_LBL_COLOR = new Color32 (255, 255, 255, 127);
	private static readonly Color32 NOT_GET_POINT_NAMELBL_COLOR = new Color32 (50, 50, 50, 127);

	public void Init(bool isGet,string point,string paramName){
		if (isGet) {
			m_PointLbl.color = GET_POINT_LBL_COLOR;
			m_ParamNameLbl.color = GET_POINT_NAMELBL_COLOR;
			m_DisableIcon.SetActive (false);
			m_EnableIcon.SetActive (true);
		} else {
			m_PointLbl.color = NOT_GET_POINT_LBL_COLOR;
			m_ParamNameLbl.color = NOT_GET_POINT_NAMELBL_COLOR;
			m_EnableIcon.SetActive (false);
			m_DisableIcon.SetActive (true);
		}
		m_PointLbl.text = point + TextKeys.PERSONAL_POINT_SIGN;
		m_ParamNameLbl.text = paramName;
	}

}
