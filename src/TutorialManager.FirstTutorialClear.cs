using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
#if UNITY_EDITOR
using UnityEditor;
#endif
using System.Collections;
using System.Collections.Generic;

//--------------------------------------------------------------------
// Monobehaviour
//--------------------------------------------------------------------
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	public IEnumerator FirstTutorialClear(GameObject _basHome)
	{
		float _waitTime_ = 3f;
		SetObjectTouch (_basHome);
		yield return new WaitForSeconds (_waitTime_);
		_basHome.GetComponent<GraphicRaycaster> ().enabled = false;
		SetFirstProgress ((TutorialProgress.CreditEnd),() => TutorialProcessRun(),true);
		
	}
}
