/*
 * Swaps a UI slider's handle image to an off sprite when the value is exactly zero, restores the
 * handle's original sprite otherwise, and plays a sound effect when the value changes. Start
 * records the original sprite, applies the initial value without sound, then subscribes to the
 * slider's change event. One flag both silences script-driven changes and throttles sounds: after
 * each sound it stays cleared for WAIT seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[RequireComponent(typeof(Slider))]
public class UtilSlider : MonoBehaviour {

	//================================================
	// 定数
	//================================================
	const float WAIT = 0.2f;

	//================================================
	// クラス変数
	//================================================

	// スライダーハンドルOFF画像
	[SerializeField][Header("--スライダーハンドルOFF画像")]
	Sprite						m_HandleOffSprite;
	// 音データ
	[SerializeField][Header("--SE")]
	uint						m_Se;

	//================================================
	// インスタンス変数
	//================================================
	Slider						_value;
	Image						_handle;
	/// <summary>
	/// Handle sprite captured in Start, shown for every nonzero value.
	/// </summary>
	Sprite						_onSprite;

	// 値が変わったときにSEを鳴らしてよいか
	bool						m_bScriptChangeValue = false;

	//================================================
	// メソッド
	//================================================

	//----------------------------------------
	// 初期化・解放
	//----------------------------------------

	/// <summary>
	/// 初期化
	/// </summary>
	void Start()
	{
		// With no handle rect or no Image on it, _handle and _onSprite stay null.
		var handle = Slider.handleRect;
		if(handle){
			_handle = handle.GetComponent<Image>();
			if(_handle) _onSprite = _handle.sprite;
		}

		// 初期化まではSEを鳴らさない
		m_bScriptChangeValue = false;
		// 初期値に合わせてハンドル画像を設定する
		onValueChanged(_value.value);

		// 以降はSEを鳴らせるように
		m_bScriptChangeValue = true;

		// 値が変化していたら呼ばれる
		_value.onValueChanged.AddListener( onValueChanged );
	}
	
	//----------------------------------------
	// ゲッター・セッター
	//----------------------------------------

	/// <summary>
	/// スライダー
	/// </summary>
	public Slider Slider
	{
		// Caches the component on first access, so it also works before Start.
		get { return _value ?? (_value = GetComponent<Slider>()); }
	}

	/// <summary>
	/// 鳴るSE
	/// </summary>
	public uint SeId
	{
		set { m_Se = value;}
		get { return m_Se;}
	}

	//----------------------------------------
	// メソッド
	//----------------------------------------

	/// <summary>
	/// 値の指定（SEを鳴らさない）
	/// </summary>
	/// <param name="cValue"></param>
	public void SeOffValueChange( float cValue )
	{
		// The slider raises onValueChanged inside the value setter, so the listener runs while the
		// flag is still cleared.
		m_bScriptChangeValue = false;
		Slider.value = cValue;
		m_bScriptChangeValue = true;
	}
	/// <summary>
	/// 値が変わったときハンドル画像を切り替え、SEを鳴らす
	/// </summary>
	public void onValueChanged( float cValue ){
		if( m_HandleOffSprite != null )
		{
			// Exact comparison, so for example 0.01 still shows the on sprite.
			if( cValue == 0f ) _handle.sprite = m_HandleOffSprite;
			else _handle.sprite = _onSprite;
		}

		// An id of 0 means no sound. While dragging, only the first change within each 0.2-second
		// window plays one.
		if( m_bScriptChangeValue == true && m_Se != 0 ) StartCoroutine( PlaySeRoutine() );
	}
	/// <summary>
	/// SEを鳴らし、一定時間は次のSEを鳴らさない
	/// </summary>
	IEnumerator PlaySeRoutine()
	{
		m_bScriptChangeValue = false;
		SoundManager.PlaySE( m_Se, false );
		yield return new WaitForSeconds( WAIT );
		m_bScriptChangeValue = true;
	}
}
