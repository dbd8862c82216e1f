/*
 * Plays one movie full screen when this menu opens, then moves to another screen when it ends.
 * Init stops the BGM, turns off scrolling, hides the loading canvas, builds the movie path and
 * passes the player a callback for the movie's end. Playback starts only once the fade-in
 * finishes, so the player must already be initialized at that point. MovieEnd undoes the sleep
 * setting and canvas hiding, then fades out and loads the next menu with the data read in Init.
 */
using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

/// <summary>
/// ムービー再生メニュー
/// </summary>
public class MenuMovie : BaseMenu
{
	//--------------------------------------------------------------
	//----     フィールド
	//--------------------------------------------------------------

	#region フィールド

	/// <summary>CRI再生系統コンポーネント</summary>
	[Header("CRIの再生機能")]
	[SerializeField]
	private MoviePlayer m_Player = null;

	/// <summary>再生ムービー名</summary>
	[Header("デフォルト動画名")]
	[SerializeField]
	private string m_DefaltMovie = string.Empty;

	#endregion

	//----------------------------------------------------------
	// 定数
	//----------------------------------------------------------
	#region 定数

	/// <summary>ファイル名用拡張子</summary>
	private string EXTENSION = ".usm";
	#endregion


	//--------------------------------------------------------------
	//----     面メソッド
	//--------------------------------------------------------------

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Init(Dictionary<string, object> hash)
	{
		//基底メソッド
		base.Init(hash);

		//BGMを止める
		SoundManager.StopBGM(false);
		//画面スクロールを無効化する
		ScreenManager.ScrollEnable(false);

		//Canvasを非表示する
		ScreenManager.LoadingScreen.HideCanvas();


		//動画のファイル名を取得
		string movie = ParamReader.ReadOrDefault<string>(hash, "file_name", string.Empty);

		//動画が終了したら、次の画面に切り替える
		ScreenId nextMenu = ParamReader.ReadOrDefault<ScreenId>(hash, "next_menu", ScreenId.MainMenu);
		// The next data may be null; it is passed on unchanged to LoadMenu.
		Dictionary<string, object> nextData = ParamReader.ReadOrDefault<Dictionary<string, object>>(hash, "next_data", null);


		//ファイル名が設定されていなかったらデフォルトにする
		if (string.IsNullOrEmpty(movie) == true)
		{
			// The default name is used as it is, without the cache directory prefix.
			movie = m_DefaltMovie;
		}
		else
		{
			//キャッシュディレクトリ内のムービーのパスにする
			movie = Path.Combine(GameHelper.GetCachePath(), "movie/" + movie);
		}

		//後ろに"拡張子"がついていなければ付ける
		if (movie.EndsWith(this.EXTENSION, StringComparison.CurrentCulture) == false)
		{
			// For example, "intro" becomes the cache path plus "movie/intro.usm", while
			// "intro.usm" keeps its ending.
			movie += this.EXTENSION;
		}


		//動画を初期化して
		//動画の終了が検知されたらムービー終了処理を走らせる
		m_Player.Initialize(
			// ファイル名
			movie,
			// 動画終了が検知されたら、次の面の遷移処理を走らせる。
			() => { this.MovieEnd(nextMenu, nextData); },
			1f
		);


		//画面が暗転しないようにする。
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//フェードインが終わったら再生開始
		ScreenManager.FadeIn(
			() => { m_Player.MovieStart(false); }
		);
	}

	/// <summary>
	/// ムービー終了時の面遷移
	/// </summary>
	/// <param name="nextMenu">遷移先面</param>
	/// <param name="hash">引数パラメータ</param>
	private void MovieEnd(ScreenId nextMenu, Dictionary<string, object> hash)
	{
		//スリープ設定を元に戻す
		Screen.sleepTimeout = SleepTimeout.SystemSetting;

		// Shows again the loading canvas that Init hid.
		ScreenManager.LoadingScreen.ShowCanvas();

		// The next menu is loaded only after the fade-out completes.
		ScreenManager.FadeOut(
			() =>
			{
				//遷移先に移動
				UnitySceneManager.LoadMenu(nextMenu, hash, true);
			}
		);
	}
}
