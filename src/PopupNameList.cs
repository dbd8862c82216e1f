using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// キャラ名リストPopup.
/// </summary>
public class PopupNameList : PopupBase {

	#region 変数

	[Header("--説明文")]
	[SerializeField] private Text m_Description = null;


	[Header("--キャラ名リストテキスト")]
	[SerializeField] private Text m_CharasText = null;

	/// <summary>
	/// SwitchObjectコンポーネント.
	/// </summary>
	[SerializeField] SwitchObject m_SwitchObj = null;

	/// <summary>
	/// 閉じた時に答えを返すコールバック.
	/// </summary>
	private System.Action<bool> _isAnswerCallBack;
    
	/// <summary>
	/// 押されたボタンの番号を格納します。.
	/// 1ならtrueを返します;
	/// </summary>
	private int _answer;
	#endregion 変数


	#region 関数

	/// <summary>
	/// 初期化.
	/// </summary>
	void Start () {
	}

	/// <summary>
	/// Popupを開く処理を行います.
	/// </summary>
	/// <param name="pccardImage">Pccardイメージ.</param>
	/// <param name="pcHabitat">Pc生息地.</param>
	/// <param name="pcCharaName">Pcキャライメージ.</param>
	/// <param name="isAnswerCallBack">閉じた時に答えを返す</param>
	/// <param name="isSwitchAnimation">スイッチの真偽</param>
	public void Open(string pccardImage, string pcHabitat, string pcCharaName, Action<bool> isAnswerCallBack, bool isSwitchAnimation)
	{

        _isAnswerCallBack = isAnswerCallBack;
		// Set the toggle state before the popup opens so it shows the caller's value from the
		// first frame.
		m_SwitchObj.IsOn = isSwitchAnimation;

		m_Description.text = pcHabitat;
		m_CharasText.text = pcCharaName;
	    // The base Open also receives a handler that reports button 0, which counts as a false
	    // answer.
	    Open(pccardImage, ()=>OnButtonClicked(0));
	}

	/// <summary>
	/// ボタンの答えを取得
	/// </summary>
	/// <param name="value">Value.</param>
	protected override void OnButtonClicked(int value)
	{
        base.OnButtonClicked(value);

		// The answer is kept in a field because it is reported later, in OnDestroy, not here.
		_answer = value;

		if(_answer == 1)
		{
			SoundManager.PlaySE(SoundManager.SE.CANCEL6, false);
		}
		else
		{
			SoundManager.PlaySE(SoundManager.SE.DECISION4, false);
		}
		


        Close();
        
    }

	/// <summary>
	/// OnDestroy
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();

		if (_isAnswerCallBack != null)
		{

            // The callback fires from OnDestroy rather than from the button handler, so the caller
            // hears the answer only once the popup is destroyed. True means button 1 was pressed.
            _isAnswerCallBack(_answer == 1);

		}
	}

	#endregion 関数
    }
