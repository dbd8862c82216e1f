/*
 * Keeps one selected tab index and tells every serialized tab item whether it is the selected one.
 */
using UnityEngine;

public class TabGroup : MonoBehaviour
{
	public void SetOnClick(StatusCallback callback)
	{
		for (int i = 0; i < m_TabItems.Length; ++i)
		{
			m_TabItems[i].SetOnClick(callback);
		}
	}
	public void OnSelectTab(int tabIndex)
	{
		// OnSelectTab plays a sound effect first; SetSelectTab makes the same state update
		// silently.
		SoundManager.PlaySE(1u, false);
		m_Index = tabIndex;
		int count = 0;
		for (int i = 0; i < m_TabItems.Length; ++i)
		{
			m_TabItems[i].OnChangeState(m_Index == count);
			// count always equals i, so item i is selected when its position matches m_Index.
			++count;
		}
	}
	public void SetSelectTab(int tabIndex)
	{
		m_Index = tabIndex;
		int count = 0;
		for (int i = 0; i < m_TabItems.Length; ++i)
		{
			m_TabItems[i].OnChangeState(m_Index == count);
			++count;
		}
	}
	[SerializeField]
	private BaseTabItem[]	m_TabItems;
	private int				m_Index;
}
