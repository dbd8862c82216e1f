/*
 * Defines an enum naming master data categories with explicit, contiguous int values from 0 to 18,
 * nested in the partial MasterLoadManager.
 */
using UnityEngine;


/// <summary>
/// マスタを管理する
/// </summary>
public partial class MasterLoadManager : MonoBehaviour {
	/// <summary>
	/// マスタの種類
	/// </summary>
	public enum MasterCategory : int {
		/// <summary>
		/// Casting any int from 0 to 18 yields a named member.
		/// </summary>
		eCardLevel = 0,
		eCard = 1,
		eCharaMessage = 2,
		eChara = 3,
		eSkill = 4,
		eUnion = 5,
		eUnitskill = 6,
		eItem = 7,
		eUserLevel = 8,
		eAreaMission = 9,
		eArea = 10,
		eMissionrequirement = 11,
		eQuest = 12,
		eReward = 13,
		ePersonalBonus = 14,
		ePersonalStatus = 15,
		ePersonal = 16,
		eMainStory = 17,
		eDlTxt = 18,
	}
}
