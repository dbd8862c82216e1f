/*
 * Rebuilds a map of progress icons. It first clears old icons under each category root, then turns
 * each plan's point values into 2D positions through PersonalMapConverter and regroups them by
 * category. It then spawns one icon per point under the matching root, choosing the icon by
 * comparing the point with that category's progress.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersonalParameterCategory : MonoBehaviour
{
	#region member objects

	[SerializeField] private GameObject m_ParamNearAndGetIcon = null;
	[SerializeField] private GameObject m_ParamNotGetIcon = null;
	[SerializeField] private GameObject[] m_CategoryRoots = null;

	private List<List<Vector2>> m_VectorList = null; // Point計算用リスト
	private List<List<Vector2>> m_ConvertVectorList = null; // Coordinate配置用リスト

	#endregion

	#region Init()

	/// <summary>
	/// 初期化.Pointを生成し配置する.
	/// </summary>
	/// <param name="categoryWindowPointList">各パラメーターの進捗状況リスト.</param>
	/// <param name="personalMapParam">パーソナルマップパラメーター生成時に使用するパラメーター(各プランごとのポイントリスト).</param>
	public void Init(List<int> categoryWindowPointList,List<List<int>> personalMapParam)
	{
		//既存のオブジェクトの削除
		for(int dlt_all = 0; dlt_all < m_CategoryRoots.Length; dlt_all++)
		{
			if(m_CategoryRoots[dlt_all].transform.childCount != 0)
			{
				// Destroy is deferred until the end of the frame, so childCount stays unchanged
				// during this loop and indexing by dlt_num reaches every child.
				for(int dlt_num = 0; dlt_num < m_CategoryRoots[dlt_all].transform.childCount; dlt_num++)
				{
					Destroy(m_CategoryRoots[dlt_all].transform.GetChild(dlt_num).gameObject);
				}
			}
		}

		//Point生成
		m_VectorList = new List<List<Vector2>>();
		m_ConvertVectorList = new List<List<Vector2>>();

		for(int plan_num = 0; plan_num < personalMapParam.Count; plan_num++)
		{
			List<Vector2> vectorlist = new List<Vector2>();
			for(int param_num = 0; param_num < personalMapParam[plan_num].Count; param_num++)
			{

				// Plans are passed to the converter as one-based numbers, so plan 0 is sent as 1.
				vectorlist.Add(PersonalMapConverter.ConvertCoordinate(personalMapParam[plan_num][param_num],plan_num + 1,PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS,PersonalMapConverter.SKINSHIP_PERSONAL_MAP_POINT_ADJUST));
			}
			m_VectorList.Add(vectorlist);
		}

		// Placement is sized by the converted lists, so categoryWindowPointList, personalMapParam
		// and m_CategoryRoots need at least as many entries per index.
		m_ConvertVectorList = PersonalMapConverter.ConvertPointCategory(m_VectorList);

		//配置
		for(int cate_num = 0; cate_num < m_ConvertVectorList.Count; cate_num++)
		{
			// nextget lets the first unreached point after a reached one use the near icon as the
			// next target. For example, progress 50 with points 20, 40, 60, 80 gives get, get,
			// near, not-got.
			bool nextget = true;
			for(int param_num = 0; param_num < m_ConvertVectorList[cate_num].Count; param_num++)
			{
				GameObject obj = null;

				//目標ParamとMainParamが近い場合獲得前アイコン
				if(categoryWindowPointList[cate_num] >= personalMapParam[cate_num][param_num])
				{
					obj = Instantiate(m_ParamNearAndGetIcon,m_ParamNearAndGetIcon.transform.position,Quaternion.identity);
					nextget = true;
				}else if(nextget){
					nextget = false;
					obj = Instantiate(m_ParamNearAndGetIcon,m_ParamNearAndGetIcon.transform.position,Quaternion.identity);
				}else{
					obj = Instantiate(m_ParamNotGetIcon,m_ParamNotGetIcon.transform.position,Quaternion.identity);
				}
				// SetParent keeps the world transform by default, so local position, scale and
				// rotation are reset afterwards.
				obj.transform.SetParent(m_CategoryRoots[cate_num].transform);
				obj.transform.localPosition = m_ConvertVectorList[cate_num][param_num];
				obj.transform.localScale = Vector3.one;
				// 向きを初期化する.
				obj.transform.localRotation = Quaternion.identity;
			}
		}
	}
	#endregion Init()
}
