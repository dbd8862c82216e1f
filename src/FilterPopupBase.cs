/// <summary>
/// UI用トグルボタン(フィルター用)
/// </summary>
public class FilterPopupBase : PopupBase
{
	//--------------------------------------------------------------
	//----     定数
	//--------------------------------------------------------------
	#region 定数
	/// <summary>フィルターで使用するMaster値</summary>
	protected static uint[] ItemIds = new uint[] { 1, 2, 3, 4, 5, 6, 100 };

	#endregion

	//--------------------------------------------------------------
	//----     面メソッド
	//--------------------------------------------------------------
	#region 面メソッド

	/// <summary>
	/// スイッチ切り替え処理。
	/// 0番目は全選択スイッチとして扱い、他のスイッチと状態を同期する
	/// </summary>
	/// <param name="switchObj"></param>
	/// <param name="index"></param>
	protected void ToggleGroupSwitchB(SwitchObject[] switchObj, int index)
	{
		// Index 0 is the "all" switch; the others are options. A null array is ignored, but an
		// out-of-range index is not checked.
		if (switchObj == null) { return; }

		//今回操作されたスイッチを反転(選択されているなら非選択状態に、非選択状態なら選択状態に。)
		switchObj[index].Switch();

		//今回操作された種類が全選択状態だったら
		// 他のスイッチも状態を変更する
		if (index == 0)
		{
			//全選択ボタンのスイッチ状態を他のスイッチへ通知する
			for (int i = 1; i < switchObj.Length; i++)
			{
				// Turning "all" on or off copies its new state to every option.
				switchObj[i].IsOn = switchObj[0].IsOn;
			}
		}
		//全選択以外を操作した場合
		else
		{
			//選択を外したとき
			// 全選択ボタンはオフ状態にする
			if (switchObj[index].IsOn == false)
			{
				// Clearing any option means not everything is selected, so "all" is turned off
				// without scanning.
				switchObj[0].IsOn = false;
			}
			//選択されたら
			// 全選択ボタンの状態を変更する
			else
			{
				//全部のスイッチ状態を集める
				// 全部選択されていたら
				// 状態を変更する
				bool check = true;
				// Turning an option on may complete the set, so all options are scanned and "all"
				// turns on only if none is off.
				for (int i = 1; i < switchObj.Length; i++)
				{
					if (switchObj[i].IsOn == false)
					{
						check = false;
						break;
					}
				}

				// With only the "all" switch present the loop does nothing and check stays true.
				switchObj[0].IsOn = check;
			}
		}
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesA(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		// The array is in hierarchy order, so the first child SwitchObject must be the "all"
		// switch that ToggleGroupSwitchB expects at index 0.
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesB(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesC(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesD(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesK(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}



	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesL(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesM(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesF(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}


	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesG(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesE(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesH(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesI(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// ボタングループからtoggleを取得、配列へ格納
	/// </summary>
	/// <param name="group"></param>
	/// <param name="switchObj"></param>
	protected void GetGroupSwitchesJ(MenuButtonGroup group, out SwitchObject[] switchObj)
	{
		switchObj = group.GetComponentsInChildren<SwitchObject>();
	}
	#endregion
}
