/*
 * Keeps one table per subclass type T that loads a JSON master-data file, either from the cache
 * folder through a coroutine or synchronously from Unity Resources. The subclass's LoadRecords
 * fills the string-keyed Records dictionary. Progress and errors are tracked as bits in loadState.
 * The static readers all go through the single Instance and return empty results until a load has
 * filled it. LoadAsync or LoadFromResources creates the instance, so MasterFileExists and
 * GetRawValue must not run before one of them. ResetInstance is the only way to make a table load
 * again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using MiniJSON;

///マスターデータ取得基底クラス
public	abstract class MasterDataTable<T> where T : new()
{
	#region static
	/// <summary>
	/// Static fields exist once per closed generic type, so each subclass T has its own Instance
	/// and hasInstance.
	/// </summary>
	static protected MasterDataTable<T> Instance = null;
	/// <summary>
	/// Lets the static readers return empty or false before any load instead of dereferencing a
	/// null Instance.
	/// </summary>
	static private bool hasInstance = false;
	#endregion	//static
	/// <summary>
	/// These mirror LoadFlags as uint so they can be passed to the GameHelper flag helpers together
	/// with loadState.
	/// </summary>
	private const uint STATE_NONE                           = (uint)LoadFlags.NONE;
	private const uint STATE_ERROR_FILE_NONE                = (uint)LoadFlags.ERROR_FILE_NONE;
	private const uint STATE_ERROR_FILE_PATH_IS_OVER_LENGTH = (uint)LoadFlags.ERROR_FILE_PATH_IS_OVER_LENGTH;
	private const uint STATE_ERROR_INVALID_DATA             = (uint)LoadFlags.ERROR_INVALID_DATA;
	private	const uint STATE_ERROR_ETC                      = (uint)LoadFlags.ERROR_ETC;
	private	const uint STATE_FILE_LOADING                   = (uint)LoadFlags.FILE_LOADING;
	private	const uint STATE_FILE_LOAD_COMPLETE             = (uint)LoadFlags.FILE_LOAD_COMPLETE;
	private	const uint STATE_ERROR_CHECK                    = (uint)LoadFlags.ERROR_CHECK;
	
	/// <summary>
	/// Error bits are 0 to 3, loading is bit 4 and complete is bit 5; ERROR_CHECK is 1|2|4|8 = 15,
	/// so HasError reports any of the four error bits.
	/// </summary>
	protected enum LoadFlags : int
	{
		NONE                  = 0,	//何もない
		ERROR_FILE_NONE       = ( 1 << 0),	//ファイルなし
		ERROR_FILE_PATH_IS_OVER_LENGTH = ( 1 << 1),	//ファイルパスが長すぎる
		ERROR_INVALID_DATA    = ( 1 << 2),	//読み込んだデータが不正
		ERROR_ETC             = ( 1 << 3),	//エラー（その他）
		FILE_LOADING          = ( 1 << 4),	//読み込み中
		FILE_LOAD_COMPLETE    = ( 1 << 5),	//取り扱い可能
		ERROR_CHECK           = ( ERROR_FILE_NONE | ERROR_FILE_PATH_IS_OVER_LENGTH | ERROR_INVALID_DATA | ERROR_ETC ),
	}

	//データの基底
	protected	MasterDataTable(){}

	///マスターデータの検索キーの取得
	protected	abstract string BuildFileKey( string key );

	/// <summary>
	/// Must Add the parsed rows into Records; returning false, or leaving Records empty, marks the
	/// data invalid.
	/// </summary>
	protected	abstract bool LoadRecords( string json );
	public	string FileContent{ get; private set; }

	/// <summary>
	/// Null before a load and after ClearRecords.
	/// </summary>
	public	Dictionary<string, T> Records;

	/// <summary>
	/// The raw row that GetRawValue reads. It lives on Instance, so only the row most recently
	/// passed to SetRawData is visible.
	/// </summary>
	private Dictionary<string, object> dictionary_record;

	/// <summary>
	/// A bit set; the load paths OR flags into it, except where a line assigns it outright.
	/// </summary>
	private UInt32 loadState  = 0;
	
	/// <summary>
	/// Only a new instance starts in the NONE state, so a table that is loading or loaded keeps its
	/// state and is loaded again only after ResetInstance.
	/// </summary>
	protected static void EnsureInstance()
	{
		if( MasterDataTable<T>.Instance == null ){
			// The as cast gives null if T does not derive from MasterDataTable<T>.
			Instance = (object)System.Activator.CreateInstance<T>() as MasterDataTable<T>;
			hasInstance = true;
			MasterDataTable<T>.Instance.loadState = STATE_NONE;
		}
	}
	/// <summary>
	/// マスターデータが存在しているか取り出し.
	/// </summary>
	/// <param name="key">呼び出しに使用するパラメータ</param>
	public	static bool MasterFileExists( string key )
	{
		// Same path as LoadAsync; for QuestMission with key "10" this is cache path +
		// "master/quest/10.json". Reads Instance without creating it.
		string file_path = GameHelper.GetCachePath() + "master/" + MasterDataTable<T>.Instance.BuildFileKey( key ) + ".json";
		return TransferHelper.PathExists( file_path );
	}
	/// <summary>
	/// マスターデータの新規取得.
	/// </summary>
	/// <param name="category">マスターデータの種類</param>
	/// <param name="key">呼び出しに使用するパラメータ</param>
	public	static void LoadAsync( MasterLoadManager.MasterCategory category , string key , bool option = false , Action onComplete = null )
	{
		EnsureInstance();

		string file_path = GameHelper.GetCachePath() + "master/" + MasterDataTable<T>.Instance.BuildFileKey( key ) + ".json";

		// A missing cache file still calls onComplete; the table is flagged as missing and ends
		// its load, so waiters on IsLoaded do not hang.
		if( ! TransferHelper.PathExists( file_path ) ){
			SetFileError( FileHelper.FileError.FILE_NOT_FOUND );
			// The state now carries both ERROR_FILE_NONE and FILE_LOAD_COMPLETE, so IsLoaded and
			// HasError are both true.
			GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_FILE_LOAD_COMPLETE );
			if( onComplete != null ){
				onComplete();
			}
			return;
		}

		// Only a table in the NONE state starts a load; onComplete runs after OnAssetLoaded has
		// filled the table.
		if( MasterDataTable<T>.Instance.loadState == STATE_NONE ){
			// Set before the coroutine starts, so a second call during loading skips this block
			// and its onComplete is never called.
			MasterDataTable<T>.Instance.loadState = STATE_FILE_LOADING;
			// Only the file name is kept; it appears in the invalid-data log message.
			MasterDataTable<T>.Instance.FileContent = GameHelper.GetFileName( file_path );
			ClearRecords();
			// A fresh dictionary is needed because LoadRecords adds into Records.
			MasterDataTable<T>.Instance.Records = new Dictionary<string, T>();
			var url = MasterDataTable<T>.Instance.BuildFileKey( key );
			// The coroutine runs on the ResourceManager singleton because this class is not a
			// MonoBehaviour.
			SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine( SpriteLoader.LoadMaster( (uint)category , url , ( requestId , handle , json ) => {
				// If OnAssetLoaded rethrows, onComplete is not reached.
				OnAssetLoaded( requestId , handle , json );
				if( onComplete != null ){
					onComplete();
				}
			} ) );
		}	
	}
	/// <summary>
	/// リソースからマスターデータを取得.
	/// </summary>
	/// <param name="path">リソースのパス</param>
	public	static void LoadFromResources( string path )
	{
		EnsureInstance();

		//キャッシュ済みかどうかを判定
		if( MasterDataTable<T>.Instance.loadState == STATE_NONE ){
			MasterDataTable<T>.Instance.FileContent = GameHelper.GetFileName( path );
			ClearRecords();
			MasterDataTable<T>.Instance.Records = new Dictionary<string, T>();
			TextAsset asset = Resources.Load( path ) as TextAsset;
			string json = asset.text;
			// An empty table counts as invalid. Then the state is no longer NONE and lacks
			// COMPLETE: IsLoaded stays false and no retry happens until ResetInstance.
			if( !MasterDataTable<T>.Instance.LoadRecords( json ) || MasterDataTable<T>.Count() <= 0 ){
				GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_ERROR_INVALID_DATA );
			}else{
				// Assigned rather than OR'ed, replacing NONE.
				MasterDataTable<T>.Instance.loadState = STATE_FILE_LOAD_COMPLETE;
			}
		}
	}
	/// <summary>
	/// Reads the named file under the cache master folder and returns whatever MiniJSON produces;
	/// text stays empty if the reader callback never runs.
	/// </summary>
	static private object ReadCachedMaster( string StreamingAssetsPathMasterPath ) {
		string text = string.Empty;
		TransferHelper.PublishWithTimeout( System.IO.Path.Combine( GameHelper.GetCachePath() , "master/" + StreamingAssetsPathMasterPath ) , ( FileHelper.IFileReader reader ) => { text = reader.ReadToEnd2(); } , null , null , false );
		object data = MiniJSON.Json.Deserialize( text );
		return data;
	}
	public static void ResetInstance()
	{
		ClearRecords();
		// Clearing Instance lets the next EnsureInstance create a fresh table in the NONE state.
		MasterDataTable<T>.Instance = null;
		hasInstance = false;
	}
	protected static void ClearRecords()
	{
		//削除
		if( hasInstance && MasterDataTable<T>.Instance.Records != null ){
			MasterDataTable<T>.Instance.Records.Clear();
			MasterDataTable<T>.Instance.Records = null;
		}
	}
	/// <summary>
	/// Writes to Instance, not this, so row objects built by a subclass pass their data through the
	/// shared table; input that is not a dictionary yields null.
	/// </summary>
	protected	void SetRawData( object datalist )
	{
		MasterDataTable<T>.Instance.dictionary_record = datalist as Dictionary<string, object>;
	}
	// Tで使用する型を渡すといいかね
	public	static Type GetRawValue< Type >( string FAFABKIPFCM )
	{
		if( MasterDataTable<T>.Instance.dictionary_record.ContainsKey( FAFABKIPFCM ) ){
			return ParamReader.IOOLOPOFLPG< Type >( MasterDataTable<T>.Instance.dictionary_record , FAFABKIPFCM , default( Type ) );
		}else{
			return default( Type );
		}
	}
	/// <summary>
	/// Gives default(T), which is null for class types, when there are no records or the key is
	/// absent.
	/// </summary>
	public	static T GetRecord( string key )
	{
		if( ! MasterDataTable<T>.HasRecords() ){
			return default( T );
		}

		T data;
		if( ! MasterDataTable<T>.Instance.Records.TryGetValue( key , out data ) ){
			return default( T );
		}
		return data;
	}
	/// <summary>
	/// Gives null, not an empty array, when there are no records; each call builds a new array.
	/// </summary>
	public	static T[] GetAllRecords()
	{
		if( ! MasterDataTable<T>.HasRecords() ){
			return null;
		}

		return MasterDataTable<T>.Instance.Records.Values.ToArray();
	}
	/// <summary>
	/// Gives null when there are no records; each call builds a new list.
	/// </summary>
	public	static List<T> GetRecordList()
	{
		if( ! MasterDataTable<T>.HasRecords() ){
			return null;
		}

		return MasterDataTable<T>.Instance.Records.Values.ToList();
	}
	public	static bool ContainsRecord( string key )
	{
		if( ! MasterDataTable<T>.HasRecords() ){
			return false;
		}

		return MasterDataTable<T>.Instance.Records.ContainsKey( key );
	}
	public	static int Count()
	{
		if( ! MasterDataTable<T>.HasRecords() ){
			return 0;
		}

		return MasterDataTable<T>.Instance.Records.Count;
	}
	/// <summary>
	/// A table with zero rows reports false, so it reads the same as an unloaded one.
	/// </summary>
	public	static bool HasRecords()
	{
		return ( hasInstance && MasterDataTable<T>.Instance.Records != null && MasterDataTable<T>.Instance.Records.Count > 0 );
	}
	/// <summary>
	/// Also true after a missing file, so check HasError as well.
	/// </summary>
	public	static bool IsLoaded()
	{
		return ( hasInstance && GameHelper.HasFlag( MasterDataTable<T>.Instance.loadState , STATE_FILE_LOAD_COMPLETE ) );
	}
	public	static bool HasError()
	{
		return ( hasInstance && GameHelper.HasFlag( MasterDataTable<T>.Instance.loadState , STATE_ERROR_CHECK ) );
	}
	/// <summary>
	/// Same flow as OnAssetLoaded, but reads the JSON from a file reader. It expects Records to
	/// have been created already, as LoadAsync does.
	/// </summary>
	public	static void OnFileLoaded( FileHelper.IFileReader result )
	{
		try {
			string json = result.ReadToEnd2();
			if( !MasterDataTable<T>.Instance.LoadRecords( json ) || MasterDataTable<T>.Count() <= 0 ){
				GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_ERROR_INVALID_DATA );
			}
		} catch( System.Exception ex ){
			Debug.LogException( ex );
			GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_ERROR_INVALID_DATA );
			// The finally block still runs before the exception leaves: it logs the error and
			// clears the records.
			throw ex;
		} finally {
			// On invalid data the records are cleared and COMPLETE is never set.
			if( GameHelper.HasFlag( MasterDataTable<T>.Instance.loadState , STATE_ERROR_INVALID_DATA ) ){
				Debug.LogError( MasterDataTable<T>.Instance.FileContent + "は無効なデータです！" );
				MasterDataTable<T>.ClearRecords();
			}else{
				GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_FILE_LOAD_COMPLETE );
			}
		}
	}
	/// <summary>
	/// Only FILE_NOT_FOUND is passed here by the code shown; any unmapped error becomes ERROR_ETC.
	/// </summary>
	private static void SetFileError( FileHelper.FileError error )
	{
		switch( error ){
		case FileHelper.FileError.FILE_NOT_FOUND:
			GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_ERROR_FILE_NONE );
			break;
		case FileHelper.FileError.FILE_PATH_IS_OVER_LENGTH:
			GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_ERROR_FILE_PATH_IS_OVER_LENGTH );
			break;
		default:
			GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_ERROR_ETC );
			break;
		}
	}
    /// <summary>
    /// Callback for LoadMaster: parses the supplied JSON through LoadRecords and sets either
    /// COMPLETE or the invalid-data bit.
    /// </summary>
    public static void OnAssetLoaded( ulong requestId , AssetHandle handle , string json )
    {
		try {
			if( !MasterDataTable<T>.Instance.LoadRecords( json ) || MasterDataTable<T>.Count() <= 0 ){
				GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_ERROR_INVALID_DATA );
			}
		} catch( System.Exception ex ){
			Debug.LogException( ex );
			GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_ERROR_INVALID_DATA );
			throw ex;
		} finally {
			if( GameHelper.HasFlag( MasterDataTable<T>.Instance.loadState , STATE_ERROR_INVALID_DATA ) ){
				Debug.LogError( MasterDataTable<T>.Instance.FileContent + "は無効なデータです！" );
				MasterDataTable<T>.ClearRecords();
			}else{
				GameHelper.SetFlag( ref MasterDataTable<T>.Instance.loadState , STATE_FILE_LOAD_COMPLETE );
			}
		}
	}
	/// <summary>
	/// Splits on commas and drops empty or unparseable parts, e.g. "1,,x, 3" gives [1,3]; null or
	/// empty input gives an empty list.
	/// </summary>
	protected	List<int> ParseIntList( string DKNCPFGNPHJ )
	{
		List<int> valueList = new List<int>();
		if( !string.IsNullOrEmpty( DKNCPFGNPHJ ) ){
			string[] stringArray = DKNCPFGNPHJ.Split( new Char[]{ ',' } , System.StringSplitOptions.RemoveEmptyEntries );
			foreach( string subString in stringArray ){
				int value = 0;
				if( int.TryParse( subString , out value ) ){
					valueList.Add( value );
				}
			}
		}
		return valueList;
	}
}
