/*
 * Runs the confirm-then-draw flow for a gacha pull. GachaCheck compares the price with what the
 * player holds, picks a consume mode and shows a confirm popup. The popup's callback goes through
 * the purchase flow for price types 0 and 1, sends the draw request directly for item prices, or
 * opens the shop when currency is short. RequestGachaExec posts the draw, and OnGachaExecResponse
 * builds the reward data, runs the stored callback, fades the music and loads the result animation
 * screen. The static gachaCallback is shared between GachaCheck and the response handler, so each
 * new check replaces it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GachaManager : MonoBehaviour
{
	public static void ShowGachaOnceLimitPopup(string gachaName)
	{
		PopupManager.ShowPopupCommonConfirmMessage(
			TextCatalog.GetText(TextKeys.GachaOnceLimitTitle, string.Empty),
			string.Format(TextCatalog.GetText(TextKeys.GachaOnceLimitMessage, string.Empty), gachaName), null, true);
	}

	public static void ShowGachaOnceLimitResultPopup(string gachaName)
	{
		PopupManager.ShowPopupCommonConfirmMessage(
			TextCatalog.GetText(TextKeys.GachaOnceLimitResultTitle, string.Empty),
			string.Format(TextCatalog.GetText(TextKeys.GachaOnceLimitResultMessage, string.Empty), gachaName), null, true);
	}

	/// <summary>
	/// Price type 0 reads GameDataHub.Index, type 1 reads TotalCount, and any other type looks up
	/// the entry keyed by PriceValue.
	/// </summary>
	private static int GetPossessionCount(GachaInfoScreen priceInfo)
	{
		int ret = 0;
		switch(priceInfo.PriceType) {
		case 0:
			ret = GameDataHub.Index;
			break;
		case 1:
			ret = GameDataHub.TotalCount;
			break;
		default:
			// アイテム
			ret = GameDataHub.GetEntryValue(priceInfo.PriceValue);
			break;
		}
		return ret;
	}

	/// <summary>
	/// Handed to Api.Request as its wait routine; it yields once and ends.
	/// </summary>
	private static IEnumerator WaitGachaRequest()
	{
		yield return null;
	}

	public static void GachaCheck(GachaInfo gachaInfo, GachaInfoScreen priceInfo, int unionSelectIndex, Action callback = null)
	{
		// Cleared first so that a callback from an earlier check cannot run after this draw when
		// no callback is given.
		gachaCallback = null;
		if(callback != null){
			gachaCallback = callback;
		}

		int requestAmout = 0;
		string confirmTitle = string.Empty;
		// Type 4 prefers the sub name when one is set.
		if(gachaInfo.GachaType == 4) {
			if(!string.IsNullOrEmpty(gachaInfo.DisplaySubName)) {
				confirmTitle = gachaInfo.DisplaySubName;
			}
			else {
				confirmTitle = gachaInfo.DisplayName;
			}
		}
		else {
			confirmTitle = gachaInfo.DisplayName;
		}

		requestAmout = GetPossessionCount(priceInfo);

		string requestItemSprite = GameDataHub.GetLocalizedUnionLabel((GachaListPage.RewardKind)gachaInfo.GachaType);
		PopupGachaConsumeConfirm.ConsumeMode consumeType;
		int hasValue = 0;
		Action consumePopupCallback = null;
		// For a price of 10 and a holding of 25, the mode is Consume and hasValue is the 15 left
		// over. With a holding of 4, hasValue becomes the shortfall of 6.
		if(priceInfo.PriceCount <= requestAmout) {
			consumeType = PopupGachaConsumeConfirm.ConsumeMode.Consume;
			hasValue = requestAmout - priceInfo.PriceCount;
			if(priceInfo.PriceType == 0 || priceInfo.PriceType == 1) {
				consumePopupCallback += () => ConfirmPurchaseAndExecGacha(priceInfo.PriceType, gachaInfo.DisplayId, priceInfo.GachaSetId, unionSelectIndex, gachaInfo, priceInfo);
			}
			else {
				consumePopupCallback += () => RequestGachaExec(gachaInfo.DisplayId, priceInfo.GachaSetId, unionSelectIndex, gachaInfo);
			}
		}
		else {
			if(priceInfo.PriceType == 0 || priceInfo.PriceType == 1) {
				consumeType = PopupGachaConsumeConfirm.ConsumeMode.NotEnoughBillingItem;
				// When items other than types 0 and 1 run short, the callback stays null, so
				// confirming does nothing.
				consumePopupCallback += ShopManager.OpenShop;
			}
			else {
				consumeType = PopupGachaConsumeConfirm.ConsumeMode.NotEnoughItem;
			}
			hasValue = priceInfo.PriceCount - requestAmout;
		}

		PopupManager.ShowPopupGachaConsumeConfirm(TextCatalog.GetText(TextKeys.GachaConsumeConfirmTitle, string.Empty), consumeType, priceInfo.PriceValue, priceInfo.PriceCount, requestAmout, hasValue, requestItemSprite, gachaInfo.GachaType, consumePopupCallback, confirmTitle, priceInfo.PrizeCount);
	}

	private static void ConfirmPurchaseAndExecGacha(int priceType, uint gachaDisplayId, uint gachaSetId, int unionSelectIndex, GachaInfo gachaInfo, GachaInfoScreen priceInfo)
	{
		// Type 0 with a count of 1 maps to PayOnceGacha, and any other count maps to PayTenGacha.
		// Other types map to OnceGacha or TenGacha on the same test.
		PurchaseFlow.GameBoostType boostType = PurchaseFlow.GameBoostType.OnceGacha;
		if(priceType == 0) {
			if(priceInfo.PriceCount == 1) {
				boostType = PurchaseFlow.GameBoostType.PayOnceGacha;
			}
			else {
				boostType = PurchaseFlow.GameBoostType.PayTenGacha;
			}
		}
		else if(priceInfo.PriceCount == 1) {
			boostType = PurchaseFlow.GameBoostType.OnceGacha;
		}
		else {
			boostType = PurchaseFlow.GameBoostType.TenGacha;
		}

		// The draw request is sent only from the callback given to RestorePurchases.
		PurchaseFlow.RestorePurchases((uint)priceInfo.PriceCount, boostType, () => RequestGachaExec(gachaDisplayId, gachaSetId, unionSelectIndex, gachaInfo), null);
	}

	private static void RequestGachaExec(uint gachaDisplayId, uint gachaSetId, int unionSelectIndex, GachaInfo gachaInfo)
	{
		Hashtable param = new Hashtable();
		param["userID"] = GameDataHub.UserId;
		param["mstGachaDisplayID"] = gachaDisplayId;
		param["gachaSetID"] = gachaSetId;

		Api.Request("gacha/gachaExec", param, res => OnGachaExecResponse(res, gachaInfo, unionSelectIndex), WaitGachaRequest, true);
	}

	private static void OnGachaExecResponse(object response, GachaInfo gachaInfo, int unionSelectIndex)
	{
		// A null response ends the flow silently, and the stored callback does not run.
		if(response != null){
			CardRewardData result = new CardRewardData(response);
			if(result != null){
				if(gachaCallback != null){
					gachaCallback();
				}

				SoundManager.FadeOutVolumeBGM(1f);

				Dictionary<string, object> param = new Dictionary<string, object>();
				param.Add("gachaResultList", result);
				param.Add("gachaListParam", gachaInfo);
				// A value of -1 means no union selection, so the key is left out.
				if(unionSelectIndex != -1){
					param.Add("unionSelectIndex", unionSelectIndex);
				}

				ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(ScreenId.GachaResultAnimation, param, true));
			}
		}
	}

	/// <summary>
	/// Set by GachaCheck and invoked on a successful draw response.
	/// </summary>
	private static Action gachaCallback = null;
}
