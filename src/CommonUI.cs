/*
 * Runs the shared header overlay. It holds serialized references to its panels: BP, SP, stones,
 * keys, gacha points, magic quartz items, tap guard, header and home. Other screens reach it
 * through static entry points, without holding an instance. Each entry point either passes a
 * lambda or a stored method-group delegate to Access, or puts its argument in a context object and
 * passes that object's method, so the work runs against the CommonUI handed in by Access. Getters
 * take the same route and return what the capture object holds afterwards. Button callbacks, the
 * tap-guard callback and the recovery times are static fields shared by every instance, and
 * RefreshBpAndSp pulls values from GameDataHub, updates BP and SP, then restarts the recovery
 * coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI> {

	/// <summary>
	/// Text-catalog key for the BP label format; RefreshBpAndSp fills it with the current value
	/// first and the maximum second.
	/// </summary>
	private const string BpFormatKey = "commonheader_bp_format";
	/// <summary>
	/// Text-catalog key for countdown text; FormatTimeSpan fills it with the minutes component
	/// first and the seconds component second.
	/// </summary>
	private const string TimeSpanFormatKey = "commonheader_timespan_format";

	[SerializeField]
	[Header( "--親オブジェ" )]
	private GameObject m_Root;

	[Header( "--ボタングループ" )]
	[SerializeField]
	private MenuButtonGroup m_ButtonGroup;

	[Header( "--BPオブジェ" )]
	[SerializeField]
	private GameObject m_BPRoot;

	[SerializeField]
	[Header( "--BP数" )]
	private Text m_BPNumText;

	[SerializeField]
	[Header( "--BP回復時間" )]
	private Text m_BPTimeText;

	[Header( "-SPオブジェ" )]
	[SerializeField]
	private GameObject m_SPRoot;

	[SerializeField]
	[Header( "-SP回復時間" )]
	private Text m_SPTimeText;

	[SerializeField]
	[Header( "--石オブジェ" )]
	private GameObject m_StoneRoot;

	[SerializeField]
	[Header( "--鍵オブジェ" )]
	private GameObject m_KeyRoot;

	[Header( "--鍵数" )]
	[SerializeField]
	private Text m_KeyNumText;

	[Header( "--魔石数" )]
	[SerializeField]
	private Text m_StoneNumText;

	[SerializeField]
	[Header( "--右上のメニュー名" )]
	private Text m_MenuTitle;

	[SerializeField]
	[Header( "--右上のメニューアイコン" )]
	private Image m_MenuTitleIcon;

	[SerializeField]
	[Header( "--アトラス" )]
	private UnityUIAtlas m_Atlas;

	[SerializeField]
	[Header( "--BPゲージのコントロール" )]
	private GageController m_BpGage;

	[SerializeField]
	[Header( "--SPゲージ" )]
	private GameObject[] m_SpList;

	[SerializeField]
	[Header( "--魔結晶アイテム" )]
	private GameObject m_MagicQuartzItem;

	[SerializeField]
	[Header( "--CanvasGroup" )]
	private CanvasGroup m_CanvasGroup;

	[SerializeField]
	[Header( "--タップガード" )]
	private GameObject m_TapGuard;

	[SerializeField]
	[Header( "--ヘッダー" )]
	private GameObject m_Header;

	[SerializeField]
	[Header( "--ホーム" )]
	private GameObject m_Home;

	[Header( "--ガチャポイント" )]
	[SerializeField]
	private GameObject m_GachaPoint;

	[SerializeField]
	[Header( "--ガチャポイント数テキスト" )]
	private Text m_GachaPointNumText;

	[Header( "--魔結晶1数ラベル" )]
	[SerializeField]
	private Text m_MagicQuartz1Lbl;

	[SerializeField]
	[Header( "--魔結晶2数ラベル" )]
	private Text m_MagicQuartz2Lbl;

	[SerializeField]
	[Header( "--魔結晶3数ラベル" )]
	private Text m_MagicQuartz3Lbl;

	[SerializeField]
	[Header( "--魔結晶4数ラベル" )]
	private Text m_MagicQuartz4Lbl;

	[SerializeField]
	[Header( "--最前面表示用位置" )]
	private Transform m_FrontRoot;

	/// <summary>
	/// Recovery times are static, so every instance and every caller of the getters and properties
	/// sees one shared value.
	/// </summary>
	static TimeSpan spRecoveryTime;

	/// <summary>
	/// Written through SetBpRecoveryTime or the private setter of BpRecoveryTime; GetBpRecoveryTime
	/// and BpRecoveryTime both read this field.
	/// </summary>
	static TimeSpan bpRecoveryTime;

	static float alpha;

	/// <summary>
	/// Handle of this instance's running recovery loop; RefreshBpAndSp stops it before starting a
	/// new one.
	/// </summary>
	Coroutine recoveryCoroutine;

	static Action<int> buttonPressAction;

	static Action pendingAction;

	static Action pendingCallback;

	static Action<CommonUI> hideRootAction;

	static Action<CommonUI> clearHomeAction;

	static Action<CommonUI> showGachaAction;

	static Action pendingSideAction;

	static Action<CommonUI> showHeaderAction;

	static Action<CommonUI> hideHeaderAction;

	static Action<CommonUI> showHomeAction;

	static Action<CommonUI> hideHomeAction;

	static Action<CommonUI> hideGachaPointAction;

	static Action<CommonUI> showStoneAction;

	static Action<CommonUI> hideStoneAction;

	static Action<CommonUI> showKeyAction;

	static Action<CommonUI> hideKeyAction;

	static Action<CommonUI> showBpAction;

	static Action<CommonUI> hideBpAction;

	static Action<CommonUI> showSpAction;

	static Action<CommonUI> hideSpAction;

	static Action<CommonUI> showTapGuardAction;

	static Action<CommonUI> hideTapGuardAction;

	static Action<CommonUI> showMagicQuartzAction;

	static Action<CommonUI> hideMagicQuartzAction;

	/// <summary>
	/// ShowSp registers this as the SPPlus callback, so pressing SPPlus opens the SP recovery popup
	/// with no completion callback.
	/// </summary>
	static void ShowRecoveryPopupSp() {
		PopupManager.ShowPopupRecovery( AppStrings.CurrencyKind.SP, null );
	}

	public static void ShowFooter() {
	}

	public static void HideGachaPoint() {
		// The method-group delegate is created on first use and kept in a static field, so later
		// calls reuse it instead of allocating a new delegate each time; HideGachaPointNow shares
		// the same field.
		if( hideGachaPointAction == null ) { hideGachaPointAction = SetGachaPointInactive; }
		Access( hideGachaPointAction );
	}

	public static float Alpha {
		get { return alpha; }
		private set { alpha = value; }
	}

	public static void ShowTitle( ContentTab kind, string title ) {
		// Title and kind travel to the instance in a context object whose ShowTitle2 method does
		// the work once Access supplies the instance.
		var context = new MenuTitleState();
		context.Title = title;
		context.Kind = kind;

		Access( context.ShowTitle2 );
	}

	public static void HideTapGuard() {
		// Hides the guard but leaves tapGuardCallback set, so a later ShowTapGuard() with no
		// argument re-arms the earlier callback.
		Access( ( ui ) => {
			ui.m_TapGuard.SetActive( false );
		} );
	}

	static void ShowBpObject( CommonUI ui ) {
		ui.m_BPRoot.SetActive( true );
	}

	/// <summary>
	/// Takes the buttons as params; SetButtonsEnabled takes an explicit array.
	/// </summary>
	public static void SetButtonEnable( bool visible, params ButtonKind[] buttons ) {
		var context = new ButtonEnableContext();
		context.Buttons = buttons;
		context.Visible = visible;

		Access( context.ApplyButtonVisibility14 );
	}

	public static void HideSp() {
		Access( ( ui ) => {
			ui.m_SPRoot.SetActive( false );
		} );
	}

	public static void ShowHeader() {
		Access( ( ui ) => {
			// Header and Home are shown as alternatives here, while HideHeader leaves Home in
			// whatever state it had.
			ui.m_Header.SetActive( true );
			ui.m_Home.SetActive( false );
		} );
	}

	static void InvokeTapGuardCallback( CommonUI ui ) {
		// Reads only the shared static callback; the instance argument is not used.
		if( tapGuardCallback != null ) {
			tapGuardCallback();
		}
	}

	public static TimeSpan GetBpRecoveryTime() {
		return bpRecoveryTime;
	}

	static void HideBpObject( CommonUI ui ) {
		ui.m_BPRoot.SetActive( false );
	}

	public static void HideKey() {
		Access( ( ui ) => {
			ui.m_KeyRoot.SetActive( false );
		} );
	}

	public static void HideTerop() {
	}

	/// <summary>
	/// Does the same as HideRootObject; Hide and DeactivateRootNow both go through HideRootObject
	/// via hideRootAction.
	/// </summary>
	static void DeactivateRoot( CommonUI ui ) {
		ui.m_Root.SetActive( false );
	}

	/// <summary>
	/// Fills a MagicQuartz1Context just like SetMagicQuartz1.
	/// </summary>
	public static void SetOwnedNum( int value ) {
		var context = new MagicQuartz1Context();
		context.Quartz1Value = value;

		Access( context.RefreshMagicQuartz1Text1 );
	}

	public static void SetButtonLayout( ButtonLayout layout ) {
		// Every branch sets all six panel groups, so nothing from the previous layout stays
		// visible. For example, LayoutB shows BP, gacha point and stone, and it hides key, SP and
		// the magic quartz item.
		switch( layout ) {
			case ButtonLayout.LayoutA:
				ShowBP();
				ShowStone();
				HideKey();
				HideSp();
				HideGachaPoint();
				HideMagicQuartzItem();
				break;
			case ButtonLayout.LayoutB:
				ShowBP();
				ShowGachaPoint();
				ShowStone();
				HideKey();
				HideSp();
				HideMagicQuartzItem();
				break;
			case ButtonLayout.LayoutC:
				ShowBP();
				ShowKey();
				ShowStone();
				HideSp();
				HideGachaPoint();
				HideMagicQuartzItem();
				break;
			case ButtonLayout.LayoutD:
				ShowBP();
				ShowSp();
				ShowStone();
				HideKey();
				HideGachaPoint();
				HideMagicQuartzItem();
				break;
			// The only branch that shows the magic quartz item, and it hides every other panel,
			// stone included.
			case ButtonLayout.LayoutE:
				ShowMagicQuartzItem();
				HideBP();
				HideStone();
				HideKey();
				HideSp();
				HideGachaPoint();
				break;
			// Any value not listed hides BP and shows stone and gacha point, with key, SP and
			// quartz item hidden.
			default:
				HideBP();
				ShowStone();
				HideKey();
				HideSp();
				ShowGachaPoint();
				HideMagicQuartzItem();
				break;
		}
	}

	static void SetGachaPointInactive( CommonUI ui ) {
		ui.m_GachaPoint.SetActive( false );
	}

	public static void ShowBP() {
		Access( ( ui ) => {
			ui.m_BPRoot.SetActive( true );
		} );
	}

	public static Transform FindFrontRoot() {
		var capture = new FrontRootCapture();
		// Starts as null and is returned as-is unless SyncFrontRoot24 assigns it while Access
		// runs, so callers must allow for null.
		capture.FrontRootTransform = null;

		Access( capture.SyncFrontRoot24 );

		return capture.FrontRootTransform;
	}

	public static void SetGachaPointNum( int value ) {
		var context = new GachaPointContext();
		context.GachaPoints = value;

		Access( context.RefreshGachaPointText15 );
	}

	public static void DeactivateRootNow() {
		// Shares hideRootAction with Hide, so whichever runs first creates the delegate for both.
		if( hideRootAction == null ) { hideRootAction = HideRootObject; }
		Access( hideRootAction );
	}

	public static void ShowTerop( string text ) {
	}

	static void SetBpRecoveryTime( TimeSpan value ) {
		bpRecoveryTime = value;
	}

	static string FormatTimeSpan( TimeSpan span ) {
		// Only the Minutes and Seconds components are used, so hours and days drop out: a span of
		// 1:05:09 is formatted with 5 and 9.
		return string.Format( TextCatalog.GetText( TimeSpanFormatKey, string.Empty ), span.Minutes, span.Seconds );
	}

	static void HideSpObject( CommonUI ui ) {
		ui.m_SPRoot.SetActive( false );
	}

	public static void SetBP( long current, long max, string label ) {
		// current and max feed the gauge and label is the text shown beside it; InitGage11 applies
		// all three on the instance.
		var context = new BpContext();
		context.GageCurrent = current;
		context.GageMax = max;
		context.GageLabel = label;

		Access( context.InitGage11 );
	}

	static void HideRootObject( CommonUI ui ) {
		ui.m_Root.SetActive( false );
	}

	static void ShowStoneObject( CommonUI ui ) {
		ui.m_StoneRoot.SetActive( true );
	}

	void RefreshStoneNum() {
		// The stone counter is refreshed from GameDataHub.TotalCount.
		SetStoneNum( GameDataHub.TotalCount );
	}

	public static void SetDefaultButtonLayout() {
		// Enables Back, Top and StonePlus in one call through the params overload.
		CommonUI.SetButtonEnable( true, CommonUI.ButtonKind.Back, CommonUI.ButtonKind.Top, CommonUI.ButtonKind.StonePlus );
	}

	public static void SetMagicQuartz4( int value ) {
		var context = new MagicQuartz4Context();
		context.QuartzCount = value;

		Access( context.RefreshQuartz4Label20 );
	}

	public static void ShowMagicQuartzItem() {
		Access( ( ui ) => {
			ui.m_MagicQuartzItem.SetActive( true );
		} );
	}

	public static void SetStoneNum( int value ) {
		var context = new StoneContext();
		context.StoneNumber = value;

		Access( context.RefreshStoneNumberText8 );
	}

	public static void SetMagicQuartz1( int value ) {
		var context = new MagicQuartz1Context();
		context.Quartz1Value = value;

		Access( context.RefreshMagicQuartz1Text1 );
	}

	public static void SetMagicQuartz2( int value ) {
		var context = new MagicQuartz2Context();
		context.Quartz2Value = value;

		Access( context.RefreshQuartz2Label01 );
	}

	public static TimeSpan SpRecoveryTime {
		get { return spRecoveryTime; }
		private set { spRecoveryTime = value; }
	}

	public static void SetKeyNum( int value ) {
		var context = new KeyContext();
		context.KeyNumber = value;

		Access( context.RefreshKeyNumberText26 );
	}

	public static void ShowSp() {
		Access( ( ui ) => {
			ui.m_SPRoot.SetActive( true );

			// Re-registered each time the SP panel is shown, replacing any earlier SPPlus
			// callback.
			CommonUI.SetButtonCallback( CommonUI.ButtonKind.SPPlus, ShowRecoveryPopupSp );
		} );
	}

	public static void ShowStoneObjects() {
		if( showStoneAction == null ) { showStoneAction = ShowStoneObject; }
		Access( showStoneAction );
	}

	public static string GetBPTimeText() {
		var capture = new BPTimeCapture();
		// Stays empty unless CaptureBPTime04 fills it during Access.
		capture.BPTimeValue = string.Empty;

		Access( capture.CaptureBPTime04 );

		return capture.BPTimeValue;
	}

	public static void SetMagicQuartz3( int value ) {
		var context = new MagicQuartz3Context();
		context.QuartzCount = value;

		Access( context.RefreshQuartz3Label08 );
	}

	public static void AddBP( long id, float value ) {
		// The gauge id and value are carried on the context to SetGageValue14.
		var context = new AddBpContext();
		context.GageId = id;
		context.GageValue = value;

		Access( context.SetGageValue14 );
	}

	public static void HideMagicQuartzItem() {
		Access( ( ui ) => {
			ui.m_MagicQuartzItem.SetActive( false );
		} );
	}

	public static void ShowKey() {
		Access( ( ui ) => {
			ui.m_KeyRoot.SetActive( true );
		} );
	}

	public void TapGuardOnClick() {
		Access( ( ui ) => {
			// The callback is static, so the one registered last runs no matter which instance's
			// guard was tapped.
			if( tapGuardCallback != null ) {
				tapGuardCallback();
			}
		} );
	}

	public static void ResetState() {
	}

	static void ShowHomeObject( CommonUI ui ) {
		ui.m_Home.SetActive( true );
	}

	public static void ShowGachaPoint() {
		Access( ( ui ) => {
			ui.m_GachaPoint.SetActive( true );
		} );
	}

	public static TimeSpan GetSpRecoveryTime() {
		return spRecoveryTime;
	}

	public static void HideGachaPointNow() {
		if( hideGachaPointAction == null ) { hideGachaPointAction = SetGachaPointInactive; }
		Access( hideGachaPointAction );
	}

	public static void SetButtonCallback( ButtonKind button, Action callback ) {
		// The enum value is the array index, so only ButtonKind values 0 to 4 fit the five slots
		// and others throw IndexOutOfRangeException. A later call replaces the earlier callback,
		// and null empties the slot so PlayButtonSound skips the invoke.
		ButtonActions[ ( int )button ] = callback;
	}

	public static void Show( MenuKind menu ) {
		var context = new MenuIconUpdater();
		context.MenuIndex = menu;

		Access( context.ShowMenuIconPlainAlt );
	}

	void RefreshMagicQuartzNums() {
		// Maps hub values to counters: ItemIndex to gacha points, Tier to keys, and RankIndex,
		// FrameId, Slot and LastItemValue to quartz labels 1 to 4.
		SetGachaPointNum( GameDataHub.ItemIndex );
		SetKeyNum( GameDataHub.Tier );
		SetMagicQuartz1( GameDataHub.RankIndex );
		SetMagicQuartz2( GameDataHub.FrameId );
		SetMagicQuartz3( GameDataHub.Slot );
		SetMagicQuartz4( GameDataHub.LastItemValue );
	}

	public static TimeSpan BpRecoveryTime {
		get { return bpRecoveryTime; }
		private set { bpRecoveryTime = value; }
	}

	public static void HideFooter() {
	}

	public static void Hide() {
		if( hideRootAction == null ) { hideRootAction = HideRootObject; }
		Access( hideRootAction );
	}

	static void ShowBpRecoveryPopup() {
		PopupManager.ShowPopupRecovery( AppStrings.CurrencyKind.BP, null );
	}

	/// <summary>
	/// Entries are picked by position, so reordering or inserting names changes the icons chosen by
	/// MenuEntries and GetMenuIconName.
	/// </summary>
	static readonly string[] IconNames = {
		"com_icon_areadisplay_battle",
		"com_icon_areadisplay_gacha",
		"com_icon_areadisplay_other",
		"com_icon_areadisplay_relation",
		"com_icon_areadisplay_story"
	};

	/// <summary>
	/// Pairs each title key with an area icon: the three story titles use IconNames[4] and the
	/// three battle and PvP titles use IconNames[0].
	/// </summary>
	static readonly MenuEntry[] MenuEntries = {
		new MenuEntry( "menu_com_title_story", IconNames[ 4 ] ),
		new MenuEntry( "menu_com_title_mainstory", IconNames[ 4 ] ),
		new MenuEntry( "menu_com_title_skinship", IconNames[ 4 ] ),
		new MenuEntry( "menu_com_title_battle", IconNames[ 0 ] ),
		new MenuEntry( "menu_com_title_pvpselect", IconNames[ 0 ] ),
		new MenuEntry( "menu_com_title_pvpconfirmation", IconNames[ 0 ] ),
	};

	/// <summary>
	/// One callback slot per ButtonKind value 0 to 4, written by SetButtonCallback and read by
	/// PlayButtonSound; static, so all instances share it.
	/// </summary>
	static Action[] ButtonActions = new Action[5];

	/// <summary>
	/// Set by ShowTapGuard and read by TapGuardOnClick and InvokeTapGuardCallback.
	/// </summary>
	static Action tapGuardCallback = null;

	public static void HideStone() {
		Access( ( ui ) => {
			ui.m_StoneRoot.SetActive( false );
		} );
	}

	public static void SetAlpha( float value ) {
		var context = new AlphaContext();
		context.Alpha = value;

		Access( context.ApplyAlpha04 );
	}

	/// <summary>
	/// Returns a fresh recovery loop bound to this instance, so each start gets its own timer
	/// state rather than sharing one between runs.
	/// </summary>
	System.Collections.IEnumerator RecoverySequence() {
		return RecoverPointsRoutine();
	}

	static void PlayButtonSound( int index ) {
		ButtonKind kind = ( ButtonKind )index;
		// Top, SPPlus, StonePlus and BPPlus get sound effect 2 and every other kind gets 3; the
		// sound plays before the callback and also when no callback is set.
		if( kind == ButtonKind.Top || kind == ButtonKind.SPPlus || kind == ButtonKind.StonePlus || kind == ButtonKind.BPPlus ) {
			SoundManager.PlaySE( 2, false );
		} else {
			SoundManager.PlaySE( 3, false );
		}

		// index is not range-checked here, so a value outside 0 to 4 throws before any callback
		// runs.
		if( ButtonActions[ index ] != null ) {
			ButtonActions[ index ].Invoke();
		}
	}

	public static void HideHeader() {
		Access( ( ui ) => {
			ui.m_Header.SetActive( false );
		} );
	}

	static void ShowHeaderObject( CommonUI ui ) {
		ui.m_Header.SetActive( true );
	}

	public static void ShowHome() {
		Access( ( ui ) => {
			ui.m_Home.SetActive( true );
		} );
	}

	public static Transform GetFrontRoot() {
		var capture = new FrontRootCapture();
		capture.FrontRootTransform = null;

		Access( capture.SyncFrontRoot17 );

		return capture.FrontRootTransform;
	}

	static void ShowGachaPointObject( CommonUI ui ) {
		ui.m_GachaPoint.SetActive( true );
	}

	public static void SetButtonsEnabled( bool visible, ButtonKind[] buttons ) {
		var context = new ButtonEnableContext();
		context.Buttons = buttons;
		context.Visible = visible;

		Access( context.ApplyButtonVisibility14 );
	}

	void RefreshBpAndSp() {
		// Energy goes in as the current value and ActiveCount as the maximum, and the label
		// formats the same two values with BpFormatKey.
		SetBP(
			GameDataHub.Energy,
			GameDataHub.ActiveCount,
			string.Format( TextCatalog.GetText( BpFormatKey, string.Empty ), GameDataHub.Energy, GameDataHub.ActiveCount )
		);
		SetSP( GameDataHub.Vitality );

		// Stopping the old loop first keeps repeated refreshes from stacking several recovery
		// loops on this instance.
		if( recoveryCoroutine != null ) {
			StopCoroutine( recoveryCoroutine );
		}
		recoveryCoroutine = StartCoroutine( RecoverySequence() );
	}

	static void HideKeyObject( CommonUI ui ) {
		ui.m_KeyRoot.SetActive( false );
	}

	public static void ShowStone() {
		if( showStoneAction == null ) { showStoneAction = ShowStoneObject; }
		Access( showStoneAction );
	}

	static string GetMenuIconName( ContentTab tab ) {
		var state = new ButtonLabelState();
		state.LabelIndex = tab;
		// Defaults to the "other" icon name, which is returned unchanged unless SetLabelText27
		// replaces it.
		state.LabelText = IconNames[ 2 ];

		Access( state.SetLabelText27 );

		return state.LabelText;
	}

	public static void HideHome() {
		Access( ( ui ) => {
			ui.m_Home.SetActive( false );
		} );
	}

	public static void ShowTapGuard( Action callback = null ) {
		// Only a non-null callback replaces the stored one, so calling with no argument keeps the
		// earlier callback.
		if( callback != null ) {
			tapGuardCallback = callback;
		}

		Access( ( ui ) => {
			ui.m_TapGuard.SetActive( true );
		} );
	}

	static void HideGachaPointObject( CommonUI ui ) {
		ui.m_GachaPoint.SetActive( false );
	}

	public static void SetSP( int value ) {
		var context = new SpContext();
		// The SP value is stored as ActiveCount on the context and applied on the instance by
		// SetSpritesActive1.
		context.ActiveCount = value;

		Access( context.SetSpritesActive1 );
	}

	public static void HideBP() {
		Access( ( ui ) => {
			ui.m_BPRoot.SetActive( false );
		} );
	}

	public static string GetSPTimeText() {
		var capture = new SPTimeCapture();
		// Stays empty unless CaptureSPTime21 fills it during Access.
		capture.SPTimeValue = string.Empty;

		Access( capture.CaptureSPTime21 );

		return capture.SPTimeValue;
	}
}
