/*
 * Fills a post-battle panel about the helper player: their name, card name, card level and total
 * power, a fixed set of labels from text keys, and a relation badge when the helper has a nonzero
 * relation type. It also loads the helper card's sprite into a thumbnail. Yes sends a follow
 * request and advances only in that request's callback, while No and a tap advance at once. GoNext
 * releases every sprite resource key recorded by the load callback, then invokes the next-step
 * callback held by the base class.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class BattleResultFriend : BattleResultBase
{
	/// <summary>
	/// Initialize fills m_Texts by position from this array, so m_Texts needs at least this many
	/// entries, in this order.
	/// </summary>
	private static readonly string[] TXT_KEYS = new string[] { "result_followrequest_title", "result_followrequest_msg", "status_lvl2", "status_total_power", "common_yes", "common_no" }; 
	
	private const string TXT_KEY_CAMMAFORMAT = "result_reward_cammaformat";
	
	[SerializeField]
	private Text m_FriendNameText;
	[SerializeField]
	private Text m_CardNameText;
	[SerializeField]
	private Text m_CardLvText;
	[SerializeField]
	private Text m_TotalPower;
	[SerializeField]
	private Transform m_CardThumParent;
	[SerializeField]
	private BattleCardThum m_CardThumPref;
	[SerializeField]
	private Image m_FriendRankImg;
	[SerializeField]
	private UnityUIAtlas m_Atlas;
	[SerializeField]
	private Text[] m_Texts;

	private CardData mstCard;
	private BattleCardThum m_CardThum;
	private List<ulong> resourceKeyList;
	
	private UserCardModel m_HelperInfo;
	
	public override void Initialize(EventDataResponse battleResult, System.Action nextTapCallback, BattleResultManager btlResultMgr)
	{
		base.Initialize(battleResult, nextTapCallback, btlResultMgr);
		this.m_HelperInfo = battleResult.HelpUserData;
		
		// The master card record is looked up by the helper's card id as a string, and later steps
		// read its name and id.
		mstCard = MasterDataTable<CardData>.GetRecord( this.m_HelperInfo.MstCardId.ToString() );
		resourceKeyList = new List<ulong>();
		
		this.m_FriendNameText.text = this.m_HelperInfo.UserName;
		this.m_CardNameText.text = this.mstCard.CardName;
		this.m_CardLvText.text = this.m_HelperInfo.CardLevel.ToString();  
		// The catalog text is used as the format string, with total power passed as argument {0}.
		this.m_TotalPower.text = string.Format( TextCatalog.GetText( TXT_KEY_CAMMAFORMAT, string.Empty ), this.m_HelperInfo.TotalPower );
		
		int textCnt = TXT_KEYS.Length;
		
		for( int i = 0; i < textCnt; i ++ )
		{
			this.m_Texts[i].text = TextCatalog.GetText( TXT_KEYS[i], string.Empty );  
		}
		
		// FriendType 0 hides the badge. Any other value is cast to FollowState to pick a sprite
		// name, and an empty name leaves the current sprite in place.
		if( this.m_HelperInfo.FriendType != 0 )
		{
			this.m_FriendRankImg.gameObject.SetActive( true );
			string spName = TextKeyResolver.GetRelationDisplayKey( (AppStrings.FollowState)this.m_HelperInfo.FriendType );
			
			if( string.IsNullOrEmpty( spName ) == false )
			{
				this.m_FriendRankImg.sprite = this.m_Atlas.GetSprite( spName );
			}
		}
		else
		{
			this.m_FriendRankImg.gameObject.SetActive( false );
		}
		
		// The thumbnail is created only once and is reused if Initialize runs again.
		if( this.m_CardThum == null )
		{
			this.m_CardThum = (UnityEngine.Object.Instantiate( this.m_CardThumPref ) as BattleCardThum);
			GameHelper.AttachAndReset(this.m_CardThumParent, this.m_CardThum.gameObject.transform );
		}
		
		// The coroutine runs on the BattleManager instance rather than on this component. Each
		// loaded key is recorded so GoNext can release it.
		SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine( SpriteLoader.LoadCardSprite( this.mstCard.CardId, delegate ( ulong key, AssetHandle resObj, Sprite spr )
		{
			this.resourceKeyList.Add( key );
			
			this.m_CardThum.Init( spr, false, GameDataHub.GetCardCost( this.mstCard.CardId), 
				this.mstCard.CardId, this.m_HelperInfo.UserId, 0, null, 1, 0, null ); 
		} ));
		
	}
	
	public override void UpdateResult()
	{
		base.UpdateResult();
	}
	
	protected override void OnTapAction()
	{
		// The back-key handler is popped and back input is locked before advancing, so the back
		// key cannot act during the transition.
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock( true );
		GoNext();
	}
	
	public void OnYes()
	{
		// The screen stays up until the follow response arrives, because GoNext runs only inside
		// this callback.
		GameDataHub.RequestFollow( this.m_HelperInfo.UserId, this.m_HelperInfo.UserName, 1, delegate( FriendStatus data )
		{
			GoNext();	
		});
	}
	
	public void OnNo()
	{
		GoNext();
	}
	
	public void GoNext()
	{        
		// Only keys whose load callback has already fired are in the list at this point.
		int cnt = this.resourceKeyList.Count;
		
		for( int i = 0; i < cnt; i ++  )
		{
			SpriteLoader.ReleaseResource2( resourceKeyList[i] );
		}
		
		this.m_NextTapCallback.Invoke();
	}
}
