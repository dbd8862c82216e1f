/*
 * Loads each announced card's sprite and, when its master record exists, its character-name
 * sprite, then renders the card onto a blur base image into a per-index texture, awaiting every
 * step in order.
 */
using UnityEngine;
using System.Collections;

public partial class EventAnnounce : BaseMenu
{
	private IEnumerator ShowBushoStand()
	{
		for (int i = 0; i < m_DataAnnounce.CardList.Count; i++)
		{
			// Per-iteration copy so the card callback writes to this card's slot.
			int _index = i;
			CardData3 _item = m_DataAnnounce.CardList[i];
			yield return StartCoroutine(SpriteLoader.LoadCardSprite(_item.CardId, (uid, response, imagefile) =>
			{
				m_CardList[_index] = imagefile;
				m_uKetList.Add(uid);
			}));

			CardData _item_lg = MasterDataTable<CardData>.GetRecord(_item.CardId.ToString());
			if (_item_lg != null)
			{
				yield return StartCoroutine(SpriteLoader.LoadCharaNameSprite(_item_lg.CharaId, (uid, response, imagefile) =>
				{
					m_CardNameList[i] = imagefile;
					m_uKetList.Add(uid);

				}));
			}

			// Must follow the card load, since the render below captures this image.
			SpriteExtensions.SetSprite(m_BushoStandBlurBaseImg, m_CardList[i], false);

			yield return RenderTextureCreate.CreateRenderTextureCoroutine(
				m_BushoStandBlurBaseImg.gameObject,
				(render_texture, obj, range) =>
				{
					m_BushoBlurRenderTextures[i] = render_texture;
				},
				true, null, false, 1,
				(RENDER_TEXTURE_DEF_SIZE_X / 3),
				(RENDER_TEXTURE_DEF_SIZE_Y / 4)
			);
		}
	}
}
