/*
 * Drives the story menu screen. Init runs the base setup, then a coroutine shows the title, button
 * layout and home UI, fades in, and starts the tutorial on the first button when the tutorial is
 * incomplete. The button group reports clicks as an index, which OnSelectStoryMenu maps to a menu
 * kind. Each choice plays a sound effect, then fades out and loads its screen in the fade
 * callback. Back loads the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//-----------------------------------------------------------------
/*
 * @brief ストーリメニュー
 */
//-----------------------------------------------------------------
public class StoryMenuSelect : BaseMenu
{
	[HeaderAttribute("--ストーリーメニューボタングループ")]
	[SerializeField] MenuButtonGroup m_StoryMenuGroup;
	
	/// <summary>
	/// Values are the button indices the group reports, so their order must match the buttons.
	/// </summary>
	private enum StoryMenuKind : int
	{
		Main = 0,
		Card = 1,
		Event = 2,
		Still = 3,
	}
	
//-- Other Method ------------------------------
	private void Start()
	{
		// Clicks reach OnSelectStoryMenu only after this subscription in Start.
		m_StoryMenuGroup.onClickEvent += OnSelectStoryMenu;
	}
	
	private IEnumerator InitCoroutine( Dictionary <string,object> hash )
	{
		// タイトル表示
		CommonUI.ShowTitle( CommonUI.ContentTab.Story, TextCatalog.GetText( TextCategory.Menu, "story_menu_select_title", string.Empty ));
		
		// ボタンレイアウト
		CommonUI.SetButtonLayout( CommonUI.ButtonLayout.LayoutC );
		
		// 共通UI表示
		CommonUI.ShowHome();
		
		ScreenManager.TouchGuardEnabled = true;
		
		// フェードイン
		yield return ScreenManager.FadeIn( (System.Action)null );
		
		// チュートリアル用
		if( TutorialManager.IsTutorialIncomplete )
		{
			// The tutorial gets the GameObject of button 0, which maps to Main.
			TutorialManager.TutorialProcessRun( new object[]{ m_StoryMenuGroup.GetContent( 0 ).gameObject } );
		}
	}
	
	private void OnSelectStoryMenu( int index )
	{
		// The cast does not check range, so an index such as 4 or -1 falls through to default and
		// only logs an error.
		StoryMenuKind	selectionConstant = (StoryMenuKind) index;
		switch( selectionConstant )
		{
			case StoryMenuKind.Main:
				OnClickMainStory();
				break;
			case StoryMenuKind.Card:
				OnClickCardStory();
				break;
			case StoryMenuKind.Event:
				OnClickEventStory();
				break;
			case StoryMenuKind.Still:
				OnClickStill();
				break;
			default:
				Debug.LogError( "not applicable" );
				break;
		}
	}
	
	/**	ストーリー */
	private void OnClickMainStory()
	{
		SoundManager.PlaySE(2);
		
		ScreenManager.FadeOut( () =>
			{
				UnitySceneManager.LoadMenu( ScreenId.ArmySelect );
			} );
	}
	
	/**	カードストーリー */
	private void OnClickCardStory()
	{
		SoundManager.PlaySE(2);
		
		
		// 次ページへパラメータ追加
		Dictionary <string,object> param = new Dictionary<string,object>();
		param.Add( "type", CardSelectBase.CardSelectKind.CardStory );
		// Passes this screen's own id under the key back, next to the card-story kind under type.
		param.Add( "back", ScreenId.StoryMenuSelect );
		
		// フェードアウト
		ScreenManager.FadeOut( () =>
			{
				UnitySceneManager.LoadMenu( ScreenId.CardSelectBase, param );
			} );
	}
	
	/**	イベントストーリー */
	private void OnClickEventStory()
	{
		SoundManager.PlaySE(2);
		
		// フェードアウト
		ScreenManager.FadeOut( () =>
			{
				UnitySceneManager.LoadMenu( ScreenId.MenuEventSelect );
			} );
	}
	
	/**	スチルストーリー */
	private void OnClickStill()
	{
		SoundManager.PlaySE(2);
		
		
		// フェードアウト
		ScreenManager.FadeOut( () =>
			{
				UnitySceneManager.LoadMenu( ScreenId.MenuStillStory );
			} );
	}
	
	protected override void OnBack()
	{
		base.OnBack ();
		
		// フェードアウト
		ScreenManager.FadeOut( () =>
			{
				// The main menu loads only after the fade-out finishes, with null parameters and
				// the flag true.
				UnitySceneManager.LoadMenu( ScreenId.MainMenu, null, true );
			} );
	}
	
	public override void Init (Dictionary <string,object> hash)
	{
		base.Init ( hash );
		// Base Init finishes first; the coroutine then spans frames because it yields on the
		// fade-in.
		StartCoroutine( InitCoroutine( hash ));
	}
}
