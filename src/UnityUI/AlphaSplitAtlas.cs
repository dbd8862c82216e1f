using UnityEngine;

namespace UnityUI
{
	/// <summary>
	/// The sprite atlas of a chara's faces, mouths and eyes (sprites named
	/// "chara_%05d_%02d_%02d_N"); sprites are looked up by name as in any UnityUIAtlas.
	/// </summary>
	public class AlphaSplitAtlas : UnityUIAtlas, IAtlas
	{
	}
}
