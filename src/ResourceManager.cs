/************************************************************/
// include
/************************************************************/
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;
using System.Text.RegularExpressions;

public class ResourceManager : SingletonMonoBehaviour<ResourceManager> {

    public enum LoadType
    {
        Resources,
        Downloaded,
        InternalData,
        Local,
        Before,
        DelegateDefined,
        LargeOrEncrypt,
        Encrypt,
        LargeOrEncryptDelegate,
    };

    public static LoadType loadType { get; private set; }

    private static readonly int MEGA_BYTES = 1048576; // 1024 * 1024

    /************************************************************/
    // AssetBundleを管理する
    private class ResourceEntry
    {
        public AssetHandle Resource { get; private set; }

        public int RefCount { get; private set; }

        public ResourceEntry(AssetHandle resource)
        {
            Resource = resource;
            if (Resource != null)
            {
                AddRef();
            }
        }

        public void AddRef() {
            RefCount++;
        }

        public void ReleaseRef()
        {
            int count;
            RefCount = count = RefCount - 1;
            if (count < 0)
            {
                RefCount = 0;
            }
        }
    }

    //================================================================================
    // プロパティ
    //================================================================================
    private static Dictionary<ulong, ResourceEntry> s_Resources;
    
    //================================================================================
    // イベント関数
    //================================================================================
    private void Awake() {
        bool hadInstance = SingletonMonoBehaviour<ResourceManager>.HasInstance;
		base.Awake();

        if(!hadInstance && SingletonMonoBehaviour<ResourceManager>.HasInstance) // 初回起動時実行
        {
            DontDestroyOnLoad(this);
            s_Resources = new Dictionary<ulong, ResourceEntry>();
            loadType = LoadType.Downloaded;

            SceneManager.sceneLoaded += this.UnloadUnusedAssets;
        }
    }

    // シーンロード時に呼ばれるコールバック
    void UnloadUnusedAssets(UnityEngine.SceneManagement.Scene scenename, UnityEngine.SceneManagement.LoadSceneMode SceneMode)
    {

       if (this == SingletonMonoBehaviour<ResourceManager>.Instance)
        {
            Resources.UnloadUnusedAssets();
        }
    }

    //================================================================================
    // プライベート関数
    //================================================================================


    private static string GetExtension( FileType fileType ) {
        if( loadType == LoadType.Resources || loadType == LoadType.Downloaded ) {
            // ★NOTE:InternalかDownloadedなら拡張子を判定する

            switch( fileType ) {
                case FileType.Invalid :
                    GameLogger.LogErrorMessage13( "file type invalid." );
                    break;
                case FileType.Json :
                    return ".json";
                case FileType.AssetBundle :
                    return ".unity3d";
                case FileType.Png :
                    return ".png";
                case FileType.Tga :
                    return ".tga";
                case FileType.Txt :
                    return ".txt";
                case FileType.Wav :
                    return ".wav";
                case FileType.TextAsset :
                    return ".bytes";
                case FileType.Csv:
                    return ".csv";
            }
        } else if( loadType == LoadType.InternalData ) {
            // ★NOTE:Internalならリソースに固まってるので拡張子は不要 
        }

        // とりあえず、何も返さない
        return string.Empty;
    }

    //================================================================================
    // パブリック関数
    //================================================================================

    ////////////////////////////////////////
    // 読み込み
    ////////////////////////////////////////

    [DebuggerHidden]
    public static IEnumerator LoadFormResources( string path, ulong uKey, Action<AssetHandle> callback )
    {
        yield return SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine( load( path, uKey, null, true, callback ) );
    }

    [DebuggerHidden]
    public static IEnumerator LoadFormWWW( string path, ulong uKey, string dirPath, Action<AssetHandle> callback )
    {
        yield return SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine( load( path, uKey, dirPath, false, callback ) );
    }

    [DebuggerHidden]
    public static IEnumerator LoadFormResources(List<AssetRecord> request_list, Action<List<AssetHandle>> callback) {
        yield return SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(load(request_list, true, callback));
    }

    [DebuggerHidden]
    public static IEnumerator LoadFormWWW(List<AssetRecord> request_list, Action<List<AssetHandle>> callback) {
        yield return SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(load(request_list, false, callback));
    }

    [DebuggerHidden]
    private static IEnumerator load(List<AssetRecord> request_list, bool isResourcesFolder, Action<List<AssetHandle>> callback) {
        List<AssetHandle> results = new List<AssetHandle>();

        for (int i = 0; i < request_list.Count; i++) {
            AssetRecord r = request_list[i];
            SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(load(r.Name, r.Id, r.Path, isResourcesFolder, (res) => results.Add(res)));
            yield return null;
        }

        while (results.Count != request_list.Count)
        {
            yield return null;
        }

        if (callback != null)
        {
            callback(results);
        }
        else
        {
            for (int i = 0; i < results.Count; i++)
            {
                results[i].ReleaseHandle();
            }
        }
    }

    // パスとGGKeyをもとにResourceManagerからロードする.
    [DebuggerHidden]
    private static IEnumerator load( string path, ulong uKey, string dirPath, bool isResourcesFolder, Action<AssetHandle> callback ) {
        bool fIsDifferetDirPath = false;
        string strOldDirPath    = string.Empty;

        if( string.IsNullOrEmpty( dirPath ) == false ) {
            fIsDifferetDirPath = true;
            strOldDirPath      = AssetHandle.BaseDirectory;

            AssetHandle.SetBaseDirectory( dirPath );
        }

        string strExtension = GetExtension( ( FileType )AssetHandle.ExtractBits( uKey , 0 ) );
        CLDebug.Assert( strExtension.EqualsString(".unity3d"), "[ResourceManager.load]:extension is fail. extension = ".ConcatFormat(strExtension) );

        if( loadType == ResourceManager.LoadType.Resources || loadType == ResourceManager.LoadType.Downloaded ) {
            if( s_Resources.ContainsKey( uKey ) ) {
                // 読み込み済み

                ResourceEntry rData = s_Resources[ uKey ];
                if( rData != null ) {
                    rData.AddRef();

                    AssetHandle rPier = rData.Resource;
                    if( rPier != null ) {
                    
                        if( fIsDifferetDirPath ) {
                            AssetHandle.SetBaseDirectory( strOldDirPath );
                        }

                        if( callback != null ) {
                            callback( rPier );
                        }
                        yield break;
                    }
                }
            }

            // 未読込
            if( isResourcesFolder ) {
                string strPath = Regex.Replace( path, "^" + AssetHandle.BaseDirectory + "/", "");
                var bundle = Resources.Load<AssetBundle>((AssetHandle.BaseDirectory + "/" + strPath).TrimStart('/') + strExtension);

                if( bundle == null ) {
                    if( fIsDifferetDirPath ) {
                        AssetHandle.SetBaseDirectory( strOldDirPath );
                    }

                    if( callback != null ) {
                        callback( null );
                    }
                    yield break;
                }
                else {
                    AssetHandle rPier = new AssetHandle( bundle , strPath, uKey , isResourcesFolder );// データ整理

                    // 格納
                    ResourceEntry rData = new ResourceEntry( rPier );
                    s_Resources[ uKey ] = rData;

                    if( fIsDifferetDirPath ) {
                        AssetHandle.SetBaseDirectory( strOldDirPath );
                    }

                    if( callback != null ) {
                        callback( rPier );
                    }
                    yield break;
                }
            } else {
                string strPath = path + strExtension;
                using( UnityWebRequest rRequest = UnityWebRequest.GetAssetBundle(ServerSettings.AssetBaseUrl + AssetHandle.BaseDirectory + "/" + System.Uri.EscapeUriString(strPath)) ) {
                    yield return rRequest.SendWebRequest();
                    if( rRequest.responseCode == 200 ) {
                        AssetBundle rLoadAssetBundle = DownloadHandlerAssetBundle.GetContent(rRequest); 

                        if( rLoadAssetBundle == null ) {
                            if( fIsDifferetDirPath ) {
                                AssetHandle.SetBaseDirectory( strOldDirPath );
                            }

                            if( callback != null ) {
                                callback( null );
                            }
                            yield break;
                        }
                        else {

                            AssetHandle rPier = new AssetHandle( rLoadAssetBundle, strPath , uKey , isResourcesFolder );// データ整理

                            // 格納
                            ResourceEntry rData = new ResourceEntry( rPier );
                            s_Resources[ uKey ] = rData;

                            if( fIsDifferetDirPath ) {
                                AssetHandle.SetBaseDirectory( strOldDirPath );
                            }

                            if( callback != null ) {
                                callback( rPier );
                            }
                            yield break;
                        }
                    } else {
                        if( fIsDifferetDirPath ) {
                            AssetHandle.SetBaseDirectory( strOldDirPath );
                        }

                        if( callback != null ) {
                            callback( null );
                        }
                        yield break;
                    }
                }
            }
        } else if( loadType == LoadType.InternalData ) {
        }
        else {
            // 未設定
            CLDebug.Assert(false,"ロードタイプが無い");
            if( fIsDifferetDirPath ) {
                AssetHandle.SetBaseDirectory( strOldDirPath );
            }

            if( callback != null ) {
                callback( null );
            }
        }
    }

    ////////////////////////////////////////
    // 取得
    ////////////////////////////////////////

    private static ResourceEntry GetResData( ulong uKey ) {
        ResourceEntry r;
        if(SingletonMonoBehaviour<ResourceManager>.HasInstance && s_Resources.TryGetValue(uKey, out r)) {
            return r;
        }

        return null;
    }

    public static AssetHandle GetRes(ulong uKey) {
        if( SingletonMonoBehaviour<ResourceManager>.HasInstance ) {
            ResourceEntry rData = GetResData( uKey );
            if( rData != null && rData.Resource != null ) {
                rData.AddRef();
                return rData.Resource;
            }
        }
        
        return null;
    }

    public static int GetCount() {
        if(!SingletonMonoBehaviour<ResourceManager>.HasInstance) {
            return 0;
        }

        return s_Resources.Count;
    }

    ////////////////////////////////////////
    // 検査
    ////////////////////////////////////////

    public static bool IsRequest( ulong uKey ) {
        if(!SingletonMonoBehaviour<ResourceManager>.HasInstance) {
            return false;
        }

        return s_Resources.ContainsKey( uKey );
    }

    public static bool IsLoadCompleate( ulong uKey ) {
        if( IsRequest( uKey ) == false ) {
            return false;
        }

        ResourceEntry rData = GetResData( uKey );
        return rData != null && rData.Resource != null;
    }

    ////////////////////////////////////////
    // 解放
    ////////////////////////////////////////

    public static bool Release( AssetHandle res , bool isForce = false ) {
        if( res == null ) {
            return false;
        }

        if( SingletonMonoBehaviour<ResourceManager>.HasInstance ) {
            ResourceEntry rData = GetResData( res.Key );
            if( rData != null ) {
                rData.ReleaseRef();
            
                if( ( rData.RefCount <= 0 ) || isForce ) {
                    rData = null;
                    s_Resources.Remove( res.Key );
                } else {
                    return false;
                }
            }
        }
        return true;
    }

    public static void AllReleaseForce() {
        if(!SingletonMonoBehaviour<ResourceManager>.HasInstance) {
            return;
        }

        var pierArray = s_Resources.Values.ToArray();
        s_Resources.Clear();

        for(int i = 0; i < pierArray.Length; ++i) {
            if(pierArray[i] != null && pierArray[i].Resource != null) {
                pierArray[i].Resource.ReleaseHandleFull();
            }
        }
    }

    ////////////////////////////////////////
    // デバッグ用
    ////////////////////////////////////////

    [Conditional("CL_DEBUG" )]
    public static void Log() {
        if(!SingletonMonoBehaviour<ResourceManager>.HasInstance) {
            return;
        }
        
        var resArray = s_Resources.Values.ToArray();
        for(int i = 0; i < resArray.Length; ++i) {
        }
    }

    public static bool IsFileExists( string path , ulong uKey , string dirPath ) {
        if( IsRequest( uKey ) ) {
            return true;
        }

        switch( loadType ) {
            case LoadType.Resources:
                {
                    return true;
                }
            case LoadType.Downloaded:
                {
                    AssetCategory2 type = ( AssetCategory2 )AssetHandle.ExtractBits( uKey , 56 );
                    if( type == AssetCategory2.Chara )
                        path += ".unity3d";
                    else
                        path += GetExtension( ( FileType )AssetHandle.ExtractBits( uKey , 0 ) );

                    string fullPath = System.Uri.EscapeUriString(Path.Combine( dirPath , path ));

                    if( TransferHelper.PathExists( fullPath ) == true ) {
                        return true;
                    }
                    break;
                }
            case LoadType.InternalData:
                {
                    return true;
                }
            default:
                break;
        }
        
        return false;
    }

    public void DidReceiveMemoryWarning( string message ) {
        if( DownloadMenu.HasInstance ) {
            return;
        }

        //不要なリソース解放
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        Resources.UnloadUnusedAssets();
    }
    
    // メガバイト単位で空き容量を取得する。（有料版リリース要望UP160602）
    public static long AvailableStorageMB
    {
        get
        {
            #if UNITY_ANDROID
            AndroidJavaObject statFs = new AndroidJavaObject("android.os.StatFs", Application.temporaryCachePath);
            int iBlockCount = statFs.Call<int>("getAvailableBlocks");
            int iBlockSize = statFs.Call<int>("getBlockSize");
            ulong lTotalSize = (System.UInt64)iBlockCount * (System.UInt64)iBlockSize;
            return (long)(lTotalSize / (System.UInt64)MEGA_BYTES);
            #else
            return 1;
            #endif
        }
    }
}
