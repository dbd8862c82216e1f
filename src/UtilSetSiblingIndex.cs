/*
 * Moves this object to position depth among its parent's children.
 */
using UnityEngine;

public class UtilSetSiblingIndex : MonoBehaviour
{
	public int depth;

	private void ApplySiblingIndex()
	{
		base.transform.SetSiblingIndex(depth);
	}

	/// <summary>
	/// Unity calls this in the editor when inspector values change.
	/// </summary>
	private void OnValidate()
	{
		ApplySiblingIndex();
	}
}
