using System;
using System.Collections;
using UnityEngine;
using static AppStrings;

public static partial class SpriteLoader
{
    /// <summary>
    /// Chooses a loader by category and waits for it; the callback runs only if non-null, so
    /// passing null still loads the sprite without reporting it.
    /// </summary>
    public static IEnumerator LoadCategorySprite(ItemCategory type, uint cardId, Action<ulong, AssetHandle, Sprite> onCardArtLoadFinished)
    {
        switch (type)
        {
            case ItemCategory.Card:
                yield return CoroutineRunner.StartCoroutine(LoadCardThum(cardId, (id, handle, sprite) => onCardArtLoadFinished?.Invoke(id, handle, sprite)));
                break;
            case ItemCategory.Billing:
            case ItemCategory.Item:
            case ItemCategory.ItemRaid:
                yield return CoroutineRunner.StartCoroutine(LoadItemSprite(cardId, (id, handle, sprite) => onCardArtLoadFinished?.Invoke(id, handle, sprite)));
                break;
            default:
                // Other categories pass the category number itself, not cardId, to the general
                // loader.
                yield return CoroutineRunner.StartCoroutine(LoadCategorySprite((int)type, (id, handle, sprite) => onCardArtLoadFinished?.Invoke(id, handle, sprite)));
                break;
        }
    }
}
