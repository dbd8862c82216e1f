/*
 * Each nested class holds the values for one popup and, when called, creates that popup through
 * InstantiatePopup, opens it with those values and appends it to the shared static openPopups
 * list. The fields must be set before the method runs, because Open reads them directly, and the
 * created popup is kept in a field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ポップアップ管理用スクリプト
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// カード並び替えポップアップを開く処理
    /// </summary>
    private sealed class CardSortClosure
    {
        internal PopupCardSort CardSortPopup;
        internal List<UnitCard> Cards;
        /// <summary>
        /// This callback is passed straight to the popup's Open and is never invoked by this class.
        /// </summary>
        internal Action<List<UnitCard>> OnSorted;

        internal void OpenCardSortByName( PopupManager manager )
        {
            CardSortPopup = PopupManager.InstantiatePopup<PopupCardSort>( "PopupCardSort", manager, false );
            CardSortPopup.Open( Cards, OnSorted );
            // The popup is added after Open, so the list only gains popups that have already been
            // opened.
            PopupManager.openPopups.Add( (PopupBase)CardSortPopup );
        }
    }

    /// <summary>
    /// 売却確認ポップアップを開く処理
    /// </summary>
    private sealed class FormattedNameListLaunch
    {
        internal int FormatArg;
        internal PopupNameList NameListPopup;
        internal string Message;
        internal Action<bool> OnResult;

        internal void ShowSellNameList( PopupManager manager )
        {
            // With FormatArg 3, a "{0}" in the catalog text becomes "3"; a text without a
            // placeholder leaves the number out.
            string mainText = string.Format( TextCatalog.GetText( "unitedit_sell_popup_text", string.Empty ), FormatArg );
            NameListPopup = PopupManager.InstantiatePopup<PopupNameList>( "PopupNameList", manager, false );
            NameListPopup.Open( TextCatalog.GetText( "unitedit_sell_popup_title", string.Empty ), mainText, Message, OnResult, false );
            PopupManager.openPopups.Add( (PopupBase)NameListPopup );
        }
    }

    /// <summary>
    /// アルバム追加確認ポップアップを開く処理
    /// </summary>
    private sealed partial class NameListContext
    {
        internal PopupNameList NameList;
        internal string Message;
        internal Action<bool> OnResult;

        internal void ShowAddAlbumNameList( PopupManager manager )
        {
            string mainText = TextCatalog.GetText( "unitedit_addalbum_popup_text", string.Empty );
            NameList = PopupManager.InstantiatePopup<PopupNameList>( "PopupNameList", manager, false );
            // Same steps as the sell launcher, but no number is formatted in and Open's final flag
            // is true.
            NameList.Open( TextCatalog.GetText( "unitedit_addalbum_popup_title", string.Empty ), mainText, Message, OnResult, true );
            PopupManager.openPopups.Add( (PopupBase)NameList );
        }
    }
}
