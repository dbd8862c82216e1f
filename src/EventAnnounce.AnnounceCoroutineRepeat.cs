/*
 * For each main card, loads the card image into m_CardList, replaces it with the character image
 * when a master record exists, and then captures m_BushoStandBlurBaseImg into a half-size render
 * texture stored in m_BushoBlurRenderTextures under the same slot. Every load and capture is
 * awaited, so one card finishes before the next begins.
 */
using UnityEngine;
using System.Collections;

public partial class EventAnnounce : BaseMenu
{
	//--------------------------------------------------------------------------------
	// イベントカード画像の読み込み
	//--------------------------------------------------------------------------------
	IEnumerator AnnounceCoroutine()
	{
		for(int i=0; i<m_DataAnnounce.MainCards.Count;++i)
		{
			// Slots count only cards whose image loaded, so l_Index can differ from i: if card 0
			// fails, card 1 takes slot 0.
			int l_Index = m_CardList.Count;
			CardData3 l_Data = m_DataAnnounce.MainCards[i];

			yield return StartCoroutine(SpriteLoader.LoadCardImage(l_Data.CardId,
				(l_Id, l_Handle, l_Sprite) =>
				{
					if(l_Sprite != null)
					{
						m_CardList.Add(l_Sprite);
					}
				}));

			CardData l_Card = MasterDataTable<CardData>.GetRecord(l_Data.CardId.ToString());
			if(l_Card != null)
			{
				yield return StartCoroutine(SpriteLoader.LoadCharaImage(l_Card.CharaId,
					(l_Id, l_Handle, l_Sprite) =>
					{
						// The bound check stops a write past the list when this card's own image
						// failed to load.
						if(l_Sprite != null && l_Index < m_CardList.Count)
						{
							m_CardList[l_Index] = l_Sprite;
						}
					}));
			}

			// Indexes the list by the slot this card was added at; a card whose image did not load is skipped.
			if(l_Index >= m_CardList.Count)
			{
				continue;
			}
			SpriteExtensions.SetSprite(m_BushoStandBlurBaseImg, m_CardList[l_Index], false);

			//レンダーテクスチャを作成する
			yield return RenderTextureCreate.CreateRenderTextureCoroutine
				(
					m_BushoStandBlurBaseImg.gameObject,
					(l_RenderTexture, l_CaptureObject, l_RenderTextureSize) =>{
						l_CaptureObject.GetComponent<RectTransform>().sizeDelta = l_RenderTextureSize;

						// Each capture overwrites this, so the size from the last captured card
						// remains.
						m_RenderTextureMB = l_RenderTextureSize;
						m_BushoBlurRenderTextures[l_Index] = l_RenderTexture;
					},
					true,
					null,
					true,
					1,
					EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X/2,
					EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y/2
				);

			yield return null;
		}
	}
}
