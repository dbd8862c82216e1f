/*
 * Two coroutines fill the busho display widgets for one result index from the parallel
 * kamonSprites, blurTextures, kamonBlurSprites and crestIds collections. Each collection must hold
 * that index. Both end on their first step, so starting one just applies its assignments.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	IEnumerator BushoStandShowRoutine(int index)
	{
		SpriteExtensions.SetSprite(m_BushoStandMaskImg, kamonSprites[index], false);
		SpriteExtensions.SetSprite(m_BushoStandImge, kamonSprites[index], false);
		m_BushoStandBlurRawImg1.texture = blurTextures[index];
		m_BushoStandBlurRawImg2.texture = blurTextures[index];
		m_BushoStandBlurRawImg3.texture = blurTextures[index];
		SpriteExtensions.SetSprite(m_BushoNameImg, kamonBlurSprites[index], false);
		// The crest id, formatted with defaultSuffix and put into kamonFormat, names the atlas
		// sprite; the blur line uses kamonBlurFormat with the same id.
		SpriteExtensions.SetSprite(m_BushoCrestImg, m_GachaCrestAtlas.GetSprite(string.Format(kamonFormat, crestIds[index].ToString(defaultSuffix))), false);
		SpriteExtensions.SetSprite(m_BushoCrestBlurImg, m_GachaCrestAtlas.GetSprite(string.Format(kamonBlurFormat, crestIds[index].ToString(defaultSuffix))), false);
		yield break;
	}

	/// <summary>
	/// Unlike BushoStandShowRoutine, this leaves the mask image and the first and third blur raw
	/// images unchanged.
	/// </summary>
	IEnumerator BushoImageReveal(int index)
	{
		SpriteExtensions.SetSprite(m_BushoStandImge, kamonSprites[index], false);
		m_BushoStandBlurRawImg2.texture = blurTextures[index];
		SpriteExtensions.SetSprite(m_BushoNameImg, kamonBlurSprites[index], false);
		SpriteExtensions.SetSprite(m_BushoCrestImg, m_GachaCrestAtlas.GetSprite(string.Format(kamonFormat, crestIds[index].ToString(defaultSuffix))), false);
		SpriteExtensions.SetSprite(m_BushoCrestBlurImg, m_GachaCrestAtlas.GetSprite(string.Format(kamonBlurFormat, crestIds[index].ToString(defaultSuffix))), false);
		yield break;
	}
}
