/*
 * Builds a start-up menu with one button per entry of serverCdArray, reusing the template button
 * for entry 0 and cloning it for the rest. A click stores that environment in
 * GameDataHub.CurrentBuildType and loads the Boot scene. For the InReview entry, the saved
 * connection status decides: if it is InReview, a server request runs and its callback picks
 * InReview or Release before booting. Otherwise the build drops to Release and boots at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Elnotec;

/// <summary>
/// スタートアップ管理
/// </summary>
public class Startup_Launcher : MonoBehaviour
{
	#region 定数

	private const string IN_REVIEW_API = "common/checkInReview";
	private const string KEY_IN_REVIEW = "in_review_status";
	private const string SCENE_NAME_BOOT = "Boot";

	#endregion


	#region SerializeField

	[Header("ボタンレイアウト")]
	[SerializeField]
	private GameObject buttonLayout;

	[Header("ボタン(コピー元)")]
	[SerializeField]
	private MenuButtonContents buttonOrg;

	[Header("サーバー定義")]
	[SerializeField]
	private BuildEnvironment[] serverCdArray;

	#endregion

	#region Unity methods

	/// <summary>
	/// 初期化
	/// </summary>
	private void Start()
	{
		OverlayManager.IAGMJFGIJKD = OverlayManager.OverlayState.Hidden;
		OverlayManager.DACKCEIIHIG = OverlayManager.OverlayState.Visible;
		GameDataHub.EnsureUserSession();
		GameDataHub.GetUserSession().ResetToNormal();
		// Starts at 1 because the template takes index 0 below; with three entries this makes
		// clones for 1 and 2.
		for (var i = 1; i < serverCdArray.Length; i++)
		{
			var button = Instantiate(buttonOrg);
			button.transform.SetParent(buttonLayout.transform, false);
			ArrayUtility.SetLocalScale(button.transform, Vector3.one);
			InitButton(button, i);
		}
		// The template is set up last, so the clones are copied from it before its label and index
		// change.
		InitButton(buttonOrg, 0);
	}

	#endregion

	#region private methods

	/// <summary>
	/// ボタンの初期設定
	/// </summary>
	public void InitButton(MenuButtonContents targetButton ,int ary)
	{
		var name = serverCdArray[ary].ToString();
		targetButton.GetComponentInChildren<Text>().text = name;
		targetButton.name = name;
		// Stores the index into serverCdArray for the button.
		targetButton.buttonNum = ary;
		targetButton.Init(StartUpButtonOnClick);
	}

	/// <summary>
	/// ボタンをクリックした
	/// </summary>
	public void StartUpButtonOnClick(int index)
	{
		GameDataHub.CurrentBuildType = serverCdArray[index];
		
		if (serverCdArray[index] == BuildEnvironment.InReview)
		{
			var nowSaveEn = GameDataHub.GetServerConnection().Status;
			if (nowSaveEn == ReviewStatus.InReview)
			{
				CheckInReviewCS();
			}
			else
			{
				// Without a saved InReview status, the InReview button boots as Release.
				GameDataHub.CurrentBuildType = BuildEnvironment.Release;
				OnBoot();
			}
		}
		else
		{
			OnBoot();
		}
	}

	/// <summary>
	/// 待機画面設定
	/// </summary>
	/// <returns></returns>
	private IEnumerator WaitSubContentsLoadComplete()
	{
		yield break;
	}

	/// <summary>
	/// inReview環境でインレビュー判定となっているかを確認
	/// </summary>
	private void CheckInReviewCS()
	{
		// Release stays in effect until the callback answers.
		GameDataHub.CurrentBuildType = BuildEnvironment.Release;

		var args = new Hashtable();
		args["userID"] = GameDataHub.UserId;
		args["appVersion"] = AppStrings.GetVersionString();
		args["deviceCode"] = AppStrings.RuntimeCode;
		Api.Request(IN_REVIEW_API, args, CheckInReviewCsCallback, WaitSubContentsLoadComplete, false);
	}

	/// <summary>
	///「 ボタン」クリック処理
	/// </summary>
	public void OnBoot()
	{
		Browser.LoadScene(SCENE_NAME_BOOT);
	}

	#endregion

	#region コールバック

	/// <summary>
	/// インレビュー判定コールバック
	/// </summary>
	/// <param name="response"></param>
	private void CheckInReviewCsCallback(object response)
	{
		var res = new ObjectReader(response);
		var inReview = res.GetValue<uint>(KEY_IN_REVIEW);

		GameDataHub.ChangePlatformMode(inReview);

		// Only a value of 1 selects InReview; any other value gives Release.
		if (inReview == 1)
		{
			GameDataHub.CurrentBuildType = BuildEnvironment.InReview;
		}
		else
		{
			GameDataHub.CurrentBuildType = BuildEnvironment.Release;
		}
		OnBoot();
	}

	#endregion
}
