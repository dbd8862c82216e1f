/*
 * Turns a JSON array of personal-status master data into typed records. LoadRecords deserializes
 * the response and builds each element through the item constructor. Each record is then added to
 * the base table's Records, keyed by its Id. BuildFileKey puts a fixed folder prefix in front of
 * the given file name.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// マスターデータ - パーソナルステータス
/// </summary>
public class PersonalStatus : MasterDataTable<PersonalStatus>
{
    //_/_/_/_/_/_/_/_/_/_/_/_/_/
    /// <summary>
    /// 基本パラメータ系IF
    /// </summary>
    public enum StatusKind
    {
        /// <summary>
        /// Kind is stored as a plain int, so loaded values are not checked against these members.
        /// </summary>
        NONE = 0,       // 指定なし
		HP,             // HP
		ATACK,          // 攻撃力
		DEFFENCE,       // 防御力
		SPEED,          // 速度
        SKILL_UP,       // スキルレベルアップ
        SKILL_ADD,      // スキル付与
    }

    #region プロパティ(Database)

    /// <summary>
    /// パーソナルステータス種別ID
    /// </summary>
    public uint Id { get; private set; }

    /// <summary>
    /// パーソナルステータス
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// パーソナルステータス種別
    /// </summary>
    public int Kind { get; private set; }

    /// <summary>
    /// パーソナルステータス増減値
    /// </summary>
    public int Value { get; private set; }

    #endregion

    #region パブリックメソッド

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PersonalStatus()
    {
        this.Id = 0;
        this.Name = string.Empty;
        this.Kind = 0;
        this.Value = 0;
    }

    /// <summary>
    /// コンストラクタ
    /// クエリの結果からインスタンス作成
    /// </summary>
    public PersonalStatus(object item)
    {
        // The item is passed to the base before the GetRawValue reads below, which fetch each
        // column by its key.
        base.SetRawData(item);

        this.Id = GetRawValue<uint>("mst_personal_status_id");
        this.Name = GetRawValue<string>("personal_status_name");
        this.Kind = GetRawValue<int>("personal_status_kind");
        this.Value = GetRawValue<int>("personal_status_value");
    }

    //_/_/_/_/_/_/_/_/_/_/_/_/_/
    /// <summary>
    /// ファイル名の作成
    /// </summary>
    protected override string BuildFileKey(string fileName)
    {
        // For example, "status" becomes "skinship/status".
        return "skinship/" + fileName;
    }

    //_/_/_/_/_/_/_/_/_/_/_/_/_/
    /// <summary>
    /// レスポンスの展開処理
    /// </summary>
    protected override bool LoadRecords(string response)
    {
        List<object> listResponse = Json.Deserialize(response) as List<object>;
        for (int i = 0; i < listResponse.Count; i++)
        {
            object item = listResponse[i];
            PersonalStatus data = new PersonalStatus(item);
            // The record is keyed by Id as decimal text, so id 12 is stored under "12".
            base.Records.Add(data.Id.ToString(), data);
        }
        // Returns true whenever the loop completes.
        return true;
    }

    #endregion
}
