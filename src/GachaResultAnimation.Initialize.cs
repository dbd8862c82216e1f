/*
 * Loads the sprites for each card in a gacha result, renders each card sprite into a render
 * texture, then swaps the story voice set and starts playback. Small state objects hold the
 * current slot index so loader and render callbacks write into the matching array slot. This works
 * because every load and render is awaited before the index advances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class InitStepRunner
	{
		internal GachaResultAnimation owner;

		internal int index;

		/// <summary>
		/// The character's name image, shown in m_BushoNameImg.
		/// </summary>
		internal void AssignPrimarySprite16(ulong key, AssetHandle handle, Sprite sprite)
		{
			// Records the loaded key in the owner's pending list before storing the sprite at the
			// runner's current index.
			owner.pendingIds.Add(key);
			owner.kamonBlurSprites[index] = sprite;
		}

		/// <summary>
		/// The card art: the stand image and the source of the blurred copies.
		/// </summary>
		internal void AssignSecondarySprite27(ulong key, AssetHandle handle, Sprite sprite)
		{
			owner.pendingIds.Add(key);
			owner.kamonSprites[index] = sprite;
		}
	}

	private sealed partial class BlurPassState
	{
		internal GachaResultAnimation owner;

		internal int slotIndex;

		internal void StoreRenderTexture10(RenderTexture texture, GameObject renderObject, Vector2 size)
		{
			owner.blurTextures[slotIndex] = texture;
		}
	}

	public IEnumerator OnInitialize(Dictionary<string, object> ResultData = null)
	{
		if (ResultData.ContainsKey("gachaResultList"))
		{
			gachaResultList = (CardRewardData)ResultData["gachaResultList"];
		}
		if (ResultData.ContainsKey("gachaListParam"))
		{
			gachaListParam = (GachaInfo)ResultData["gachaListParam"];
		}
		if (ResultData.ContainsKey("unionSelectIndex"))
		{
			unionSelectIndex = (int)ResultData["unionSelectIndex"];
		}
		// All three arrays share the card count as their length, so slot i of each belongs to card
		// i.
		int SpriteCount = gachaResultList.Cards.Count;
		kamonSprites = new Sprite[SpriteCount];
		kamonBlurSprites = new Sprite[SpriteCount];
		blurTextures = new RenderTexture[SpriteCount];
		InitStepRunner itemState = new InitStepRunner();
		itemState.owner = this;
		for (itemState.index = 0; itemState.index < gachaResultList.Cards.Count; itemState.index++)
		{
			gachaIds.Add(gachaResultList.Cards[itemState.index].MstCardId);
			CardData CurrentEntry = MasterDataTable<CardData>.GetRecord(gachaResultList.Cards[itemState.index].MstCardId.ToString());
			// Cards with no master record load nothing, so their slots stay null.
			if (CurrentEntry != null)
			{
				// The card sprite is awaited before the name sprite. Index is read when the
				// callback fires, so both must finish before the loop increments.
				yield return StartCoroutine(SpriteLoader.LoadCardSprite(gachaResultList.Cards[itemState.index].MstCardId, itemState.AssignSecondarySprite27));
				yield return StartCoroutine(SpriteLoader.LoadCharaNameSprite(CurrentEntry.CharaId, itemState.AssignPrimarySprite16));
			}
		}
		BlurPassState blurState = new BlurPassState();
		blurState.owner = this;
		for (blurState.slotIndex = 0; blurState.slotIndex < kamonSprites.Length; blurState.slotIndex++)
		{
			SpriteExtensions.SetSprite(m_BushoStandBlurBaseImg, kamonSprites[blurState.slotIndex], false);
			// Reuses one image object per pass: it is given the slot's sprite and then rendered
			// into that slot's texture.
			yield return RenderTextureCreate.CreateRenderTextureCoroutine(m_BushoStandBlurBaseImg.gameObject, blurState.StoreRenderTexture10, true, null, true, 1, 667, 375);
			// Waits one more frame before the image is given the next sprite.
			yield return null;
		}
		SoundManager.UninstallStoryVoice();
		SoundManager.InstallStoryVoice(string.Format(elnotecFormat, defaultSuffix), null);
		// Called only after every slot has been loaded and rendered.
		StartPlaybackFlow();
	}
}
