/*
 * Drives one perfume item row: it draws a three-digit count with digit sprites and opens a slider
 * popup when the transfer button is pressed. The popup reports the chosen value back through
 * CountUpdate. Init must run first because CountReset indexes the digit sprites. Every count
 * change calls the parent's button-check callback, and the parent's particle-order callback is
 * invoked with true when the popup opens and with false after an update. Separate helpers set the
 * sorting order of the main particle and of the break particles.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 親艦特殊建造アイテム項目クラス
/// 
/// 2018/4/26
/// </summary>
public class SkinShipTransferPerfumeItem : MonoBehaviour
{
    /// <summary>
    /// 項目カテゴリー種番号
    /// </summary>
    [SerializeField]
    private int m_CategoryNum;

    /// <summary>
    /// 使用数1桁目UIイメージ
    /// </summary>
    [SerializeField]
    private Image m_OneDigitImg;

    /// <summary>
    /// 使用数2桁目UIイメージ
    /// </summary>
    [SerializeField]
    private Image m_TwoDigitImg;

    /// <summary>
    /// 使用数3桁目UIイメージ
    /// </summary>
    [SerializeField]
    private Image m_ThreeDigitImg;

    /// <summary>
    /// 基地開発数管理パーティクルキャッシュ
    /// </summary>
    [SerializeField]
    private ParticleSystem m_Particle;

    /// <summary>
    /// 通常時の香水プレハブキャッシュ
    /// </summary>
    [SerializeField]
    private GameObject m_StoneObj;

    /// <summary>
    /// アニメーション表示用の香水プレハブキャッシュ
    /// </summary>
    [SerializeField]
    private GameObject m_AnimStoneObj;

    /// <summary>
    /// 開発綴りパーティクル親Transform
    /// </summary>
    [SerializeField]
    private Transform m_BreakParticleRoot;

    /// <summary>
    /// 変化時アニメーターキャッシュ
    /// </summary>
    [SerializeField]
    private Animator m_Anim;

    /// <summary>
    /// 数値用の数字画像の配列
    /// </summary>
    private Sprite[] m_DigitSprites;

    /// <summary>
    /// 使用数.
    /// </summary>
    private int m_UseCount;

    /// <summary>
    /// 親艦別特殊建造ボタンのチェック処理
    /// </summary>
    private Action m_SkinShipBtnCheckCallback;

    /// <summary>
    /// 親艦別特殊建造パーティクルのレイヤー順変更処理
    /// </summary>
    private Action<bool> m_ParticleOrderChangeCallback;

    /// <summary>
    /// パーティクル表示の前面化
    /// </summary>
    private const int PARTICLE_SORT_ORDER = 200;

    /// <summary>
    /// パーティクル表示の背面化
    /// </summary>
    private const int PARTICLE_SORT_ORDER_BACK = 1;

    /// <summary>
    /// 表示数値0番目の数
    /// </summary>
    private const int ZERO_DIGIT_VALUE = 0;

    /// <summary>
    /// 表示数値1番目の数
    /// </summary>
    private const int ONE_DIGIT_VALUE = 1;

    /// <summary>
    /// 表示数値2番目の数
    /// </summary>
    private const int TWO_DIGIT_VALUE = 2;

    /// <summary>
    /// 通常時の香水プレハブの取得プロパティ
    /// </summary>
    public GameObject GetStoneObj
    {
        get { return this.m_StoneObj; }
    }

    /// <summary>
    /// 変化時の香水プレハブの取得プロパティ
    /// </summary>
    public GameObject GetAnimStoneObj
    {
        get { return this.m_AnimStoneObj; }
    }

    /// <summary>
    /// 開発分のカウント
    /// </summary>
    public int Count { get; private set; }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="useCount">使用数</param>
    /// <param name="SkinShipBtnCheckCallback">親艦別特殊建造ボタンのチェック処理</param>
    /// <param name="digitSprites">数字画像の配列</param>
    ///  <param name="particleOrderChangeCallback">親艦別特殊建造パーティクルのレイヤー順変更処理</param>
    public void Init(int useCount, Action SkinShipBtnCheckCallback, Sprite[] digitSprites, Action<bool> particleOrderChangeCallback)
    {
        // The sprites must be assigned before CountReset, which indexes m_DigitSprites.
        this.m_UseCount = useCount;
        this.m_SkinShipBtnCheckCallback = SkinShipBtnCheckCallback;
        this.m_ParticleOrderChangeCallback = particleOrderChangeCallback;
        this.m_DigitSprites = digitSprites;
        // Resetting also invokes the button-check callback, so the parent sees a count of zero
        // right after init.
        this.CountReset();
    }

    /// <summary>
    /// 変化アニメーションを操作可能状態にする
    /// </summary>
    public void AnimEnabled()
    {
        this.m_Anim.enabled = true;
    }

    /// <summary>
    /// 開発分のカウントをリセットする
    /// </summary>
    private void CountReset()
    {
        this.Count = 0;
        // Index 0 is the sprite CountUpdate uses for a zero digit, so all three digit images show
        // zeros.
        SpriteExtensions.SetSprite(m_OneDigitImg, m_DigitSprites[0], false);
        SpriteExtensions.SetSprite(m_TwoDigitImg, m_DigitSprites[0], false);
        SpriteExtensions.SetSprite(m_ThreeDigitImg, m_DigitSprites[0], false);
        if (this.m_SkinShipBtnCheckCallback != null)
        {
            this.m_SkinShipBtnCheckCallback();
        }
    }

    /// <summary>
    /// 開発ボタン押下時処理
    /// </summary>
    public void OnTransfer()
    {
        SoundManager.PlaySE(2u, false);
        if (this.m_ParticleOrderChangeCallback != null)
        {
            // The callback is given true when the popup opens, and CountUpdate later passes false.
            this.m_ParticleOrderChangeCallback(true);
        }
        var sliderText = TextCatalog.GetText(TextKeys.STR_EXPLANATION_DESIGN, string.Empty);
        // The popup receives the category, the use count, the current Count and the digit sprites.
        // CountUpdate is the callback that returns the chosen value.
        PopupTransferPerfumeSlider popup = PopupManager.ShowSkinShipPerfumeSlider(sliderText, this.m_CategoryNum, 
            this.m_UseCount, this.Count, this.m_DigitSprites, this.CountUpdate);
        if (TutorialManager.IsTutorialIncomplete)
        {
            // During an unfinished tutorial, this row and the popup's cancel button are handed to
            // the tutorial step.
            TutorialManager.TutorialProcessRun(new object[] { this.gameObject, popup.m_CancelButton });
        }
    }

    /// <summary>
    /// カウントの更新処理
    /// </summary>
    /// <param name="countNum">カウント数値</param>
    private void CountUpdate(int countNum)
    {
        // Count is stored before drawing, so the callbacks below already see the new value.
        this.Count = countNum;
        // Digit positions 0, 1 and 2 feed the one-, two- and three-digit images in that order.
        // Only three positions are drawn, and each result indexes m_DigitSprites, so it must fall
        // inside that array.
        int displaySelectValue0 = GameDataHub.GetDigit(ZERO_DIGIT_VALUE, countNum);
        int displaySelectValue1 = GameDataHub.GetDigit(ONE_DIGIT_VALUE, countNum);
        int displaySelectValue2 = GameDataHub.GetDigit(TWO_DIGIT_VALUE, countNum);

        SpriteExtensions.SetSprite(m_OneDigitImg, m_DigitSprites[displaySelectValue0], false);
        SpriteExtensions.SetSprite(m_TwoDigitImg, m_DigitSprites[displaySelectValue1], false);
        SpriteExtensions.SetSprite(m_ThreeDigitImg, m_DigitSprites[displaySelectValue2], false);
        // The particle-order callback runs before the button check.
        if (this.m_ParticleOrderChangeCallback != null)
        {
            this.m_ParticleOrderChangeCallback(false);
        }
        if (this.m_SkinShipBtnCheckCallback != null)
        {
            this.m_SkinShipBtnCheckCallback();
        }
    }

    /// <summary>
    /// 破壊パーティクルのレイヤー順変更処理
    /// </summary>
    /// <param name="order">レイヤー順</param>
    public void BreakParticleOrderChenge(int order)
    {
        // Every direct child of the root must carry a Renderer, and each one gets the same
        // sortingOrder.
        for (int i = 0; i < this.m_BreakParticleRoot.childCount; i++)
        {
            this.m_BreakParticleRoot.GetChild(i).GetComponent<Renderer>().sortingOrder = order;
        }
    }

    /// <summary>
    /// パーティクルのレイヤー順変更処理
    /// </summary>
    /// <param name="isBack">レイヤー順 背面表示フラグ</param>
    public void ParticleOraderLayerSet(bool isBack)
    {
        // When isBack is true the order is set to 1, otherwise to 200, which draws the particle in
        // front.
        if(isBack)
        {
            this.m_Particle.GetComponent<Renderer>().sortingOrder = PARTICLE_SORT_ORDER_BACK;
        }
        else
        {
            this.m_Particle.GetComponent<Renderer>().sortingOrder = PARTICLE_SORT_ORDER;
        }
    }
}
