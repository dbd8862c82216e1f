/*
 * Deactivates the object in LateUpdate once the inherited count is zero or below; SetActive(true)
 * rebinds every checker before reactivating.
 */
using UnityEngine;

public class AutoHide : AutoDestruct {

	private void LateUpdate()
	{
		if (count <= 0)
		{
			gameObject.SetActive(false);
		}
	}
	
	public new void SetActive(bool active)
	{
		if (active)
		{
			gameObject.SetActive(false);
			// Reset before checkers rebind.
			count = 0;
			AutoDestructChecker[] checkers = GetComponents<AutoDestructChecker>();
			for (int i = checkers.Length - 1; i >= 0; i--)
			{
				checkers[i].SetAutoDestruct(this);
				checkers[i].AdTargetInit();
			}
		}
		gameObject.SetActive(active);
	}
}
