/*
 * Shows one story line at a time in a UI label. It reveals the line character by character in
 * FixedUpdate and records each line in a scrollable log. Callers set the speaker with SetName, the
 * voice with SetNextVoice or SetFollowSpeed, and the style with SetConfigration before calling
 * Run, because Run reads those fields. Run formats the text, logs it, may start the voice and
 * starts the reveal. The reveal ends in FixedUpdate after the last character's delay, or at once
 * through OnTouchTextEnd. Both paths go through End, which fires the completion callback, starts
 * the arrow and resets the style and voice ID for the next line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryComText : StoryComBase
{
	/// <summary>
	/// テキスト送りの速度（文字/秒）
	/// </summary>
	private int m_charsPerSecond = 20;

	/// <summary>
	/// 句読点での文字送り間隔の補正
	/// </summary>
	private static readonly float DELAY_ON_TEXTEND = 4.0f;

	/// <summary>
	/// 始まるまでのWait
	/// </summary>
	private static readonly float START_WAIT_TIME = 0.5f;


	[SerializeField]
	private Text m_Label;

	[SerializeField]
	private UtilObjectMove m_Arrow;

	[SerializeField]
	private Text m_SpeachName;

	[SerializeField]
	private GameObject m_SpeachObj;

	/// <summary>
	/// Text area container. Start saves its local position so Shake can restore it, and
	/// TextAreaEnable sets its alpha to show or hide the area.
	/// </summary>
	[SerializeField]
	private UtilObjectMove m_Move;

	[SerializeField]
	private StoryLog m_LogObj;

	[SerializeField]
	private GameObject m_LogRoot;

	[SerializeField]
	private ScrollRect m_LogScroll;

	[SerializeField]
	private GameObject m_LogBlank;

	/// <summary>
	/// Run sets this and OnDisable clears it, so FixedUpdate reveals nothing until Run is called
	/// again after a disable.
	/// </summary>
	private bool m_isPlayOk;

	private string m_Text;

	private string m_NameText;

	private string m_NowVoiceID;

	// テキスト送り用タイマー変数.
	private int m_Offset;

	/// <summary>
	/// Realtime timestamp before which the next character may not appear. After the last character
	/// it also holds back End by that character's interval.
	/// </summary>
	private float m_NextChar;

	private System.Action m_OnReadingEnd;

	private System.Action m_EndVoice;

	// 文字送り中かどうか
	private bool m_isReadingText;

	/// <summary>
	/// ユーザーネームの置き換え文字列
	/// </summary>
	private static readonly string USER_NAME_PATTERN = "<主人公>";

	/// <summary>
	/// 文字速度
	/// </summary>
	private static readonly int[] TEXT_SPEED = new int[] { 60, 30, 20, 15 };

    public struct TextConfig
    {
        public string Name;
        public int FontSize;
        public Color Color;
        public float Speed;
        public TextConfig(string name, int fontSize, Color color, float speed)
        {
            Name = name;
            FontSize = fontSize;
            Color = color;
            Speed = speed;
        }
    }

	private StoryComText.TextConfig m_nowConfig;

	/// <summary>
	/// Holds every style seen so far, looked up by Name. Start adds the "def" entry, which End and
	/// an unnamed SetConfigration fall back to.
	/// </summary>
	private List<StoryComText.TextConfig> m_Config_List;

	private static readonly int DEFAULT_FONT_SIZE = 30;

	private static readonly float DEFAULT_FONT_SECOND = 1.0f;

	private static readonly Color DEFAULT_FONT_COLOR = Color.white;

	// かっこ自動付与判定用
	private static readonly char BRACKETS_JUDGMENT = '（';

	private static readonly char BRACKETS_JUDGMENT_HALF = '(';

	// セリフに付与するかっこ用
	private static readonly char SPEAK_BRACKETS_FIRST = '「';
	private static readonly char SPEAK_BRACKETS_END = '」';

	private List<StoryLog> m_LogList;

	private Vector3 m_LocalPosition;

	private void Start()
	{
		m_Config_List = new List<TextConfig>();
		m_LogList = new List<StoryLog>();

		m_NameText = string.Empty;
		m_Text = string.Empty;

		m_Label.text = string.Empty;
		m_SpeachName.text = string.Empty;

		// ボイスが無い場合は0を入れてください。 
		m_NowVoiceID = string.Empty;

		m_isPlayOk = false;

		// 初期化、デフォルト
		this.m_nowConfig = new StoryComText.TextConfig
		{
			Name = "def",
			FontSize = DEFAULT_FONT_SIZE,
			Color = DEFAULT_FONT_COLOR,
			Speed = DEFAULT_FONT_SECOND
		};
		// Registering the default lets End and SetConfigration find it by name later.
		m_Config_List.Add(this.m_nowConfig);

		m_LocalPosition = m_Move.transform.localPosition;
	}

	private void OnDisable()
	{
		m_isPlayOk = false;
	}

	/// <summary>
	/// 動作実行
	/// </summary>
	public void Run(Dictionary<string, object> _param, System.Action _callback, bool _isWait)
	{
		// テキスト
		m_Text = ParamReader.ReadOrDefault<string>(_param, "text", string.Empty);
		// The name is substituted before bracketing. AddBracketsText reads m_NameText, so SetName
		// must be called for this line first.
		m_Text = ReplaceText(m_Text);
		m_Text = AddBracketsText(m_Text);
		m_SpeachName.text = m_NameText;
		m_SpeachObj.SetActive(!string.IsNullOrEmpty(m_NameText));

		m_isReadingText = true;

		m_OnReadingEnd = _callback;

		m_Arrow.StopMove();
		m_Arrow.SetAlpha(0f);

		// テキスト初期化
		m_Offset = 0;
		m_Label.text = string.Empty;
		m_Label.fontSize = this.m_nowConfig.FontSize;
		m_Label.color = this.m_nowConfig.Color;

		// The full formatted text is logged up front, so the log holds the line even if the reveal
		// is skipped by touch.
		LogInit(m_NameText, m_Text, m_NowVoiceID);

		// ボイスが入っている場合かつスキップでない場合
		if (ArrayUtility.IsNullOrEmpty<char>(m_NowVoiceID) == false && m_NowVoiceID != "0" && !StoryScenario.IsSpeedUp)
		{
            // The voice plays only for a non-empty ID other than "0", and not during speed-up.
            // m_EndVoice is read when the voice finishes, not when it starts.
            SoundManager.PlayStoryVoice(m_NowVoiceID, () =>
            {
                if (m_EndVoice != null)
                {
                    m_EndVoice();
                }
            });
		}

		// OnTouchTextEnd disables the component, and FixedUpdate only runs on an enabled
		// behaviour, so Run turns it back on.
		this.enabled = true;
		m_isPlayOk = true;
	}

	private void FixedUpdate()
	{

		if (!m_isReadingText)
		{
			return;
		}

		if (!m_isPlayOk)
		{
			return;
		}

		// At most one character is revealed per physics tick. While the menu is open the offset
		// stays put, and the reveal resumes when the menu closes.
		if ((m_Offset < m_Text.Length)
			&& (m_NextChar <= GameTime.RealtimeSinceStartup)
			&& !StoryScenario.IsOpenMenu)
		{
			// The session Mode indexes TEXT_SPEED. For example, mode 2 gives 20 chars/s, which is
			// 0.05 s per character; Max keeps the divisor at least 1.
			m_charsPerSecond = Mathf.Max(1, TEXT_SPEED[(int)GameDataHub.GetUserSession().Mode]);

			float secondsPerChar = 1f / m_charsPerSecond;
			// テキスト送りの間隔（秒）
			char c = m_Text[m_Offset];
			if (c == '[')
			{
				while (m_Text[m_Offset] != ']')
				{
					m_Offset++;
				}
				// The ++m_Offset below moves the label just past ']', so the whole tag is shown
				// at once.
			}
			// 句読点の場合間隔を広げて文字送りをいったん停止
			else if (c == '。' || c == '、' || c == '?' || c == '！' || c == '…' || c == '♪' || c == '・')
			{
				// A pause character widens its interval fivefold: 0.05 s becomes 0.05 + 4 × 0.05 =
				// 0.25 s.
				secondsPerChar += DELAY_ON_TEXTEND * secondsPerChar;
			}

			// コンフィグの速度で文字送りの間隔を補正
			m_NextChar = GameTime.RealtimeSinceStartup + secondsPerChar / this.m_nowConfig.Speed;

			// The interval above was divided by the config Speed, so Speed 2 turns 0.25 s into
			// 0.125 s. Speed-up removes the wait entirely, so one character appears per tick.
			if (StoryScenario.IsSpeedUp)
			{
				m_NextChar = GameTime.RealtimeSinceStartup;
			}
			// 一文字ずつ送る
			m_Label.text = m_Text.Substring(0, ++m_Offset);
		}
		else if ((m_Offset >= m_Text.Length)
			&& m_isReadingText
			&& (m_NextChar <= GameTime.RealtimeSinceStartup))
		{
			// Cleared before End so this branch runs only once per line.
			m_isReadingText = false;
			// 送りが終わったら矢印を出して終了
			End();
		}
	}

	/// <summary>
	/// テキストの置き換え
	/// </summary>
	/// <param name="_text"></param>
	/// <returns></returns>
	public string ReplaceText(string _text)
	{

		// Every occurrence of the placeholder is replaced with GameDataHub.CurrentLanguage.
		// SetName passes names through the same step.
		_text = _text.Replace(USER_NAME_PATTERN, GameDataHub.CurrentLanguage);
		return _text;
	}

	/// <summary>
	/// かっこ自動付与
	/// </summary>
	/// <param name="_text"></param>
	/// <returns></returns>
	public string AddBracketsText(string _text)
	{

		// 名前が入っていれば、かっこを自動付与
		if (!string.IsNullOrEmpty(m_NameText) &&
			!string.IsNullOrEmpty(_text) &&
			(_text[0] != BRACKETS_JUDGMENT && _text[0] != BRACKETS_JUDGMENT_HALF))
		{
			// With a speaker set, speech is wrapped in corner brackets, so hello becomes 「hello」.
			// Text that begins with ( or （ is left unwrapped.
			_text = SPEAK_BRACKETS_FIRST + _text + SPEAK_BRACKETS_END;
		}
		return _text;
	}

	/// <summary>
	/// 表示コンフィグ設定
	/// </summary>
	public void SetConfigration(Dictionary<string, object> _param)
	{
		string _name = ParamReader.ReadOrDefault<string>(_param, "name", string.Empty);

		// An empty name selects the default style again.
		if (_name == string.Empty)
		{
			for (int i = 0; i < m_Config_List.Count; ++i)
			{
				if (m_Config_List[i].Name == "def")
				{
					this.m_nowConfig = m_Config_List[i];
				}
			}
            
			return;
		}

		for (int i = 0; i < m_Config_List.Count; ++i)
		{
			// The first stored entry with this name wins, so size, speed or color passed again for
			// an existing name are ignored.
			if (m_Config_List[i].Name == _name)
			{
				this.m_nowConfig = m_Config_List[i];
				return;
			}
		}


		// Only a name not yet in the list reaches this point. A missing size or speed falls back
		// to 30 or 1.0.
		int fontSize = ParamReader.ReadOrDefault<int>(_param, "size", DEFAULT_FONT_SIZE);
		float fontSpeed = ParamReader.ReadOrDefault<float>(_param, "speed", DEFAULT_FONT_SECOND);
		Color fontColor = DEFAULT_FONT_COLOR;

        Color _retColor = DEFAULT_FONT_COLOR;
        string _colStr = ParamReader.ReadOrDefault<string>(_param, "color", "#ffffffff");
        // カラーコード変換, カラーコードが無効の場合白色を使用する
        if (!ColorUtility.TryParseHtmlString(_colStr, out _retColor))
            _retColor = DEFAULT_FONT_COLOR;

        fontColor = _retColor;

		this.m_nowConfig = new StoryComText.TextConfig
		{
			Name = _name,
			FontSize = fontSize,
			Color = fontColor,
			Speed = fontSpeed

		};
		// The new style becomes current and can be selected again later by name alone.
		m_Config_List.Add(this.m_nowConfig);
	}

	/// <summary>
	/// ボイスIDの設定
	/// </summary>
	/// <param name="_isFollow"></param>
	/// <param name="_speed"></param>
	public void SetFollowSpeed(bool _isFollow, float _speed, string _VoiceID)
	{
		// Only the voice ID is stored here. Any end-of-voice callback from an earlier SetNextVoice
		// stays in place.
		m_NowVoiceID = _VoiceID;
	}

	/// <summary>
	/// ボイスセット
	/// </summary>
	/// <param name="_voiceID"></param>
	/// <param name="_voiceEnd"></param>
	public void SetNextVoice(string _voiceID, System.Action _voiceEnd)
	{
		m_NowVoiceID = _voiceID;
		m_EndVoice = _voiceEnd;

	}

	/// <summary>
	/// 名前のセット
	/// </summary>
	/// <param name="_name"></param>
	public void SetName(string _name)
	{
		_name = ReplaceText(_name);

		// The name persists across lines until SetName is called again. It drives both the name
		// plate and the bracket wrapping in Run.
		m_NameText = _name;
	}

	/// <summary>
	/// テキスト表示エリア表示設定
	/// </summary>
	/// <param name="_flag"></param>
	public void TextAreaEnable(bool _flag)
	{
		m_Move.SetAlpha(_flag ? 1 : 0);
	}

	/// <summary>
	/// テキストエリアを揺らす
	/// </summary>
	/// <param name="_time"></param>
	public void Shake(float _x, float _y, float _time)
	{
		if (gameObject.activeSelf)
		{
			// The area snaps back to the position captured in Start when the shake ends, so
			// repeated shakes do not drift.
			m_Move.ShakeObj(_x, _y, _time, 
				() => { m_Move.transform.localPosition = m_LocalPosition; });
		}
	}

	/// <summary>
	/// 終了動作
	/// </summary>
	private void End()
	{
		// コールバックがあって、それが終了時に指定されるものの場合
		// コールする
		if (m_OnReadingEnd != null)
        {
			m_OnReadingEnd();
			// Cleared after the call, so End fires a line's callback at most once.
			m_OnReadingEnd = null;
		}
		// The arrow bobs between y -40 and -50 at its current x.
		m_Arrow.UpDown(
            new Vector3(m_Arrow.transform.localPosition.x, 
                        -40.0f), 
            new Vector3(m_Arrow.transform.localPosition.x, 
                        -50.0f), 
            0.7f);

		// A style set by SetConfigration lasts for one line only, because the default is restored
		// here.
		for (int i = 0; i < this.m_Config_List.Count; ++i)
		{
			if (m_Config_List[i].Name == "def")
			{
				this.m_nowConfig = m_Config_List[i];
			}
		}

		// Cleared so the next Run plays no voice unless a new ID is set first.
		m_NowVoiceID = string.Empty;
	}

	/// <summary>
	/// テキスト消去用
	/// </summary>
	public void TextClear()
	{
		m_Label.text = string.Empty;
		m_SpeachName.text = string.Empty;
		m_SpeachObj.SetActive(false);

	}

	/// <summary>
	/// (ログ対応）
	/// </summary>
	private void LogInit(string _name, string _text, string _voiceID)
	{
		// Each Run adds one log entry, and entries are never removed from the list.
		StoryLog _setLog =
				Instantiate<StoryLog>(m_LogObj);
		_setLog.SetLog(_name, _text, _voiceID, TouchVoiceLog);
		m_LogList.Add(_setLog);
	}

	/// <summary>
	/// ログ関連
	/// </summary>
	public void LogShow(bool _active)
	{
		m_LogRoot.gameObject.SetActive(_active);
		// Keeping the blank entry last places it below the newest line. A normalized position of 0
		// scrolls the log to the bottom.
		m_LogBlank.transform.SetAsLastSibling();
		m_LogScroll.verticalNormalizedPosition = 0f;
		// The text area is hidden while the log is open and shown again when it closes.
		TextAreaEnable(!_active);
		if (!_active)
		{
			for (int i = 0; i < m_LogList.Count; ++i)
			{
				m_LogList[i].HideLog();
			}
		}
	}

	/// <summary>
	/// ログ内の再生が押された場合
	/// </summary>
	public void TouchVoiceLog()
	{
		// LogInit passes this to every entry as its play callback, so starting one log voice first
		// stops all of them.
		for (int i = 0; i < m_LogList.Count; ++i)
		{
			m_LogList[i].StopVoice();
		}
	}

	public override void OnTouchTextEnd()
	{
		m_Move.StopMove();

		// A disabled component means Run has not been called yet, or an earlier touch already
		// finished this line. In that case only the movement stop applies.
		if (this.enabled == false)
		{
			return;
		}
		// Showing the whole text and moving the offset to the end leaves FixedUpdate nothing to
		// reveal. Disabling the component then stops FixedUpdate until the next Run.
		m_Label.text = m_Text;
		m_Offset = m_Text.Length;
		this.enabled = false;
		End();
	}
}
