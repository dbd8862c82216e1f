/*
 * Fills a popup's text slots with the missions of an area and toggles each slot's image from the
 * mission's flags; confirming closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBattleMissionDic : PopupBase
{
	[SerializeField]
	private Text[] m_MissionText;

	[SerializeField]
	private Image[] m_MissionImage;

	[SerializeField]
	private UnityUIAtlas m_Atlas;

	public void OnEnter()
	{
		SoundManager.PlaySE(6u);
		Close();
	}

	public void Open(string title, MissionData missionData)
	{
		base.gameObject.SetActive(true);
		Open(title, OnEnter);
		var missions = MissionMaster.FindEntriesInArea(missionData.AreaId);
		for (var i = 0; i < m_MissionText.Length; i++)
		{
			// With no missions, texts keep whatever earlier opens left.
			if (missions != null && missions.Count > 0)
			{
				var text = string.Empty;
				if (missions.Count > i)
				{
					text = TextKeyResolver.FormatParamText(missions[i]);
				}
				m_MissionText[i].text = text;
			}
			// Needs as many flags and images as text slots.
			m_MissionImage[i].enabled = missionData.MissionFlags[i];
		}
	}
}
