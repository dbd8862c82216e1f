/*
 * Holds a serialized array of sprites and looks them up by exact name, comparing case-sensitively.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UnityUIAtlas : MonoBehaviour
{
    [SerializeField] Sprite[] m_Sprites;

    public void SetSprites(Sprite[] sprites)
    {
        m_Sprites = sprites;
    }

    public Sprite[] GetAll()
    {
        return m_Sprites;
    }

    public Sprite GetSprite(string spriteName)
    {
        // Array.Find returns the first match in array order, or null when no sprite has this name.
        return Array.Find(m_Sprites, sprite => sprite.name == spriteName);
    }

    public bool Contains(string spriteName)
    {
        // A null or empty array yields false without searching.
        if (m_Sprites == null || m_Sprites.Length < 1)
        {
            return false;
        }
        return Array.Exists(m_Sprites, sprite => sprite.name == spriteName);
    }
}
