using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleCutInRaidAppear : BattleCutInBase
{
	[SerializeField]
	protected GameObject m_CutInRaidApperPref;

	CutInChild m_CutInChild;

	/// <summary>
	/// Invoked at most once from TimeLine, when the whiteout delay has run out.
	/// </summary>
	System.Action m_WhiteoutStartCallback;

	//アニメーション制御用
	Animator m_Animator;


	public override void FirstInitialize()
	{
		base.FirstInitialize();
	}

	public override void Initialize( System.Collections.Hashtable hash , System.Action endCallback = null )
	{
		base.Initialize( hash , endCallback );

		//カットインのプレハブ複製
		GameObject go = (GameObject)GameObject.Instantiate( m_CutInRaidApperPref );
		m_Animator = go.GetComponent<Animator>();
		UtilBattle.AttachObject( m_Animator.gameObject , transform );//親設定
		m_CutInChild = m_Animator.gameObject.GetComponent<CutInChild>();
		// Stays hidden until TimeLine activates it, so the cut-in does not appear and its
		// animation does not play before the timeline runs.
		m_Animator.gameObject.SetActive( false );

		m_WhiteoutStartCallback = (System.Action)hash["WhiteoutStCb"];

		//強敵のキャラ絵を入れ替える処理
		if( hash.ContainsKey( "raid_spr" ) )
		{
			SpriteExtensions.SetSprite( m_CutInChild.CharaImg , (Sprite)hash[ "raid_spr" ] , true );
			RectTransform rct = m_CutInChild.CharaImg.gameObject.GetComponent<RectTransform>();
			// The replacement character image is pinned to this anchored position, whatever the
			// prefab's layout had.
			rct.anchoredPosition = new Vector3( 0.0f , -450.0f , 0.0f );//固定

		}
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
		SoundManager.PlayJingle( 5u );			//ジングル 再生
		SoundManager.PlaySE( 1021u , false ); //SE

		m_Animator.gameObject.SetActive( true );

		// Counted down by GameTime.DeltaTime each frame. If the animation ends before this reaches
		// zero, the loop exits and the whiteout callback never fires.
		float time = 1.9666667f;//ホワイトアウト開始までのタイム
		bool start_cb = false;
		bool end_flg = false;
		do
		{
			// The end check runs before the countdown, so the callback can still fire on the same
			// frame the animation is found finished.
			end_flg = AnimCheckEnd();
			time -= GameTime.DeltaTime;

			//ホワイトアウト開始
			if( !start_cb && time < 0.0f )
			{
				start_cb = true;
				m_WhiteoutStartCallback();
			}

			yield return null;
		}
		while( !end_flg );

		m_Animator.gameObject.SetActive( false );
		End();
	}

	//アニメーション終了確認
	private bool AnimCheckEnd()
	{
		// Only layer 0 is checked; a value of 1.0 or more means its current state has played
		// through once.
		if( m_Animator.GetCurrentAnimatorStateInfo( 0 ).normalizedTime >= 1.0f )
		{
			return true;
		}
		return false;
	}
}
