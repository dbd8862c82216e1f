/*
 * Holds one row of the user level master table, which pairs a level number with its cumulative
 * experience, and loads the whole table from a JSON array into Records keyed by row ID. Unlike the
 * unit skill table, its properties have private setters, so values are set only by the two
 * constructors, and its file key is the uriPath unchanged.
 */
using System.Collections.Generic;

//----------------------------------------------------------------------------------------
// ユーザレベルマスタ
public class UserLevel : MasterDataTable<UserLevel>
{
    public UserLevel() {
        MstUserLevelId = 0u;
        UserLevelNumber = 0u;
        TotalExperience = 0u;
    }

    public UserLevel(object obj) {
             SetRawData(obj);
               
        //ユーザレベルマスタID
        MstUserLevelId = GetRawValue<uint>(  "mst_user_level_id" );
        
        //ユーザレベル
        UserLevelNumber = GetRawValue<uint>(  "user_level" );
        
        //累計経験値量
        TotalExperience = GetRawValue<uint>(  "total_exp" );
        }
        
    //----------------------------------------------------------------------------------------
    // ユーザレベルマスタID
private uint _mstUserLevelId;

public uint MstUserLevelId
		{
			get
			{
				return _mstUserLevelId;
			}
			// Private setter: callers can read a row once it is built from raw data but cannot
			// change it.
			private set { 
_mstUserLevelId = value;
				}
		}                                
    //----------------------------------------------------------------------------------------
    // ユーザレベル
private uint _userLevel;

public uint UserLevelNumber
		{
			get
			{
				return _userLevel;
			}
			private set { 
_userLevel = value;
				}
		}                                
    //----------------------------------------------------------------------------------------
    // 累計経験値量
private uint _totalExp;

public uint TotalExperience
		{
			get
			{
				return _totalExp;
			}
			private set { 
_totalExp = value;
				}
		}                                

    protected override string  BuildFileKey( string uriPath ) {
        // No folder prefix is added, so a uriPath of "user_level" is used as the key unchanged.
        return uriPath; 
    }
        protected override bool LoadRecords( string json ) {
  
        List<object> objcts = MiniJSON.Json.Deserialize( json ) as List<object>;
        for ( int i = 0; i < objcts.Count; ++i ) {   
            object ul = objcts[ i ];
            UserLevel one = new UserLevel( ul );
            // The key is the row ID, not the level number, so "1" finds the row whose
            // mst_user_level_id is 1.
            Records.Add( one.MstUserLevelId.ToString(), one );
        }   
         return true;
    
     }

}
