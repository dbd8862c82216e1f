/*
 * Builds and runs one gacha page's UI. Init fills the page from a GachaInfo: the title with its
 * arrows, the description, the end-time label, the key visual, the frame and the stone counts,
 * then sets up the draw buttons. When GachaType is 3, the page works from the UnionGachas list
 * instead, tracking a current union index and set ID and keeping per-union arrays of emission data
 * and popups. The rate button fetches emission data through Api.Request the first time, caches it,
 * and opens a popup that is reused afterwards. Init subscribes UpdateStoneLabel to
 * GameDataHub.LevelChanged, so StoneItemUpdateEventDelete must pair with each Init call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャページ1枚分の表示
/// </summary>
public class GachaPageItem : MonoBehaviour
{
	[SerializeField] 
	private UnityEngine.UI.Text m_DescriptionTitleLbl;			//!< ガチャ説明タイトル

	[SerializeField]
	private UnityEngine.UI.Text m_DescriptionLbl;				//!< 説明文

	[SerializeField]
	private UnityEngine.UI.Text m_PeriodLbl;					//!< ガチャ期間のラベル

	[SerializeField] 
	private UnityEngine.UI.Image m_DescriptionLeftArrowIcon;	//!< ガチャ説明タイトルの左矢印

	[SerializeField]
	private UnityEngine.UI.Image m_DescriptionRightArrowIcon;	//!< ガチャ説明タイトルの右矢印

	[SerializeField]
	private Image m_GachaFlameImg;								//!< ガチャフレーム	

	[SerializeField]
	private Image m_GachaKeyVisualImg;							//!< ガチャキービジュアル

	[SerializeField]
	private GachaBtnItem m_SingleGachaBtnItem;					//!< 1回引くボタン

	[SerializeField]
	private GachaBtnItem m_MultiGachaBtnItem;					//!< 10回引くボタン

	[SerializeField] 
	private GameObject m_GachaPeriodRoot;						//!< ガチャ期間のルートオブジェクト

	[SerializeField] 
	private GameObject m_UnionChangeBtnObj;						//!< 同盟切替ボタンのGameObject

	[SerializeField]
	private RectTransform m_GachaExplainInFlame;				//!< ガチャ説明文言フレーム

	[SerializeField]
	private RectTransform m_GachaExplainOutFlame;				//!< ガチャ説明外枠フレーム

	// ユニオンガチャ用のプロパティ
	[SerializeField]
	private Image m_UnionFlameImg;								//!< 同盟フレーム

	[SerializeField] 
	private Text m_UnionNameLbl;								//!< 同盟名ラベル

	[SerializeField]
	private GameObject m_DisChargeBtn;							//!< 排出率表示ボタン

	[SerializeField] 
	private GameObject m_UnionDisChargeBtn;						//!< 同盟ガチャ用排出率表示ボタン

	[SerializeField]
	private UnityUIAtlas m_GachaAtlas;								//!< ガチャで使用するスプライトアトラス	

	[SerializeField]
	private UnityEngine.UI.Text m_BillingItemCountLbl;			//!< 課金アイテム数ラベル

	[SerializeField]
	private UnityEngine.UI.Text m_NotBillingItemCountLbl;		//!< 無料アイテム数ラベル

	/// <summary>
	/// Top-left and bottom-right corners passed to WebviewManager.CreatePopup when the detail view
	/// opens.
	/// </summary>
	static private readonly Vector3 c_WebviewStartPosVec = new Vector3(-477.4f, 177.6f);		//!< WebView表示位置(左上)
	static private readonly Vector3 c_WebviewEndPosVec = new Vector3(477.6f, -185.1f);		//!< WebView表示位置(右下)

	/// <summary>
	/// Cached emission response for non-type-3 pages. Once it is set, m_NeedEmissionRequest becomes
	/// false and later clicks only reopen the popup.
	/// </summary>
	private ResponseBinder m_EmissionData = null;												//!< 通常ガチャの提供割合データ
	private List<UiSettingsLoader> m_UnionGachaList = null;									//!< 同盟ガチャのリスト

	private bool m_ExpandWebview = false;														//!< WebViewを展開しているか
	private GachaInfo m_GachaInfo = null;														//!< 選択されているガチャデータ
	private string m_ModalLinkUrl = null;														//!< ガチャ詳細のURL
	/// <summary>
	/// Stays -1 on non-type-3 pages. On type-3 pages it indexes both union arrays and is passed to
	/// GachaManager.GachaCheck when a draw button is clicked.
	/// </summary>
	private int m_CurUnionIndex;																//!< 選択されている同盟ガチャのインデックス

	private const string CHARA_GACHA_BASE_ARMY_IMG_NAME = "gch_base_army_{0}";					//!< 同盟フレームの画像名

	private const string GACHA_FRAME_IMG_NAME = "gch_frame_{0}";  								//!< ガチャ形を決めるフレーム画像
	/// <summary>
	/// Sent as gachaSetID by RequestGachaEmission. Every path that changes the shown gacha must
	/// update it before a rate request.
	/// </summary>
	private uint m_CurGachaSetID = 0;															//!< 選択されているガチャセットのID

	/// <summary>
	/// The horizontal shift applied to each arrow for every title character beyond the first.
	/// </summary>
	private const int DESC_LINE_CHAR_SIZE1 = 12;												//!< タイトル1文字当たりの矢印移動量
	private const int UNION_EXPLAIN_RESIZE = 65;												//!< 同盟ガチャ時の説明フレーム縮小量
	private const int UNION_EXPLAIN_OFFSET = 33;												//!< 同盟ガチャ時の説明フレーム移動量

	private const string PERIOD_FORMAT = "{0} <color=#A8932C>{1}<size=14>{2}</size></color>まで";	//!< 期間表示のフォーマット
	private const string FRAME_COLOR_PURPLE = "purple";										//!< フレーム画像名(紫)
	private const string FRAME_COLOR_PAID_ONLY = "paid_only";									//!< フレーム画像名(有償限定)

	private PopupGachaDisChargeList m_CurPopupGachaDisChargeList = null;						//!< 通常ガチャの提供割合ポップアップ
	/// <summary>
	/// Assigned at the end of Init. The rate-popup methods branch on it being 3 to choose the union
	/// arrays over the single cache.
	/// </summary>
	private int m_PreGachaType = 0;																//!< 表示中のガチャタイプ

	/// <summary>
	/// Both union arrays stay null until SetUnionDataInfo sizes them to UnionGachas.Count. Their
	/// slots line up with m_CurUnionIndex.
	/// </summary>
	private PopupGachaDisChargeList[] m_UnionDisChargePopupList = null;						//!< 同盟ガチャの提供割合ポップアップ
	private ResponseBinder[] m_UnionEmissionDataList = null;									//!< 同盟ガチャの提供割合データ

	private bool m_NeedEmissionRequest = true;													//!< 提供割合の取得通信が必要か

	//!< 説明文の左矢印に設定位置
	private Vector3 m_DescriptionLeftArrowLocalPos = Vector3.zero;
	//!< 説明文の右矢印に設定位置
	private Vector3 m_DescriptionRightArrowLocalPos = Vector3.zero;

	//---------------------------------------------------------------------
	// ガチャ詳細ボタンを押した時の処理
	//---------------------------------------------------------------------
	public void GachaDetailOnClick()
	{
		// ボタンのSEが再生されます
		ScreenManager.TouchGuardEnabled = true;
		// The touch guard turned on here is turned off by the WebView popup's close callback.
		SoundManager.PlaySE(2u, false);

		// Type 4 titles prefer DisplaySubName when it is non-empty and fall back to DisplayName.
		// Init applies the same rule to the label, so both show the same text.
		string gText = string.Empty;
		if (m_GachaInfo.GachaType == 4)
		{
			if (!string.IsNullOrEmpty(m_GachaInfo.DisplaySubName))
			{
				gText = m_GachaInfo.DisplaySubName;
			}
			else
			{
				gText = m_GachaInfo.DisplayName;
			}
		}
		else
		{
			gText = m_GachaInfo.DisplayName;
		}

		// WebViewを開きます
		if (m_ExpandWebview == false)
		{
			// The close callback flips the flag back, so the next click opens the view again
			// rather than deleting it.
			m_ExpandWebview = !m_ExpandWebview;
			SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(c_WebviewStartPosVec, c_WebviewEndPosVec, string.Format(TextCatalog.GetText(TextKeys.GachaDetailTitle, string.Empty), gText), AppStrings.WebviewCommonPrefabPath, null, () => { m_ExpandWebview = !m_ExpandWebview; ScreenManager.TouchGuardEnabled = false; });
			// Loads the DetailUrl captured by Init.
			SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(m_ModalLinkUrl, null);
		}
		else
		{
			// A click while the view is open deletes it instead of opening a second one.
			m_ExpandWebview = !m_ExpandWebview;
			SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		}
	}

	//-------------------------------------------------
	// 排出率ボタンを押した時
	//-------------------------------------------------
	public void DischargeRateOnClick()
	{
		ScreenManager.TouchGuardEnabled = true;
		SoundManager.PlaySE(2u, false);

		// 同盟ガチャ
		if(m_PreGachaType == 3)
		{
			// A request is sent only when the current union has neither a popup nor data. A popup
			// only exists after data arrived, so this amounts to "no data yet".
			if(m_UnionDisChargePopupList[m_CurUnionIndex] == null && m_UnionEmissionDataList[m_CurUnionIndex] == null)
			{
				RequestGachaEmission();
			}
			else
			{
				ShowDisChargePopup();
			}
		}
		else if(m_NeedEmissionRequest)
		{
			RequestGachaEmission();
		}
		else
		{
			ShowDisChargePopup();
		}
	}

	//-------------------------------------------------
	// 提供割合ポップアップを開く処理
	//-------------------------------------------------
	private void ShowDisChargePopup()
	{
		if(m_PreGachaType == 3)
		{
			// Does nothing while the current union's data is still missing.
			if(m_UnionEmissionDataList[m_CurUnionIndex] != null)
			{
				if(m_UnionDisChargePopupList[m_CurUnionIndex] == null)
				{
					// The first show creates the popup and keeps it. Later shows call Open on that
					// same instance with the cached data, so each union index ends up with one
					// popup.
					m_UnionDisChargePopupList[m_CurUnionIndex] = PopupManager.ShowPopupGachaDisChargeList(TextCatalog.GetText(TextKeys.GachaDisChargeTitle, string.Empty), m_UnionEmissionDataList[m_CurUnionIndex]);
				}
				else
				{
					m_UnionDisChargePopupList[m_CurUnionIndex].Open(m_UnionEmissionDataList[m_CurUnionIndex]);
				}
			}
		}
		else if(m_EmissionData != null)
		{
			if(m_CurPopupGachaDisChargeList == null)
			{
				m_CurPopupGachaDisChargeList = PopupManager.ShowPopupGachaDisChargeList(TextCatalog.GetText(TextKeys.GachaDisChargeTitle, string.Empty), m_EmissionData);
			}
			else
			{
				m_CurPopupGachaDisChargeList.Open(m_EmissionData);
			}
		}
	}

	//-------------------------------------------------
	// 提供割合の取得通信
	//-------------------------------------------------
	private void RequestGachaEmission()
	{
		// The request body carries the user ID and the set ID current when the request is sent.
		// The reply arrives in OnGachaEmissionGetData, and RetryWait is supplied as the retry
		// wait.
		var sendData = new Hashtable();
		sendData["userID"]  = GameDataHub.UserId;
		sendData["gachaSetID"] = m_CurGachaSetID;

		Api.Request(
			"gacha/gachaEmissions",
			sendData,
			OnGachaEmissionGetData,
			RetryWait,
			true);
	}

	//-------------------------------------------------
	// 通信リトライ時の待機
	//-------------------------------------------------
	private IEnumerator RetryWait()
	{
		// Waits a single frame before a retry.
		yield return null;
	}

	//-------------------------------------------------
	// 提供割合取得コールバック
	//-------------------------------------------------
	private void OnGachaEmissionGetData(object a_data)
	{
		// A null response leaves every cache untouched, so the next rate click issues the request
		// again.
		if(a_data != null)
		{
			if(m_PreGachaType == 3)
			{
				// Stored under the union index current when the response arrives, which is also
				// the slot ShowDisChargePopup reads next.
				m_UnionEmissionDataList[m_CurUnionIndex] = new ResponseBinder(a_data);
			}
			else
			{
				m_EmissionData = new ResponseBinder(a_data);
				m_NeedEmissionRequest = false;
			}

			ShowDisChargePopup();
		}
	}

	//-------------------------------------------------
	// 同盟切替ポップアップを開く処理
	//-------------------------------------------------
	public void OnUnionChangePopup()
	{
		SoundManager.PlaySE(2u, false);

		if(m_UnionGachaList == null)
		{
			return;
		}

		PopupManager.ShowPopupGachaUnionChange(TextCatalog.GetText(TextKeys.UnionChangeTitle, string.Empty), m_CurUnionIndex, m_UnionGachaList, ChangeUnion);
	}

	//-------------------------------------------------
	// ガチャ情報を渡す処理
	//-------------------------------------------------
	public void Init(GachaInfo gachaInfoData, Sprite gachaImageSprite, int setIndex=-1)
	{
		// ガチャの情報をセット
		m_GachaInfo = gachaInfoData;
		m_ModalLinkUrl = gachaInfoData.DetailUrl;

		string gText = string.Empty;
		// Each call adds another handler. StoneItemUpdateEventDelete removes one.
		GameDataHub.LevelChanged += UpdateStoneLabel;

		// ガチャの説明文を表示
		if (gachaInfoData.GachaType == 4) 
		{
			if (!string.IsNullOrEmpty (gachaInfoData.DisplaySubName)) 
			{
				m_DescriptionTitleLbl.text = gachaInfoData.DisplaySubName;
				gText = gachaInfoData.DisplaySubName;
			}
			else 
			{
				m_DescriptionTitleLbl.text = gachaInfoData.DisplayName;
				gText = gachaInfoData.DisplayName;
			}
		}
		else 
		{
			m_DescriptionTitleLbl.text = gachaInfoData.DisplayName;
			gText = gachaInfoData.DisplayName;
		}

		// 矢印座標の基準を設定する
		if(m_DescriptionLeftArrowLocalPos == Vector3.zero)
		{
			m_DescriptionLeftArrowLocalPos = m_DescriptionLeftArrowIcon.transform.localPosition;
		}
		
		if(m_DescriptionRightArrowLocalPos == Vector3.zero)
		{
			m_DescriptionRightArrowLocalPos = m_DescriptionRightArrowIcon.transform.localPosition;
		}
		
		// タイトルの文字数に合わせて矢印座標を調整する
		m_DescriptionLeftArrowIcon.transform.localPosition = m_DescriptionLeftArrowLocalPos;
		m_DescriptionRightArrowIcon.transform.localPosition = m_DescriptionRightArrowLocalPos;
		
		var changeLeftLocalPos = m_DescriptionLeftArrowIcon.transform.localPosition;
		var changeRightLocalPos = m_DescriptionRightArrowIcon.transform.localPosition;
		// The shift is (length - 1) * 12. For a 5-character title that is 48, so the left arrow
		// moves -48 and the right +48. A 1-character title leaves them in place, and an empty
		// title moves them 12 inward.
		changeLeftLocalPos.x -= (gText.Length - 1) * DESC_LINE_CHAR_SIZE1;
		changeRightLocalPos.x += (gText.Length - 1) * DESC_LINE_CHAR_SIZE1;

		m_DescriptionLeftArrowIcon.transform.localPosition = changeLeftLocalPos;
		m_DescriptionRightArrowIcon.transform.localPosition = changeRightLocalPos;

		m_DescriptionLbl.text = gachaInfoData.Description;		// ガチャの説明文 本文
		
		// ガチャ期間表示
		SetConvertPeriod(gachaInfoData);

		// キービジュアルデータセット
		SpriteExtensions.SetSprite(m_GachaKeyVisualImg, gachaImageSprite, true);

		// ガチャ種別に対応したフレームをセットする
		SetGachaFlameSprite(gachaInfoData);

		// 石データの更新
		UpdateStoneLabel();

		// 通常ボックスの初期化か、ユニオン初期化か
		if(gachaInfoData.GachaType == 3)
		{
			// The union path sets the buttons and set ID from the first union, so the later
			// ChangeUnion call can override them.
			SetUnionDataInfo(gachaInfoData);

			// The default of -1 keeps the first union. Any other value switches to that entry
			// through the same ChangeUnion path the union-change popup uses.
			if(setIndex != -1)
			{
				ChangeUnion(setIndex);
			}
		}
		else
		{
			// A draw exists only when its RawData casts to a dictionary. A missing draw is passed
			// as null so SetGachaButtons hides its button.
			var multiData = gachaInfoData.MultiDraw.RawData as Dictionary<string,object>;
			var singleData = gachaInfoData.SingleDraw.RawData as Dictionary<string, object>;

			SetGachaButtons(
				(singleData != null) ? gachaInfoData.SingleDraw : null,
				(multiData != null) ? gachaInfoData.MultiDraw : null,
				gachaInfoData.GachaType);
			
			m_CurUnionIndex = -1;
			// Prefers the single draw's set ID and falls back to the multi draw's.
			m_CurGachaSetID = (singleData != null) ? gachaInfoData.SingleDraw.GachaSetId : gachaInfoData.MultiDraw.GachaSetId;
		}

		// Assigned last, so the rate and cleanup methods branch on this page's type only after
		// setup finishes.
		m_PreGachaType = gachaInfoData.GachaType;
	}

	//-------------------------------------------------
	// ガチャ期間を表示する処理
	//-------------------------------------------------
	private void SetConvertPeriod(GachaInfo gachaInfoData)
	{
		// 期間表示
		DateTime nullDate = new DateTime();
		// A default DateTime end time is treated as "no end", and the period root is hidden in
		// that case.
		if(gachaInfoData.EndTime.CompareTo(nullDate) != 0)
		{
			var retText = GetConvertPeriod(gachaInfoData.EndTime);
			m_PeriodLbl.text = retText;
		}
		else
		{
			m_GachaPeriodRoot.SetActive(false);
		}
	}

	//---------------------------------------------------------------------
	// ガチャフレームを設定する
	//---------------------------------------------------------------------
	private void SetGachaFlameSprite(GachaInfo gachaInfoData)
	{
		// Type 2 loads the "purple" frame and type 5 the "paid_only" frame, each formatted into
		// "gch_frame_{0}" and looked up in m_GachaAtlas.
		switch(gachaInfoData.GachaType)
		{
		case 2:
			SpriteExtensions.SetSprite(m_GachaFlameImg, m_GachaAtlas.GetSprite(string.Format(GACHA_FRAME_IMG_NAME, FRAME_COLOR_PURPLE)), false);
			break;

		case 5:
			SpriteExtensions.SetSprite(m_GachaFlameImg, m_GachaAtlas.GetSprite(string.Format(GACHA_FRAME_IMG_NAME, FRAME_COLOR_PAID_ONLY)), false);
			break;
			
		default:
			break;
		}
	}

	//-------------------------------------------------
	// 同盟ガチャの情報をセットする
	//-------------------------------------------------
	private void SetUnionDataInfo(GachaInfo gachaInfoData)
	{
		// When UnionGachas is null nothing is set up, and the union arrays stay null.
		if(gachaInfoData.UnionGachas != null)
		{
			m_UnionDisChargePopupList = new PopupGachaDisChargeList[gachaInfoData.UnionGachas.Count];
			m_UnionEmissionDataList = new ResponseBinder[gachaInfoData.UnionGachas.Count];
			// The master record is keyed by the first union's MstUnionLabelId converted to a
			// string.
			var unionData = MasterDataTable<UnionData>.GetRecord(gachaInfoData.UnionGachas[0].MstUnionLabelId.ToString());

			m_UnionNameLbl.text = unionData.Name;
			
			m_UnionGachaList = gachaInfoData.UnionGachas;
			// Union set IDs always come from SingleAsset, which is passed to SetGachaButtons
			// without a RawData check.
			m_CurGachaSetID = gachaInfoData.UnionGachas[0].SingleAsset.GachaSetId;
			
			var multiData = m_GachaInfo.UnionGachas[0].MultiAsset.RawData as Dictionary<string,object>;
			
			SetGachaButtons(
				m_GachaInfo.UnionGachas[0].SingleAsset, 
				(multiData != null) ? m_GachaInfo.UnionGachas[0].MultiAsset : null, 
				m_GachaInfo.GachaType);

			// The outer and inner explain frames each lose 65 in height and move up 33. For
			// example, a height of 300 becomes 235. These are relative changes, applied again on
			// every call.
			var rectSize = m_GachaExplainOutFlame.sizeDelta;
			rectSize.y -= UNION_EXPLAIN_RESIZE;
			
			m_GachaExplainOutFlame.sizeDelta = rectSize;
			
			var newLocalPos = m_GachaExplainOutFlame.transform.localPosition;
			newLocalPos.y += UNION_EXPLAIN_OFFSET;
			
			m_GachaExplainOutFlame.transform.localPosition = newLocalPos;
			
			var inSize = m_GachaExplainInFlame.sizeDelta;
			inSize.y -= UNION_EXPLAIN_RESIZE;
			
			m_GachaExplainInFlame.sizeDelta = inSize;
			
			var newLocalPosIn = m_GachaExplainInFlame.transform.localPosition;
			newLocalPosIn.y += UNION_EXPLAIN_OFFSET;
			
			m_GachaExplainInFlame.transform.localPosition = newLocalPosIn;
			
			// Union pages swap the normal rate button for the union one and show the union frame
			// and switch button.
			m_DisChargeBtn.SetActive(false);
			m_UnionDisChargeBtn.SetActive(true);
			m_UnionFlameImg.gameObject.SetActive(true);
			
			SetUnionFlameSprite(gachaInfoData.UnionGachas[0].MstUnionLabelId);

			m_UnionChangeBtnObj.SetActive(true);
		}
	}

	//-------------------------------------------------
	// 表示する同盟ガチャを切り替える
	//-------------------------------------------------
	private void ChangeUnion(int index)
	{		
		// This also serves as the union-change popup's callback. Index is used directly against
		// UnionGachas and the arrays sized from it.
		if(m_GachaInfo.UnionGachas != null)
		{
			m_CurUnionIndex = index;

			var unionData = MasterDataTable<UnionData>.GetRecord(m_GachaInfo.UnionGachas[index].MstUnionLabelId.ToString());
			m_UnionNameLbl.text = unionData.Name;

			SetUnionFlameSprite(m_GachaInfo.UnionGachas[index].MstUnionLabelId);

			var multiData = m_GachaInfo.UnionGachas[index].MultiAsset.RawData as Dictionary<string,object>;

			SetGachaButtons(
				m_GachaInfo.UnionGachas[index].SingleAsset, 
				(multiData != null) ? m_GachaInfo.UnionGachas[index].MultiAsset : null, 
				m_GachaInfo.GachaType);

			// Updated so the next rate request targets the selected union.
			m_CurGachaSetID = m_GachaInfo.UnionGachas[index].SingleAsset.GachaSetId;
		}
	}

	//-------------------------------------------------
	// ガチャを引くボタンをセットする
	//-------------------------------------------------
	private void SetGachaButtons(GachaInfoScreen singleItem, GachaInfoScreen multiItem, int gachaType)
	{
		// Button positions are shifted relative to their current spot based on which buttons are
		// active. A missing single draw moves the multi button left 130 and hides the single
		// button.
		if(singleItem != null)
		{
			// The lambda reads m_CurUnionIndex when clicked, so it follows later union switches.
			m_SingleGachaBtnItem.Init(singleItem, gachaType, () => GachaManager.GachaCheck(m_GachaInfo, singleItem, m_CurUnionIndex, UpdateStoneLabel));
		}
		else
		{
			var offset = m_MultiGachaBtnItem.transform.localPosition;

			offset.x -= 130f;
			
			m_MultiGachaBtnItem.transform.localPosition = offset;
			m_SingleGachaBtnItem.gameObject.SetActive(false);
		}

		if(multiItem != null)
		{
			// Re-showing a hidden multi button moves the single button 135 left, which undoes the
			// +135 applied when the multi button was hidden.
			if(!m_MultiGachaBtnItem.gameObject.activeSelf)
			{
				var restore = m_SingleGachaBtnItem.transform.localPosition;
				restore.x -= 135f;
				m_SingleGachaBtnItem.transform.localPosition = restore;
				m_MultiGachaBtnItem.gameObject.SetActive(true);
			}
			m_MultiGachaBtnItem.Init(multiItem, gachaType, () => GachaManager.GachaCheck(m_GachaInfo, multiItem, m_CurUnionIndex, UpdateStoneLabel));
		}
		else if(m_MultiGachaBtnItem.gameObject.activeSelf)
		{
			// A missing multi draw, while its button is shown, moves the single button 135 right
			// and hides the multi button. An already hidden multi button is left alone, so the
			// shift is not applied twice.
			var offset = m_SingleGachaBtnItem.transform.localPosition;

			offset.x += 135f;
			
			m_SingleGachaBtnItem.transform.localPosition = offset;
			m_MultiGachaBtnItem.gameObject.SetActive(false);
		}
	}

	//-------------------------------------------------
	// 同盟フレームの画像をセットする
	//-------------------------------------------------
	private void SetUnionFlameSprite(uint unionId)
	{
		// The union ID is formatted into "gch_base_army_{0}" and looked up in the gacha atlas.
		SpriteExtensions.SetSprite(m_UnionFlameImg, m_GachaAtlas, string.Format(CHARA_GACHA_BASE_ARMY_IMG_NAME, unionId), false);
	}

	//-------------------------------------------------
	// 石の所持数表示を更新する
	//-------------------------------------------------
	private void UpdateStoneLabel()
	{
		// Either label may be unassigned. "#,0" adds group separators, so 1234567 displays as
		// "1,234,567".
		if(m_BillingItemCountLbl != null)
		{
			m_BillingItemCountLbl.text = GameDataHub.Index.ToString("#,0");
		}

		if(m_NotBillingItemCountLbl != null)
		{
			m_NotBillingItemCountLbl.text = GameDataHub.Level.ToString("#,0");
		}
	}

	//-------------------------------------------------
	// 石の更新イベントを解除する
	//-------------------------------------------------
	public void StoneItemUpdateEventDelete()
	{
		// Removes one LevelChanged subscription added by Init.
		GameDataHub.LevelChanged -= UpdateStoneLabel;
	}

	//-------------------------------------------------
	// ガチャボタンのリソースを解放する
	//-------------------------------------------------
	public void GachaBtnResourceUnload()
	{
		// Releases resources held by both draw buttons, whether or not they are active.
		m_SingleGachaBtnItem.ItemResourceUnload();
		m_MultiGachaBtnItem.ItemResourceUnload();
	}

	//-------------------------------------------------
	// 提供割合ポップアップを削除する
	//-------------------------------------------------
	public void DisChargePopupDelete()
	{
		if(m_PreGachaType == 3)
		{
			// Each existing union popup first releases its thumbnail resources. Its GameObject is
			// then destroyed 0.1 seconds after the release callback runs.
			for (var i = 0; i < m_UnionDisChargePopupList.Length; i++)
			{
				if(m_UnionDisChargePopupList[i] != null)
				{
					// A per-iteration copy, so each callback destroys its own popup rather than
					// reading the loop variable's final value.
					var index = i;
					m_UnionDisChargePopupList[i].DisChargeThumnailResource(() => Destroy(m_UnionDisChargePopupList[index].gameObject, 0.1f));
				}
			}
		}
		else if(m_CurPopupGachaDisChargeList != null)
		{
			m_CurPopupGachaDisChargeList.DisChargeThumnailResource(() => Destroy(m_CurPopupGachaDisChargeList.gameObject, 0.1f));
		}
	}

	//---------------------------------------------------------------------
	// 期間表示用の文字列を作る
	//---------------------------------------------------------------------
	public string GetConvertPeriod(System.DateTime convertData)
	{
		// Formats with the ja-JP culture. The time goes in the coloured span and the seconds in a
		// smaller size, so 18:30:45 renders as 18:30 followed by :45, before the closing まで.
		CultureInfo culturedInfo = new CultureInfo("ja-JP");

		string gDate = convertData.ToString("yyyy/MM/dd", culturedInfo);
		string gTime = convertData.ToString("HH:mm", culturedInfo);
		string gSec = convertData.ToString(":ss", culturedInfo);

		return string.Format(PERIOD_FORMAT, gDate, gTime, gSec);
	}
}
