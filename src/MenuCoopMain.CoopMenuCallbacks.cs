/*
 * Supplies the callbacks a coop menu iterator hands out to put sprites and reward details onto the
 * outer MenuCoopMain. CallbackScope's sprite setters place a sprite on the menu's background
 * image, resizing it to the sprite, or on its banner image. Its invoke methods fire the OnComplete
 * action they share. RewardCallbacks' label methods read the menu's SecondaryBinding, initialize
 * the reward item, and write the reward name and a number into m_PersonRewardNameText. Each label
 * method also attaches a static screen-transition handler when PresentType matches the one value
 * it checks. Every sprite setter and label method ends by adding its key to the menu's m_uKey
 * collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCoopMain : BaseMenu
{
	private sealed partial class CoopMenuIterator
	{
		private sealed partial class CallbackScope
		{
			/// <summary>
			/// Gives access to the MenuCoopMain through Owner.owner. It must be set before any
			/// setter runs, since each setter dereferences Owner.owner without a check.
			/// </summary>
			internal CoopMenuIterator Owner;

			/// <summary>
			/// Shared by all InvokeCallback methods. It may stay null, and then those methods do
			/// nothing.
			/// </summary>
			internal Action OnComplete;

			/// <summary>
			/// The sprite is assigned before SetNativeSize because Unity's Image.SetNativeSize
			/// sizes the image from its current sprite. In the reverse order the image would keep
			/// the previous sprite's size. SetBackgroundSprite02 to 12 repeat these same three
			/// steps.
			/// </summary>
			internal void SetBackgroundSprite01(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite02(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite03(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			/// <summary>
			/// Replaces the banner sprite without resizing, so the banner keeps its laid-out size.
			/// The other SetBannerSprite methods have the same body.
			/// </summary>
			internal void SetBannerSprite01(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite04(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite05(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite06(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			/// <summary>
			/// All banner setters write the same m_BannerImage, so whichever runs last decides the
			/// banner shown.
			/// </summary>
			internal void SetBannerSprite02(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite07(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite08(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBannerSprite03(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite09(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite10(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBackgroundSprite11(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBannerSprite04(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			/// <summary>
			/// The null check stops a scope with no OnComplete from throwing. InvokeCallback02 to
			/// 06 have the same body, so any of them fires the same action.
			/// </summary>
			internal void InvokeCallback01()
			{
				if (OnComplete != null)
				{
					OnComplete();
				}
			}

			internal void SetBannerSprite05(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			internal void InvokeCallback02()
			{
				if (OnComplete != null)
				{
					OnComplete();
				}
			}

			internal void SetBannerSprite06(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBannerSprite07(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			internal void InvokeCallback03()
			{
				if (OnComplete != null)
				{
					OnComplete();
				}
			}

			internal void InvokeCallback04()
			{
				if (OnComplete != null)
				{
					OnComplete();
				}
			}

			internal void SetBannerSprite08(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			internal void SetBannerSprite09(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BannerImage.sprite = sprite;
				Owner.owner.m_uKey.Add(key);
			}

			/// <summary>
			/// Like the other background setters it writes the shared m_BG, so the most recent call
			/// wins. Each earlier key stays recorded in m_uKey.
			/// </summary>
			internal void SetBackgroundSprite12(ulong key, AssetHandle handle, Sprite sprite)
			{
				Owner.owner.m_BG.sprite = sprite;
				Owner.owner.m_BG.SetNativeSize();
				Owner.owner.m_uKey.Add(key);
			}

			internal void InvokeCallback05()
			{
				if (OnComplete != null)
				{
					OnComplete();
				}
			}

			internal void InvokeCallback06()
			{
				if (OnComplete != null)
				{
					OnComplete();
				}
			}
		}

		private sealed partial class RewardCallbacks
		{
			/// <summary>
			/// Reward item that every label method initializes. It must be assigned before a label
			/// method runs.
			/// </summary>
			internal RewardItem Item;

			/// <summary>
			/// Gives access to the MenuCoopMain whose m_Data, name text and m_uKey the label
			/// methods use.
			/// </summary>
			internal CoopMenuIterator Owner;

			/// <summary>
			/// SetCardRewardLabel's tap handler, shared by all instances. Each label method keeps its
			/// handler in its own field below; once set a field is never reassigned, so later calls
			/// of that method reuse it.
			/// </summary>
			private static Action<uint, uint> CachedCallback;
			/// <summary>
			/// These hold the handlers for the player, file, week, cross and effect label methods.
			/// Each is filled on first use, the same way as CachedCallback.
			/// </summary>
			private static Action<uint, uint> CachedPlayerCallback;
			private static Action<uint, uint> CachedFileCallback;
			private static Action<uint, uint> CachedWeekCallback;
			private static Action<uint, uint> CachedCrossCallback;
			private static Action<uint, uint> CachedEffectCallback;

			/// <summary>
			/// The navigation handlers are static, so they can be stored in the static delegate fields
			/// without keeping this object alive.
			/// </summary>
			private static void NavigateScene72(uint firstId, uint secondId)
			{
				// Passes both ids through unchanged, casts 72 to ScreenId and passes null for the
				// last two arguments.
				GameDataHub.TransitionToScreen(firstId, secondId, (ScreenId)72, null, null);
			}

			/// <summary>
			/// Fills the personal reward label. When PresentType is 7 the reward is looked up as a
			/// card and given a tap handler. Otherwise the item uses the shorter Init overload with
			/// no handler, and the incoming rewardName is kept.
			/// </summary>
			internal void SetCardRewardLabel(string rewardName, ulong key, Sprite sprite)
			{
				MenuCoopMain menu = Owner.owner;
				if (menu.m_Data.SecondaryBinding.PresentType == 7)
				{
					// Card records are keyed by the id's decimal string, so a PresentValue of 1234
					// looks up "1234". The code expects a record to exist, since the next line
					// reads card.CardRare directly.
					CardData card = MasterDataTable<CardData>.GetRecord(menu.m_Data.SecondaryBinding.PresentValue.ToString());
					// A card of rarity 6 shows only its CardName. Any other rarity takes the
					// string.Format result instead.
					rewardName = (card.CardRare == 6) ? card.CardName : string.Format("commonheader_timespan_format", card.Nickname, card.CardName);
					if (CachedCallback == null)
					{
						CachedCallback = NavigateSceneMinus101;
					}
					Item.Init(sprite, 1, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue, 0u, CachedCallback);
				}
				else
				{
					Item.Init(sprite, 0, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue);
				}
				// The plain assignment clears any earlier label, so a repeated call replaces the
				// text instead of stacking suffixes. The += then appends a fixed prefix, a catalog
				// text and the formatted PresentCount.
				menu.m_PersonRewardNameText.text = rewardName;
				menu.m_PersonRewardNameText.text += "注意" + TextCatalog.GetText("card_frame_name/s_card/ca_name_s_", string.Empty) + GameHelper.FormatWithThousands(menu.m_Data.SecondaryBinding.PresentCount);
				// Records the key in the same m_uKey collection the sprite setters use.
				menu.m_uKey.Add(key);
			}

			/// <summary>
			/// Same pattern as NavigateScene72 with screen 81. SetWeekRewardLabel stores it as its
			/// handler.
			/// </summary>
			private static void NavigateScene81(uint firstId, uint secondId)
			{
				GameDataHub.TransitionToScreen(firstId, secondId, (ScreenId)81, null, null);
			}

			/// <summary>
			/// Screen 119 handler, stored by SetCrossRewardLabel.
			/// </summary>
			private static void NavigateScene119(uint firstId, uint secondId)
			{
				GameDataHub.TransitionToScreen(firstId, secondId, (ScreenId)119, null, null);
			}

			/// <summary>
			/// Same flow as SetCardRewardLabel, but the card branch runs when PresentType is 4.
			/// Rarity 0 keeps the bare CardName, and the handler opens MainStorySelect.
			/// </summary>
			internal void SetPlayerRewardLabel(string rewardName, ulong key, Sprite sprite)
			{
				MenuCoopMain menu = Owner.owner;
				if (menu.m_Data.SecondaryBinding.PresentType == 4)
				{
					CardData card = MasterDataTable<CardData>.GetRecord(menu.m_Data.SecondaryBinding.PresentValue.ToString());
					rewardName = (card.CardRare == 0) ? card.CardName : string.Format("item/item_thum_", card.Nickname, card.CardName);
					if (CachedPlayerCallback == null)
					{
						CachedPlayerCallback = NavigateToMainStorySelect;
					}
					Item.Init(sprite, 1, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue, 1u, CachedPlayerCallback);
				}
				else
				{
					Item.Init(sprite, 0, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue);
				}
				menu.m_PersonRewardNameText.text = rewardName;
				menu.m_PersonRewardNameText.text += "playerID" + TextCatalog.GetText("listImage", string.Empty) + GameHelper.FormatWithThousands(menu.m_Data.SecondaryBinding.PresentCount);
				menu.m_uKey.Add(key);
			}

			/// <summary>
			/// Handler used by the card label. The negative cast is legal because C# allows any
			/// value of the enum's underlying type.
			/// </summary>
			private static void NavigateSceneMinus101(uint firstId, uint secondId)
			{
				GameDataHub.TransitionToScreen(firstId, secondId, (ScreenId)(-101), null, null);
			}

			/// <summary>
			/// Shared by the player and effect label methods, each of which keeps it in its own
			/// cached field.
			/// </summary>
			private static void NavigateToMainStorySelect(uint firstId, uint secondId)
			{
				GameDataHub.TransitionToScreen(firstId, secondId, ScreenId.MainStorySelect, null, null);
			}

			/// <summary>
			/// The card branch runs when PresentType is 3 and uses NavigateScene72 as its handler.
			/// The number appended to the label is the formatted PresentValue.
			/// </summary>
			internal void SetFileRewardLabel(string rewardName, ulong key, Sprite sprite)
			{
				MenuCoopMain menu = Owner.owner;
				if (menu.m_Data.SecondaryBinding.PresentType == 3)
				{
					CardData card = MasterDataTable<CardData>.GetRecord(menu.m_Data.SecondaryBinding.PresentValue.ToString());
					rewardName = (card.CardRare == 6) ? card.CardName : string.Format("wave_count", card.Nickname, card.CardName);
					if (CachedFileCallback == null)
					{
						CachedFileCallback = NavigateScene72;
					}
					Item.Init(sprite, 0, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue, 1u, CachedFileCallback);
				}
				else
				{
					Item.Init(sprite, 0, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue);
				}
				menu.m_PersonRewardNameText.text = rewardName;
				menu.m_PersonRewardNameText.text += "file_name" + TextCatalog.GetText("Play", string.Empty) + GameHelper.FormatWithThousands(menu.m_Data.SecondaryBinding.PresentValue);
				menu.m_uKey.Add(key);
			}

			/// <summary>
			/// The card branch runs when PresentType is 8, rarity 3 keeps the bare CardName, and
			/// NavigateScene81 is the handler. The appended number is the formatted PresentValue.
			/// </summary>
			internal void SetWeekRewardLabel(string rewardName, ulong key, Sprite sprite)
			{
				MenuCoopMain menu = Owner.owner;
				if (menu.m_Data.SecondaryBinding.PresentType == 8)
				{
					CardData card = MasterDataTable<CardData>.GetRecord(menu.m_Data.SecondaryBinding.PresentValue.ToString());
					rewardName = (card.CardRare == 3) ? card.CardName : string.Format("missionType", card.Nickname, card.CardName);
					if (CachedWeekCallback == null)
					{
						CachedWeekCallback = NavigateScene81;
					}
					Item.Init(sprite, 1, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue, 0u, CachedWeekCallback);
				}
				else
				{
					Item.Init(sprite, 0, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue);
				}
				menu.m_PersonRewardNameText.text = rewardName;
				menu.m_PersonRewardNameText.text += "common_week_monday" + TextCatalog.GetText("mstEventStoryID", string.Empty) + GameHelper.FormatWithThousands(menu.m_Data.SecondaryBinding.PresentValue);
				menu.m_uKey.Add(key);
			}

			/// <summary>
			/// The type check, category and id all come from SecondaryBinding, so both branches describe
			/// the same reward. Only the tap handler differs.
			/// </summary>
			internal void SetCrossRewardLabel(string rewardName, ulong key, Sprite sprite)
			{
				MenuCoopMain menu = Owner.owner;
				if (menu.m_Data.SecondaryBinding.PresentType == 3)
				{
					CardData card = MasterDataTable<CardData>.GetRecord(menu.m_Data.SecondaryBinding.PresentValue.ToString());
					// Rarity 2 keeps the bare CardName, and other rarities go through
					// SUB_CARD_NAME_FORMAT.
					rewardName = (card.CardRare == 2) ? card.CardName : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.CardName);
					if (CachedCrossCallback == null)
					{
						CachedCrossCallback = NavigateScene119;
					}
					Item.Init(sprite, 0, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue, 0u, CachedCrossCallback);
				}
				else
				{
					Item.Init(sprite, 0, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue);
				}
				menu.m_PersonRewardNameText.text = rewardName;
				// This method puts a newline between the name and the appended catalog text and
				// count, so they show on separate lines.
				menu.m_PersonRewardNameText.text += "\n" + TextCatalog.GetText(CROSS_KEY, string.Empty) + GameHelper.FormatWithThousands(menu.m_Data.SecondaryBinding.PresentCount);
				menu.m_uKey.Add(key);
			}

			/// <summary>
			/// The card branch runs when PresentType is 8, rarity 0 keeps the bare CardName, and
			/// NavigateToMainStorySelect is the handler. Here the handler branch passes 0 as Init's
			/// second argument and the plain branch passes 1.
			/// </summary>
			internal void SetEffectRewardLabel(string rewardName, ulong key, Sprite sprite)
			{
				MenuCoopMain menu = Owner.owner;
				if (menu.m_Data.SecondaryBinding.PresentType == 8)
				{
					CardData card = MasterDataTable<CardData>.GetRecord(menu.m_Data.SecondaryBinding.PresentValue.ToString());
					rewardName = (card.CardRare == 0) ? card.CardName : string.Format("data_regist_popup_content", card.Nickname, card.CardName);
					if (CachedEffectCallback == null)
					{
						CachedEffectCallback = NavigateToMainStorySelect;
					}
					Item.Init(sprite, 0, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue, 1u, CachedEffectCallback);
				}
				else
				{
					Item.Init(sprite, 1, (AppStrings.ItemCategory)menu.m_Data.SecondaryBinding.PresentType, menu.m_Data.SecondaryBinding.PresentValue);
				}
				menu.m_PersonRewardNameText.text = rewardName;
				menu.m_PersonRewardNameText.text += "Delete Effect" + TextCatalog.GetText("option_sns_popuptitle", string.Empty) + GameHelper.FormatWithThousands(menu.m_Data.SecondaryBinding.PresentCount);
				menu.m_uKey.Add(key);
			}

			private static void NavigateToMainMenu(uint firstId, uint secondId)
			{
				GameDataHub.TransitionToScreen(firstId, secondId, ScreenId.MainMenu, null, null);
			}
		}
	}
}
