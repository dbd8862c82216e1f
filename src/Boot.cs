/*
 * Boot component whose Start ensures a user session, clears pending local notifications and, only
 * for Release or InReview builds, goes straight to the Splash scene. Its public handlers move to
 * other scenes, or delete local save files, PlayerPrefs, the backup file or the download cache.
 * CheckInReview sends the user id, app version and device code to the server. Its success callback
 * reads the review status, sets the build type and then calls OnTitle.
 */
using System;
using System.Collections;
using Elnotec;
using UnityEngine;

public class Boot : MonoBehaviour
{
    private void Start()
    {
        // The session must exist before GetUserSession is called on the next line.
        GameDataHub.EnsureUserSession();
        GameDataHub.GetUserSession().ClearLocalNotification();
        LocalPushManager.DeleteLocalNotification();

        // Any other build type stays on this scene, and the public handlers decide where to go.
        if(GameDataHub.CurrentBuildType == BuildEnvironment.Release || GameDataHub.CurrentBuildType == BuildEnvironment.InReview)
        {
            this.OnTitle();
        }
    }

    public void OnTitle()
    {
        // The fade board and touch guard are raised before the scene load so input is blocked
        // during the transition.
        ScreenManager.DispFadeBoad(true);
        ScreenManager.TouchGuardEnabled = true;
        Browser.LoadScene("Splash");
    }

    public void OnSkinShip()
    {
        ScreenManager.DispFadeBoad(true);
        ScreenManager.TouchGuardEnabled = true;
    }

    public void OnMoveBattle()
    {
        SceneLoader.LoadSceneByName("MenuBattle");
    }

    public void OnMoveArmySelect()
    {
        ScreenManager.DispFadeBoad(true);
        ScreenManager.TouchGuardEnabled = true;
        UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
    }

    public void OnUserDataDelete()
    {
        // Each save file is checked before it is deleted, so absent files are skipped without
        // error.
        string saveFile = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
        if(TransferHelper.PathExists(saveFile))
        {
            TransferHelper.DeleteFile(saveFile);
        }

        string userFile = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        if(TransferHelper.PathExists(userFile))
        {
            TransferHelper.DeleteFile(userFile);
        }

        string tokenFile = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
        if(TransferHelper.PathExists(tokenFile))
        {
            TransferHelper.DeleteFile(tokenFile);
        }

        string dataConnectFile = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
        if(TransferHelper.PathExists(dataConnectFile))
        {
            TransferHelper.DeleteFile(dataConnectFile);
        }

        string serverFile = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if(TransferHelper.PathExists(serverFile))
        {
            TransferHelper.DeleteFile(serverFile);
        }

        // PlayerPrefs are cleared only after all five documents files have been handled.
        PlayerPrefsStore.DeleteAllKeys();
    }

    public void OnBackUpDataDelete()
    {
        string backupFile = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
        if(TransferHelper.PathExists(backupFile))
        {
            TransferHelper.DeleteFile(backupFile);
        }
    }

    public void OnUserResourceDelete()
    {
        string cachePath = GameHelper.GetCachePath();
        // When the cache directory is absent, nothing is deleted and no popup is shown.
        if(TransferHelper.DirectoryExists(cachePath))
        {
            Debug.Log("DLディレクトリ削除完了");
            TransferHelper.DeleteDirectory(cachePath);
            // The stored ShortDownloading state is reset to 0 along with the deleted cache.
            PlayerPrefsStore.SaveInt(DeckDownloadState.ShortDownloading, 0);
            PopupManager.ShowPopupCommonConfirmMessage(string.Empty, "DLファイルを削除しました。\nタイトルで必ずデータ修復を行ってください。", null, true);
        }
    }

    private void CheckInReview()
    {
        // Release is set before the request, so it stays in effect unless a successful response
        // changes it.
        GameDataHub.CurrentBuildType = BuildEnvironment.Release;

        System.Collections.Hashtable param = new System.Collections.Hashtable()
        {
            {
                "userID",
                GameDataHub.UserId
            },
            {
                "appVersion",
                AppStrings.GetVersionString()
            },
            {
                "deviceCode",
                AppStrings.RuntimeCode
            }
        };

        //API通信開始////////////////////////////////////////////////
        Api.Request("common/checkInReview", param,
            new Action<object>(this.OnCheckInReview),
            new Func<IEnumerator>(this.OnCheckInReviewError));
        //API通信終了////////////////////////////////////////////////
    }

    private void OnCheckInReview(object param)
    {
        ObjectReader reader = new ObjectReader(param);
        // The raw status also goes to ChangePlatformMode. A value of 1 selects InReview, and any
        // other value, such as 0 or 2, selects Release.
        uint value = reader.GetValue<uint>("in_review_status");
        GameDataHub.ChangePlatformMode(value);

        if(value == 1u)
        {
            GameDataHub.CurrentBuildType = BuildEnvironment.InReview;
        }
        else
        {
            GameDataHub.CurrentBuildType = BuildEnvironment.Release;
        }

        this.OnTitle();
    }

    private IEnumerator OnCheckInReviewError()
    {
        // On failure nothing is done and OnTitle is never called, so the build type stays Release.
        yield break;
    }
}
