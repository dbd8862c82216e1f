/*
 * Activates one GameObject from a serialized list, chosen by index. Switch clamps the index,
 * stores it and sets the active state of each non-null entry. OnValidate reruns Switch so that
 * Inspector edits also apply in edit mode.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マルチオブジェクトを一つ有効化するクラス
/// </summary>
[ExecuteInEditMode]
public class SwitchMultiObject : MonoBehaviour
{
    [Header("--表示インデックス")]
    [SerializeField]
    private int m_Index = 0;
    [Header("--切り替えオブジェクト")]
    [SerializeField]
    private List<GameObject> m_SwitchObjects;

    
/// <summary>
/// スイッチインデックス
/// </summary>
public int CurrentIndex
{
	get
	{
		return m_Index; 
	}
}

/// <summary>
/// スイッチオブジェクト数
/// </summary>
public int SwitchCount
{
    get
    {
        return m_SwitchObjects.Count;
    }
}

    /// <summary>
    /// スイッチオブジェクトリスト
    /// </summary>
    public List<GameObject> GetSwitchObjects()
    {
        return m_SwitchObjects;
    }

    /// <summary>
    /// リストに変更がある場合はインスペクタ上で反映させておく
    /// </summary>
    void OnValidate()
    {
        Switch(m_Index);
    }
    
    /// <summary>
    /// 指定のインデックスのオブジェクトを有効化し、他を無効化
    /// </summary>
    /// <param name="index">Index.</param>
    public void Switch(int index)
    {
        // Out-of-range requests snap to the nearest end: with 3 objects, Switch(7) stores 2 and
        // Switch(-1) stores 0.
        m_Index = Mathf.Clamp(index, 0, SwitchCount - 1);
        for (int i = 0; i < m_SwitchObjects.Count; i++)
        {
            // Null slots are skipped, so if the index points at an unset entry, no object in the
            // list ends up active.
            if (m_SwitchObjects[i] != null)
            {
                m_SwitchObjects[i].SetActive(m_Index == i);
            }
        }
    }

    public SwitchMultiObject()
    {
    }
}
