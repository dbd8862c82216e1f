/*
 * Plays a battle-start cut-in. The stage title and number are copied into paired text fields, and
 * the child animation is stopped. A mask then widens from zero, and the cut-in animation plays
 * until it finishes. Initialize sets the starting state that the timeline expects: zero mask
 * width, a visible mask and a hidden canvas group.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class BattleCutInStart : BattleCutInBase
{
	#region UnityEditor
	[SerializeField]
	private Text m_StageNameText;
	[SerializeField]
	private Text m_StageName_AText;

	[SerializeField]
	private Text m_StageNumText;
	[SerializeField]
	private Text m_StageNum_AText;

	[SerializeField]
	private RectTransform m_MaskRect;
	[SerializeField]
	private CanvasGroup m_MaskCanvasGroup;

	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	[SerializeField]
	private Outline m_StageNameOutline;

	[SerializeField]
	private CutInChild m_CutInChild;
	#endregion

	private string m_stageName;

	public override void Initialize(Hashtable hash , Action endCallback = null)
	{
		// The "title" and "num" keys must hold strings. A missing key leaves the text null, and a
		// non-string value throws on the cast.
		m_stageName = (string)hash["title"];
		m_StageNameText.text = m_stageName;
		m_StageName_AText.text = m_stageName;

		string num = (string)hash["num"];
		m_StageNumText.text = num;
		m_StageNum_AText.text = num;

		m_CutInChild.StopAnim();

		Initialize(endCallback);
	}

	public override void Initialize(Action endCallback = null)
	{
		base.Initialize(endCallback);

		// Only the width is reset, and the height is kept. TimeLine later widens it to 1334.
		m_MaskRect.sizeDelta = new Vector2(0f, m_MaskRect.sizeDelta.y);
		m_MaskCanvasGroup.alpha = 1f;
		m_CanvasGroup.alpha = 0f;
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	protected override IEnumerator TimeLine()
	{
		// 演出開始待ち
		yield return UtilBattle.CreateWaitForSeconds(0.3f);

		// マスクを開く
		Vector2 size = m_MaskRect.sizeDelta;
		// sizeDelta is a struct, so the local copy is changed and then written back on every step
		// of the 0.2-second tween.
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1334f, 0.2f, (x) => { size.x = x; m_MaskRect.sizeDelta = size; }));

		// カットイン表示
		m_CanvasGroup.alpha = 1f;
		m_CutInChild.PlayAnim("Play", 0f);

		// カットインアニメーション終了待ち
		while (!m_CutInChild.CheckEnd())
		{
			// Checks the child once per frame until it reports that it has ended.
			yield return null;
		}

		// 少し待つ
		yield return UtilBattle.CreateWaitForSeconds(0.3f);

		End();
	}

}
