/*
 * Holds one row of the unit skill master table and also loads the whole table. LoadRecords parses
 * a JSON array, builds one UnitSkill per element through the object constructor, and stores each
 * one in Records under its ID as a string. The object constructor calls SetRawData before any
 * GetRawValue read, because those reads take their values from the stored raw row.
 */
using System.Collections.Generic;

//----------------------------------------------------------------------------------------
// ユニットスキルマスタ
public class UnitSkill : MasterDataTable<UnitSkill>
{
    /// <summary>
    /// Default row used when no raw data is given: zero numbers and empty strings rather than null.
    /// </summary>
    public UnitSkill() {
        MstUnitSkillId = 0u;
        UnitSkillName = string.Empty;
        UnitSkillInfo = string.Empty;
        UnitVoiceType = 0u;
    }

    public UnitSkill(object obj) {
             SetRawData(obj);
               
        //ユニットスキルマスタID
        MstUnitSkillId = GetRawValue<uint>(  "mst_unit_skill_id" );
        
         //ユニットスキル名
        UnitSkillName = GetRawValue<string>(  "unit_skill_name" );
        
         //ユニットスキル説明
        UnitSkillInfo = GetRawValue<string>(  "unit_skill_info" );
        
         //ユニットボイスタイプ
        UnitVoiceType = GetRawValue<uint>(  "unit_voice_type" );
        }
        
    //----------------------------------------------------------------------------------------
    // ユニットスキルマスタID
private uint _mstUnitSkillId;

public uint MstUnitSkillId
		{
			get
			{
				return _mstUnitSkillId;
			}
			set { 
_mstUnitSkillId = value;
				}
		}    
    //----------------------------------------------------------------------------------------
    // ユニットスキル名
private string _unitSkillName;

public string UnitSkillName
		{
			get
			{
				return _unitSkillName;
			}
			set { 
_unitSkillName = value;
				}
		}    
    //----------------------------------------------------------------------------------------
    // ユニットスキル説明
private string _unitSkillInfo;

public string UnitSkillInfo
		{
			get
			{
				return _unitSkillInfo;
			}
			set { 
_unitSkillInfo = value;
				}
		}    
    //----------------------------------------------------------------------------------------
    // ユニットボイスタイプ
private uint _unitVoiceType;

public uint UnitVoiceType
		{
			get
			{
				return _unitVoiceType;
			}
			set { 
_unitVoiceType = value;
				}
		}    

    protected override string  BuildFileKey( string uriPath ) {
        // Places this table under the card/ folder, so a uriPath of "unit_skill" gives the key
        // "card/unit_skill".
        return "card/" + uriPath; 
    }
        protected override bool  LoadRecords( string json ) {
  
        List<object> objcts = MiniJSON.Json.Deserialize( json ) as List<object>;
        for ( int i = 0; i < objcts.Count; ++i ) {   
            object ul = objcts[ i ];
            UnitSkill one = new UnitSkill( ul );
            // Each record is keyed by the decimal text of its ID, so ID 12 is stored under "12".
            Records.Add( one.MstUnitSkillId.ToString(), one );
        }   
         // True is the only result this method returns once the loop finishes.
         return true;
    
     }

}
