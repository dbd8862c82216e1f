/*
 * Lets the player pick a bottle count from zero up to a given maximum with a slider and up/down
 * buttons. It shows the count as three digit sprites and passes it to the caller's callback once
 * confirmed. Open must run first: it stores the callback and digit sprites, sets the bottle icon
 * and name for types 1 to 4, and primes the count, slider and button states. The buttons, the
 * slider handler and Open all write the shared curBottleNum, and the button states and digit
 * images are then refreshed from it. Slider sounds wait for OpenEnd and are throttled by a short
 * coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupTransferPerfumeSlider : PopupBase
{
	private int curBottleNum;
	private int maxBottleNum;
	/// <summary>
	/// Callback given to Open; OnEnterClosed passes it the final count.
	/// </summary>
	private Action<int> changeCount;
	[SerializeField]
	private Text m_PerfumeMaxCountLbl;
	[SerializeField]
	private Text m_PerfumeMinCountLbl;
	[SerializeField]
	private Image m_PerfumeImage;
	[SerializeField]
	private Button m_CountUpButton;
	[SerializeField]
	private Button m_CountDownButton;
	[SerializeField]
	private Slider m_PerfumeSlider;
	[SerializeField]
	private Text m_PerfumeNameLbl;
	[SerializeField]
	private Image m_OneDigitImg;
	[SerializeField]
	private Image m_TwoDigitImg;
	[SerializeField]
	private Image m_ThreeDigitImg;
	private const int Num0Index = 0;
	private const int Num1Index = 1;
	private const int Num2Index = 2;
	[SerializeField]
	private UnityUIAtlas m_SkinShipAtlas;
	public GameObject m_CancelButton;
	private const string ASSET_PATH = "skp_icon_bottle_{0}";
	private const string RED_NAME = "red";
	private const string YELLOW_NAME = "yellow";
	private const string BLUE_NAME = "blue";
	private const string GREEN_NAME = "green";
	/// <summary>
	/// True while the slider sound may play; MoveCount clears it for ADD_COUNT_WAIT seconds, so
	/// fast slider changes play the sound at most once per interval.
	/// </summary>
	private bool isSliderPlaySe;
	private const float ADD_COUNT_WAIT = 0.1f;
	private IEnumerator moveCountCoroutine;
	/// <summary>
	/// Set by OpenEnd and cleared on destroy; while false, OnValueChanged plays no slider sound, so
	/// the value set during Open stays silent.
	/// </summary>
	private bool isOpenEnd;
	/// <summary>
	/// Set by the count buttons so the next OnValueChanged call skips the slider sound, and that
	/// call clears it again.
	/// </summary>
	private bool isLongPressing;
	private static readonly int PERFUME_NUM_MAX = 10;
	/// <summary>
	/// Open replaces this with the caller's array, which is indexed by each digit value, so it
	/// needs a sprite for every value GetDigit can return.
	/// </summary>
	private Sprite[] spNumberTbl = new Sprite[PERFUME_NUM_MAX];
	public PopupTransferPerfumeSlider()
	{
	}
	public void OnEnter()
	{
		SoundManager.PlaySE(2u, false);
		// The callback runs only when the popup's Destroyed event fires, not at Close.
		this.Destroyed += new Action<PopupBase>(this.OnEnterClosed);
		this.Close();
	}
	private void OnEnterClosed(PopupBase popup)
	{
		this.changeCount(this.curBottleNum);
	}
	/// <summary>
	/// Renders digits like UpdateCountImage but also stores count as curBottleNum; Open uses it to
	/// set the starting value.
	/// </summary>
	private void UpdateCountLbl(int count)
	{
		this.curBottleNum = count;
		int digit = GameDataHub.GetDigit(Num0Index, count);
		int digit2 = GameDataHub.GetDigit(Num1Index, count);
		int digit3 = GameDataHub.GetDigit(Num2Index, count);
		SpriteExtensions.SetSprite(this.m_OneDigitImg, this.spNumberTbl[digit], false);
		SpriteExtensions.SetSprite(this.m_TwoDigitImg, this.spNumberTbl[digit2], false);
		SpriteExtensions.SetSprite(this.m_ThreeDigitImg, this.spNumberTbl[digit3], false);
	}
	public void OnCountUp()
	{
		this.isLongPressing = true;
		SoundManager.PlaySE(1u, false);
		// No clamp here; the count stays in range only because SetMaxCountBtnState disables this
		// button once curBottleNum reaches maxBottleNum.
		this.curBottleNum++;
		this.SetMinMaxCountBtnState();
		this.UpdateSliderValue(this.curBottleNum);
		this.UpdateCountImage();
	}
	public void OnCountDown()
	{
		this.isLongPressing = true;
		SoundManager.PlaySE(1u, false);
		this.curBottleNum--;
		this.SetMinMaxCountBtnState();
		this.UpdateSliderValue(this.curBottleNum);
		this.UpdateCountImage();
	}
	private void UpdateCountImage()
	{
		int digit = GameDataHub.GetDigit(Num0Index, this.curBottleNum);
		int digit2 = GameDataHub.GetDigit(Num1Index, this.curBottleNum);
		int digit3 = GameDataHub.GetDigit(Num2Index, this.curBottleNum);
		SpriteExtensions.SetSprite(this.m_OneDigitImg, this.spNumberTbl[digit], false);
		SpriteExtensions.SetSprite(this.m_TwoDigitImg, this.spNumberTbl[digit2], false);
		SpriteExtensions.SetSprite(this.m_ThreeDigitImg, this.spNumberTbl[digit3], false);
	}
	private void SetMinMaxCountBtnState()
	{
		this.SetMaxCountBtnState();
		this.SetMinCountBtnState();
	}
	private void MaxMinCountLblSet(int maxNum)
	{
		this.maxBottleNum = maxNum;
		this.m_PerfumeMaxCountLbl.text = maxNum.ToString();
	}
	private void SetMaxCountBtnState()
	{
		// With a maximum of 5, a count of 4 keeps the button enabled (5 <= 5) and a count of 5
		// disables it.
		if (this.curBottleNum + 1 <= this.maxBottleNum)
		{
			this.m_CountUpButton.interactable = true;
		}
		else
		{
			this.m_CountUpButton.interactable = false;
		}
	}
	private void UpdateSliderValue(int setValue)
	{
		this.m_PerfumeSlider.value = (float)setValue;
	}
	private void SetMinCountBtnState()
	{
		// Down stays enabled only for counts of 1 or more, which makes zero the floor.
		if (this.curBottleNum - 1 >= 0)
		{
			this.m_CountDownButton.interactable = true;
		}
		else
		{
			this.m_CountDownButton.interactable = false;
		}
	}
	public void OnValueChanged()
	{
		// The slider value is truncated to an int before it becomes the count.
		this.curBottleNum = (int)this.m_PerfumeSlider.value;
		this.SetMinMaxCountBtnState();
		this.UpdateCountImage();
		if (!this.isLongPressing)
		{
			if (this.isOpenEnd)
			{
				// A new MoveCount is created only when none is pending, and isSliderPlaySe is
				// reset so the check below starts it.
				if (this.moveCountCoroutine == null)
				{
					this.moveCountCoroutine = this.MoveCount();
					this.isSliderPlaySe = true;
				}
				// StartCoroutine runs MoveCount up to its wait at once, which clears
				// isSliderPlaySe, so calls before the wait ends neither restart the coroutine nor
				// replay the sound.
				if (this.moveCountCoroutine != null && this.isSliderPlaySe)
				{
					base.StopCoroutine(this.moveCountCoroutine);
					base.StartCoroutine(this.moveCountCoroutine);
				}
			}
		}
		else
		{
			this.isLongPressing = false;
		}
	}
	public void Open(string desc, int dataType, int maxCount, int setCount, Sprite[] spNums, Action<int> changeCountFunc)
	{
		this.Destroyed += new Action<PopupBase>(this.OnPopupDestroyed);
		this.changeCount = changeCountFunc;
		this.spNumberTbl = spNums;
		string assetName = string.Empty;
		switch (dataType)
		{
		case 1:
			assetName = string.Format("skp_icon_bottle_{0}", "red");
			this.m_PerfumeNameLbl.text = TextCatalog.GetText(TextKeys.ABKPKGGOIGD, string.Empty);
			break;
		case 2:
			assetName = string.Format("skp_icon_bottle_{0}", "yellow");
			this.m_PerfumeNameLbl.text = TextCatalog.GetText(TextKeys.JBPIFHMMPKM, string.Empty);
			break;
		case 3:
			assetName = string.Format("skp_icon_bottle_{0}", "blue");
			this.m_PerfumeNameLbl.text = TextCatalog.GetText(TextKeys.DLHNDODMMKO, string.Empty);
			break;
		case 4:
			assetName = string.Format("skp_icon_bottle_{0}", "green");
			this.m_PerfumeNameLbl.text = TextCatalog.GetText(TextKeys.AACGDHGFJNB, string.Empty);
			break;
		default:
			break;
		}
		SpriteExtensions.SetSprite(this.m_PerfumeImage, this.m_SkinShipAtlas.GetSprite(assetName), false);
		// This must come before SetMinMaxCountBtnState, which reads maxBottleNum, and
		// UpdateCountLbl sets the curBottleNum it also reads.
		this.MaxMinCountLblSet(maxCount);
		this.UpdateCountLbl(setCount);
		this.SetCountSliderMinMax(maxCount, setCount);
		this.SetMinMaxCountBtnState();
		base.gameObject.SetActive(true);
		// While TutorialManager.IsTutorialIncomplete is set, no close action is passed to the base
		// popup.
		base.Open(desc, TutorialManager.IsTutorialIncomplete ? null : new Action(this.ClosePopup));
	}
	private void OnPopupDestroyed(PopupBase popup)
	{
		this.isOpenEnd = false;
		// Stops a pending MoveCount so it cannot play a sound or touch state after the popup is
		// destroyed.
		if (this.moveCountCoroutine != null)
		{
			base.StopCoroutine(this.moveCountCoroutine);
		}
	}
	public void ClosePopup()
	{
		SoundManager.PlaySE(3u, false);
		this.Close();
	}
	public override void OpenEnd()
	{
		base.OpenEnd();
		this.isOpenEnd = true;
	}
	private IEnumerator MoveCount()
	{
		this.isSliderPlaySe = false;
		SoundManager.PlaySE(7u, false);
		yield return new WaitForSeconds(ADD_COUNT_WAIT);
		this.isSliderPlaySe = true;
		this.moveCountCoroutine = null;
	}
	private void SetCountSliderMinMax(int max, int value)
	{
		// The maximum is set before the value so the Slider does not clamp the new value to the
		// old maximum.
		this.m_PerfumeSlider.maxValue = (float)max;
		this.m_PerfumeSlider.value = (float)value;
	}
}
