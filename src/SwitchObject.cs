/*
 * Drives two groups of GameObjects in opposite directions from one flag: when the flag is on, the
 * on group is active and the off group inactive, and the reverse when it is off. Setting IsOn,
 * calling Switch, or editing in the Inspector reapplies the state immediately.
 */
using UnityEngine;

/// <summary>
/// オンオフで切り替え可能なオブジェクト
/// </summary>
[ExecuteInEditMode]
public class SwitchObject : MonoBehaviour
{
    [Header("--オンオフ")]
    [SerializeField]
	private bool m_IsOn;
    [Header("--オンオブジェクト")]
    [SerializeField]
    private GameObject[] m_OnObjects;
    [Header("--オフオブジェクト")]
    [SerializeField]
    private GameObject[] m_OffObjects;
			
	/// <summary>
	/// オンオフ
	/// </summary>
	public bool IsOn
	{
		get
		{
			return m_IsOn; 
		}
		set
		{
			m_IsOn = value;	
            Apply();
        }
	}

    public void Switch()
    {
        // Going through the property rather than the field makes Apply run.
        IsOn = !IsOn;
    }
    
    void OnValidate()
    {
        Apply();
    }

    public UnityEngine.GameObject[] GetOnObjects()
    {
        return m_OnObjects;
    }

    public UnityEngine.GameObject[] GetOffObjects()
    {
        return m_OffObjects;
    }

    void Apply()
    {
        for (int i = 0; i < m_OnObjects.Length; i++)
        {
            if (m_OnObjects[i] != null)
            {
                m_OnObjects[i].SetActive(IsOn);
            }
        }
        // Off objects take the inverted flag; an object listed in both arrays ends up following
        // the off state because this loop runs second.
        for (int j = 0; j < m_OffObjects.Length; j++)
        {
            if (m_OffObjects[j] != null)
            {
                m_OffObjects[j].SetActive(!IsOn);
            }
        }
    }
}
