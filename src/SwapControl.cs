using UnityEngine;

/// <summary>
/// Set by UtilObjectMove.DamageObjectMove on a rising damage number: the height offset it rises
/// with, and whether it is moved over to its parent.
/// </summary>
public class SwapControl : MonoBehaviour
{
	public float m_offsetHeight;
	public bool m_isToParent;
}
