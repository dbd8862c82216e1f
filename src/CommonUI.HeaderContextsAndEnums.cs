/*
 * Small nested helper classes of CommonUI that each hold one or two values and move them between
 * those fields and the header widgets of the CommonUI instance they are given. Most of them push a
 * value onto the screen: quartz, stone, key and gacha-point labels, canvas alpha, the BP gauge,
 * the SP marks, button visibility and the menu title. A few read it back instead: the front root
 * and the BP and SP time texts. A caller fills the fields first and then calls a method with the
 * CommonUI instance, because every method reads or writes the fields of that instance only at the
 * moment of the call. The enums at the end are cast to int and used as positions in IconNames,
 * MenuEntries and the header button group, so their member order is part of that contract.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI>
{
	private sealed partial class MagicQuartz2Context
	{
		/// <summary>
		/// Writes Quartz2Value, which is declared in the second part of this partial class further
		/// down, into m_MagicQuartz2Lbl after passing it through GameHelper.FormatWithThousands.
		/// Every RefreshQuartz2LabelNN method from 01 to 13 has this same body, so any of them
		/// gives the same text for the same value.
		/// </summary>
		internal void RefreshQuartz2Label01(CommonUI ui)
		{
			// The label is overwritten, not appended to, so the last refresh wins. Zero and
			// negative values reach the formatter unchanged because nothing here checks them.
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label02(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label03(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label04(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label05(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label06(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label07(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label08(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label09(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label10(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label11(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label12(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}

		internal void RefreshQuartz2Label13(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = GameHelper.FormatWithThousands(Quartz2Value);
		}
	}

	private sealed class MagicQuartz3Context
	{
		/// <summary>
		/// An int field defaults to 0, so a refresh on an instance whose count was never set shows
		/// the formatted zero.
		/// </summary>
		internal int QuartzCount;

		/// <summary>
		/// RefreshQuartz3Label01 to 27 share one body: they format QuartzCount and replace the text
		/// of m_MagicQuartz3Lbl. None of them reads the label first, so the value set most recently
		/// before the call is what appears.
		/// </summary>
		internal void RefreshQuartz3Label01(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label02(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label03(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label04(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label05(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label06(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label07(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label08(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label09(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label10(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label11(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label12(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label13(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label14(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label15(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label16(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label17(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label18(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label19(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label20(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label21(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label22(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label23(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label24(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label25(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label26(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz3Label27(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}
	}

	private sealed class MagicQuartz4Context
	{
		/// <summary>
		/// This is the same pattern as the third quartz context, but it drives m_MagicQuartz4Lbl.
		/// It keeps its own count, so setting one context does not change the other label.
		/// </summary>
		internal int QuartzCount;

		/// <summary>
		/// RefreshQuartz4Label01 to 27 all format QuartzCount and write it to m_MagicQuartz4Lbl, so
		/// calling two of them in a row with no field change leaves the text as it was.
		/// </summary>
		internal void RefreshQuartz4Label01(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label02(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label03(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label04(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label05(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label06(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label07(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label08(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label09(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label10(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label11(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label12(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label13(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label14(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label15(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label16(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label17(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label18(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label19(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label20(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label21(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label22(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label23(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label24(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label25(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label26(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}

		internal void RefreshQuartz4Label27(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = GameHelper.FormatWithThousands(QuartzCount);
		}
	}

	private sealed class FrontRootCapture
	{
		/// <summary>
		/// Holds the reference taken from ui.m_FrontRoot and stays null until one of the sync
		/// methods runs.
		/// </summary>
		internal Transform FrontRootTransform;

		/// <summary>
		/// SyncFrontRoot01 to 44 each copy the reference, not the Transform's state. Later moves or
		/// child changes on that Transform therefore show through this field, but if m_FrontRoot is
		/// later pointed at another object, this field keeps the old one until a sync runs again.
		/// </summary>
		internal void SyncFrontRoot01(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot02(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot03(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot04(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot05(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot06(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot07(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot08(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot09(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot10(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot11(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot12(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot13(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot14(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot15(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot16(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot17(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot18(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot19(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot20(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot21(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot22(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot23(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot24(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot25(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot26(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot27(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot28(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot29(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot30(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot31(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot32(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot33(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot34(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot35(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot36(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot37(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot38(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot39(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot40(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot41(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot42(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot43(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void SyncFrontRoot44(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}
	}

	private sealed class AlphaContext
	{
		/// <summary>
		/// This is the value given to the header's CanvasGroup, whose alpha in Unity scales the
		/// opacity of every UI element under it, where 0 is invisible and 1 is fully opaque.
		/// </summary>
		internal float Alpha;

		/// <summary>
		/// ApplyAlpha01 to 05 all assign Alpha to m_CanvasGroup. For example, Alpha = 0.5 makes the
		/// whole group half transparent in one assignment, without touching each child.
		/// </summary>
		internal void ApplyAlpha01(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void ApplyAlpha02(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void ApplyAlpha03(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void ApplyAlpha04(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void ApplyAlpha05(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}
	}

	private sealed class BPTimeCapture
	{
		/// <summary>
		/// A snapshot of the label text. Strings are immutable, so a later change to m_BPTimeText
		/// does not alter the value held here.
		/// </summary>
		internal string BPTimeValue;

		/// <summary>
		/// Data flows the other way from the label contexts: CaptureBPTime01 to 06 read
		/// m_BPTimeText into the field rather than writing to it.
		/// </summary>
		internal void CaptureBPTime01(CommonUI ui)
		{
			BPTimeValue = ui.m_BPTimeText.text;
		}

		internal void CaptureBPTime02(CommonUI ui)
		{
			BPTimeValue = ui.m_BPTimeText.text;
		}

		internal void CaptureBPTime03(CommonUI ui)
		{
			BPTimeValue = ui.m_BPTimeText.text;
		}

		internal void CaptureBPTime04(CommonUI ui)
		{
			BPTimeValue = ui.m_BPTimeText.text;
		}

		internal void CaptureBPTime05(CommonUI ui)
		{
			BPTimeValue = ui.m_BPTimeText.text;
		}

		internal void CaptureBPTime06(CommonUI ui)
		{
			BPTimeValue = ui.m_BPTimeText.text;
		}
	}

	private sealed class SPTimeCapture
	{
		/// <summary>
		/// A snapshot of m_SPTimeText's string taken at capture time. It stays null until a capture
		/// method runs.
		/// </summary>
		internal string SPTimeValue;

		/// <summary>
		/// CaptureSPTime01 to 21 share one body that copies the current SP time label text. Calling
		/// one again refreshes the snapshot.
		/// </summary>
		internal void CaptureSPTime01(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime02(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime03(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime04(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime05(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime06(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime07(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime08(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime09(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime10(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime11(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime12(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime13(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime14(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime15(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime16(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime17(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime18(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime19(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime20(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}

		internal void CaptureSPTime21(CommonUI ui)
		{
			SPTimeValue = ui.m_SPTimeText.text;
		}
	}

	private sealed partial class MagicQuartz2Context
	{
		/// <summary>
		/// This is the field that every RefreshQuartz2Label method above reads. The two partial
		/// declarations compile into one type, so the value set here is the one those methods
		/// format.
		/// </summary>
		internal int Quartz2Value;
	}

	/// <summary>
	/// The title a menu shows in the header; showing it brings back a header that was hidden.
	/// </summary>
	private sealed class MenuTitleState
	{
		/// <summary>
		/// Shown as given: it is not passed through TextCatalog, unlike the title set by
		/// MenuIconUpdater.
		/// </summary>
		internal string Title;

		/// <summary>
		/// Only picks the icon: its value goes through GetMenuIconName to a sprite name looked up
		/// in m_Atlas.
		/// </summary>
		internal ContentTab Kind;

		internal void ShowTitle2(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			ui.m_MenuTitle.text = Title;
			// Title and icon are set separately, so a Title and Kind taken from different menus
			// produce a header whose text and icon do not match.
			ui.m_MenuTitleIcon.sprite = ui.m_Atlas.GetSprite(GetMenuIconName(Kind));
		}
	}

	/// <summary>
	/// The header title and icon of one of the fixed menus in MenuEntries.
	/// </summary>
	private sealed class MenuIconUpdater
	{
		/// <summary>
		/// Cast to int to pick an entry of MenuEntries. MenuKind.None is -1 and would point before
		/// the first entry, so one of the real menus, Story through PvPConfirm (0 to 5), must be
		/// set before the call.
		/// </summary>
		internal MenuKind MenuIndex;

		internal void ShowMenuIconPlainAlt(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			// The entry's Title is a key resolved through TextCatalog.GetText, with string.Empty
			// as the second argument.
			ui.m_MenuTitle.text = TextCatalog.GetText(MenuEntries[(int)MenuIndex].Title, string.Empty);
			// The Subtitle of the same entry is used as the sprite name in m_Atlas, so both the
			// text and the icon come from one MenuEntries item.
			ui.m_MenuTitleIcon.sprite = ui.m_Atlas.GetSprite(MenuEntries[(int)MenuIndex].Subtitle);
		}
	}

	/// <summary>
	/// The icon name of a content tab: IconNames follows the order of ContentTab.
	/// </summary>
	private sealed class ButtonLabelState
	{
		/// <summary>
		/// Its int value picks the entry of IconNames. For example, ContentTab.Relation is 3, so
		/// the fourth name is taken.
		/// </summary>
		internal ContentTab LabelIndex;

		internal string LabelText;

		/// <summary>
		/// Only stores the name in LabelText and changes nothing on screen, so a caller has to read
		/// LabelText afterward to use it.
		/// </summary>
		internal void SetLabelText27(CommonUI ui)
		{
			LabelText = IconNames[(int)LabelIndex];
		}
	}

	/// <summary>
	/// Shows or hides the listed header buttons; the others are left as they are.
	/// </summary>
	private sealed class ButtonEnableContext
	{
		/// <summary>
		/// Each entry's int value is the content index in m_ButtonGroup; for example,
		/// ButtonKind.StonePlus is 2. The array must not be null because its Length is read, and an
		/// empty array leaves every button unchanged.
		/// </summary>
		internal ButtonKind[] Buttons;

		internal bool Visible;

		internal void ApplyButtonVisibility14(CommonUI ui)
		{
			// One Visible flag applies to all listed buttons, so showing some buttons while hiding
			// others takes two runs with different arrays. A button listed twice is simply set
			// twice.
			for (int i = 0; i < Buttons.Length; i++)
			{
				ui.m_ButtonGroup.GetContent((int)Buttons[i]).gameObject.SetActive(Visible);
			}
		}
	}

	/// <summary>
	/// Sets the BP gauge to a value, its maximum and the label shown on it.
	/// </summary>
	private sealed class BpContext
	{
		/// <summary>
		/// GageCurrent and GageMax are longs and pass to the gauge without any conversion or range
		/// check here.
		/// </summary>
		internal long GageCurrent;

		internal long GageMax;

		internal string GageLabel;

		internal void InitGage11(CommonUI ui)
		{
			// The arguments go in the order current, maximum, label, which is the order Initialize
			// receives them.
			ui.m_BpGage.Initialize(GageCurrent, GageMax, GageLabel);
		}
	}

	/// <summary>
	/// Adds recovered points to the BP gauge, moving it over GageValue seconds.
	/// </summary>
	private sealed class AddBpContext
	{
		/// <summary>
		/// Passed as the first argument of m_BpGage.SetValue; the long type carries the same range
		/// as the gauge values that BpContext sets.
		/// </summary>
		internal long GageId;

		internal float GageValue;

		internal void SetGageValue14(CommonUI ui)
		{
			// Only forwards the two fields: the gauge's current value is neither read nor changed
			// here, apart from through SetValue itself.
			ui.m_BpGage.SetValue(GageId, GageValue);
		}
	}

	/// <summary>
	/// Lights as many SP marks as the player has SP.
	/// </summary>
	private sealed class SpContext
	{
		/// <summary>
		/// Marks whose index is below this count are shown and the rest are hidden. For example,
		/// with 5 marks and ActiveCount 3, marks 0, 1 and 2 are on and 3 and 4 are off. A count of
		/// 0 or below hides all of them, and a count above the list length shows all of them
		/// without error.
		/// </summary>
		internal int ActiveCount;

		internal void SetSpritesActive1(CommonUI ui)
		{
			// The loop visits every mark, not just the first ActiveCount, so marks lit by an
			// earlier, higher count are switched off again.
			for (int i = 0; i < ui.m_SpList.Length; i++)
			{
				ui.m_SpList[i].SetActive(i < ActiveCount);
			}
		}
	}

	private sealed class StoneContext
	{
		internal int StoneNumber;

		/// <summary>
		/// Formats StoneNumber with GameHelper.FormatWithThousands and replaces m_StoneNumText. An
		/// unset field shows the formatted 0.
		/// </summary>
		internal void RefreshStoneNumberText8(CommonUI ui)
		{
			ui.m_StoneNumText.text = GameHelper.FormatWithThousands(StoneNumber);
		}
	}

	private sealed class KeyContext
	{
		internal int KeyNumber;

		/// <summary>
		/// The same label refresh as the stone count, but for KeyNumber into m_KeyNumText.
		/// </summary>
		internal void RefreshKeyNumberText26(CommonUI ui)
		{
			ui.m_KeyNumText.text = GameHelper.FormatWithThousands(KeyNumber);
		}
	}

	private sealed class GachaPointContext
	{
		internal int GachaPoints;

		/// <summary>
		/// Writes the formatted GachaPoints into m_GachaPointNumText. This is a single method, so
		/// each change needs another call.
		/// </summary>
		internal void RefreshGachaPointText15(CommonUI ui)
		{
			ui.m_GachaPointNumText.text = GameHelper.FormatWithThousands(GachaPoints);
		}
	}

	private sealed class MagicQuartz1Context
	{
		internal int Quartz1Value;

		/// <summary>
		/// Writes the formatted Quartz1Value into m_MagicQuartz1Lbl. Unlike the second to fourth
		/// quartz labels, this one has only one refresh method.
		/// </summary>
		internal void RefreshMagicQuartz1Text1(CommonUI ui)
		{
			ui.m_MagicQuartz1Lbl.text = GameHelper.FormatWithThousands(Quartz1Value);
		}
	}

	/// <summary>
	/// Member order matters because the values index IconNames, from Battle at 0 to Story at 4.
	/// Inserting or reordering a member shifts which icon name each tab gets.
	/// </summary>
	public enum ContentTab
	{
		Battle,
		Gacha,
		Other,
		Relation,
		Story
	}

	/// <summary>
	/// The members take default values 0 to 4 in the order listed, from LayoutA to LayoutE.
	/// </summary>
	public enum ButtonLayout
	{
		LayoutA,
		LayoutB,
		LayoutC,
		LayoutD,
		LayoutE
	}

	public enum MenuKind
	{
		/// <summary>
		/// Setting None to -1 makes the next member, Story, 0, so the real menus line up with
		/// MenuEntries positions 0 to 5.
		/// </summary>
		None = -1,
		Story,
		MainStory,
		SkinShip,
		Battle,
		PvPSelect,
		PvPConfirm,
		/// <summary>
		/// Length comes out as 6, which is the number of real menus. It is a count, not a menu, and
		/// indexing MenuEntries with it would go past the real entries.
		/// </summary>
		Length
	}

	/// <summary>
	/// The values double as positions in m_ButtonGroup's content, from Back at 0 to SPPlus at 4,
	/// and Length (5) counts them.
	/// </summary>
	public enum ButtonKind
	{
		Back,
		Top,
		StonePlus,
		BPPlus,
		SPPlus,
		Length
	}
}
