/*
 * Builds a personal map menu for one unit card. It draws the card's values as the corners of two
 * deformable map images. From the master tables it gathers, for each category, the name, each
 * bonus threshold as a percentage of the category maximum, the status names, and which bonuses the
 * card has opened. Init or InitUpdate must run first, since they fill the per-category lists that
 * OnCategoryDown hands to the category window. UpdateStart is a coroutine that morphs the second
 * map from the stored values to a new card's values along curves. MapUpdateSkip ends that morph
 * early by setting the shared is_update_animation flag and drawing the final shape at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自己紹介マップメニュー
/// </summary>
public class PersonalMapMenu : MonoBehaviour
{
	/// <summary>
	/// Size of both sprite arrays; OnCategoryDown and ResetSelectIndex index them by button index,
	/// so there can be no more category buttons than this.
	/// </summary>
	private readonly static int SPRITE_NUM                = 5;
	private readonly static float UPDATA_TIME             = 0.05f;
	private readonly static float SKIP_INTERVAL_TIME      = 0.15f;
	/// <summary>
	/// Length in seconds of the morph; UpdateStart divides elapsed time by it to get the curve
	/// input.
	/// </summary>
	private readonly static float UPDATE_LIMIT_TIME       = 2f;
	private readonly static Color32 AFTER_MAP_PRESET_COL  = new Color32(255, 255, 255, 120);
	private readonly static Color32 SKIP_MAP_PRESET_COL   = new Color32(255, 135, 135, 51);
	/// <summary>
	/// Formatted with a two-digit number via NUM_OF_INT, so button index 0 loads
	/// "skp_btn_skpmap_01_on".
	/// </summary>
	private readonly static string SELECT_BTN_IMG_NAME    = "skp_btn_skpmap_{0}_on";
	private readonly static string NON_SELECT_BTN_IMG_NAME = "skp_btn_skpmap_{0}_off";
	private readonly static string NUM_OF_INT             = "00";
	
	[SerializeField]
	private DeformationalImage m_personalMap;			//自己紹介マップ
	[SerializeField]
	private DeformationalImage m_AfterPersonalMap;		//更新時後半マップ
	
	/// <summary>
	/// Filled in the table order of matching Personal records; that order defines the category
	/// index shared by every per-category list and by OnCategoryDown.
	/// </summary>
	private List<string> category_name_list;			//パラメータカテゴリーネームリスト
	
	[SerializeField]
	private Text[] m_TextLbls;	//パラメータカテゴリー名ラベル
	[SerializeField]
	private Image[] m_CategoryBtnImgs;	//パラメーターカテゴリーボタンイメージ
	[SerializeField]
	private Button[] m_CategoryButtons;	//パラメータカテゴリーボタン
	
	[SerializeField]
	private PersonalParameterCategory m_PersonalMapParameterCategory;		//パーソナルマップのパラメーターカテゴリー
	
	/// <summary>パーソナルマップのパラメータ</summary>
	private List<int> personal_map_parameter_list;
	/// <summary>パーソナルマップのパラメータ</summary>
	private List<int> after_map_parameter_list;
	/// <summary>パーソナルマップのパラメータ</summary>
	private List<int> Map_parameter_list;
	
	[SerializeField]
	private PersonalCategoryWindow m_PersonalCategoryWindow;				//カテゴリーウィンドウ
	
	[SerializeField]
	private UnityUIAtlas	m_SkinShipAtlas;	//スキンシップ用アトラス
	
	//■カーブ
	[SerializeField]
	private AnimationCurve m_MapCurve;		//マップカーブ
	[SerializeField]
	private AnimationCurve m_ColorCurve;	//カラーカーブ
	
	/// <summary>ケースと説明文</summary>
	private List<List<int>> param_case_list;
	/// <summary>ケースと説明文</summary>
	private List<List<bool>> param_open_list;
	/// <summary>ケースと説明文</summary>
	private List<List<string>> param_subject_list;
	

	private Sprite[] select_sprite_array   = new Sprite[SPRITE_NUM];
	private Sprite[] unselect_sprite_array = new Sprite[SPRITE_NUM];
	
	/// <summary>
	/// -1 means nothing is selected, so any tap passes the same-index check in OnCategoryDown.
	/// </summary>
	private int select_index = -1;
	
	/// <summary>
	/// Shared by UpdateStart and MapUpdateSkip: set when the morph time runs out or on a skip, and
	/// UpdateStart leaves its loop once it sees it.
	/// </summary>
	private bool is_update_animation = false;	//アップデートアニメーション中?

	/// <summary>
	/// Called with false when a category window opens and with true when that window's end callback
	/// runs.
	/// </summary>
	private System.Action<bool> click_delegate;	//コールバック関数

	
	/// <summary>
	/// パーソナルマップメニューの初期化
	/// </summary>
	public void Init(UnitCard before_data, System.Action<bool> click)
	{	//パーソナルマップメニュー初期化
		InitPersonalMapMenu(before_data);
		InitIDLE(before_data);
		// Indexed by category in OnCategoryDown to give the window its current value.
		this.Map_parameter_list = before_data.PersonalValueList;	//敵船ポイントリスト
		
		//コールバック関数
		this.click_delegate = click;
	
		m_PersonalMapParameterCategory.Init(this.Map_parameter_list, this.param_case_list);
	}
	
	/// <summary>
	/// パーソナルマップメニューの更新時初期化
	/// </summary>
	public void InitUpdate(UnitCard before_data, UnitCard idle_data, System.Action<bool> click)
	{	//パーソナルマップメニュー更新時初期化
		InitPersonalMapMenu(before_data);
		// The drawn shape, and so the start of a later UpdateStart morph, comes from idle_data,
		// while names, bonuses and open flags come from before_data.
		InitIDLE(idle_data);
		this.Map_parameter_list = before_data.PersonalValueList;
		
		//コールバック関数
		this.click_delegate = click;
		
		m_PersonalMapParameterCategory.Init(this.Map_parameter_list, this.param_case_list);
	}
	
	/// <summary>
	/// マップ頂点の初期化
	/// </summary>
	private void InitIDLE(UnitCard before_data)
	{
		// Kept as the start shape for UpdateStart.
		this.personal_map_parameter_list = before_data.PersonalValueList;	//敵船ポイントリスト
		
		// The adjustment works on a copy, so the stored values stay raw for UpdateStart, which
		// converts them without this step.
		List<int> before_point_list = new List<int>(this.personal_map_parameter_list);	//敵船ポイントリスト
		PersonalMapConverter.MapAdjustmenValue(before_point_list);	//地点リストの補正
		List<Vector2> personal_map_vector_list = PersonalMapConverter.ConvertCoordinateList(before_point_list, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS);	//敵船マップ座標に相対変換
		//マップの頂点更新
		this.m_personalMap.SetVertices(personal_map_vector_list);
		// Both maps start from the same shape, so the second one only differs once UpdateStart
		// moves it.
		this.m_AfterPersonalMap.SetVertices(personal_map_vector_list);
	}
	
	
//カテゴリーボタンやウィンドウの処理
#region
	/// <summary>
	/// パーソナルマップメニュー初期化
	/// </summary>
	private void InitPersonalMapMenu(UnitCard p_data)
	{	//パーソナルマップメニュー初期化
		// Cleared so a flag left by an earlier skip or timeout does not end the next morph after
		// its first frame.
		this.is_update_animation = false;
		this.param_case_list = new List<List<int>>();
		this.param_open_list = new List<List<bool>>();
		this.param_subject_list = new List<List<string>>();
		
		//画像の初期化
		for (int i = 0; i < SPRITE_NUM; i++)
		{
			this.select_sprite_array[i] = this.m_SkinShipAtlas.GetSprite(string.Format(SELECT_BTN_IMG_NAME, (i + 1).ToString(NUM_OF_INT)));
			this.unselect_sprite_array[i] = this.m_SkinShipAtlas.GetSprite(string.Format(NON_SELECT_BTN_IMG_NAME, (i + 1).ToString(NUM_OF_INT)));
		}
		
		//名前の初期化
		this.category_name_list = new List<string>();
		
		Personal[] title_list = MasterDataTable<Personal>.GetAllRecords();
		
		for (int i = 0; i < title_list.Length; i++)
		{
			if (title_list[i].CardId == p_data.MstCardId)
			{
				this.category_name_list.Add(title_list[i].PersonalName);
			}
		}

		// Each label takes the name at its own index, so once any names match there must be at
		// least as many matches as labels or the indexing throws.
		if (this.category_name_list.Count != 0)
		{
			for (int i = 0; i < this.m_TextLbls.Length; i++ )
				this.m_TextLbls[i].text = this.category_name_list[i];
			
		}
		
		List<uint> data_list = new List<uint>(p_data.PersonalBonusIds);
		List<uint> CPCB_list = new List<uint>();
		List<int> param_list = new List<int>();
		// Same filter and order as the name loop, so CPCB_list[i] and param_list[i] belong to
		// category i.
		for (int i = 0; i < title_list.Length; i++)
		{
			if (title_list[i].CardId == p_data.MstCardId)
			{
				CPCB_list.Add(title_list[i].PersonalId);
				param_list.Add(title_list[i].MaxValue);
			}
		}

		
		List<List<uint>> CPCB_nandomeList = new List<List<uint>>();
		List<List<uint>> case_list = new List<List<uint>>();
		
		PersonalBonus[] CohfParam_lttle_List = MasterDataTable<PersonalBonus>.GetAllRecords();
		
		for (int i = 0; i < CPCB_list.Count; i++)
		{
			List<int> table_param_list = new List<int>();
			List<uint> table_CPCB_list = new List<uint>();
			List<uint> table_case_list = new List<uint>();
			
			for (int j = 0; j < CohfParam_lttle_List.Length; j++)
			{
				// Each bonus record with this category's PersonalId adds one entry to three
				// parallel lists: percentage, status ID and bonus ID.
				if (CPCB_list[i] == CohfParam_lttle_List[j].PersonalId)		//自己紹介CPCBと詳細のCPCBが一緒の物だけを表示
				{					
					// Example: BonusValue 1 and MaxValue 3 give 33.33, which rounds to 33.3 and
					// floors to 33; 2 over 3 gives 66.7 and then 66. Rounding comes first, so
					// 29.96 becomes 30.0 and then 30. With decimal division, a MaxValue of 0
					// throws.
					decimal value = (decimal)CohfParam_lttle_List[j].BonusValue / (decimal)param_list[i] * 100;	//割合を算出
					decimal ceiling = System.Math.Round(value, 1, System.MidpointRounding.ToEven);	//小数点第1で切り捨てを行う
					int param_value = Mathf.FloorToInt((float)ceiling);
					
					table_param_list.Add(param_value);
					table_CPCB_list.Add(CohfParam_lttle_List[j].StatusId);
					table_case_list.Add(CohfParam_lttle_List[j].PersonalBonusId);
				}
			}
			
			this.param_case_list.Add(table_param_list);
			CPCB_nandomeList.Add(table_CPCB_list);
			case_list.Add(table_case_list);
		}
		
		// A bonus counts as open when its bonus ID appears anywhere in the card's
		// PersonalBonusIds; each open list lines up entry by entry with param_case_list.
		for (int cp = 0; cp < case_list.Count; cp++)
		{
			List<bool> open_list = new List<bool>();
			
			for (int c = 0; c < case_list[cp].Count; c++)
			{
				bool is_open = false;
				
				for (int d = 0; d < data_list.Count; d++)
				{
					if (case_list[cp][c] == data_list[d])
					{
						is_open = true;
						break;
					}
				}
				
				open_list.Add(is_open);
			}
			
			this.param_open_list.Add(open_list);
		}
		
		PersonalStatus[] subject_list = MasterDataTable<PersonalStatus>.GetAllRecords();
		// Every PersonalStatus with a matching Id adds its name, so an ID with no match adds
		// nothing and one with several matches adds several, and the name list need not line up
		// with the percentages.
		for (int i = 0; i < CPCB_nandomeList.Count; i++)
		{
			List<string> name_table = new List<string>();
			
			for (int n = 0; n < CPCB_nandomeList[i].Count; n++)
			{
				for (int j = 0; j < subject_list.Length; j++)
				{
					if (CPCB_nandomeList[i][n] == subject_list[j].Id)
					{
						name_table.Add(subject_list[j].Name);
					}
				}
			}
			
			this.param_subject_list.Add(name_table);
		}
		
		//表示をデフォルト値(パラメータ1ページ)にする
		ResetSelectIndex();
		// Stays hidden until a category is tapped.
		this.m_PersonalCategoryWindow.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// カテゴリーボタンを選択
	/// </summary>
	public void OnCategoryDown(int num)
	{	//カテゴリボタンタップ
		
		if(this.select_index == num) return; //同じ画像を選択したなら処理しない
		
		this.select_index = num;
		
		SoundManager.PlaySE(8, false);
		
		// The index and sound are already applied before this return, so with no categories a tap
		// is recorded but nothing opens.
		if (this.param_case_list.Count == 0) return;
		
		if (this.click_delegate != null) this.click_delegate(false);
		
		for (int i = 0; i < this.m_CategoryBtnImgs.Length; i++)
		{
			if (i == num)
			{	//選択したボタンの画像を選択画像に
				SpriteExtensions.SetSprite(this.m_CategoryBtnImgs[i], this.select_sprite_array[i], false);
				// A disabled selected button cannot be tapped again until ResetSelectIndex enables
				// it.
				this.m_CategoryButtons[i].enabled = false;
			}
			else
			{	//違うボタンの画像を非選択画像に
				SpriteExtensions.SetSprite(this.m_CategoryBtnImgs[i], this.unselect_sprite_array[i], false);
				this.m_CategoryButtons[i].enabled = true;
			}
		}
		
		// num indexes every per-category list, so it must be below each list's count;
		// EndUpdateAnim becomes the window's end callback.
		this.m_PersonalCategoryWindow.Init(this.category_name_list[num], this.Map_parameter_list[num], this.param_case_list[num], this.param_subject_list[num], this.param_open_list[num], this.EndUpdateAnim);	//ウィンドウを表示
		this.m_PersonalCategoryWindow.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// ウィンドウを閉じる
	/// </summary>
	public void CategoryWindowClose()
	{
		this.m_PersonalCategoryWindow.WindowClose(false);
	}
	
	/// <summary>
	/// アップデートのアニメーションが終わったとき
	/// </summary>
	private void EndUpdateAnim()
	{
		// Clears the selection and re-enables every button so the same category can be opened
		// again.
		ResetSelectIndex();
		
		if (this.click_delegate != null) this.click_delegate(true);
	}	
	
	/// <summary>
	/// 全ての画像を非選択に
	/// </summary>
	private void ResetSelectIndex()
	{
		this.select_index = -1;
		
		for (int i = 0; i < this.m_CategoryBtnImgs.Length; i++)
		{
			SpriteExtensions.SetSprite(this.m_CategoryBtnImgs[i], this.unselect_sprite_array[i], false);
			this.m_CategoryButtons[i].enabled = true;
		}
	}
#endregion

//マップの更新処理
#region
	/// <summary>
	/// 更新開始
	/// </summary>
	public IEnumerator UpdateStart(UnitCard after_data, System.Action end_act = null)
	{
		// Start shape is the list stored by InitIDLE, which is idle_data when InitUpdate was used.
		List<int> before_point = this.personal_map_parameter_list;
		// Kept as a copy so MapUpdateSkip can draw the final shape later.
		this.after_map_parameter_list = new List<int>(after_data.PersonalValueList);
		
		List<Vector2> after_point_list = new List<Vector2>();
		List<Vector2> before_point_list = new List<Vector2>();
		
		for (int i = 0; i < this.after_map_parameter_list.Count; i += 1)
		{
			// Converted one value at a time with the point adjustment constant, unlike the list
			// path that runs MapAdjustmenValue first.
			after_point_list.Add(PersonalMapConverter.ConvertCoordinate(this.after_map_parameter_list[i], i, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_POINT_ADJUST));
		}
		for (int i = 0; i < before_point.Count; i += 1)
		{
			before_point_list.Add(PersonalMapConverter.ConvertCoordinate(before_point[i], i, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_POINT_ADJUST));
		}
		
		//カウントの初期設定
		var start = Time.timeSinceLevelLoad;
		var countTime = 0f;
		var limit = UPDATE_LIMIT_TIME;
		this.m_AfterPersonalMap.color = AFTER_MAP_PRESET_COL;
		this.m_AfterPersonalMap.IsSetUpdate(true);
		
		while (true)
		{
			// For example, 0.5 s after start gives a curve input of 0.25, and the input reaches 1
			// at UPDATE_LIMIT_TIME.
			countTime = Time.timeSinceLevelLoad - start;
			var normalizeTime = countTime / limit;
			var mapValue = this.m_MapCurve.Evaluate(normalizeTime);
			var colValue = this.m_ColorCurve.Evaluate(normalizeTime);
			// Only the first five corners are interpolated, so both point lists need at least five
			// entries; any further values are ignored.
			this.m_AfterPersonalMap.SetVerticesNoUpdate(
			new List<Vector2>{
				Vector2.Lerp(before_point_list[0], after_point_list[0], mapValue),
				Vector2.Lerp(before_point_list[1], after_point_list[1], mapValue),
				Vector2.Lerp(before_point_list[2], after_point_list[2], mapValue),
				Vector2.Lerp(before_point_list[3], after_point_list[3], mapValue),
				Vector2.Lerp(before_point_list[4], after_point_list[4], mapValue)});
			this.m_AfterPersonalMap.color = Color.Lerp(AFTER_MAP_PRESET_COL, SKIP_MAP_PRESET_COL, colValue);
			// The flag is only set once elapsed time passes the limit, so the last drawn frame can
			// have an input slightly above 1.
			if (countTime > limit) this.is_update_animation = true;
			yield return null;
			
			//アップデートフラグの更新があったとき
			if (this.is_update_animation == true)
			{
				// Reached through a timeout or a MapUpdateSkip call during the frame wait. The
				// flag is checked right after resuming, so no further morph frame is drawn over
				// the skipped shape.
				SoundManager.PlaySE(65, false);
				
				this.m_AfterPersonalMap.IsSetUpdate(false);
				
				//１秒ステイ
				yield return new WaitForSeconds(1.0f);
				
				break;
			}
		}
		
		// Runs only after the one-second pause.
		if (end_act != null) end_act();
	}
	#endregion
	

	
	
//ここからマップアニメーションしない用の処理
#region
	/// <summary>
	/// マップのスキップ用アップデート
	/// </summary>
	public void MapUpdateSkip()
	{
		// UpdateStart sees this flag on its next resume and leaves its loop.
		this.is_update_animation = true;
		// after_map_parameter_list is only assigned in UpdateStart, so that coroutine must have
		// started before this is called.
		List<int> before_point = new List<int>(after_map_parameter_list);

		PersonalMapConverter.MapAdjustmenValue(before_point);
		List<Vector2> before_point_list = PersonalMapConverter.ConvertCoordinateList(before_point, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS);	//敵船マップ座標に相対変換
		//マップの頂点更新
		this.m_AfterPersonalMap.SetVertices(before_point_list);
		// Applies at once the colour that UpdateStart's colour lerp moves toward.
		this.m_AfterPersonalMap.color = SKIP_MAP_PRESET_COL;
	}
#endregion
}
