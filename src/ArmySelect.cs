/*
 * Shows the army selection menu, with one button per army. Init sets the title, button layout and
 * home button, asks StoryListRequester for the story list and starts the menu BGM. When the list
 * arrives, OnSuccessStoryList fills each army's chapter and progress texts from
 * GameDataHub.UserSession.DataRefs, fades in and hands a button to the tutorial if it is
 * unfinished. Clicking an army, going back or opening the friendship screen each fades out first
 * and then loads the next menu.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ArmySelect : BaseMenu
{
	[SerializeField, Header("--軍選択グループ")]
	private MenuButtonGroup m_ArmyGroup;

	[SerializeField, Header("--章数テキスト")]
	private Text[] m_ChapterNums;

	[SerializeField, Header("--進捗テキスト")]
	private Text[] m_ProgressNums;

	[SerializeField, Header("--アトラス")]
	UnityUIAtlas m_Atlas;


	void Start()
    {
		// The group passes the clicked button's index, which OnClickArmy uses as a position in
		// DataRefs.
		m_ArmyGroup.onClickEvent += OnClickArmy;
    }

	void OnDestroy ()
	{
		StoryListRequester.DeleteCache ();
	}

	/// <summary>
	/// ボタンタッチ
	/// </summary>
	void OnClickArmy( int num )
	{
		//タッチSE
		SoundManager.PlaySE(2u, false);

		ScreenManager.TouchGuardEnabled = true;

		Dictionary<string, object> hash = new Dictionary<string, object> ();
		// num must be a valid index into DataRefs, so buttons and data entries are expected to
		// share the same order.
		hash.Add ("select_army_id", GameDataHub.UserSession.DataRefs[num].MenuStoryId);

		// The next menu loads only once the fade-out has finished.
		ScreenManager.FadeOut( delegate{
			UnitySceneManager.LoadMenu( ScreenId.MainStorySelect, hash, false );
		});
	}

	//menu backopen時
	protected override void OnBack()
	{
		base.OnBack ();

		ScreenManager.FadeOut( delegate{
			UnitySceneManager.LoadMenu( ScreenId.StoryMenuSelect, null, true );
		});
	}

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

		CommonUI.ShowTitle( CommonUI.ContentTab.Story, TextCatalog.GetText(TextCategory.Menu, "mainstory_menu_title", string.Empty) );
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutC);
		CommonUI.ShowHome();

		//通信
		StoryListRequester.GetCacheOrRunAPI(0, OnSuccessStoryList, null );

		//BGM 再生
		SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
    }

	void OnSuccessStoryList()
	{
		var masterDatas = GameDataHub.UserSession.DataRefs;
		// Stopping at the shorter of the two lengths means extra armies get no labels, and extra
		// labels keep their text.
		for (int i = 0; i < masterDatas.Count && i < m_ProgressNums.Length; i++) 
		{
			var stages = masterDatas [i].Chapters;
			//最大stage数
			int max = (int)stages.Max (c => c.ChapterId);
			m_ChapterNums [i].text = max.ToString ();

			//クリア数計算
			int progress = stages.Count((c) => {
				return c.Stories.All((s) => {
					bool w = true;
					return s.IsRead == w;
				});
			});

			//クリア数制限
			progress = Mathf.Clamp (progress, 0, max);
			m_ProgressNums [i].text = progress.ToString ();
		}

		//フェードイン
		ScreenManager.FadeIn( ()=>{
			//チュートリアル処理
			if (TutorialManager.IsTutorialIncomplete) {
				// Sequence index 0 picks button 0, and any higher index picks the button before
				// it: index 3 picks button 2.
				int ind = SingletonMonoBehaviour<TutorialManager>.Instance.SequenceIndex <= 0u ? 0 : (int)SingletonMonoBehaviour<TutorialManager>.Instance.SequenceIndex - 1;
				Transform root = m_ArmyGroup.GetContent(ind).transform;
				TutorialManager.TutorialProcessRun( new System.Object[]{ root.parent.gameObject } );
			}
		}  );

		//チュートリアル処理
		if (TutorialManager.IsTutorialIncomplete) {
			// This runs right away and does not wait for the fade-in to finish.
			SingletonMonoBehaviour<TutorialManager>.Instance.UpdateHeaderAPI();
		}
	}

    public void OnClickFriendShip()
    {
        //タッチSE
        SoundManager.PlaySE(2u, false);

        Dictionary<string, object> hash = new Dictionary<string, object>();
        // Puts this screen's id under "back" in the hash given to the correlation menu.
        hash.Add("back", ScreenId.ArmySelect);
        ScreenManager.FadeOut(delegate
        {
            UnitySceneManager.LoadMenu(ScreenId.MenuStoryCorrelation, hash, true);
        });
    }

}
