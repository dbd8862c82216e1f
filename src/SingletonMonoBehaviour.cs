using UnityEngine;

/// <summary>
/// One live instance of T. Instance finds it in the scene or, when there is none, creates an
/// object holding it. The first instance to wake fills the slot; a later duplicate removes itself.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)Object.FindObjectOfType(typeof(T));
				if (instance == null)
				{
					T created = new GameObject(typeof(T).Name).AddComponent<T>();
					if (instance == null)
					{
						instance = created;
					}
				}
			}
			return instance;
		}
	}

	public static bool HasInstance
	{
		get { return instance != null; }
	}

	protected virtual void Awake()
	{
		if (instance == null)
		{
			instance = this as T;
		}
		else if (instance != this)
		{
			Object.Destroy(this);
		}
	}

	protected virtual void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
