/*
 * Runs one persistent debug object that logs, takes typed debug commands, shows an on-screen log
 * and draws 2D debug shapes. A static bit mask, DEBUG_OPTION_BITS, decides which log levels and
 * overlay features are active, and the logging, overlay and command code checks it before doing
 * anything. Awake builds the lists once for the first instance. After that, Update and OnGUI drive
 * the registered Command objects, and OnRenderObject draws the shapes queued by the static Draw*2D
 * calls and then empties the queue. Calls to methods marked Conditional("CL_DEVELOP") are removed
 * at compile time when that symbol is not defined.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics; //!< 条件付きコンパイル (System.Diagnostics.Conditional)
using UnityEngine;

using Debug = UnityEngine.Debug;

//---------------------------------------------------------------------------
/**
* @role		デバッグ用のマネージャ
*/
//---------------------------------------------------------------------------
public class DebugManager : SingletonMonoBehaviour<DebugManager>
{
	#region ■ 定義 ■

	/// 開発用の条件付きコンパイルシンボル
	private const string DEVELOP_SYMBOL = "CL_DEVELOP";

	// リスト
	private class LogEntry
	{
		/// <summary>
		/// AddLog reads this colour only to choose the text prefix; OutputLog shows only Text.
		/// </summary>
		public Color Color { get; set; }
		public string Text { get; set; }

		public LogEntry( Color color, string text )
		{
			this.Color = color;
			this.Text = text;
		}
	}

	/// 表示するログの最大数
	private enum LogEntryLimit : int
	{
		/// <summary>
		/// Cap on messageList: once it holds 30 entries, AddLog removes the oldest before adding a
		/// new one.
		/// </summary>
		VALUE = 30,
	}

	#endregion


	#region ■ プロパティ ■

	/// デバッグ有効フラグ
	public enum DebugFlags : int
	{
		EnableDebug_None			= 0x00,
		/// <summary>
		/// Shifts start at 1, so bit 0 is never used and EnableDebug_None (0) is the only value
		/// with no bits set.
		/// </summary>
		EnableDebug_Log				= 0x0001 << 1,
		EnableDebug_LogWarning		= 0x0001 << 2,
		EnableDebug_LogError		= 0x0001 << 3,
		EnableDebug_LogException	= 0x0001 << 4,
		EnableDebug_DrawLog			= 0x0001 << 5,
		EnableDebug_CommandInput	= 0x0001 << 6,
		EnableDebug_DispFps			= 0x0001 << 7,
		EnableDebug_DispMemory		= 0x0001 << 8,
		EnableDebug_DispSubMemory	= 0x0001 << 9,
		EnableDebug_DispGC			= 0x0001 << 10,
		EnableDebug_DispBuildTime	= 0x0001 << 11,
		/// <summary>
		/// Combined mask; IsEnableState passes it to GameHelper.HasFlag together with the stored
		/// bits.
		/// </summary>
		EnableDebug_DispAll =       EnableDebug_DispFps |
										EnableDebug_DispMemory |
										EnableDebug_DispSubMemory |
										EnableDebug_DispGC |
										EnableDebug_DispBuildTime,
		/// <summary>
		/// The initial value of DEBUG_OPTION_BITS, so only the four log levels are on at startup,
		/// with the log overlay and command input off.
		/// </summary>
		EnableDebug_LogAllOn =		EnableDebug_Log |
										EnableDebug_LogWarning |
										EnableDebug_LogError |
										EnableDebug_LogException,
	};

	/// デバッグ機能のビットフラグ
	private static uint DEBUG_OPTION_BITS = (uint)DebugFlags.EnableDebug_LogAllOn;

	/// デバッグビルドかどうか
	public static bool IsDebugMode
	{
		get
		{
			// True in the Unity editor and in development builds, whatever the CL_DEVELOP flags
			// are.
			return Debug.isDebugBuild;
		}
	}

	#endregion //!< プロパティ


	#region ■ メンバ ■

	private Vector2 scroll = Vector2.zero;			//!< スクロールポジション（デバッグログ表示用）
	/// <summary>
	/// Starts with the "//d" token and a space, which CommandInputMode requires as the first word,
	/// so the user only types the command label and its arguments.
	/// </summary>
	private string psCommandString = "//d ";		//!< デバッグコマンド入力欄
	private Material lineMaterial = null;			//!< gl用のマテリアル
	private List<LogEntry> messageList;				//!< 表示するログのリスト
	private List<Command> debugCommandList;			//!< コマンドオブジェクトのリスト
	private List<LineShapeBase> drawTaskList;		//!< 描画タスクのリスト

	#endregion


	/// Awake
	void Awake()
	{
		// Read before base.Awake so the test below is true only for the call that first sets the
		// instance; later duplicates skip the setup and keep the existing lists.
		bool is_created = HasInstance;
		base.Awake();

		// 初回生成時
		if ( is_created == false && HasInstance == true )
		{
			// シーン破棄後も保持
			DontDestroyOnLoad( this );

			// 変数の初期化
			this.lineMaterial = this.CreateMaterial( Color.white );
			// These lists are created only here; every other method uses them through the first
			// instance.
			this.messageList = new List<LogEntry>();
			this.debugCommandList = new List<Command>();
			this.drawTaskList = new List<LineShapeBase>();

			// 自身にスクリプトを貼り付け
			gameObject.AddComponent<DebugProfileStats>();
		}
	}

	/// 初期化
	[Conditional( "CL_DEVELOP" )]
	private void Start()
	{
	}

	/// 描画
	[Conditional( "CL_DEVELOP" )]
	private void OnGUI()
	{
		//--------------------------------------
		//		ボタン描画
		//--------------------------------------
		GUI.BeginGroup( new Rect( 0.0f, 0.0f, Screen.width, Screen.height ) );
		{
			// ボタンの領域
			float btnHigh = 60.0f * ( Screen.height / 960.0f );
			// Button size scales from a 640x960 reference; on a 1280x1920 screen it is 300 wide
			// and 120 high.
			float btnWide = 150.0f * ( Screen.width / 640.0f );
			// コマンド入力があったか？
			if ( IsEnableState( DebugFlags.EnableDebug_CommandInput ) )
			{
				// Return counts only while the text field named "DebugCommand" has focus; that
				// name is assigned just before the TextField call below.
				bool isCommandInput = false;
				if ( (Event.current.type == EventType.KeyDown &&
					 Event.current.keyCode == KeyCode.Return &&
					 GUI.GetNameOfFocusedControl() == "DebugCommand") )
				{
					isCommandInput = true;
				}
				else if ( GUI.Button( new Rect( Screen.width - btnWide, Screen.height - btnHigh, btnWide, btnHigh ), "Enter" ) )
				{
					isCommandInput = true;
				}
				if ( isCommandInput )
				{
					// 入力されているデバッグコマンドをログに出力する
					DebugManager.AddLog( Color.yellow, string.Format( "DEBUG_INPUT：{0}", this.psCommandString ) );

					// 処理を実行する
					this.CommandInputMode();
				}
			}
			if ( IsEnableState( DebugFlags.EnableDebug_CommandInput ) )
			{
				GUI.SetNextControlName( "DebugCommand" );
				// Input is capped at 48 characters; the field fills the bottom row to the left of
				// the Enter button.
				this.psCommandString = GUI.TextField( new Rect( 0, Screen.height - btnHigh, Screen.width - btnWide, btnHigh ), this.psCommandString, 48 );
			}
		}
		GUI.EndGroup();

		// ログの描画
		this.OutputLog();

		// Reset runs at the end of every OnGUI pass, and Unity can make several passes per frame.
		for ( int i = 0 ; i < this.debugCommandList.Count ; ++i )
		{
			this.debugCommandList[i].Reset();
		}

	}

	/// 更新
	[Conditional( "CL_DEVELOP" )]
	private void Update()
	{
		//--------------------------------------
		//		デバッグパラメータ用の更新
		//--------------------------------------
		for ( int i = 0 ; i < this.debugCommandList.Count ; ++i )
		{
			// Each registered command receives the frame's delta time from GameTime once per
			// Update.
			this.debugCommandList[i].ApplyValue( GameTime.DeltaTime );
		}
	}

	/// 描画用のコールバック
	[Conditional( "CL_DEVELOP" )]
	private void OnRenderObject()
	{
		Material material = this.lineMaterial;
		// With no queued shapes, the material pass and matrix changes are skipped entirely.
		if ( 1 <= this.drawTaskList.Count )
		{
			material.SetPass( 0 );
			GL.PushMatrix();
			{
				// 平行投影処理開始
				GL.LoadOrtho();
				// The pixel matrix replaces the ortho one, so shape coordinates are screen pixels.
				GL.LoadPixelMatrix();
				GL.Viewport( new Rect( 0.0f, 0.0f, Screen.width, Screen.height ) );
				for ( int i = 0 ; i < this.drawTaskList.Count ; ++i )
				{
					this.drawTaskList[i].Draw( material );
				}
				// The queue is emptied after drawing, so a shape shows for one frame unless it is
				// queued again.
				this.drawTaskList.Clear();
			}
			// 平行投影処理終了
			GL.PopMatrix();
		}
	}

	/// シェーダーのマテリアルを生成
	private Material CreateMaterial( Color colorValue )
	{
		// Looks the shader up by name and sets its "_Color" property to the given colour.
		Shader shader = Shader.Find( "Lines/Background" );
		Material material = new Material( shader );
		material.SetColor( "_Color", colorValue );
		return material;
	}

	/// デバッグ機能が利用可能かチェック.
	public static bool IsEnableState( DebugFlags numEnable )
	{
		// 指定された機能がオフであったら false.
		return GameHelper.HasFlag( DEBUG_OPTION_BITS, (uint)numEnable );
	}

	/// デバッグ機能を有効化する.
	[Conditional( "CL_DEVELOP" )]
	public static void SetEnableState( DebugFlags numEnable )
	{
		// 指定された機能に対応するビットを立てる
		GameHelper.SetFlag( ref DEBUG_OPTION_BITS, (uint)numEnable );
	}

	/// デバッグ機能を無効化する.
	[Conditional( "CL_DEVELOP" )]
	public static void ResetEnableState( DebugFlags numEnable )
	{
		// 指定された機能に対応するビットを落とす
		GameHelper.ClearFlag( ref DEBUG_OPTION_BITS, (uint)numEnable );
	}

	#region 画面表示のコマンド

	/// コマンドの登録
	[Conditional( "CL_DEVELOP" )]
	public void EntryDebugCommand( Command dc )
	{
		this.debugCommandList.Add( dc );
	}

	/// コマンド入力時のモード動作
	[Conditional( "CL_DEVELOP" )]
	private void CommandInputMode()
	{
		// リストに登録されているコマンドを実行させる
		string com = this.psCommandString;

		// 指定文字で分解コマンドを分ける
		char[] divideChars = { ' ' };

		// コマンドを取得
		string[] commands = com.Split( divideChars );

		// パラメータが足らない場合
		if ( commands.Length < 2 )
		{
			// An unedited "//d " still passes this check, because splitting on ' ' yields "//d"
			// and an empty string.
			return;
		}

		// 最初の文字列がロギングコマンドと一致しない場合
		if ( commands[0] != "//d" )
		{
			return;
		}

		// コマンドリストと、入力されたコマンドを比較する
		int lineNum = -1;
		// The first command whose label matches the second word is chosen.
		for ( int i = 0 ; i < this.debugCommandList.Count ; ++i )
		{
			if ( commands[1] == this.debugCommandList[i].GetLabel() )
			{
				lineNum = i;
				break;
			}
		}

		// 一致するコマンドが無かった場合
		if ( lineNum == -1 )
		{
			if ( this.debugCommandList.Count == 0 )
			{
				return;
			}
			// With no label match, command 0 acts as the default. Its arguments start at the
			// second word, so "//d 5" passes ["5"], while "//d speed 3" matching index 2 passes
			// ["3"]. A match at index 0 also passes its own label as an argument.
			lineNum = 0;
		}

		// デフォルトコマンドだった場合
		int wordCount = ( lineNum == 0 ) ? 1 : 2;

		// 認識されたコマンドの文字数
		int paramCount = commands.Length - wordCount;

		// 認識したコマンドが無い場合
		if ( paramCount <= 0 )
		{
			// This happens when a matched label has no words after it, as in "//d speed".
			return;
		}

		// 文字列の配列を取得する（入力されたコマンドの先頭部分を除く）
		string[] srts = new string[paramCount];
		int j = 0;
		for ( int i = wordCount ; i < commands.Length ; ++i )
		{
			// Copies the remaining words in order; empty strings from repeated spaces are kept.
			srts[j] = commands[i];
			j++;
		}

		// コールバックを呼び出す
		bool isCallback = this.debugCommandList[lineNum].HandleArguments( srts );

		// コールバックされたら
		if ( isCallback )
		{
			// The method ends the same way whether or not HandleArguments returns true.
			return;
		}
	}

	#endregion //!< 画面表示のコマンド


	#region ログ出力

	/// ログ出力
	[Conditional( "CL_DEVELOP" )]
	public static void Log( string message )
	{
		// Each log method writes to the Unity console only when its level bit is set; none of them
		// add to the on-screen list.
		if ( IsEnableState( DebugFlags.EnableDebug_Log ) )
		{
			Debug.Log( message );
		}
	}

	/// 警告ログ出力
	[Conditional( "CL_DEVELOP" )]
	public static void LogWarning( string message )
	{
		if ( IsEnableState( DebugFlags.EnableDebug_LogWarning ) )
		{
			Debug.LogWarning( message );
		}
	}

	/// エラーログ出力
	[Conditional( "CL_DEVELOP" )]
	public static void LogError( string message )
	{
		if ( IsEnableState( DebugFlags.EnableDebug_LogError ) )
		{
			Debug.LogError( message );
		}
	}

	/// 例外ログ出力
	[Conditional( "CL_DEVELOP" )]
	public static void LogException( Exception exception )
	{
		if ( IsEnableState( DebugFlags.EnableDebug_LogException ) )
		{
			Debug.LogException( exception );
		}
	}

	/// 例外ログ出力（コンテキスト付き）
	[Conditional( "CL_DEVELOP" )]
	public static void LogException( Exception exception, UnityEngine.Object context )
	{
		if ( IsEnableState( DebugFlags.EnableDebug_LogException ) )
		{
			Debug.LogException( exception, context );
		}
	}

	/// アサート
	[Conditional( "CL_DEVELOP" )]
	public static void Assert( bool condition )
	{
	}

	/// メッセージ付きアサート
	[Conditional( "CL_DEVELOP" )]
	public static void AssertMsg( bool condition, string message )
	{
	}

	/// ダイアログ表示
	[Conditional( "UNITY_EDITOR" )]
	[Conditional( "CL_DEVELOP" )]
	public static void DisplayDialog( string title, string message, string ok, string cancel, ref bool result )
	{
	}

	/// 3択ダイアログ表示
	[Conditional( "CL_DEVELOP" )]
	[Conditional( "UNITY_EDITOR" )]
	public static void DisplayDialogComplex( string title, string message, string ok, string cancel, string alt, ref int result )
	{
	}

	/// 一時停止
	[Conditional( "CL_DEVELOP" )]
	public static void Break()
	{
		// Pauses the editor's play mode.
		Debug.Break();
	}

	#endregion //!< ログ出力


	#region ログ表示

	/// ログの描画
	[Conditional( "CL_DEVELOP" )]
	private void OutputLog()
	{
		// Builds the text only while the DrawLog bit is set.
		if ( IsEnableState( DebugFlags.EnableDebug_DrawLog ) == false )
		{
			return;
		}

		//
		string debugMessage = string.Empty;
		for ( int i = 0 ; i < this.messageList.Count ; ++i )
		{
			// Oldest entries come first, one per line.
			debugMessage = debugMessage + this.messageList[i].Text + "\n";
		}

		// 画面の解像度によって文字の大きさを調整する
		float scale = Screen.height / 960.0f;
		// Scaled from a 960-high reference: at height 960, a 300-high view sits at y 600, just
		// above the 60-high command row, and scrolls over 1500 units of content.
		float y = 300.0f * scale;
		float z = 60.0f * scale;
		Rect viewArea = new Rect( 0.0f, 0.0f, Screen.width, 1500 * scale );
		Rect scrollArea = new Rect( 0.0f, Screen.height - y - z, Screen.width, y );
		this.scroll = GUI.BeginScrollView( scrollArea, this.scroll, viewArea );
		// The returned text is not stored back, so edits in the box do not reach messageList.
		debugMessage = GUI.TextArea( viewArea, debugMessage );
		GUI.EndScrollView();
	}

	/// ログを表示リストに加える
	[Conditional( "CL_DEVELOP" )]
	private static void AddLog( Color color, string log )
	{
		// Does nothing until the singleton exists.
		if ( !HasInstance )
		{
			return;
		}

		// Keeps at most 30 entries by dropping index 0, the oldest.
		if ( (int)LogEntryLimit.VALUE <= Instance.messageList.Count )
		{
			Instance.messageList.RemoveAt( 0 );
		}
		string debugMessage = "[log] ";
		// Exact colour match picks the prefix: red gives [err], yellow [war], green [Exception],
		// and any other colour [log]. Echoed commands are yellow, so they show as [war].
		if ( color == UnityEngine.Color.red )
		{
			debugMessage = "[err] ";
		}
		else if ( color == UnityEngine.Color.yellow )
		{
			debugMessage = "[war] ";
		}
		else if ( color == UnityEngine.Color.green )
		{
			debugMessage = "[Exception] ";
		}
		debugMessage = debugMessage + log;
		Instance.messageList.Add( new LogEntry( color, debugMessage ) );
	}

	#endregion //!< ログ表示


	#region デバッグドロー

	[Conditional( "CL_DEVELOP" )]
	public static void DrawLine( Vector3 start, Vector3 end, Color color, float duration = 0.0f, bool depthTest = true )
	{
		// Passes straight to Unity's scene-view line drawing, with no flag check.
		Debug.DrawLine( start, end, color, duration, depthTest );
	}

	[Conditional( "CL_DEVELOP" )]
	public static void DrawRay( Vector3 start, Vector3 dir, Color color, float duration = 0.0f, bool depthTest = true )
	{
		// Passes straight to Unity's scene-view ray drawing, with no flag check.
		Debug.DrawRay( start, dir, color, duration, depthTest );
	}

	[Conditional( "CL_DEVELOP" )]
	public static void DrawLine2D( Vector2 start, Vector2 end, Color color )
	{
		// Queuing needs the instance because the queue lives on it.
		if ( !HasInstance )
		{
			return;
		}
		SegmentGizmo task = new SegmentGizmo();
		task.LineColor = color;
		// Unlike the other 2D helpers, the points are used as given, with no shift to the screen
		// centre or y flip.
		task.Start = new Vector3( start.x, start.y );
		task.End = new Vector3( end.x, end.y );
		Instance.drawTaskList.Add( task );
	}

	[Conditional( "CL_DEVELOP" )]
	public static void DrawCircle2D( Vector2 pos, float radius, Color color )
	{
		if ( !HasInstance )
		{
			return;
		}
		// Treats pos as relative to the screen centre and negates y. Screen.width / 2 is integer
		// division; on 640x960, pos (10, 20) becomes (330, 460).
		pos.x += Screen.width / 2;
		pos.y = -pos.y + Screen.height / 2;
		RingGizmo task = new RingGizmo();
		task.LineColor = color;
		task.Center = new Vector3( pos.x, pos.y );
		task.Radius = radius;
		Instance.drawTaskList.Add( task );
	}

	[Conditional( "CL_DEVELOP" )]
	public static void DrawLineCircle2D( Vector2 pos, float radius, Color color )
	{
		if ( !HasInstance )
		{
			return;
		}
		pos.x += Screen.width / 2;
		// Same centre shift and y negation as DrawCircle2D.
		pos.y = -pos.y + Screen.height / 2;
		OrbitRenderer task = new OrbitRenderer();
		task.LineColor = color;
		task.Center = new Vector3( pos.x, pos.y );
		task.Radius = radius;
		Instance.drawTaskList.Add( task );
	}

	[Conditional( "CL_DEVELOP" )]
	public static void DrawRect2D( Vector2 pos, float sizeX, float sizeY, Color color )
	{
		if ( !HasInstance )
		{
			return;
		}
		pos.x += Screen.width / 2;
		pos.y = -pos.y + Screen.height / 2;
		// The four corners lie at plus or minus half the size around the shifted centre.
		float halfSizeX = sizeX / 2.0f;
		float halfSizeY = sizeY / 2.0f;
		CornerQuad task = new CornerQuad();
		task.LineColor = color;
		task.TopLeft = new Vector3( pos.x - halfSizeX, pos.y - halfSizeY );
		task.TopRight = new Vector3( pos.x - halfSizeX, pos.y + halfSizeY );
		task.BottomRight = new Vector3( pos.x + halfSizeX, pos.y + halfSizeY );
		task.BottomLeft = new Vector3( pos.x + halfSizeX, pos.y - halfSizeY );
		Instance.drawTaskList.Add( task );
	}

	[Conditional( "CL_DEVELOP" )]
	public static void DrawLineRect2D( Vector2 pos, float sizeX, float sizeY, Color color )
	{
		if ( !HasInstance )
		{
			return;
		}
		pos.x += Screen.width / 2;
		pos.y = -pos.y + Screen.height / 2;
		float halfSizeX = sizeX / 2.0f;
		float halfSizeY = sizeY / 2.0f;
		CubeGizmo task = new CubeGizmo();
		task.LineColor = color;
		// The corners use the same half-size offsets as DrawRect2D, stored in a CubeGizmo's front
		// and back fields.
		task.FrontLeft = new Vector3( pos.x - halfSizeX, pos.y - halfSizeY );
		task.FrontRight = new Vector3( pos.x - halfSizeX, pos.y + halfSizeY );
		task.BackLeft = new Vector3( pos.x + halfSizeX, pos.y + halfSizeY );
		task.BackRight = new Vector3( pos.x + halfSizeX, pos.y - halfSizeY );
		Instance.drawTaskList.Add( task );
	}

	#endregion //!< デバッグドロー
}
