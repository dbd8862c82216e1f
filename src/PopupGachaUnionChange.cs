#region

using System.Collections.Generic;
using UnityEngine;

#endregion
/// <summary>
///     Gacha union change popup.
/// </summary>
public class PopupGachaUnionChange : PopupBase
{
    [SerializeField] private Transform m_GachaUnionBtnRoot;
    [SerializeField] private GachaUnionChangeBtnItem m_GachaUnionChangeBtnItem;

    /// <summary>
    ///     Called when the back button is pressed.
    /// </summary>
    protected void OnBackPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(7u, false);
        Close();
    }

    /// <summary>
    ///     Called when the confirm button is pressed.
    /// </summary>
    protected void OnConfirmPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(0u, false);
        Close();
    }

    /// <summary>
    ///     Shows the gacha union list.
    /// </summary>
    /// <param name="message">Message shown in the popup.</param>
    /// <param name="id_index">Index of the selected gacha union.</param>
    /// <param name="list">The available gacha unions.</param>
    /// <param name="call">Callback for the buttons.</param>
    public void ShowSelectionPopup(string message, int id_index, List<UiSettingsLoader> list, System.Action<int> call)
    {
        // With a null list no buttons are built, but the popup still opens with the message.
        if (list != null)
        {
            // The pool is sized to the list, so the loop below indexes list and pool with the same
            // i. An id_index outside 0..Count-1 leaves every button in its unselected setup.
            ComponentPool<GachaUnionChangeBtnItem> gachaBtnList = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, list.Count, m_GachaUnionBtnRoot, false);

            for (int i = 0; i < gachaBtnList.Count; ++i)
            {
                // Only the entry at id_index gets the selected setup. Every other entry gets the
                // plain setup and the same callback.
                if (i == id_index)
                {
                    gachaBtnList[i].Init(i, list[i].GetEventRateLabelId(), list[i].GetBattleImageRef().PriceValue, call, false);
                }
                else
                {
                    gachaBtnList[i].Init(i, list[i].GetSingleLabelId(), list[i].GetSingleImageRef().PriceValue, call, false);
                }
            }
        }

        // Touch input stays blocked from here until a close handler releases it. AcceptAndClose
        // keeps it set.
        ScreenManager.TouchGuardEnabled = true;
        gameObject.SetActive(true);

        // The call passes a message and a close callback, so it resolves to the base Open rather
        // than the list overload below.
        Open(message, AcceptAndClose);
    }

    /// <summary>
    ///     Confirms and closes the popup.
    /// </summary>
    public void ConfirmAndClose()
    {
        ScreenManager.TouchGuardEnabled = true;
        SoundManager.PlaySE(3u, true);
        Close();
    }

    /// <summary>
    ///     Called when the yes button is pressed.
    /// </summary>
    protected void OnYesPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(5u, true);
        Close();
    }

    /// <summary>
    ///     Called when the no button is pressed.
    /// </summary>
    protected void OnNoPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(4u, true);
        Close();
    }

    /// <summary>
    ///     Accepts and closes the popup.
    /// </summary>
    public void AcceptAndClose()
    {
        ScreenManager.TouchGuardEnabled = true;
        SoundManager.PlaySE(1u, true);
        Close();
    }

    /// <summary>
    ///     Called when the alternative no button is pressed.
    /// </summary>
    protected void OnAltNoPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(4u, true);
        Close();
    }

    /// <summary>
    ///     Shows the gacha union list with the popup object hidden.
    /// </summary>
    /// <param name="message">Message shown in the popup.</param>
    /// <param name="id_index">Index of the selected gacha union.</param>
    /// <param name="list">The available gacha unions.</param>
    /// <param name="call">Callback for the buttons.</param>
    public void ShowSelectionInBackground(string message, int id_index, List<UiSettingsLoader> list, System.Action<int> call)
    {
        if (list != null)
        {
            // Same layout as ShowSelectionPopup, but with other label and image sources. Only the
            // selected entry gets true as the last argument.
            ComponentPool<GachaUnionChangeBtnItem> gachaBtnList = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, list.Count, m_GachaUnionBtnRoot, false);

            for (int i = 0; i < gachaBtnList.Count; ++i)
            {
                if (i == id_index)
                {
                    gachaBtnList[i].Init(i, list[i].GetBootLabelId(), list[i].GetTypeImageRefAlt().PriceValue, call, true);
                }
                else
                {
                    gachaBtnList[i].Init(i, list[i].GetInfoLabelId(), list[i].GetTypeImageRefAlt().PriceValue, call, false);
                }
            }
        }

        ScreenManager.TouchGuardEnabled = true;
        // The popup object is deactivated before Open, so the list is built while it is hidden.
        gameObject.SetActive(false);
        // ポップアップ
        Open(message, ClosePopup);
    }

	/// <summary>
	///     Shows the gacha union list.
	/// </summary>
	/// <param name="message">Message shown in the popup.</param>
	/// <param name="id_index">Index of the selected gacha union.</param>
	/// <param name="list">The available gacha unions.</param>
	/// <param name="call">Callback for the buttons.</param>
	public void Open(string message, int id_index, List<UiSettingsLoader> list, System.Action<int> call)
	{
		// This overload shares its name with the base Open. The call at the end passes a message
		// and a callback, so it resolves to the base method, not back to this one.
		if (list != null)
		{
			ComponentPool<GachaUnionChangeBtnItem> gachaBtnList = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, list.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < gachaBtnList.Count; ++i)
			{
				if(i == id_index)
				{
					// Both branches use the same label and image. Only the last argument marks the
					// selected entry.
					gachaBtnList[i].Init(i, list[i].MstUnionLabelId, list[i].SingleAsset.PriceValue, call, true);
				} else
				{
					gachaBtnList[i].Init(i, list[i].MstUnionLabelId, list[i].SingleAsset.PriceValue, call, false);
				}
			}
		}
		
		ScreenManager.TouchGuardEnabled = true;
		gameObject.SetActive(true);
		Open(message, ClosePopup);
	}

		
	/// <summary>
	///     Shows the gacha union list after resetting the buttons.
	/// </summary>
	/// <param name="message">Message shown in the popup.</param>
	/// <param name="id_index">Index of the selected gacha union.</param>
	/// <param name="list">The available gacha unions.</param>
	/// <param name="call">Callback for the buttons.</param>
	public void ShowSelectionWithReset(string message, int id_index, System.Collections.Generic.List<UiSettingsLoader> list, System.Action<int> call)
	{
		// 一覧が無い場合表示しない
		if (list != null)
		{
			// This is the only plain list view whose pool is built with true as the last argument.
			ComponentPool<GachaUnionChangeBtnItem> j_gachaBtnItem = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, list.Count, m_GachaUnionBtnRoot, true);
			for (int i = 0; i < j_gachaBtnItem.Count; i++)
			{
				if (i == id_index)
				{
					j_gachaBtnItem[i].Init(i, list[i].GetContinueMessageLabelId(), list[i].GetOpenMenuImageRefAlt().PriceValue, call, false);
					// continue stands in for an else, so the selected entry never gets the release
					// setup as well.
					continue;
				}
				j_gachaBtnItem[i].Init(i, list[i].GetInfoLabelId(), list[i].GetUserLevelImageRef().PriceValue, call, false);
			}
		}

		// 操作を無効に.
		ScreenManager.TouchGuardEnabled = true;
		gameObject.SetActive(true);
		// ポップアップ.
		Open(message, ConfirmAndClose);
	}

	/// <summary>
	///     Closes the popup.
	/// </summary>
	public void ClosePopup()
    {
        // Releases the guard that the show methods set. It is the only plain close path here that
        // does so without the true flag on the sound.
        ScreenManager.TouchGuardEnabled = false;
        SoundManager.PlaySE(6u, false);
        Close();
    }

	/// <summary>
	///     Cancels and closes the popup.
	/// </summary>
	public void CancelAndClose()
    {
		// Same release as ClosePopup, differing only in the sound flag.
		ScreenManager.TouchGuardEnabled = false;
		SoundManager.PlaySE(6u, true);
		Close();
	}
			
	/// <summary>
	///     Skips and closes the popup.
	/// </summary>
	public void SkipAndClose()
    {
        ScreenManager.TouchGuardEnabled = false;
        SoundManager.PlaySE(3u, true);
        Close();
    }

    /// <summary>
    ///     Proceeds and closes the popup.
    /// </summary>
    public void ProceedAndClose()
    {
        // Keeps the guard set while closing, unlike the Cancel, Skip and Release variants.
        ScreenManager.TouchGuardEnabled = true;
        SoundManager.PlaySE(4u, true);
        Close();
    }

    /// <summary>
    ///     Called when the alternative yes button is pressed.
    /// </summary>
    protected void OnAltYesPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(5u, true);
        Close();
    }


    /// <summary>
    ///     Returns and closes the popup.
    /// </summary>
    public void ReturnAndClose()
    {
        ScreenManager.TouchGuardEnabled = true;
        SoundManager.PlaySE(3u, false);
        Close();
    }

    /// <summary>
    ///     Releases and closes the popup.
    /// </summary>
    public void ReleaseAndClose()
    {
        ScreenManager.TouchGuardEnabled = false;
        SoundManager.PlaySE(4u, true);
        Close();
    }

    /// <summary>
    ///     Shows the gacha union list starting from the second entry.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="id_index">id_index.</param>
    /// <param name="list">list.</param>
    /// <param name="call">Call.</param>
	public void ShowSelectionFromSecond(string message, int id_index, List<UiSettingsLoader> list, System.Action<int> call)
    {
        if (list != null)
        {
            // The pool still holds list.Count items, but the loop starts at 1. Item 0 is never set
            // up, and an id_index of 0 marks nothing.
            ComponentPool<GachaUnionChangeBtnItem> gachaBtnList = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, list.Count, m_GachaUnionBtnRoot, false);
            
            for (int i = 1; i < gachaBtnList.Count; ++i)
            {
                if (i == id_index)
                {
                    gachaBtnList[i].Init(i, list[i].GetContinueLabelId(), list[i].GetSkillImageRef().PriceValue, call, false);
                    continue;
                }
                gachaBtnList[i].Init(i, list[i].MstUnionLabelId, list[i].GetContinueImageRef().PriceValue, call, true);

            }
        }


		ScreenManager.TouchGuardEnabled = true;
		// Built while hidden. Closing through ProceedAndClose leaves the touch guard set.
		gameObject.SetActive(false);
        // ポップアップ
        Open(message, ProceedAndClose);
    }

    /// <summary>
    ///     Shows the gacha union list with the touch guard released.
    /// </summary>
    /// <param name="message">Message shown in the popup.</param>
    /// <param name="id_index">Index of the selected gacha union.</param>
    /// <param name="list">The available gacha unions.</param>
    /// <param name="call">Callback for the buttons.</param>
	public void ShowSelectionLocked(string message, int id_index, List<UiSettingsLoader> list, System.Action<int> call)
    {
        if (list != null)
        {
            // The selected entry uses SingleAsset directly, while the others go through
            // GetSingleImageRef.
            ComponentPool<GachaUnionChangeBtnItem> gachaBtnList = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, list.Count, m_GachaUnionBtnRoot, false);
            for (int i = 0; i < gachaBtnList.Count; ++i)
            {
                if (i == id_index)
                {
                    gachaBtnList[i].Init(i, list[i].GetMultiLabelId(), list[i].SingleAsset.PriceValue, call, true);
                }
                else
                {
                    gachaBtnList[i].Init(i, list[i].GetUseIdLabelId(), list[i].GetSingleImageRef().PriceValue, call, false);
                }
            }
        }

		// The guard is released before opening, so touch input stays live while this popup is
		// shown. ReturnAndClose sets it again on close.
		ScreenManager.TouchGuardEnabled = false;
		gameObject.SetActive(false);
		// ポップアップ
		Open(message, ReturnAndClose);
    }




    /// <summary>
    ///     Called when the extra button is pressed.
    /// </summary>
    protected void OnExtraPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(8u, true);
        Close();
    }

    /// <summary>
    ///     Called when the second extra button is pressed.
    /// </summary>
    protected void OnExtraTwoPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(8u, true);
        Close();
    }


    /// <summary>
    ///     Shows the gacha union list with the popup object hidden and the touch guard released.
    /// </summary>
    /// <param name="message">Message shown in the popup.</param>
    /// <param name="id_index">Index of the selected gacha union.</param>
    /// <param name="list">The available gacha unions.</param>
    /// <param name="call">Callback for the buttons.</param>
    public void ShowSelectionHiddenLocked(string message, int id_index, List<UiSettingsLoader> list, System.Action<int> call)
    {
        if (list != null)
        {
            // Every entry gets SetupReleaseAltView with true. The selected one differs only in its
            // label and image source.
            ComponentPool<GachaUnionChangeBtnItem> gachaBtnList = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, list.Count, m_GachaUnionBtnRoot, true);
            for (int i = 0; i < gachaBtnList.Count; i++)
            {
                if (i == id_index)
                {
                    gachaBtnList[i].Init(i, list[i].GetUseIdLabelId(), list[i].GetBattleImageRef().PriceValue, call, true);
                    continue;
                }
                gachaBtnList[i].Init(i, list[i].MstUnionLabelId, list[i].GetContinueImageRef().PriceValue, call, true);
            }
        }
        
        // Guard released and object hidden. ReleaseAndClose also leaves the guard released.
        ScreenManager.TouchGuardEnabled = false;
        gameObject.SetActive(false);
        // ポップアップ
        Open(message, ReleaseAndClose);
    }

    /// <summary>
    ///     Shows the gacha union list starting from the second entry.
    /// </summary>
    /// <param name="message">Message shown in the popup.</param>
    /// <param name="id_index">Index of the selected gacha union.</param>
    /// <param name="list">The available gacha unions.</param>
    /// <param name="call">Callback for the buttons.</param>
    public void ShowSelectionFromSecondVisible(string message, int id_index, List<UiSettingsLoader> list, System.Action<int> call)
    {
        if (list != null)
        {
            ComponentPool<GachaUnionChangeBtnItem> gachaBtnList = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, list.Count, m_GachaUnionBtnRoot, false);

            // Starts at 1 like ShowSelectionFromSecond, so item 0 stays in its pooled state, and
            // the object stays active here.
            for (int i = 1; i < gachaBtnList.Count; ++i)
            {
                if(i == id_index)
                {
                    gachaBtnList[i].Init(i, list[i].MstUnionLabelId, list[i].GetMultiImageRef().PriceValue, call, true);
                } else
                {
                    gachaBtnList[i].Init(i, list[i].GetTypeLabelId(), list[i].GetSingleImageRef().PriceValue, call, false);
                }
            }
        }
        
        ScreenManager.TouchGuardEnabled = true;
        gameObject.SetActive(true);

        Open(message, ConfirmAndClose);
    }

    /// <summary>
    ///     Called when a button is clicked.
    /// </summary>
    protected override void OnButtonClicked(int index)
    {
        // Each button handler runs the base click first, so the base response happens before the
        // sound and Close.
        base.OnButtonClicked(index);
        SoundManager.PlaySE(2u, false);
        Close();
    }

#region
	/// <summary>
	///     Called when the help button is pressed.
	/// </summary>
	protected void OnHelpPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(7u, false);
        Close();
    }
#endregion

    /// <summary>
    ///     Called when the menu button is pressed.
    /// </summary>
    protected void OnMenuPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(7u, false);
        Close();
    }

    /// <summary>
    ///     Called when the retry button is pressed.
    /// </summary>
    protected void OnRetryPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(1u, true);
        Close();
    }

    /// <summary>
    ///     Called when the skip button is pressed.
    /// </summary>
    protected void OnSkipPressed(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(0u, true);
        Close();
    }
}
