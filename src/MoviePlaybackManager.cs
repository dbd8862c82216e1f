/*
 * Each movie is played on a hidden cube GameObject that carries a MoviePlayer component, and the
 * object is tracked in a static dictionary under an incrementing integer ID. Play builds the path
 * under the cache's movie folder, creates and places the object, and returns the ID. Callers pass
 * that ID to StartMovie, StopMovie, PauseMovie and ReleaseMovie, which look up the object and
 * forward the call to its MoviePlayer. Without a pro license, Play calls onComplete at once and
 * returns 0, and the per-ID methods return without doing anything. ReleaseAll destroys every
 * tracked object and resets the counter.
 */
using UnityEngine;
using System.Collections.Generic;	// for Dictionary
using System;
using System.IO;			// for File

public static class MoviePlaybackManager {

    /// <summary>
    /// The counter is incremented before use, so registered IDs start at 1 and the 0 returned on
    /// the unlicensed path never matches an entry.
    /// </summary>
    private static int _moviePlayerID = 0;
    private static Dictionary<int, GameObject> _movieObjects 
        = new Dictionary<int, GameObject>();
    private static string _movieDirPath;

    /// <summary>
    /// 動画再生を開始
    /// </summary>
    /// <param name="resName">ローカルキャッシュを利用しない場合のファイル名</param>
    /// <param name="parent">ムービーを再生する表示タグの親のGameObject</param>
    /// <param name="trans">ムービーを再生する表示タグの情報</param>
    /// <param name="onComplete">ムービー再生終了時に呼ばれるコールバック</param>
    public static int Play(string cpkFileName, string resName, GameObject parent, Transform trans = null, Action onComplete = null) {
        if(!Browser.HasProLicense())
        {
            // Callers proceed as if playback had finished, even though no object is created.
            if(onComplete != null) { onComplete(); }
            return 0;
        }
        
        _movieDirPath = GameHelper.GetCachePath() + "movie/";
        string path;
        bool fromCPK = false;
        // パスを見る
        if (cpkFileName != string.Empty) {
            path = Path.Combine(_movieDirPath , cpkFileName);
            fromCPK = true;
        }
        else {
            path = Path.Combine(_movieDirPath , resName);
            fromCPK = false;
        }

        // A missing file is only logged, and the movie object is still created and registered.
        if (!File.Exists(path)) {
            GameLogger.LogErrorMessage13("this path is unavailable.check CPKFileNeme : \n" + path);
        }

        // ムービーオブジェクトを作成する
        GameObject movie = GameObject.CreatePrimitive(PrimitiveType.Cube);
        MeshRenderer rend = movie.GetComponent<MeshRenderer>();
        // The cube's mesh is never drawn; the object only hosts the MoviePlayer and its transform.
        rend.enabled = false;
        if(parent == null)
        {
            GameLogger.LogErrorMessage13("no parent object");
        }
        else
        {
            GameHelper.AttachAndReset(parent, movie);
            movie.layer = parent.layer;
        }

        Transform tr = movie.transform;
        if (trans != null) {
            tr.localScale = trans.localScale;
            tr.localPosition = trans.localPosition;
            tr.localRotation = trans.localRotation;
        }
        else {
            // With no template transform, the movie uses a 640 x 1136 local scale with z left at
            // 0.
            tr.localScale = new Vector3(640, 1136);
        }

        int id = _movieStart(path, resName, movie, onComplete,  fromCPK);
        // This overwrites the name set in _movieStart, so ID 7 ends up as "Movie_007".
        movie.name = "Movie_" + id.ToString("000");
		return id;
    }

    /// <summary>
    /// 初期化関数
    /// </summary>
    /// <param name="path">動画ファイルの絶対パス</param>
    /// <param name="movieObject">動画再生オブジェクト</param>
    /// <param name="onComplete">再生終了時コールバック</param>
    private static int _movieStart(string path, string resName, GameObject movieObject, Action onComplete = null, bool fromCPK = true) {
        // IDを設定
        _moviePlayerID++;
        int id = _moviePlayerID;

        movieObject.gameObject.name = "movie" + id.ToString();

        // コンポーネントを追加
        float screenScale = (float)(GameDataHub.GetUserSession().Bitrate / ActivationHost.DefaultWidth);
        MoviePlayer movie = movieObject.AddComponent<MoviePlayer>();
        // fromCPK picks the Initialize overload: the CPK form also receives resName.
        if (fromCPK) {
            movie.Initialize(resName, path, onComplete, screenScale);
        }
        else {
            movie.Initialize(path, onComplete, screenScale);
        }

        // Dictionary.Add throws on a duplicate key. Keys stay unique because the counter only
        // grows, and ReleaseAll clears the dictionary whenever it resets the counter.
        _movieObjects.Add(_moviePlayerID, movieObject);

        return id;
    }

    /// <summary>
    /// 再生準備開始
    /// </summary>
    public static void StartMovie(int id, bool loop = false) {
        if(!Browser.HasProLicense())
        {
            return;
        }
        // Unknown or already released IDs, including 0, are logged and ignored.
        if (!_movieObjects.ContainsKey(id)) {
            GameLogger.LogErrorMessage13("Failed to ID" + id.ToString() + " Object");
            return;
        }

        // 再生
        GameObject go = _movieObjects[id].gameObject;
        MoviePlayer mv = go.GetComponent<MoviePlayer>();
        mv.MovieStart(loop);

    }

    /// <summary>
    /// 指定のIDの動画停止，再生位置を初期化
    /// </summary>
    /// <param name="id">対象のID</param>
    public static void StopMovie(int id) {
        if(!Browser.HasProLicense())
        {
            return;
        }

        if (!_movieObjects.ContainsKey(id)) {
            GameLogger.LogErrorMessage13("Failed to ID" + id.ToString() + " Object");
            return;
        }
        GameObject go = _movieObjects[id].gameObject;
        MoviePlayer mv = go.GetComponent<MoviePlayer>();
        mv.MovieStop();
    }

    /// <summary>
    /// 指定のIDの動画を一時停止
    /// </summary>
    /// <param name="id">対象のID</param>
    public static void PauseMovie(int id) {
        if(!Browser.HasProLicense())
        {
            return;
        }
        if (!_movieObjects.ContainsKey(id)) {
            GameLogger.LogErrorMessage13("Failed to ID" + id.ToString() + " Object");
            return;
        }
        GameObject go = _movieObjects[id].gameObject;
        MoviePlayer mv = go.GetComponent<MoviePlayer>();
        mv.MoviePause();
    }

    /// <summary>
    /// 指定のIDの動画を破棄
    /// </summary>
    /// <param name="id">対象のID</param>
    public static void ReleaseMovie(int id) {
        if(!Browser.HasProLicense())
        {
            return;
        }
        if (!_movieObjects.ContainsKey(id)) {
            GameLogger.LogErrorMessage13("Failed to ID" + id.ToString() + " Object");
            return;
        }

        GameObject go = _movieObjects[id].gameObject;
        MoviePlayer mv = go.GetComponent<MoviePlayer>();
        mv.MovieRelease();

        // MovieRelease runs before the object is destroyed, and the entry is removed so later
        // calls with this ID are rejected.
        GameObject.Destroy(mv.gameObject);
        _movieObjects.Remove(id);
    }

    /// <summary>
    /// 生成した動画をすべて破棄
    /// </summary>
    public static void ReleaseAll() {
        foreach (KeyValuePair<int, GameObject> p in _movieObjects) {
            // Unity's null check skips objects that were already destroyed elsewhere, and Clear
            // drops their entries afterwards.
            if (_movieObjects[p.Key].gameObject == null) continue;
            GameObject go = _movieObjects[p.Key].gameObject;
            MoviePlayer mv = go.GetComponent<MoviePlayer>();
            mv.MovieRelease();
            GameObject.Destroy(mv.gameObject);
        }
        _movieObjects.Clear();
        // After the reset, the next Play returns ID 1 again.
        _moviePlayerID = 0;
    }
}
