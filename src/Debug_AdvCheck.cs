/*
 * Lists the ".txt" files in the cache's "scenario" folder as dropdown options and widens the
 * dropdown to fit the longest name. The button fades the screen out, and the fade callback opens
 * the story scene on the selected name. The same parameters go into StoryScene.Hash and the scene
 * load.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class Debug_AdvCheck : MonoBehaviour
{
	[SerializeField] private Dropdown m_DropDown;       // ドロップダウン本体

	[SerializeField] private Button m_Button;


	// Use this for initialization
	void Start ()
	{
		//一覧の取得
		ArrayList fileNameList = new ArrayList();

		string DirPath = GameHelper.GetCachePath() + "scenario";

		string[] files = Directory.GetFiles(DirPath);

		for (int n = 0, max = files.Length; n < max; n++)
		{
			// The comparison is exact and case-sensitive, so ".TXT" files are skipped.
			if(Path.GetExtension(files[n]) == ".txt")
			{
				fileNameList.Add(files[n]);
			}
		}

		int maxLength = 0;

		m_DropDown.ClearOptions();

		//一覧の登録
		for(int i=0, max = fileNameList.Count;i < max;i++)
		{
			string defaultName = Path.GetFileNameWithoutExtension(fileNameList[i].ToString());

			//セット用変数
			Dropdown.OptionData _data = new Dropdown.OptionData(defaultName);
			//ドロップダウンに登録
			m_DropDown.options.Add(_data);

			//最大文字数の登録
			if (maxLength < defaultName.Length)
			{
				maxLength = defaultName.Length;
			}
		}


		//テキストサイズの計算
		RectTransform tmp = m_DropDown.GetComponent<RectTransform>();

		// The integer product is halved as a float; a longest name of 10 characters gives
		// 10*20/0.5 = 400.
		float x = maxLength*20/0.5f;

		tmp.sizeDelta = new Vector2(x, tmp.sizeDelta.y);


		//初期化
		m_DropDown.RefreshShownValue();
		
		//ボタンイベント
		m_Button.onClick.AddListener(OnClick);
	}
	

	private void OnClick() 
	{
		ScreenManager.FadeOut(_Next);    
	}

	private void _Next()
	{
		var hashtable = new Dictionary<string, object>();
		// The caption holds the selected option, which is the file name without its extension.
		hashtable.Add("story_name", m_DropDown.captionText.text);
		hashtable.Add("type", StoryScene.StoryCategory.DEBUG);
		hashtable.Add("back_menu", ScreenId.Boot);

		StoryScene.Hash = hashtable;

		UnitySceneManager.LoadScene(SceneName.Story, hashtable, false);
	}



}
