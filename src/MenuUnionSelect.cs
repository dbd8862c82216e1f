/*
 * Runs a screen for choosing one of six armies, shown one per page in a paging grid with matching
 * tab buttons. Init wires up the tab group and starts a coroutine that loads each army's icon and
 * text images, clones the item prefab for each army, shows the first army's look and fades the
 * screen in. Flicks, arrow buttons and tab clicks all change the page and then go through
 * TabButtonActiveChange, which switches BGM, updates tab states and cross-fades the footer colour,
 * crest and text image. The select button either passes the current army ID to the tutorial or
 * fades out and loads the next menu with it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MenuUnionSelect : BaseMenu
{
	//軍団IDリスト
    private static readonly uint[] ARMY_ID = new uint[]
    {
        1,
        2,
        3,
        4,
        5,
        6
    };

    #region SerializeField
    /// <summary>
    /// ページレイアウト管理コンポーネント
    /// </summary>
    [SerializeField]
    private PagingGrid m_PageGridLayout;

    /// <summary>
    /// ボタングループ管理コンポーネント
    /// </summary>
    [SerializeField]
    private MenuButtonGroup m_ButtonGroup;

    /// <summary>
    /// ボタンに登場させる軍団の表示アイテム（プレハブ）
    /// </summary>
    [SerializeField]
    private MenuUnionSelectItem m_SelectItem;

    /// <summary>
    /// 背景フッターのグラデーションイメージコンポーネント
    /// </summary>
    [SerializeField]
    private Image m_FooterGradation;

    /// <summary>
    /// 家紋のイメージコンポーネント制御
    /// </summary>
    [SerializeField, Header("--家紋")]
    private UICrossFade m_Crest;

    /// <summary>
    /// テキスト画像のイメージコンポーネント制御
    /// </summary>
    [SerializeField, Header("--テキスト画像")]
    private UICrossFade m_TextImage;

    /// <summary>
    /// 軍団画像が入っているアトラス
    /// </summary>
    [SerializeField, Header("--アトラス")]
    private UnityUIAtlas m_Atlas;
    #endregion

    #region プライベート変数
    private ScreenId m_Next_Menu;//次のメニュー

    /// <summary>
    /// One SwitchObject per tab button, in button order, so list index i is the tab for page i.
    /// </summary>
    private List<SwitchObject> m_SwichObjList = new List<SwitchObject>();

    /// <summary>
    /// Filled by the load callbacks in InitCoro with every key handed back, icon and text image
    /// alike, so OnDestroy can release them all.
    /// </summary>
    private List<ulong> m_uKeys;//ローカルイメージキーのリスト

    /// <summary>
    /// Appended in ARMY_ID order, so index i holds the text image for page i.
    /// </summary>
    private List<Sprite> m_TextImageList = new List<Sprite>();//テキスト画像のリスト
    #endregion

    /// <summary>
    /// 背景色フェードのコルーチン
    /// </summary>
    private Coroutine m_FadeCoroutine;

    #region モノビヘイビア
    private void OnDestroy()
	{
		m_TextImageList = null;
		// Releases each image key gathered in InitCoro, then asks ResourceManager to run its
		// memory-warning handling.
		for(int i = 0; i<m_uKeys.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKeys[i]);
		}
		SingletonMonoBehaviour<ResourceManager>.Instance.DidReceiveMemoryWarning(string.Empty);
	}

	private void Update()
	{
		if (IsEnableFlick())
		{
			int shift = 0;

			// A left flick moves to the next page (+1) and a right flick to the previous one (-1);
			// any other direction leaves shift at 0.
			switch(InputManager.GetFlickDir(0))
			{
				case SwipeGestureDetector.SwipeDirection.Left:
                {
                    shift = 1;
                    SoundManager.PlaySE(4u, false);
                    break;
                }
                case SwipeGestureDetector.SwipeDirection.Right:
                {
                    shift = -1;
                    SoundManager.PlaySE(4u, false);
                    break;
                }
				default:
                {
                    break;
                }
			}

			// Runs even when shift is 0, so the tab refresh, BGM and fades below still run for an
			// unrecognised flick direction.
			m_PageGridLayout.ShiftPage(shift);
			TabButtonActiveChange(m_PageGridLayout.CurrentPage);
		}
	}
	#endregion

	/// <summary>
	/// 画面作成
	/// </summary>
	/// <param name="hash"></param>
	public override void Init(Dictionary<string,object> hash)
	{
		base.Init(hash);
		m_uKeys = new List<ulong> ();
		m_Next_Menu = ParamReader.ReadOrDefault<ScreenId>(hash, "next_menu", ScreenId.MainMenu);
        // Tab clicks call MovePage with the clicked index. ResetChildReference runs first so
        // contentsCount and GetContent see the current buttons.
        m_ButtonGroup.onClickEvent += MovePage;
        m_ButtonGroup.ResetChildReference();
        for (int i = 0; i < m_ButtonGroup.contentsCount; i++)
        {
            m_SwichObjList.Add(m_ButtonGroup.GetContent(i).GetComponent<SwitchObject>());
        }
        StartCoroutine(InitCoro());
    }

	/// <summary>
	/// 初期化処理コルーチン
	/// </summary>
    private IEnumerator InitCoro()
	{
		//ローカルからリソースを取得する
		MenuUnionSelectItem buttonItem;
		for (int i = 0; i < ARMY_ID.Length; ++i)
		{
			Sprite firstIcon = null; 

			//ローカルからアイコン画像をロード
			yield return StartCoroutine(SpriteLoader.GetLocalImageCoroutine
				(
					ARMY_ID[i],
					(key, result, sprite) =>
					{
						// The loader coroutine is awaited before firstIcon is used below, so the
						// item gets the sprite this callback stored.
						firstIcon = sprite;
						m_uKeys.Add(key);
					})
			);

			//ローカルからテキスト画像をロード
			yield return StartCoroutine(SpriteLoader.GetLocalTextImageCoroutine
				(
					ARMY_ID[i],
					(key, result, sprite) =>
					{
						m_TextImageList.Add(sprite);
						m_uKeys.Add(key);
					})
			);

			// The first army reuses the serialized item itself; later armies clone it under the
			// same parent, giving one item per ARMY_ID entry.
			buttonItem = m_SelectItem;
			//１個目以降はコピーして使う
			if(i != 0)
				buttonItem = Instantiate(m_SelectItem, m_SelectItem.transform.parent, false);

			//表示設定
			buttonItem.Init(ARMY_ID[i], firstIcon, OnClickSelectButton);
		}

		//表示アイテムの準備を待つ
		yield return new WaitUntil(() => ARMY_ID.Length > 0);

		//背景を最初の軍団の色に設定しておく
		m_FooterGradation.color = GameDataHub.RarityColors[0];
		//軍団の家紋色と画像を最初の軍団のものに設定しておく
		m_Crest.MainImage.color = GameDataHub.RarityColors[0];
		// Symbol sprites are looked up by army number, so 1 here matches ARMY_ID[0] and page 0.
		m_Crest.MainImage.sprite = GameDataHub.GetSymbolSprite(m_Atlas, 1u);
		m_TextImage.MainImage.sprite = m_TextImageList[0];

		//初期ページを設定
		TabButtonActiveChange(0);

        // The tutorial step in FadeInEnd starts only after the fade-in finishes.
        ScreenManager.FadeIn(FadeInEnd);
	}

	private void FadeInEnd()
	{
		TutorialManager.TutorialProcessRun();
	}

	/// <summary>
	/// ページをシフト
	/// </summary>
	/// <param name="shift"></param>
	public void ArrowChangePage(int shift)
	{
		//ページ切り替え中は無視
		if (m_PageGridLayout.IsMoving)
			return;

		SoundManager.PlaySE(4u, false);

		// The new page is read back from CurrentPage rather than computed from shift, so the tabs
		// follow wherever the grid actually lands.
		m_PageGridLayout.ShiftPage(shift);
        
		TabButtonActiveChange(m_PageGridLayout.CurrentPage);
	}

	/// <summary>
	/// ページを移動
	/// </summary>
	/// <param name="index"></param>
	private void MovePage(int index)
	{
		// Clicking the tab that is already shown does nothing, so no sound plays and no fade
		// restarts.
		if (m_PageGridLayout.CurrentPage == index)
			return;

		SoundManager.PlaySE(1u, false);
		m_PageGridLayout.MovePage(index);
		TabButtonActiveChange(m_PageGridLayout.CurrentPage);
	}

	/// <summary>
	/// ボタンの表示を変更させる
	/// </summary>
	/// <param name="index"></param>
	private void TabButtonActiveChange(int index)
	{
        // The BGM scene ID is offset from the page index, e.g. page 2 plays scene ID 7.
        SoundManager.PlayBGM((AppStrings.SceneId)(5 + index));

        int prevIndex = 0;

        for (int i = 0; i < m_SwichObjList.Count; i++)
		{
			if(m_SwichObjList[i].IsOn)
			{
				// The previous page is the last tab found on; if none is on it stays 0, so the
				// fades start from page 0's colour.
				prevIndex = i;
			}
			m_SwichObjList[i].IsOn = i == index;
		}

		UnionDispChange(prevIndex, index);
	}

	/// <summary>
	/// フリック入力が有効か
	/// </summary>
	/// <returns></returns>
	private bool IsEnableFlick()
	{
        // Flicks count only when an InputManager exists, no touch guard or popup is up, and the
        // grid isn't already moving.
        return SingletonMonoBehaviour<InputManager>.HasInstance && InputManager.IsFlick(0) && !ScreenManager.TouchGuardEnabled && PopupManager.OpenPopupCount == 0 && !m_PageGridLayout.IsMoving;
	}

    /// <summary>
    /// 軍団選択へ進む
    /// </summary>
    public void OnClickSelectButton()
	{
		SoundManager.PlaySE(2u, false);

		//チュートリアルのフラグがたっているなら選択チェックを飛ばす
		if (TutorialManager.IsTutorialIncomplete)
		{
			// During the tutorial the army ID of the current page goes straight to the tutorial
			// and the next screen isn't loaded here.
			TutorialManager.TutorialProcessRun(ARMY_ID[m_PageGridLayout.CurrentPage]);
        }
        else
        {
			ConfimationPopUp();
        }
    }

	//軍団選択の確認
    private void ConfimationPopUp()
    {
		// Goes straight to Next; no popup is shown.
		Next();
    }

	//軍団選択に進む
	private void Next()
	{
		Dictionary<string, object> hash = new Dictionary<string, object>();
		// The ID sent is ARMY_ID of the current page, e.g. page 2 sends 3.
		hash.Add("select_union_id", ARMY_ID[m_PageGridLayout.CurrentPage]);

        // The next menu loads only after the fade-out completes.
        ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(m_Next_Menu, hash, true); });      
	}

	/// <summary>
	/// 指定した軍団番号に対応する家紋カラーを返す
	/// </summary>
	/// <param name="rollNum">軍団番号</param>
	private Color GetFamilyCrestColor(int rollNum)
	{
		// Takes a page index like UnionDispChange does, not an army ID.
		return GameDataHub.RarityColors[rollNum];
	}

    /// <summary>
    /// スワイプによる軍団選択画面の画像入れ替え演出
    /// </summary>
    /// <param name="now">遷移元軍団の番号</param>
    /// <param name="next">遷移後軍団の番号</param>
    private void UnionDispChange(int now, int next)
    {
        //前回のフェードコルーチンがあれば終了させる
        if (m_FadeCoroutine != null)
        {
            // Stops the running colour fade so two fades don't both write the footer colour after
            // a quick page change.
            StopCoroutine(m_FadeCoroutine);
        }
            
        Color beforeColor = GameDataHub.RarityColors[now];
        Color nextColor = GameDataHub.RarityColors[next];
        // Pages are 0-based and army numbers 1-based, so page 2 shows symbol 3.
        Sprite nextIcon = GameDataHub.GetSymbolSprite(m_Atlas, (uint)(next + 1));

        //背景色のフェードを開始
        m_FadeCoroutine = StartCoroutine(TweenHelper.ColorFade(m_PageGridLayout.m_CenteringTime, t => m_FooterGradation.color = Color.Lerp(beforeColor, nextColor, t), null));

        //家紋のクロスフェードを開始
        m_Crest.CrossFade(nextIcon, m_PageGridLayout.m_CenteringTime, nextColor, 
            null
            );

        // Skips the text cross-fade when that page's text image hasn't been loaded yet, e.g. after
        // a flick before InitCoro finishes.
        if (m_TextImageList.Count > next)
        {
            m_TextImage.CrossFade(m_TextImageList[next], m_PageGridLayout.m_CenteringTime, Color.white ,null);
        }
    }

    private enum HelpKind
    {
        Tutorial = 0,
        Support = 1,
    }
}
