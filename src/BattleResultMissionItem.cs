/*
 * One mission row on the result screen. Initialize sets its text, stores the clear status and
 * creates a hidden clear effect under the clear icon. DispMissonIcon later shows the icons and
 * effect that match the stored status.
 */
using UnityEngine;
using UnityEngine.UI;


public class BattleResultMissionItem : MonoBehaviour
{
	[SerializeField]
	private Text  m_MissionText;
	[SerializeField]
	private GameObject m_MissionClearIcon;
    [SerializeField]
    private GameObject m_MissionClearIconDefault;
    BattleConfig.ClearStatus m_ClearType;
    GameObject m_MissonEff;

    public void Initialize( BattleConfig.ClearStatus cleaType, string message )
	{
		m_MissionText.text = message;
		m_ClearType = cleaType;

        // A new effect is created on every Initialize call, parented to the clear icon, and stays
        // inactive until DispMissonIcon.
        m_MissonEff = SingletonMonoBehaviour<BattleDataFactory>.Instance
            .CreateMissonClearEff(m_MissionClearIcon.transform, Vector3.zero);
        m_MissonEff.SetActive(false);

    }


    public void DispMissonIcon()
	{
        Animator animator = m_MissonEff.GetComponent<Animator>();
        switch (m_ClearType)
        {

            // Only the clear icon and the animator are turned off, and the effect stays inactive
            // as Initialize left it.
            case BattleConfig.ClearStatus.NotClear:
                m_MissionClearIcon.SetActive(false);

                animator.enabled = false;
                break;
            // Newly cleared shows the clear icon without the default icon, plays a sound and runs
            // the animated effect.
            case BattleConfig.ClearStatus.Clear:
                SoundManager.PlaySE(62);
                m_MissionClearIcon.SetActive(true);
                m_MissionClearIconDefault.SetActive(false);
                m_MissonEff.SetActive(true);
                animator.enabled = true;
                break;
            // Cleared before shows both icons, with no effect and no animation.
            case BattleConfig.ClearStatus.AlreadyCleared:
                m_MissionClearIcon.SetActive(true);
                m_MissionClearIconDefault.SetActive(true);
                m_MissonEff.SetActive(false);
                animator.enabled = false;
                break;
        }
    }
}
