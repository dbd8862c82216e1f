/*
 * Lets callers fetch a sprite by name, or first check that the atlas holds it.
 */
using UnityEngine;

namespace UnityUI
{
	public interface IAtlas
	{
		Sprite GetSprite(string spriteName);
		bool Contains(string spriteName);
	}
}
