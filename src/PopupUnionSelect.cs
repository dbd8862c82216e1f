/*
 * Shows a union name and description in a popup, and runs the caller's completion action only when
 * button index 1 closes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupUnionSelect : PopupBase
{
	[SerializeField]
	private Text m_UnionText;
	[SerializeField]
	private Text m_DescText;
	private Action<PopupBase> m_OnDecide;
	protected override void OnButtonClicked(int index)
	{
		base.OnButtonClicked(index);
		if (index == 1)
		{
			SoundManager.PlaySE(2u, false);
			// Subscribing before Close() attaches the decide handler as the popup closes; every
			// other index closes without calling onComplete.
			Closed += m_OnDecide;
		}
		else
		{
			SoundManager.PlaySE(3u, false);
		}
		Close();
	}
	public void Open(string unionName, string description, Action onComplete)
	{
		m_UnionText.text = unionName;
		m_DescText.text = description;
		m_OnDecide = delegate(PopupBase popup)
		{
			onComplete.Invoke();
		};
		// The callback given to the base Open uses index 0, the same path as cancelling.
		Open(TextCatalog.GetText("popup_unionselect_title", string.Empty), delegate
		{
			OnButtonClicked(0);
		});
	}
}
