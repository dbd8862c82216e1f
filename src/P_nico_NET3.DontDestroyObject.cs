/*
 * Keeps this component's object alive across scene loads.
 */
using UnityEngine;

public class DontDestroyObject : MonoBehaviour
{
	private void Awake()
	{
		Object.DontDestroyOnLoad(this);
	}
}
