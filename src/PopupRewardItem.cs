/*
 * Shows a reward-item popup. Open blocks touch input and starts an asynchronous sprite load. The
 * load's callback fills the text and reward view, stores the sprite's serial ID and then opens the
 * window. WaitClose waits through both the loading and the display, and OnDestroy releases the
 * sprite by that ID.
 */
using UnityEngine;
using UnityEngine.UI;

/// アイテム獲得演出ウィンドウ.
public class PopupRewardItem : PopupBase
{
	// アイテム
	[Header("--報酬オブジェクト")]
	[SerializeField]
	private RewardItem	m_Reward;
	// アイテム名テキスト
	[Header("--本文")]
	[SerializeField]
	private Text		m_Text;

	// シリアルID
	private ulong mItemSerialID = 0;

	// 読み込み中
	private bool mIsChangeLineup = false;

	/// 開いている最中.
	public override CustomYieldInstruction WaitClose () 
	{
		return new WaitWhile (() => {
			// The loading flag keeps callers waiting even before the window becomes visible.
			return IsVisible || mIsChangeLineup == true; 
		});
	}

	/// <summary> 開く </summary>
	public void Open( string question, string format, RewardPresentData rewardItem )
	{
		mIsChangeLineup = true;

		AppStrings.ItemCategory itemKind = (AppStrings.ItemCategory)rewardItem.RewardType;

		ScreenManager.TouchGuardEnabled = true;
		// アイテム生成
		GameDataHub.LoadResourceSprite( itemKind, rewardItem.RewardValue, ( name, serialID, sprite ) =>
		{
			ScreenManager.TouchGuardEnabled = false;
			
			// テキスト設定
			m_Text.text = string.Format( format, name, rewardItem.RewardCount );
			
			// アイテム設定
			m_Reward.Init( sprite, rewardItem.RewardCount, itemKind, rewardItem.RewardValue );
			mItemSerialID = serialID;
			mIsChangeLineup = false;
			
			// ウィンドウを開く
			Open( question, Close );
		});
	}

	// 破棄.
	protected override void OnDestroy()
	{
		base.OnDestroy();
		SpriteLoader.ReleaseResource2( mItemSerialID );
	}

}
