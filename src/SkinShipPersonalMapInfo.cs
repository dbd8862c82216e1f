/*
 * Shows a skin ship's personal-item map panel. Init or InitUpdate stores the card and the
 * evolution callback, shows or hides the story button, fills the two score labels, and sets up the
 * PersonalMapMenu. Later calls to update, skip or close the map are forwarded to that menu.
 * OnEvolution and OnStory read the fields stored by InitCommon, so one of the two init methods has
 * to run before those buttons are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スキン艦私物アイテムマップ情報
/// 
/// 2018/2/5
/// </summary>
public class SkinShipPersonalMapInfo : MonoBehaviour
{

    /// <summary>
    /// 回想ボタン
    /// </summary>
    [SerializeField]
    private GameObject m_CardStoryBtn;

    /// <summary>
    /// せんすいせんせん私物アイテムマップスクリーン
    /// </summary>
    [SerializeField]
    private PersonalMapMenu m_PersonalMapMenu;

    /// <summary>
    /// 総合評価数値ラベル
    /// </summary>
    [SerializeField]
    private Text m_PersonalTotalScoreLbl;

    /// <summary>
    /// 総合評価小数部ラベル
    /// </summary>
    [SerializeField]
    private Text m_PersonalTotalScorePointLbl;

    /// <summary>
    /// 所持親艦データ
    /// </summary>
	private UnitCard m_CardParam;

    /// <summary>
    /// 親艦変化ボタン押下時コールバック
    /// </summary>
	private Action m_EvolutionBtnCallback;

    /// <summary>
    /// 小数点表示フォーマット
    /// </summary>
    private const string PERIOD_FORMAT = ".";

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="cardParam"></param>
    /// <param name="evolutionCallback"></param>
    private void InitCommon(UnitCard cardParam, Action evolutionCallback)
    {
        // These two fields are the only state kept here, and they are read later by OnStorySelect
        // and OnEvolution.
        this.m_CardParam = cardParam;
        this.m_EvolutionBtnCallback = evolutionCallback;
        // <回想>ボタンの設定
        var setActive = cardParam.MaxStoryCount == 0 ? false : true;
        // The button's visibility is set again on every init, so a re-init with another card also
        // updates it.
        this.m_CardStoryBtn.SetActive(setActive);

        // 総合評価
        this.m_PersonalTotalScoreLbl.text = Mathf.FloorToInt(cardParam.PersonalValueTotal).ToString() + PERIOD_FORMAT;
        // The fraction is the total minus its int truncation, rounded to two places away from zero
        // and then multiplied by 10. For example, 12.35 gives 0.35, then 3.5, so the labels read
        // "12." and "3.5" followed by the suffix.
        this.m_PersonalTotalScorePointLbl.text = ((Math.Round((double)(cardParam.PersonalValueTotal - (int)cardParam.PersonalValueTotal), 2, MidpointRounding.AwayFromZero) * 10).ToString()) + TextKeys.PointSuffix;
    }

    /// <summary>
    /// 最初の表示用の初期化処理
    /// </summary>
    /// <param name="cardParam">スキン艦のデータ</param>
    /// <param name="evolutionCallback">進化ボタン押下コールバック</param>
    public void Init(UnitCard cardParam, Action evolutionCallback, Action<bool> categoryWindowCloseCallback)
    {
        // The shared label and button setup runs before the menu is initialised with the
        // category-window close callback.
        InitCommon(cardParam, evolutionCallback);
        this.m_PersonalMapMenu.Init(cardParam, categoryWindowCloseCallback);
    }

    /// <summary>
    /// スキン艦データ更新表示用の初期化処理
    /// </summary>
    /// <param name="cardParam">スキン艦のデータ</param>
    /// <param name="beforeCardParam">変更前のスキン艦のデータ</param>
    /// <param name="evolutionCallback">進化ボタン押下コールバック</param>
    public void InitUpdate(UnitCard cardParam, UnitCard beforeCardParam, Action evolutionCallback, Action<bool> categoryWindowCloseCallback)
    {
        // The same common setup is used as in Init, so the labels always reflect the new card.
        InitCommon(cardParam, evolutionCallback);
        // Both the new and the previous card data are passed to the menu for the update display.
        this.m_PersonalMapMenu.InitUpdate(cardParam, beforeCardParam, categoryWindowCloseCallback);
    }

    /// <summary>
    /// マップ更新処理を開始する
    /// </summary>
    /// <param name="cardParam">スキン艦のデータ</param>
    public IEnumerator MapUpdateCoroutine(UnitCard cardParam, Action endCallback = null)
    {
        // The menu's update runs as its own coroutine on this component, and this wrapper ends at
        // once. A caller that yields on it does not wait for the map update, so completion is
        // reported only through endCallback.
        this.StartCoroutine(this.m_PersonalMapMenu.UpdateStart(cardParam, endCallback));
        yield break;
    }

    /// <summary>
    /// マップ更新を強制終了する
    /// </summary>
    public void MapUpdateStop()
    {
        // Skipping is handled entirely by the menu, and this method only forwards the request.
        this.m_PersonalMapMenu.MapUpdateSkip();
    }

    /// <summary>
    /// カテゴリクリックウィンドウを閉じる
    /// </summary>
    public void MapCategoryWindowClose()
    {
        // This forwards to the menu so the owning screen can close the category window without
        // referencing the menu directly.
        this.m_PersonalMapMenu.CategoryWindowClose();
    }

    /// <summary>
    /// 親艦変更ボタン押下時処理
    /// </summary>
    public void OnEvolution()
    {
        SoundManager.PlaySE(2u, false);
        // The callback is optional and is skipped when Init was given null.
        if (this.m_EvolutionBtnCallback != null)
        {
            this.m_EvolutionBtnCallback();
        }
    }

    /// <summary>
    /// 回想モード ボタン押下時処理
    /// </summary>
    public void OnStory()
    {
        SoundManager.PlaySE(2u, false);
        // The sound plays first, and then the screen change starts.
        OnStorySelect();
    }
    private void OnStorySelect()
    {
        // The stored card and this screen's id are passed under string keys to the story select
        // menu.
        var data = new Dictionary<string, object>();
        data.Add("selected_card_param", this.m_CardParam);
        data.Add("back_menu", ScreenId.SkinShipCardStatus);
        // The menu load is supplied as the FadeOut callback rather than called directly.
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(ScreenId.MenuCardStorySelect, data, false);
        });
    }
}
