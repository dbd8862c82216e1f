/*
 * Drives one story character's standing image. A static factory loads the prefab, places it under
 * a parent and initialises it with a resource key, and that key is released when the object is
 * destroyed. Show and Hide read scenario parameters, choose the form and face, then run DispMove,
 * which plays a fade, slide or move, or changes the image at once. Each path ends in EndCoroutine,
 * which runs any stored wait callback one frame later. The touch handlers cut a running effect
 * short and jump to its end state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ストーリーキャラ制御
/// </summary>
public class StoryChara : MonoBehaviour
{

	/// <summary>
	/// Init, Show and Hide are set by the matching methods. EndCoroutine and OnTouchTextEnd reset
	/// it to None, and OnTouchTextEnd uses it to pick which end state to jump to.
	/// </summary>
	enum CharaState
	{
		None,
		Init,
		Idle,
		Show,
		Hide,
		Speak
	}

	/// <summary>
	/// Used as an index into HEIGHT_SIZE, whose eight entries match these eight slots; Slot0 gives
	/// y 60 and Slot7 gives y -210.
	/// </summary>
	enum HeightLevel
	{
		Slot0,
		Slot1,
		Slot2,
		Slot3,
		Slot4,
		Slot5,
		Slot6,
		Slot7
	}

	/// <summary>
	/// Tweens used for slides, moves, scaling, shaking and alpha.
	/// </summary>
	[SerializeField] UtilObjectMove m_Move;
	/// <summary>
	/// Must hold at least one entry: Init reads index 0 and SetForm wraps indices with a modulo on
	/// its length.
	/// </summary>
	[SerializeField] CharaFace[] m_FormList;
	[SerializeField] HeightLevel m_HeightType = HeightLevel.Slot0;
	[SerializeField] uint m_Chara_ID;
	// フェイスアトラス
	[SerializeField] UnityUI.AlphaSplitAtlas m_FaceAtlas = null;

	private CharaState m_eState = CharaState.None;
	private int m_faceType;	// 表情
	string m_mst_name;
	// キャラたち
	readonly float[] HEIGHT_SIZE = new float[] { 60, 20, -20, -60, -100, -130, -170, -210 };
	private static readonly float DEF_SIZE = 0.6f;
	private static readonly float SPEACH_SIZE = 0.6f;
	private static readonly float BIG_SIZE = 1.15f;//=400/350
	// 大きく表示時のポジション
	private static readonly float BIG_POS_Y = -332;
	/// <summary>
	/// Extra offsets that push the image fully off screen at the start or end of a slide.
	/// </summary>
	private static readonly float CHARA_SIZEY = 1700;
	private static readonly float CHARA_SIZEX = 1200;
	/// <summary>
	/// Anchored position given to the fade overlay when it shows a render texture.
	/// </summary>
	private static readonly Vector2 RENDER_ANCHOR_POS = new Vector2(0f, 160f);
	private bool m_isBig = false;
	private bool m_isSpeek = false;
	/// <summary>
	/// Scenario position in which 5 is the centre; GetLocalPosition turns it into x.
	/// </summary>
	private float m_charaPos;
	/// <summary>
	/// Set only when a Show or Hide asks to wait. EndCoroutine or OnTouchMenu runs it, and
	/// OnTouchTextEnd drops it without running it.
	/// </summary>
	private System.Action m_showCallback;
	private CharaFace m_FormNow;
	/// <summary>
	/// The fade overlay and the object passed in with it; they are destroyed when the fade ends or
	/// on touch.
	/// </summary>
	private GameObject m_RenderObj;
	private GameObject m_RenderInsObj;
	/// <summary>
	/// Key from the sprite loader, kept so OnDestroy can release the loaded resource.
	/// </summary>
	private ulong m_uKey;

	// OnDestroyでリソースの破棄
	void OnDestroy()
	{
		SpriteLoader.ReleaseResource2(m_uKey);
	}

	// キャラクタ作成
	public static void Create(ScenarioEntry _data, Transform _parent, System.Action<StoryChara>_callback)
	{
		// キャラ
		string name = ParamReader.ReadOrDefault<string>(_data.Arguments, "name", string.Empty);
		// 保存先
		uint storage = ParamReader.ReadOrDefault<uint>(_data.Arguments, "storage", 0);
		// The "storage" argument is used as the character id; missing values default to 0 and an
		// empty name.
		Create(name, storage, _parent, _callback);
	}

	public static void Create(string name, uint charaId, Transform _parent, System.Action<StoryChara> _callback)
	{
		// Runs on the ResourceManager singleton because this static method has no instance. The
		// callback gets null if loading fails.
		SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(SpriteLoader.LoadStandSprite(charaId, (ulong ukey, Object obj) =>
		{
			if (obj == null)
			{
				_callback.Invoke(null);
				return;
			}
			// Assumes the loaded prefab carries a StoryChara component.
			GameObject _g = Instantiate(obj) as GameObject;
			_g.transform.SetParent(_parent.transform);
			StoryChara chara = _g.GetComponent<StoryChara>();
			chara.Init(name, ukey);
			_callback.Invoke(chara);
		}
		));
	}

	//初期化
	public void Init(string _name, ulong ukey)
	{
		// Resets scale and position, selects the first form, applies face 1 to every form and
		// hides them all; nothing is visible until Show.
		m_eState = CharaState.Init;
		m_uKey = ukey;
		m_mst_name = _name;
		this.transform.localScale = Vector3.one;
		this.transform.localPosition = Vector3.zero;
		m_isBig = false;
		m_FormNow = m_FormList[0];
		// キャラ表情の更新
		for (int i = 0; i < m_FormList.Length; i++)
		{
			m_FormList[i].SetFace(m_FaceAtlas, m_Chara_ID, 1);
			m_FormList[i].gameObject.SetActive(false);
		}
	}

	// 表示
	public void Show(Dictionary<string, object> _param, System.Action _callback = null)
	{
		this.m_Move.enabled = true;

		// Defaults: centre position, normal size, face 1, form 1, render overlay on.
		m_charaPos = ParamReader.ReadOrDefault<float>(_param, "pos", 5.0f);
		string effect = ParamReader.ReadOrDefault<string>(_param, "effect", string.Empty);
		float effect_time = ParamReader.ReadOrDefault<float>(_param, "effect_time", 0);
		// 大きく表示するかフラグ
		m_isBig = ParamReader.ReadOrDefault<bool>(_param, "up", false);
		m_faceType = ParamReader.ReadOrDefault<int>(_param, "face", 1);
		bool wait = ParamReader.ReadOrDefault<bool>(_param, "wait", false);
		int formType = ParamReader.ReadOrDefault<int>(_param, "form", 1);
		bool isRender = ParamReader.ReadOrDefault<bool>(_param, "render", true);
		// 状態セット
		m_eState = CharaState.Show;
		// 終了コールバック
		if (!wait)
		{
			_callback?.Invoke();
		}
		else
		{
			m_showCallback = _callback;
		}

		// The form must be chosen before DispMove, which activates m_FormNow.
		SetForm(formType, true);
		SetFace(m_faceType);

		// 表示移動
		DispMove(effect, effect_time, true, isRender);

		m_isSpeek = false;
	}

	// 表示
	public void Show(int _faceType, Vector3 _pos, int _formType=1, bool _isADVDisp=false)
	{
		// Places the image directly with no effect, no state change and no callback.
		SetForm(_formType, _isADVDisp);

		SetFace(_faceType);

		this.transform.localPosition = _pos;
	}

	// 非表示
	public void Hide(Dictionary<string, object> _param = null, System.Action _callback = null)
	{
		// Defaults for a call without parameters: instant hide, no overlay. With parameters,
		// render defaults to true.
		string effect = string.Empty;
		float effect_time = 0;
		bool wait = false;
		bool isRender = false;
		
		m_eState = CharaState.Hide;
		if (_param != null)
		{
			effect = ParamReader.ReadOrDefault<string>(_param, "effect", string.Empty);	// 表示エフェクト
			effect_time = ParamReader.ReadOrDefault<float>(_param, "effect_time", 0);	// 表示エフェクトの表示時間
			wait = ParamReader.ReadOrDefault<bool>(_param, "wait", false);	// 表示が終わるまで待つかフラグ
			isRender = ParamReader.ReadOrDefault<bool>(_param, "render", true);	// レンダーを使用するかフラグ
		}
		// 終了コールバック
		if (!wait&&_callback!=null)
		{
			_callback();
		}
		else
		{
			m_showCallback = _callback;
		}

		// 表示移動
		DispMove(effect, effect_time, false, isRender);
	}

	// 表示移動
	void DispMove(string _effect, float _effect_time, bool _isShow, bool _renderShow=false)
	{
		// Scale and target position come from m_isBig, which only Show updates; Hide keeps the
		// last size.
		SetSize(m_isBig);
		Vector3 pos = GetLocalPosition(m_charaPos);

		m_FormNow.gameObject.SetActive(true);

		// Example: an effect time of 1 with a PlaySpeed of 0.5 plays for 0.5.
		_effect_time = _effect_time * StoryScenario.PlaySpeed;

		// 倍速時はエフェクト無効
		if (StoryScenario.IsSpeedUp && _effect =="fade" )
		{
			_effect = string.Empty;
		}

		System.Action endCallback = () => {
			StartCoroutine(EndCoroutine());
		};

		switch (_effect)
		{
		// フェード
		case "fade":
			// Snaps to the final position first so the overlay is built in place.
			SetPos(m_charaPos);

			if (_renderShow)
			{
				// With render, the character is captured into a RenderTexture; otherwise it is
				// only moved into the canvas.
				RenderTextureCreate.CreateRenderTexture(this.gameObject, (tex, instObj, size) => {
					StartCoroutine(DispFade(tex, instObj, size, _effect_time, _isShow, _renderShow));
				}, null);
			}
			else
			{
				RenderTextureCreate.SetObjInCanvas(gameObject,  (obj) => {
					StartCoroutine(DispFade(null, obj, Vector2.zero, _effect_time, _isShow, _renderShow));
				});
			}
			break;

		// ↓スライドとアニメーションの設定
		case "slideL":

			// Starts or ends half the item limit plus the image width to the left of centre, at
			// the same height.
			Vector3 pos_l = new Vector3(-LayoutConstants.ItemLimit / 2 - CHARA_SIZEX, pos.y, 1);

			if (_isShow)
			{
				m_Move.MoveObj(pos_l, pos, _effect_time, () =>
				{
					endCallback();
				});
			}
			else
			{
				m_Move.MoveObj( pos, pos_l, _effect_time, () =>
				{
					endCallback();
				});
			}

			break;
		case "slideR":

			Vector3 pos_r = new Vector3(LayoutConstants.ItemLimit / 2 + CHARA_SIZEX, pos.y, 1);

			if (_isShow)
			{
				m_Move.MoveObj(pos_r, pos, _effect_time, () =>
				{
					endCallback();
				});
			}
			else
			{
				m_Move.MoveObj(pos, pos_r, _effect_time, () =>
				{
					endCallback();
				});
			}

			break;
		case "slideU":

			// Vertical slides use LargeReferenceWidth for the off-screen y; up uses its full value
			// and down uses half, each beyond CHARA_SIZEY.
			Vector3 pos_u = new Vector3(pos.x, LayoutConstants.LargeReferenceWidth + CHARA_SIZEY, 1);

			if (_isShow)
			{
				m_Move.MoveObj( pos_u, pos, _effect_time, () =>
				{
					endCallback();
				});

			}
			else
			{
				m_Move.MoveObj( pos, pos_u, _effect_time, () =>
				{
					endCallback();
				});
			}
			break;
		case "slideD":

			Vector3 pos_d = new Vector3(pos.x, -LayoutConstants.LargeReferenceWidth / 2 - CHARA_SIZEY, 1);

			if (_isShow)
			{
				m_Move.MoveObj(pos_d, pos, _effect_time, () =>
				{
					endCallback();
				});

			}
			else
			{
				m_Move.MoveObj( pos, pos_d, _effect_time, () =>
				{
					endCallback();
				});
			}
			break;
			// ↑
		// ↓移動エフェクト
		case "move":

			// Moves from wherever the image is now, so successive moves chain smoothly.
			m_Move.MoveObj( this.transform.localPosition, pos, _effect_time, () =>
			{
				endCallback();
			});

			break;
			// ↑

		// エフェクト指定なしはすぐ表示
		default:

			// No effect: place, show or hide, and finish at once.
			SetPos(m_charaPos);
			m_FormNow.gameObject.SetActive(_isShow);

			endCallback();

			break;
		}
	}

	// 徐々に消える
	IEnumerator DispFade(RenderTexture _tex, GameObject _instObj, Vector2 _size, float _effect_time, bool _isShow, bool _renderShow)
	{
		// 移動中に表示
		m_RenderInsObj = _instObj;
		// The overlay is created as a sibling under the same parent so it can fade independently
		// of the real image.
		m_RenderObj = new GameObject("RenderRawImage");
		GameHelper.AttachAndReset(transform.parent, m_RenderObj.transform);

		UtilObjectMove move = m_RenderObj.AddComponent<UtilObjectMove>();
		// Alpha is zero before the RawImage exists so it never flashes at full opacity.
		move.SetAlpha(0.0f);

		var comp = m_RenderObj.AddComponent<RawImage>();
		var rect = comp.rectTransform;
		if (_renderShow)
		{
			comp.texture = _tex;
			rect.sizeDelta = _size;
			rect.anchoredPosition = RENDER_ANCHOR_POS;
		}
		else
		{
			// Without render there is no texture, so the overlay is given zero size.
			rect.sizeDelta = Vector2.zero;
		}

		// 表示状態に合わせて透明度セット
		move.SetAlpha(_isShow ? 0.0f : 1.0f);
		// Fade in hides the real form, fades the overlay in, then swaps back to the form and
		// destroys the overlay. Fade out starts the overlay fading and hides the form one frame
		// later, so the overlay covers the gap.
		if (_isShow)
		{
			m_FormNow.gameObject.SetActive(false);
			move.FadeIn(_effect_time, () => {
				m_FormNow.gameObject.SetActive(true);

				StartCoroutine(EndCoroutine());

				Destroy(m_RenderObj);
				Destroy(m_RenderInsObj);
			});
		}
		else
		{
			move.FadeOut(_effect_time, () => {
				StartCoroutine(EndCoroutine());

				Destroy(m_RenderObj);
				Destroy(m_RenderInsObj);
			});
			yield return null;
			m_FormNow.gameObject.SetActive(false);
		}
	}

	//終了時まで待つ
	IEnumerator EndCoroutine()
	{
		// Makes sure a hidden form stays inactive whichever effect ended.
		if (m_eState == CharaState.Hide)
		{
			m_FormNow.gameObject.SetActive(false);
		}

		if (m_showCallback != null)
		{
			// Checked again after the frame because OnTouchTextEnd may clear the callback
			// meanwhile.
			yield return null;       // 1フレーム待つ

			if (m_showCallback != null)
			{
				m_showCallback();
			}
			m_showCallback = null;
		}

		m_eState = CharaState.None;
	}

	// ポジション変更
	void SetPos(float _pos)
	{
		transform.localPosition = GetLocalPosition(_pos);
	}

	// サイズ変更
	void SetSize(bool _big=false)
	{
		float pos_size = _big ? BIG_SIZE : DEF_SIZE;
		transform.localScale = new Vector3(pos_size, pos_size);
	}

	Vector3 GetLocalPosition(float _pos)
	{
		// Example: ItemLimit/10 per step, so pos 5 gives x 0 and pos 7 gives x 2*ItemLimit/10.
		// Despite its name, add_pos_y is used as x.
		float y = m_isBig ? BIG_POS_Y : HEIGHT_SIZE[(int)m_HeightType];

		// ずれ対策
		float add_pos_y = (_pos - 5.0f) * (LayoutConstants.ItemLimit / 10);

		return new Vector3(add_pos_y, y);
	}

	/// <summary>
	///  表示テクスチャ変更
	/// </summary>
	public void SetForm(int _type, bool _isADV = false)
	{
		// Form numbers count from 1, and 0 is taken as 0, so 0 and 1 both select the first entry.
		_type = _type == 0 ? _type : _type - 1;
		int nowForm = _type;
		if (m_FormList.Length <= _type)
		{
			// Example with 3 forms: type 5 becomes 4, entry 4%3 = 1, and the variant passed below
			// is 4/3 = 1.
			nowForm = _type % m_FormList.Length;
		}

		m_FormNow = m_FormList[nowForm];
		for (int i = 0; i < m_FormList.Length; i++)
		{
			m_FormList[i].gameObject.SetActive(i == nowForm);
		}

		m_FormNow.SetForm(_type / m_FormList.Length, _isADV ,m_isBig);
	}

	/// <summary>
	///  表示テクスチャ変更
	/// </summary>
	public void SetFace(int _type)
	{
		// キャラ表情の更新
		m_FormNow.SetFace(m_FaceAtlas, m_Chara_ID, _type);
	}

	/// <summary>
	///  表示テクスチャウインク変更
	/// </summary>
	public void SetFaceEyeWink()
	{
		// SetForm(i + 1) selects entry i. If several forms report a wink face, the last one stays
		// selected.
		bool check = true;
		for (int i = 0; i < m_FormList.Length; i++)
		{
			if (m_FormList[i].IsEyeWinkFace())
			{
				check = false;
				SetForm(i + 1, true);
				// キャラ表情の更新
				m_FormList[i].SetFaceEyeWink(m_FaceAtlas, m_Chara_ID);
			}
		}
		// ウインクフェイスが見つからない場合は通常フェイス
		if (check)
		{
			SetForm(1, true);
		}
	}

	///=============================================================================
	/// <summary>
	/// 説明： リップシンク開始
	/// 引数：
	///   なし
	/// 戻り値：
	///   開始したか
	/// 備考：
	///   なし
	/// </summary>
	///=============================================================================
	public bool StartLipSync()
	{
		// The mouth moves on every line the chara speaks; StopLipSync ends it with the line.
		LipSynq();
		// The speaking scale is only set at normal size, and only once until StopSpeak is called.
		if (m_isBig == false&&m_isSpeek==false)
		{
			m_isSpeek = true;

			// The scale tween only starts at normal size and only once until StopSpeak; the return
			// value tells whether it started.
			m_Move.ScaleObj( 0.05f, new Vector3(SPEACH_SIZE, SPEACH_SIZE, 1), null);

			return true;
		}
		return false;
	}

	public void LipSynq()
	{
		m_FormNow.StartLipSync();
	}

	///=============================================================================
	/// <summary>
	/// 説明： リップシンク停止
	/// 引数：
	///   なし
	/// 戻り値：
	///   なし
	/// 備考：
	///   なし
	/// </summary>
	///=============================================================================
	public void StopLipSync()
	{
		m_FormNow.StopLipSync();
	}

	// 会話停止
	public void StopSpeak()
	{
		if (m_isBig == false)
		{
			// The size is restored only at normal size, but the flag is cleared in every case so
			// the next line can scale again.
			m_Move.ScaleObj(0.01f, new Vector3(DEF_SIZE, DEF_SIZE, 1), null);
		}
		m_isSpeek = false;
	}

	// 立ち絵待機
	public void StartEyeWink()
	{
		m_FormNow.StartWink();
	}

	// 立ち絵待機
	public void StopEyeWink()
	{
		m_FormNow.StopWink();
	}

	/// <summary>
	/// Objを震わせる.
	/// </summary>
	/// <param name="_x">横に震わせたい幅.</param>
	/// <param name="_y">縦に震わせたい幅.</param>
	/// <param name="_time">合計どのくらいの時間震わせたいか.</param>
	public void Shake(float _x, float _y, float _time)
	{
		// After shaking, the image goes back to its scenario position.
		m_Move.ShakeObj(_x, _y, _time, () => {
			this.SetPos(m_charaPos);
		});
	}

	// 演出エフェクト表示
	public void EmotionShow(GameObject _obj, string _disp, float _dispPos)
	{
	}

	// 演出エフェクト削除
	public void EmotionHide()
	{
	}

	// キャラ名
	public string Chara_Name()
	{
		return m_mst_name;
	}
	// デプス
	public int GetDepth()
	{
		// The sibling index sets the draw order among the parent's children.
		return transform.GetSiblingIndex();
	}

	// デプス
	public void SetDepth(int _order)
	{
		transform.SetSiblingIndex(_order);
	}

	public Rect GetFormSize()
	{
		// Throws if the form's transform is not a RectTransform.
		RectTransform rec = (RectTransform)m_FormNow.gameObject.transform;

		return rec.rect;
	}

	public RectTransform GetFormRectTrans()
	{
		RectTransform rec = (RectTransform)m_FormNow.gameObject.transform;
		return rec;
	}

	/// <summary>
	/// テキストバー表示中にタッチ
	/// </summary>
	public void OnTouchTextEnd()
	{
		// Drops the pending callback without running it, stops any tween, then sets the image to
		// the end state of the interrupted Show or Hide.
		m_showCallback = null;
		m_Move.StopMove();
		switch (m_eState)
		{
		case CharaState.Show:
			m_Move.SetAlpha(1.0f);
			SetPos(m_charaPos);
			SetSize(m_isBig);
			m_FormNow.gameObject.SetActive(true);
			break;

		case CharaState.Hide:
			m_FormNow.gameObject.SetActive(false);
			break;

		case CharaState.Speak:
			break;
		}

		if (m_RenderObj != null)
		{
			Destroy(m_RenderObj);
		}
		if (m_RenderInsObj != null)
		{
			Destroy(m_RenderInsObj);
		}

		m_eState = CharaState.None;
	}

	/// <summary>
	/// メニュー表示中にタッチ
	/// </summary>
	public void OnTouchMenu()
	{
		// Unlike OnTouchTextEnd, this runs a waiting callback first so the scenario still moves
		// on, then finishes the effect.
		if (m_showCallback != null)
		{
			m_showCallback();
			m_showCallback = null;
		}

		OnTouchTextEnd();
	}
}
