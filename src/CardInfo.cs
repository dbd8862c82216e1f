/*
 * Builds the UI for one card from master data. InitCoroutine looks up a CardData record, loads the
 * card thumbnail and name sprite through SpriteLoader, and picks star, type, frame, crest and
 * curve sprites from the frame atlas by card rarity. Each key the loader returns is kept in a list
 * and handed back to SpriteLoader when the object is destroyed. Taps and long presses are
 * forwarded to callbacks set from outside, and the long-press callback gets the stored card and
 * user IDs. isInitialized is false while a load runs and true once it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardInfo : MonoBehaviour
{
    [SerializeField]		private Image						m_CardImg;
    [SerializeField] 		private Image 						m_FrameImg;
	[SerializeField] 		private Image 						m_TypeColorIcon;
	[SerializeField] 		private Image 						m_EvolvedTypeColorIcon;
	[SerializeField]		private Image						m_FamilyCrestIcon;
	[SerializeField]		private Image						m_CardNameImg;
    [SerializeField]		private Image						m_SCardNameImg;
    [SerializeField] private Image m_CardCurve;
    
    [SerializeField] private Image[] m_RareIcons;
							private Sprite						m_CardResource			= null;
							private Sprite						m_CardNameResource		= null;
							private Sprite						m_FamilyCrestResource	= null;
    [SerializeField] private UnityUIAtlas                       m_CardFrameAtlas;
    [SerializeField] private GameObject                         m_DecorationObj;
    
	[SerializeField] private UtilObjectMove m_UtilObjeveMove;
    [SerializeField] private Image m_AlbumLabel;
    [SerializeField] private Image m_BlackOutImage;
    
    public bool isInitialized { get; private set; }
    
    private System.Action<CardInfo>							m_OnClickCallback			= null;
    private System.Action<uint, uint>                       m_OnLongClickCallback       = null;
    private uint 											m_CardId;
    private uint                                            m_CardUserId;
    private Button 											m_Button					= null;
    private UtilLongPress                                   m_UtilLongPress             = null;
	/// <summary>
	/// Holds keys from every load callback, including ones whose sprite came back null;
	/// ResourceRelease frees each of them on destroy. Repeated Init calls append more keys to the
	/// same list.
	/// </summary>
	private List<ulong>										m_CardInfoResourceKey		= new List<ulong>();

    private const string    CARD_FRAME_BASE_NAME            = "cdf_frame_{0}";
    private const string    CARD_CURVE_FRAME_BASE_NAME      = "cdf_curve_{0}";
    private const string	CARD_CREST_ICON_BASE_NAME		= "cdf_icon_corest_{0}_{1}";
	private const string    CARD_STAR_ICON_BASE_NAME        = "cdf_icon_star_{0}";
    private const string    CARD_TYPE_ICON_BASE_NAME        = "cdf_icon_type_{0}";
    private const string    CARD_TYPE_S_ICON_BASE_NAME      = "cdf_icon_type_s_{0}";
	private const string    CARD_EVOLUTION_TYPE_ICON_BASE_NAME = "cdf_icon_type_{0}_evolution";
	/// <summary>
	/// D2 and D5 zero-pad the rarity and chara ID, so rarity 5 with CharaId 123 gives
	/// "ca_name_0500123".
	/// </summary>
	private const string	CARD_NAME_RESOURCE_NAME			= "ca_name_{0:D2}{1:D5}";
	private const string	RARE_COLOR_GOLD					= "gold";
	private const string    RARE_COLOR_SILVER               = "silver";
	private const string	CARD_CREST_RARE_NAME			= "r";
	private const string	THREE_DIGIT_FORMAT			    = "000";
	
	public uint cardId								{ get { return m_CardId; } }
    /// <summary>
    /// Reports the album label's enabled state, so it reflects the last SetAlbumFlag call or the
    /// prefab's own setting.
    /// </summary>
    public bool isAlbum                             { get { return m_AlbumLabel.enabled; } }
    public UtilObjectMove GetUtilObjectMove 		{ get { return m_UtilObjeveMove;} }
	/// <summary>
	/// The component is looked up once on first access and cached in the backing field.
	/// </summary>
	public Button ButtonComponent					{ get { return m_Button			= m_Button			?? GetComponent<Button>();		 } }
	public UtilLongPress UtilLongPressComponent     { get { return m_UtilLongPress  = m_UtilLongPress   ?? GetComponent<UtilLongPress>();} }

    public void SetDecoration( bool isSet )
    {
        m_DecorationObj.SetActive( isSet );
    }

    /// <summary>
    /// Only stores the values read by OnLongClick. InitCoroutine later overwrites m_CardId with its
    /// own mstID, so the long press reports whichever card ID was set last, paired with this user
    /// ID.
    /// </summary>
    public void CardDetailSetCallback(uint mstCardId, uint cardUserId, System.Action<uint, uint> onLongClickCallback)
    {
        m_CardId = mstCardId;
        m_CardUserId = cardUserId;
        m_OnLongClickCallback = onLongClickCallback;
    }

    /// <summary>
    /// Also enables the button. InitCoroutine disables the button when it starts, so this must be
    /// called after Init is started or the tap is switched off again.
    /// </summary>
    public void SetClickCallback(System.Action<CardInfo> callback)
    {
		ButtonComponentSet(true);
        m_OnClickCallback = callback;
    }

    public void OnClick()
    {
        if(m_OnClickCallback != null)
            m_OnClickCallback(this);
    }

	public void ButtonComponentSet(bool isEnable)
	{
		ButtonComponent.enabled = isEnable;
	}
	
    public void OnLongClick()
    {
        if(m_OnLongClickCallback != null)
            m_OnLongClickCallback(m_CardId, m_CardUserId);
    }
	
	public void LongCallbackComponentSet(bool isEnable)
	{
		UtilLongPressComponent.enabled = isEnable;
	}

    public void SetAlbumFlag(bool enable)
    {
        m_AlbumLabel.enabled = enable;
    }

    /// <summary>
    /// Starts the load on this component and returns the Coroutine so a caller can wait for it; the
    /// object must be active for StartCoroutine to run.
    /// </summary>
    public YieldInstruction Init(uint mstID, int evoState )
    {
        return StartCoroutine(InitCoroutine(mstID, evoState));
    }
    
    /// <summary>
    /// Runs the same load, for nesting inside a caller's own coroutine with yield return.
    /// </summary>
    public IEnumerator InitSetCoroutine(uint mstId, int evoState)
    {
        yield return StartCoroutine(InitCoroutine(mstId, evoState));
    }

	/// <summary>
	/// カード画像リソースの設定
	/// </summary>
	/// <param name="_mstID">mstカードID</param>
	IEnumerator SetCardResource( uint _mstID )
	{
		// The key is recorded even when no sprite is returned, so the release on destroy covers
		// every load request.
		yield return StartCoroutine(SpriteLoader.LoadCardThum(_mstID, (key, useKey, sprite) =>
		{
			if (sprite != null)
			{
				SpriteExtensions.SetSprite(m_CardImg, sprite, false);
			}
			
			m_CardInfoResourceKey.Add(key);
		}));
	}

	/// <summary>
	/// カード名リソースの設定
	/// </summary>
	/// <param name="_mstID">mstカードID</param>
	IEnumerator SetCardNameResource( uint _mstID, int _rare )
	{
		// Without a master record, no name sprite is requested.
		CardData	_mstCard	= MasterDataTable<CardData>.GetRecord(_mstID.ToString());
		if (_mstCard != null)
		{
			string		_path	= string.Format(CARD_NAME_RESOURCE_NAME, _rare, _mstCard.CharaId);
			yield return StartCoroutine(SpriteLoader.LoadCardNameThum(_path, (key, useKey, sprite) =>
			{
				if (sprite != null)
				{
					SpriteExtensions.SetSprite(m_CardNameImg, sprite, false);
				}
				
				m_CardInfoResourceKey.Add(key);
			}));
		}
	}

	/// <summary>
	/// Used only for rarity 2 cards, which show their name in m_SCardNameImg instead of
	/// m_CardNameImg.
	/// </summary>
	IEnumerator SetSCardNameResource( uint _mstID )
	{
		yield return StartCoroutine(SpriteLoader.LoadSCardNameThum(_mstID, (key, useKey, sprite) =>
		{
			if (sprite != null)
			{
				SpriteExtensions.SetSprite(m_SCardNameImg, sprite, false);
			}
			
			m_CardInfoResourceKey.Add(key);
		}));
	}

	/// <summary>
	/// カード情報初期化
	/// </summary>
	/// <param name="mstID">mstカードID</param>
	IEnumerator InitCoroutine(uint mstID, int evoState)
	{
	    m_CardId = mstID;
	    // Cleared first so callers polling isInitialized see the card as loading. The button stays
	    // off until SetClickCallback enables it again.
	    isInitialized = false;
        ButtonComponentSet(false);
        CardData _mstCard = MasterDataTable<CardData>.GetRecord(mstID.ToString());

		// The thumbnail loads even when no master record exists; the rest of the setup is skipped
		// in that case.
		yield return StartCoroutine(SetCardResource(mstID));

		if(_mstCard != null)
		{
		    var    rareColor  = "";
		    // Rarity 4 and above uses gold star sprites, and lower rarities use silver.
		    if (_mstCard.CardRare >= 4)
		    {
		        rareColor = RARE_COLOR_GOLD;
		    }
		    else
		    {
		        rareColor = RARE_COLOR_SILVER;
		    }
		    for (int i = 0; i < m_RareIcons.Length; i++)
		    {
		        SpriteExtensions.SetSprite(m_RareIcons[i], m_CardFrameAtlas.GetSprite(string.Format(CARD_STAR_ICON_BASE_NAME, rareColor)), false);
                // Icon i shows when i < CardRare, so CardRare 3 shows the first three stars and
                // hides the rest.
                m_RareIcons[i].gameObject.SetActive(_mstCard.CardRare - 1 >= i);
            }

		    // Rarity 2 gets the small type icon, no frame, no crest and a separate name image; all
		    // other rarities share the regular path.
		    if (_mstCard.CardRare == 2)
		    {
                SpriteExtensions.SetSprite(m_TypeColorIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_TYPE_S_ICON_BASE_NAME, TextKeyResolver.GetColorNameByCode(_mstCard.ElementId))), true);
            }
            else
            {
                SpriteExtensions.SetSprite(m_TypeColorIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_TYPE_ICON_BASE_NAME, TextKeyResolver.GetColorNameByCode(_mstCard.ElementId))), true);
            }
			// 進化済みならマークを付ける
			m_EvolvedTypeColorIcon.gameObject.SetActive(evoState == 2);
			// evoState 2 marks an evolved card; any other value hides the evolved icon.
			if (evoState == 2)
			{
				SpriteExtensions.SetSprite(m_EvolvedTypeColorIcon, m_CardFrameAtlas, string.Format(CARD_EVOLUTION_TYPE_ICON_BASE_NAME, TextKeyResolver.GetColorNameByCode(_mstCard.ElementId)), false);
			}
		    
	        if (_mstCard.CardRare == 2)
	        {
	            m_FrameImg.gameObject.SetActive(false);
	        }
	        else
	        {
                m_FrameImg.gameObject.SetActive(true);
                SpriteExtensions.SetSprite(m_FrameImg, m_CardFrameAtlas.GetSprite(string.Format(CARD_FRAME_BASE_NAME, TextKeyResolver.GetRarityShortCode(_mstCard.CardRare))), false);
            }
            
			// 名前入りのテクスチャを読み込む
			m_SCardNameImg.gameObject.SetActive(_mstCard.CardRare == 2);
			m_CardNameImg.gameObject.SetActive(_mstCard.CardRare != 2);
		    if (_mstCard.CardRare == 2)
		    {
		        yield return StartCoroutine(SetSCardNameResource(mstID));
		    }
		    else
		    {
		        // Rarity 4 requests the rarity 5 name sprite, so both share names starting
		        // "ca_name_05"; other rarities use their own number.
		        yield return StartCoroutine(SetCardNameResource(mstID, _mstCard.CardRare == 4 ? 5 : _mstCard.CardRare));
		    }

		    SetCrest(_mstCard);

            SetCurve(_mstCard);
		}

        // The decoration is hidden only for card ID 0, whether or not a master record was found.
        m_DecorationObj.SetActive(mstID != 0);
        
        isInitialized = true;
    }
    
    void SetCrest(CardData _mstCard)
    {
        // Shown for every rarity but 2. If the chara or union record is missing, the icon stays
        // visible with whatever sprite it already had.
        m_FamilyCrestIcon.gameObject.SetActive(!(_mstCard.CardRare == 2));

        if (_mstCard.CardRare != 2)
        {
            CharaRecord clan = MasterDataTable<CharaRecord>.GetRecord(_mstCard.CharaId.ToString());
            if (clan != null)
            {
                UnionData crest = MasterDataTable<UnionData>.GetRecord(clan.UnionId.ToString());
                if (crest != null)
                {
                    // Rarity 4 uses the fixed "r" code instead of the rarity short code. The union
                    // ID is padded to three digits, so 7 becomes "007".
                    if (_mstCard.CardRare == 4)
                    {
                        SpriteExtensions.SetSprite(m_FamilyCrestIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_CREST_ICON_BASE_NAME, CARD_CREST_RARE_NAME, crest.UnionId.ToString(THREE_DIGIT_FORMAT))), false);
                    }
                    else
                    {
                        SpriteExtensions.SetSprite(m_FamilyCrestIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_CREST_ICON_BASE_NAME, TextKeyResolver.GetRarityShortCode(_mstCard.CardRare), crest.UnionId.ToString(THREE_DIGIT_FORMAT))), false);
                    }
                }
            }
        }
    }
    
    void SetCurve(CardData _mstCard)
    {
        // Only rarities 4 and 5 get the curve overlay.
        m_CardCurve.gameObject.SetActive(_mstCard.CardRare == 4 || _mstCard.CardRare == 5);
        if (_mstCard.CardRare == 4 || _mstCard.CardRare == 5)
        {
            SpriteExtensions.SetSprite(m_CardCurve, m_CardFrameAtlas.GetSprite(string.Format(CARD_CURVE_FRAME_BASE_NAME, TextKeyResolver.GetRarityShortCode(_mstCard.CardRare))), false);
        }
    }

    void ResourceRelease()
    {
        // Releases each key but leaves the list itself as it is.
        for (int i = 0; i < m_CardInfoResourceKey.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_CardInfoResourceKey[i]);
        }
    }

    void OnDestroy()
    {
        ResourceRelease();
    }

    /// <summary>
    /// Tints the overlay and toggles it; passing isOn as false hides the overlay but still applies
    /// the color.
    /// </summary>
    public void SetBlackout(Color color, bool isOn = true)
    {
        m_BlackOutImage.color = color;
        m_BlackOutImage.gameObject.SetActive(isOn);
    }
}
