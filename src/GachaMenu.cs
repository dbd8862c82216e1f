/*
 * Fetches the user's gacha list from the server, loads each gacha's main image, then builds one
 * page item and one group button per gacha in matching index order. SetupPages runs only after the
 * request returns, and fields such as gachaListPage, pageItems and loadedResourceIds stay null
 * until it does. Navigation by group button, arrow or horizontal flick moves the paging grid and
 * then calls UpdateGroupButtons to keep the highlight in step with the grid's current page.
 * OnDestroy releases the loaded sprites and asks each page item to clean up after itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GachaMenu : BaseMenu
{
	[SerializeField]
	private PagingGrid m_PageGridLayout;
	[SerializeField]
	private GachaPageItem m_GachaPageItem;
	[SerializeField]
	private UnityUIAtlas m_GachaUIAtlas;
	[SerializeField]
	private MenuButtonGroup m_ButtonGroup;
	[SerializeField]
	private MenuButtonContents m_ButtonContent;

	private GachaListPage gachaListPage;
	/// <summary>
	/// Zero means no requested gacha; otherwise it is matched against each gacha's DisplayId to
	/// choose the opening page.
	/// </summary>
	private uint targetDisplayId;
	private int selectedPage;
	private Sprite[] gachaSprites;
	private List<ulong> loadedResourceIds;
	private ComponentPool<GachaPageItem> pageItems;
	private const int NextPageStep = 1;
	private const int PreviousPageStep = -1;
	/// <summary>
	/// Stays -1 unless the caller supplies one, and is passed on only to gachas whose GachaType is
	/// 3.
	/// </summary>
	private int unionDisplayIndex = -1;

	/// <summary>
	/// GachaInfo.GachaType numbers.
	/// </summary>
	public static class EKKCOCNBGNI
	{
		/// <summary>同盟ガチャ</summary>
		public const int CDPKNFMFMDO = 3;
	}

	/// <summary>
	/// Both optional parameters are unboxed with direct casts, so a value stored under either key
	/// with another boxed type throws InvalidCastException.
	/// </summary>
	public override void Init(Dictionary<string,object> dicParam)
	{
		base.Init(dicParam);
		SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
		if (dicParam.ContainsKey("gachaDisplayId"))
		{
			this.targetDisplayId = (uint)dicParam["gachaDisplayId"];
		}
		if (dicParam.ContainsKey("unionDisplayIndex"))
		{
			this.unionDisplayIndex = (int)dicParam["unionDisplayIndex"];
		}
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = GameDataHub.UserId;
		Api.Request("gacha/gachaList", hashtable, new Action<object>(this.OnGachaListReceived), new Func<IEnumerator>(this.EmptyRoutine), true);
	}

	private void OnGachaListReceived(object payload)
	{
		this.StartPageSetup(payload);
	}

	private void StartPageSetup(object payload)
	{
		base.StartCoroutine(this.SetupPages(payload));
	}

	private IEnumerator SetupPages(object payload)
	{
		// When the payload is null, nothing is built and the fade-in never runs.
		if (payload != null)
		{
			this.gachaListPage = new GachaListPage(payload);
			if (this.gachaListPage != null)
			{
				this.loadedResourceIds = new List<ulong>();
				// Sized to the gacha count so the load callbacks can fill each gacha's own slot by
				// index.
				this.gachaSprites = new Sprite[this.gachaListPage.Gachas.Count];
				// Waits for every image before creating page items, because each item's Init is
				// handed gachaSprites[i].
				yield return base.StartCoroutine(this.LoadGachaImages(this.gachaListPage.Gachas));
				GameDataHub.ApplyUserUpdates(this.gachaListPage.Items);
				ComponentPool<GachaPageItem> list = new ComponentPool<GachaPageItem>(this.m_GachaPageItem, this.gachaListPage.Gachas.Count, this.m_PageGridLayout.transform, false);
				for (int i = 0; i < list.Count; i++)
				{
					if (this.gachaListPage.Gachas[i].GachaType == 3)
					{
						list[i].Init(this.gachaListPage.Gachas[i], this.gachaSprites[i], this.unionDisplayIndex);
					}
					else
					{
						list[i].Init(this.gachaListPage.Gachas[i], this.gachaSprites[i], -1);
					}
				}
				this.pageItems = list;
				// Example: if the target DisplayId belongs to the gacha at index 2, selectedPage
				// becomes 2; with no match selectedPage keeps its previous value, which is 0 on a
				// new instance.
				if (this.targetDisplayId != 0u)
				{
					for (int j = 0; j < this.gachaListPage.Gachas.Count; j++)
					{
						if (this.gachaListPage.Gachas[j].DisplayId == this.targetDisplayId)
						{
							this.selectedPage = j;
							break;
						}
					}
				}
				// Example: with CellCount 3 and selectedPage 5 the grid opens on page 0.
				this.m_PageGridLayout.SetPage((this.m_PageGridLayout.CellCount < this.selectedPage) ? 0 : this.selectedPage);
				// Each button's buttonNum equals its gacha's index, so the index that onClickEvent
				// reports can be used directly as a page index.
				ComponentPool<MenuButtonContents> buttons = new ComponentPool<MenuButtonContents>(this.m_ButtonContent, this.gachaListPage.Gachas.Count, this.m_ButtonGroup.transform, false);
				for (int k = 0; k < buttons.Count; k++)
				{
					buttons[k].buttonNum = k;
					GachaGroupBtn component = buttons[k].GetComponent<GachaGroupBtn>();
					component.SetNewIcon(this.gachaListPage.Gachas[k].NewFlag == 1);
					// Type 4 gachas with a sub name show the name, the separator text and the sub
					// name, and pass true to SetBtn; all other cases pass only the name and false.
					if (this.gachaListPage.Gachas[k].GachaType == 4)
					{
						string text = string.Empty;
						if (!string.IsNullOrEmpty(this.gachaListPage.Gachas[k].DisplaySubName))
						{
							text = this.gachaListPage.Gachas[k].DisplayName + TextKeys.PPPBDAAEKJP + this.gachaListPage.Gachas[k].DisplaySubName;
							component.SetBtn(text, true);
						}
						else
						{
							text = this.gachaListPage.Gachas[k].DisplayName;
							component.SetBtn(text, false);
						}
					}
					else
					{
						component.SetBtn(this.gachaListPage.Gachas[k].DisplayName, false);
					}
				}
				// Called after the buttons are created and before UpdateGroupButtons walks the
				// group's contents.
				this.m_ButtonGroup.ResetChildReference();
				this.m_ButtonGroup.onClickEvent += this.OnGroupButtonClick;
				this.UpdateGroupButtons(this.m_PageGridLayout.CurrentPage);
				this.SetupHeader();
				// Touch input is re-enabled only once the fade-in has finished.
				ScreenManager.FadeIn(delegate()
				{
					ScreenManager.TouchGuardEnabled = false;
				});
				yield break;
			}
		}
		yield break;
	}

	private IEnumerator LoadGachaImages(List<GachaInfo> gachas)
	{
		for (int i = 0; i < gachas.Count; i++)
		{
			// Copying the loop variable gives each callback its own index; capturing i would make
			// every callback write to the slot left after the loop ends.
			int index = i;
			yield return base.StartCoroutine(SpriteLoader.BNLGOCGIMIA(gachas[index].MainImageList, delegate(ulong resourceId, AssetHandle handle, Sprite sprite)
			{
				this.gachaSprites[index] = sprite;
				this.loadedResourceIds.Add(resourceId);
			}));
		}
		yield break;
	}

	private IEnumerator EmptyRoutine()
	{
		yield return null;
	}

	private void SetupHeader()
	{
		CommonUI.ShowTitle(CommonUI.ContentTab.Gacha, TextCatalog.GetText(TextKeys.FKHNCJICPPO, string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutB);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
	}

	private void OnGroupButtonClick(int index)
	{
		// Tapping the button of the page already shown does nothing, not even play a sound.
		if (this.m_PageGridLayout.CurrentPage == index)
		{
			return;
		}
		SoundManager.PlaySE(1u, false);
		this.m_PageGridLayout.MovePage(index);
		this.UpdateGroupButtons(this.m_PageGridLayout.CurrentPage);
	}

	private void UpdateGroupButtons(int index)
	{
		for (int i = 0; i < this.m_ButtonGroup.contentsCount; i++)
		{
			GachaGroupBtn component = this.m_ButtonGroup.GetContent(i).GetComponent<GachaGroupBtn>();
			// A visible new icon is hidden on the selected button and kept on the others; buttons
			// without a visible icon are left unchanged.
			component.SetActiveImg(i == index);
			if (component.NewIconVisible)
			{
				component.SetNewIcon(i != index);
			}
		}
		// The first time a type 3 page is shown before the GachaArmy tutorial has been recorded,
		// the back key is locked and that tutorial starts.
		if (!TutorialManager.IsSeccondProgress(TutorialManager.EventCondition.GachaArmy) && this.gachaListPage.Gachas[index].GachaType == 3)
		{
			InputManager.BackKeyEventLock(true);
			TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.GachaArmy, null);
		}
	}

	/// <summary>
	/// Update passes NextPageStep or PreviousPageStep to the same ShiftPage call.
	/// </summary>
	public void ArrowChangePage(int page)
	{
		SoundManager.PlaySE(4u, false);
		this.m_PageGridLayout.ShiftPage(page);
		this.UpdateGroupButtons(this.m_PageGridLayout.CurrentPage);
	}

	public void onStoneShop()
	{
	}

	public void OnHome()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(delegate()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
		});
	}

	/// <summary>
	/// Brings back the footer that SetupHeader hid.
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(delegate()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
		});
	}

	/// <summary>
	/// Flicks are ignored while the touch guard is on or any popup is open.
	/// </summary>
	private bool IsFlickInputReady()
	{
		return SingletonMonoBehaviour<InputManager>.HasInstance && InputManager.IsFlick(0) && !ScreenManager.TouchGuardEnabled && PopupManager.OpenPopupCount == 0;
	}

	private void Update()
	{
		if (this.IsFlickInputReady())
		{
			// Any other direction leaves page at 0, so ShiftPage(0) runs and the buttons are
			// refreshed without a sound.
			int page = 0;
			switch (InputManager.GetFlickDir(0))
			{
			case SwipeGestureDetector.SwipeDirection.Left:
				page = NextPageStep;
				SoundManager.PlaySE(4u, false);
				break;
			case SwipeGestureDetector.SwipeDirection.Right:
				page = PreviousPageStep;
				SoundManager.PlaySE(4u, false);
				break;
			}
			this.m_PageGridLayout.ShiftPage(page);
			this.UpdateGroupButtons(this.m_PageGridLayout.CurrentPage);
		}
	}

	private void ReleaseLoadedResources()
	{
		// Only sprites whose load callback ran were recorded, so the ones released are those that
		// actually loaded.
		if (this.loadedResourceIds != null)
		{
			for (int i = 0; i < this.loadedResourceIds.Count; i++)
			{
				SpriteLoader.ReleaseResource2(this.loadedResourceIds[i]);
			}
		}
	}

	private void UnloadPageButtonResources()
	{
		if (this.pageItems != null)
		{
			for (int i = 0; i < this.pageItems.Count; i++)
			{
				this.pageItems[i].GachaBtnResourceUnload();
			}
		}
	}

	private void DeleteDischargePopups()
	{
		if (this.pageItems != null)
		{
			for (int i = 0; i < this.pageItems.Count; i++)
			{
				this.pageItems[i].DisChargePopupDelete();
			}
		}
	}

	private void DeleteStoneItemEvents()
	{
		if (this.pageItems != null)
		{
			for (int i = 0; i < this.pageItems.Count; i++)
			{
				this.pageItems[i].StoneItemUpdateEventDelete();
			}
		}
	}

	/// <summary>
	/// Each helper checks its list for null, so the whole cleanup is skipped when SetupPages never
	/// built the pages.
	/// </summary>
	private void OnDestroy()
	{
		this.ReleaseLoadedResources();
		this.UnloadPageButtonResources();
		this.DeleteDischargePopups();
		this.DeleteStoneItemEvents();
	}
}
