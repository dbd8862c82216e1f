/*
 * Shows one popup row: Init sets its button index, count text and button sprite, then loads the
 * item icon in a coroutine whose callback records the resource key that OnDestroy releases.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PopupRecoveryItem : MonoBehaviour
{
    [SerializeField]
    private Image m_ItemImage;

    [SerializeField]
    private Text m_ItemNum;

    [SerializeField]
    private Image m_ButtonImage;

    [SerializeField]
    private Sprite[] m_ButtonSprites;

    [SerializeField]
    private MenuButtonContents m_Button;
	private ulong m_uKey;

	private Coroutine m_LoadSprite;
	
	public void Init(int _buttonNum, uint _itemID, int _itemNum, bool _isStone)
    {
        gameObject.SetActive(true);
        m_Button.buttonNum = _buttonNum;

        // Stopping an earlier load keeps an older icon from landing after the new one when Init is
        // called again.
        if (m_LoadSprite != null)
        {
            StopCoroutine(m_LoadSprite);
        }
        m_LoadSprite = StartCoroutine(ResourceLoadSprite(_itemID));
        m_ItemNum.text = GameHelper.FormatWithThousands(_itemNum);
        // Index 0 is used for stone and 1 otherwise, so the array needs at least two sprites.
        m_ButtonImage.sprite = m_ButtonSprites[_isStone ? 0 : 1];
    }

    IEnumerator ResourceLoadSprite(uint _itemID)
    {
        Sprite _Sprite = null;
        yield return SpriteLoader.LoadItemSprite(_itemID, (ulong uKey, AssetHandle MapIconType, Sprite sprite) =>
        {
            _Sprite = sprite;
            m_uKey = uKey;
        });
        m_ItemImage.sprite = _Sprite;

        m_LoadSprite = null;
    }

    void OnDestroy()
    {
        // Releases the key from the last callback that ran, or 0 if none ran.
        SpriteLoader.ReleaseResource2(m_uKey);
    }
}
