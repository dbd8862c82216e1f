/*
 * Turns a JSON array of union records into a table keyed by union id, and returns those records
 * ordered by their sort value. LoadRecords builds one UnionData per array element through the data
 * constructor, which reads the named raw fields. Each record is stored in the shared Records of
 * the table instance, which ListAllSortedBySortOrder later copies and sorts.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using System;
/// <summary>
/// マスターデータ：UNION情報
/// </summary>
public class UnionData : MasterDataTable<UnionData>
{
    #region バイナリプロパティ

    /// <summary> UNION_ID </summary>
    public uint UnionId { get; private set; }

    /// <summary> UNION_NAME　組織の名前 </summary>
    public string Name { get; private set; }

    /// <summary> UNION_DESCRIPTION　組織の説明 </summary>
    public string Description { get; private set; }

    /// <summary> ソート位置 </summary>
    public int SortOrder { get; private set; }

    /// <summary> UNION_LEADER_CHARA　リーダーのキャラ番号 </summary>
    public uint LeaderCharaId { get; private set; }

    /// <summary> MAIN_COLOR　カードのメインカラー </summary>
    public Color MainColor { get; private set; }

    /// <summary> SUB_COLOR　カードのサブカラー </summary>
    public Color SubColor { get; private set; }
    #endregion

	public UnionData()
	{
	}

	public UnionData( System.Object data )
	{
		SetRawData( data );
			
        UnionId = GetRawValue<uint>("mst_union_id");
        Name = GetRawValue<string>("union_name");
        Description = GetRawValue<string>("union_description");
        SortOrder = GetRawValue<int>("sort");
        LeaderCharaId = GetRawValue<uint>("union_leader_chara");
        Color col = Color.white;
        // A color is assigned only when its string parses, so a missing or unparsable color leaves
        // the property at its default value rather than white.
        if (ColorUtility.TryParseHtmlString(GetRawValue<string>("main_color"),out col)){
            MainColor = col;
        }
        if (ColorUtility.TryParseHtmlString (GetRawValue<string> ("sub_color"), out col)) {
            SubColor = col;
        }
    }

    protected override string BuildFileKey( string fileName )
    {
        // The file key places union data under the card folder.
        return "card/"+fileName;
    }
    protected override bool LoadRecords( string json )
    {
        List<System.Object> list = Json.Deserialize( json ) as List<System.Object>;
        for( Int32 i = 0 ; i < list.Count ; i++ )
        {
            System.Object item = list[ i ];

            UnionData union = new UnionData( item );
            // Records are keyed by the decimal text of UnionId.
            Records.Add( union.UnionId.ToString(), union );
        }
        return true;
    }

    /// <summary>
    /// マスターデータを取得する
    /// </summary>
    static public List<UnionData> ListAllSortedBySortOrder()
    {
		// Copying the values into a new list lets the sort leave the shared table untouched.
		var list = new List<UnionData>( MasterDataTable<UnionData>.Instance.Records.Values );
		list.Sort( delegate( UnionData lhs,  UnionData  rhs)
		{
			// The sort is ascending; for SortOrder 3 and 10 this returns -7, so the first record
			// comes first. List.Sort is not stable, so records with equal SortOrder may come back
			// in any order.
			return lhs.SortOrder - rhs.SortOrder;
		});
		return list;
    }

}
