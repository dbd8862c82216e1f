/*
 * Sorts login bonus definitions into rookie, normal and event lists, each read from its own key as
 * LoginBonusData objects that then parse their own fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoginBonusGroups : ObjectReader
{
	//ログインボーナスの設定情報
	public List<LoginBonusData> RookieLoginBonuses { get; set; }
	public List<LoginBonusData> NormalLoginBonuses { get; set; }
	public List<LoginBonusData> EventLoginBonuses { get; set; }

	public LoginBonusGroups()
	{
	}

	public LoginBonusGroups(object userData) : base(userData)
	{
	}

	public override void SetRawDataCopy(object userData)
	{
		base.SetRawDataCopy(userData);
		// Each group reads the same way, with null passed as the second argument to GetObjectList.
		RookieLoginBonuses = GetObjectList<LoginBonusData>("rookieLoginBonusDataList", null);
		NormalLoginBonuses = GetObjectList<LoginBonusData>("normalLoginBonusDataList", null);
		EventLoginBonuses = GetObjectList<LoginBonusData>("eventLoginBonusDataList", null);
	}
}
