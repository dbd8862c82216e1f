/*
 * Coroutine that fills the profile page from a user record: it shows the friend panel or the
 * own-user panel by CurrentOwnerKind, sets the shared total power label, then waits for the deck
 * cards and the stand sprite to load before refreshing the name controls. On every path it ends by
 * scheduling a delayed fade-in that turns the touch guard off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class ProfilePageMenu : BaseMenu
{
	IEnumerator LoadSimpleUser(object data)
	{
		if(data != null)
		{
			GameDataRecord2 tester = new GameDataRecord2(data);
			if(tester != null)
			{
				// A new list is made on each load, and the sprite callback below adds the loaded
				// card id to it.
				this.PendingRequestIds = new List<ulong>();
				
				if(this.CurrentOwnerKind == MenuCategory.Friend)
				{
					this.TargetUserName = tester.UserName;
					m_FriendProfileUI.m_UserNameLbl.text = tester.GetUserName();
					
					this.ShowFriendTypeIcon(tester.GetFriendType());
					m_FriendProfileUI.m_UserLevelLbl.text = tester.GetUserLevel4().ToString();
					m_FriendProfileUI.m_LastLoginLbl.text = tester.GetLastLogin2();
					this.ApplyFriendButtons(tester.GetFriendType5());
					
					m_FriendProfileObj.SetActive(true);
					m_UserProfileObj.SetActive(false);
				}
				else
				{
					m_UserProfileUI.m_UserLevelLbl.text = tester.UserLevel.ToString();
					m_UserProfileUI.m_LastLoginLbl.text = tester.GetLastLogin2();
					
					if(!string.IsNullOrEmpty(tester.GetBirthday6()))
					{
						m_UserProfileUI.m_UserBirthDayLbl.text = GameDataHub.SplitIdPair(tester.GetBirthday5());
					}
					m_UserProfileUI.m_UserNameInput.text = tester.GetUserName2();
					m_UserProfileUI.m_UserNickNameInput.text = tester.GetNickname5();
					
					m_FriendProfileObj.SetActive(false);
					m_UserProfileObj.SetActive(true);
				}
				m_TotalPowerLbl.text = tester.GetDeck4().GetTotalPower().ToString("#,0");
				
				// The deck card routine finishes before the stand sprite starts loading.
				yield return this.CreateCardRoutine(tester.Deck.GetCardIds(), tester.GetUserId4());
				
				var cardData = MasterDataTable<CardData>.GetRecord(tester.GetCardId8().ToString());
				if(cardData != null)
				{
					yield return StartCoroutine(SpriteLoader.LoadCardStandSprite(tester.GetCardId(), (cardId, handle, sprite) => {
						this.PendingRequestIds.Add(cardId);
						SpriteExtensions.SetSprite(m_CardStandTexture, sprite, false);
					}));
					
					// A card rarity of 8 gets the hidden position; every other rarity gets the
					// shown one.
					m_CardStandTexture.transform.localPosition = cardData.CardRare == 8 ?
						ProfilePageMenu.HiddenPanelPosition : ProfilePageMenu.ShownPanelPosition;
				}
				this.RefreshUserNameButton ();
				this.OnUserNickNameValueCheck();
			}
		}
		
		// This also runs when data is null, so the touch guard is always released.
		ScreenManager.StartFadeInDelayed(delegate{
			ScreenManager.TouchGuardEnabled = false;
		});
	}
}
