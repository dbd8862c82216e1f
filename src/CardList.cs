/*
 * Builds a scrollable grid of card items from a list of UnitCard records and keeps each item's
 * thumbnail, labels, colours and badges in step with that data. Thumbnails load in two phases: a
 * first batch is walked before the grid is initialised, then a background coroutine loads the
 * rest, and each sprite it stores raises an event that refreshes items that were set up without
 * their image. For gacha results it also loads item sprites per row and registers badge
 * CanvasGroups, whose alpha Update pulses every frame. A shared display type (0 to 3) picks which
 * status view every item shows. The keys of finished loads are collected and released when the
 * component is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardList : MonoBehaviour
{
	/// <summary>
	/// Passed to ItemListCreator.Init as the rect used for each grid item.
	/// </summary>
	[SerializeField]
	private RectTransform m_CardGridItemRect;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

	private Action<ObjectReader> m_OnClickCallback;

	/// <summary>
	/// Keys reported by every finished thumbnail load, including loads whose sprite came back null.
	/// CardThumResourceRelease passes each one to SpriteLoader.ReleaseResource2. It is replaced
	/// with a new list on each create or update.
	/// </summary>
	private List<ulong> m_CardListThumResourceKeyList;

	[SerializeField]
	private ItemListCreator m_ItemListCreator;

	/// <summary>
	/// Keyed by the item index as a string. Update casts each value to CanvasGroup. Entries are
	/// added only by SetGachaResultEffect and are never removed in this class.
	/// </summary>
	private Dictionary<string, object> m_BlinkCanvasDic = new Dictionary<string, object>();

	private float m_BlinkAlphaValue;

	/// <summary>
	/// Starts at 1 in Start, and PingPong(1, 1) is 1, so the first pulse begins at the top of its
	/// ratio range.
	/// </summary>
	private float m_BlinkTime;

	/// <summary>
	/// Indexed like the card list. Only rows with acquisition type 3 receive a sprite.
	/// </summary>
	private UnityEngine.Sprite[] m_MaxLimitBreakItemThumnails;

	/// <summary>
	/// Reset to AppStrings.FiveCount for every item in UserListItemInit, then raised in
	/// SetGachaResultEffect by the number of matching rows.
	/// </summary>
	private int m_MaxLimitBreakCardCount = AppStrings.FiveCount;

	/// <summary>
	/// Selects the status view for all items. OnDispAddChange and SetDispChange keep it in the
	/// range 0 to 3.
	/// </summary>
	private int m_DispType;

	private bool m_IsGacha;

	private const string TYPE_COLOR_ICON_NAME = "cad_icon_type_{0}";

	private const string SUB_CARD_NAME_FORMAT = "[{0}]";

	private const string TYPE_ICON_NAME_FORMAT = "cad_ribbon_{0}";

	private const string TYPE_ICON_NAME_EVOLUTION = "evolution";

	private const string TYPE_ICON_BREAKAWAY = "betrayal";

	private const string SKILL_COVER_NORMAL = "cad_base_skill_yellow";

	private const string SKILL_COVER_SPECIAL = "cad_base_skill_red";

	private const string TYPE_ICON_NEW = "new";

	/// <summary>
	/// PingPong with length 1 repeats every 2 units, and 10000 is a multiple of 2. Subtracting it
	/// in Update therefore keeps the blink phase unchanged while stopping the clock from growing
	/// without limit.
	/// </summary>
	private const float BLINK_TIME_LIMIT = 10000f;

	private static readonly Color32 SPECIAL_SKILL_OUTLINE_COLOR = new Color32(221, 0, 0, byte.MaxValue);

	private static readonly Color32 NORMAL_SKILL_OUTLINE_COLOR = new Color32(221, 184, 0, byte.MaxValue);

	private static readonly Color32 COVER_COLOR_RED = new Color32(212, 31, 31, 127);

	private static readonly Color32 COVER_COLOR_GREEN = new Color32(31, 212, 86, 127);

	private static readonly Color32 COVER_COLOR_BLUE = new Color32(31, 74, 212, 127);

	private static readonly Color32 LINE_COLOR_RED = new Color32(149, 7, 7, 127);

	private static readonly Color32 LINE_COLOR_GREEN = new Color32(30, 149, 7, 127);

	private static readonly Color32 LINE_COLOR_BLUE = new Color32(7, 40, 148, 127);

	private const string FRAME_FORMAT_NAME = "cad_flame_strip_{0}";

	private const string FRAME_EVOLUTION_NAME = "evilution";

	private const string FRAME_NORMAL_NAME = "normal";

	private const string TYPE_COLOR_BASE_IMG_NAME = "cad_base_type";

	private const string TYPE_COLOR_BASE_2_IMG_NAME = "cad_base_type_2";

	private List<UnitCard> m_CardParamList = new List<UnitCard>();

	/// <summary>
	/// Maps a card id to its sprite. A null value means a load has started but not yet stored a
	/// sprite, or the load returned null. The map is not cleared between lists, so a card loaded
	/// once is reused by later lists.
	/// </summary>
	private Dictionary<uint, Sprite> m_ThumnailDic = new Dictionary<uint, Sprite>();

	/// <summary>
	/// Holds the background loader so the next create or update can stop it.
	/// </summary>
	private IEnumerator m_ThumnailLoadUpdateCor;

	public ItemListCreator GetItemListCreator => m_ItemListCreator;

	public UtilScrollRectSe GetScrollRectSe => m_ScrollRectSe;

	/// <summary>
	/// Raised after each background load stores a sprite. It is set to null at each create so
	/// handlers from earlier items do not pile up.
	/// </summary>
	private event Action ThumnailUpdateEvent;

	private void Start()
	{
		m_BlinkAlphaValue = 0f;
		m_BlinkTime = 1f;
	}

	/// <summary>
	/// Runs only while gacha badges are registered. For example, a clock of 1.25 gives PingPong
	/// 0.75, which is eased into the alpha shared by every registered badge.
	/// </summary>
	private void Update()
	{
		if (m_BlinkCanvasDic.Count != 0)
		{
			m_BlinkTime += BattleManager.masterDeltaTime;
			float ratio = Mathf.PingPong(m_BlinkTime, 1f);
			m_BlinkAlphaValue = UtilBattle.Ease_Cubic_Out(ratio, 0f, 1f, 1f);
			List<string> list = new List<string>(m_BlinkCanvasDic.Keys);
			for (int i = 0; i < list.Count; i++)
			{
				CanvasGroup canvasGroup = (CanvasGroup)m_BlinkCanvasDic[list[i]];
				canvasGroup.alpha = m_BlinkAlphaValue;
			}
			if (m_BlinkTime >= 10000f)
			{
				m_BlinkTime -= 10000f;
			}
		}
	}

	/// <summary>
	/// Only this overload sets m_IsGacha. The overload that takes onCustomInit reuses whatever
	/// value was set last.
	/// </summary>
	public void UserListCreate(List<UnitCard> userCardParamList, List<Action<CardGridItem>> onClickCallbackList, int initThumnailLoadCount, List<Action<CardGridItem>> onLongClickCallbackList, Action createEndCallback = null, bool isGacha = false)
	{
		m_IsGacha = isGacha;
		StartCoroutine(UserListCreateCoroutine(userCardParamList, onClickCallbackList, initThumnailLoadCount, onLongClickCallbackList, createEndCallback));
	}

	/// <summary>
	/// The click and long-click lists are read with the same index as the card list, so each needs
	/// at least as many entries. The steps run in this order: gacha item sprites, the first
	/// thumbnail batch, the background loader, grid init, display type, and finally the end
	/// callback.
	/// </summary>
	private IEnumerator UserListCreateCoroutine(List<UnitCard> userCardParamList, List<Action<CardGridItem>> onClickCallbackList, int initThumnailLoadCount, List<Action<CardGridItem>> onLongClickCallbackList, Action createEndCallback = null)
	{
		m_CardParamList = userCardParamList;
		this.ThumnailUpdateEvent = null;
		m_CardListThumResourceKeyList = new List<ulong>();
		if (m_IsGacha)
		{
			m_MaxLimitBreakItemThumnails = new UnityEngine.Sprite[userCardParamList.Count];
			for (int j = 0; j < userCardParamList.Count; j++)
			{
				// Only acquisition type 3 loads a sprite here, the type the badge code reads this
				// array for; indices of other cards stay null.
				if (userCardParamList[j].AcquisitionType == 3)
				{
					yield return StartCoroutine(SpriteLoader.LoadItemSprite(userCardParamList[j].GetItemList[0].MstItemId, delegate(ulong key, AssetHandle result, UnityEngine.Sprite sprite)
					{
						m_MaxLimitBreakItemThumnails[j] = sprite;
					}));
				}
			}
		}
		// Waits until the first-batch loop has run. The loads it started are separate coroutines
		// and may still be pending when grid init begins.
		yield return InitThumnailLoad(initThumnailLoadCount);
		// The previous background loader is stopped before the new one starts, so only one runs.
		if (m_ThumnailLoadUpdateCor != null)
		{
			StopCoroutine(m_ThumnailLoadUpdateCor);
		}
		m_ThumnailLoadUpdateCor = UpdateThumnailLoad(initThumnailLoadCount);
		StartCoroutine(m_ThumnailLoadUpdateCor);
		// Items that find no sprite yet in m_ThumnailDic subscribe to ThumnailUpdateEvent inside
		// UserListItemInit.
		m_ItemListCreator.Init(userCardParamList.Count, m_CardGridItemRect, delegate(int index, GameObject obj)
		{
			if (userCardParamList.Count > index)
			{
				UserListItemInit(obj.GetComponent<CardGridItem>(), index, userCardParamList[index], GetThumnailCallback(userCardParamList[index].MstCardId), onClickCallbackList[index], onLongClickCallbackList[index]);
			}
		}, null, false);
		// Applies the current display type to the new items without playing the sound.
		OnDispChange(false);
		createEndCallback?.Invoke();
	}

	public void UserListCreate(List<UnitCard> userCardParamList, List<Action<CardGridItem>> onClickCallbackList, Action<int, CardGridItem> onCustomInit, int initThumnailLoadCount, List<Action<CardGridItem>> onLongClickCallbackList, Action createEndCallback = null)
	{
		StartCoroutine(UserListCreateCoroutine(userCardParamList, onClickCallbackList, onCustomInit, initThumnailLoadCount, onLongClickCallbackList, createEndCallback));
	}

	/// <summary>
	/// Same sequence as the other create coroutine, except onCustomInit runs after the standard
	/// init of each item and the display change plays the sound.
	/// </summary>
	private IEnumerator UserListCreateCoroutine(List<UnitCard> userCardParamList, List<Action<CardGridItem>> onClickCallbackList, Action<int, CardGridItem> onCustomInit, int initThumnailLoadCount, List<Action<CardGridItem>> onLongClickCallbackList, Action createEndCallback = null)
	{
		m_CardParamList = userCardParamList;
		this.ThumnailUpdateEvent = null;
		m_CardListThumResourceKeyList = new List<ulong>();
		if (m_IsGacha)
		{
			m_MaxLimitBreakItemThumnails = new UnityEngine.Sprite[userCardParamList.Count];
			for (int j = 0; j < userCardParamList.Count; j++)
			{
				if (userCardParamList[j].AcquisitionType == 3)
				{
					yield return StartCoroutine(SpriteLoader.LoadItemSprite(userCardParamList[j].GetItemList[0].MstItemId, delegate(ulong key, AssetHandle result, UnityEngine.Sprite sprite)
					{
						m_MaxLimitBreakItemThumnails[j] = sprite;
					}));
				}
			}
		}
		yield return InitThumnailLoad(initThumnailLoadCount);
		if (m_ThumnailLoadUpdateCor != null)
		{
			StopCoroutine(m_ThumnailLoadUpdateCor);
		}
		m_ThumnailLoadUpdateCor = UpdateThumnailLoad(initThumnailLoadCount);
		StartCoroutine(m_ThumnailLoadUpdateCor);
		m_ItemListCreator.Init(userCardParamList.Count, m_CardGridItemRect, delegate(int index, GameObject obj)
		{
			if (userCardParamList.Count > index)
			{
				UserListItemInit(obj.GetComponent<CardGridItem>(), index, userCardParamList[index], GetThumnailCallback(userCardParamList[index].MstCardId), onClickCallbackList[index], onLongClickCallbackList[index]);
				onCustomInit(index, obj.GetComponent<CardGridItem>());
			}
		}, null, true);
		OnDispChange();
		createEndCallback?.Invoke();
	}

	/// <summary>
	/// Starts loads for the first max cards and yields one frame per card, even when the card is
	/// already cached. Storing a null placeholder first means duplicate ids start only one load.
	/// For example, with max 3 and ids 5, 5, 7, two loads start over three frames. These
	/// completions do not raise ThumnailUpdateEvent.
	/// </summary>
	private IEnumerator InitThumnailLoad(int max)
	{
		for (int i = 0; i < max && i < m_CardParamList.Count; i++)
		{
			uint cardId = m_CardParamList[i].MstCardId;
			if (!m_ThumnailDic.ContainsKey(cardId))
			{
				m_ThumnailDic.Add(cardId, null);
				StartCoroutine(SpriteLoader.LoadCardThum(cardId, delegate(ulong key, AssetHandle result, UnityEngine.Sprite sprite)
				{
					m_CardListThumResourceKeyList.Add(key);
					if ((UnityEngine.Object)sprite == (UnityEngine.Object)null)
					{
						UnityEngine.Debug.LogError("Null Thumnail Sprite");
					}
					else
					{
						// The card id is taken before the load starts, so a callback that completes
						// after the loop has moved on still writes its own card's entry.
						m_ThumnailDic[cardId] = sprite;
					}
				}));
			}
			yield return null;
		}
	}

	/// <summary>
	/// Continues from index count to the end of the list. It yields only when a new load starts, so
	/// cards already cached cost no frame.
	/// </summary>
	private IEnumerator UpdateThumnailLoad(int count)
	{
		for (int i = count; i < m_CardParamList.Count; i++)
		{
			uint cardId = m_CardParamList[i].MstCardId;
			if (!m_ThumnailDic.ContainsKey(cardId))
			{
				m_ThumnailDic.Add(cardId, null);
				StartCoroutine(SpriteLoader.LoadCardThum(cardId, delegate(ulong key, AssetHandle result, UnityEngine.Sprite sprite)
				{
					m_CardListThumResourceKeyList.Add(key);
					if ((UnityEngine.Object)sprite == (UnityEngine.Object)null)
					{
						UnityEngine.Debug.LogError("Null Thumnail Sprite");
					}
					else
					{
						m_ThumnailDic[cardId] = sprite;
						// Lets items initialised while this card's sprite was still missing pick
						// it up.
						this.ThumnailUpdateEvent?.Invoke();
					}
				}));
				yield return null;
			}
		}
	}

	/// <summary>
	/// Returns null both for unknown ids and for loads still pending, so callers cannot tell the
	/// two cases apart.
	/// </summary>
	private Sprite GetThumnailCallback(uint mstCardId)
	{
		if (!m_ThumnailDic.ContainsKey(mstCardId))
		{
			return null;
		}
		return m_ThumnailDic[mstCardId];
	}

	public void UserListUpdate(List<UnitCard> userCardParamList, List<Action<CardGridItem>> onClickCallbackList, int initThumnailLoadCount, List<Action<CardGridItem>> onLongClickCallbackList, Action createEndCallback = null)
	{
		StartCoroutine(UserListUpdateCoroutine(userCardParamList, onClickCallbackList, initThumnailLoadCount, onLongClickCallbackList, createEndCallback));
	}

	private IEnumerator UserListUpdateCoroutine(List<UnitCard> userCardParamList, List<Action<CardGridItem>> onClickCallbackList, int initThumnailLoadCount, List<Action<CardGridItem>> onLongClickCallbackList, Action createEndCallback = null)
	{
		// Unlike the create path, ItemListCreator.Init is called here before the card list, the
		// event and the key list are reset, and before any new loads start.
		m_ItemListCreator.Init(userCardParamList.Count, m_CardGridItemRect, delegate(int index, GameObject obj)
		{
			if (userCardParamList.Count > index)
			{
				UserListItemInit(obj.GetComponent<CardGridItem>(), index, userCardParamList[index], GetThumnailCallback(userCardParamList[index].MstCardId), onClickCallbackList[index], onLongClickCallbackList[index]);
			}
			else
			{
				// Grid slots beyond the end of the list are shown as empty.
				obj.GetComponent<CardGridItem>().ShowEmptyMode();
			}
		}, null, false);
		m_CardParamList = userCardParamList;
		this.ThumnailUpdateEvent = null;
		m_CardListThumResourceKeyList = new List<ulong>();
		yield return InitThumnailLoad(initThumnailLoadCount);
		if (m_ThumnailLoadUpdateCor != null)
		{
			StopCoroutine(m_ThumnailLoadUpdateCor);
		}
		m_ThumnailLoadUpdateCor = UpdateThumnailLoad(initThumnailLoadCount);
		StartCoroutine(m_ThumnailLoadUpdateCor);
		OnDispChange();
		createEndCallback?.Invoke();
	}

	/// <summary>
	/// An id of 0 marks an empty slot: it keeps the click callback but gets no long-press. Any
	/// other id is looked up in CardData by its string form to fill the labels.
	/// </summary>
	private void UserListItemInit(CardGridItem cardGridItem, int index, UnitCard userCardParam, Sprite cardImg, Action<CardGridItem> onClickCallback, Action<CardGridItem> onLongClickCallback)
	{
		m_MaxLimitBreakCardCount = AppStrings.FiveCount;
		cardGridItem.Init();
		cardGridItem.SetIndex(index);
		cardGridItem.SetCallback(userCardParam);
		cardGridItem.SetOnClickCallback(onClickCallback);
		if (userCardParam.MstCardId == 0)
		{
			cardGridItem.SetOnLongClickCallback(null);
			cardGridItem.ShowEmptyMode();
		}
		else
		{
			cardGridItem.SetOnLongClickCallback(onLongClickCallback);
			cardGridItem.ShowNormalMode();
			CardData cardData = MasterDataTable<CardData>.GetRecord(userCardParam.MstCardId.ToString());
			cardGridItem.SetCardNameLbl(cardData.CardName);
			if (!string.IsNullOrEmpty(cardData.Nickname))
			{
				cardGridItem.SetSubCardNameLbl(string.Format("[{0}]", cardData.Nickname));
			}
			else
			{
				cardGridItem.SetSubCardNameLbl(string.Empty);
			}
			// The last argument is true once the limit break count has reached its maximum.
			cardGridItem.SetLevelLbl(userCardParam.Level, userCardParam.MaxLevel, userCardParam.LimitBreakNum >= userCardParam.MaxLimitBreakNum);
			cardGridItem.SetTotalScoreLbl(userCardParam.TotalStats);
			cardGridItem.SetHpLbl(userCardParam.Hp);
			cardGridItem.SetAtkLbl(userCardParam.Attack);
			cardGridItem.SetDefLbl(userCardParam.Defense);
			cardGridItem.SetSpdLbl(userCardParam.Speed);
			cardGridItem.SetThumnailImg(cardImg);
			// Rarity 3 and above uses the first base image, and lower rarities use the second.
			cardGridItem.SetTypeColorBaseImg((cardData.CardRare >= 3) ? "cad_base_type" : "cad_base_type_2");
			// With no sprite yet, the item re-reads the dictionary each time a background load
			// finishes.
			if (cardImg == null)
			{
				ThumnailUpdateEvent += delegate
				{
					cardGridItem.SetThumnailImg(GetThumnailCallback(userCardParam.MstCardId));
				};
			}
			cardGridItem.SetTypeColorIcon(string.Format("cad_icon_type_{0}", TextKeyResolver.GetColorNameByCode(cardData.ElementId)));
			SetEvolveUISet(cardData, cardGridItem, userCardParam);
			// A non-zero IconType marks a special skill. ChangeSkillLayoutSet uses the same test
			// to choose the red or yellow styling.
			cardGridItem.SetSpecialSkillIcon(userCardParam.IconType != 0);
			ChangeSkillLayoutSet(cardGridItem, userCardParam);
			SetCoverAndLineColor(cardData, cardGridItem, userCardParam);
			SetPersonalMap(cardGridItem, userCardParam);
			cardGridItem.SetStoryReleaseCount(userCardParam.OpenStoryCount, userCardParam.MaxStoryCount);
			if (m_IsGacha)
			{
				SetGachaResultEffect(cardGridItem, index, userCardParam);
			}
		}
	}

	private void SetCoverAndLineColor(CardData _mstData, CardGridItem _gridItem, UnitCard _userCardParam)
	{
		_gridItem.SetTypeColorCover(GetCoverColor(_mstData.ElementId));
		_gridItem.SetFlameImg(GetFlameImg(_userCardParam.EvolutionState));
		_gridItem.SetTypeBoderLine(GetLineColor(_mstData.ElementId));
		_gridItem.SetSkillName(_mstData.SkillName);
		_gridItem.SetSkillDesc(_userCardParam.SkillInfo);
	}

	/// <summary>
	/// The total is converted to float and floored back to an int before display. The raw value
	/// list goes through GetPersonalMapValue for the map points.
	/// </summary>
	private void SetPersonalMap(CardGridItem _gridItem, UnitCard _userCardParam)
	{
		int num = Mathf.FloorToInt((float)_userCardParam.PersonalValueTotal / 100f * 100f);
		_gridItem.SetPersonalMapTotalValue(num);
		_gridItem.SetPersonalMap(GetPersonalMapValue(_userCardParam.PersonalValueList));
	}

	private void ChangeSkillLayoutSet(CardGridItem _gridItem, UnitCard _userCardParam)
	{
		if (_userCardParam.IconType != 0)
		{
			_gridItem.SetSkillNameOutline(SPECIAL_SKILL_OUTLINE_COLOR);
			_gridItem.SetSkillCover("cad_base_skill_red");
		}
		else
		{
			_gridItem.SetSkillNameOutline(NORMAL_SKILL_OUTLINE_COLOR);
			_gridItem.SetSkillCover("cad_base_skill_yellow");
		}
	}

	/// <summary>
	/// EvolutionState 2 sets the evolved icon and frame, and 1 sets the evolution ribbon. The
	/// betrayal ribbon is set afterwards, so when both apply it is the last type icon set.
	/// </summary>
	private void SetEvolveUISet(CardData _mstData, CardGridItem _gridItem, UnitCard _userCardParam)
	{
		if (_userCardParam.EvolutionState == 2)
		{
			_gridItem.SetEvolvedTypeColorIcon(string.Format("cad_icon_type_{0}", TextKeyResolver.GetColorNameByCode(_mstData.ElementId)));
			_gridItem.SetEvolvedFlame();
		}
		_gridItem.SetRareIcon(_mstData.CardRare);
		if (_userCardParam.EvolutionState == 1)
		{
			_gridItem.SetTypeIcon(string.Format("cad_ribbon_{0}", "evolution"));
		}
		if (_userCardParam.BreakawayState == 1 || _userCardParam.BreakawayState == 2)
		{
			_gridItem.SetTypeIcon(string.Format("cad_ribbon_{0}", "betrayal"));
			_gridItem.SetBreakAwayCover();
		}
	}

	/// <summary>
	/// Type 1 marks a new card. Type 2 shows the limit break value and pulses it. Type 3 shows the
	/// item badge and pulses it. Type 0, and any value not listed, adds nothing.
	/// </summary>
	private void SetGachaResultEffect(CardGridItem _gridItem, int _index, UnitCard _userCardParam)
	{
		switch (_userCardParam.AcquisitionType)
		{
		case 1:
			_gridItem.SetTypeIcon(string.Format("cad_ribbon_{0}", "new"));
			break;
		case 2:
			_gridItem.SetLimitBreak(_userCardParam.LimitBreakNum);
			// Dictionary.Add throws on a duplicate key, so an item that is initialised again for
			// the same index is skipped.
			if (!m_BlinkCanvasDic.ContainsKey(_index.ToString()))
			{
				m_BlinkCanvasDic.Add(_index.ToString(), _gridItem.GetLimitBreakItem());
			}
			break;
		case 3:
		{
			uint itemId = _userCardParam.GetItemList[0].MstItemId;
			int itemNum = _userCardParam.GetItemList[0].Count;
			List<UnitCard> cardParamList = m_CardParamList;
			// Counts rows up to and including this index that have the same card and type 3. For
			// example, if rows 0 and 2 hold the same card, row 2 shows FiveCount plus 2.
			for (int i = 0; i < cardParamList.Count && i <= _index; i++)
			{
				if (cardParamList[i].MstCardId == _userCardParam.MstCardId && cardParamList[i].AcquisitionType == 3)
				{
					m_MaxLimitBreakCardCount++;
				}
			}
			// The array is null until a create run with m_IsGacha set allocates it.
			if (m_MaxLimitBreakItemThumnails != null)
			{
				_gridItem.SetMaxLimitBreakItem(m_MaxLimitBreakItemThumnails[_index], m_MaxLimitBreakCardCount, itemNum);
			}
			if (!m_BlinkCanvasDic.ContainsKey(_index.ToString()))
			{
				m_BlinkCanvasDic.Add(_index.ToString(), _gridItem.GetMaxLimitBreakItem());
			}
			break;
		}
		case 0:
			break;
		}
	}

	private string GetFlameImg(int evolutionState)
	{
		if (evolutionState == 2)
		{
			return string.Format("cad_flame_strip_{0}", "evilution");
		}
		return string.Format("cad_flame_strip_{0}", "normal");
	}

	/// <summary>
	/// Red, green and blue elements map to translucent covers with alpha 127. Any other element
	/// value gets white.
	/// </summary>
	private Color32 GetCoverColor(int cardType)
	{
		Color32 result = Color.white;
		switch ((AppStrings.ColorIndex)cardType)
		{
		case AppStrings.ColorIndex.RED:
			result = COVER_COLOR_RED;
			break;
		case AppStrings.ColorIndex.GREEN:
			result = COVER_COLOR_GREEN;
			break;
		case AppStrings.ColorIndex.BLUE:
			result = COVER_COLOR_BLUE;
			break;
		}
		return result;
	}

	/// <summary>
	/// Uses the same element mapping as GetCoverColor, with darker line colours. Other values fall
	/// back to white.
	/// </summary>
	private Color32 GetLineColor(int cardType)
	{
		Color32 result = Color.white;
		switch ((AppStrings.ColorIndex)cardType)
		{
		case AppStrings.ColorIndex.RED:
			result = LINE_COLOR_RED;
			break;
		case AppStrings.ColorIndex.GREEN:
			result = LINE_COLOR_GREEN;
			break;
		case AppStrings.ColorIndex.BLUE:
			result = LINE_COLOR_BLUE;
			break;
		}
		return result;
	}

	/// <summary>
	/// Wraps the objects currently held by ItemListCreator, which may be fewer than the cards in
	/// the list.
	/// </summary>
	public List<CardGridItem> GetItemList()
	{
		List<GameObject> contents = m_ItemListCreator.GetContents();
		List<CardGridItem> list = new List<CardGridItem>();
		for (int i = 0; i < contents.Count; i++)
		{
			list.Add(contents[i].GetComponent<CardGridItem>());
		}
		return list;
	}

	public void CardThumResourceRelease()
	{
		if (m_CardListThumResourceKeyList != null)
		{
			for (int i = 0; i < m_CardListThumResourceKeyList.Count; i++)
			{
				SpriteLoader.ReleaseResource2(m_CardListThumResourceKeyList[i]);
			}
		}
	}

	/// <summary>
	/// MapAdjustmenValue is given a copy, so the card's own value list is not passed to it.
	/// </summary>
	public List<Vector2> GetPersonalMapValue(List<int> mapValueList)
	{
		List<int> list = new List<int>(mapValueList);
		PersonalMapConverter.MapAdjustmenValue(list);
		return PersonalMapConverter.ConvertCoordinateList(list, 355);
	}

	/// <summary>
	/// Pushes m_DispType to every item currently held by ItemListCreator.
	/// </summary>
	public void OnDispChange(bool isSE = true)
	{
		if (isSE)
		{
			SoundManager.PlaySE(8u, false);
		}
		List<GameObject> contents = m_ItemListCreator.GetContents();
		for (int i = 0; i < contents.Count; i++)
		{
			contents[i].GetComponent<CardGridItem>().StatusTypeChange(m_DispType);
		}
	}

	/// <summary>
	/// Cycles 0, 1, 2, 3 and then back to 0. For example, a value of 3 becomes 0.
	/// </summary>
	public void OnDispAddChange(bool isSE = true)
	{
		m_DispType++;
		if (m_DispType > 3)
		{
			m_DispType = 0;
		}
		OnDispChange(isSE);
	}

	/// <summary>
	/// Only values above 3 are rejected. No sound is played.
	/// </summary>
	public void SetDispChange(int dispType)
	{
		if (dispType > 3)
		{
			return;
		}
		m_DispType = dispType;
		OnDispChange(isSE: false);
	}

	/// <summary>
	/// Passes each item's own ItemIndex, which need not match its position in the contents list.
	/// </summary>
	public void UpdataDispItem(Action<int, CardGridItem> onUpdate)
	{
		List<GameObject> contents = m_ItemListCreator.GetContents();
		for (int i = 0; i < contents.Count; i++)
		{
			CardGridItem component = contents[i].GetComponent<CardGridItem>();
			onUpdate(component.ItemIndex, component);
		}
	}

	/// <summary>
	/// Releases the keys collected in the current key list.
	/// </summary>
	private void OnDestroy()
	{
		CardThumResourceRelease();
	}
}
