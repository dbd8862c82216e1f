/*
 * Shows one login bonus reward slot. Init binds a reward, or an empty slot, with a 1-based label;
 * LoadResource then fetches the reward icon in a coroutine. The stamp either shows its final state
 * at once or plays with a sound effect. The loaded asset id is kept so OnDestroy can pass it to
 * SpriteLoader.ReleaseResource2. LoadResource reads Item, so it must follow Init with a non-null
 * reward.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoginBonusItem : MonoBehaviour
{
    [SerializeField] Text m_IDText;
    [SerializeField] Image m_ItemImage;
    [SerializeField] Text m_NumText;
    [SerializeField] UIEasing m_StampAnime;

    ulong m_LoadingAssetId;
    /// <summary>
    /// Looks up the RectTransform on first access and caches it.
    /// </summary>
    public RectTransform ItemRect => m_CachedRectTransform ?? (m_CachedRectTransform = GetComponent<RectTransform>());
    RectTransform m_CachedRectTransform;

    public EffectData Item { get; private set; }
    public int Index { get; private set; }
    public string AssetName { get; private set; }

    void OnDestroy()
    {
        SpriteLoader.ReleaseResource2(m_LoadingAssetId);
    }

    public void Init(EffectData item, int index)
    {
        Index = index;
        Item = item;

        var isNull = Item == null;
        m_ItemImage.enabled = !isNull;
        m_NumText.enabled = !isNull;

        if (m_IDText != null)
        {
            // Index 0 shows "1", and empty slots get a label too.
            m_IDText.text = (Index + 1).ToString();
        }

        // Empty slots keep image and count hidden and skip the stamp reset.
        if (isNull) return;

        m_NumText.text = string.Format("×{0}", Item.RewardCount);

        SetStampEnable(false);
    }

    public void SetStampEnable(bool enable)
    {
        m_StampAnime.gameObject.SetActive(enable);
        if (enable)
        {
            // Jumps to the last status, the finished stamp, without playing it.
            m_StampAnime.SetAnimeProgress(m_StampAnime.StatusCount - 1);
        }
        else
        {
            m_StampAnime.Reset();
        }
    }

    public YieldInstruction LoadResource(Action onComplete)
    {
        return StartCoroutine(LoadIconRoutine(onComplete));
    }

    IEnumerator LoadIconRoutine(Action onComplete)
    {
        yield return GameDataHub.LoadResourceSprite((AppStrings.ItemCategory)Item.RewardType, Item.RewardValue, (assetName, assetId, sprite) => { AssetName = assetName; m_ItemImage.sprite = sprite; m_LoadingAssetId = assetId; });

        if (onComplete != null) onComplete();
    }

    public CustomYieldInstruction PlayStamp()
    {
        m_StampAnime.gameObject.SetActive(true);
        m_StampAnime.Reset();
        m_StampAnime.Play(() =>
        {
            SoundManager.PlaySE(14, false);
        });
        // Callers yield on this until the stamp animation stops.
        return m_StampAnime.WaitForStop();
    }
}
