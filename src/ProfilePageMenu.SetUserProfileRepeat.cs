/*
 * Fills the profile screen from a user data object, using six coroutines that all follow the same
 * sequence. Each wraps the data in a GameDataRecord2, replaces PendingRequestIds, and fills either
 * the friend-profile widgets or the own-profile widgets depending on CurrentOwnerKind. It then
 * shows the deck's total power, waits for CreateCardRoutine to build the card list, and waits for
 * the card stand sprite to load before placing it. Each ends with two refresh or check calls and
 * then starts a screen fade whose callback clears ScreenManager.TouchGuardEnabled, even when
 * userData is null. The coroutines differ in which record accessors they read, the branch test,
 * which panels stay active, the rarity value that moves the stand image, and the fade they start;
 * nothing runs until the returned enumerator is advanced.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class ProfilePageMenu : BaseMenu
{
    /// <summary>
    /// On friend pages this fills the friend widgets but deactivates both panels, while other kinds
    /// get the own-profile widgets with only the user panel active. A CardRare of 7 sends the stand
    /// image to HiddenPanelPosition, and the closing calls are RefreshUserNameButton and
    /// RefreshUnitEditButton before a long fade. The "#,0" total-power format groups thousands with
    /// no decimals, so 1234567 shows as 1,234,567 under a comma-grouping culture.
    /// </summary>
    private IEnumerator SetUserProfile(object userData)
    {
        if (userData != null)
        {
            // The record is built only after the null check, so a null userData skips every widget
            // update and goes straight to the fade.
            var userInfo = new GameDataRecord2(userData);

            // A new empty list replaces the old one on each non-null call, so it holds only ids
            // reported by this run's sprite callback; a null call leaves the previous list
            // untouched.
            PendingRequestIds = new List<ulong>();

            // Only the friend branch assigns TargetUserName; on the own-profile path it keeps
            // whatever value it already had.
            if (CurrentOwnerKind == MenuCategory.Friend)
            {
                TargetUserName = userInfo.UserName;
                m_FriendProfileUI.m_UserNameLbl.text = userInfo.GetUserName3();
                ShowFriendTypeIcon(userInfo.GetFriendType());
                m_FriendProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel6().ToString();
                m_FriendProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin3();
                ApplyFriendButtons(userInfo.GetFriendType());
                // Both panels end up inactive here even though the friend widgets were just
                // filled; the total power, card list and stand image below are still updated.
                m_FriendProfileObj.SetActive(false);
                m_UserProfileObj.SetActive(false);
            }
            else
            {
                m_UserProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel7().ToString();
                m_UserProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin();

                // 誕生日
                if (!string.IsNullOrEmpty(userInfo.GetBirthday()))
                {
                    // The label is written only when the birthday string is non-empty, so for null
                    // or empty input it keeps the text left from an earlier profile.
                    m_UserProfileUI.m_UserBirthDayLbl.text = GameDataHub.SplitIdPair(userInfo.GetBirthday2());
                }

                m_UserProfileUI.m_UserNameInput.text = userInfo.GetUserName();
                m_UserProfileUI.m_UserNickNameInput.text = userInfo.GetNickname8();

                // The own-profile branch shows the user panel it has just filled and hides the
                // friend panel.
                m_FriendProfileObj.SetActive(false);
                m_UserProfileObj.SetActive(true);
            }

            // 総合戦力
            m_TotalPowerLbl.text = userInfo.GetDeck().GetTotalPower().ToString("#,0");

            // カード&ヘルパー
            yield return CreateCardRoutine(userInfo.GetDeck5().GetCardList(), userInfo.UserId);

            // The yield above waits for CreateCardRoutine to finish before this lookup. The card
            // record is fetched by the string form of CardId, and if none exists no sprite is
            // requested and the stand image keeps its previous sprite and position.
            var dataList = MasterDataTable<CardData>.GetRecord(userInfo.CardId.ToString());

            // With a record found, a CardRare of 7 places the stand image at HiddenPanelPosition
            // and any other value, such as 5, at ShownPanelPosition.
            if (dataList != null)
            {
                // Set unit cutin image
                yield return StartCoroutine(SpriteLoader.LoadCardSprite(userInfo.GetCardId8(), delegate(ulong cardID, AssetHandle handle, Sprite result)
                {
                    // Because the outer yield waits on StartCoroutine, the position assignment
                    // below runs only after the loader coroutine has finished.
                    PendingRequestIds.Add(cardID);
                    SpriteExtensions.SetSprite(m_CardStandTexture, result, false);
                }));

                // イラストポジション
                m_CardStandTexture.transform.localPosition = dataList.CardRare == 7 ? HiddenPanelPosition : ShownPanelPosition;
            }

            // These run only on the non-null path, after the inputs, card list and stand sprite
            // have been set.
            RefreshUserNameButton();
            RefreshUnitEditButton();
        }

        // The fade starts on both the null and non-null paths, and its callback is the only place
        // here that turns the touch guard off.
        ScreenManager.StartLongFade(delegate { ScreenManager.TouchGuardEnabled = false; });
    }

    /// <summary>
    /// This differs from SetUserProfile in its accessors, in activating both panels on the
    /// own-profile path while the friend path still hides both, in using rarity 6 for the hidden
    /// position, and in ending with OnUserNameValueCheck, OnUserNickNameValueCheck and a delayed
    /// fade-in.
    /// </summary>
    private IEnumerator SetUserProfile2(object userData)
    {
        if (userData != null)
        {
            var userInfo = new GameDataRecord2(userData);

            PendingRequestIds = new List<ulong>();

            if (CurrentOwnerKind == MenuCategory.Friend)
            {
                TargetUserName = userInfo.GetUserName();
                m_FriendProfileUI.m_UserNameLbl.text = userInfo.GetUserName();
                SetFriendTypeIcon(userInfo.GetFriendType5());
                m_FriendProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel4().ToString();
                m_FriendProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin6();
                ApplyFriendButtons(userInfo.GetFriendType4());
                // As in SetUserProfile, the friend path deactivates both panels after filling
                // them.
                m_FriendProfileObj.SetActive(false);
                m_UserProfileObj.SetActive(false);
            }
            else
            {
                m_UserProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel6().ToString();
                m_UserProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin5();
                // 誕生日
                if (!string.IsNullOrEmpty(userInfo.GetBirthday5()))
                {
                    // The emptiness check reads GetBirthday5, while the label text comes from
                    // GetBirthday6.
                    m_UserProfileUI.m_UserBirthDayLbl.text = GameDataHub.SplitIdPair(userInfo.GetBirthday6());
                }

                m_UserProfileUI.m_UserNameInput.text = userInfo.UserName;
                m_UserProfileUI.m_UserNickNameInput.text = userInfo.GetNickname4();

                // Both panels are active on this own-profile path, so the friend widgets are
                // visible with whatever text they last held.
                m_FriendProfileObj.SetActive(true);
                m_UserProfileObj.SetActive(true);
            }

            // 総合戦力
            m_TotalPowerLbl.text = userInfo.Deck.GetTotalPower2().ToString("#,0");

            // カード&ヘルパー
            yield return CreateCardRoutine(userInfo.GetDeck3().GetCardList2(), userInfo.UserId);

            // For example, a record with CardRare 6 puts the stand image at HiddenPanelPosition,
            // while 7 puts it at ShownPanelPosition.
            var dataList = MasterDataTable<CardData>.GetRecord(userInfo.CardId.ToString());

            if (dataList != null)
            {
                // Set unit cutin image
                yield return StartCoroutine(SpriteLoader.LoadCardSprite(userInfo.GetCardId10(), delegate(ulong cardID, AssetHandle handle, Sprite result)
                {
                    PendingRequestIds.Add(cardID);
                    SpriteExtensions.SetSprite(m_CardStandTexture, result, false);
                }));

                // イラストポジション
                m_CardStandTexture.transform.localPosition = dataList.CardRare == 6 ? HiddenPanelPosition : ShownPanelPosition;
            }

            // These checks run on both branches, after the own-profile inputs may have been
            // filled.
            OnUserNameValueCheck();
            OnUserNickNameValueCheck();
        }

        ScreenManager.StartFadeInDelayed(delegate { ScreenManager.TouchGuardEnabled = false; });
    }

    /// <summary>
    /// Both branches leave both panels active and rarity 2 selects the hidden position. The closing
    /// calls are OnUserNameValueCheck and RefreshUnitEditButton, followed by FadeIn.
    /// </summary>
    private IEnumerator SetUserProfile3(object userData)
    {
        if (userData != null)
        {
            var userInfo = new GameDataRecord2(userData);

            PendingRequestIds = new List<ulong>();

            if (CurrentOwnerKind == MenuCategory.Friend)
            {
                TargetUserName = userInfo.GetUserName2();
                m_FriendProfileUI.m_UserNameLbl.text = userInfo.GetUserName();
                SetFriendTypeIcon(userInfo.FriendType);
                m_FriendProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel().ToString();
                m_FriendProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin2();
                ApplyFriendButtons(userInfo.FriendType);
                // This friend path activates both panels rather than hiding them.
                m_FriendProfileObj.SetActive(true);
                m_UserProfileObj.SetActive(true);
            }
            else
            {
                m_UserProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel6().ToString();
                m_UserProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin();

                // 誕生日
                if (!string.IsNullOrEmpty(userInfo.GetBirthday3()))
                {
                    // The same accessor, GetBirthday3, feeds both the emptiness check and the
                    // label.
                    m_UserProfileUI.m_UserBirthDayLbl.text = GameDataHub.SplitIdPair(userInfo.GetBirthday3());
                }

                m_UserProfileUI.m_UserNameInput.text = userInfo.UserName;
                m_UserProfileUI.m_UserNickNameInput.text = userInfo.GetNickname2();

                m_FriendProfileObj.SetActive(true);
                m_UserProfileObj.SetActive(true);
            }

            // 総合戦力
            m_TotalPowerLbl.text = userInfo.GetDeck5().TotalPower.ToString("#,0");

            // カード&ヘルパー
            yield return CreateCardRoutine(userInfo.Deck.GetCardList2(), userInfo.GetUserId());

            // For example, CardRare 2 gives HiddenPanelPosition and CardRare 7 gives
            // ShownPanelPosition.
            var dataList = MasterDataTable<CardData>.GetRecord(userInfo.CardId.ToString());

            if (dataList != null)
            {
                // Set unit cutin image
                yield return StartCoroutine(SpriteLoader.LoadCardSprite(userInfo.GetCardId8(), delegate(ulong cardID, AssetHandle handle, Sprite result)
                {
                    PendingRequestIds.Add(cardID);
                    SpriteExtensions.SetSprite(m_CardStandTexture, result, false);
                }));

                // イラストポジション
                m_CardStandTexture.transform.localPosition = dataList.CardRare == 2 ? HiddenPanelPosition : ShownPanelPosition;
            }

            OnUserNameValueCheck();
            RefreshUnitEditButton();
        }

        ScreenManager.FadeIn(delegate { ScreenManager.TouchGuardEnabled = false; });
    }

    /// <summary>
    /// This keeps SetUserProfile's panel states and rarity 7 test but shows the friend icon through
    /// ApplyFriendTypeIcon. It ends with OnUserNameValueCheck, RefreshNickNameButton and a long
    /// fade.
    /// </summary>
    private IEnumerator SetUserProfile4(object userData)
    {
        if (userData != null)
        {
            var userInfo = new GameDataRecord2(userData);

            PendingRequestIds = new List<ulong>();

            if (CurrentOwnerKind == MenuCategory.Friend)
            {
                TargetUserName = userInfo.GetUserName2();
                m_FriendProfileUI.m_UserNameLbl.text = userInfo.GetUserName2();
                ApplyFriendTypeIcon(userInfo.GetFriendType5());
                m_FriendProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel4().ToString();
                m_FriendProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin5();
                ApplyFriendButtons(userInfo.GetFriendType5());
                m_FriendProfileObj.SetActive(false);
                m_UserProfileObj.SetActive(false);
            }
            else
            {
                m_UserProfileUI.m_UserLevelLbl.text = userInfo.UserLevel.ToString();
                m_UserProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin();

                // 誕生日
                if (!string.IsNullOrEmpty(userInfo.GetBirthday4()))
                {
                    m_UserProfileUI.m_UserBirthDayLbl.text = GameDataHub.SplitIdPair(userInfo.GetBirthday6());
                }

                m_UserProfileUI.m_UserNameInput.text = userInfo.GetUserName2();
                m_UserProfileUI.m_UserNickNameInput.text = userInfo.GetNickname6();

                m_FriendProfileObj.SetActive(false);
                m_UserProfileObj.SetActive(true);
            }

            // 総合戦力
            m_TotalPowerLbl.text = userInfo.Deck.GetTotalPower3().ToString("#,0");

            // カード&ヘルパー
            yield return CreateCardRoutine(userInfo.GetDeck4().GetCardList3(), userInfo.GetUserId());

            // The record key is the string form of GetCardId10, while the sprite request below
            // passes GetCardId2.
            var dataList = MasterDataTable<CardData>.GetRecord(userInfo.GetCardId10().ToString());

            if (dataList != null)
            {
                // Set unit cutin image
                yield return StartCoroutine(SpriteLoader.LoadCardSprite(userInfo.GetCardId2(), delegate(ulong cardID, AssetHandle handle, Sprite result)
                {
                    PendingRequestIds.Add(cardID);
                    SpriteExtensions.SetSprite(m_CardStandTexture, result, false);
                }));

                // イラストポジション
                m_CardStandTexture.transform.localPosition = dataList.CardRare == 7 ? HiddenPanelPosition : ShownPanelPosition;
            }

            OnUserNameValueCheck();
            RefreshNickNameButton();
        }

        // As elsewhere, this runs whether or not userData was null.
        ScreenManager.StartLongFade(delegate { ScreenManager.TouchGuardEnabled = false; });
    }

    /// <summary>
    /// This branches on CurrentOwnerKind equal to default(MenuCategory) rather than on
    /// MenuCategory.Friend. That path fills the friend widgets while only the user panel is active,
    /// and the other path does the same for the own-profile widgets.
    /// </summary>
    private IEnumerator SetUserProfile6(object userData)
    {
        if (userData != null)
        {
            var userInfo = new GameDataRecord2(userData);

            PendingRequestIds = new List<ulong>();

            // default(MenuCategory) is the enum value 0, so this branch is taken only for
            // whichever member has that numeric value.
            if (CurrentOwnerKind == default(MenuCategory))
            {
                TargetUserName = userInfo.GetUserName2();
                m_FriendProfileUI.m_UserNameLbl.text = userInfo.GetUserName3();
                ApplyFriendTypeIcon(userInfo.FriendType);
                m_FriendProfileUI.m_UserLevelLbl.text = userInfo.UserLevel.ToString();
                m_FriendProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin4();
                ApplyFriendButtons(userInfo.GetFriendType4());
                m_FriendProfileObj.SetActive(false);
                // For that zero-valued category only the user panel is shown, as it is in the else
                // branch.
                m_UserProfileObj.SetActive(true);
            }
            else
            {
                m_UserProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel5().ToString();
                m_UserProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin();

                // 誕生日
                if (!string.IsNullOrEmpty(userInfo.GetBirthday()))
                {
                    m_UserProfileUI.m_UserBirthDayLbl.text = GameDataHub.SplitIdPair(userInfo.GetBirthday3());
                }

                m_UserProfileUI.m_UserNameInput.text = userInfo.GetUserName();
                m_UserProfileUI.m_UserNickNameInput.text = userInfo.GetNickname3();

                m_FriendProfileObj.SetActive(false);
                m_UserProfileObj.SetActive(true);
            }

            // 総合戦力
            m_TotalPowerLbl.text = userInfo.GetDeck2().GetTotalPower().ToString("#,0");

            // カード&ヘルパー
            yield return CreateCardRoutine(userInfo.GetDeck2().GetCardList4(), userInfo.GetUserId4());

            // The record is keyed by GetCardId2 and the sprite by GetCardId8; a found record with
            // CardRare 2 goes to HiddenPanelPosition and one with CardRare 4 to
            // ShownPanelPosition.
            var dataList = MasterDataTable<CardData>.GetRecord(userInfo.GetCardId2().ToString());

            if (dataList != null)
            {
                // Set unit cutin image
                yield return StartCoroutine(SpriteLoader.LoadCardSprite(userInfo.GetCardId8(), delegate(ulong cardID, AssetHandle handle, Sprite result)
                {
                    PendingRequestIds.Add(cardID);

                    SpriteExtensions.SetSprite(m_CardStandTexture, result, false);
                }));

                // イラストポジション
                m_CardStandTexture.transform.localPosition = dataList.CardRare == 2 ? HiddenPanelPosition : ShownPanelPosition;
            }

            // These run only after the card list and stand sprite are set, and are skipped when
            // userData is null.
            RefreshUserNameButton();
            OnUserNickNameValueCheck();
        }

        // FadeIn receives the touch-guard callback on both the null and non-null paths.
        ScreenManager.FadeIn(delegate { ScreenManager.TouchGuardEnabled = false; });
    }

    /// <summary>
    /// This uses the same zero-value test as SetUserProfile6, but that path activates both panels,
    /// while the own-profile path shows only the user panel. Rarity 4 selects the hidden position,
    /// and RefreshUserNameButton2 and RefreshNickNameButton run before a long fade.
    /// </summary>
    private IEnumerator SetUserProfile7(object userData)
    {
        if (userData != null)
        {
            var userInfo = new GameDataRecord2(userData);

            PendingRequestIds = new List<ulong>();

            if (CurrentOwnerKind == default(MenuCategory))
            {
                TargetUserName = userInfo.GetUserName2();
                m_FriendProfileUI.m_UserNameLbl.text = userInfo.UserName;
                ApplyFriendTypeIcon(userInfo.GetFriendType());
                m_FriendProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel3().ToString();
                m_FriendProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin2();
                ApplyFriendButtons(userInfo.FriendType);
                m_FriendProfileObj.SetActive(true);
                m_UserProfileObj.SetActive(true);
            }
            else
            {
                m_UserProfileUI.m_UserLevelLbl.text = userInfo.GetUserLevel().ToString();
                m_UserProfileUI.m_LastLoginLbl.text = userInfo.GetLastLogin3();

                // 誕生日
                if (!string.IsNullOrEmpty(userInfo.GetBirthday3()))
                {
                    // The check reads GetBirthday3, while the label is filled from the Birthday
                    // property.
                    m_UserProfileUI.m_UserBirthDayLbl.text = GameDataHub.SplitIdPair(userInfo.Birthday);
                }

                m_UserProfileUI.m_UserNameInput.text = userInfo.GetUserName3();
                m_UserProfileUI.m_UserNickNameInput.text = userInfo.Nickname;

                m_FriendProfileObj.SetActive(false);
                m_UserProfileObj.SetActive(true);
            }

            // 総合戦力
            m_TotalPowerLbl.text = userInfo.GetDeck2().GetTotalPower().ToString("#,0");

            // カード&ヘルパー
            yield return CreateCardRoutine(userInfo.GetDeck5().GetCardList5(), userInfo.GetUserId());

            // For example, CardRare 4 puts the stand image at HiddenPanelPosition and CardRare 2
            // at ShownPanelPosition.
            var dataList = MasterDataTable<CardData>.GetRecord(userInfo.CardId.ToString());

            if (dataList != null)
            {
                // Set unit cutin image
                yield return StartCoroutine(SpriteLoader.LoadCardSprite(userInfo.GetCardId10(), delegate(ulong cardID, AssetHandle handle, Sprite result)
                {
                    // The callback appends to the list created at the start of this run, and
                    // List.Add keeps duplicates, so repeated calls with one id add it more than
                    // once.
                    PendingRequestIds.Add(cardID);

                    SpriteExtensions.SetSprite(m_CardStandTexture, result, false);
                }));

                // イラストポジション
                m_CardStandTexture.transform.localPosition = dataList.CardRare == 4 ? HiddenPanelPosition : ShownPanelPosition;
            }

            RefreshUserNameButton2();
            RefreshNickNameButton();
        }

        // The long fade and its touch-guard callback are requested whether or not userData was
        // null.
        ScreenManager.StartLongFade(delegate { ScreenManager.TouchGuardEnabled = false; });
    }
}
