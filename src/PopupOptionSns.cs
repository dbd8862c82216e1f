using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PopupOptionSns : PopupBase
{
    // ポップアップボタン種別
    private enum ButtonKind
    {
        Close = 0,

        Twitter,

        Line,

        OK
    }

    // SNS種別
    private enum SnsService
    {
        Twitter = 0,

        Line
    }

    // 文言ID設定
    private const string TitleTextKey = "option_sns_popuptitle";
    // 報酬無しの場合の文言
    private const string NoRewardTextKey = "option_sns_noreward";

    // 表示メッセージオブジェクト
    [SerializeField]
    [Header("--メッセージ")]
    private OptionSnsContents m_Contents = null;
    //報酬なしの場合
    [SerializeField]
    [Header("--メッセージ(報酬無し)")]
    private GameObject m_ContentsNoReward = null;

    [Header("--外部テキスト")]
    [SerializeField]
    private Text[] m_Texts = null;

    // ボタン文言定義
    private static readonly string[] ButtonTextKeys =
    {
        "option_sns_twitter",
        "option_sns_line"
    };

    // URL文言定義（ios）
    private static readonly string[] IosUrlKeys =
    {
        "option_sns_url_ios_twitter",
        "option_sns_url_ios_line"
    };

    // URL文言定義（android）
    private static readonly string[] AndroidUrlKeys =
    {
        "option_sns_url_android_twitter",
        "option_sns_url_android_line"
    };

    // ボタン関連
    private Dictionary<ButtonKind, Action> m_ButtonActions = new Dictionary<ButtonKind, Action>();

    // 配布文言格納
    private RewardRecord m_RewardRecord = null;

    // 閉じた後の処理
    private Action m_OnClosed = null;

    /// <summary>
    /// Entry point: the popup is not shown until the "sns/top" response arrives, and the stored
    /// callback is run only on the reward path in CloseAfterReward.
    /// </summary>
    public void Open(Action onClosed)
    {
        this.m_OnClosed = onClosed;

        // Button labels are set before the request, so m_Texts needs at least as many entries as
        // ButtonTextKeys, with index 0 for Twitter and 1 for Line.
        for (int count = ButtonTextKeys.Length, i = 0; i < count; i++)
        {
            this.m_Texts[i].text = TextCatalog.GetText(ButtonTextKeys[i], string.Empty);
        }

        var parameters = new Hashtable();
        parameters["usrId"] = GameDataHub.UserId;
        Api.Request("sns/top", parameters, payload =>
        {
            // The contents coroutine starts before the base popup opens with its title, and both
            // happen on the same response.
            this.StartCoroutine(this.SetupContents(payload));
            this.Open(TextCatalog.GetText(TitleTextKey, string.Empty), this.Close);
        }, this.OnRequestError);
    }

    /// <summary>
    /// The index is cast straight to ButtonKind, so button order in the popup must follow that enum
    /// (0 Close, 1 Twitter, 2 Line). The actions come from the table filled in SetupContents.
    /// </summary>
    protected override void OnButtonClicked(int index)
    {
        SoundManager.PlaySE(2u, false);
        this.m_ButtonActions[(ButtonKind)index]();
    }

    private IEnumerator SetupContents(object payload)
    {
        // The record holds the reward state and the share texts that ShareMessage reads later.
        this.m_RewardRecord = new RewardRecord(payload);

        //init popupアクション
        this.m_ButtonActions[ButtonKind.Close] = this.Close;
        this.m_ButtonActions[ButtonKind.Twitter] = this.OnTwitterButton;
        this.m_ButtonActions[ButtonKind.Line] = this.OnLineButton;

        // State None shows the no-reward panel with its catalog text. Any other state builds
        // m_Contents, and Init gets true only for Recieved.
        if (this.m_RewardRecord.SnsRewardType == RewardRecord.RewardState.None)
        {
            var noReward = Instantiate(this.m_ContentsNoReward);
            GameHelper.AttachAndReset(this.GetRoot(), noReward.transform);
            noReward.GetComponentInChildren<Text>().text = TextCatalog.GetText(NoRewardTextKey, string.Empty);
        }
        else
        {
            var contents = Instantiate(this.m_Contents);
            GameHelper.AttachAndReset(this.GetRoot(), contents.transform);
            contents.Init(this.m_RewardRecord.SnsRewardType == RewardRecord.RewardState.Recieved);
        }

        yield return null;
    }

    private void OnTwitterButton()
    {
        this.ShareMessage(SnsService.Twitter);
    }

    private void OnLineButton()
    {
        this.ShareMessage(SnsService.Line);
    }

    /// <summary>
    /// The SnsService value doubles as the index into IosUrlKeys and AndroidUrlKeys, so enum order
    /// and array order must match.
    /// </summary>
    private void ShareMessage(SnsService service)
    {
        string message = service == SnsService.Twitter ?
            this.m_RewardRecord.TwitterText : this.m_RewardRecord.LineText;

        // The share text may carry a {0} placeholder, which becomes the user ID.
        message = string.Format(message, GameDataHub.UserId);

        var index = (int)service;
        var sent = false;

        // In the macOS editor the iOS URL is opened with the escaped message appended, and the
        // share is counted as sent without any native call.
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            Application.OpenURL(TextCatalog.GetText(IosUrlKeys[index], string.Empty) + System.Uri.EscapeDataString(message));
            sent = true;
        }
        else
        {
            switch (service)
            {
                case SnsService.Twitter:
                    sent = SendMessageSns.SendTwitter(message);
                    break;

                case SnsService.Line:
                    sent = SendMessageSns.SendLine(message);
                    break;

                default:
                    return;
            }

            // If the native send fails, the store page from AndroidUrlKeys is opened instead, and
            // the share counts as not sent.
            if (!sent)
                OpenStore.Open(TextCatalog.GetText(AndroidUrlKeys[index], string.Empty));

            //Application.OpenURLはしない
        }

        this.RequestReward(sent);
    }

    /// <summary>
    /// The reward request goes out only when the share was sent and the state is Yet. Any other
    /// case just closes the popup.
    /// </summary>
    private void RequestReward(bool sent)
    {
        if (!sent)
        {
            this.Close();
            return;
        }

        if (this.m_RewardRecord.SnsRewardType != RewardRecord.RewardState.Yet)
        {
            this.Close();
            return;
        }

        var parameters = new Hashtable();
        parameters["usrId"] = GameDataHub.UserId;
        Api.Request("sns/receiveReward", parameters, this.OnReceiveReward, this.OnRequestError);
    }

    private void OnReceiveReward(object payload)
    {
        this.StartCoroutine(this.CloseAfterReward());
    }

    private IEnumerator CloseAfterReward()
    {
        // The popup closes and the caller's callback runs, then the received popup is queued to
        // show once this popup is destroyed.
        this.Close();
        this.m_OnClosed();
        this.Destroyed += popup => PopupManager.ShowPopupOptionSnsRecieved();
        yield return null;
    }

    /// <summary>
    /// A request error leaves the popup as it is and only waits one frame.
    /// </summary>
    private IEnumerator OnRequestError()
    {
        yield return null;
    }
}
