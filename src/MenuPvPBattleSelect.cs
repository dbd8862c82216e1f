/*
 * Runs a PvP opponent-selection screen. Init sets up the shared UI and, unless the hash carries a
 * card-status entry, requests the battle player list. The response coroutine fills two sprite
 * caches keyed by card id, builds one list item per enemy, and sets up the deck pager. Page
 * changes update the selected deck, save its index to player prefs and swap the character image.
 * An enemy button packs the user's record, that enemy's record and the PvP master id into a hash
 * for the confirm screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuPvPBattleSelect : BaseMenu
{
	private const string TXT_KEY_TITLE = "pvpmenu_title";

	private const string TXT_KEY_UNIT = "unitedit_menu_title";
	private const string KEY_CARDSTATUS = "cardStatus";

	private const string API_REQ_BATTLE_PLAYER_LIST = "pvp/battlePlayerList";

	public enum EnemyDataKey
	{
		eUserData = 0,
		eEnemyData = 1,
		eMstIdData = 2
	}

	[SerializeField, Header("--敵生成場所")]
	private Transform m_EnemyParent;

	[Header("--敵表示物"), SerializeField]
	private PvPListItem m_EnemyItem;

	[Header("--ユーザーデッキ"), SerializeField]
	private BattleDeck m_UserDeck;

	[Header("--キャラ表示"), SerializeField]
	private Image m_CharaImage;

	[Header("--デッキ表示のアイコン"), SerializeField]
	private PvPDeckPageIcon m_Icon;

	[SerializeField]
	private MenuButtonGroup m_EnemyButtonGroup;

	[Header("--部隊編成ボタンテキスト"), SerializeField]
	private Text m_BtnTexUnit;

	private ScreenParams m_PvPData;

	private int m_UnitSelect;

	private Dictionary<uint, Sprite> m_CardList;

	private Dictionary<uint, Sprite> m_CharaList;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.Show(CommonUI.MenuKind.PvPSelect);
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentTab.Battle, TextCatalog.GetText("pvpmenu_title", string.Empty));
		CommonUI.ShowHome();
		CommonUI.HideFooter();
		// With a "cardStatus" entry the screen only fades in and returns, so m_PvPData and both
		// sprite caches stay unset.
		if (hash.ContainsKey("cardStatus"))
		{
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.TouchGuardEnabled = false;
			});
			return;
		}
		TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.BattlePvP);
		m_UnitSelect = 0;
		Api.Request("pvp/battlePlayerList", null, delegate(object result)
		{
			StartCoroutine(APISucsess(result));
		}, Failed);
	}

	private IEnumerator APISucsess(object result)
	{
		m_PvPData = new ScreenParams(result);
		m_CardList = new Dictionary<uint, Sprite>();
		m_CharaList = new Dictionary<uint, Sprite>();
		for (int i = 0; i < m_PvPData.EnemyUserList.Count; i++)
		{
			// Each enemy is shown by the first card of its deck, so every enemy deck needs at
			// least one card.
			uint cardId = m_PvPData.EnemyUserList[i].Deck.CardIds[0];
			if (!m_CardList.ContainsKey(cardId))
			{
				// Each distinct card id is loaded only once. Yielding waits for the load, so the
				// sprite is already in m_CardList when the list item reads it below.
				yield return StartCoroutine(SpriteLoader.LoadCardSprite(cardId, delegate(ulong id, AssetHandle handle, Sprite sprite)
				{
					m_CardList.Add(cardId, sprite);
				}));
			}
			PvPListItem pvPListItem = UnityEngine.Object.Instantiate(m_EnemyItem);
			GameHelper.AttachAndReset(m_EnemyParent, pvPListItem.transform);
			pvPListItem.Init(m_PvPData.EnemyUserList[i], m_CardList[cardId], i);
		}
		// Subscribing and resetting child references come after all enemy items are attached, so
		// the group sees every item.
		m_EnemyButtonGroup.onClickEvent += OnEnemyButton;
		m_EnemyButtonGroup.ResetChildReference();
		for (int deckIndex = 0; deckIndex < m_PvPData.BattleItem.ItemList.Count; deckIndex++)
		{
			for (int cardIndex = 0; cardIndex < m_PvPData.BattleItem.ItemList[deckIndex].CardIds.Count; cardIndex++)
			{
				uint deckCardId = m_PvPData.BattleItem.ItemList[deckIndex].CardIds[cardIndex];
				if (!m_CardList.ContainsKey(deckCardId))
				{
					yield return StartCoroutine(SpriteLoader.LoadCardSprite(deckCardId, delegate(ulong id, AssetHandle handle, Sprite sprite)
					{
						m_CardList.Add(deckCardId, sprite);
					}));
				}
				// A character sprite is loaded only for the first card of each deck, which is the
				// key the image lookups below and in PageShift use.
				if (cardIndex == 0 && !m_CharaList.ContainsKey(deckCardId))
				{
					yield return StartCoroutine(SpriteLoader.LoadCharaSprite(deckCardId, delegate(ulong id, AssetHandle handle, Sprite sprite)
					{
						m_CharaList.Add(deckCardId, sprite);
					}));
				}
			}
		}
		m_Icon.Init(m_PvPData.BattleItem.ItemList.Count);
		// The last chosen deck page is restored with a default of 0. It indexes ItemList, so it
		// must be below the deck count.
		int selectedDeck = PlayerPrefsStore.LoadInt(DeckDownloadState.SelectingDeckIndex, 0);
		m_UserDeck.Init(m_PvPData.BattleItem.ItemList, null, m_CardList, selectedDeck, PageShift, delegate(uint deckId, uint cardId)
		{
			GameDataHub.TransitionToScreen(deckId, cardId, ScreenId.MenuPvPBattleSelect, null, null);
		}, null, null);
		m_CharaImage.sprite = m_CharaList[m_PvPData.BattleItem.ItemList[selectedDeck].CardIds[0]];
		m_BtnTexUnit.text = TextCatalog.GetText("unitedit_menu_title", string.Empty);
		ScreenManager.FadeIn(delegate
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.BattlePvP, null);
		});
	}

	private IEnumerator Failed()
	{
		// This failure path loads the battle select menu at once, with no fade-out.
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		UnitySceneManager.LoadMenu(ScreenId.MenuBattleSelect, null, true);
		yield return null;
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuBattleSelect, null, true);
		});
	}

	public void OnEditButton()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.TouchGuardEnabled = true;
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// Passes this screen as the return target for unit editing.
		dictionary.Add("back_menu", ScreenId.MenuPvPBattleSelect);
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.UnitEdit, dictionary, true);
		});
	}

	private void OnEnemyButton(int id)
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.TouchGuardEnabled = true;
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// The user's record takes its deck from GameDataHub.Cards at the current page
		// m_UnitSelect, and the page index is also stored as ExtraValue.
		dictionary.Add(EnemyDataKey.eUserData.ToString(), new DataRecord
		{
			UserName = m_PvPData.BattleItem.Text,
			Level = m_PvPData.BattleItem.FollowerCount,
			Deck = GameDataHub.Cards[m_UnitSelect],
			ExtraValue = (uint)m_UnitSelect
		});
		// The button id indexes EnemyUserList directly.
		dictionary.Add(EnemyDataKey.eEnemyData.ToString(), m_PvPData.EnemyUserList[id].Record);
		dictionary.Add(EnemyDataKey.eMstIdData.ToString(), m_PvPData.MstPvpId);
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuPvPBattleConfirm, dictionary, false);
		});
	}

	/// <summary>
	/// PageShift is the page callback given to m_UserDeck. It keeps m_UnitSelect, the page icon,
	/// the saved index and the character image in step.
	/// </summary>
	private void PageShift(int page)
	{
		m_UnitSelect = page;
		m_Icon.PageSet(page);
		PlayerPrefsStore.SaveInt(DeckDownloadState.SelectingDeckIndex, page);
		m_CharaImage.sprite = m_CharaList[m_PvPData.BattleItem.ItemList[m_UnitSelect].CardIds[0]];
	}
}
