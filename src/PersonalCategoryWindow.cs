/*
 * Fills a popup for one category with one row per bonus entry and shows the category's title, its
 * point total and a max marker when the total is 100 or more. Closing plays an optional sound,
 * hides the window and runs the callback that the last Init call stored, so the callback fires
 * only after Init has run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class PersonalCategoryWindow : MonoBehaviour {

	[SerializeField] private PersonalMapCategoryItem m_ParamItem;
	[SerializeField] private Text m_ParamTitleLbl;
	[SerializeField] private Text m_ParamPointLbl;
	[SerializeField] private GameObject m_ContentRoot;
	[SerializeField] private GameObject m_MaxLblObj;
	private Action m_CloseCallback = null;
	private const int MAX_CATEGORY_PARAM = 100;

	public void Init(string paramTitle,int paramPoint,List<int> bonusValueList,List<string> statusNameList,List<bool> completeBonusFlgList,Action closeCallback){
		m_CloseCallback = closeCallback;
		// Rows from an earlier Init are removed first. Unity's Destroy takes effect at the end of
		// the frame, so childCount stays the same while this loop runs.
		if (m_ContentRoot.transform.childCount != 0) {
			for(int i=0;i<m_ContentRoot.transform.childCount;i++){
				Destroy(m_ContentRoot.transform.GetChild(i).gameObject);
			}
		}
		if (paramPoint >= MAX_CATEGORY_PARAM) {
			m_MaxLblObj.SetActive (true);
		} else {
			m_MaxLblObj.SetActive (false);
		}
		m_ParamTitleLbl.text = paramTitle;
		m_ParamPointLbl.text = paramPoint.ToString () + TextKeys.PERSONAL_POINT_SIGN;
		bool localCompFlg = false;
		// The three lists are read in parallel by index, so the name list and the flag list need
		// at least as many entries as the bonus list.
		for (int i=0; i<bonusValueList.Count; i++) {
			GameObject localObj = Instantiate (m_ParamItem.gameObject);
			localObj.transform.SetParent (m_ContentRoot.transform);
			localObj.transform.localPosition = Vector3.zero;
			localObj.transform.localScale = Vector3.one;
			PersonalMapCategoryItem localItem = localObj.GetComponent<PersonalMapCategoryItem> ();
			localCompFlg = completeBonusFlgList [i];
			localItem.Init (localCompFlg, bonusValueList [i].ToString (), statusNameList [i]);
		}
	}

	public void WindowClose(bool isSe = true){
		if (isSe) {
			SoundManager.PlaySE (SoundManager.SE.SE_BACK_DECIDE, false);
		}
		gameObject.SetActive (false);
		if (m_CloseCallback != null) {
			m_CloseCallback ();
		}
	}

}
