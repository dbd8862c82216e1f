/*
 * Raises the screen loading count until UnionData master data is loaded, then lowers it and shows
 * the progress description.
 */
using System.Collections;
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private IEnumerator Unforce()
	{
		ScreenManager.LoadingAddCount();
		while (true)
		{
			if (MasterDataTable<UnionData>.IsLoaded())
			{
				break;
			}
			// Polls once per frame until loaded.
			yield return null;
		}
		ScreenManager.LoadingSubCount();
		this.ShowProgressDescription(null);
		yield break;
	}
}
