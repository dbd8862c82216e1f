/*
 * Renders a copy of a given GameObject through a dedicated camera into a RenderTexture and hands
 * the texture, the copy and a reference-aspect size back through a callback. Both public entry
 * points create the singleton from a Resources prefab if needed and then run the shared Create
 * coroutine, which takes requests one at a time using m_IsRendering. Textures supplied by
 * CreateRenderTextureCoroutine are collected in m_RenderList until DeleteRenderTexture releases
 * them. The static size and blur fields are shared by every call, so values set by one coroutine
 * call stay in effect for later ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// TextureRender用カメラ
/// </summary>
public class RenderTextureCreate : SingletonMonoBehaviour<RenderTextureCreate>
{

	/// <summary>
	/// 縦横の指定 元々はテクスチャを張るオブジェクトのサイズから算出しているが、安定してレンダリングするために仮で指定　
	/// </summary>
	private static int renderSizeX = 1334;
	private static int renderSizeY = 750;
	/// <summary>
	/// Prefabの置き場
	/// </summary>
	private static readonly string path = "Util/RnderTextureCamera";
	/// <summary>
	/// デバッグ時にDummyCamの設定を書き換えられないように
	/// </summary>
	[SerializeField]
	private Camera m_DummyCam;
	[SerializeField]
	private Transform m_Canvas;
	[SerializeField]
	private Blur m_Blur;
	/// <summary>
	/// 使い回すので、裏で動かす
	/// </summary>
	private static RenderTexture m_Tex;
	/// <summary>
	/// メモリ開放するためにためておく
	/// </summary>
	private List<RenderTexture> m_RenderList = new List<RenderTexture>(){};
	/// <summary>
	/// カメラを使用中か
	/// </summary>
	private bool m_IsRendering = false;

	/// <summary>
	/// テクスチャベースの深さ
	/// </summary>
	private static readonly int DEPTH_SIZE = 16;
	/// <summary>
	/// UnityEDで追加した専用レイヤー
	/// </summary>
	private static readonly int LAYER_SIZE = 15;

	/// <summary>
	/// シェーダーを使ってぼかす処理回数
	/// </summary>
	private static int m_BlurEffectValue = 1;

	/// <summary>
	/// RenderTexture生成から実際の描画をまとめたメソッド
	/// </summary>
	/// <param name="_renderObj">対象のオブジェクト</param>
	/// <param name="_callback">出来上がったRenderTextureを渡す</param>
	/// <param name="_instaceObjCall">生成したオブジェクトを渡す</param>
	public static void CreateRenderTexture(GameObject _renderObj, Action<RenderTexture,GameObject,Vector2> _callback,Action<GameObject> _instaceObjCall = null)
	{
		if (!HasInstance)
		{
			Instantiate(Resources.Load<UnityEngine.Object>(path));
		}

		// Passes no texture, so the camera draws into the shared m_Tex; the copy is always placed
		// under the canvas and never blurred.
		Instance.StartCoroutine(Instance.Create(_renderObj, null, _callback, true, _instaceObjCall, false));
	}
	/// <summary>
	/// RenderTexture生成から実際の描画をまとめたメソッド
	/// </summary>
	/// <param name="_renderObj">対象のオブジェクト</param>
	/// <param name="_callback">出来上がったRenderTextureを渡す</param>
	/// <param name="_isuGui">レンダリング時のオブジェクトがCanvasに属するか</param>
	/// <param name="_instaceObjCall">生成したオブジェクトを渡す</param>
	/// <param name="_isBlur">ぼかしシェーダーの適用</param>
	/// <param name="_blurEffectValue">ぼかしの効きの指定</param>
	/// <param name="_renderSizeX">テクスチャの横指定</param>
	/// <param name="_renderSizeY">テクスチャの縦指定</param>
	public static IEnumerator CreateRenderTextureCoroutine(GameObject _renderObj, Action<RenderTexture,GameObject,Vector2> _callback,bool _isuGui = true, Action<GameObject> _instaceObjCall = null
		,bool _isBlur = false ,int _blurEffectValue = 1,int _renderSizeX = 1334,int _renderSizeY = 750)
	{
		if (!HasInstance)
		{
			Instantiate(Resources.Load<UnityEngine.Object>(path));
		}

		// These static values are not reset afterwards, so a call that relies on the defaults gets
		// whatever the last caller set.
		m_BlurEffectValue = _blurEffectValue;
		renderSizeX = _renderSizeX;
		renderSizeY = _renderSizeY;
		// Create adds this temporary texture to m_RenderList, so DeleteRenderTexture later returns
		// it to the temporary pool.
		RenderTexture _temptex = RenderTexture.GetTemporary(renderSizeX, renderSizeY, DEPTH_SIZE, RenderTextureFormat.Default);

		yield return Instance.StartCoroutine(Instance.Create(_renderObj, _temptex, _callback,_isuGui, _instaceObjCall, _isBlur));
	}
	/// <summary>
	/// TextureRender用カメラ
	/// </summary>
	/// <param name="_renderObj">対象のオブジェクト</param>
	/// <param name="_callback">出来上がったRenderTextureを渡す</param>
	/// <param name="_isuGUI">RenderTexturizeするオブジェクトがUIオブジェクトか</param>
	/// <param name="_instaceObjCall">生成したオブジェクトを渡す</param>
	/// <param name="_isBlur">ぼかしシェーダーの適用</param>
	IEnumerator Create(GameObject _renderObj,RenderTexture _renderTex, Action<RenderTexture,GameObject,Vector2> _callback, bool _isuGUI, Action<GameObject> _instaceObjCall,bool _isBlur)
	{
		while (m_IsRendering) yield return null;
		// Overlapping requests poll once per frame in the loop above until the running request
		// clears this flag.
		m_IsRendering = true;
		if (m_Tex == null)
		{
			// Created lazily only once at screen size; it is the camera's idle target between
			// requests, and DeleteRenderTexture does not release it.
			m_Tex = RenderTexture.GetTemporary(Screen.width, Screen.height, DEPTH_SIZE, RenderTextureFormat.Default);
		}

		m_DummyCam.targetTexture = _renderTex != null ? _renderTex : m_Tex;
		m_Blur.enabled = _isBlur;
		// Iterations are taken from the static m_BlurEffectValue, so a value from an earlier call
		// can carry over.
		if (_isBlur) m_Blur.iterations = m_BlurEffectValue;

		//必ずきれいにレンダリングさせるためにフレームをずらす
		if (_isBlur) yield return null;

		// The clone is given the layer LAYER_SIZE, while the source object itself is left
		// unchanged.
		GameObject _instantObject = Instantiate(_renderObj) as GameObject;
		_instantObject.layer = LAYER_SIZE;

		//親をキャンバスにまとめる場合（キャンバスに配置されるオブジェクト）は、対照のスケールを適応
		if (_isuGUI) 
		{
			// Parenting to the source's parent first makes the copied local position, scale and
			// rotation mean the same as on the source; only then is the clone moved under
			// m_Canvas.
			_instantObject.transform.SetParent(_renderObj.transform.parent);
			RectTransform _instRect = _instantObject.GetComponent<RectTransform>();
			RectTransform _sourceRect = _renderObj.GetComponent<RectTransform>();
			_instRect.localPosition = _sourceRect.localPosition;
			_instRect.localScale = _sourceRect.localScale;
			_instRect.localRotation = _sourceRect.localRotation;
			_instantObject.transform.SetParent(m_Canvas);
			_instRect.SetAsFirstSibling();

			// With blur on, the copied scale is discarded and reset to one.
			if (_isBlur) _instantObject.transform.localScale = Vector3.one;
		}

		if (_instaceObjCall != null)
		{
			_instaceObjCall(_instantObject);
		}

		//後で片付けるため
		if (null != _renderTex)
		{
			m_RenderList.Add(_renderTex);
		}

		m_DummyCam.enabled = true;
		
		float _x = AppStrings.ReferenceScreenSize.x;
		float _y = AppStrings.ReferenceScreenSize.y;

		// Stretches one axis of the reference size to the screen aspect; e.g. reference 1000x500
		// on a 1000x1000 screen gives 1 > 0.5, so _y becomes 1000.
		if (_x / Screen.width > _y / Screen.height)
		{
			_y = _x / Screen.width * Screen.height;
		}
		else
		{
			_x = _y / Screen.height * Screen.width;
		}

		// The callback runs before the camera has rendered a frame, so the texture fills in over
		// the following frames.
		_callback(m_DummyCam.targetTexture, _instantObject,new Vector2(_x, _y));

		yield return null;

		// After one frame the camera returns to m_Tex, so the caller's texture keeps the last
		// image drawn into it.
		m_DummyCam.targetTexture = m_Tex;

		// Without blur the clone is not destroyed here and stays with whoever received it through
		// the callbacks.
		if(_isBlur) Destroy(_instantObject);

		yield return null;

		m_DummyCam.enabled = false;
		m_IsRendering = false;

		yield break;
	}

	/// <summary>
	/// 後始末
	/// </summary>
	public static void DeleteRenderTexture()
	{
		if (!HasInstance) return;
		// The target is cleared first so the camera no longer points at a texture that is about to
		// be released.
		Instance.m_DummyCam.targetTexture = null;
		for (int _i = 0;_i < Instance.m_RenderList.Count;++_i)
		{
			if (null != Instance.m_RenderList[_i])
			{
				RenderTexture.ReleaseTemporary(Instance.m_RenderList[_i]);
			}
		}
		Instance.m_RenderList.Clear();
	}

	/// <summary>
	/// Canvasの最上位階層にオブジェクトを入れるだけ
	/// </summary>
	public static void SetObjInCanvas(GameObject _renderObj,Action<GameObject> end)
	{
		if (!HasInstance)
		{
			Instantiate(Resources.Load<UnityEngine.Object>(path));
		}

		// Performs the same placement as Create's uGUI branch, but at once and without any camera
		// rendering or the m_IsRendering wait.
		GameObject _instantObject = Instantiate(_renderObj) as GameObject;
		_instantObject.layer = LAYER_SIZE;
		_instantObject.transform.SetParent(_renderObj.transform.parent);
		RectTransform _instRect = _instantObject.GetComponent<RectTransform>();
		RectTransform _sourceRect = _renderObj.GetComponent<RectTransform>();
		_instRect.localPosition = _sourceRect.localPosition;
		_instRect.localScale = _sourceRect.localScale;
		_instRect.localRotation = _sourceRect.localRotation;
		_instantObject.transform.SetParent(Instance.m_Canvas);
		_instRect.SetAsFirstSibling();
		end(_instantObject);
	}
}
