/*
 * Stretches the RawImage's UV rectangle so its texture spans the RectTransform's size in steps of
 * m_TextureSize units, recomputed on inspector edits or via PatternUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilRawImagePattern : MonoBehaviour {
    public Vector2 m_TextureSize;
    private void OnValidate() {

        UpdateUvRect();
    }
    public void PatternUpdate() {

        UpdateUvRect();
    }
    private void UpdateUvRect() {

        RectTransform bankRect = GetComponent<RectTransform>();
        Rect bankSize = bankRect.rect;
        RawImage img = GetComponent<RawImage>();
        Rect patternRect = img.uvRect;
        // A 300 by 100 rect with m_TextureSize 100 by 50 gives a UV width of 3 and height of 2.
        patternRect.width = bankSize.width / m_TextureSize.x;
        patternRect.height = bankSize.height / m_TextureSize.y;
        img.uvRect = patternRect;
    }
}
