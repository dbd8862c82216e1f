/*
 * Asks the user through a popup whether to add cards to the album and, if they confirm, posts the
 * card IDs to album/addAlbum. The coroutine stores the IDs and finish callback in static fields
 * that the popup callback reads later, so a second call before the popup closes replaces them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AddAlbum
{
    /// <summary>
    /// 追加対象情報
    /// </summary>
    private static List<uint> m_AddIds = new List<uint>();


    /// <summary>
    /// 追加終了・キャンセル時に呼ばれるコールバック
    /// true:成功 false:失敗
    /// </summary>
    private static System.Action<bool> m_OnFinishClallback = null;


    /// <summary>
    /// アルバム追加チェック
    /// </summary>
    public static IEnumerator AddAlbumCoroutine(string cardNames, List<uint> addIDs, System.Action<bool> onFinish)
    {
        m_AddIds = new List<uint>();
        m_AddIds = addIDs;

        // A null onFinish keeps whatever callback an earlier call stored.
        if (onFinish != null)
        {
            m_OnFinishClallback = onFinish;
        }

        yield return PopupManager.ShowPopupAddAlbum(cardNames, AddAlbumCallback);
    }


    /// <summary>
    /// アルバム追加ポップアップコールバック
    /// </summary>
    private static void AddAlbumCallback(bool isSelect)
    {
        // アルバム追加
        if (isSelect)
        {
            // Declining the popup ends here without invoking the finish callback.
            ReqAddAlbum(m_AddIds, m_OnFinishClallback);
        }
    }



    /// <summary>
    /// 選択したカードをアルバムに追加するリクエスト
    /// </summary>
    private static void ReqAddAlbum(List<uint> addIDs, System.Action<bool> onFinish)
    {
        Hashtable hash = new Hashtable();
        hash["userID"] = GameDataHub.UserId;

        string[] cardIDsStr = new string[addIDs.Count];

        for (int num = 0; num < addIDs.Count; num++)
        {
            cardIDsStr[num] = addIDs[num].ToString();
        }

        // For IDs 3 and 15 this sends "3,15".
        string addCardData = string.Join(",", cardIDsStr);
        hash["mstCardIDs"] = addCardData;
        // Input stays blocked until either response handler clears the guard and then reports true
        // or false.
        ScreenManager.TouchGuardEnabled = true;
        Api.Request("album/addAlbum", hash, (result) =>
        {
            ScreenManager.TouchGuardEnabled = false;
            onFinish(true);
        }, () =>
        {
            ScreenManager.TouchGuardEnabled = false;
            onFinish(false);
            return null;
        });
    }


    /// <summary>
    /// アルバム追加リクエストの結果
    /// </summary>
    private static void OnSuccessAddAlbum(object result)
    {
        if (result == null)
        {
            return;
        }

        ObjectReader jsonRoot = new ObjectReader(result);

        // Replaces the whole card list with userCardDataList from the response; a null result
        // leaves it unchanged.
        GameDataHub.CardList = jsonRoot.GetObjectList<UnitCard>("userCardDataList", null);
    }
}
