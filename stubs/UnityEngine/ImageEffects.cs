// Stand-in for the Unity engine: the Standard Assets image effects that src names. They are
// camera components switched on and off; nothing is drawn, so they only hold their settings.
namespace UnityStandardAssets.ImageEffects
{
	using UnityEngine;

	/// <summary>Tints the camera image sepia while enabled.</summary>
	public class SepiaTone : MonoBehaviour
	{
	}

	/// <summary>Blurs the camera image while enabled; more iterations blur more.</summary>
	public class Blur : MonoBehaviour
	{
		public int iterations = 3;
	}
}
