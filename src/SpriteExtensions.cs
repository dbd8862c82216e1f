/*
 * Extension methods that read or assign an Image's sprite, by default resizing the Image to the
 * sprite's native size; the atlas overload looks the sprite up by name first.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Image
/// </summary>
static public class SpriteExtensions
{
    static public string GetSpriteName(this Image image)
    {
        return image.sprite == null ? string.Empty : image.sprite.name;
    }

    static public void SetSprite(this Image image, Sprite sprite, bool nativeSize = true)
    {
        image.sprite = sprite;

        if (nativeSize)
        {
            image.SetNativeSize();
        }
    }

    static public void SetSprite(this Image image, UnityUIAtlas atlas, string spriteName, bool nativeSize = true)
    {
        // A name not found in the atlas gives a null sprite, which is still assigned.
        SetSprite(image, atlas.GetSprite(spriteName), nativeSize);
    }
}
