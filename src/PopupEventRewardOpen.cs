/*
 * Shows an event reward popup. Open stores the close callback, creates the reward icon on first
 * use, fills the point text and activates the popup. A coroutine then waits for the reward icon
 * sprite and fills the icon and the name-and-count text. Close only runs the stored callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// イベント報酬受け取りポップアップウィンドウ
/// </summary>
public class PopupEventRewardOpen : MonoBehaviour
{

	#region 変数宣言
	/// <summary>
	/// 報酬獲得ポイント数テキスト
	/// </summary>
	[SerializeField, Header("報酬獲得ポイント数テキスト")]
	private Text m_PointText;
	/// <summary>
	/// 報酬アイコンプレハブ
	/// </summary>
	[Header("報酬アイコンプレハブ")]
	[SerializeField]
	private RewardItem m_IconPrefab;
	/// <summary>
	/// 報酬アイコン生成親
	/// </summary>
	[SerializeField, Header("報酬アイコン生成親")]
	private Transform m_IconParent;
	/// <summary>
	/// 報酬名・数
	/// </summary>
	[SerializeField, Header("報酬名・数")]
	private Text m_ItemText;
    /// <summary>
    /// 初期化時に渡されたポップアップ終了時の処理
    /// </summary>
    private Action m_OnClick;
    /// <summary>
	/// アイコンオブジェクト
	/// </summary>
	private RewardItem m_IconItem;
    #endregion

    #region 報酬表示

    /// <summary>
    /// 報酬を表示してポップアップを開く
    /// </summary>
    /// <param name="popupInfo">ポップアップ情報</param>
    /// <param name="onClick">ポップアップを閉じた時の処理</param>
    public void Open(MenuEntry popupInfo, Action onClick)
    {
        m_OnClick = onClick;
        // The icon is created once, and later opens reuse it rather than adding another child.
        if (m_IconItem == null)
        {
            m_IconItem = Instantiate(m_IconPrefab, m_IconParent, false);
        }
        m_PointText.text = string.Format(TextCatalog.GetText(TextKeys.NCAPJJCONFO, string.Empty), GameHelper.FormatWithThousands(popupInfo.Text));
        // Runs on the BattleManager singleton rather than this object, which is only activated on
        // the next line.
        SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(SetupIcon(popupInfo, m_IconItem));
        gameObject.SetActive(true);
    }
    IEnumerator SetupIcon(MenuEntry popupInfo, RewardItem item)
    {
        // Checks once per frame, so if the icon never arrives the icon and item text are left as
        // they were.
        while (popupInfo.Reward.Icon == null)
        {
            yield return null;
        }
        item.Init(popupInfo.Reward.Icon, 0, (AppStrings.ItemCategory)popupInfo.Reward.RewardType, popupInfo.Reward.RewardValue);
        m_ItemText.text = $"{popupInfo.Reward.Label} × {GameHelper.FormatWithThousands(popupInfo.Reward.RewardCount)}";
    }
    #endregion

    #region ボタン

    /// <summary>
    /// 閉じるボタンが押された
    /// </summary>
    public void Close()
	{
		// Does nothing if Open was never called.
		m_OnClick?.Invoke();
	}
    #endregion
}
