/*
 * Plays the battle win cut-in. FirstInitialize creates the win child once, so it must run before
 * Show or TimeLine touch m_CutInChild. Initialize reads the character, form, face and optional
 * voice ID from a hashtable, and Show hides the background and draws the portrait. TimeLine plays
 * voice and sound, waits, covers the screen with the overlay, swaps to the result background,
 * uncovers it and calls the end callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BattleCutInAllWin : BattleCutInBase {
	[SerializeField]
	private CanvasGroup m_BGGroup;

	[SerializeField]
	private CanvasGroup m_WhileOitGroup;

	[SerializeField]
	private Transform m_CharaParent;

	[SerializeField]
	protected GameObject m_CutInWinPref;

	private CutInChild m_CutInChild;

	private StoryChara m_Chara;
	private int m_Form;
	private int m_Face;
	private uint m_CharaID;

	override public void FirstInitialize() {
		base.FirstInitialize();

		m_CutInChild = GameObject.Instantiate(m_CutInWinPref).GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, this.transform);
		m_CutInChild.transform.localPosition = new Vector3(302.5f, 0, 0);
	}

	// キャラクタIDによるキャラクタ用のデータを初期化
	override public void Initialize(Hashtable hash, System.Action endCallback = null) {
		m_Chara = (StoryChara)hash["chara"];
		// Unboxing requires these keys to hold boxed ints, or the cast throws; "charaID" must
		// likewise hold a boxed uint.
		m_Form = (int)hash["chara_form"];
		m_Face = (int)hash["chara_face"];
		m_CharaID = 0;

		if(hash.ContainsKey("charaID")){
			m_CharaID = (uint)hash["charaID"];
		}

		if(m_Chara != null) {
			// The local position is saved and reapplied so the character keeps its offset under
			// the new parent.
			Vector3 tmpPos = m_Chara.transform.localPosition;
			UtilBattle.AttachStoryCharaObject(m_Chara.gameObject, m_CharaParent);
			m_Chara.transform.localPosition = tmpPos;
		}

		base.Initialize(endCallback);
	}

	override public void  Show() {
		m_BGGroup.gameObject.SetActive(false);
		m_CutInChild.hide();

		// 初期表示時の表示設定はここに
		base.Show();

		if(m_Chara != null) {
			// 立ち絵を作成する
			m_Chara.Show(m_Face, Vector3.zero, m_Form, false);		// これで初期設定できている

		}
	}

	override public void  Hide() {
		base.Hide();
	}

	override public void Skip() {
		base.Skip();

		// After a skip the cut-in stays active with the result background shown.
		this.gameObject.SetActive(true);
		m_BGGroup.gameObject.SetActive(true);
	}

	override protected IEnumerator TimeLine() {
		GameTime.TimeScale = 1.0f;
		UtilBattle.PlayVoice(BattleConfig.BattleEventType.Win, m_CharaID);

		m_CutInChild.disp(false);
		SoundManager.PlaySE(22u, false);
		yield return UtilBattle.CreateWaitForSeconds(3.0f);

		// シーケンス終了後の待ち時間
		if(BattleManager.Instance.IsNullResultData()) {
			// 結果がないとき
			yield return null;
		}

		// The overlay becomes opaque before the background appears and the character is hidden, so
		// the swap happens under it.
		yield return StartCoroutine(UtilBattle.ChangeValue(0, 1.0f, 0.3f, ChangeWhileOutAlpha));

		// キャラクタの終了動作以外の終了処理

		m_BGGroup.gameObject.SetActive(true);
		if(m_Chara != null) m_Chara.gameObject.SetActive(false);
		yield return StartCoroutine(UtilBattle.ChangeValue(1.0f, 0.0f, 0.5f, ChangeWhileOutAlpha));

		if(m_endCallback != null) m_endCallback();
		yield break;
	}

	void ChangeWhileOutAlpha(float alpha) {
		m_WhileOitGroup.alpha = alpha;
	}

	// リザルトBGを表示する
	public void ResultBGShow(){
		m_BGGroup.gameObject.SetActive(true);
		m_CutInChild.SetActive(false);
	}
}
