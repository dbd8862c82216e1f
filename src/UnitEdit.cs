/*
 * Drives a paged unit-editing screen. On entry it either only fades in or initializes the unit
 * group, maps each page to its "GroupRoot" child and places the group under the saved page.
 * Horizontal flicks shift pages by fading the group out, moving it to the new page's root,
 * switching its unit and fading it back in. Back and top navigation first pass through the group's
 * save check and only leave the screen from its callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnitEdit : BaseMenu
{
	private void Update()
	{
		if (GameDataHub.IsFlickInputReady())
		{
			switch (InputManager.GetFlickDir(0))
			{
			case SwipeGestureDetector.SwipeDirection.Left:
				// A left flick advances one page and a right flick goes back one.
				this.ShiftPage(1);
				break;
			case SwipeGestureDetector.SwipeDirection.Right:
				this.ShiftPage(-1);
				break;
			default:
				Debug.LogError("not applicable");
				break;
			}
		}
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextCategory.Menu, "unitedit_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();
		// A "cardStatus" key means the screen only fades in: the init coroutine is skipped and
		// m_BackMenu is not reassigned.
		bool flag = hash.ContainsKey("cardStatus");
		if (flag)
		{
			ScreenManager.FadeIn(null);
		}
		else
		{
			TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.EditUnit);
			base.StartCoroutine(this.InitCoroutine(hash));
		}
		if (!hash.ContainsKey("cardSelectBase") && !flag)
		{
			// When "back_menu" is absent, screen id 1 is used.
			this.m_BackMenu = (ScreenId)ParamReader.ReadOrDefault<int>(hash, "back_menu", 1);
		}
	}

	public void ShiftPage(int direction)
	{
		// Input is ignored while the page is still moving, so page shifts cannot overlap.
		if (!this.m_UnitPage.IsMoving)
		{
			this.m_UnitGroup.CheckUnitSave(delegate
			{
				this.StartCoroutine(this.ShiftPageCoroutine(direction));
			});
		}
	}

	protected override void OnBack()
	{
		this.m_UnitGroup.CheckUnitSave(delegate
		{
			ScreenManager.TouchGuardEnabled = true;
			InputManager.BackKeyEventLock(true);
			Dictionary<string, object> args = new Dictionary<string, object>();
			args.Add("unitedit", 1);
			ScreenManager.FadeOut(delegate
			{
				// The third argument is true only when returning to MainMenu.
				UnitySceneManager.LoadMenu(this.m_BackMenu, args, this.m_BackMenu == ScreenId.MainMenu);
			});
		});
	}

	protected override void OnMoveTop()
	{
		this.m_UnitGroup.CheckUnitSave(new Action(base.OnMoveTop));
	}

	private IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		UnitCard card = ParamReader.ReadOrDefault<UnitCard>(hash, "selected_card", null);
		yield return this.m_UnitGroup.Init(card);
		if (this.UnitGoupRoots == null)
		{
			Transform pageRoot = this.m_UnitPage.transform;
			this.UnitGoupRoots = new Transform[pageRoot.childCount];
			// Pages beyond the card count are hidden; for example, with 5 pages and 3 cards, pages
			// 3 and 4 are deactivated.
			for (int i = this.UnitGoupRoots.Length - 1; i >= 0; i--)
			{
				this.UnitGoupRoots[i] = pageRoot.GetChild(i).Find("GroupRoot");
				if (i >= GameDataHub.Cards.Count)
				{
					pageRoot.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
		yield return null;
		this.m_PagePointerSwitch.Init();
		// The saved deck index picks the starting page and indexes UnitGoupRoots.
		int pageIndex = PlayerPrefsStore.LoadInt(DeckDownloadState.SelectingDeckIndex, 0);
		this.m_UnitPage.SetPage(pageIndex);
		this.m_UnitGroup.transform.SetParent(this.UnitGoupRoots[pageIndex], false);
		this.m_UnitGroup.rectTransform.anchoredPosition = Vector2.zero;
		ScreenManager.FadeIn(delegate
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.EditUnit, null);
		});
	}

	private IEnumerator ShiftPageCoroutine(int direction)
	{
		SoundManager.PlaySE(4u, false);
		ScreenManager.TouchGuardEnabled = true;
		this.m_UnitPage.ShiftPage(direction, delegate
		{
			ScreenManager.TouchGuardEnabled = false;
		});
		// Each fade takes half the centering time, so the group is re-parented midway through the
		// page scroll.
		yield return this.StartCoroutine(TweenHelper.Animate(this.m_UnitPage.m_CenteringTime / 2f, delegate(float t)
		{
			this.m_UnitGroup.alpha = 1f - t;
		}, null));
		this.m_UnitGroup.transform.SetParent(this.UnitGoupRoots[this.m_UnitPage.CurrentPage], false);
		this.m_UnitGroup.SwitchUnit(this.m_UnitPage.CurrentPage, null);
		yield return this.StartCoroutine(TweenHelper.Animate(this.m_UnitPage.m_CenteringTime / 2f, delegate(float t)
		{
			this.m_UnitGroup.alpha = t;
		}, null));
	}

	[SerializeField]
	[Header("--部隊情報グループ")]
	private UnitEditGroup m_UnitGroup;

	[SerializeField]
	[Header("--ページオブジェ")]
	private PagingGrid m_UnitPage;

	[SerializeField]
	[Header("--下の点々")]
	private PagePointerSwitch m_PagePointerSwitch;

	/// <summary>
	/// Holds the "GroupRoot" of each child of the page object, filled once by InitCoroutine.
	/// </summary>
	private Transform[] UnitGoupRoots;

	private ScreenId m_BackMenu;
}
