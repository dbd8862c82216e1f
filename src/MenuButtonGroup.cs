/*
 * Collects the MenuButtonContents under this object, sorts them by button number and passes each
 * button's click number on through onClickEvent. The array is built on first access or in Start.
 * Buttons added later only get this callback when ResetChildReference runs again. The two
 * context-menu methods rewrite button numbers from the editor.
 */
using UnityEngine;
using System;

/// <summary>
/// ボタン群をまとめて取得するクラス
/// </summary>
public class MenuButtonGroup : MonoBehaviour
{
	private MenuButtonContents[] m_Contents;

	[Header("--非アクティブオブジェクトも含めるか")]
	[SerializeField] private bool m_IncludeInactive = true;

	private MenuButtonContents[] contents
	{
		get
		{
			if (m_Contents == null)
				ResetChildReference();

			return m_Contents;
		}

		set { m_Contents = value; }
	}

    public event Action<int> onClickEvent;

    /// <summary>
    /// ボタンの数を取得
    /// </summary>
    public int contentsCount { get { return contents.Length; } }

    // Use this for initialization
    void Start()
	{
		if (m_Contents == null)
			ResetChildReference();
	}

    private void OnClick(int num)
    {
        (onClickEvent ?? (_ => { }))(num);
    }

	//ボタン番号でボタンを取得
	public MenuButtonContents GetContent(int index)
	{
		return contents[index];
	}

	/// <summary>
	/// 子オブジェクトへの参照を更新する
	/// </summary>
	public void ResetChildReference()
	{
		//ボタンを番号順でソートして配列に格納
		contents = GetComponentsInChildren<MenuButtonContents>(m_IncludeInactive);
		// Sorts ascending by buttonNum, so GetContent takes a rank and not a button number:
		// numbers 0, 2 and 5 sit at indexes 0, 1 and 2.
		Array.Sort(contents, (a, b) => a.buttonNum - b.buttonNum);

        // ボタンにイベントをセットする
        for (int i = 0; i < contents.Length; ++i)
        {
            contents[i].Init(OnClick);
        }
	}

	/// <summary>
	/// ボタン番号を現在の配列順で自動で登録する
	/// </summary>
	[ContextMenu("AutoSetContentsNum")]
	public void AutoSetContentsNum()
	{
		// Numbers follow hierarchy order, and no click callbacks are set here.
		contents = GetComponentsInChildren<MenuButtonContents>(m_IncludeInactive);

		for (int i = 0; i < contents.Length; i++)
		{
			contents[i].buttonNum = i;
		}
	}

	/// <summary>
	/// 子にコンポーネントをつけて参照が通ってないボタンに通す、また参照が通っているボタンにボタン番号を順に登録する
	/// </summary>
	[ContextMenu("AutoSetChiltComponent")]
	public void AutoSetContentsComponent()
    {
		contents = new MenuButtonContents[this.transform.childCount];

		for (int i = 0; i < this.transform.childCount; i++)
		{
			if (!m_IncludeInactive && !transform.GetChild(i).gameObject.activeInHierarchy)
				continue;

			MenuButtonContents content = this.transform.GetChild(i).GetComponent<MenuButtonContents>();

			//参照がないボタンには参照をつける
			if (!content)
				content = this.transform.GetChild(i).gameObject.AddComponent<MenuButtonContents>();

			//ボタン番号を情報を入れ直す
			content.buttonNum = i;
			// A skipped inactive child leaves a null slot, so each index stays equal to the
			// child's position and to the number it was given.
			contents[i] = content;
		}

	}
}
