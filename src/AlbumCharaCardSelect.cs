/*
 * Shows the album's card list for one selected album entry and opens a card's detail screen when a
 * card is tapped. Init reads the entry index, builds the list from the cached album data and fades
 * in. A tap triggers an "album/detail" request, and its response fills the parameters passed to
 * the CardStatus screen.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class AlbumCharaCardSelect : BaseMenu {
    /// <summary>
    /// Static, so the last chosen entry index carries over to the next time this screen opens.
    /// </summary>
    private static int m_AlbumListIndex = 0;

    // カードリスト管理
    [SerializeField][Header("--カードリスト管理")] CharaCardList m_CharaCardList;

    bool m_HaveEvolutionFlg = false;

    /// <summary>
    /// Re-read from the album cache on every access, so m_AlbumListIndex must be a valid index into
    /// Items.
    /// </summary>
    ScreenModel albumCharaParam { get { return AlbumRequester.GetCache().Items[m_AlbumListIndex]; } }

    // 初期化
    public override void Init(Dictionary<string, object> hash) {
        base.Init(hash);

        m_HaveEvolutionFlg = false;

        // 画面データの表示用
        CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextCategory.Menu, "album_menu_title", string.Empty));
        // セットボタン配置
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        // ボタン配置
        CommonUI.ShowHome();

        // If the hash has no "albumListIndex" key, the previous static value is kept.
        m_AlbumListIndex = ParamReader.ReadOrDefault<int>(hash, "albumListIndex", m_AlbumListIndex);

        // When coming back from the card status screen, the list is built only inside the
        // GetCacheOrRunAPI callback.
        if (UnitySceneManager.GetMenuLog(1) == ScreenId.CardStatus) {
            AlbumRequester.GetCacheOrRunAPI((ResponseDataLoader album) => {
                m_CharaCardList.InitAlbum(albumCharaParam, OnShowCardDetail, () => {
                    ScreenManager.FadeIn(null);
                });
            }, null);
        } else {
            // アルバムの初期化
            m_CharaCardList.InitAlbum(albumCharaParam, OnShowCardDetail, () => {
                ScreenManager.FadeIn(null);
            });
        }
    }
    // 戻るボタン押下
    protected override void OnBack() {
        base.OnBack();

        ScreenManager.FadeOut(() => {
            UnitySceneManager.LoadMenu(ScreenId.AlbumCharaSelect, null, false);
        });
    }

    // カードをタップ
    private void OnShowCardDetail(CardInfo item) {
        // カードIDがない場合は処理をしない
        if (item.cardId == 0) {
            return;
        }
        SoundManager.PlaySE(2u, false);
        // The response handler sets m_HaveEvolutionFlg before onSuccess runs, so the hash carries
        // this card's value.
        ReqCardDetail(item.cardId, (UnitCard cardData) => {
            Dictionary<string, object> hash = new Dictionary<string, object>() {
                    { "cardParam", cardData },
                    { "mstCardId", item.cardId },
                    { "albumFlag", item.isAlbum ? 1 : 0 },
                    { "back_menu", ScreenId.AlbumCharaCardSelect },
                    { "haveEvolutionFlg", m_HaveEvolutionFlg }
                };
            ScreenManager.FadeOut(() => {
                UnitySceneManager.LoadMenu(ScreenId.CardStatus, hash, false);
            });
        });
    }


    void ReqCardDetail(uint cardID, Action<UnitCard> onSuccess) {
        Hashtable request = new Hashtable();
        request["userID"] = GameDataHub.UserId;
        // Stays 0 if no user card matches cardID, and the request is still sent with cardNo 0.
        uint cardNo = 0;
        for (int i = 0; i < albumCharaParam.UserCards.Count; i++) {
            if (cardID == albumCharaParam.UserCards[i].CardId) {
                cardNo = albumCharaParam.UserCards[i].CardNo;
                break;
            }
        }
        request["cardNo"] = cardNo;
        ScreenManager.TouchGuardEnabled = true;
        Api.Request("album/detail", request, (object response) => {
            // 通信完了したので通信ロックを解除
            ScreenManager.TouchGuardEnabled = false;
            ObjectReader data = new ObjectReader(response);

            UnitCard cardData = new UnitCard(data.GetValue<object>("UserCardData"));

            // Any nonzero value counts as true.
            m_HaveEvolutionFlg = data.GetValue<int>("haveEvolutionFlg") == 0 ? false : true;

            // コールバック
            if (onSuccess != null) {
                onSuccess(cardData);
            }
        }, null);
    }
}
