/*
 * Creates one copy of m_Prefab as a child on first request or at Start, whichever comes first, and
 * keeps returning that same copy.
 */
using UnityEngine;

public class InstantiatePrefab : MonoBehaviour
{
	public Transform m_Prefab;
	private Transform m_Instance = null;

	public T GetInstance<T>() where T : Component
	{
		return GetInstance().GetComponent<T>();
	}

	public Transform GetInstance()
	{
		if (m_Instance == null) CreateInstance();
		return m_Instance;
	}

	void Start()
	{
		if (m_Instance == null) CreateInstance();
	}

	void CreateInstance()
	{
		m_Instance = Instantiate(m_Prefab);
		m_Instance.SetParent(transform, false);
	}
}
